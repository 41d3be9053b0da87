/*
 * A dialog that adds readers to one access group, each with the single time zone chosen in a
 * combo. The constructor takes the group id from the owning grid and collects the readers the
 * group already has. FillCombos loads the time zones and a snapshot of readers and access groups
 * from the server into agrInfo, then calls FillSelectionList, which builds the available list from
 * that snapshot. Choosing another group in cmbAccessGroup narrows that list to the chosen group's
 * readers. OkClick sends every selected reader in one mass insert, appends the results to the
 * grid's entities, logs a message and refreshes the grid; NewClick runs OkClick and then resets
 * the lists for another round.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Brarenix.Musketeer.Client.Properties;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public class frmAccessGroupDetails : frmBaseForm
    {
        #region Members

        /// <summary>
        /// Group being edited, read from the owning frmAccessGroupGrid; used as IdAccessGroup of
        /// every inserted record and removed from the filter combo.
        /// </summary>
        int accessGroupId;
        /// <summary>
        /// Combo value of the "All Readers" entry, meaning no group filter in FillSelectionList.
        /// </summary>
        const int allReadersId = -1000;
        /// <summary>
        /// Key dropped from the groups offered as filters in FillCombos.
        /// </summary>
        const int noAccessAccessGroupId = 1000000;
        /// <summary>
        /// Filter last applied, so cmbAccessGroup_SelectedIndexChanged can skip a refill when the
        /// same entry is chosen again.
        /// </summary>
        int selectedAccessGroupId;
        /// <summary>
        /// Reader ids already in this group; FillSelectionList hides them, and OkClick adds each
        /// newly inserted reader so it stays hidden after NewClick.
        /// </summary>
        HashSet<int> currReaders = null;
        /// <summary>
        /// Server snapshot loaded by FillCombos; FillSelectionList does nothing while it is null.
        /// </summary>
        AccessGroupReadersInfo agrInfo = null;

        #endregion //Members

        #region Constructor

        public frmAccessGroupDetails(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
            : base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            InitializeComponent();

            accessGroupId = ((frmAccessGroupGrid)frmGrid).AccessGroupId;

            if (baseEntityInfos != null && baseEntityInfos.Length > 0)
            {
                try
                {
                    // If any entity is not an AccReaderTZInfo, Cast throws and the empty catch
                    // leaves currReaders null, so the check below falls back to an empty set and
                    // no reader is hidden.
                    currReaders = new HashSet<int>(baseEntityInfos.Cast<AccReaderTZInfo>().Select(r => r.IdReader).Distinct());
                }
                catch { }
            }

            if (currReaders == null)
                currReaders = new HashSet<int>();

            //fill selectionlist labels
            selectionList1.lblAvailable.Text = Strings.strAvailable;
            selectionList1.lblSelected.Text = Strings.strSelected;
        }
        #endregion //Constructor

        #region Methods

        protected override void FillCombos()
        {
            try
            {
                base.FillCombos();
                //fill timezone combo
                TimezoneInfo[] arrTz = frmServerRequest.TimeZone_GetTimezones();
                // If the server returns no time zones, RemoveAt below throws and the catch logs
                // it, leaving both combos unfilled.
                List<CompositeString> lstComp = MainHelper.BindToEntity(arrTz.Cast<BaseEntityInfo>().ToArray(), "tDesc", "ID");
                // remove tz0 and set index 0 = No Limit
                lstComp.RemoveAt(0);

                if (cmbTimeZone.Items != null && cmbTimeZone.Items.Count > 0) cmbTimeZone.Items.Clear();

                MainGuiHelper.CompositeStringsToCombo(cmbTimeZone, lstComp, null);
                cmbTimeZone.SelectedIndex = 0;

                //fill access groups and all readers combo
                if (cmbAccessGroup.Items != null && cmbAccessGroup.Items.Count > 0) cmbAccessGroup.Items.Clear();
                // The snapshot holds reader names, group names and each group's reader time zones.
                agrInfo = frmServerRequest.Readers_GetAllReadersAndAccessGroups(accessGroupId);
                if (agrInfo != null)
                {
                    lstComp = new List<CompositeString>();
                    lstComp.Add(new CompositeString("All Readers", allReadersId));
                    if (agrInfo.AccessGroupsInfo != null && agrInfo.AccessGroupsInfo.Count > 0)
                    {
                        // These removals change agrInfo's own dictionary, so neither group can be
                        // picked as a filter later.
                        if (agrInfo.AccessGroupsInfo.ContainsKey(noAccessAccessGroupId))
                            agrInfo.AccessGroupsInfo.Remove(noAccessAccessGroupId);
                        if (agrInfo.AccessGroupsInfo.ContainsKey(accessGroupId))
                            agrInfo.AccessGroupsInfo.Remove(accessGroupId);

                        lstComp.AddRange(agrInfo.AccessGroupsInfo.Select(a => new CompositeString(a.Value, a.Key)));
                    }

                    MainGuiHelper.CompositeStringsToCombo(cmbAccessGroup, lstComp, null);
                    // Selecting index 0 can raise cmbAccessGroup_SelectedIndexChanged; the two
                    // lines after it set the filter and fill the list explicitly in any case.
                    cmbAccessGroup.SelectedIndex = 0;

                    selectedAccessGroupId = allReadersId;
                    FillSelectionList(selectedAccessGroupId);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Chooses every reader for allReadersId, or readers with a time zone entry in group acgID,
        /// then drops readers already in the group and items already selected. Example: readers
        /// {1,2,3}, currReaders {2}, selected {3} give available {1}. If acgID has no entry or no
        /// readers, kvp stays null and the available list is left as it is.
        /// </summary>
        protected void FillSelectionList(int acgID)
        {
            if (agrInfo != null)
            {
                //get all readers and their time zones for specific access group
                if (agrInfo.AccessGroupReaderTimeZoneInfo != null)
                {
                    if (agrInfo.ReadersInfo != null && agrInfo.ReadersInfo.Count > 0)
                    {
                        IEnumerable<KeyValuePair<int, string>> kvp = null;
                        if (acgID == allReadersId)
                        {
                            kvp = agrInfo.ReadersInfo.Select(r => r);
                        }
                        else if (agrInfo.AccessGroupReaderTimeZoneInfo.ContainsKey(acgID) && agrInfo.AccessGroupReaderTimeZoneInfo[acgID] != null && agrInfo.AccessGroupReaderTimeZoneInfo[acgID].Count > 0)
                        {
                            kvp = agrInfo.ReadersInfo.Where(r => agrInfo.AccessGroupReaderTimeZoneInfo[acgID].ContainsKey(r.Key));
                        }

                        if (kvp != null)
                        {
                            //Except readers already existed
                            if (currReaders != null && currReaders.Count > 0)
                            {
                                kvp = kvp.Where(r => !currReaders.Contains(r.Key));
                            }

                            //Except selected
                            if (selectionList1.SelectedItems != null && selectionList1.SelectedItems.Count > 0)
                            {
                                selectionList1.SortSelected();
                                // Except compares whole KeyValuePairs, so a selected item is
                                // removed only when both id and name match.
                                kvp = kvp.Except(selectionList1.SelectedItems.Cast<KeyValuePair<int, string>>());
                            }

                            selectionList1.AvailableItems.Clear();
                            if (kvp.Any())
                            {
                                selectionList1.FillAvailableList(kvp.Cast<object>().ToArray());
                                selectionList1.SortAvailable();
                            }
                        }
                    }
                }
            }
        }

        #endregion Methods

        #region Button Event Handlers

        /// <summary>
        /// Sets isValidated only when every step succeeds; NewClick depends on this. The message is
        /// inserted even when nothing was selected.
        /// </summary>
        protected override void OkClick()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (selectionList1.SelectedItems != null && selectionList1.SelectedItems.Count > 0)
                {
                    //fill mass array
                    AccReaderTZInfo[] massAccRTZArr = new AccReaderTZInfo[selectionList1.SelectedItems.Count];
                    int massAccRTZArrCounter = 0;
                    foreach (KeyValuePair<int, string> reader in selectionList1.SelectedItems.Cast<KeyValuePair<int, string>>())
                    {
                        massAccRTZArr[massAccRTZArrCounter++] = new AccReaderTZInfo
                                                    {
                                                        IdReader = reader.Key,
                                                        IdTimeZone = ((CompositeString)cmbTimeZone.SelectedItem).Index,
                                                        IdAccessGroup = accessGroupId
                                                    };

                        if (!currReaders.Contains(reader.Key)) 
                            currReaders.Add(reader.Key);
                    }

                    //call mass insert
                    massAccRTZArr = frmServerRequest.AccReaderTZ_InsertMassAccReaderTZ(massAccRTZArr);

                    //add to baseEntityInfos and location
                    foreach (AccReaderTZInfo newInfo in massAccRTZArr)
                    {
                        //to array
                        MainHelper.AddNewEntityToArray(newInfo, ref baseEntityInfos);

                        //to location
                        frmGrid.entityLocation.AddInitLocation(baseEntityInfos.Length - 1, newInfo, baseEntityInfos);// add to end of list
                        // Location is updated once per returned record, using the array as it
                        // stands after each append.
                        frmGrid.entityLocation.SetCurrentLocation(baseEntityInfos);//show

                        // Row count is checked before RefreshGrid, so the page can advance once
                        // per inserted record.
                        if (frmGrid.grdBase.Rows.Count > Brarenix.Musketeer.Client.Properties.Settings.Default.RowsPerPage) frmGrid.currentPage++;
                    }
                }

                //insert message
                MessageInfo msg = new MessageInfo(Strings.strEdit, Strings.GetEngByName("strEdit"),
                                Strings.strAccessGroup, Strings.GetEngByName("strAccessGroup"),
                                 Text, Strings.GetEngByName(Text), 0,
                                 Program.curOperator.tDesc, Program.curOperator.ID, Program._computerName);
                frmServerRequest.Message_InsertMessage(msg);

                //update baseEntityInfos for Gui
                frmGrid.baseEntityInfos = baseEntityInfos;

                //update root node
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.accessGroupsNode.Nodes[Program.frmMainObj.lastTreeClick.Node.Index]);

                frmGrid.RefreshGrid();

                isValidated = true;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clearing isValidated first means only a successful OkClick lets the reset continue.
        /// </summary>
        protected override void NewClick(System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                if (selectionList1.SelectedItems != null && selectionList1.SelectedItems.Count > 0)
                {
                    isValidated = false;
                    OkClick();
                    if (!isValidated)
                        return;
                    // Closes once the grid holds GetMaxEntities() or more entities; with a maximum
                    // of 100, a length of 99 stays open and 100 closes.
                    if (frmGrid.baseEntityInfos.Length > frmGrid.GetMaxEntities() - 1)
                    {
                        Close();
                    }

                    // Both lists are emptied before refilling, so the previous selection is not
                    // offered again.
                    selectionList1.SelectedItems.Clear();
                    selectionList1.AvailableItems.Clear();
                    selectedAccessGroupId = allReadersId;
                    FillSelectionList(selectedAccessGroupId);

                    EntityToControls();
                    // FillCombos fetches a fresh snapshot and rebuilds both combos and the
                    // available list.
                    FillCombos();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Events

        private void cmbAccessGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox cb = sender as ComboBox;
                if (cb != null)
                {
                    CompositeString cs = cb.SelectedItem as CompositeString;
                    if (cs != null && cs.Index != selectedAccessGroupId)
                    {
                        // The list is filled before the new id is stored, and only when it differs
                        // from the last filter.
                        FillSelectionList(cs.Index);
                        selectedAccessGroupId = cs.Index;
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            finally
            {
                // Restores the cursor even though this handler never sets the wait cursor.
                Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout comes from the form's resources; MaxSelected is int.MaxValue, so the selection
        /// has no practical cap, and only cmbAccessGroup has an event handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccessGroupDetails));
            this.selectionList1 = new Brarenix.Musketeer.Client.SelectionList();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTimeZone = new System.Windows.Forms.ComboBox();
            this.cmbAccessGroup = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.cmbAccessGroup);
            this.pnlMain.Controls.Add(this.label2);
            this.pnlMain.Controls.Add(this.cmbTimeZone);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.selectionList1);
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
            // selectionList1
            // 
            resources.ApplyResources(this.selectionList1, "selectionList1");
            this.selectionList1.AvailableLabelText = "Available";
            this.selectionList1.DisplayMember = "Value";
            this.selectionList1.MaxSelected = 2147483647;
            this.selectionList1.Name = "selectionList1";
            this.selectionList1.SelectedLabelText = "Selected";
            this.selectionList1.Sorted = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // cmbTimeZone
            // 
            this.cmbTimeZone.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTimeZone.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbTimeZone, "cmbTimeZone");
            this.cmbTimeZone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbTimeZone.Name = "cmbTimeZone";
            // 
            // cmbAccessGroup
            // 
            this.cmbAccessGroup.BackColor = System.Drawing.SystemColors.Window;
            this.cmbAccessGroup.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbAccessGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbAccessGroup, "cmbAccessGroup");
            this.cmbAccessGroup.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbAccessGroup.Name = "cmbAccessGroup";
            this.cmbAccessGroup.SelectedIndexChanged += new System.EventHandler(this.cmbAccessGroup_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Name = "label2";
            // 
            // frmAccessGroupDetails
            // 
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmAccessGroupDetails";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Holds KeyValuePair&lt;int, string&gt; items of reader id and name, displayed through
        /// their Value.
        /// </summary>
        private SelectionList selectionList1;
        public System.Windows.Forms.ComboBox cmbTimeZone;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox cmbAccessGroup;
        public System.Windows.Forms.Label label2;

        #endregion
    }
}
