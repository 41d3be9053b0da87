/*
 * Extension helpers that send failed assertions and exceptions to the core DORTENOR.Log, and
 * shorten string joining and splitting.
 */
using System;
using System.Collections.Generic;

namespace EmbeddedHttpd
{
	internal static class HttpdExtensions
	{
		/// <summary>Reports a false condition in the log with its stack; the caller goes on.</summary>
		public static void Assert(this bool condition)
		{
			if (!condition) DORTENOR.Log.WarningWithStackTrace(null, "Assertion failed");
		}

		public static void Log(this Exception ex)
		{
			DORTENOR.Log.Error(null, ex);
		}

		public static string Join(this IEnumerable<string> values, string separator)
		{
			return string.Join(separator, values);
		}

		public static string[] S(this string text, char[] separators, bool removeEmpty)
		{
			// With removeEmpty true, "a,,b" split on ',' gives "a" and "b"; with false it gives
			// "a", "" and "b".
			return text.Split(separators, removeEmpty ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
		}
	}
}
