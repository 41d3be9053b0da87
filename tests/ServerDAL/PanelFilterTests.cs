/*
 * Checks that a panel filter changed through the data layer is read back with its new value under
 * the same ID, against the SQL Server database from the shared fixture. The test inserts a filter
 * for panel 901, updates its BitFilter and reads it back by ID. Every row for that panel is
 * deleted at the end.
 */
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.SqlServer;
using Xunit;

namespace Brarenix.Tests.ServerDAL
{
    /// <summary>A panel's event filters as the panel screens keep them.</summary>
    [Collection("SqlServer")]
    public class PanelFilterTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the shared connection string is set before
        /// every test. The "SqlServer" collection runs these tests one at a time on one fixture.
        /// </summary>
        public PanelFilterTests(SqlServerFixture db)
        {
            BaseDB.MyConnectionString = db.ConnectionString;
        }

        [Fact]
        public void AnUpdatedFilter_IsStoredUnderItsId()
        {
            PanelFilterDB db = BaseDB<PanelFilterDB>.Instance;
            db.InsertFilter(new PanelFilterInfo(1, 32, 901));
            // Deleting by panel 901 removes the row just inserted, so the filter under test goes
            // into a panel that starts empty.
            db.DeleteFilterByPanel(901);
            var filter = new PanelFilterInfo(1, 32, 901);
            db.InsertFilter(filter);
            try
            {
                filter.BitFilter = 36;
                db.UpdateFilter(filter);
                // The read uses the ID that the filter object holds after InsertFilter, so it
                // checks the update and the insert's ID together.
                Assert.Equal(36, db.GetFilterByID(filter.ID).BitFilter);
            }
            finally
            {
                db.DeleteFilterByPanel(901);
            }
        }
    }
}
