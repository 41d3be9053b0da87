using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace Brarenix.Tests.SqlServer
{
    /// <summary>
    /// The statements the server's data layer sends, through System.Data.SqlClient to the SQL Server
    /// stand-in over a database built from 002's schema script.
    /// </summary>
    [Collection("SqlServer")]
    public class SqlServerStandInTests
    {
        private readonly SqlServerFixture _db;

        public SqlServerStandInTests(SqlServerFixture db)
        {
            _db = db;
        }

        private SqlConnection Open()
        {
            var con = new SqlConnection(_db.ConnectionString);
            con.Open();
            return con;
        }

        private static SqlCommand Command(SqlConnection con, string sql, params object[] nameValues)
        {
            var cmd = con.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                cmd.Parameters.Add(new SqlParameter((string)nameValues[i], nameValues[i + 1]));
            return cmd;
        }

        [Fact]
        public void DepartmentRowIsInsertedReadUpdatedAndDeletedWithParameters()
        {
            using (var con = Open())
            {
                Assert.Equal(1, Command(con, "INSERT INTO tblDepartment (IdDepartment, tDescDepartment) VALUES (@id, @desc)", "@id", 500, "@desc", "Stores").ExecuteNonQuery());
                using (var dr = Command(con, "SELECT * FROM tblDepartment WHERE IdDepartment = @id", "@id", 500).ExecuteReader())
                {
                    Assert.True(dr.Read());
                    Assert.Equal(500, (int)dr["IdDepartment"]);
                    Assert.Equal("Stores", (string)dr["tDescDepartment"]);
                }
                Assert.Equal(1, Command(con, "UPDATE tblDepartment SET tDescDepartment = @desc WHERE IdDepartment = @id", "@id", 500, "@desc", "Workshop").ExecuteNonQuery());
                Assert.Equal("Workshop", Command(con, "SELECT tDescDepartment FROM tblDepartment WHERE IdDepartment = @id", "@id", 500).ExecuteScalar());
                Assert.Equal(1, Command(con, "DELETE FROM tblDepartment WHERE IdDepartment = @id", "@id", 500).ExecuteNonQuery());
                Assert.Null(Command(con, "SELECT tDescDepartment FROM tblDepartment WHERE IdDepartment = @id", "@id", 500).ExecuteScalar());
            }
        }

        [Fact]
        public void StartRowsReadWithTheTypesTheServerCastsTo()
        {
            using (var con = Open())
            {
                Assert.Equal(0, (int)Command(con, "SELECT TOP 1 iVersionDB FROM tblRun").ExecuteScalar());
                using (var dr = Command(con, "SELECT * FROM tblOperators WHERE IdOper=1").ExecuteReader())
                {
                    Assert.True(dr.Read());
                    Assert.Equal(1, (int)(short)dr["IdOper"]);
                    Assert.Equal("Master", (string)dr["LoginName"]);
                    Assert.Equal(2, (byte)dr["Config"]);
                    Assert.False((bool)dr["Limited"]);
                    Assert.False(dr.Read());
                }
            }
        }

        [Fact]
        public void IdentityOfAnInsertComesBackInTheSameBatch()
        {
            using (var con = Open())
            {
                const string insert = "INSERT tblBioTerminal (Description) VALUES (N'gate') SELECT Convert(int, SCOPE_IDENTITY()) AS IdTerminal";
                int first = (int)Command(con, insert).ExecuteScalar();
                int second = (int)Command(con, insert).ExecuteScalar();
                Assert.Equal(first + 1, second);

                using (var dr = Command(con, "INSERT INTO tblAlarmRemarks (IdEvent, tDesc) OUTPUT INSERTED.* VALUES (@IdEvent, @tDesc)", "@IdEvent", 7L, "@tDesc", "checked").ExecuteReader())
                {
                    Assert.True(dr.Read());
                    Assert.True((int)dr["IdRemark"] > 0);
                    Assert.Equal("checked", (string)dr["tDesc"]);
                }
            }
        }

        [Fact]
        public void RolledBackTransactionLeavesNoRowAndCommittedOneStays()
        {
            using (var con = Open())
            {
                using (var tr = con.BeginTransaction())
                {
                    var cmd = Command(con, "INSERT tblAccessGroup (IdAccessGroup, tDescAccessGroup, bEnabledAccessGroup) VALUES (601, N'Night', 1)");
                    cmd.Transaction = tr;
                    cmd.ExecuteNonQuery();
                    tr.Rollback();
                }
                using (var tr = con.BeginTransaction())
                {
                    var cmd = Command(con, "INSERT tblAccessGroup (IdAccessGroup, tDescAccessGroup, bEnabledAccessGroup) VALUES (602, N'Day', 1)");
                    cmd.Transaction = tr;
                    cmd.ExecuteNonQuery();
                    tr.Commit();
                }
                Assert.Equal(0, (int)Command(con, "SELECT COUNT(*) FROM tblAccessGroup WHERE IdAccessGroup = 601").ExecuteScalar());
                Assert.True((bool)Command(con, "SELECT bEnabledAccessGroup FROM tblAccessGroup WHERE IdAccessGroup = 602").ExecuteScalar());
            }
        }

        [Fact]
        public void UpsertInsertsFirstAndUpdatesAfter()
        {
            const string sql = @"IF NOT EXISTS (SELECT * FROM tblUserSettings WHERE Name = @name)
                   INSERT INTO tblUserSettings(SettingsType, Name, Settings)
                   VALUES(@settingsType, @name, @settings)
                   ELSE
                   UPDATE tblUserSettings
                   SET Settings = @settings
                   WHERE Name = @name";
            using (var con = Open())
            {
                Assert.Equal(1, Command(con, sql, "@settingsType", 2, "@name", "grid", "@settings", "a").ExecuteNonQuery());
                Assert.Equal(1, Command(con, sql, "@settingsType", 2, "@name", "GRID", "@settings", "b").ExecuteNonQuery());
                using (var dr = Command(con, "SELECT * FROM tblUserSettings WHERE Name = @name", "@name", "grid").ExecuteReader())
                {
                    Assert.True(dr.Read());
                    Assert.Equal("b", (string)dr["Settings"]);
                    Assert.Equal(2, (int)dr["SettingsType"]);
                    Assert.False(dr.Read());
                }
            }
        }

        [Fact]
        public void DatesWrittenAsLiteralsOrParametersAreFoundByTheDateFilter()
        {
            using (var con = Open())
            {
                Command(con, "INSERT tblCard (IdCardNum,iCardCode,dtSaved) VALUES (900,N'123',CONVERT(DATETIME,'2021-03-04 05:06:07',120))").ExecuteNonQuery();
                Command(con, "INSERT INTO tblCard (IdCardNum, iCardCode, dtSaved) VALUES (@id, @code, @saved)", "@id", 901, "@code", "124", "@saved", new DateTime(2021, 3, 5, 8, 0, 0)).ExecuteNonQuery();
                using (var dr = Command(con, "SELECT TOP 5 * FROM tblCard WHERE CONVERT(char(19),dtSaved, 120)>='2021-03-04 05:06:07' AND CAST(iCardCode AS NUMERIC(20,0))>=123 ORDER BY IdCardNum DESC").ExecuteReader())
                {
                    Assert.True(dr.Read());
                    Assert.Equal(new DateTime(2021, 3, 5, 8, 0, 0), (DateTime)dr["dtSaved"]);
                    Assert.True(dr.Read());
                    Assert.Equal(new DateTime(2021, 3, 4, 5, 6, 7), (DateTime)dr["dtSaved"]);
                    Assert.False(dr.Read());
                }
            }
        }

        [Fact]
        public void FailedStatementRaisesSqlExceptionAndConnectionStaysUsable()
        {
            using (var con = Open())
            {
                Command(con, "INSERT INTO tblDepartment (IdDepartment, tDescDepartment) VALUES (700, N'x')").ExecuteNonQuery();
                var ex = Assert.Throws<SqlException>(() => Command(con, "INSERT INTO tblDepartment (IdDepartment, tDescDepartment) VALUES (700, N'y')").ExecuteNonQuery());
                Assert.Equal(2627, ex.Number);
                Assert.Throws<SqlException>(() => Command(con, "SELECT * FROM tblNoSuchTable").ExecuteReader().Dispose());
                Assert.Equal("x", Command(con, "SELECT tDescDepartment FROM tblDepartment WHERE IdDepartment = 700").ExecuteScalar());
            }
        }
    }
}
