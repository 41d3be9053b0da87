/*
 * Checks the SQL text that BaseDB's static builders return, with no database involved. It covers
 * filters built from a column, a value and an operator, filters joined with AND or OR, and whole
 * SELECT, COUNT, INSERT and UPDATE statements built from a table and a Hashtable of column values.
 * Most asserts compare the exact string, so any change of spacing or parentheses in a builder
 * fails them.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACEntities;
using Xunit;

namespace Brarenix.Tests.ServerDAL
{
    /// <summary>
    /// The T-SQL that BaseDB's builders give the *DB classes: filters, their joins, and the
    /// SELECT, INSERT and UPDATE statements.
    /// </summary>
    public class QueryBuilderTests
    {
        /// <summary>
        /// Collapses runs of spaces, so a check need not depend on how many spaces a builder leaves
        /// between its parts.
        /// </summary>
        private static string OneSpace(string sql) => Regex.Replace(sql, " +", " ");

        [Fact]
        public void SelectPutsTopFieldsFilterAndOrderInPlace()
        {
            // Arguments go in the order table, field list, filter, order column, top count; the
            // filter and order text are passed without the WHERE or ORDER BY keyword.
            Assert.Equal("SELECT TOP 5 IdDoor, tDesc FROM tblDoor WHERE IdPanel=3 ORDER BY IdDoor",
                BaseDB.CreateSELECTExpr("tblDoor", "IdDoor, tDesc", "IdPanel=3", "IdDoor", 5));
            Assert.Equal("SELECT * FROM tblDoor", OneSpace(BaseDB.CreateSELECTExpr("tblDoor")));
            Assert.Equal("SELECT COUNT(*) FROM tblDoor WHERE IdPanel=3", BaseDB.CreateSELECTCOUNTExpr("tblDoor", "IdPanel=3"));
        }

        [Fact]
        public void FilterQuotesTextAsUnicodeAndDoublesQuotes()
        {
            // The quote in O'Brien is doubled and the N prefix makes the literal Unicode, so the
            // text cannot end the string literal early.
            Assert.Equal("tLastName=N'O''Brien'", BaseDB.FilterBuilder("tLastName", "O'Brien"));
            Assert.Equal("tLastName LIKE N'Sm%'", BaseDB.FilterBuilder("tLastName", "Sm%", OperatorsEnum.Like));
        }

        [Fact]
        public void FilterOnNullAsksIsNull()
        {
            // A null value gives IS NULL, since =NULL would match no row in SQL.
            Assert.Equal("IdAccessGroup IS NULL", BaseDB.FilterBuilder("IdAccessGroup", null));
        }

        [Fact]
        public void FilterWritesNumbersBooleansEnumsAndListsAsSqlValues()
        {
            // The culture belongs to the test thread, so it is restored in finally to keep later
            // tests' number formatting unchanged.
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                // A decimal comma of the server's culture must not reach the SQL text.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal("fAmount>=1.5", BaseDB.FilterBuilder("fAmount", 1.5, OperatorsEnum.GreaterThanOrEqual));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
            Assert.Equal("bEnabled=1", BaseDB.FilterBuilder("bEnabled", true));
            Assert.Equal("wStatus<>" + (int)ePanelStatus.Disabled, BaseDB.FilterBuilder("wStatus", ePanelStatus.Disabled, OperatorsEnum.NotEqual));
            // Enums of any width are written as their number.
            Assert.Equal("iEventSource=225", BaseDB.FilterBuilder("iEventSource", eEventLocation.CameraA));
            // With In, a string value goes inside the parentheses unquoted, and a single number
            // works as a one-item list.
            Assert.Equal("IdPanel IN (1,2,3)", BaseDB.FilterBuilder("IdPanel", "1,2,3", OperatorsEnum.In));
            Assert.Equal("IdPanel NOT IN (4)", BaseDB.FilterBuilder("IdPanel", 4, OperatorsEnum.NotIn));
        }

        [Fact]
        public void FilterOnDateComparesTheColumnAsText()
        {
            // The column is turned into 19-character style-120 text, and for that layout string
            // order matches time order.
            Assert.Equal("CONVERT(char(19),dtDate, 120)<'2024-03-05 14:07:09'",
                BaseDB.FilterBuilder("dtDate", new DateTime(2024, 3, 5, 14, 7, 9), OperatorsEnum.LessThan));
        }

        [Fact]
        public void ConcatJoinsInParenthesesAndSkipsEmptySides()
        {
            // By default each side is wrapped in parentheses and joined with AND; passing false as
            // the fourth argument drops the parentheses.
            Assert.Equal("(IdPanel=1) AND (IdDoor=2)", BaseDB.FilterConcat("IdPanel=1", "IdDoor=2"));
            Assert.Equal("IdPanel=1 OR IdDoor=2", BaseDB.FilterConcat("IdPanel=1", "IdDoor=2", RelationsEnum.Or, false));
            // An empty or null side gives the other side alone, so a filter can be built up from
            // an empty start.
            Assert.Equal("IdDoor=2", BaseDB.FilterConcat("", "IdDoor=2"));
            Assert.Equal("IdPanel=1", BaseDB.FilterConcat("IdPanel=1", null));
            Assert.Equal("(IdNetwork=7) AND (tDesc=N'A')", BaseDB.FilterBuilderConcat("IdNetwork=7", "tDesc", "A"));
        }

        [Fact]
        public void InsertLeavesOutEmptyValuesAndKeepsFalse()
        {
            var fields = new Hashtable();
            // Between them, AddObj2Hash and CreateINSERTExpr leave out the whitespace-only text
            // but keep false and 0, and the enum is stored as its int.
            foreach (var f in new (string, object)[] { ("tDesc", "Main gate"), ("tNotes", "  "), ("bEnabled", false), ("iCount", 0), ("eSource", eEventLocation.Door1) })
                BaseDB.AddObj2Hash(fields, f.Item1, f.Item2);

            string sql = BaseDB.CreateINSERTExpr("tblDoor", fields);

            Assert.StartsWith("INSERT tblDoor (", sql);
            Assert.Contains("N'Main gate'", sql);
            Assert.DoesNotContain("tNotes", sql);
            Assert.Contains("bEnabled", sql);
            Assert.Contains("iCount", sql);
            Assert.Equal((int)eEventLocation.Door1, fields["eSource"]);
            // Every named column has its value, in the same place.
            var m = Regex.Match(sql, @"\((.*)\) VALUES \((.*)\)");
            // Splitting on commas counts the columns and the values, which works only because none
            // of these values contains a comma.
            Assert.Equal(m.Groups[1].Value.Split(',').Length, m.Groups[2].Value.Split(',').Length);
        }

        [Fact]
        public void InsertMovesDatesBefore1900IntoSqlServersRange()
        {
            // This DateTime in year 1 carries only a time of day; DATETIME starts at 1900-01-01,
            // so the time is kept and put on that day.
            var fields = new Hashtable { { "dtTime", new DateTime(1, 1, 1, 8, 30, 0) } };

            Assert.Equal("INSERT tblTime (dtTime) VALUES (CONVERT(DATETIME,'1900-01-01 08:30:00',120))",
                BaseDB.CreateINSERTExpr("tblTime", fields));
        }

        [Fact]
        public void UpdateSetsEveryFieldWithItsValue()
        {
            var fields = new Hashtable { { "tDesc", "Lobby" } };

            Assert.Equal("UPDATE tblDoor SET tDesc=N'Lobby' WHERE IdDoor=4",
                BaseDB.CreateUPDATEExpr("tblDoor", BaseDB.FilterBuilder("IdDoor", 4), fields));
            // The third argument may also be a ready SET text, and an empty filter gives no WHERE
            // clause, so this update covers every row.
            Assert.Equal("UPDATE tblDoor SET bEnabled=0", BaseDB.CreateUPDATEExpr("tblDoor", "", "bEnabled=0"));
        }

        [Fact]
        public void ReaderItemsFallBackToTheDefaultOnNullOrUnknownColumns()
        {
            var table = new DataTable();
            table.Columns.Add("IdDoor", typeof(int));
            table.Columns.Add("tDesc", typeof(string));
            table.Rows.Add(7, DBNull.Value);
            using (IDataReader dr = table.CreateDataReader())
            {
                dr.Read();
                // For the row with 7 and a null tDesc, a present value comes back as is, DBNull
                // gives the default, and a call with no default returns DBNull itself.
                Assert.Equal(7, BaseDB.GetDataReaderItem(dr, "IdDoor", 0));
                Assert.Equal("none", BaseDB.GetDataReaderItem(dr, "tDesc", "none"));
                Assert.Equal(DBNull.Value, BaseDB.GetDataReaderItem(dr, "tDesc"));
                Assert.Equal("none", BaseDB.GetDataReaderItemGeneric(dr, "tMissing", "none"));
                Assert.Equal(5, BaseDB.GetDataReaderItem(dr, "iMissing", 5, true, true));
            }
        }
    }
}
