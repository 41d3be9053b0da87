using System;
using System.Text;

namespace DORTENOR
{
	public static class ClassExtensions
	{
		/// <summary>Makes every line end (\r\n, \n or \r) the platform's new line.</summary>
		public static void NormalizeNewLines(StringBuilder text)
		{
			text.Replace("\r\n", "\n").Replace('\r', '\n');
			if (Environment.NewLine != "\n")
				text.Replace("\n", Environment.NewLine);
		}
	}
}
