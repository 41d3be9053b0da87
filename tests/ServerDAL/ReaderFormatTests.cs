/*
 * Reads the reader formats seeded in a new database and checks that a failed delete leaves a
 * format's rules in place. Both tests run against the fixture's SQL Server. The second test hides
 * the format table behind a view so the delete fails, restores the table, then checks the rule
 * count and deletes the format.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.SqlServer;
using Xunit;

namespace Brarenix.Tests.ServerDAL
{
    /// <summary>
    /// The reader formats a new database starts with, as the main window loads them for the cards
    /// grid and the UHF window.
    /// </summary>
    [Collection("SqlServer")]
    public class ReaderFormatTests
    {
        public ReaderFormatTests(SqlServerFixture db)
        {
            BaseDB.MyConnectionString = db.ConnectionString;
        }

        /// <summary>
        /// Runs one non-query against the fixture's database.
        /// </summary>
        private static void Sql(string text)
        {
            using (var con = new SqlConnection(BaseDB.MyConnectionString))
            {
                con.Open();
                new SqlCommand(text, con).ExecuteNonQuery();
            }
        }

        [Fact]
        public void TheUhfFormats_AndOneDefault_AreThereFromTheStart()
        {
            ReaderFormatInfo[] formats = BaseDB<ReaderFormatDB>.Instance.GetReaderFormats();

            // Single also requires exactly one row with each enum ID. The byte counts expected are
            // 35 and 34 for these two formats.
            Assert.Equal(35, formats.Single(f => f.ID == (int)FormatInfoEnum.Weigand35Bit).wNumberOfBytes);
            Assert.Equal(34, formats.Single(f => f.ID == (int)FormatInfoEnum.Internal34Bit).wNumberOfBytes);
            // Exactly one format is marked default, and it is the one with ID 1.
            Assert.Equal(1, formats.Single(f => f.bDefault).ID);
        }

        [Fact]
        public void AFormatThatCannotBeDeleted_KeepsItsRules()
        {
            ReaderFormatDB db = BaseDB<ReaderFormatDB>.Instance;
            // InsertReaderFormat returns the new ID, which the rule, the delete attempts and the
            // final read all use.
            int id = db.InsertReaderFormat(new ReaderFormatInfo { tDesc = "Kept", wNumberOfBytes = 26 });
            BaseDB<ReaderFormatRulesDB>.Instance.InsertReaderFormatRule(new ReaderFormatRuleInfo { iReaderFormatId = id, iRuleNumber = 1 });
            // The format's row is seen through a view for a while, so deleting it fails.
            Sql("ALTER TABLE tblReaderFormat RENAME TO tblReaderFormatKept");
            Sql("CREATE VIEW tblReaderFormat AS SELECT * FROM tblReaderFormatKept");
            try
            {
                // ThrowsAny passes for any exception type the failed delete raises.
                Assert.ThrowsAny<Exception>(() => db.DeleteReaderFormat(id));
            }
            finally
            {
                // The view is dropped first so its name is free for the table's rename back.
                Sql("DROP VIEW tblReaderFormat");
                Sql("ALTER TABLE tblReaderFormatKept RENAME TO tblReaderFormat");
            }
            // Back on the real table, the one rule is still there after the failed delete.
            Assert.Single(db.GetReaderFormatByID(id).Formats);
            // The final delete runs outside the try, on the restored table, and removes the test's
            // format.
            db.DeleteReaderFormat(id);
        }
    }
}
