/*
 * Tests the vehicle makers window and the makers toolbar window against MakerServer, which keeps
 * makers as a flat list of maker and model pairs. WithServer withdraws the fixture's object and
 * publishes the given MakerServer at the service URI. It then shows a new ManufactorBrand form and
 * runs the test's job on it. In finally, it disconnects the server and republishes the fixture.
 * The tests read server.Rows directly, because the marshaled instance is the one the form calls
 * through remoting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.Connection;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The vehicle makers' side of a server, kept as the data layer keeps them: one row per maker
    /// and model, inserted per model, deleted by maker name.
    /// </summary>
    public sealed class MakerServer : MarshalByRefObject, IVehicleManufactor
    {
        /// <summary>
        /// Holds one entry per maker and model pair, so a maker with no models has no entry and
        /// does not exist for the getters.
        /// </summary>
        public readonly List<KeyValuePair<string, string>> Rows = new List<KeyValuePair<string, string>>();

        public void InsertMaufactor(VehicleManufactorInfo pManufactor)
        {
            // Adds one pair per model; an empty model list adds nothing, and a repeated pair is
            // added again.
            foreach (string model in pManufactor.Models)
                Rows.Add(new KeyValuePair<string, string>(pManufactor.ManufactorNameInfo, model));
        }

        /// <summary>
        /// Removes all of the maker's models in one call.
        /// </summary>
        public void DeleteManufactor(string pName) { Rows.RemoveAll(r => r.Key == pName); }
        public void UpdateManufactor(VehicleManufactorInfo pManufactor) { throw new NotSupportedException(); }
        /// <summary>
        /// Distinct collapses a maker's pairs into one name, in the order the makers were first
        /// inserted.
        /// </summary>
        public string[] GetManufactorsName() { return Rows.Select(r => r.Key).Distinct().ToArray(); }

        public VehicleManufactorInfo GetManufactorByName(string pName)
        {
            // Returns null for a maker with no rows, which the rename test checks for the old
            // name.
            if (!Rows.Any(r => r.Key == pName))
                return null;
            // Models is built anew on each call, so changing it leaves Rows as it was.
            return new VehicleManufactorInfo { ManufactorNameInfo = pName, Models = Rows.Where(r => r.Key == pName).Select(r => r.Value).ToList() };
        }

        public override object InitializeLifetimeService() { return null; }
    }

    [Collection("Remoting")]
    public class ManufactorBrandTests
    {
        private readonly RemotingServerFixture fixture;

        public ManufactorBrandTests(RemotingServerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Searches nested controls and fails unless exactly one control has the name; the cast
        /// throws if that control is not a T.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private void WithServer(MakerServer server, Action<ManufactorBrand> job)
        {
            fixture.Withdraw();
            RemotingServices.Marshal(server, ServiceConsumptionObject.AbsServiceHandling.ServiceUri, typeof(IACCSService));
            try
            {
                using (ManufactorBrand form = new ManufactorBrand())
                {
                    form.Show();
                    // Lets the form's load run, so the maker list is already filled from the
                    // server when the job selects from it.
                    Application.DoEvents();
                    job(form);
                }
            }
            finally
            {
                RemotingServices.Disconnect(server);
                fixture.Publish();
            }
        }

        [Fact]
        public void AddMaker_StoresItWithItsFirstModel_AndASecondAddOfTheSameMakerIsRefused()
        {
            MakerServer server = new MakerServer();
            WithServer(server, form =>
            {
                Find<TextBox>(form, "txtNewMaker").Text = "Volvo";
                Find<TextBox>(form, "txtNewModel").Text = "V70";
                Find<Button>(form, "btnAddMaker").PerformClick();
                Find<TextBox>(form, "txtNewModel").Text = "XC90";
                // This is a second add of the same maker name with a new model, and the test
                // expects it to be refused.
                Find<Button>(form, "btnAddMaker").PerformClick();

                ListBox makers = Find<ListBox>(form, "lsbMaker");
                Assert.Equal(new object[] { "Volvo" }, makers.Items.Cast<object>().ToArray());
                // The server holds only the first pair, so the second add stored no model.
                Assert.Equal(new[] { new KeyValuePair<string, string>("Volvo", "V70") }, server.Rows);

                // Selecting the maker fills the models list from the server.
                makers.SelectedIndex = 0;
                Assert.Equal(new object[] { "V70" }, Find<ListBox>(form, "lsbModel").Items.Cast<object>().ToArray());
            });
        }

        [Fact]
        public void RenamingAMakerOrAModel_KeepsTheMakersOtherModels()
        {
            MakerServer server = new MakerServer();
            // Seeded before the form opens, so its load sees one maker with two models.
            server.InsertMaufactor(new VehicleManufactorInfo { ManufactorNameInfo = "Fiat", Models = new List<string> { "Uno", "Punto" } });
            WithServer(server, form =>
            {
                Find<ListBox>(form, "lsbMaker").SelectedIndex = 0;
                Find<TextBox>(form, "txtNewMaker").Text = "FIAT";
                Find<Button>(form, "btnEditMaker").PerformClick();
                // The rename must move both models to the new name; OrderBy removes any dependence
                // on insert order.
                Assert.Equal(new[] { "Punto", "Uno" }, server.GetManufactorByName("FIAT").Models.OrderBy(m => m));
                Assert.Null(server.GetManufactorByName("Fiat"));

                // The model to rename is named through txtSelectedModel.
                Find<TextBox>(form, "txtSelectedModel").Text = "Uno";
                Find<TextBox>(form, "txtNewModel").Text = "Tipo";
                Find<Button>(form, "btnEditModel").PerformClick();
                // Only the renamed model changes, and its sibling stays.
                Assert.Equal(new[] { "Punto", "Tipo" }, server.GetManufactorByName("FIAT").Models.OrderBy(m => m));
            });
        }

        [Fact]
        public void TheMakersWindowsToolbarButtons_ShowTheirImages_AboveTheGrid()
        {
            // WithServer is used here only for the published server; its ManufactorBrand form is
            // left untouched.
            WithServer(new MakerServer(), _ =>
            {
                using (var makers = new frmManufactorBrand())
                {
                    makers.Show();
                    Application.DoEvents();
                    // Alpha 255 at pixel (8, 8) means each button's image is opaque there; a null
                    // or non-Bitmap image makes the cast or call throw.
                    Assert.All(makers.tbManufactor.Items.Cast<ToolStripItem>(), b => Assert.Equal(255, ((Bitmap)b.Image).GetPixel(8, 8).A));
                    // The grid must start at or below the toolbar's bottom edge so the toolbar
                    // does not cover it.
                    Assert.True(makers.grdManufactor.Top >= makers.tbManufactor.Bottom);
                }
            });
        }
    }
}
