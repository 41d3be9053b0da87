using System;

namespace DORTENOR.DVRLPR
{
	public delegate void PlateDetectedEventHandler(object sender, PlateDetectedEventArgs e);

	/// <summary>Carries the recognition entry of a detected plate.</summary>
	public class PlateDetectedEventArgs : EventArgs
	{
		public PlateDetectedEventArgs(object entry)
		{
			Entry = entry;
		}

		public object Entry { get; private set; }
	}

	/// <summary>Upgrades a settings document from the given version to the next one.</summary>
	public delegate void UpgradeFileSettingsToNextVersion(int version, System.Xml.XmlDocument doc);

	/// <summary>What one tile of the live video window shows; kept in the settings as XML.</summary>
	[Serializable]
	public struct LiveVideoControlConfig
	{
		public string ServerTitle;
		public string CameraTitle;
		public int FreezeTimeMs;
	}
}
