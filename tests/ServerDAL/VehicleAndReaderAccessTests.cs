/*
 * Checks VehicleDB's list of all vehicles and its list by type on the shared SQL Server fixture.
 * It also checks that ReaderAccessDB.InsertReaderAccess returns the id under which the row can be
 * read back. Each test deletes what it inserted in finally, because the database outlives the
 * test.
 */
using System.Linq;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.SqlServer;
using Xunit;

namespace Brarenix.Tests.ServerDAL
{
    /// <summary>
    /// VehicleDB's reads, as the vehicles grid and the tree's vehicle types use them, and the id
    /// that ReaderAccessDB hands back for a PC's new reader access.
    /// </summary>
    [Collection("SqlServer")]
    public class VehicleAndReaderAccessTests
    {
        public VehicleAndReaderAccessTests(SqlServerFixture db)
        {
            BaseDB.MyConnectionString = db.ConnectionString;
        }

        [Fact]
        public void AllVehicles_AndTheVehiclesOfOneType()
        {
            VehicleDB db = BaseDB<VehicleDB>.Instance;
            int car = db.InsertVehicle(new VehicleInfo { VehiclePlateInfo = "11-111-11", VehicleTypeId = 801 });
            int truck = db.InsertVehicle(new VehicleInfo { VehiclePlateInfo = "22-222-22", VehicleTypeId = 802 });
            try
            {
                int[] all = db.GetVehicles().Select(v => v.ID).ToArray();
                Assert.Contains(car, all);
                Assert.Contains(truck, all);
                // Other vehicles may also be in the list, so the test checks only that these two
                // are present and that the list is ordered by ID ascending.
                Assert.Equal(all.OrderBy(id => id), all);
                // Type 802 must hold only the truck, so the read by type must not return the car
                // of type 801.
                Assert.Equal(new[] { truck }, db.GetVehicleByType(802).Select(v => v.ID));
            }
            finally
            {
                db.DeleteVehicle(car);
                db.DeleteVehicle(truck);
            }
        }
    
        [Fact]
        public void ANewReaderAccess_IsGivenTheIdItIsStoredUnder()
        {
            ReaderAccessDB db = BaseDB<ReaderAccessDB>.Instance;
            int id = db.InsertReaderAccess(new ReaderAccessInfo { ReaderId = 3, tPCName = "PC-TEST", bGranted = true, dtAccessTimeClose = System.DateTime.Today, dtPopupTimeClose = System.DateTime.Today });
            try
            {
                // A zero id counts as no id returned for the new row.
                Assert.NotEqual(0, id);
                Assert.Equal(id, db.GetReaderAccessByReaderAndPcName(3, "PC-TEST").ID);
            }
            finally
            {
                db.DeleteReaderAccess(id);
            }
        }
    }
}
