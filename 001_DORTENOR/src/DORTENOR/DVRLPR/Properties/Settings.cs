/*
 * Declares the program's persisted user settings as typed properties over ApplicationSettingsBase,
 * plus an AppSettings alias to the same single instance. Each property reads and writes a named
 * slot through the base indexer. The base class fills these slots from the provider on first
 * access. When nothing is stored, it converts the DefaultSettingValue string to the property's
 * type. Assigning a property changes the in-memory value at once, so every holder of Default sees
 * it, but the file is written only when Save is called.
 */
namespace DORTENOR.DVRLPR.Properties
{
	/// <summary>
	/// The program's settings, kept in one XML file by FileSettingsProvider; Program sets the file
	/// and its version before the first read.
	/// </summary>
	[global::System.Configuration.SettingsProvider(typeof(global::DORTENOR.DVRLPR.FileSettingsProvider))]
	internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		/// <summary>
		/// Synchronized wraps the instance so that the base class locks its property reads and
		/// writes, which lets more than one thread share Default. The static initializer creates it
		/// once, on first use of the class.
		/// </summary>
		private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		/// <summary>
		/// Every property here is user-scoped, so the base class lets it be set at run time and
		/// hands it to the provider on Save. The key passed to the indexer must equal the property
		/// name, because the base class looks the setting up by that name; renaming one without the
		/// other makes the indexer throw.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0")]
		public int BaseBackColor
		{
			// The cast unboxes the stored object. With nothing stored, the default string "0" has
			// already been converted to the int 0, so the cast does not see null.
			get { return (int)this["BaseBackColor"]; }
			set { this["BaseBackColor"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0")]
		public int BaseForeColor
		{
			get { return (int)this["BaseForeColor"]; }
			set { this["BaseForeColor"] = value; }
		}

		/// <summary>
		/// No DefaultSettingValue is given here, so before a value is first saved the getter can
		/// return null rather than an empty string. The same holds for DockingLayout,
		/// FrameArchiveDisks and ViewScreenConfigs.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		public string CoreConfig
		{
			get { return (string)this["CoreConfig"]; }
			set { this["CoreConfig"] = value; }
		}

		/// <summary>
		/// Both quotas default to zero; the quota page of the database wizard presents 0 as no
		/// limit.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0")]
		public int DBDaysQuota
		{
			get { return (int)this["DBDaysQuota"]; }
			set { this["DBDaysQuota"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0")]
		public int DBMbytesQuota
		{
			get { return (int)this["DBMbytesQuota"]; }
			set { this["DBMbytesQuota"] = value; }
		}

		/// <summary>
		/// The spelling DatabaseConectionString is used both in the property and in the indexer
		/// key, and the two must stay equal. The default is the empty string, not null.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("")]
		public string DatabaseConectionString
		{
			get { return (string)this["DatabaseConectionString"]; }
			set { this["DatabaseConectionString"] = value; }
		}

		/// <summary>
		/// The enum's type converter turns the string "None" into DBProvider.None, value 0.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("None")]
		public global::DORTENOR.DVRLPR.DBProvider DatabaseProvider
		{
			get { return (global::DORTENOR.DVRLPR.DBProvider)this["DatabaseProvider"]; }
			set { this["DatabaseProvider"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		public string DockingLayout
		{
			get { return (string)this["DockingLayout"]; }
			set { this["DockingLayout"] = value; }
		}

		/// <summary>
		/// The default is one string of eight column names separated by commas with no spaces, so a
		/// split on ',' yields the names unchanged.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("Index,Time,Plate,Duration,Server,Camera,CountryCode,ConfidenceLevel")]
		public string ExportAllHtml_Columns
		{
			get { return (string)this["ExportAllHtml_Columns"]; }
			set { this["ExportAllHtml_Columns"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("True")]
		public bool ExportAllHtml_OpenFile
		{
			get { return (bool)this["ExportAllHtml_OpenFile"]; }
			set { this["ExportAllHtml_OpenFile"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("1")]
		public int ExportAllType
		{
			get { return (int)this["ExportAllType"]; }
			set { this["ExportAllType"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("True")]
		public bool ExportImage_OpenFile
		{
			get { return (bool)this["ExportImage_OpenFile"]; }
			set { this["ExportImage_OpenFile"] = value; }
		}

		/// <summary>
		/// The color is kept as a name in a string, not as a Color, so whatever reads it must turn
		/// "Yellow" into a color itself.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("Yellow")]
		public string ExportImage_TextColor
		{
			get { return (string)this["ExportImage_TextColor"]; }
			set { this["ExportImage_TextColor"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("Left")]
		public string ExportImage_TextHAlign
		{
			get { return (string)this["ExportImage_TextHAlign"]; }
			set { this["ExportImage_TextHAlign"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("Top")]
		public string ExportImage_TextVAlign
		{
			get { return (string)this["ExportImage_TextVAlign"]; }
			set { this["ExportImage_TextVAlign"] = value; }
		}

		/// <summary>
		/// Margins are stored as text with their unit, "10mm" for each side by default. The PDF
		/// setup form writes back whatever the user typed, without checking the format.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("10mm")]
		public string ExportPdf_MarginBottom
		{
			get { return (string)this["ExportPdf_MarginBottom"]; }
			set { this["ExportPdf_MarginBottom"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("10mm")]
		public string ExportPdf_MarginLeft
		{
			get { return (string)this["ExportPdf_MarginLeft"]; }
			set { this["ExportPdf_MarginLeft"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("10mm")]
		public string ExportPdf_MarginRight
		{
			get { return (string)this["ExportPdf_MarginRight"]; }
			set { this["ExportPdf_MarginRight"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("10mm")]
		public string ExportPdf_MarginTop
		{
			get { return (string)this["ExportPdf_MarginTop"]; }
			set { this["ExportPdf_MarginTop"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("True")]
		public bool ExportPdf_OpenFile
		{
			get { return (bool)this["ExportPdf_OpenFile"]; }
			set { this["ExportPdf_OpenFile"] = value; }
		}

		/// <summary>
		/// The PDF setup form treats only the exact value "Landscape" specially: any other stored
		/// value is shown there as Portrait and is written back as Portrait on OK.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("Portrait")]
		public string ExportPdf_Orientation
		{
			get { return (string)this["ExportPdf_Orientation"]; }
			set { this["ExportPdf_Orientation"] = value; }
		}

		/// <summary>
		/// Stored as free text. The PDF setup form lists A3, A4, A5, Letter and Legal, but its
		/// editable combo box also accepts any other entry.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("A4")]
		public string ExportPdf_PageSize
		{
			get { return (string)this["ExportPdf_PageSize"]; }
			set { this["ExportPdf_PageSize"] = value; }
		}

		/// <summary>
		/// Kept as the string "1.0" rather than a number, so the reader must parse it; the setup
		/// form stores the typed text unchanged.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("1.0")]
		public string ExportPdf_Zoom
		{
			get { return (string)this["ExportPdf_Zoom"]; }
			set { this["ExportPdf_Zoom"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("1")]
		public int ExportType
		{
			get { return (int)this["ExportType"]; }
			set { this["ExportType"] = value; }
		}

		/// <summary>
		/// Program assigns this the DVRLPR.config path at start-up, so the empty default is seen
		/// only before that assignment runs.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("")]
		public string FilePath
		{
			get { return (string)this["FilePath"]; }
			set { this["FilePath"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		public string FrameArchiveDisks
		{
			get { return (string)this["FrameArchiveDisks"]; }
			set { this["FrameArchiveDisks"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("False")]
		public bool FrameArchiveWriteEnabled
		{
			get { return (bool)this["FrameArchiveWriteEnabled"]; }
			set { this["FrameArchiveWriteEnabled"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("100")]
		public int HistoryPanelRows
		{
			get { return (int)this["HistoryPanelRows"]; }
			set { this["HistoryPanelRows"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("False")]
		public bool HttpdEnabled
		{
			get { return (bool)this["HttpdEnabled"]; }
			set { this["HttpdEnabled"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("")]
		public string HttpdPassword
		{
			get { return (string)this["HttpdPassword"]; }
			set { this["HttpdPassword"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("8080")]
		public int HttpdPort
		{
			get { return (int)this["HttpdPort"]; }
			set { this["HttpdPort"] = value; }
		}

		/// <summary>
		/// RectangleConverter reads "40, 40, 1100, 760" as X, Y, Width and Height. By default the
		/// investigation form therefore opens at 40,40 with a size of 1100 by 760.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("40, 40, 1100, 760")]
		public global::System.Drawing.Rectangle InvestigationFormBounds
		{
			get { return (global::System.Drawing.Rectangle)this["InvestigationFormBounds"]; }
			set { this["InvestigationFormBounds"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("")]
		public string InvestigationFormColumnFillWeights
		{
			get { return (string)this["InvestigationFormColumnFillWeights"]; }
			set { this["InvestigationFormColumnFillWeights"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("470")]
		public int InvestigationFormSplitterDistance
		{
			get { return (int)this["InvestigationFormSplitterDistance"]; }
			set { this["InvestigationFormSplitterDistance"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("Normal")]
		public global::System.Windows.Forms.FormWindowState InvestigationFormWindowState
		{
			get { return (global::System.Windows.Forms.FormWindowState)this["InvestigationFormWindowState"]; }
			set { this["InvestigationFormWindowState"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("")]
		public string Language
		{
			get { return (string)this["Language"]; }
			set { this["Language"] = value; }
		}

		/// <summary>
		/// The converter parses "Debug" into Log.Level.Debug. Program copies this value, together
		/// with the two log limits below, into Log at start-up.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("Debug")]
		public global::DORTENOR.Log.Level LogFileLevel
		{
			get { return (global::DORTENOR.Log.Level)this["LogFileLevel"]; }
			set { this["LogFileLevel"] = value; }
		}

		/// <summary>
		/// The default 0, 0, 0, 0 equals Rectangle.Empty, so a reader can tell that no main screen
		/// bounds have been saved yet.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0, 0, 0, 0")]
		public global::System.Drawing.Rectangle MainScreenBounds
		{
			get { return (global::System.Drawing.Rectangle)this["MainScreenBounds"]; }
			set { this["MainScreenBounds"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("Normal")]
		public global::System.Windows.Forms.FormWindowState MainScreenWindowState
		{
			get { return (global::System.Windows.Forms.FormWindowState)this["MainScreenWindowState"]; }
			set { this["MainScreenWindowState"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("10")]
		public int MaxLogFileCount
		{
			get { return (int)this["MaxLogFileCount"]; }
			set { this["MaxLogFileCount"] = value; }
		}

		/// <summary>
		/// 10240 KB is 10 MB per log file.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("10240")]
		public int MaxLogFileSizeKBytes
		{
			get { return (int)this["MaxLogFileSizeKBytes"]; }
			set { this["MaxLogFileSizeKBytes"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("10")]
		public int PlateStayTimeoutSec
		{
			get { return (int)this["PlateStayTimeoutSec"]; }
			set { this["PlateStayTimeoutSec"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("False")]
		public bool RecognitionActionInvokeForNonTriggeredOnly
		{
			get { return (bool)this["RecognitionActionInvokeForNonTriggeredOnly"]; }
			set { this["RecognitionActionInvokeForNonTriggeredOnly"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("")]
		public string RecognitionActionProgramArgs
		{
			get { return (string)this["RecognitionActionProgramArgs"]; }
			set { this["RecognitionActionProgramArgs"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("")]
		public string RecognitionActionSound
		{
			get { return (string)this["RecognitionActionSound"]; }
			set { this["RecognitionActionSound"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("")]
		public string RecognitionActionStartProgram
		{
			get { return (string)this["RecognitionActionStartProgram"]; }
			set { this["RecognitionActionStartProgram"] = value; }
		}

		/// <summary>
		/// Five groups separated by semicolons. Each group is a run of characters, such as 0OQD,
		/// with no separator inside it.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0OQD;1I;2Z;5S;8B")]
		public string SimilarChars
		{
			get { return (string)this["SimilarChars"]; }
			set { this["SimilarChars"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("False")]
		public bool SimulateAfterFirstRecognition
		{
			get { return (bool)this["SimulateAfterFirstRecognition"]; }
			set { this["SimulateAfterFirstRecognition"] = value; }
		}

		/// <summary>
		/// The empty element is what XmlSerializer writes for an empty collection of
		/// TriggerActionRule. Deserializing the default therefore gives zero rules rather than
		/// failing.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("<ArrayOfTriggerActionRule />")]
		public string TriggerActionRules
		{
			get { return (string)this["TriggerActionRules"]; }
			set { this["TriggerActionRules"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("")]
		public string TriggerConnectionString
		{
			get { return (string)this["TriggerConnectionString"]; }
			set { this["TriggerConnectionString"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("False")]
		public bool TriggerNoTags
		{
			get { return (bool)this["TriggerNoTags"]; }
			set { this["TriggerNoTags"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0")]
		public int TriggerRefreshPeriod
		{
			get { return (int)this["TriggerRefreshPeriod"]; }
			set { this["TriggerRefreshPeriod"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("")]
		public string TriggerSelect
		{
			get { return (string)this["TriggerSelect"]; }
			set { this["TriggerSelect"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		public string ViewScreenConfigs
		{
			get { return (string)this["ViewScreenConfigs"]; }
			set { this["ViewScreenConfigs"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("View2x2")]
		public global::DORTENOR.DVRLPR.ViewScreenLayout ViewScreenLayout
		{
			get { return (global::DORTENOR.DVRLPR.ViewScreenLayout)this["ViewScreenLayout"]; }
			set { this["ViewScreenLayout"] = value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("False")]
		public bool tsMainScreenSaved
		{
			get { return (bool)this["tsMainScreenSaved"]; }
			set { this["tsMainScreenSaved"] = value; }
		}
	}
}

namespace DORTENOR.DVRLPR
{
	/// <summary>The same settings under the name most files use.</summary>
	internal static class AppSettings
	{
		/// <summary>
		/// Returns the same synchronized instance as Properties.Settings.Default. Values set
		/// through either name are shared, and one Save writes them all.
		/// </summary>
		public static Properties.Settings Default
		{
			get { return Properties.Settings.Default; }
		}
	}
}
