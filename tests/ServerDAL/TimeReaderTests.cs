using System.Linq;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.SqlServer;
using Xunit;

namespace Brarenix.Tests.ServerDAL
{
    /// <summary>The readers a time group is linked to.</summary>
    [Collection("SqlServer")]
    public class TimeReaderTests
    {
        public TimeReaderTests(SqlServerFixture db)
        {
            // Set in the constructor so that it is in place before any test reads
            // BaseDB<TimeReaderDB>.Instance.
            BaseDB.MyConnectionString = db.ConnectionString;
        }

        [Fact]
        public void UpdatingOneReaderLink_KeepsTheGroupsOtherLinks()
        {
            TimeReaderDB db = BaseDB<TimeReaderDB>.Instance;
            db.InsertTimeReader(new TimeReaderInfo { IdTimeGroup = 901, IdReader = 3 });
            db.InsertTimeReader(new TimeReaderInfo { IdTimeGroup = 901, IdReader = 7 });
            try
            {
                db.UpdateTimeReader(new TimeReaderInfo { IdTimeGroup = 901, IdReader = 7, bReaderOut = true });
                // Ordering by IdReader gives a fixed sequence to compare: reader 3 keeps
                // bReaderOut false, and reader 7 reads "7 True".
                var links = db.GetTimeReader().Where(t => t.IdTimeGroup == 901).OrderBy(t => t.IdReader);
                Assert.Equal(new[] { "3 False", "7 True" }, links.Select(t => t.IdReader + " " + t.bReaderOut));
            }
            finally
            {
                // Runs in finally, so group 901's links are removed even when the assertion fails.
                db.DeleteTimeReader(901);
            }
        }
    }
}
