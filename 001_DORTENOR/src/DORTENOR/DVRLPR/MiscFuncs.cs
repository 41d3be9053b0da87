using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace DORTENOR.DVRLPR
{
	/// <summary>Helpers shared by the program's screens, engine and database code.</summary>
	public static class MiscFuncs
	{
		public const string DateTimeFormat = "dd.MM.yyyy HH:mm:ss";
		public const string TimeFormat = "HH:mm:ss";

		/// <summary>Movement of a plate. Flags, so a camera's accepted directions form a mask.</summary>
		[Flags]
		public enum Direction
		{
			DIR_ANY = 0,
			/// <summary>Coming closer: the plate grows or moves down the frame.</summary>
			DIR_CLOSE = 1,
			/// <summary>Going away: the plate shrinks or moves up the frame.</summary>
			DIR_FAR = 2,
		}

		#region Directions

		/// <summary>The directions a camera set to this kind accepts.</summary>
		public static Direction DirectionFromKind(DirectionKind kind)
		{
			switch (kind)
			{
				case DirectionKind.Incoming: return Direction.DIR_CLOSE;
				case DirectionKind.Outgoing: return Direction.DIR_FAR;
				default: return Direction.DIR_CLOSE | Direction.DIR_FAR;
			}
		}

		public static string StringFromDirection(Direction direction)
		{
			switch (direction)
			{
				case Direction.DIR_CLOSE: return "Incoming";
				case Direction.DIR_FAR: return "Outgoing";
				default: return "Any";
			}
		}

		/// <summary>
		/// The stored direction values a search for the given text matches: none (no filter) for
		/// "Any" or an empty text.
		/// </summary>
		public static int[] DirectionsFromString(string text)
		{
			if (string.Equals(text, StringFromDirection(Direction.DIR_CLOSE), StringComparison.OrdinalIgnoreCase))
				return new[] { (int)Direction.DIR_CLOSE };
			if (string.Equals(text, StringFromDirection(Direction.DIR_FAR), StringComparison.OrdinalIgnoreCase))
				return new[] { (int)Direction.DIR_FAR };
			return new int[0];
		}

		/// <summary>The unit vector of a trend; a zero trend stays zero.</summary>
		public static void NormalizeTrend(int trendX, int trendY, out double dx, out double dy)
		{
			double len = Math.Sqrt((double)trendX * trendX + (double)trendY * trendY);
			dx = len == 0 ? 0 : trendX / len;
			dy = len == 0 ? 0 : trendY / len;
		}

		/// <summary>
		/// Direction of a movement vector in frame coordinates (y grows downwards): down the frame
		/// is coming closer, up is going away, a vector with no vertical part gives DIR_ANY. The
		/// angle is in degrees, counted from the x axis.
		/// </summary>
		public static Direction GetDirection(double dx, double dy, out double angle)
		{
			angle = Math.Atan2(dy, dx) * 180.0 / Math.PI;
			if (Math.Abs(dy) < 1e-9) return Direction.DIR_ANY;
			return dy > 0 ? Direction.DIR_CLOSE : Direction.DIR_FAR;
		}

		public static Point RotatePoint(Point p, float angle, Point center)
		{
			return GraphicFuncs.Rotate(p, center, angle);
		}

		#endregion

		#region Plate numbers

		/// <summary>
		/// Upper case, letters and digits only, and each group of look-alike characters of the
		/// SimilarChars setting ("0OQD;8B" ...) written as its first character. With mask true the
		/// SQL LIKE wildcards % and _ (the search's * and ? as DBAdapter turns them) are kept.
		/// </summary>
		public static string NormalizePlateNumber(string plate, bool mask = false)
		{
			if (plate == null) return null;
			var map = new Dictionary<char, char>();
			foreach (var group in (AppSettings.Default.SimilarChars ?? "").Split(';'))
				for (int i = 1; i < group.Length; i++)
					map[char.ToUpperInvariant(group[i])] = char.ToUpperInvariant(group[0]);
			var sb = new StringBuilder(plate.Length);
			foreach (char ch in plate.ToUpperInvariant())
			{
				if (char.IsLetterOrDigit(ch))
				{
					char n;
					sb.Append(map.TryGetValue(ch, out n) ? n : ch);
				}
				else if (mask && (ch == '%' || ch == '_'))
					sb.Append(ch);
			}
			return sb.ToString();
		}

		/// <summary>Damerau-Levenshtein distance (optimal string alignment).</summary>
		public static int StringDistance(string a, string b)
		{
			a = a ?? ""; b = b ?? "";
			var d = new int[a.Length + 1, b.Length + 1];
			for (int i = 0; i <= a.Length; i++) d[i, 0] = i;
			for (int j = 0; j <= b.Length; j++) d[0, j] = j;
			for (int i = 1; i <= a.Length; i++)
				for (int j = 1; j <= b.Length; j++)
				{
					int cost = a[i - 1] == b[j - 1] ? 0 : 1;
					d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
					if (i > 1 && j > 1 && a[i - 1] == b[j - 2] && a[i - 2] == b[j - 1])
						d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + cost);
				}
			return d[a.Length, b.Length];
		}

		#endregion

		#region Time

		public static int GetCurrentTickTime()
		{
			return Environment.TickCount;
		}

		/// <summary>Milliseconds from one tick time to a later one, across the counter's wrap.</summary>
		public static int GetIntervalMs(int from, int to)
		{
			return unchecked(to - from);
		}

		#endregion

		#region Xml and secrets

		public static string SerializeXml<T>(T value)
		{
			var serializer = new XmlSerializer(typeof(T));
			using (var writer = new StringWriter(CultureInfo.InvariantCulture))
			{
				serializer.Serialize(writer, value);
				return writer.ToString();
			}
		}

		public static T DeserializeXml<T>(string xml)
		{
			var serializer = new XmlSerializer(typeof(T));
			using (var reader = new StringReader(xml))
				return (T)serializer.Deserialize(reader);
		}

		static SymmetricAlgorithm CreateCipher(string key)
		{
			var aes = Aes.Create();
			using (var sha = SHA256.Create())
				aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
			using (var md5 = MD5.Create())
				aes.IV = md5.ComputeHash(Encoding.UTF8.GetBytes("iv:" + key));
			return aes;
		}

		/// <summary>The text encrypted with the key, as base64; an empty text stays empty.</summary>
		public static string Encrypt(string text, string key)
		{
			if (string.IsNullOrEmpty(text)) return "";
			using (var cipher = CreateCipher(key))
			using (var enc = cipher.CreateEncryptor())
			{
				var data = Encoding.UTF8.GetBytes(text);
				return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
			}
		}

		/// <summary>Reverses Encrypt; throws on a text that another key or no key made.</summary>
		public static string Decrypt(string text, string key)
		{
			if (string.IsNullOrEmpty(text)) return "";
			using (var cipher = CreateCipher(key))
			using (var dec = cipher.CreateDecryptor())
			{
				var data = Convert.FromBase64String(text);
				return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
			}
		}

		#endregion

		#region Programs and UI

		/// <summary>Places of the entry (%PLATE%, %CAMERA%, %SERVER%, %TIME%, %COUNTRY%) filled into the arguments.</summary>
		static string FillArguments(string args, RecognitionEntry entry)
		{
			return (args ?? "")
				.Replace("%PLATE%", entry.PlateNumber)
				.Replace("%CAMERA%", entry.CameraName)
				.Replace("%SERVER%", entry.ServerName)
				.Replace("%TIME%", entry.FromTime.ToString(DateTimeFormat))
				.Replace("%COUNTRY%", entry.CountryCode);
		}

		public static void StartRecognitionActionProgram(RecognitionEntry entry, string program, string args)
		{
			if (string.IsNullOrEmpty(program)) return;
			Process.Start(new ProcessStartInfo(program, FillArguments(args, entry)) { UseShellExecute = false });
		}

		/// <summary>Starts the rule's program once per triggered plate; %TAG% and %TRIGGER% give that plate's tag and number.</summary>
		public static void StartTriggerProgram(RecognitionEntry entry, List<TriggerPlate> plates, TriggerActionRule rule)
		{
			if (string.IsNullOrEmpty(rule.StartProgram)) return;
			foreach (var plate in plates)
			{
				string args = FillArguments(rule.ProgramArgs, entry).Replace("%TAG%", plate.Tag ?? "").Replace("%TRIGGER%", plate.Number ?? "");
				Process.Start(new ProcessStartInfo(rule.StartProgram, args) { UseShellExecute = false });
			}
		}

		/// <summary>Back colour of a read: its trigger rule's colour, or the grid's default.</summary>
		public static Color GetTriggerColor(int? triggerId)
		{
			if (triggerId.HasValue)
			{
				var rule = TriggerConfig.Current.TriggerActionRules.FirstOrDefault(r => r.Id == triggerId.Value);
				if (rule != null && rule.ArgbColor.HasValue)
					return Color.FromArgb(rule.ArgbColor.Value);
			}
			return Color.Empty;
		}

		public static string AnnotateDbVersion(int version)
		{
			return "v" + version.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>Gives the calling thread the user interface language chosen in the options.</summary>
		public static void SetAppCultureForCurrentThread()
		{
			string language = AppSettings.Default.Language;
			if (string.IsNullOrEmpty(language)) return;
			var culture = CultureInfo.GetCultureInfo(language);
			Thread.CurrentThread.CurrentUICulture = culture;
			Thread.CurrentThread.CurrentCulture = culture;
		}

		/// <summary>Starts a new instance of the program and closes this one.</summary>
		public static void RestartApp(bool waitSingleInstance)
		{
			MainScreen.SkipCloseConfirmation = true;
			Application.Restart();
		}

		public static bool IsDirectoryEmptyFast(string path)
		{
			return !Directory.Exists(path) || !Directory.EnumerateFileSystemEntries(path).Any();
		}

		public static string RemoveTrailingDirectorySeparator(string path)
		{
			string trimmed = path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			return trimmed.Length == 0 || trimmed.EndsWith(":") ? path : trimmed;
		}

		public static void ReleaseComObject(object o)
		{
			if (o != null && Marshal.IsComObject(o)) Marshal.ReleaseComObject(o);
		}

		public static void ReleaseComObject(object o, bool final)
		{
			if (final) FinalReleaseComObject(o); else ReleaseComObject(o);
		}

		public static void FinalReleaseComObject(object o)
		{
			if (o != null && Marshal.IsComObject(o)) Marshal.FinalReleaseComObject(o);
		}

		/// <summary>BeginInvoke on the control while it has a window; a closing control drops the call.</summary>
		public static void SafeControlBeginInvoke(this Control control, Delegate method, params object[] args)
		{
			if (control == null || control.IsDisposed || !control.IsHandleCreated) return;
			try { control.BeginInvoke(method, args); }
			catch (ObjectDisposedException) { }
			catch (InvalidOperationException) { }
		}

		#endregion
	}
}
