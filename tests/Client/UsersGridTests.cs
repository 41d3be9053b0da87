/*
 * Runs the users' grid and its user window against the fixture's service and then checks what the
 * service stores. The tests swap process-wide statics before they open a grid, and restore them in
 * finally blocks: the current operator, the pooling service's _service and, where needed, the main
 * tree's departments root and frmMain.currentNode. SaveThroughWindow shows the grid and its user
 * window, types the names and clicks OK. AsOperatorWithUsersRight runs each grid step under an
 * operator with read-write Users and Visitors rights. Each test then reads the saved user back
 * from the service.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Tests.Server;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The users' grid of a department (and of the user filter) with its user window: a user
    /// added there belongs to that department, an edited one keeps what the server holds of it.
    /// </summary>
    [Collection("Server")]
    public class UsersGridTests
    {
        /// <summary>
        /// The fixture's service: the tests insert through it, hand it to the pooling service for
        /// the client code, and query it for their assertions.
        /// </summary>
        private readonly IACCSService service;

        public UsersGridTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        /// <summary>
        /// Types the names into the user window of the grid and saves it with OK.
        /// </summary>
        private static void SaveThroughWindow(frmUserFilterGrid grid, int rowTag, bool update, string lastName)
        {
            // The window gets the grid's two entity arrays, the grid itself, the row index and the
            // update flag. The tests pass false with an empty grid to add a user, and true with a
            // one-user grid to edit that user.
            using (var form = new frmUser(grid.baseEntityInfoss, grid.baseEntityInfos, grid, rowTag, update))
            {
                // Both forms are shown so that their controls exist before the fields are typed.
                // Find with searchAllChildren true also reaches boxes inside containers, and
                // Single fails the test if a name is missing or occurs twice.
                grid.Show();
                form.Show();
                form.Controls.Find("txtFirstName", true).Single().Text = "Alice";
                form.Controls.Find("txtLastName", true).Single().Text = lastName;
                ((Button)form.Controls.Find("btnOk", true).Single()).PerformClick();
            }
        }

        /// <summary>
        /// The saved operator is put back in finally, so a failing assertion inside job cannot
        /// leave the elevated operator in place for later tests.
        /// </summary>
        private static void AsOperatorWithUsersRight(Action job)
        {
            OperatorInfo savedOperator = Program.curOperator;
            Program.curOperator = new OperatorInfo { Users = eOperatorAuthorized.ReadWrite, Visitors = eOperatorAuthorized.ReadWrite };
            try
            {
                job();
            }
            finally
            {
                Program.curOperator = savedOperator;
            }
        }

        [Fact]
        public void AUserAddedInADepartmentsGrid_IsStoredInThatDepartment()
        {
            // Department 1 stands for an existing department. The new one gets six hex characters
            // from a GUID, so each run inserts a distinct name, and its ID is taken from the
            // insert.
            var general = new DepartmentInfo { ID = 1, tDesc = "General" };
            var sales = new DepartmentInfo { tDesc = "Sales " + Guid.NewGuid().ToString("N").Substring(0, 6) };
            sales.ID = service.InsertDepartment(sales);
            // The users' node lists the departments, each department's node its users.
            var usersNode = new TreeNode { Tag = new CompositeObject(new[] { general, sales }, "DepartmentsUsers") };
            // The second CompositeObject argument matches the department's position in the root's
            // array: 0 for General, 1 for Sales.
            usersNode.Nodes.Add(new TreeNode(general.tDesc) { Tag = new CompositeObject(new EmployeeInfo[0], 0, "UserFilter") });
            TreeNode salesNode = usersNode.Nodes.Add(sales.tDesc);
            salesNode.Tag = new CompositeObject(new EmployeeInfo[0], 1, "UserFilter");
            // All three statics replaced below are saved first, so the finally block can restore
            // each one.
            TreeNode savedRoot = MainTree.departmentsUsersNode, savedCurrent = frmMain.currentNode;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            MainTree.departmentsUsersNode = usersNode;
            // The sales node is made current, so the grid opened next belongs to Sales; the
            // assertion then looks for the new user in that department.
            frmMain.currentNode = salesNode;
            PoolingServiceHandling.Instance._service = service;
            try
            {
                AsOperatorWithUsersRight(() =>
                {
                    // The first array offers one access group (ID 1), the second the departments
                    // in the same order as the root node's children.
                    BaseEntityInfo[][] offered = { new BaseEntityInfo[] { new AccGrpInfo { ID = 1 } }, new BaseEntityInfo[] { general, sales } };
                    using (var grid = new frmUserFilterGrid(offered, new EmployeeInfo[0]))
                        SaveThroughWindow(grid, 0, false, "Brown");
                });

                // The query uses the ID the insert returned; Contains passes when any user of that
                // department has the last name typed in the window.
                Assert.Contains(service.GetEmployeesByDep(sales.ID), u => u.tLastName == "Brown");
            }
            finally
            {
                MainTree.departmentsUsersNode = savedRoot;
                frmMain.currentNode = savedCurrent;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AUserAddedInTheGrid_ShowsTheUserNumberTheServerGaveIt_InItsRowAndNode()
        {
            // An empty users' node at index 0 is made current, so the save also updates this
            // node's array, which NodeEx.GetArray reads back at the end.
            TreeNode node = new TreeNode { Tag = new CompositeObject(new EmployeeInfo[0], 0, "UserFilter") };
            TreeNode savedCurrent = frmMain.currentNode;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            frmMain.currentNode = node;
            PoolingServiceHandling.Instance._service = service;
            try
            {
                AsOperatorWithUsersRight(() =>
                {
                    BaseEntityInfo[][] offered = { new BaseEntityInfo[] { new AccGrpInfo { ID = 1 } }, new BaseEntityInfo[] { new DepartmentInfo { ID = 1 } } };
                    using (var grid = new frmUserFilterGrid(offered, new EmployeeInfo[0]))
                    {
                        SaveThroughWindow(grid, 0, false, "Black");
                        // The row's user carries the ID the save gave it; the server's copy under
                        // that ID supplies the number. NotEqual(0) makes sure a number was
                        // actually assigned before it is compared with the cell and the node.
                        int number = service.GetEmployeeByNumber(grid.baseEntityInfos[0].ID, false).EmpNumCompany;
                        Assert.NotEqual(0, number);
                        // FormattedValue is the cell's displayed value, so it is compared with the
                        // number's string form.
                        Assert.Equal(number.ToString(), grid.grdBase.Rows[0].Cells["colEmpNumCompany"].FormattedValue);
                        Assert.Equal(number, NodeEx.GetArray<EmployeeInfo>(node)[0].EmpNumCompany);
                    }
                });
            }
            finally
            {
                frmMain.currentNode = savedCurrent;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AUserEditedRightAfterItWasAdded_KeepsTheDatesTheServerHolds()
        {
            // One fixed date is used for the start, employment and visit dates, so the stored
            // start date can be compared after the edit.
            var start = new DateTime(2020, 1, 2);
            // The user is inserted straight through the service; the returned ID becomes the grid
            // row's user, which holds only the ID and names.
            int id = service.InsertEmployee(new EmployeeInfo
            {
                tFirstName = "Alice", tLastName = "Green", dtStartDate = start, dtStopDate = new DateTime(2030, 1, 2), dtEmpDate = start,
                dtVisitDateTime = start, UserDepartment = new DepartmentInfo { ID = 1 }, UserAccGrp = new AccGrpInfo { ID = 1 }
            });
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            PoolingServiceHandling.Instance._service = service;
            try
            {
                AsOperatorWithUsersRight(() =>
                {
                    // The row of a user just added in the grid holds the window's user, without
                    // the dates the server gave it.
                    using (var grid = new frmUserFilterGrid(new BaseEntityInfo[0][], new[] { new EmployeeInfo { ID = id, tFirstName = "Alice", tLastName = "Green" } }))
                        SaveThroughWindow(grid, 0, true, "White");
                });

                // After the window saves with update true, the last name must be the newly typed
                // one, while dtStartDate must still equal the inserted date, which the grid row
                // never held.
                EmployeeInfo stored = service.GetEmployeeByNumber(id, false);
                Assert.Equal("White", stored.tLastName);
                Assert.Equal(start, stored.dtStartDate);
            }
            finally
            {
                PoolingServiceHandling.Instance._service = savedService;
            }
        }
    }
}
