/*
 * Creates an access group, or edits one group's name and its reader/time-zone pairs, in a dialog.
 * InitializeData takes a server snapshot of readers, time zones and groups, fills selectedReaders
 * from the group's stored pairs, and builds a checkbox tree with one top node per group and one
 * child per reader/time-zone pair. The same pair can sit under several groups, and TreeNodeMapping
 * ties those nodes together. TvwACG_BeforeCheck keeps selectedReaders in step with checks and
 * vetoes a reader getting a second time zone, and TvwACG_AfterNodeMouseClick mirrors the new state
 * onto matching nodes. btnOK_Click diffs selectedReaders against the stored pairs and sends
 * deletes, updates and inserts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Client.Controls;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public partial class frmAccessGroup : LocalizableForm
    {
        /// <summary>
        /// Position in the top-level node list of the group to pre-check for a new group; -1 means
        /// none. Set only in InitializeData and read by
        /// SelectAccessGroupForCreatingNewFromUserForm.
        /// </summary>
        int IdAGselectIndex = -1;
        #region Properties
        /// <summary>
        /// Filled only after btnOK_Click has changed something, so callers can read the saved group
        /// and its reader/time-zone list.
        /// </summary>
        public AccGrpInfo AccessGroupInfo { get; private set; }

        /// <summary>
        /// -1 means the group does not exist yet; btnOK_Click replaces it with the id the server
        /// returns on insert.
        /// </summary>
        private int AccessGroupId { get; set; }
        /// <summary>
        /// Baseline name; btnOK_Click sends a rename only when the text box differs from it.
        /// </summary>
        private string AccessGroupName { get; set; }
        /// <summary>
        /// Maps reader id to time zone id, so a reader can hold only one time zone in this group at
        /// a time. This is the working selection that btnOK_Click saves, not the tree's check
        /// marks.
        /// </summary>
        private Dictionary<int, int> selectedReaders { get; set; }
        /// <summary>
        /// Snapshot loaded once at construction; btnOK_Click also diffs against its stored pairs,
        /// so changes made elsewhere after opening are not seen.
        /// </summary>
        private AccessGroupReadersInfo agrInfo { get; set; }
        #endregion
        /// <summary>
        /// Both short constructors chain to the (id, name) one; -1 marks a new group.
        /// </summary>
        public frmAccessGroup() : this(-1, string.Empty) { }

        public frmAccessGroup(string name) : this(-1, name) { }

        /// <summary>
        /// Group node mapped to the children the last search removed from it, so the next search
        /// can put them back.
        /// </summary>
        Dictionary<TreeNode, TreeNode[]> CachedNodes = new Dictionary<TreeNode, TreeNode[]>();

        /// <summary>
        /// Opens a new group and remembers which existing group to pre-check.
        /// </summary>
        public frmAccessGroup(string name, int IdAGselect) 
        {
            this.InitializeComponent();
            this.InitializeData(-1, name, IdAGselect);
        }
        public frmAccessGroup(int currAcgId, string name)
        {
            this.InitializeComponent();
            this.InitializeData(currAcgId, name);
        }

        #region Methods -> Reader

        /// <summary>
        /// True only when the reader is selected with exactly this time zone; the same reader under
        /// another time zone gives false.
        /// </summary>
        private bool IsReaderSelected(int rdrId, int timeZoneId)
        {
            return (this.selectedReaders != null) &&
                (this.selectedReaders.Count > 0) &&
                this.selectedReaders.ContainsKey(rdrId) &&
                (this.selectedReaders[rdrId] == timeZoneId);
        }

        /// <summary>
        /// Every group node built at load, including any a search later removes from the view;
        /// btnSearch_Click restores the tree from it.
        /// </summary>
        private TreeNode[] AllTreeNodes { get; set; }

        /// <summary>
        /// One pair can be listed under several groups, so each key holds all nodes showing that
        /// pair; SyncBrothersNodeState walks this list.
        /// </summary>
        private Dictionary<ReaderTimeZoneDTO, List<TreeNode>> TreeNodeMapping { get; set; }

        /// <summary>
        /// Falls back to the localized reader word plus the id, e.g. reader 12 missing from
        /// ReadersInfo gives strReader followed by " 12".
        /// </summary>
        private string GetReaderDesc(int readerId)
        {
            string output = string.Empty;

            if ((this.agrInfo != null) && (this.agrInfo.ReadersInfo != null) && this.agrInfo.ReadersInfo.ContainsKey(readerId))
            {
                output = this.agrInfo.ReadersInfo[readerId];
            }
            else
            {
                output = $"{Strings.strReader} {readerId}";
            }
            return output;
        }

        private string GetTimeZoneDesc(int timeZoneId)
        {
            string output = string.Empty;

            if ((this.agrInfo != null) && (this.agrInfo.TimeZonesInfo != null) && this.agrInfo.TimeZonesInfo.ContainsKey(timeZoneId))
            {
                output = this.agrInfo.TimeZonesInfo[timeZoneId];
            }
            else
            {
                output = $"{Strings.strTimeZone} {timeZoneId}";
            }
            return output;
        }

        /// <summary>
        /// True only when the reader is already selected with a different time zone; then it also
        /// shows a message naming the time zone it holds. A null pair, an unselected reader or the
        /// same time zone all give false with no message.
        /// </summary>
        private bool IsReaderAlreadySelected(ReaderTimeZoneDTO rtz)
        {
            bool output = false;

            if ((rtz != null) && (this.selectedReaders != null))
            {
                output = this.selectedReaders.ContainsKey(rtz.ReaderId) && (this.selectedReaders[rtz.ReaderId] != rtz.TimeZoneId);
            }
            if (output)
            {
                MessageBox.Show(this, $"{GetReaderDesc(rtz.ReaderId)} {ErrorMessagesStrings.strAlreadyExist} " +
                        $"({GetTimeZoneDesc(this.selectedReaders[rtz.ReaderId])})", Strings.strAddReader);

            }
            return output;
        }

        #endregion

        #region Methods -> Access Group
        private void InitializeData(int currAcgId, string name, int IdAGselect = -1)
        {
            AccessGroupId = currAcgId;
            AccessGroupName = name;
            this.selectedReaders = new Dictionary<int, int>();
            // Removing time zone 1 and group 1000000 from the snapshot also drops them from the
            // tree, because the loops below skip any group or time zone id not found in these
            // dictionaries.
            this.agrInfo = frmServerRequest.Readers_GetAllReadersAndAccessGroups(-1);

            if (this.agrInfo != null && this.agrInfo.AccessGroupsInfo != null && this.agrInfo.TimeZonesInfo != null)
            {
                if (this.agrInfo.TimeZonesInfo.ContainsKey(1))
                {
                    this.agrInfo.TimeZonesInfo.Remove(1);
                }

                // Binding the dictionary shows each time zone's name and makes SelectedValue its
                // int key, which btnOK_Click casts.
                this.cmbTimeZone.DisplayMember = "Value";
                this.cmbTimeZone.ValueMember = "Key";
               this.cmbTimeZone.DataSource = new BindingSource(this.agrInfo.TimeZonesInfo, null);
                if (this.agrInfo.AccessGroupsInfo.Count > 0)
                {
                    if (this.agrInfo.AccessGroupsInfo.ContainsKey(1000000))
                    {
                        this.agrInfo.AccessGroupsInfo.Remove(1000000);
                    }

                    // For an existing group the stored name replaces the one passed to the
                    // constructor.
                    if (this.agrInfo.AccessGroupsInfo.ContainsKey(AccessGroupId))
                    {
                        AccessGroupName = this.agrInfo.AccessGroupsInfo[AccessGroupId];
                    }
                }
                if (agrInfo.AccessGroupReaderTimeZoneInfo != null && agrInfo.AccessGroupReaderTimeZoneInfo.ContainsKey(AccessGroupId))
                {
                    // Filled from the raw stored pairs, so a pair whose reader or time zone was
                    // dropped above stays selected even though no node shows it, and saving leaves
                    // it untouched.
                    foreach (var rtz in agrInfo.AccessGroupReaderTimeZoneInfo[AccessGroupId])
                    {
                        this.selectedReaders[rtz.Key] = rtz.Value;
                    }
                }
                this.txtAcgName.Text = AccessGroupName;
                using (this.tvwACG.StartUpdating())
                {
                    List<TreeNode> lstTreeNodes = new List<TreeNode>();
                    this.TreeNodeMapping = new Dictionary<ReaderTimeZoneDTO, List<TreeNode>>();

                    if (this.agrInfo.AccessGroupReaderTimeZoneInfo != null)
                    foreach (var KVP in this.agrInfo.AccessGroupReaderTimeZoneInfo)
                    {
                        if (!this.agrInfo.AccessGroupsInfo.ContainsKey(KVP.Key)) continue;

                        // Image 0 marks a group and image 1 a pair. The group starts checked and
                        // is cleared at its first unchecked child, so it ends checked only if
                        // every shown child is checked, or if it has none.
                        var acg = new TreeNode(this.agrInfo.AccessGroupsInfo[KVP.Key], 0, 0) { Checked = true };

                        if (KVP.Value != null)
                        {
                            foreach (var rtz in KVP.Value)
                            {
                                if (!this.agrInfo.ReadersInfo.ContainsKey(rtz.Key) || !this.agrInfo.TimeZonesInfo.ContainsKey(rtz.Value))
                                {
                                    continue;
                                }
                                var keyRTZ = new ReaderTimeZoneDTO(rtz.Key, rtz.Value);
                                if (!this.TreeNodeMapping.ContainsKey(keyRTZ))
                                {
                                    this.TreeNodeMapping[keyRTZ] = new List<TreeNode>();
                                }
                                string txt = string.Format("{0} - {1}", this.agrInfo.ReadersInfo[rtz.Key], this.agrInfo.TimeZonesInfo[rtz.Value]);

                                // Checked from selectedReaders, so only the nodes of pairs this
                                // group holds start ticked, under whichever groups list them.
                                var rtz2 = new TreeNode(txt, 1, 1);
                                rtz2.Checked = this.IsReaderSelected(rtz.Key, rtz.Value);

                                this.TreeNodeMapping[keyRTZ].Add(rtz2);
                                rtz2.Tag = keyRTZ;
                                acg.Nodes.Add(rtz2);
                                if (!rtz2.Checked)
                                {
                                    if (acg.Checked) acg.Checked = false;
                                }
                            }
                            lstTreeNodes.Add(acg);
                            // Pre-selection applies only to a new group; the index counts the
                            // groups added so far, so it matches tvwACG.Nodes until a search
                            // removes groups.
                            if (KVP.Key == IdAGselect && !(currAcgId > 0))
                            {
                                IdAGselectIndex = lstTreeNodes.Count - 1;
                            }
                        }
                    }
                    // Handlers are attached once, after the whole tree is built, so building it
                    // triggers none of them.
                    this.AllTreeNodes = lstTreeNodes.ToArray();
                    this.tvwACG.Nodes.AddRange(this.AllTreeNodes);
                    this.tvwACG.BeforeCheck += this.TvwACG_BeforeCheck;
                    this.tvwACG.AfterNodeMouseClick += this.TvwACG_AfterNodeMouseClick;
                }
            }
        }

        /// <summary>
        /// Runs after a click has changed a check mark. A group click syncs each of its children,
        /// and a child click syncs just that child, onto the same pair under other groups.
        /// </summary>
        void TvwACG_AfterNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var currNode = e.Node;
            if (currNode == null) return;

            // The mirrored changes run inside an updating scope, and BeforeCheck returns at once
            // whenever IsUpdating is set.
            using (this.tvwACG.StartUpdating())
            {
                if (currNode.Parent == null)
                {
                    foreach (TreeNode node in currNode.Nodes)
                    {
                        SyncBrothersNodeState(node);
                    }
                }
                else
                {
                    SyncBrothersNodeState(currNode);
                }
            }
        }

        /// <summary>
        /// Copies the node's Checked to every node showing the same pair, the node itself included.
        /// </summary>
        private void SyncBrothersNodeState(TreeNode currNode)
        {
            var rtz = currNode.Tag as ReaderTimeZoneDTO;

            if (rtz != null && this.TreeNodeMapping.ContainsKey(rtz))
            {
                var brothers = this.TreeNodeMapping[rtz];
                if (brothers != null)
                {
                    foreach (var brother in brothers)
                    {
                        brother.Checked = currNode.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// Runs before a check mark changes, so currNode.Checked is still the old state and
        /// e.Cancel can block the change.
        /// </summary>
        void TvwACG_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (this.tvwACG.IsUpdating) return;


            var currNode = e.Node;

            if (currNode == null)
            {
                return;
            }
            var rtz = currNode.Tag as ReaderTimeZoneDTO;
            if (rtz != null && this.TreeNodeMapping.ContainsKey(rtz))
            {
                // When the tree cascades its parent's check, the child's new state follows the
                // parent; a reader the user ticks (after its group's "+" too) follows its own.
                bool isLastClickedParentNode = currNode.Parent != null && currNode.Parent == this.tvwACG.LastClickedNode;

                // Not yet checked means it is about to become checked, so the pair is to be added.
                bool insertNode = !currNode.Checked;
                if (isLastClickedParentNode)
                {
                    insertNode = currNode.Parent.Checked;
                }
                if (insertNode)
                {
                    // A reader already holding another time zone cannot take a second one;
                    // cancelling leaves the node and selectedReaders as they were.
                    if (IsReaderAlreadySelected(rtz))
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        this.selectedReaders[rtz.ReaderId] = rtz.TimeZoneId;
                    }
                }
                else
                {
                    // Removal is by reader id, whatever time zone the reader held.
                    if (this.selectedReaders.ContainsKey(rtz.ReaderId))
                    {
                        this.selectedReaders.Remove(rtz.ReaderId);
                    }
                }
            }
            else
            {
                // A group is treated as about to be checked when it is fully unchecked, or mixed
                // with its own Checked still false; only then are its children tested for
                // conflicts.
                bool removeExisting = false;
                var state = currNode.NodeCheckedState();
                if (state == TriStateTreeView.CheckedState.UnChecked)
                {
                    removeExisting = true;
                }
                else if (state == TriStateTreeView.CheckedState.Mixed && !currNode.Checked)
                {
                    removeExisting = true;
                }

                if (removeExisting)
                {
                    foreach (TreeNode node in currNode.Nodes)
                    {
                        var rtz2 = node.Tag as ReaderTimeZoneDTO;
                        // The first child whose reader already holds another time zone shows its
                        // message and cancels the whole group check; later children are not
                        // tested.
                        if (IsReaderAlreadySelected(rtz2))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Select access group when en operator from create new User choose to create new one from combobox.
        /// </summary>
        internal void SelectAccessGroupForCreatingNewFromUserForm()
        {
            // Errors, such as an index no longer matching the shown nodes, are logged and the form
            // stays open.
            try
            {
                if (IdAGselectIndex >= 0)
                {
                    // Checking the group node here goes through TvwACG_BeforeCheck like a user
                    // check.
                    tvwACG.Nodes[IdAGselectIndex].Checked = true;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            bool updated = false;

            try
            {
                // Only an empty name is refused; a name of spaces passes. Returning here skips the
                // DialogResult assignment, so the dialog stays open.
                if (string.IsNullOrEmpty(txtAcgName.Text))
                {
                    MessageBox.Show(this, ErrorMessagesStrings.strCantbeEmpty, this.Name);
                    return;
                }
                var acgInfo = new AccGrpInfo() { ID = this.AccessGroupId, tDesc = this.txtAcgName.Text };
                Dictionary<int, int> updatedReaderTimeZone = null;
                if (acgInfo.ID == -1)
                {
                    // The server returns the new id; 0 means it had none to give, and the form
                    // stays open.
                    acgInfo.ID = frmServerRequest.AccessGrp_InsertAccGrp(acgInfo);

                    if (acgInfo.ID == 0)
                    {
                        MessageBox.Show(this, ErrorMessagesStrings.errNoAvailableId, this.Name);
                        return;
                    }

                    this.AccessGroupId = acgInfo.ID;
                    updated = true;
                }
                else
                {
                    // The group's stored pairs become the baseline for the diff below; a new group
                    // has none, so every selected pair is an insert.
                    if (this.agrInfo.AccessGroupReaderTimeZoneInfo != null && this.agrInfo.AccessGroupReaderTimeZoneInfo.ContainsKey(acgInfo.ID))
                    {
                        updatedReaderTimeZone = this.agrInfo.AccessGroupReaderTimeZoneInfo[acgInfo.ID];
                    }
                    if (acgInfo.tDesc != this.AccessGroupName)
                    {
                        frmServerRequest.AccessGrp_UpdateAccGrp(acgInfo);
                        updated = true;
                    }
                }

                if (updatedReaderTimeZone == null)
                {
                    updatedReaderTimeZone = new Dictionary<int, int>();
                }

                var lstAdd = new List<AccReaderTZInfo>();
                var lstUpdate = new List<AccReaderTZInfo>();
                var lstDelete = new List<AccReaderTZInfo>();
                if (this.selectedReaders.Count > 0)
                {
                    // Applies when "set global TimeZone" is checked.
                    // Changes this.selectedReaders, it maps readerId to the global TimeZone.
                    if (this.chkSetTimeZone.Checked)
                    {
                        // With the global option on, every selected reader is moved to the chosen
                        // time zone before diffing.
                        var selectedGlobalTimeZone = (int)this.cmbTimeZone.SelectedValue;
                        this.selectedReaders = this.selectedReaders.ToDictionary(k => k.Key, v => selectedGlobalTimeZone);
                    }

                    // Example: stored {5:2, 7:3} and selected {5:4, 9:2} give delete 7:3, update
                    // 5:4 and add 9:2; with global time zone 6 selected becomes {5:6, 9:6}, giving
                    // update 5:6 and add 9:6.
                    foreach (var KVP in updatedReaderTimeZone)
                    {
                        if (!this.selectedReaders.ContainsKey(KVP.Key))
                        {
                            lstDelete.Add(new AccReaderTZInfo() { IdAccessGroup = acgInfo.ID, IdReader = KVP.Key, IdTimeZone = KVP.Value });
                        }
                    }
                    foreach (var KVP in this.selectedReaders)
                    {
                        if (updatedReaderTimeZone.ContainsKey(KVP.Key))
                        {
                            if (KVP.Value != updatedReaderTimeZone[KVP.Key])
                            {
                                lstUpdate.Add(new AccReaderTZInfo() { IdAccessGroup = acgInfo.ID, IdReader = KVP.Key, IdTimeZone = KVP.Value });
                            }
                        }
                        else
                        {
                            lstAdd.Add(new AccReaderTZInfo() { IdAccessGroup = acgInfo.ID, IdReader = KVP.Key, IdTimeZone = KVP.Value });
                        }
                    }
                }
                else
                {
                    // Nothing selected means every stored pair is deleted.
                    if (updatedReaderTimeZone.Count > 0)
                    {
                        foreach (var KVP in updatedReaderTimeZone)
                        {
                            lstDelete.Add(new AccReaderTZInfo() { IdAccessGroup = acgInfo.ID, IdReader = KVP.Key, IdTimeZone = KVP.Value });
                        }
                    }
                }

                // Deletes run before updates and inserts, and each non-empty list marks the save
                // as a change.
                if (lstDelete.Count > 0)
                {
                    frmServerRequest.AccReaderTZ_DeleteMassAccReaderTZ(lstDelete.ToArray());
                    updated = true;
                }

                if (lstUpdate.Count > 0)
                {
                    frmServerRequest.AccReaderTZ_UpdateMassAccReaderTZ(lstUpdate.ToArray());
                    updated = true;
                }

                if (lstAdd.Count > 0)
                {
                    var ret = frmServerRequest.AccReaderTZ_InsertMassAccReaderTZ(lstAdd.ToArray());
                    // An insert counts as a change only if the server returns a non-empty array.
                    if (ret != null && ret.Length > 0)
                    {
                        updated = true;
                    }
                }

                if (updated)
                {
                    // The saved group is reloaded from the server so AccessGroupInfo matches what
                    // was stored, and then an edit entry is logged.
                    this.AccessGroupInfo = frmServerRequest.AccessGrp_GetAccessGrpById(this.AccessGroupId);
                    this.AccessGroupInfo.TimezoneReaders = frmServerRequest.AccReaderTZ_GetReadresTZByAcc(this.AccessGroupId);

                    var msgEdit = new MessageInfo(Strings.strEdit, Strings.GetEngByName("strEdit"), Strings.strAccessGroup, Strings.GetEngByName("strAccessGroup"),
                        this.Text, Strings.GetEngByName(this.Text), 0, Program.curOperator.tDesc, Program.curOperator.ID, Program._computerName);

                    msgEdit.tDetails = this.AccessGroupInfo.ID.ToString();
                    frmServerRequest.Message_InsertMessage(msgEdit);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }

            // An exception after a partial save still returns OK if any step had already set
            // updated.
            this.DialogResult = updated ? DialogResult.OK : DialogResult.Cancel;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void ExpandAllNodes()
        {
            using (this.tvwACG.StartUpdating())
            {
                this.tvwACG.ExpandAll();
            }
            this.btnExpand.Text = Strings.strCollapseAll;
            this.btnExpand.ImageIndex = 0;
        }

        private void CollapseAllNodes()
        {
            using (this.tvwACG.StartUpdating())
            {
                this.tvwACG.CollapseAll();
            }
            this.btnExpand.Text = Strings.strExpandAll;
            this.btnExpand.ImageIndex = 1;
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            // Chooses by the button's current text, which ExpandAllNodes and CollapseAllNodes
            // switch to offer the opposite action.
            if (this.btnExpand.Text == Strings.strExpandAll)
            {
                this.ExpandAllNodes();
            }
            else
            {
                this.CollapseAllNodes();
            }
        }

        private bool isSearching { get; set; }
        private string lastSearchValue { get; set; }

        /// <summary>
        /// Tagged children sort by reader id, so reader 3 comes before reader 10; otherwise the
        /// node texts are compared.
        /// </summary>
        private int CompareTZTreeNodes(TreeNode left, TreeNode right)
        {
            var leftTZ = left.Tag as ReaderTimeZoneDTO;
            var rightTZ = right.Tag as ReaderTimeZoneDTO;

            if (leftTZ != null && rightTZ != null)
            {
                return leftTZ.ReaderId.CompareTo(rightTZ.ReaderId);
            }
            else
                return string.Compare(left.Text, right.Text, StringComparison.InvariantCulture);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Ignores a click while a search runs or when the text has not changed since the last
            // search.
            if (this.isSearching || (this.txtSearch.Text == lastSearchValue)) return;

            this.isSearching = true;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.ExpandAllNodes();
                using (this.tvwACG.StartUpdating())
                {
                    this.lastSearchValue = this.txtSearch.Text;

                    // Adding back removed nodes from previous search
                    if (this.CachedNodes.Count > 0)
                    {

                        foreach (var kvp in this.CachedNodes)
                        {
                            if (kvp.Value != null && kvp.Value.Length > 0)
                            {
                                // Hidden children are merged back and re-sorted by reader id, so
                                // after any search their order may differ from the order at load.
                                var lstCurrent = new List<TreeNode>(kvp.Key.Nodes.OfType<TreeNode>());
                                lstCurrent.AddRange(kvp.Value);
                                lstCurrent.Sort(this.CompareTZTreeNodes);
                                kvp.Key.Nodes.Clear();
                                kvp.Key.Nodes.AddRange(lstCurrent.ToArray());
                            }
                        }
                        this.CachedNodes.Clear();
                    }

                    // Restore all top-level nodes before applying the current search
                    this.tvwACG.Nodes.Clear();
                    // Groups a previous search removed come back from AllTreeNodes.
                    this.tvwACG.Nodes.AddRange(AllTreeNodes);

                    if (!string.IsNullOrEmpty(lastSearchValue))
                    {

                        var emptyTreeNodes = new List<TreeNode>();
                        foreach (TreeNode node in this.tvwACG.Nodes)
                        {
                            // String.Contains is ordinal and case-sensitive, so the match must
                            // have the same case.
                            var mismatchedTzNodes = node.Nodes.OfType<TreeNode>().Where(t => !t.Text.Contains(this.lastSearchValue)).ToArray();

                            if (mismatchedTzNodes.Length > 0)
                            {
                                // Hidden children keep their check marks and their entries in
                                // selectedReaders, so saving still includes them.
                                this.CachedNodes[node] = mismatchedTzNodes;

                                foreach (var tzNode in mismatchedTzNodes)
                                {
                                    node.Nodes.Remove(tzNode);
                                }
                                // Groups with no matching child are removed from the view only;
                                // AllTreeNodes still holds them.
                                if (node.Nodes.Count == 0)
                                {
                                    emptyTreeNodes.Add(node);
                                }
                            }
                        }
                        if (emptyTreeNodes.Count > 0)
                        {
                            foreach (var node in emptyTreeNodes)
                            {
                                this.tvwACG.Nodes.Remove(node);
                            }
                        }
                    }
                }
            }
            finally
            {
                this.isSearching = false;
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        /// <summary>
        /// The combo box is usable only while the global option is on; turning the option off
        /// resets it to the first time zone.
        /// </summary>
        private void chkSetTimeZone_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbTimeZone.Enabled = this.chkSetTimeZone.Checked;
            if (!this.cmbTimeZone.Enabled)
            {
                this.cmbTimeZone.SelectedIndex = 0;
            }
        }
    }

    /// <summary>
    /// Reader/time-zone pair used as the key of TreeNodeMapping and the Tag of child nodes.
    /// Dictionary matches keys through IEquatable, so two instances with the same ids find the same
    /// entry.
    /// </summary>
    internal class ReaderTimeZoneDTO : IEquatable<ReaderTimeZoneDTO>
    {
        public int ReaderId { get; private set; }

        public int TimeZoneId { get; private set; }

        #region C'tor
        public ReaderTimeZoneDTO(int readerId, int timeZoneId)
        {
            this.ReaderId = readerId;
            this.TimeZoneId = timeZoneId;
        }
        #endregion
        #region IEquatable<ReaderTimeZoneDTO> Members

        /// <summary>
        /// Equal when both ids match.
        /// </summary>
        public bool Equals(ReaderTimeZoneDTO other)
        {
            if (other == null) return false;

            if (ReferenceEquals(this, other)) return true;

            return this.ReaderId == other.ReaderId && this.TimeZoneId == other.TimeZoneId;
        }

        #endregion

        #region Object Overrides
        /// <summary>
        /// Equal pairs give equal hashes; XOR also makes (3,5), (5,3) and (6,0) all hash to 6, and
        /// Equals tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ReaderId.GetHashCode() ^ this.TimeZoneId.GetHashCode();
        }
        #endregion
    }
}
