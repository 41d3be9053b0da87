using System;
using System.Text;

namespace DORTENOR.DVRLPR
{
	public static class Extensions
	{
		public static int CharCount(this string s, char c)
		{
			int n = 0;
			foreach (char x in s) if (x == c) n++;
			return n;
		}

		public static string ToLocalizedString(this ConfidenceLevel level)
		{
			return Properties.Resources.ResourceManager.GetString("ConfidenceLevel" + level) ?? level.ToString();
		}

		/// <summary>A duration as "1 d 2 h 3 min 4 s", leaving out leading zero parts.</summary>
		public static string ToLocalizedString(this TimeSpan span)
		{
			var sb = new StringBuilder();
			if (span.Days > 0) sb.AppendFormat("{0} d ", span.Days);
			if (sb.Length > 0 || span.Hours > 0) sb.AppendFormat("{0} h ", span.Hours);
			if (sb.Length > 0 || span.Minutes > 0) sb.AppendFormat("{0} min ", span.Minutes);
			sb.AppendFormat("{0} s", span.Seconds);
			return sb.ToString();
		}
	}
}
