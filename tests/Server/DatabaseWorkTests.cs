/*
 * Starts a private ServerFixture and checks that the server writes a database line into
 * Server.ini. It then restarts with RestoreClearDB=1 and expects the earlier department gone,
 * General present, and the flag written back as 0.
 */
using System.IO;
using Brarenix.Musketeer.Shared.ACEntities;
using Xunit;

namespace Brarenix.Tests.Server
{
    /// <summary>
    /// What the server does with its settings file, the one the watchdog edits.
    /// </summary>
    [Collection("Server")]
    public class DatabaseWorkTests
    {
        [Fact]
        public void ServerNamesItsDatabaseAndStartsFromAClearOneWhenTheWatchdogAsks()
        {
            using (var own = new ServerFixture(30))
            {
                string settings = Path.Combine(own.Folder, "Server.ini");
                int id = own.Service.InsertDepartment(new DepartmentInfo { tDesc = "Made before" });
                Assert.Contains("database=AxTraxNG", File.ReadAllLines(settings));

                // The flag is passed for this restart only; afterwards the server is expected to
                // reset it in the file.
                own.Restart("RestoreClearDB=1");

                Assert.Equal(0, own.Service.GetDepartmentById(id).ID);
                Assert.Equal("General", own.Service.GetDepartmentById(1).tDesc);
                Assert.Contains("RestoreClearDB=0", File.ReadAllLines(settings));
            }
        }
    }
}
