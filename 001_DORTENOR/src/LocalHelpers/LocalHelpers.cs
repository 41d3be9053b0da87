using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using DORTENOR;

namespace LocalHelpers
{
	/// <summary>One shared instance of T per process, made on first use.</summary>
	public static class Static<T> where T : new()
	{
		static readonly Lazy<T> _value = new Lazy<T>(() => new T(), true);

		public static T Value { get { return _value.Value; } }
	}

	/// <summary>Short helpers for strings, logging, assertions and tables.</summary>
	public static class _g
	{
		public static string W(string format, params object[] args)
		{
			return string.Format(format, args);
		}

		public static string J(string[] values, string separator)
		{
			return string.Join(separator, values);
		}

		public static string[] S(string text, char[] separators, bool removeEmpty)
		{
			return text.Split(separators, removeEmpty ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
		}

		/// <summary>Writes a trace line; the level only tags it.</summary>
		public static void Log(int level, string format, params object[] args)
		{
			DORTENOR.Log.Trace(null, string.Format("[{0}] ", level) + (args.Length == 0 ? format : string.Format(format, args)));
		}

		public static void Log(ELogVerb verb, string format, params object[] args)
		{
			string msg = args.Length == 0 ? format : string.Format(format, args);
			if (verb == ELogVerb.ltBad) DORTENOR.Log.Error(null, msg);
			else DORTENOR.Log.Trace(null, msg);
		}

		/// <summary>
		/// Returns the action that reports a failed condition; invoking it for a true condition
		/// does nothing. A failure is logged with its stack, and the program goes on.
		/// </summary>
		public static Action Assert(bool condition)
		{
			if (condition) return () => { };
			return () => DORTENOR.Log.WarningWithStackTrace(null, "Assertion failed");
		}

		/// <summary>A table with one column per public property of T and one row per item.</summary>
		public static DataTable ToDataTable<T>(IEnumerable<T> items)
		{
			var table = new DataTable(typeof(T).Name);
			var props = TypeDescriptor.GetProperties(typeof(T));
			foreach (PropertyDescriptor p in props)
				table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
			foreach (var item in items)
				AddRow(table, item);
			return table;
		}

		/// <summary>Adds a row whose columns take the values of the item's properties of the same names.</summary>
		public static DataRow AddRow<T>(DataTable table, T item)
		{
			var row = table.NewRow();
			foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(typeof(T)))
				if (table.Columns.Contains(p.Name))
					row[p.Name] = p.GetValue(item) ?? DBNull.Value;
			table.Rows.Add(row);
			return row;
		}
	}
}

namespace DORTENOR
{
	/// <summary>Weight of a message written through LocalHelpers._g.Log.</summary>
	public enum ELogVerb
	{
		ltInfo = 0,
		ltBad = 1,
	}
}
