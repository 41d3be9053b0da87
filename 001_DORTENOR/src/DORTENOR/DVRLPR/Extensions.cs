/*
 * Small extension helpers: unwrapping exceptions, counting a character, formatting, and localized
 * text for confidence levels and durations.
 */
using System;
using System.Text;

namespace DORTENOR.DVRLPR
{
	public static class Extensions
	{
		/// <summary>The exception that stands behind reflection and thread wrappers.</summary>
		public static Exception GetRealException(this Exception ex)
		{
			// Unwraps nested wrappers, e.g. TargetInvocationException around AggregateException
			// around IOException gives the IOException; a wrapper with no inner exception is
			// returned itself.
			while ((ex is System.Reflection.TargetInvocationException || ex is AggregateException) && ex.InnerException != null)
				ex = ex.InnerException;
			return ex;
		}

		public static int CharCount(this string s, char c)
		{
			int n = 0;
			foreach (char x in s) if (x == c) n++;
			return n;
		}

		public static string FormatWith(this string format, params object[] args)
		{
			return string.Format(format, args);
		}

		public static string ToLocalizedString(this DTKANPRLib.ConfidenceLevelEnum level)
		{
			return DVRCameraConfig.GetConfidenceLevel(level).ToLocalizedString();
		}

		public static string ToLocalizedString(this ConfidenceLevel level)
		{
			// Key is "ConfidenceLevel" plus the enum name; without that resource the enum name is
			// shown.
			return Properties.Resources.ResourceManager.GetString("ConfidenceLevel" + level) ?? level.ToString();
		}

		/// <summary>A duration as "1 d 2 h 3 min 4 s", leaving out leading zero parts.</summary>
		public static string ToLocalizedString(this TimeSpan span)
		{
			var sb = new StringBuilder();
			if (span.Days > 0) sb.AppendFormat("{0} d ", span.Days);
			// Once a larger unit is written, smaller ones follow even when zero: 1 day 5 min gives
			// "1 d 0 h 5 min 0 s", 65 s gives "1 min 5 s", zero gives "0 s".
			if (sb.Length > 0 || span.Hours > 0) sb.AppendFormat("{0} h ", span.Hours);
			if (sb.Length > 0 || span.Minutes > 0) sb.AppendFormat("{0} min ", span.Minutes);
			sb.AppendFormat("{0} s", span.Seconds);
			return sb.ToString();
		}
	}
}
