using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Brarenix.Reporting.Data.Extentions
{
    /// <summary>
    /// Reading rows, building commands and writing lists for the report handlers.
    /// </summary>
    public static class DataExtentions
    {
        /// <summary>
        /// The named column of the current row as T: NULL gives default(T), and a value of another
        /// simple type (e.g. an int column read as Int16) is converted.
        /// </summary>
        public static T ToDataItem<T>(this IDataReader dr, string name)
        {
            object value = dr[name];
            if (value == null || value is DBNull)
                return default(T);
            if (value is T)
                return (T)value;
            Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (target.IsEnum)
                return (T)Enum.ToObject(target, value);
            return (T)Convert.ChangeType(value, target);
        }

        /// <summary>Reads every remaining row through map.</summary>
        public static IEnumerable<T> ToItemsCollection<T>(this IDataReader dr, Func<IDataReader, T> map)
        {
            var items = new List<T>();
            while (dr.Read())
                items.Add(map(dr));
            return items;
        }

        public static IDbCommand WithCommandText(this IDbCommand cmd, string text, CommandType type)
        {
            cmd.CommandText = text;
            cmd.CommandType = type;
            return cmd;
        }

        /// <summary>Adds a parameter; null goes as DBNull.</summary>
        public static IDbCommand AddParameter(this IDbCommand cmd, string name, object value)
        {
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(param);
            return cmd;
        }

        /// <summary>Clears the text and parameters so the command can be used for the next query.</summary>
        public static IDbCommand Reset(this IDbCommand cmd)
        {
            cmd.Parameters.Clear();
            cmd.CommandText = string.Empty;
            cmd.CommandType = CommandType.Text;
            return cmd;
        }

        /// <summary>The items joined by the delimiter; null gives an empty string.</summary>
        public static string ToDelimitedString<T>(this IEnumerable<T> items, string delimiter)
        {
            return items == null ? string.Empty : string.Join(delimiter, items.Select(i => Convert.ToString(i)));
        }
    }
}
