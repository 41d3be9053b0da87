/*
 * Checks several client grids' toolbar rules, and how grids react when the server refuses a
 * change, using three RealProxy fakes of IACCSService in place of the remoting server. Each fake
 * answers only the calls it picks by method name and turns any other call into a
 * NotSupportedException that reaches the client as that call's failure. Each test swaps in the
 * operator, licence, main window and service it needs through the client's static globals and
 * restores them in finally. The Dahua and HikVision grid tests also use these fakes.
 */
using System;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using ServiceConsumptionObject;
using Xunit;
using IMessage = System.Runtime.Remoting.Messaging.IMessage;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// A server that answers that no access area can take a car parking, and nothing else.
    /// </summary>
    public sealed class NoParkingAreasServer : RealProxy, IRemotingTypeInfo
    {
        /// <summary>
        /// Passing typeof(IACCSService) to the base makes GetTransparentProxy return an object that
        /// casts to IACCSService and hands each call to Invoke.
        /// </summary>
        public NoParkingAreasServer() : base(typeof(IACCSService))
        {
        }

        /// <summary>
        /// TypeName and CanCastTo implement IRemotingTypeInfo. When CanCastTo answers true, the
        /// transparent proxy can be cast to whatever type the client asks for.
        /// </summary>
        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o) { return true; }

        /// <summary>
        /// Each interface call arrives here as a message. Only the method name picks the answer,
        /// and the arguments are ignored.
        /// </summary>
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            if (call.MethodName != "GetAvailableAccessAreasForCarParking")
                return new ReturnMessage(new NotSupportedException(call.MethodName), call);
            // The empty array is the answer "no area can take a car parking". The null, 0 and null
            // that follow are the out arguments, their count, and the call context.
            return new ReturnMessage(new AccAreaInfo[0], null, 0, null, call);
        }
    }

    /// <summary>
    /// A server that keeps the output it is asked to update, and does nothing else.
    /// </summary>
    public sealed class OutputsServer : RealProxy, IRemotingTypeInfo
    {
        /// <summary>
        /// Holds the last output passed to UpdateOutput, or null until there is one. The test reads
        /// it after ending a cell edit.
        /// </summary>
        public InOutInfo Updated;

        public OutputsServer() : base(typeof(IACCSService))
        {
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o) { return true; }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            if (call.MethodName != "UpdateOutput")
                return new ReturnMessage(new NotSupportedException(call.MethodName), call);
            // Args[0] is the output that UpdateOutput was called with.
            Updated = (InOutInfo)call.Args[0];
            // null is the return value, and no out arguments are given.
            return new ReturnMessage(null, null, 0, null, call);
        }
    }

    /// <summary>
    /// A server that stores no edit: it fails every call but a read by ID, which returns the
    /// entity it holds.
    /// </summary>
    public sealed class StoresNoEditsServer : RealProxy, IRemotingTypeInfo
    {
        /// <summary>
        /// The entity returned for every ById call, whatever ID is asked for.
        /// </summary>
        private readonly BaseEntityInfo stored;

        public StoresNoEditsServer(BaseEntityInfo stored) : base(typeof(IACCSService))
        {
            this.stored = stored;
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o) { return true; }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            // Only names ending in ById are answered, so an insert, update or any other call
            // fails.
            if (!call.MethodName.EndsWith("ById"))
                return new ReturnMessage(new NotSupportedException(call.MethodName), call);
            return new ReturnMessage(stored, null, 0, null, call);
        }
    }

    /// <summary>
    /// The grids' toolbar follows each grid's own rules (the camera-server licence, the built-in
    /// vehicle type, the operator's rights over the grid's own items), which the base grid's
    /// selection rules must not undo; an operator or input group that the server does not store
    /// leaves its grid, and an operator's edit that it does not store is undone in the grid.
    /// </summary>
    public class GridRulesTests
    {
        [Fact]
        public void WithoutTheCameraServerLicence_TheServersGridCannotAdd_AfterARefreshOrASelection()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IntellilockInfo savedLicence = Program._LicenseInfo;
            // RW on Networks would allow adding, so the licence with bHikvision false is what has
            // to keep InsertRow off.
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.RW };
            Program._LicenseInfo = new IntellilockInfo { bHikvision = false };
            try
            {
                using (frmHikVisionServersGrid grid = new frmHikVisionServersGrid(new BaseEntityInfo[] { new HikVisionServerInfo { ID = 1, tDesc = "recorder" } }))
                {
                    grid.RefreshGrid();
                    Assert.False(grid.toolBarMain.Items["InsertRow"].Enabled);

                    // ClearSelection stands in for a selection change, and the base grid's
                    // selection rules must not turn InsertRow back on.
                    grid.grdBase.ClearSelection();
                    Assert.False(grid.toolBarMain.Items["InsertRow"].Enabled);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
                Program._LicenseInfo = savedLicence;
            }
        }

        [Fact]
        public void WhileNoAreaCanTakeACarParking_TheCarParkingsGridCannotAdd()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            // Full on Config, so only the missing areas can keep Add off.
            Program.curOperator = new OperatorInfo { Config = eOperatorAuthorized.Full };
            // The only call answered returns no areas that can take a car parking.
            PoolingServiceHandling.Instance._service = (IACCSService)new NoParkingAreasServer().GetTransparentProxy();
            try
            {
                using (frmCarParkingsGrid grid = new frmCarParkingsGrid(new AccAreaInfo[0]))
                {
                    grid.RefreshGrid();
                    Assert.False(grid.toolBarMain.Items["InsertRow"].Enabled);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void ADescriptionTypedIntoAPanelsOutputsGrid_IsSavedOnceItsCellIsLeft()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            // The server object is kept, not just its proxy, so Updated can be read after the
            // edit.
            OutputsServer server = new OutputsServer();
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.Write };
            PoolingServiceHandling.Instance._service = (IACCSService)server.GetTransparentProxy();
            try
            {
                // One output with ID 4 on panel 1. The edit should send this entry to
                // UpdateOutput.
                using (frmOutputsGrid grid = new frmOutputsGrid(new BaseEntityInfo[] { new InOutInfo { ID = 4, IdInOut = 1, tDesc = "Gate", eInfType = eInfoType.Output } }, new PanelInfo { ID = 1, tDesc = "Panel" }, 0))
                {
                    // The grid is shown so it has a handle, which BeginEdit needs before it can
                    // create an editing control.
                    grid.Show();
                    grid.RefreshGrid();
                    // The test puts the current cell on tDesc, starts an edit, types into the
                    // editing control, and ends the edit, which repeats a user who types and
                    // leaves the cell.
                    grid.grdBase.CurrentCell = grid.grdBase.Rows[0].Cells["tDesc"];
                    Assert.True(grid.grdBase.BeginEdit(true));
                    grid.grdBase.EditingControl.Text = "Barrier";
                    grid.grdBase.EndEdit();
                    // The new text reached the server from ending the edit alone, without any save
                    // button.
                    Assert.Equal("Barrier", server.Updated.tDesc);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AnOperatorWhoMayOnlyReadUsers_CannotOpenTheVehicleMakers_ButStillFiltersUsers()
        {
            OperatorInfo savedOperator = Program.curOperator;
            frmMain savedMain = Program.frmMainObj;
            // This operator has only Read on Users and Visitors.
            Program.curOperator = new OperatorInfo { Users = eOperatorAuthorized.Read, Visitors = eOperatorAuthorized.Read };
            try
            {
                using (frmMain main = new frmMain())
                using (frmVehicleTypesGrid types = new frmVehicleTypesGrid(new BaseEntityInfo[] { new VehicleTypeInfo { ID = 1, tDesc = "Car" } }))
                using (frmUserFilterGrid users = new frmUserFilterGrid(new BaseEntityInfo[0][], new BaseEntityInfo[0]))
                {
                    // The new main window is put in the global for these grids. The saved one is
                    // restored in finally.
                    Program.frmMainObj = main;
                    types.Show();
                    types.RefreshGrid();
                    users.RefreshGrid();
                    // EditManufator is off for this read-only operator, while UserFilter, which
                    // only filters the users shown, stays on.
                    Assert.False(types.toolBarMain.Items["EditManufator"].Enabled);
                    Assert.True(users.toolBarMain.Items["UserFilter"].Enabled);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
                Program.frmMainObj = savedMain;
            }
        }

        [Fact]
        public void TheBuiltInVehicleType_CannotBeDeleted_OnceTheGridShowsItSelected()
        {
            OperatorInfo savedOperator = Program.curOperator;
            frmMain savedMain = Program.frmMainObj;
            // ReadWrite on Users would allow deleting other vehicle types.
            Program.curOperator = new OperatorInfo { Users = eOperatorAuthorized.ReadWrite };
            try
            {
                using (frmMain main = new frmMain())
                using (frmVehicleTypesGrid grid = new frmVehicleTypesGrid(new BaseEntityInfo[] { new VehicleTypeInfo { ID = 1, tDesc = "Car" } }))
                {
                    Program.frmMainObj = main;
                    grid.Show();
                    grid.RefreshGrid();
                    // After the refresh, the only row, the type with ID 1, is selected, and
                    // DeleteRow is off for that selection.
                    Assert.True(grid.grdBase.Rows[0].Selected);
                    Assert.False(grid.toolBarMain.Items["DeleteRow"].Enabled);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
                Program.frmMainObj = savedMain;
            }
        }

        [Fact]
        public void AnOperatorThatTheServerDoesNotStore_LeavesTheOperatorsGrid()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Operators = eOperatorAuthorized.ReadWrite };
            // The fake refuses the operator insert, as it refuses every call except the
            // car-parking one.
            PoolingServiceHandling.Instance._service = (IACCSService)new NoParkingAreasServer().GetTransparentProxy();
            try
            {
                using (HlxWindowsTests.ClosingMessageBoxes())
                using (var grid = new frmOperatorsGrid(new BaseEntityInfo[] { new OperatorInfo { ID = 1, tDesc = "Admin" } }))
                {
                    grid.RefreshGrid();
                    // As the operator window's OK adds a new operator.
                    grid.newEntity = new OperatorInfo { ID = 2, tDesc = "Guard" };
                    int row = grid.grdBase.Rows.Add();
                    grid.grdBase.Rows[row].Tag = 1;
                    grid.InsertEntity(row);

                    // Only Admin is left in the list, and only its row is left in the grid.
                    Assert.Equal(new[] { "Admin" }, grid.baseEntityInfos.Select(o => o.tDesc));
                    Assert.Equal(1, grid.grdBase.RowCount);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AnOperatorsEditThatTheServerDoesNotStore_IsUndoneInTheOperatorsGrid()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Operators = eOperatorAuthorized.ReadWrite };
            // The fake holds the unedited Guard and answers only ById calls.
            PoolingServiceHandling.Instance._service = (IACCSService)new StoresNoEditsServer(new OperatorInfo { ID = 2, tDesc = "Guard" }).GetTransparentProxy();
            try
            {
                using (HlxWindowsTests.ClosingMessageBoxes())
                using (var grid = new frmOperatorsGrid(new BaseEntityInfo[] { new OperatorInfo { ID = 1, tDesc = "Admin" }, new OperatorInfo { ID = 2, tDesc = "Guard" } }))
                {
                    grid.RefreshGrid();
                    // As the operator window's OK saves an edited operator.
                    grid.baseEntityInfos[1].tDesc = "Gate guard";
                    // Entry 1's new description is copied into row 1, then UpdateEntity sends it
                    // and fails.
                    grid.EntityToRow(grid.baseEntityInfos, 0, 1);
                    grid.UpdateEntity(1, 1);

                    // Only the edited entry is rolled back, and Admin is left as it was.
                    Assert.Equal(new[] { "Admin", "Guard" }, grid.baseEntityInfos.Select(o => o.tDesc));
                    Assert.Equal("Guard", grid.grdBase.Rows[1].Cells[0].Value);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AnInputGroupThatTheServerDoesNotStore_LeavesItsGrid()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            // AUTH_FULL on Config, so the refused insert is the only thing that removes the group.
            Program.curOperator = new OperatorInfo { Config = eOperatorAuthorized.AUTH_FULL };
            PoolingServiceHandling.Instance._service = (IACCSService)new NoParkingAreasServer().GetTransparentProxy();
            try
            {
                using (HlxWindowsTests.ClosingMessageBoxes())
                using (var grid = new frmInputGroupsGrid(new BaseEntityInfo[] { new GroupInfo { ID = 1, tDesc = "Doors" } }))
                {
                    grid.RefreshGrid();
                    // As the input group window's OK adds a new group.
                    grid.newEntity = new GroupInfo { ID = 2, tDesc = "Windows" };
                    int row = grid.grdBase.Rows.Add();
                    grid.grdBase.Rows[row].Tag = 1;
                    // The insert fails, and the grid drops the "Windows" entry and its row.
                    grid.InsertEntity(row);

                    Assert.Equal(new[] { "Doors" }, grid.baseEntityInfos.Select(g => g.tDesc));
                    Assert.Equal(1, grid.grdBase.RowCount);
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }
    }
}
