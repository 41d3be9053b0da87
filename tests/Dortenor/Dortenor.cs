using System;
using System.IO;
using DORTENOR;
using DORTENOR.DVRLPR;

namespace Brarenix.Tests.Dortenor
{
	/// <summary>
	/// Sets up what Program.Main sets up for the licence-plate program: its log, its name and its
	/// settings file (through FileSettingsProvider), here in a folder of its own.
	/// </summary>
	static class Dortenor
	{
		static readonly object Sync = new object();
		static string _folder;

		public static string Folder
		{
			get
			{
				lock (Sync)
				{
					if (_folder == null)
					{
						_folder = Path.Combine(Path.GetTempPath(), "dortenor-tests-" + Guid.NewGuid().ToString("N"));
						Directory.CreateDirectory(_folder);
						if (!Log.Initialized)
							Log.Initialize(Path.Combine(_folder, "DVRLPR.log"));
						if (!AppController.Initialized)
							AppController.Initialize("DVRLPR");
						var provider = (FileSettingsProvider)DORTENOR.DVRLPR.Properties.Settings.Default.Providers["FileSettingsProvider"];
						provider.ApplicationName = "DVRLPR";
						provider.FilePath = Path.Combine(_folder, "DVRLPR.config");
						provider.Version = 1;
					}
					return _folder;
				}
			}
		}

		/// <summary>A reading of a plate on camera "Gate" of server "DVR", its outline w x h at (0, 0).</summary>
		public static RecognitionEntry Reading(string plate, DTKANPRLib.ConfidenceLevelEnum confidence, DateTime time, int w = 100, int h = 20, string camera = "Gate")
		{
			return new RecognitionEntry
			{
				ServerName = "DVR",
				CameraName = camera,
				PlateNumber = plate,
				NormalizedPlateNumber = MiscFuncs.NormalizePlateNumber(plate),
				ConfidenceLevel = confidence,
				CountryCode = "DE",
				FromTime = time,
				ToTime = time,
				FrameTime = time,
				Corner1X = 0, Corner1Y = 0,
				Corner2X = w, Corner2Y = 0,
				Corner3X = w, Corner3Y = h,
				Corner4X = 0, Corner4Y = h,
			};
		}
	}
}
