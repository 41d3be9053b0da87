/*
 * Static helpers that turn .NET values into SQL Server literal text and build INSERT, UPDATE,
 * DELETE, SELECT and WHERE text by string concatenation. They also read columns from an
 * IDataReader and fill Hashtables of field values. Value2SQLExpr turns one value into a literal.
 * FilterBuilder puts a column name and operator in front of that literal, CreateUPDATEExpr and
 * CreateINSERTExpr reuse both, and FilterConcat joins the resulting clauses with AND or OR. Dates
 * are written as "yyyy-MM-dd HH:mm:ss" text on both sides of a comparison, so text order matches
 * time order. The reader helpers log a missing column, treat it like NULL, and can swap it for a
 * caller-supplied default.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using System.Drawing;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using System.Collections.Generic;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public abstract partial class BaseDB
    {

        #region Common static DB services
        /// <summary>
        /// Builds a short label from a connection string by keeping only the parts that start with
        /// "Database" or "Server". For example "Server=s1;Database=d1;User Id=u" gives
        /// "Server=s1//Database=d1". The StartsWith match is case-sensitive, and a part with a
        /// leading space after the ';' is not kept.
        /// </summary>
        private static string GetConnectionName(string constr)
        {
            var chunks = constr.Split(';');
            return string.Join("//", chunks.Where(s => s.StartsWith("Database") || s.StartsWith("Server")).ToArray());
        }
        /// <summary>
        /// Turns one value into SQL literal text. Enums become their integer, floating values
        /// become invariant-style decimals, bools become 1 or 0, dates go through CreateDATEExpr,
        /// arrays and images become hex, and DBNull becomes NULL. Anything else becomes a quoted
        /// string with apostrophes doubled, so O'Brien gives 'O''Brien'. Callers add the N prefix
        /// for strings themselves.
        /// </summary>
        private static string Value2SQLExpr(object val, bool isTimeOnly, Type type, bool forAssign)
        {
            // A null with a known type becomes that type's default instance, so typeof(int) yields
            // "0". With no type it becomes DBNull and so "NULL".
            if (val == null)
            {
                val = (type == null ? DBNull.Value : Activator.CreateInstance(type));
            }
            string ret;
            // Enums are tested before the numeric check so they are written as their underlying
            // integer. An enum member with value 2 gives "2".
            if (val.GetType().IsEnum)
            {
                ret = Convert.ToInt32(val).ToString(CultureInfo.InvariantCulture);
            }
            else if (Standards.IsNumericType(val))
            {
                if (Standards.IsFloat(val))
                {
                    // Floating values pass through decimal so the output has no exponent for
                    // ordinary magnitudes, and "en-us" fixes '.' as the separator. For example 1.5
                    // stays "1.5" even where the current culture uses ','.
                    var dval = Convert.ToDecimal(val);
                    CultureInfo ci = new CultureInfo("en-us");

                    ret = dval.ToString("G", ci);//avoid regional dependent float point representation
                }
                else
                    ret = val.ToString();
            }
            else if (val is bool)
            {
                // SQL Server has no boolean literal, so true is written as 1 and false as 0,
                // matching a bit column.
                ret = (((bool)val) ? 1 : 0).ToString(CultureInfo.InvariantCulture);
            }
            else if (val is DateTime)
            {
                // forAssign picks between a CONVERT(DATETIME,...) expression for SET and VALUES
                // lists and a bare quoted text for comparisons.
                ret = CreateDATEExpr((DateTime)val, isTimeOnly, forAssign);
            }
            else if (val.GetType().IsArray || val.GetType() == typeof(Image) || val.GetType() == typeof(Bitmap))
            {
                ret = Standards.ConvertToHexString(val);
            }
            else if (val is DBNull)
            {
                ret = "NULL";
            }
            else
            {
                // Doubling each apostrophe keeps the value inside a single quoted literal.
                ret = "'" + val.ToString().Replace("'", "''") + "'";
            }
            return ret;
        }
        /// <summary>
        /// Builds an INSERT from a Hashtable of column name to value. Column names and values are
        /// appended in the same loop, so they stay paired even though Hashtable order is
        /// unspecified. The result looks like "INSERT T (a,b) VALUES (1,N'x')".
        /// </summary>
        internal static string CreateINSERTExpr(string _TableName, Hashtable fields, bool discardEmpty = true)
        {
            var flds = new StringBuilder();
            var vals = new StringBuilder();
            // Bools are always kept, so false is stored rather than dropped as empty. Other values
            // reported empty by Standards.IsEmpty are skipped unless discardEmpty is false, and a
            // skipped column takes its database default.
            foreach (DictionaryEntry field in fields.Cast<DictionaryEntry>().Where(fld => fld.Value is bool || !discardEmpty || !Standards.IsEmpty(fld.Value)))
            {
                var val = field.Value;
                if (flds.Length != 0) flds.Append(",");
                flds.Append(field.Key);

                if (vals.Length != 0) vals.Append(",");
                // The N prefix makes the string a Unicode literal. It is placed directly before
                // the quote that Value2SQLExpr produces.
                if (val is string)
                {
                    vals.Append("N");
                }
                // Dates before 1900 are moved forward by whole years to year 1900, keeping month,
                // day and time. For example year 850 gets 1050 years added. SQL Server DATETIME
                // cannot hold years before 1753.
                if (val is DateTime && ((DateTime)val).Year < 1900)
                {
                    val = ((DateTime)val).AddYears(1900 - ((DateTime)val).Year);
                }
                vals.Append(Value2SQLExpr(val, false, null, true));
            }
            return "INSERT " + _TableName + " (" + flds + ") VALUES (" + vals + ")";
        }
        /// <summary>
        /// Builds an UPDATE from a Hashtable of column name to new value. Each entry becomes
        /// "col=literal", joined by commas.
        /// </summary>
        internal static string CreateUPDATEExpr(string _TableName, string whereClause, Hashtable fields)
        {
            var setClause = new StringBuilder();
            foreach (DictionaryEntry field in fields)
            {
                if (setClause.Length != 0) setClause.Append(",");
                // forAssign is true, so a null value becomes "col=NULL" rather than the IS NULL
                // test used in filters. Dates are wrapped in CONVERT(DATETIME,...,120).
                setClause.Append(FilterBuilder(field.Key, field.Value, OperatorsEnum.Equal, false, null, true));
            }
            return CreateUPDATEExpr(_TableName, whereClause, setClause.ToString());
        }
        internal static string CreateUPDATEExpr(string _TableName, string whereClause, string expr)
        {
            var ret = "UPDATE " + _TableName + " SET " + expr;
            // An empty whereClause produces no WHERE, so the UPDATE applies to every row in the
            // table.
            if (!Standards.IsEmpty(whereClause))
                ret += " WHERE " + whereClause;
            return ret;
        }
        /// <summary>
        /// The WHERE is always appended. Clearing a whole table goes through CreateDELETEAllExpr
        /// instead.
        /// </summary>
        internal static string CreateDELETEExpr(string _TableName, string whereClause)
        {
            return "DELETE FROM " + _TableName + " WHERE " + whereClause;
        }
        internal static string CreateDELETEAllExpr(string _TableName)
        {
            return "DELETE FROM " + _TableName;
        }
        internal static string CreateSELECTExpr(string tableName)
        {
            return CreateSELECTExpr(tableName, "*", "", "", 0);
        }
        internal static string CreateSELECTExpr(string tableName, string whereClause)
        {
            return CreateSELECTExpr(tableName, "*", whereClause, "", 0);
        }
        internal static string CreateSELECTExpr(string tableName, string whereClause, string orderBy, int topRowsNum)
        {
            return CreateSELECTExpr(tableName, "*", whereClause, orderBy, topRowsNum);
        }
        /// <summary>
        /// Assembles SELECT text in the order TOP, field list, FROM, WHERE, ORDER BY, leaving out
        /// any part that is empty or zero. For example ("T","a,b","x=1","a",5) gives "SELECT TOP 5
        /// a,b FROM T WHERE x=1 ORDER BY a".
        /// </summary>
        internal static string CreateSELECTExpr(string tableName, string fieldNames, string whereClause, string orderBy = "", int topRowsNum = 0)
        {
            string cmdString = "SELECT ";
            // A topRowsNum of zero or below means no row limit.
            if (topRowsNum > 0)
                cmdString += "TOP " + topRowsNum.ToString() + " ";
            cmdString += (Standards.IsEmpty(fieldNames) ? "* " : fieldNames);
            cmdString += " FROM " + tableName;
            if (!Standards.IsEmpty(whereClause))
                cmdString += " WHERE " + whereClause;
            if (!Standards.IsEmpty(orderBy))
                cmdString += " ORDER BY " + orderBy;
            return cmdString;
        }
        /// <summary>
        /// Reuses the SELECT builder with COUNT(*) as the field list, so the command returns one
        /// scalar.
        /// </summary>
        internal static string CreateSELECTCOUNTExpr(string tableName, string whereClause = "")
        {
            return CreateSELECTExpr(tableName, "COUNT(*)", whereClause, "", 0);
        }

        /// <summary>
        /// Formats a DateTime as a quoted text literal. A full value uses the "u" pattern with its
        /// trailing Z removed, giving "yyyy-MM-dd HH:mm:ss". A time-only value uses "HH:mm:ss".
        /// With forAssign the literal is wrapped as CONVERT(DATETIME,'...',120); style 120 is
        /// exactly that full pattern.
        /// </summary>
        internal static string CreateDATEExpr(DateTime dt, bool isTimeOnly, bool forAssign)
        {
            var sbuilder = new StringBuilder();
            if (forAssign)
                sbuilder.Append("CONVERT(DATETIME,");
            sbuilder.Append("'");
            sbuilder.Append(isTimeOnly ? dt.ToString("HH:mm:ss") : dt.ToString("u").Replace("Z", ""));
            sbuilder.Append("'");
            if (forAssign)
                sbuilder.Append(",120)");
            return sbuilder.ToString();
        }
        /// <summary>
        /// Wraps a column so it is compared as text in the same layout as the literal from the
        /// other overload. Style 108 gives the 8-character hh:mi:ss, and style 120 gives the
        /// 19-character yyyy-mm-dd hh:mi:ss. Both layouts sort as text in time order, so &lt;, &gt;
        /// and = work.
        /// </summary>
        internal static string CreateDATEExpr(string field, bool isTimeOnly)
        {
            if (isTimeOnly)
                return "CONVERT(VARCHAR(8)," + field + ", 108)";
            else
                return "CONVERT(char(19)," + field + ", 120)";
        }
        /// <summary>
        /// Lets callers pass a column key of any type, such as an enum, which Object2String turns
        /// into its member name.
        /// </summary>
        private static string FilterBuilder(object fieldName, object fieldValue, OperatorsEnum op, bool isTimeOnly, Type type, bool forAssign)
        {
            return FilterBuilder(Object2String(fieldName), fieldValue, op, isTimeOnly, type, forAssign);
        }
        /// <summary>
        /// Builds a single WHERE comparison such as "Name=N'Bob'" or "Age&gt;=18". forAssign is
        /// false, so nulls become IS NULL tests and date columns are compared as text.
        /// </summary>
        internal static string FilterBuilder(string fieldName, object fieldValue, OperatorsEnum op = OperatorsEnum.Equal)
        {
            return FilterBuilder(fieldName, fieldValue, op, false, null, false);
        }
        /// <summary>
        /// Builds "column operator literal", used both for WHERE comparisons (forAssign false) and
        /// for SET assignments (forAssign true).
        /// </summary>
        private static string FilterBuilder(string fieldName, object fieldValue, OperatorsEnum op, bool isTimeOnly, Type type, bool forAssign)
        {
            string opString = "";
            // An operator not listed here leaves opString empty, so the column and the literal are
            // written side by side with nothing between them.
            switch (op)
            {
                case OperatorsEnum.Equal:
                    opString = "="; break;
                case OperatorsEnum.GreaterThan:
                    opString = ">"; break;
                case OperatorsEnum.GreaterThanOrEqual:
                    opString = ">="; break;
                case OperatorsEnum.LessThan:
                    opString = "<"; break;
                case OperatorsEnum.LessThanOrEqual:
                    opString = "<="; break;
                case OperatorsEnum.NotEqual:
                    opString = "<>"; break;
                case OperatorsEnum.Like:
                    opString = " LIKE "; break;
                case OperatorsEnum.In:
                    opString = " IN "; break;
                case OperatorsEnum.NotIn:
                    opString = " NOT IN "; break;
            }
            var filterBuilder = new StringBuilder();
            // A date comparison converts the column to text with CreateDATEExpr so it matches the
            // quoted literal. A SET target must stay a bare column name.
            if (!forAssign && (fieldValue is DateTime || type == typeof(DateTime)))
            {
                filterBuilder.Append(CreateDATEExpr(fieldName, isTimeOnly));
            }
            else
            {
                filterBuilder.Append(fieldName);
            }
            string strExpr;
            switch (op)
            {
                case OperatorsEnum.In:
                case OperatorsEnum.NotIn:
                    // IN and NOT IN take fieldValue's ToString as an already formatted,
                    // comma-separated list. For example "1,2,3" gives "(1,2,3)". Nothing is quoted
                    // or escaped here, and a null gives "()".
                    strExpr = "(" + (fieldValue != null ? fieldValue.ToString() : null) + ")"; break;
                default:
                    strExpr = Value2SQLExpr(fieldValue, isTimeOnly, type, forAssign); break;
            }
            // "col = NULL" is never true in SQL. So Equal and Like become "IS NULL" and NotEqual
            // becomes "IS NOT NULL", while <, > and the rest keep their operator. For example
            // FilterBuilder("Name", null) gives "Name IS NULL".
            if (!forAssign && strExpr == "NULL")
            {
                if (op == OperatorsEnum.NotEqual)
                    opString = " IS NOT ";
                else if (op == OperatorsEnum.Equal || op == OperatorsEnum.Like)
                    opString = " IS ";
            }
            filterBuilder.Append(opString);
            // String values get the N prefix for Unicode. IN lists are skipped because their text
            // is a whole list, not one quoted literal.
            if (fieldValue is string)
            {
                switch (op)
                {
                    case OperatorsEnum.In:
                    case OperatorsEnum.NotIn:
                        break;
                    default:
                        filterBuilder.Append("N");
                        break;
                }
            }
            filterBuilder.Append(strExpr);
            return filterBuilder.ToString();
        }
        internal static string FilterBuilderConcat(string prevClause, string fieldName, object fieldValue, OperatorsEnum op, RelationsEnum relation)
        {
            return FilterBuilderConcat(prevClause, fieldName, fieldValue, op, false, null, relation, true);
        }
        internal static string FilterBuilderConcat(string prevClause, string fieldName, object fieldValue, RelationsEnum relation)
        {
            return FilterBuilderConcat(prevClause, fieldName, fieldValue, OperatorsEnum.Equal, false, null, relation, true);
        }
        internal static string FilterBuilderConcat(string prevClause, string fieldName, object fieldValue, OperatorsEnum op = OperatorsEnum.Equal, bool isTimeOnly = false, Type type = null, RelationsEnum relation = RelationsEnum.And, bool addParenthesis = true)
        {
            return FilterConcat(prevClause, FilterBuilder(fieldName, fieldValue, op, isTimeOnly, type, false), relation, addParenthesis);
        }
        /// <summary>
        /// Joins two clauses with AND or OR. If one side is empty the other is returned unchanged,
        /// so callers can start from "" and keep adding conditions. With parentheses,
        /// ("a=1","b=2",Or) gives "(a=1) OR (b=2)", which keeps the AND/OR grouping intact when
        /// nested.
        /// </summary>
        internal static string FilterConcat(string prevClause, string nextClause, RelationsEnum relation = RelationsEnum.And, bool addParenthesis = true)
        {
            if (Standards.IsEmpty(prevClause))
            {
                return nextClause;
            }
            else if (Standards.IsEmpty(nextClause))
            {
                return prevClause;
            }
            else
            {
                string strRelOp = (relation == RelationsEnum.And ? "AND" : "OR");
                if (addParenthesis)
                    return "(" + prevClause + ") " + strRelOp + " (" + nextClause + ")";
                else
                    return prevClause + " " + strRelOp + " " + nextClause;
            }
        }

        /// <summary>
        /// Reads one column by name. If the column is missing, the indexer throws, the error and
        /// the field name are logged, and the result stays DBNull.Value. So a missing column and a
        /// NULL are handled the same way: defValue is returned when useDefValue is true.
        /// </summary>
        internal static object GetDataReaderItem(IDataReader dr, string fieldName, object defValue, bool useDefValue)
        {
            object obj = DBNull.Value;
            try
            {
                obj = dr[fieldName];
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e, true);
                RILCommonDebug.DBG("DB field name : " + fieldName);
            }

            return useDefValue && DBNull.Value.Equals(obj) ? defValue : obj;
        }
        internal static object GetDataReaderItem(IDataReader dr, string fieldName, object defValue)
        {
            return GetDataReaderItem(dr, fieldName, defValue, true);
        }
        /// <summary>
        /// Returns the raw column value, with DBNull.Value left in place for NULL or a missing
        /// column.
        /// </summary>
        internal static object GetDataReaderItem(IDataReader dr, string fieldName)
        {
            return GetDataReaderItem(dr, fieldName, DBNull.Value, false);
        }
        internal static T GetDataReaderItemGeneric<T>(IDataReader dr, string fieldName, T defValue)
        {
            return GetDataReaderItemGeneric(dr, fieldName, defValue, true);
        }
        /// <summary>
        /// Same lookup as GetDataReaderItem, but the result is cast to T. That cast unboxes, so T
        /// must match the column's .NET type exactly; an int column read as long throws. A NULL
        /// with useDefValue false throws unless T can hold DBNull.
        /// </summary>
        internal static T GetDataReaderItemGeneric<T>(IDataReader dr, string fieldName, T defValue, bool useDefValue)
        {
            object obj = DBNull.Value;
            try
            {
                obj = dr[fieldName];
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e, true);
                RILCommonDebug.DBG("DB field name : " + fieldName);
            }

            return (T)(useDefValue && DBNull.Value.Equals(obj) ? defValue : obj);
        }
        /// <summary>
        /// With checkTableScheme, the reader's column names are scanned case-insensitively first,
        /// so a missing column returns defValue without the exception and log. In that case
        /// defValue is returned even when useDefValue is false.
        /// </summary>
        internal static object GetDataReaderItem(IDataReader dr, string fieldName, object defValue, bool useDefValue, bool checkTableScheme)
        {
            if (checkTableScheme)
            {
                for (int fieldIndex = 0; fieldIndex < dr.FieldCount; fieldIndex++)
                {
                    if (dr.GetName(fieldIndex).Equals(fieldName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return GetDataReaderItem(dr, fieldName, defValue, useDefValue);
                    }
                }
                return defValue;
            }
            else
                return GetDataReaderItem(dr, fieldName, defValue, useDefValue);
        }
        /// <summary>
        /// Same as the schema check, but against a list of column names the caller has already
        /// collected, so the reader's columns are not rescanned for every row.
        /// </summary>
        internal static object GetDataReaderItem(IEnumerable<string> fieldlist, IDataReader dr, string fieldName, object defValue, bool useDefValue)
        {
            if (fieldlist.Any(fld => fld.Equals(fieldName, StringComparison.InvariantCultureIgnoreCase)))
            {
                return GetDataReaderItem(dr, fieldName, defValue, useDefValue);
            }
            else
                return defValue;
        }
        /// <summary>
        /// Adds a field to a Hashtable used for INSERT and UPDATE building. Strings are trimmed
        /// first, and null values are still added. Hashtable.Add throws ArgumentException if the
        /// key is already present.
        /// </summary>
        internal static void AddObj2Hash(Hashtable hsh, object key, object val)
        {
            if (val != null && val is string)
            {
                val = (val as string).Trim();
            }
            AddObj2Hash(hsh, key, val, true);
        }
        private static void AddObj2Hash(Hashtable hsh, object key, object val, bool allowNulls)
        {
            if (allowNulls || val != null)
            {
                try
                {
                    // Keys are stored as strings via Object2String, and enum values are stored as
                    // their int value.
                    hsh.Add(Object2String(key), (val is Enum ? Convert.ToInt32(val) : val));
                }
                catch (InvalidCastException)
                {
                    // If the int conversion raises InvalidCastException, the value is stored
                    // unboxed as long instead.
                    hsh.Add(Object2String(key), (long)val);
                }
            }
        }
        /// <summary>
        /// Turns a key or value into text. Null gives "", strings pass through unchanged, and enums
        /// give their member name. Enum.GetName returns null for a value with no named member.
        /// </summary>
        protected static string Object2String(object obj)
        {
            if (obj == null)
                return string.Empty;
            if (obj is string objString)
            {
                return objString;
            }
            // Dates before 1900 get 2000 years added, so year 5 becomes 2005. This differs from
            // the shift to year 1900 in CreateINSERTExpr.
            if (obj is DateTime && ((DateTime)obj).Year < 1900)
            {
                obj = ((DateTime)obj).AddYears(2000);
            }
            return (obj.GetType().IsEnum) ? Enum.GetName(obj.GetType(), obj) : obj.ToString();
        }
        #endregion Common DB services
    }
}
