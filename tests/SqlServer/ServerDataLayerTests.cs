/*
 * Runs insert, read, update and delete of departments, access groups, cards and employees through
 * their *DB classes on the shared SQL Server fixture. For departments, access groups and cards,
 * GetFreeID is checked around each cycle. A new row takes the id that GetFreeID gave, the next
 * call gives one higher, and after the delete the same id is free again. A read of a missing id
 * gives an object rather than null, with ID 0, or for cards 0 or less.
 */
using System;
using System.Linq;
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
            // For example, if GetFreeID gave 5, the row is stored under 5 and the next call gives
            // 6.
            Assert.Equal(id + 1, db.GetFreeID());

            DepartmentInfo dep = db.GetDepartmentById(id);
            dep.tDesc = "Workshop";
            db.UpdateDepartment(dep);
            Assert.Equal("Workshop", db.GetDepartmentById(id).tDesc);

            db.DeleteDepartment(id);
            Assert.Equal(0, db.GetDepartmentById(id).ID);
            // Once the row is deleted, its id is handed out again.
            Assert.Equal(free, db.GetFreeID());
        }

        [Fact]
        public void AccessGroupIsInsertedReadUpdatedAndDeleted()
        {
            AccGrpDB db = BaseDB<AccGrpDB>.Instance;
            int free = db.GetFreeID();

            int id = db.InsertAccGrp(new AccGrpInfo { tDesc = "Night shift", bEnabled = true });
            Assert.Equal(free, id);
            AccGrpInfo grp = db.GetAccessGrpById(id);
            Assert.Equal("Night shift", grp.tDesc);
            Assert.True(grp.bEnabled);

            grp.tDesc = "Day shift";
            grp.bEnabled = false;
            db.UpdateAccGrp(grp);
            grp = db.GetAccessGrpById(id);
            Assert.Equal("Day shift", grp.tDesc);
            Assert.False(grp.bEnabled);

            db.DeleteAccGrp(id);
            Assert.Equal(0, db.GetAccessGrpById(id).ID);
            Assert.Equal(free, db.GetFreeID());
        }

        [Fact]
        public void CardTakenFromItsUserStartsItsUnusedPeriodNow()
        {
            CardsDB db = BaseDB<CardsDB>.Instance;
            int id = db.InsertCard(new CardInfo { tDesc = "Returned card", iCardCode = 5151, iSiteCode = 12, IdEmpNum = 3 });
            try
            {
                CardInfo card = db.GetCardById(id);
                // The card was inserted with user 3, and its last-used time is kept here for the
                // comparison.
                var lastUsed = card.dtLastUsed;
                card.IdEmpNum = 0;
                db.UpdateCard(card);

                CardInfo stored = db.GetCardById(id);
                Assert.Equal(0, stored.IdEmpNum);
                // Clearing IdEmpNum in an update is expected to stamp dtLastUsed with a later
                // time.
                Assert.True(stored.dtLastUsed > lastUsed);
            }
            finally
            {
                db.DeleteCard(id);
            }
        }

        [Fact]
        public void CardIsInsertedReadUpdatedAndDeletedAndItsCodeTakenOnlyOnce()
        {
            CardsDB db = BaseDB<CardsDB>.Instance;
            int free = db.GetFreeID();

            int id = db.InsertCard(new CardInfo { tDesc = "Visitor card", iCardCode = 4242, iSiteCode = 12 });
            Assert.Equal(free, id);
            // Inserting the same card and site codes a second time gives -1 instead of a new id.
            Assert.Equal(-1, db.InsertCard(new CardInfo { tDesc = "Same codes", iCardCode = 4242, iSiteCode = 12 }));
            CardInfo card = db.GetCardById(id);
            // iCardCode comes back as an unsigned long, hence 4242UL.
            Assert.Equal(4242UL, card.iCardCode);
            Assert.Equal(12, card.iSiteCode);
            Assert.Equal("Visitor card", card.tDesc);

            card.tDesc = "Staff card";
            db.UpdateCard(card);
            Assert.Equal("Staff card", db.GetCardById(id).tDesc);

            db.DeleteCard(id);
            // A deleted card reads back as an object with an ID of 0 or below.
            Assert.True(db.GetCardById(id).ID <= 0);
            Assert.Equal(free, db.GetFreeID());
        }

        [Fact]
        public void UsersOnlyFilterLeavesOutTheVisitors()
        {
            EmployeesDB db = BaseDB<EmployeesDB>.Instance;
            int user = db.InsertEmployee(new EmployeeInfo
            {
                tFirstName = "Ruth", tLastName = "Stone", UserDepartment = new DepartmentInfo { ID = 1 }, UserAccGrp = new AccGrpInfo { ID = 1 },
                dtStartDate = new DateTime(2026, 1, 1), dtStopDate = new DateTime(2026, 6, 30)
            });
            int visitor = db.InsertEmployee(new EmployeeInfo
            {
                tFirstName = "Ruth", tLastName = "Guest", UserDepartment = new DepartmentInfo { ID = 10000 }, UserAccGrp = new AccGrpInfo { ID = 1 },
                dtStartDate = new DateTime(2026, 1, 1), dtStopDate = new DateTime(2026, 6, 30)
            });
            try
            {
                // Both employees share the first name Ruth, so the UserOnly filter alone must
                // leave out the visitor; the exact array also fails if any other Ruth is stored.
                int[] found = db.GetEmployeesByFilter("Ruth", "", 0, 0, "", 0, 0, true, "", 0, 0, eUserFilter.UserOnly).Select(e => e.ID).ToArray();
                Assert.Equal(new[] { user }, found);
            }
            finally
            {
                db.DeleteEmployee(user);
                db.DeleteEmployee(visitor);
            }
        }
    }
}
