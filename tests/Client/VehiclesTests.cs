/*
 * Tests the vehicles grid and the vehicle window. The first test fills a grid from in-memory
 * entities and reads its single row. The others go through InNewCarWindow, which inserts a maker
 * with one model, swaps the current operator and service, and records the IDs of the stored type-1
 * vehicles. It then opens the grid's new-vehicle window and hands it to the test body. Its finally
 * block deletes each type-1 vehicle missing from that record and the inserted maker, and restores
 * both statics. Choose picks a combo item by its CompositeString text.
 */
using System;
using System.Collections.Generic;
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
    /// The vehicles of a type: the grid shows what the vehicle window fills, and the window's OK
    /// saves what was entered or nothing.
    /// </summary>
    [Collection("Server")]
    public class VehiclesTests
    {
        private readonly IACCSService service;

        public VehiclesTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        [Fact]
        public void TheVehiclesGrid_ShowsEachVehiclesPlateAndWhatItsWindowFilled()
        {
            OperatorInfo saved = Program.curOperator;
            Program.curOperator = new OperatorInfo { Users = eOperatorAuthorized.ReadWrite };
            try
            {
                var car = new VehicleTypeInfo { ID = 1, tDesc = "Car" };
                // Every field holds a distinct value, so the order of the cells can be checked.
                var vehicle = new VehicleInfo { ID = 1, tDesc = "Car", VehiclePlateInfo = "AB123", VehicleMakerInfo = "Volvo", VehicleModelInfo = "V70", VehicleColorInfo = "Black", Year = 2010, tAcceesGroupDescription = "General", tUserFullName = "Dana" };
                // The last argument is the type's index in the types array, here 0.
                using (var grid = new frmVehiclesGrid(new BaseEntityInfo[][] { new BaseEntityInfo[] { car } }, new BaseEntityInfo[] { vehicle }, 0))
                {
                    // EntitiesToRows fills grdBase from the vehicle entities; Single then fails
                    // unless exactly one row results.
                    grid.EntitiesToRows();

                    DataGridViewRow row = grid.grdBase.Rows.Cast<DataGridViewRow>().Single();
                    // The sequences are compared element by element, so the column order matters:
                    // plate, type, maker, model, colour, year as an int, group, user.
                    Assert.Equal(new object[] { "AB123", "Car", "Volvo", "V70", "Black", 2010, "General", "Dana" }, row.Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                }
            }
            finally
            {
                Program.curOperator = saved;
            }
        }

        /// <summary>
        /// Opens the window of a new car for an operator with the given Users right; removes the
        /// vehicles it stored and the maker Saab (model 900) afterwards.
        /// </summary>
        private void InNewCarWindow(eOperatorAuthorized users, Action<frmVehicle, int[]> user)
        {
            // The maker is inserted before the window opens, so the maker list can offer it; the
            // finally block deletes it by name.
            service.InsertMaufactor(new VehicleManufactorInfo { ManufactorNameInfo = "Saab", Models = new List<string> { "900" } });
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Users = users };
            PoolingServiceHandling.Instance._service = service;
            // The snapshot is taken before anything is saved. Both the cleanup and the test bodies
            // use it to tell new vehicles from old ones.
            int[] before = service.GetVehicleByType(1).Select(v => v.ID).ToArray();
            try
            {
                VehicleTypeInfo[] types = service.GetVehicleType();
                // This is the position of type ID 1 in the server's list; FindIndex gives -1 when
                // that type is absent.
                int car = Array.FindIndex(types, t => t.ID == 1);
                using (var grid = new frmVehiclesGrid(new BaseEntityInfo[][] { types }, service.GetVehicleByType(1), car))
                {
                    grid.RefreshGrid();
                    // With isUpdateOperation false and tagIndex one past the last vehicle, the
                    // window created next works on a new vehicle added after the existing ones.
                    grid.isUpdateOperation = false;
                    grid.tagIndex = grid.baseEntityInfos.Length;
                    // CreateNewForm returns a Form; the cast fails the test if it is not a vehicle
                    // window.
                    using (var window = (frmVehicle)grid.CreateNewForm())
                    {
                        window.Show();
                        Application.DoEvents();
                        user(window, before);
                    }
                }
            }
            finally
            {
                // This runs even when the body fails partway, so any vehicle a test stored is
                // removed.
                foreach (VehicleInfo v in service.GetVehicleByType(1).Where(v => !before.Contains(v.ID)))
                    service.DeleteVehicle(v.ID);
                service.DeleteManufactor("Saab");
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AVehicleWithAListLeftUnchosen_IsNotSaved_AndOnceAllAreChosenIsSavedAsEntered()
        {
            InNewCarWindow(eOperatorAuthorized.ReadWrite, (window, before) =>
            {
                Button ok = (Button)window.Controls.Find("btnOk", true).Single();
                window.txtVehiclePlate.Text = "SAAB-1";

                // The colour, maker, model and group are left unchosen.
                ok.PerformClick();
                // The ID sequence must equal the snapshot exactly, meaning the first OK stored
                // nothing.
                Assert.Equal(before, service.GetVehicleByType(1).Select(v => v.ID));

                Choose(window.cbmColor, "Black");
                Choose(window.cmbManufacture, "Saab");
                Choose(window.cmbModel, "900");
                // The group is picked by index, since the test has no text to choose it by.
                window.cmbAccessGroup.SelectedIndex = 0;
                ok.PerformClick();
                // Single on the plate requires exactly one stored vehicle with that plate.
                VehicleInfo stored = service.GetVehicleByType(1).Single(v => v.VehiclePlateInfo == "SAAB-1");
                Assert.Equal(new[] { "Black", "Saab", "900" }, new[] { stored.VehicleColorInfo, stored.VehicleMakerInfo, stored.VehicleModelInfo });
                // One more than the snapshot: the first click added nothing and the second click
                // added exactly one.
                Assert.Equal(before.Length + 1, service.GetVehicleByType(1).Length);
            });
        }

        [Fact]
        public void New_SavesTheVehicleAsEntered_AndStartsTheNextOne()
        {
            InNewCarWindow(eOperatorAuthorized.ReadWrite, (window, before) =>
            {
                window.txtVehiclePlate.Text = "77-777-77";
                window.txtYear.Text = "2015";
                Choose(window.cbmColor, "Aqua");
                Choose(window.cmbManufacture, "Saab");
                Choose(window.cmbModel, "900");
                window.cmbAccessGroup.SelectedIndex = 0;
                ((Button)window.Controls.Find("btnNew", true).Single()).PerformClick();

                // After New, the only vehicle missing from the snapshot is the one just entered.
                VehicleInfo stored = service.GetVehicleByType(1).Single(v => !before.Contains(v.ID));
                // The year typed as the text 2015 must come back as the int 2015.
                Assert.Equal(new object[] { "77-777-77", 2015, "Aqua", "900" }, new object[] { stored.VehiclePlateInfo, stored.Year, stored.VehicleColorInfo, stored.VehicleModelInfo });
                // An empty plate box shows that the window was cleared for the next vehicle.
                Assert.Equal("", window.txtVehiclePlate.Text);
            });
        }

        [Fact]
        public void AnOperatorWithoutTheUsersRight_CannotSaveAVehicle()
        {
            // With no Users right, both saving buttons must be disabled.
            InNewCarWindow(eOperatorAuthorized.None, (window, before) =>
                Assert.Equal(new[] { false, false }, new[] { "btnOk", "btnNew" }.Select(b => window.Controls.Find(b, true).Single().Enabled)));
        }

        [Fact]
        public void TheOwnerList_ShowsItsUsers()
        {
            // Five users with IDs 1 to 5 and descriptions User 1 to User 5.
            EmployeeInfo[] users = Enumerable.Range(1, 5).Select(i => new EmployeeInfo { ID = i, tDesc = "User " + i }).ToArray();
            using (var owners = new frmOwnerUser(users))
            {
                owners.Show();
                Application.DoEvents();
                ListBox list = (ListBox)owners.Controls.Find("lstItems", true).Single();
                // The client area must fit every item at full height; for example, with an
                // ItemHeight of 13 it needs at least 65 px.
                Assert.True(list.ClientSize.Height >= users.Length * list.ItemHeight);
            }
        }

        private static void Choose(ComboBox combo, string text)
        {
            // The items must be CompositeStrings. If no item has the text, FindIndex gives -1, and
            // setting -1 leaves nothing selected.
            combo.SelectedIndex = combo.Items.Cast<CompositeString>().ToList().FindIndex(i => i.StringValue == text);
        }
    }
}
