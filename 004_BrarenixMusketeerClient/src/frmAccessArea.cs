/*
 * Edits one access area in a window: its description and which readers let people enter and exit
 * it. CreateForm proposes a default name for a new area, and EntityToControls finds the level to
 * query and loads the reader lists from the server. AvailableToSelected removes a reader chosen
 * for one direction from the other direction's available list, and SelectedToAvailable puts it
 * back when it is dropped. OkClick checks that the reader choice is complete, then
 * ControlsToEntity saves the area and its readers. It then calls
 * AccessAreasNode.thisNode.GetEntities, finds the saved node again by its tree path and passes it
 * to the main window's node click handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
   /// <summary>
   /// Access Area form for both insert and update actions.
   /// </summary>
   public sealed class frmAccessArea : frmBaseForm
    {
        #region Class Variables

        #region Readonly Variables
        //Parent node
        private readonly BaseEntityInfo parent;
        #endregion Readonly Variables

        /// <summary>
        /// Set in EntityToControls and passed to the server when the reader lists are fetched; on
        /// insert idLevel is the matched parent's level plus one.
        /// </summary>
        private int idAccessArea, idLevel;
        /// <summary>
        /// Reader arrays as EntityToControls fills the lists: [0] available to enter, [1] available
        /// to exit, and on update [2] selected to enter and [3] selected to exit.
        /// SelectedToAvailable looks for returning readers in [0] and [1] only.
        /// </summary>
        private AccAreaReaderInfo[][] accAreaReaderInfos; 

        #region UI Components

        private TextBox txtDescription;
        private Label lblDescription;
        /// <summary>
        /// Its Name is compared as a string in SelectedToAvailable and AvailableToSelected, so
        /// renaming it in InitializeComponent stops readers moving between the two lists; the same
        /// holds for selectionListExit.
        /// </summary>
        public DoubleSelectionList selectionListEnter;
        public DoubleSelectionList selectionListExit;
        /// <summary>
        /// Designer container, released in Dispose when it is not null.
        /// </summary>
        private IContainer components = null;
        #endregion UI Components

        #endregion Class Variables

        #region Public Functions
        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public frmAccessArea(BaseEntityInfo[] baseEntityInfos, BaseEntityInfo baseEntityInfo, BaseEntityInfo parent, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
            : base(baseEntityInfo, frmGrid, rowTag, isUpdateOperation)
        {
            // InitializeComponent runs first, as the try block below writes to the selection
            // lists' labels, which must exist by then.
            InitializeComponent();
            try
            {
                this.baseEntityInfos = baseEntityInfos;
                this.parent = parent;
                string title = isUpdateOperation ? Strings.strEdit : Strings.strAdd; //Set "Edit"/"Add" at the beginning of the window's title
                title += " " + Strings.strAccessArea;
                Text = title; // Set the form caption
                //Sets the visible status of the Add button
                btnNew.Visible = false;
                // The four list captions are set here from the Strings resources, after
                // InitializeComponent has built the controls.
                selectionListEnter.lblAvailable.Text = Strings.strAvailableReadersToEnter;
                selectionListEnter.lblSelected.Text = Strings.strSelectedReadersToEnter;
                selectionListExit.lblAvailable.Text = Strings.strAvailableReadersToExit;
                selectionListExit.lblSelected.Text = Strings.strSelectedReadersToExit;
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the form can still open with only part
                // of this set up.
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        #endregion Public Functions

        /// <summary>
        /// The tree node of the area a new area goes under: the clicked area's, or the main area's
        /// (the root's first node) when the access areas root was clicked, as its grid puts a new
        /// area under the main area.
        /// </summary>
        private static TreeNode ParentNode
        {
            get
            {
                // Read from lastTreeClick on each access, so every use sees the latest tree click.
                TreeNode node = Program.frmMainObj.lastTreeClick.Node;
                return node == MainTree.accessAreasNode ? node.Nodes[0] : node;
            }
        }

        #region Double API Functions

        protected override void OkClick()
        {
            try
            {
                //Checks the validation of the form. If valid, insert all new values.
                isValidated = Validate(null) && ValidateLists();
                if (isValidated)
                {
                    // The cursor goes back to default only after ControlsToEntity returns;
                    // ControlsToEntity catches its own exceptions.
                    Cursor = Cursors.WaitCursor;
                    ControlsToEntity();
                    Cursor = Cursors.Default;
                }
                else
                    MessageBox.Show(ErrorMessagesStrings.strErrorOneEnterExitReader);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        /// <summary>
        /// Runs when readers leave one list's selected side. Each reader of the other direction's
        /// array that is among the moved items is added to that direction's available list, so a
        /// reader dropped from entering can be chosen for exiting again. Example: dropping reader R
        /// from the enter list adds R to the exit list's available side if R is in
        /// accAreaReaderInfos[1].
        /// </summary>
        public void SelectedToAvailable(DoubleSelectionList doubleSelectionList)
        {
            try
            {
                // The cast is lazy, so each Contains call below enumerates the list's selected
                // items again.
                var items = doubleSelectionList.lstSelected.SelectedItems.Cast<object>().Cast<AccAreaReaderInfo>();
                // A list with any other Name changes nothing.
                switch (doubleSelectionList.Name)
                {
                    case "selectionListEnter":
                        foreach (var accAreaReaderInfo in accAreaReaderInfos[1])
                            if (items.Contains(accAreaReaderInfo))
                                selectionListExit.lstAvailable.Items.Add(accAreaReaderInfo);
                        break;
                    case "selectionListExit":
                        foreach (var accAreaReaderInfo in accAreaReaderInfos[0])
                            if (items.Contains(accAreaReaderInfo)) 
                                selectionListEnter.lstAvailable.Items.Add(accAreaReaderInfo);
                        break;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
            finally
            {
                // NoRefresh is cleared on both available lists whether or not a step above failed.
                selectionListExit.lstAvailable.NoRefresh = false;
                selectionListEnter.lstAvailable.NoRefresh = false;
            }
        }

        /// <summary>
        /// Runs when readers move from one list's available side to its selected side. Each moved
        /// reader is removed from the other direction's available list, so one reader is not chosen
        /// both to enter and to exit. EntityToControls makes a reader offered on both sides one
        /// object for this.
        /// </summary>
        public void AvailableToSelected(DoubleSelectionList doubleSelectionList)
        {
            try
            {
                switch (doubleSelectionList.Name)
                {
                    case "selectionListEnter":
                        // The items are read from the list that moved, by index. The removals
                        // happen in the other list, so this count stays the same during the loop.
                        for (int i = 0; i < doubleSelectionList.lstAvailable.SelectedItems.Count; i++)
                            selectionListExit.lstAvailable.Items.Remove(doubleSelectionList.lstAvailable.SelectedItems[i]);
                        break;
                    case "selectionListExit":
                        for (int i = 0; i < doubleSelectionList.lstAvailable.SelectedItems.Count; i++)
                            selectionListEnter.lstAvailable.Items.Remove(doubleSelectionList.lstAvailable.SelectedItems[i]);
                        break;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }
        #endregion Events

        #region Private Functions

        /// <summary>
        /// For the area with ID 1, the enter and exit choices must be both empty or both non-empty;
        /// any other area needs at least one reader each way. Example: ID 1 with two enter readers
        /// and no exit reader fails, ID 1 with none at all passes, and ID 5 with none at all fails.
        /// </summary>
        private bool ValidateLists()
        {
            return baseEntityInfo.ID == 1 ? (selectionListEnter.SelectedItems.Count != 0 && selectionListExit.SelectedItems.Count != 0) 
                || (selectionListEnter.SelectedItems.Count == 0 && selectionListExit.SelectedItems.Count == 0) 
                : (selectionListEnter.SelectedItems.Count != 0 && selectionListExit.SelectedItems.Count != 0);
        }

        /// <summary>
        /// Finds the area ID and level to query, then fills the reader lists: on insert only the
        /// available readers, on update also the area's current enter and exit readers.
        /// </summary>
        protected override void EntityToControls()
        {
            try
            {
                base.EntityToControls();
                var accAreaInfos = NodeEx.GetArray<AccAreaInfo>(MainTree.accessAreasNode);
                // Only the first area whose tDesc equals the parent node's text is used. If none
                // matches, idAccessArea and idLevel keep their earlier values.
                foreach (AccAreaInfo accAreaInfo in accAreaInfos.Where(info => info.tDesc == ParentNode.Text))
                {
                    idAccessArea = accAreaInfo.ID;
                    idLevel = accAreaInfo.IdLevel;
                    // A new area sits one level below the matched parent, so the level used to ask
                    // for readers is the parent's plus one.
                    if (!isUpdateOperation) //if insert
                        idLevel += 1;
                    break;
                }
                // An edited area's readers are its own.
                if (isUpdateOperation)
                {
                    // On update the area's own description, ID and level replace whatever the
                    // parent lookup set.
                    txtDescription.Text = baseEntityInfo.tDesc;
                    idAccessArea = baseEntityInfo.ID;
                    idLevel = ((AccAreaInfo)baseEntityInfo).IdLevel;
                }

                if (!isUpdateOperation) //if insert
                {
                    // Only available readers are fetched for a new area; nothing starts selected.
                    accAreaReaderInfos = frmServerRequest.AreaRead_GetAvailableEnterAndExitByLevel(idLevel, 0);
                    // A reader offered on both sides is one object in both lists, as AvailableToSelected
                    // and SelectedToAvailable find it on the other side by the object itself.
                    accAreaReaderInfos[1] = accAreaReaderInfos[1].Select(exit => accAreaReaderInfos[0].FirstOrDefault(enter => enter.IdReader == exit.IdReader) ?? exit).ToArray();
                    selectionListEnter.FillAvailableList(accAreaReaderInfos[0].Cast<object>().ToArray());
                    selectionListExit.FillAvailableList(accAreaReaderInfos[1].Cast<object>().ToArray());
                }
                else
                {
                    // For an existing area the server returns four arrays: the two available lists
                    // and the area's chosen enter and exit readers.
                    accAreaReaderInfos = frmServerRequest.AreaRead_GetEnterAndExitByLevel(idLevel, idAccessArea);
                    // Readers are shared as on insert, but only in the available exit array; the
                    // selected arrays [2] and [3] are used as returned.
                    accAreaReaderInfos[1] = accAreaReaderInfos[1].Select(exit => accAreaReaderInfos[0].FirstOrDefault(enter => enter.IdReader == exit.IdReader) ?? exit).ToArray();
                    selectionListEnter.FillAvailableList(accAreaReaderInfos[0].Cast<object>().ToArray());
                    selectionListExit.FillAvailableList(accAreaReaderInfos[1].Cast<object>().ToArray());
                    selectionListEnter.FillSelectedList(accAreaReaderInfos[2].Cast<object>().ToArray());
                    selectionListExit.FillSelectedList(accAreaReaderInfos[3].Cast<object>().ToArray());

                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        /// <summary>
        /// Marks each chosen enter reader with bExit false and each exit reader with bExit true,
        /// stamps the area's ID on them and sends them all in one server call. The reader objects
        /// are changed in place. baseEntityInfo.ID must already hold the area's ID; on insert
        /// ControlsToEntity sets it from the server before calling here.
        /// </summary>
        private void InsertAreaReaders()
        {
            try
            {
                List<AccAreaReaderInfo> infos = new List<AccAreaReaderInfo>();
                foreach (object item in selectionListEnter.SelectedItems)
                {
                    ((AccAreaReaderInfo)item).bExit = false;
                    ((AccAreaReaderInfo)item).IdAccessArea = baseEntityInfo.ID;
                    infos.Add((AccAreaReaderInfo)item);
                }
                foreach (object item in selectionListExit.SelectedItems)
                {
                    ((AccAreaReaderInfo)item).bExit = true;
                    ((AccAreaReaderInfo)item).IdAccessArea = baseEntityInfo.ID;
                    infos.Add((AccAreaReaderInfo)item);
                }
                frmServerRequest.AreaRead_InsertAreaReaders(infos.ToArray(),baseEntityInfo.ID);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        /// <summary>
        /// Saves the area, then its readers, then triggers the tree reload and clicks the saved
        /// area's node again. In both branches tDesc is set before base.ControlsToEntity runs.
        /// </summary>
        protected override void ControlsToEntity()
        {
            try
            {
                //Update operation
                if (isUpdateOperation)
                {
                    baseEntityInfo.tDesc = txtDescription.Text;
                    base.ControlsToEntity();

                    AccAreaInfo accessAreaInfo = (AccAreaInfo)baseEntityInfo;

                    frmServerRequest.AccessArea_UpdateAccessArea(accessAreaInfo);

                    InsertAreaReaders();
                    
                    // The clicked node's path is taken before GetEntities runs. Afterwards the
                    // node is looked up again at that path, and that node is handed to the click
                    // handler.
                    int[] path = MainGuiHelper.GetPathByNode(Program.frmMainObj.lastTreeClick.Node);
                    AccessAreasNode.thisNode.GetEntities();

                    TreeNode updatedNode = MainGuiHelper.GetNodeByPath(Program.frmMainObj.tvwMain, path);
                    TreeNodeMouseClickEventArgs arg = new TreeNodeMouseClickEventArgs(updatedNode, MouseButtons.Left, 1, Program.frmMainObj.lastTreeClick.X, Program.frmMainObj.lastTreeClick.Y);
                    // Calling the main window's click handler directly shows the area as if the
                    // user had clicked its node.
                    Program.frmMainObj.tvwMain_NodeMouseClick(Program.frmMainObj.tvwMain, arg);
                }
                else //Insert operation
                {
                    // The form's entity is replaced by a new area under parent, one level deeper
                    // than the parent.
                    baseEntityInfo = new AccAreaInfo();
                    ((AccAreaInfo)baseEntityInfo).IdParent = parent.ID;
                    ((AccAreaInfo)baseEntityInfo).IdLevel = ((AccAreaInfo)parent).IdLevel + 1;
                    baseEntityInfo.tDesc = txtDescription.Text;
                    base.ControlsToEntity();
                    
                    // The ID returned by the server is stored before the readers are inserted,
                    // because InsertAreaReaders stamps this ID on each of them.
                    baseEntityInfo.ID = frmServerRequest.AccessArea_InsertAccessArea((AccAreaInfo)baseEntityInfo);
                    
                    InsertAreaReaders();
                    int[] path = MainGuiHelper.GetPathByNode(ParentNode);
                    // The new area is expected at the end of the parent's children. With two
                    // children before the reload, index is 2 and the third child is clicked below.
                    int index = ParentNode.Nodes.Count;
                    AccessAreasNode.thisNode.GetEntities();
                    TreeNode updatedNode = MainGuiHelper.GetNodeByPath(Program.frmMainObj.tvwMain, path);
                    TreeNodeMouseClickEventArgs arg = new TreeNodeMouseClickEventArgs(updatedNode.Nodes[index], MouseButtons.Left, 1, Program.frmMainObj.lastTreeClick.X, Program.frmMainObj.lastTreeClick.Y);
                    Program.frmMainObj.tvwMain_NodeMouseClick(Program.frmMainObj.tvwMain, arg);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        internal override void CreateForm(BaseEntityInfo info)
        {
            try
            {
                // Area 1's description is locked in both insert and update.
                base.CreateForm(info);
                //Cannot chage the firste access area name
                if (info.ID == 1)
                    txtDescription.Enabled = false;
                if (!isUpdateOperation) //if insert
                {
                    int[] path = MainGuiHelper.GetPathByNode(ParentNode);
                    // The default name is built from the tree path. The entries up to the main
                    // area's are skipped, and each later entry is shown one-based. For example,
                    // with the main area at [5,0], path [5,0,1,0] gives "Access Area 1.2.1.".
                    string currAccessArea = Strings.strAccessArea + " 1.";
                    for (int i = MainGuiHelper.GetPathByNode(MainTree.accessAreasNode).Length + 1; i < path.Length; i++)
                        currAccessArea += path[i] + 1 + ".";

                    // The first suffix j that no child of ParentNode uses (compared
                    // case-insensitively in the current culture) is appended. Example: with
                    // siblings ending "1.1" and "1.3", j=1 is taken and j=2 is free, giving a name
                    // ending "1.2". If every suffix up to the maximum is used, the name keeps its
                    // trailing dot and no number.
                    for (int j = 1; j <= ClientConsts.MaxAccessAreasPerNode; j++)
                    {
                        string candidate = currAccessArea + j;
                        if (ParentNode.Nodes.Cast<TreeNode>().All(node => !string.Equals(candidate, node.Text, StringComparison.CurrentCultureIgnoreCase)))
                        {
                            currAccessArea += j.ToString(CultureInfo.InvariantCulture);
                            break;
                        }
                    }
                    txtDescription.Text = currAccessArea;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when disposing, then calls the base Dispose.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion Private Functions

        #region Component Designer generated code
        
        /// <summary>
        /// Builds the description box and the two reader lists and adds them to the base form's
        /// pnlMain. Both lists show each reader's tDescReader, are sorted and allow int.MaxValue
        /// selected readers. Their Name values are the strings the switch statements compare
        /// against.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAccessArea));
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.selectionListEnter = new Brarenix.Musketeer.Client.DoubleSelectionList();
            this.selectionListExit = new Brarenix.Musketeer.Client.DoubleSelectionList();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.selectionListExit);
            this.pnlMain.Controls.Add(this.selectionListEnter);
            this.pnlMain.Controls.Add(this.txtDescription);
            this.pnlMain.Controls.Add(this.lblDescription);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // selectionListEnter
            // 
            resources.ApplyResources(this.selectionListEnter, "selectionListEnter");
            this.selectionListEnter.AvailableLabelText = "Available Readers To Enter:";
            this.selectionListEnter.DisplayMember = "tDescReader";
            this.selectionListEnter.MaxSelected = 2147483647;
            this.selectionListEnter.Name = "selectionListEnter";
            this.selectionListEnter.SelectedLabelText = "Selected Readers To Enter:";
            this.selectionListEnter.Sorted = true;
            // 
            // selectionListExit
            // 
            resources.ApplyResources(this.selectionListExit, "selectionListExit");
            this.selectionListExit.AvailableLabelText = "Available Readers To Exit:";
            this.selectionListExit.DisplayMember = "tDescReader";
            this.selectionListExit.MaxSelected = 2147483647;
            this.selectionListExit.Name = "selectionListExit";
            this.selectionListExit.SelectedLabelText = "Selected Readers To Exit:";
            this.selectionListExit.Sorted = true;
            // 
            // frmAccessArea
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmAccessArea";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
