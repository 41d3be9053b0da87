/*
 * Shows the users returned by a filter search in a grid, and sends inserts, updates and deletes of
 * those rows to the server. Static members hold the last constructed grid in instance and the last
 * single-selected user's ID, so the static toolbar handlers can act without a reference.
 * UserFilter seeds the filter dialog from the stored criteria. On OK it saves them, derives a
 * visitor restriction from the operator's rights, reloads the rows from the server and rebuilds
 * paging and the grid. After each server change, the current tree node is refreshed from the rows.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public sealed class frmUserFilterGrid : frmBaseGrid
    {
        /// <summary>
        /// Set only by SetAddCard when exactly one row is selected, and read by CardList and
        /// UserCount. Otherwise it keeps the last value.
        /// </summary>
        private static int employeeIDCur;
        /// <summary>
        /// The last constructed grid. The static handlers depend on it, so they assume a grid has
        /// been created.
        /// </summary>
        private static frmUserFilterGrid instance;

        private int _usernumber;
        private ulong _cardnumber;
        private int _accessgroup;
        private int _readerrights;
        private int _carPrkingGrp;
        private int _cardAndCardGrp;
        private string _firstname = "";
        private string _lastname = "";
        private string _pincode = "";
        /// <summary>
        /// Filter criteria that persist between dialog openings. The defaults (empty, 0, AND) match
        /// the dialog's "not set" values.
        /// </summary>
        private bool _byand = true;
        private string _identification = "";
        private IContainer components = null;

        public frmUserFilterGrid(BaseEntityInfo[][] baseEntityInfoss, BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfoss, baseEntityInfos)
        {
            instance = this;
            // Editing is allowed when the operator has ReadWrite on users or on visitors. Either
            // one is enough.
            grdBase.ReadOnly = !(Program.curOperator.Users == eOperatorAuthorized.ReadWrite || Program.curOperator.Visitors == eOperatorAuthorized.ReadWrite);
        }

        public AccGrpInfo[] AccGrpInfosProperty
        {
            // The first lookup array is treated as access groups. Cast throws if an element isn't
            // an AccGrpInfo.
            get { return baseEntityInfoss[0].Cast<AccGrpInfo>().ToArray(); }
        }

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            Text = Strings.strUserFilter;
        }

        public override void CellDoubleClick(int rowIndex)
        {
            // Row index -1 is the column header, so double-clicking the header opens nothing.
            if (rowIndex != -1)
                base.CellDoubleClick(rowIndex);
        }

        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // rowTag is an index into baseEntityInfos. The row's values are copied into that
                // entity before it is sent to the server.
                RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
                frmServerRequest.Employees_UpdateEmployee((EmployeeInfo)baseEntityInfos[(int)rowTag]);
                // The node the grid shows (the user filter's, a department's) keeps its users.
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), frmMain.currentNode);
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        public override void InsertEntity(int rowIndex)
        {
            try
            {
                base.InsertEntity(rowIndex);
                // Sends the entity built by base.InsertEntity to the server and gets back the
                // number used to read it again.
                int id = frmServerRequest.Employees_InsertEmployee((EmployeeInfo)newEntity);
                // The row and the node show the user as the server stored it (its user number), as
                // an edited one is read again.
                newEntity = baseEntityInfos[baseEntityInfos.Length - 1] = frmServerRequest.Employees_GetEmployeeByNumber(id, false);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), frmMain.currentNode);
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                // The server delete comes first. If it throws, base.DeleteEntity is skipped and
                // the row stays in the grid.
                frmServerRequest.Employees_DeleteEmployee(baseEntityInfos[(int)rowTag].ID);
                base.DeleteEntity(rowIndex, rowTag);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), frmMain.currentNode);
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        /// <summary>
        /// Dropping onto this grid changes no data.
        /// </summary>
        public override void DragDropUpdate(int rowIndex)
        {
        }

        public override void SetRow()
        {
            base.SetRow();
            try
            {
                // && binds tighter than ||, so the grid is read-only when the operator lacks
                // ReadWrite on both users and visitors, or whenever TimeKeeper is set.
                if (Program.curOperator.Visitors != eOperatorAuthorized.ReadWrite && Program.curOperator.Users != eOperatorAuthorized.ReadWrite || Program.TimeKeeper)
                {
                    ReadOnlyStatus();
                    // The filter only reads.
                    toolBarMain.Items["UserFilter"].Enabled = true;
                }
                else
                {
                    SetAddCard();
                    UserCounterButton();
                }
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        public override frmBaseForm CreateNewForm()
        {
            try
            {
                // Creates the user form in the grid's current insert or update state. If this
                // throws, frm keeps its earlier value and base.CreateNewForm still runs.
                frm = new frmUser(baseEntityInfoss, baseEntityInfos, this, tagIndex, isUpdateOperation);
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
            return base.CreateNewForm();
        }

        protected override void SetReadWriteInsertColumns(bool isNewRow)
        {
        }

        private void SetAddCard()
        {
            try
            {
                var isEnable = false;
                SelectWholeRow();
                // Only a single selected row over non-empty data enables the card list and records
                // the user ID. Multiple or no selection disables the list.
                if (grdBase.SelectedRows.Count == 1 && baseEntityInfos.Length != 0)
                {
                    employeeIDCur = GetEntityByRowIndex(grdBase.SelectedRows[0].Index).ID;
                    isEnable = true;
                }
                // Both the toolbar button and the context-menu item may be absent, so each is
                // looked up before it is changed.
                if (toolBarMain.Items.ContainsKey("CardList"))
                    toolBarMain.Items["CardList"].Enabled = isEnable;
                if (Program.frmMainObj.contextMenuRow.MenuItems.ContainsKey("CardList"))
                    Program.frmMainObj.contextMenuRow.MenuItems["CardList"].Enabled = isEnable;
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        public static void CardList(object sender, EventArgs e)
        {
            frmCardListUser frmCardListUserObj = new frmCardListUser(employeeIDCur);
            frmCardListUserObj.ShowDialog();
        }

        public static void UserCount(object sender, EventArgs e)
        {
            frmUserCounterPanels frmUserCounterPanelsObj = new frmUserCounterPanels(employeeIDCur);
            frmUserCounterPanelsObj.ShowDialog();
        }

        public static void UserFilter(object sender, EventArgs e)
        {
            try
            {
                // The dialog opens with the last accepted criteria, so repeated searches can be
                // refined. The object initializer runs after the dialog's constructor has filled
                // the combo boxes.
                var frm = new frmUserFilter
                {
                    FirstName = instance._firstname,
                    LastName = instance._lastname,
                    UserNumber = instance._usernumber,
                    CardNumber = instance._cardnumber,
                    PinCode = instance._pincode,
                    AccessGroup = instance._accessgroup,
                    ReaderRights = instance._readerrights,
                    ByAnd = instance._byand,
                    Identification = instance._identification,
                    CarParkingGroup = instance._carPrkingGrp,
                    CardAndCardGroup = instance._cardAndCardGrp
                };
                // Cancel leaves the stored criteria and the grid unchanged.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    instance._firstname = frm.FirstName;
                    instance._lastname = frm.LastName;
                    instance._usernumber = frm.UserNumber;
                    instance._cardnumber = frm.CardNumber;
                    instance._pincode = frm.PinCode;
                    instance._accessgroup = frm.AccessGroup;
                    instance._readerrights = frm.ReaderRights;
                    instance._byand = frm.ByAnd;
                    instance._identification = frm.Identification;
                    instance._carPrkingGrp = frm.CarParkingGroup;
                    instance._cardAndCardGrp = frm.CardAndCardGroup;
                    var userfilter = eUserFilter.None;
                    // With visitor rights but no user rights the search returns only visitors.
                    // With user rights but no visitor rights it excludes visitors. With both
                    // rights, or neither, it stays None. For example, Visitors = ReadWrite and
                    // Users = None gives OnlyVisitor.
                    if (Program.curOperator.Visitors > eOperatorAuthorized.None &&
                        Program.curOperator.Users == eOperatorAuthorized.None)
                        userfilter = eUserFilter.OnlyVisitor;
                    else if (Program.curOperator.Visitors == eOperatorAuthorized.None &&
                             Program.curOperator.Users > eOperatorAuthorized.None)
                        userfilter = eUserFilter.NoVisitor;

                    // The argument order puts the card group before the parking group, which
                    // differs from the field order.
                    instance.baseEntityInfos = frmServerRequest.Employees_GetEmployeesByFilter(instance._firstname,
                        instance._lastname, instance._usernumber, instance._cardnumber, instance._pincode,
                        instance._accessgroup, instance._readerrights, instance._byand, instance._identification,
                        instance._cardAndCardGrp, instance._carPrkingGrp, userfilter).Cast<BaseEntityInfo>().ToArray();
                    // The location index, paging and grid are rebuilt in this order from the new
                    // rows. The old rows are dropped.
                    instance.entityLocation = new EntityLocation(instance.baseEntityInfos);
                    instance.SetPages();
                    instance.RefreshGrid();
                }
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up only a component container and the default title. RefreshGrid replaces the title
        /// with the filter string.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.None;
            Text = "frmUserFilterGrid";
        }
    }
}
