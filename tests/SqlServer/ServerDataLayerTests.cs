using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACEntities;
using Xunit;

namespace Brarenix.Tests.SqlServer
{
    /// <summary>
    /// The server's data layer (002) over the SQL Server stand-in: BaseDB's own connection code and
    /// the *DB classes' insert, read back, update and delete, with ids from GetFreeID.
    /// </summary>
    [Collection("SqlServer")]
    public class ServerDataLayerTests
    {
        public ServerDataLayerTests(SqlServerFixture db)
        {
            BaseDB.MyConnectionString = db.ConnectionString;
        }

        [Fact]
        public void DepartmentIsInsertedReadUpdatedAndDeleted()
        {
            DepartmentDB db = BaseDB<DepartmentDB>.Instance;
            int free = db.GetFreeID();

            int id = db.InsertDepartment(new DepartmentInfo { tDesc = "Stores" });
            Assert.Equal(free, id);
            Assert.Equal("Stores", db.GetDepartmentById(id).tDesc);
            Assert.Equal(id + 1, db.GetFreeID());

            DepartmentInfo dep = db.GetDepartmentById(id);
            dep.tDesc = "Workshop";
            db.UpdateDepartment(dep);
            Assert.Equal("Workshop", db.GetDepartmentById(id).tDesc);

            db.DeleteDepartment(id);
            Assert.Equal(0, db.GetDepartmentById(id).ID);
            Assert.Equal(free, db.GetFreeID());
        }
    }
}
