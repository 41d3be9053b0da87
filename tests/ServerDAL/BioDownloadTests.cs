using System.Data.SqlClient;
using System.Linq;
using Brarenix.Bio.Data;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.SqlServer;
using Xunit;

namespace Brarenix.Tests.ServerDAL
{
    /// <summary>
    /// The biometric download queue over the SQL Server stand-in: which users' templates go to
    /// which terminals when an access group gets readers.
    /// </summary>
    [Collection("SqlServer")]
    public class BioDownloadTests
    {
        private readonly string connectionString;

        public BioDownloadTests(SqlServerFixture db)
        {
            connectionString = db.ConnectionString;
            BaseDB.MyConnectionString = db.ConnectionString;
        }

        private void Sql(string text)
        {
            using (var con = new SqlConnection(connectionString))
            using (var cmd = new SqlCommand(text, con))
            {
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void UsersOfTheGroupWithAFingerprintAreQueuedToTheTerminalsOfItsReaders()
        {
            // Group 9 holds reader 31, where terminal "Gate" stands. Users 901 and 902 are in the
            // group with fingerprint credentials 5901 and 5902; only 901 has a fingerprint.
            Sql("INSERT INTO tblAccessTimeReader (IdAccessGroup, IdReader, IdTimeZone) VALUES (9, 31, 1)");
            Sql("INSERT INTO tblEmployees (iEmployeeNum, tFirstName, tLastName, IdAccessGroup) VALUES (901, 'Ann', 'Lee', 9)");
            Sql("INSERT INTO tblEmployees (iEmployeeNum, tFirstName, tLastName, IdAccessGroup) VALUES (902, 'Bob', 'Ray', 9)");
            Sql("INSERT INTO tblCard (IdCardNum, IdEmpNum, CredentialType) VALUES (5901, 901, 1)");
            Sql("INSERT INTO tblCard (IdCardNum, IdEmpNum, CredentialType) VALUES (5902, 902, 1)");
            Sql("INSERT INTO tblBioTerminal (Description, ACReaderId, IsEnabled) VALUES ('Gate', 31, 1)");
            int terminal = BioTerminalDB.Instance.GetTerminalByACReaderID(31).ID;
            BioFingerprintDB.Instance.InsertFingerprint(new FingerprintInfo { UserId = 901, Description = "Right index", FingerprintTemplate = new byte[] { 1, 2, 3 } });

            BioDownloadDB.Instance.InsertDownloadsByAccessGroup(new[] { 31 }, 9, false);

            FingerprintDownloadInfo queued = Assert.Single(BioDownloadDB.Instance.GetDownloadsByTerminalId(terminal, 50));
            Assert.Equal(5901, queued.Download.WiegandId);
            Assert.False(queued.Download.Deleted);
            Assert.Equal("Right index", queued.Fingerprint.Description);
            Assert.Equal("Ann Lee", queued.UserName);
            Assert.Equal("Gate", queued.TerminalName);
            Assert.Equal(1, BioDownloadDB.Instance.GetSumDownloadsPerTerminal()[terminal]);
            Assert.Equal(901, BioFingerprintDB.Instance.GetFingerprintByWiegandId(5901).UserId);

            BioDownloadDB.Instance.InsertDownloadsByAccessGroup(new[] { 31 }, 9, true);
            Assert.True(BioDownloadDB.Instance.GetDownloadsByTerminalId(terminal, 50).Last().Download.Deleted);

            Assert.True(BioDownloadDB.Instance.DeleteDownloadByTerminalID(terminal));
            Assert.Empty(BioDownloadDB.Instance.GetDownloadsByTerminalId(terminal, 50));
        }

        [Fact]
        public void APanelsDownloadsOfACommand_AreOnlyThatPanelsWithThatCommand()
        {
            // Panel 7701 has a board download and a reboot queued; panel 7702 has a board download.
            Sql("INSERT INTO tblDownload (IdNetwork, IdPanel, IdRecord, eCommand) VALUES (77, 7701, 1, 34)");
            Sql("INSERT INTO tblDownload (IdNetwork, IdPanel, IdRecord, eCommand) VALUES (77, 7701, 2, 29)");
            Sql("INSERT INTO tblDownload (IdNetwork, IdPanel, IdRecord, eCommand) VALUES (77, 7702, 3, 34)");
            try
            {
                DownloadInfo board = Assert.Single(BaseDB<DownloadDB>.Instance.GetDownloadsByCommand(7701, AC215Commands.ac215BoardDownload));
                Assert.Equal(7701, board.IdPanel);
                Assert.Equal(1, board.IdRecord);
            }
            finally
            {
                Sql("DELETE FROM tblDownload WHERE IdNetwork = 77");
            }
        }
    }
}
