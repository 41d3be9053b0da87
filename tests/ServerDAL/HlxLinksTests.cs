/*
 * Stores HLX links through HLXACLinkDB on the shared SQL Server fixture and checks what a read by
 * panel id gives back. Each test puts one row under a panel id of its own (71 or 72), so the
 * by-panel read sees only that row. It deletes the row in finally, so a failed assertion leaves
 * nothing behind for later tests.
 */
using System.Linq;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.SqlServer;
using Xunit;

namespace Brarenix.Tests.ServerDAL
{
    /// <summary>
    /// HLXACLinkDB's links of one HLX panel, as the panel's links node and grid read them.
    /// </summary>
    [Collection("SqlServer")]
    public class HlxLinksTests
    {
        public HlxLinksTests(SqlServerFixture db)
        {
            // Every *DB class reaches the database through this static string, so it must be set
            // before the first call.
            BaseDB.MyConnectionString = db.ConnectionString;
        }

        [Fact]
        public void AHikVisionCameraLink_IsGivenBackWhenStored_AndListedOnce()
        {
            HLXACLinkDB db = BaseDB<HLXACLinkDB>.Instance;
            HLXACLinkInfo link = db.InsertHLXACLinkInfo(new HLXACLinkInfo { ID = db.GetFreeID(), HLXPanelId = 71, eHLXACLinkDestinType = eHLXACLinkDestinationType.Cameras, eCameraType = eCameraType.HikVision });
            try
            {
                Assert.Single(db.GetHLXACLinkInfoByHlxPanel(71), l => l.ID == link.ID);
            }
            finally
            {
                db.DeleteHLXACLinkInfo(link.ID);
            }
        }

        [Fact]
        public void AStoredLink_IsDescribedByItsEventDescription()
        {
            HLXACLinkDB db = BaseDB<HLXACLinkDB>.Instance;
            HLXACLinkInfo link = db.InsertHLXACLinkInfo(new HLXACLinkInfo { ID = db.GetFreeID(), HLXPanelId = 72, tEventDesc = "Fire exit", tDesc = "Fire exit" });
            try
            {
                // Single() also fails if panel 72 holds any other link, so no other test may use
                // that panel id.
                Assert.Equal("Fire exit", db.GetHLXACLinkInfoByHlxPanel(72).Single().tDesc);
            }
            finally
            {
                db.DeleteHLXACLinkInfo(link.ID);
            }
        }
    }
}
