using System.Linq;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.SqlServer;
using Xunit;

namespace Brarenix.Tests.ServerDAL
{
    /// <summary>
    /// BaseDB's free-ID search as the *DB classes use it: the lowest id no row holds.
    /// </summary>
    [Collection("SqlServer")]
    public class FreeIdTests
    {
        public FreeIdTests(SqlServerFixture db)
        {
            BaseDB.MyConnectionString = db.ConnectionString;
        }

        [Fact]
        public void TheFirstGapIsGivenBeforeTheEnd()
        {
            DepartmentDB db = BaseDB<DepartmentDB>.Instance;
            // The three departments take consecutive ids, since the table is expected to have no
            // gap before them.
            int[] ids = Enumerable.Range(0, 3).Select(i => db.InsertDepartment(new DepartmentInfo { tDesc = "Gap " + i })).ToArray();
            try
            {
                Assert.Equal(new[] { ids[0], ids[0] + 1, ids[0] + 2 }, ids);
                // With no gap, the free id is one past the highest.
                Assert.Equal(ids[2] + 1, db.GetFreeID());

                db.DeleteDepartment(ids[1]);
                // A hole in the middle is given before the end.
                Assert.Equal(ids[1], db.GetFreeID());

                db.DeleteDepartment(ids[0]);
                // With two holes, the lowest one wins.
                Assert.Equal(ids[0], db.GetFreeID());
            }
            finally
            {
                foreach (int id in ids)
                    db.DeleteDepartment(id);
            }
        }
    }
}
