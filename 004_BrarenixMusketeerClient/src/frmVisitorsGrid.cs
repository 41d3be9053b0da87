using System;
using System.Linq;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Grid of visitors. The selected visitor's ID is kept in a static field so the static toolbar
    /// and menu handlers below can open dialogs for it.
    /// </summary>
    public sealed class frmVisitorsGrid : frmBaseGrid
    {
        /// <summary>
        /// Set only by SetAddCard when exactly one row is selected. It keeps the last value after
        /// the selection changes, and is 0 before any selection.
        /// </summary>
        private static int _employeeIDCur;
        /// <summary>
        /// Holds the most recently constructed grid.
        /// </summary>
        private static frmVisitorsGrid _inst;
        private System.ComponentModel.IContainer components = null;

        #region Constructor - Destructor

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="baseEntityInfoss"></param>
        /// <param name="baseEntityInfos"></param>
        public frmVisitorsGrid(Brarenix.Musketeer.Shared.ACEntities.BaseEntityInfo[][] baseEntityInfoss, Brarenix.Musketeer.Shared.ACEntities.BaseEntityInfo[] baseEntityInfos) : base(baseEntityInfoss, baseEntityInfos)
        {
            try
            {
                _inst = this;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        #endregion Constructor - Destructor

        #region Properties
        /// <summary>
        /// If the grid is inside form for edit with access levels, therefore it return first accGrp
        /// </summary>
        public Brarenix.Musketeer.Shared.ACEntities.AccGrpInfo[] AccGrpInfosProperty
        {
            get
            {
                // Cast throws InvalidCastException if any element of the first array is not an
                // AccGrpInfo.
                return baseEntityInfoss[0].Cast<Brarenix.Musketeer.Shared.ACEntities.AccGrpInfo>().ToArray();
            }
        }

        /// <summary>
        /// Get new free ID (usually, max ID + 1)
        /// </summary>
        public override int FreeId
        {
            get
            {
                // Asks the server on every read, so each read is a round trip.
                return frmServerRequest.Employees_GetFreeID();
            }
        }

        #endregion Properties

        #region Abstract methods

        public override void RefreshGrid()
        {
            base.RefreshGrid();

            this.Text = Resources.Strings.strVisitors;
        }

        /// <summary>
        /// Add new employee's row
        /// </summary>
        /// <param name="rowIndex"></param>
        public override void InsertEntity(int rowIndex)
        {
            try
            {
                // rowIndex must not exceed RowCount. Only one row is appended, so rowIndex ==
                // RowCount appends at the end and anything larger fails on Rows[rowIndex].
                if (grdBase.RowCount <= rowIndex)
                {
                    // It may be insert row within the range or add station at the end of the list
                    grdBase.Rows.Add();
                }

                // Takes the length before the append below, which is the index the new entity
                // gets. For example, with 5 visitors the tag is 5 and the entity lands at
                // baseEntityInfos[5].
                grdBase.Rows[rowIndex].Tag = baseEntityInfos.Length; //tag is index of array of rows

                // Only the first add creates and appends an entity. Later calls skip this block
                // and send the existing newEntity to the server again.
                if (newEntity == null)
                {
                    // First add
                    newEntity =
                        (Brarenix.Musketeer.Shared.ACEntities.BaseEntityInfo)
                            MainHelper.CreateObject(entityType,
                                typeof(Brarenix.Musketeer.Shared.ACEntities.BaseEntityInfo));

                    // Provisional ID. The server's ID replaces it below.
                    newEntity.ID = FreeId;
                    Brarenix.Musketeer.Shared.ACEntities.AccGrpInfo accGrp = new Brarenix.Musketeer.Shared.ACEntities.AccGrpInfo();

                    ((Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo)newEntity).UserAccGrp = accGrp;
                    ((Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo)newEntity).imgBytes = new byte[] { };
                    ((Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo)newEntity).UserDepartment = 
                        (Brarenix.Musketeer.Shared.ACEntities.DepartmentInfo)baseEntityInfoss[1][0];

                    // A company number below 1 is treated as unset and fetched from the server.
                    // Creating the default department above needs baseEntityInfoss[1] to be
                    // non-empty.
                    if (((Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo)newEntity).EmpNumCompany < 1)
                    {
                        ((Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo)newEntity).EmpNumCompany = frmServerRequest.Employees_GetFreeEmpCompany();
                    }

                    // Copies the row's cells into the entity before it is appended, so the array
                    // entry carries the edited values.
                    RowToEntity(rowIndex, newEntity);
                }
                // A visitor from the row or from its window is appended.
                MainHelper.AddNewEntityToArray(newEntity, ref baseEntityInfos);

                // After the append, Length - 1 is the new entity's index.
                entityLocation.AddInitLocation(baseEntityInfos.Length - 1, newEntity, baseEntityInfos);
                entityLocation.SetCurrentLocation(baseEntityInfos);

                // The insert returns the ID to keep, overwriting the value from FreeId.
                newEntity.ID = frmServerRequest.Employees_InsertEmployee((Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo)newEntity);

                // Add specific panel ID when it is new line and explores for update/insert it dependents every line selection!
                SetNewLineDefaults();
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.visitorsNode);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Update employee's row
        /// </summary>
        /// <param name="rowIndex">rowIndex index in grdBase (not column 0, whick serves to save original index!)</param>
        /// <param name="rowTag">rowTag is index of employee in baseEntityInfos</param>
        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // With an empty list nothing is saved.
                if (baseEntityInfos.Length == 0) return;
                int departmentId = 0;
                Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo employee = null;

                // Entries are either an EmployeeInfo, whose department is read locally, or an
                // Employee, whose full record is fetched by ID. Any other type leaves departmentId
                // at 0.
                if (baseEntityInfos[(int)rowTag] is Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo)
                {
                    departmentId = ((Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo)baseEntityInfos[(int)rowTag]).UserDepartment.ID;
                }
                else if (baseEntityInfos[(int)rowTag] is Brarenix.Musketeer.Shared.ACEntities.Employee)
                {
                    employee = frmServerRequest.Employees_GetEmployeeByNumber(baseEntityInfos[(int)rowTag].ID, false);
                    departmentId = employee.UserDepartment.ID;
                }

                // Any department other than 10000, including 0, saves the entry and then removes
                // its row from this grid. Only department 10000 keeps the row.
                if (departmentId != Brarenix.Musketeer.Shared.ACEntities.DepartmentInfo.VISITORS_ID)
                {
                    frmServerRequest.Employees_UpdateEmployee(employee ?? ((Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo)baseEntityInfos[(int)rowTag]));
                    MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.visitorsNode);

                    base.DeleteEntity(rowIndex, rowTag); // After update the entity no longer belongs to this list, so remove it
                }
                else
                {

                    // In this branch the row is copied into the list entry. For an Employee entry
                    // it is copied again into the fetched record, because that record is what gets
                    // saved.
                    RowToEntity(rowIndex, (baseEntityInfos[(int)rowTag]));

                    if (baseEntityInfos[(int)rowTag] is Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo)
                    {
                        frmServerRequest.Employees_UpdateEmployee(((Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo)baseEntityInfos[(int)rowTag]));
                    }
                    else if (baseEntityInfos[(int)rowTag] is Brarenix.Musketeer.Shared.ACEntities.Employee)
                    {
                        RowToEntity(rowIndex, employee);// Need to update obj with nessecary information

                        frmServerRequest.Employees_UpdateEmployee(employee);

                    }

                    MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.visitorsNode);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// This function is used when need to open unique form with some specific functionality!
        /// </summary>
        /// <returns></returns>
        public override frmBaseForm CreateNewForm()
        {
            try
            {
                // Sets frm before the base call. If the frmUser constructor throws, the error is
                // logged and the base call still runs.
                frm = new frmUser(baseEntityInfoss, baseEntityInfos, this, tagIndex, isUpdateOperation);

            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }

            return base.CreateNewForm();

        }

        /// <summary>
        /// Delete employee's row
        /// </summary>
        /// <param name="rowIndex">rowIndex index in grdBase (not column 0, whick serves to save original index!)</param>
        /// <param name="rowTag">rowTag is index of employee in baseEntityInfos</param>
        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                // The server delete runs first. If it throws, the catch logs it and the row stays
                // in the grid.
                frmServerRequest.Employees_DeleteEmployee((baseEntityInfos[(int)rowTag]).ID);
                base.DeleteEntity(rowIndex, rowTag);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.visitorsNode);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Drag&drop employee's row
        /// </summary>
        public override void DragDropUpdate(int i)
        {
            try
            {
                // The entity comes from the selected row, not from i, and the row tag is used
                // as the array index. The new department is the child of
                // departmentsUsersNode at the selected tree node's index.
                int rowIndex = grdBase.SelectedRows[0].Index;

                // Update of particulary entity department property
                Brarenix.Musketeer.Shared.ACEntities.DepartmentInfo[] roots = NodeEx.GetArray<Brarenix.Musketeer.Shared.ACEntities.DepartmentInfo>(MainTree.departmentsUsersNode);
                ((Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo)baseEntityInfos[(int)grdBase.SelectedRows[0].Tag]).UserDepartment = roots[Program.frmMainObj.tvwMain.SelectedNode.Index];

                base.DragDropUpdate(rowIndex);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        #endregion Abstract methods
        #region Other

        /// <summary>
        /// Provides free employee number to use.
        /// </summary>
        public static string GetFreeId()
        {
            try
            {
                int ownerId = frmServerRequest.Employees_GetFreeEmpCompany();
                return ownerId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                // Returns an empty string when the server call fails.
                return "";
            }
        }

        /// <summary>
        /// Returns "0" when the server call fails, unlike GetFreeId.
        /// </summary>
        public static string GetFreeIdNext()
        {
            int nextEmpNum = 0;
            try
            {
                nextEmpNum = frmServerRequest.Employees_GetFreeEmpCompanySecond();
                return nextEmpNum.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }

            return nextEmpNum.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion Other

        #region Button Enabled

        /// <summary>
        /// Enable Add/View Card button
        /// </summary>
        public void SetAddCard()
        {
            try
            {
                bool enabled = false;
                SelectWholeRow();
                if ((grdBase.SelectedRows.Count == 1) && (baseEntityInfos.Length != 0))
                {
                    // Stored for CardList, UserCount and PrintCards.
                    _employeeIDCur = GetEntityByRowIndex(grdBase.SelectedRows[0].Index).ID;
                    enabled = true;
                }

                // Items are looked up by key. A missing toolbar or menu item is skipped.
                if (toolBarMain.Items.ContainsKey("CardList")) toolBarMain.Items["CardList"].Enabled = enabled;
                if (Program.frmMainObj.contextMenuRow.MenuItems.ContainsKey("CardList")) Program.frmMainObj.contextMenuRow.MenuItems["CardList"].Enabled = enabled;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        /// <summary>
        /// This function enables/disables delete and edit button.
        /// </summary>
        public override void SetRow()
        {
            // Runs the base enabling first, then adjusts the visitor-specific buttons.
            base.SetRow();
            try
            {
                SetAddCard();
                if (toolBarMain.Items.ContainsKey("PrintCards"))
                {
                    toolBarMain.Items["PrintCards"].Visible = true;
                    // Needs one selected row, a non-empty list and at least one card design on the
                    // server. The server is queried on every SetRow.
                    toolBarMain.Items["PrintCards"].Enabled = (grdBase.SelectedRows.Count == 1) && (baseEntityInfos.Length != 0) && frmServerRequest.CardClubDesigns_GetCardDesignsExist();
                }

                UserCounterButton();
                UserVisitorOperatorRights();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Visitors are edited only with read-write rights on visitors, never in TimeKeeper mode.
        /// </summary>
        private void UserVisitorOperatorRights()
        {
            if (Program.curOperator.Visitors != Brarenix.Musketeer.Shared.ACEntities.eOperatorAuthorized.ReadWrite || Program.TimeKeeper)
                ReadOnlyStatus();
        }

        /// <summary>
        /// View for selcted employee it's cards.
        /// </summary>
        public static void CardList(object sender, EventArgs e)
        {
            // Uses the ID stored by the last SetAddCard.
            frmCardListUser dlg = new frmCardListUser(_employeeIDCur);
            dlg.ShowDialog();
        }

        /// <summary>
        /// View counter value and panels of selected employee.
        /// </summary>
        public static void UserCount(object sender, EventArgs e)
        {
            frmUserCounterPanels form = new frmUserCounterPanels(_employeeIDCur);
            form.ShowDialog();
        }

        /// <summary>
        /// Print cards of employee(s)
        /// </summary>
        public static void PrintCards(object sender, EventArgs e)
        {
            frmPrintCardDesign form = new frmPrintCardDesign(_employeeIDCur, Brarenix.Musketeer.Client.ClientConsts.eCardDesignPrintMode.User);
            form.ShowDialog();
        }

        #endregion Button Enabled

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Text = "frmVisitorsGrid";
        }
        #endregion
    }
}
