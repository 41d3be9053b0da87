using System.Linq;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.SqlServer;
using Xunit;

namespace Brarenix.Tests.ServerDAL
{
    /// <summary>
    /// A car parking is an access area stored with a parking limit or counted by its user groups:
    /// the data layer lists it as a car parking and refuses to delete its area.
    /// </summary>
    [Collection("SqlServer")]
    public class CarParkingTests
    {
        public CarParkingTests(SqlServerFixture db)
        {
            BaseDB.MyConnectionString = db.ConnectionString;
        }

        [Fact]
        public void AnAreaWithALimitOrCountedByGroups_IsACarParking_AndItsAreaIsKept()
        {
            AccAreaDB db = BaseDB<AccAreaDB>.Instance;
            int byLimit = db.InsertAccessArea(new AccAreaInfo { tDesc = "East", IdParent = 1, IdLevel = 1, tDescCarParking = "Lobby Parking East" });
            db.UpdateAccessAreaMaxCounter(new AccAreaInfo { ID = byLimit, iCarParkingMaxCounter = 8 });
            int byGroups = db.InsertAccessArea(new AccAreaInfo { tDesc = "West", IdParent = 1, IdLevel = 1, tDescCarParking = "Lobby Parking West", bCarParkingByGroup = true });
            int plain = db.InsertAccessArea(new AccAreaInfo { tDesc = "Hall", IdParent = 1, IdLevel = 1 });
            try
            {
                Assert.Equal(new[] { byLimit, byGroups }, db.GetCarParkingAccessAreas().Select(a => a.ID).Where(id => id == byLimit || id == byGroups || id == plain).OrderBy(id => id));
                Assert.True(db.IsOccupiedByGlobalApOrCarParking(byLimit));
                Assert.True(db.IsOccupiedByGlobalApOrCarParking(byGroups));
                Assert.False(db.IsOccupiedByGlobalApOrCarParking(plain));
            }
            finally
            {
                db.DeleteAccessArea(byLimit);
                db.DeleteAccessArea(byGroups);
                db.DeleteAccessArea(plain);
            }
        }
    }
}
