/*
 * Runs BackupDB's watchdog operations on the shared SQL Server fixture: copying the database under
 * a new name, reporting and shrinking its size, and rebuilding it clear from a schema script.
 * Tests that point BaseDB.MyConnectionString at a copy set it back in finally, because every *DB
 * class and the next test read that static string. Each copy gets a Guid in its name, so copies
 * from different runs do not collide.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACEntities;
using Xunit;

namespace Brarenix.Tests.SqlServer
{
    /// <summary>
    /// The watchdog's database work through the data layer (BackupDB) over the SQL Server
    /// stand-in: a copy under another name, the size and its shrink, a clear database.
    /// </summary>
    [Collection("SqlServer")]
    public class BackupDBTests
    {
        private readonly SqlServerFixture db;

        public BackupDBTests(SqlServerFixture db)
        {
            this.db = db;
            BaseDB.MyConnectionString = db.ConnectionString;
            // BackupDB also needs the server's master database, so its string is set alongside the
            // main one.
            BaseDB.MasterConnectionString = db.MasterConnectionString;
        }

        /// <summary>
        /// Swaps the database name to reach another database on the same server; this works only
        /// while the fixture's string holds exactly "Database=AxTraxNG".
        /// </summary>
        private string Of(string database) => db.ConnectionString.Replace("Database=AxTraxNG", "Database=" + database);

        [Fact]
        public void CopyIsADatabaseOfItsOwnWithTheRowsAndItsNameIsTakenOnce()
        {
            DepartmentDB departments = BaseDB<DepartmentDB>.Instance;
            int id = departments.InsertDepartment(new DepartmentInfo { tDesc = "Copied" });
            string name = "Copy" + Guid.NewGuid().ToString("N");

            BackupDB.Instance.CopyDBNow(name);
            // Deleting the row from the original after copying means that finding it later in the
            // copy shows the copy keeps rows of its own.
            departments.DeleteDepartment(id);
            Assert.ThrowsAny<Exception>(() => BackupDB.Instance.CopyDBNow(name));

            BaseDB.MyConnectionString = Of(name);
            try
            {
                Assert.Equal(name, BackupDB.Instance.GetDatabaseName());
                Assert.Equal("Copied", departments.GetDepartmentById(id).tDesc);
            }
            finally
            {
                BaseDB.MyConnectionString = db.ConnectionString;
            }
            // Back on the original database the row is gone, and a missing department reads as ID
            // 0.
            Assert.Equal(0, departments.GetDepartmentById(id).ID);
        }

        private static double Megabytes(string size)
        {
            Assert.EndsWith(" MB", size);
            // Cuts the " MB" suffix and parses the number with the invariant culture, so the
            // machine's decimal separator plays no part.
            return double.Parse(size.Substring(0, size.Length - 3), CultureInfo.InvariantCulture);
        }

        [Fact]
        public void ShrinkGivesBackTheSpaceOfDeletedRows()
        {
            double before = Megabytes(BackupDB.Instance.GetDBSize());
            using (var con = new SqlConnection(db.ConnectionString))
            {
                con.Open();
                using (var cmd = new SqlCommand("INSERT INTO tblLpr (IdLpr, img) VALUES (987654, @img)", con))
                {
                    // A 2 MB blob is stored and then deleted, so the size grows by about 2 MB that
                    // only a shrink gives back; the 1.9 margin allows for rounding.
                    cmd.Parameters.AddWithValue("@img", new byte[2 * 1024 * 1024]);
                    cmd.ExecuteNonQuery();
                }
                new SqlCommand("DELETE FROM tblLpr WHERE IdLpr = 987654", con).ExecuteNonQuery();
            }
            double grown = Megabytes(BackupDB.Instance.GetDBSize());
            Assert.True(grown >= before + 1.9, before + " MB, then " + grown + " MB");

            BackupDB.Instance.ShrinkNow();
            Assert.True(Megabytes(BackupDB.Instance.GetDBSize()) <= grown - 1.9);
        }

        [Fact]
        public void ClearDatabaseHoldsOnlyTheSchemasRows()
        {
            string name = "Clear" + Guid.NewGuid().ToString("N");
            BackupDB.Instance.CopyDBNow(name);
            BaseDB.MyConnectionString = Of(name);
            try
            {
                DepartmentDB departments = BaseDB<DepartmentDB>.Instance;
                int id = departments.InsertDepartment(new DepartmentInfo { tDesc = "Made before" });

                BackupDB.Instance.CreateClearDB(Path.Combine(Path.GetDirectoryName(typeof(BackupDBTests).Assembly.Location), "Schema.sql"));

                Assert.Equal(0, departments.GetDepartmentById(id).ID);
                // After the rebuild only the schema's own rows remain, such as the administrator
                // operator named Master.
                Assert.Equal("Master", BaseDB<OperatorsDB>.Instance.GetOperatorById(OperatorInfo.ADMINISTRATOR_ID).tDesc);
            }
            finally
            {
                BaseDB.MyConnectionString = db.ConnectionString;
            }
        }
    }
}
