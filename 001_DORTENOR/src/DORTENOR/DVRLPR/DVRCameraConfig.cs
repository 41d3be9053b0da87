/*
 * Holds one camera's plate-recognition settings and exposes them to a property grid through
 * category, display-name, description and converter attributes. Each setter sets Changed only when
 * the new value differs. Several setters also adjust related fields: plate presence time is
 * clamped against the frame-rate limit, character heights against the frame height, and the scan
 * rectangle against the frame size, while comma-separated country codes and X options are parsed
 * into a list and a dictionary. CopyFrom raises the _copying flag so those clamps are skipped
 * while a whole configuration is copied. The Raw* getters translate the class's enums to
 * DTKANPRLib enums, and the nested converter maps enum values to localized strings and back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;

namespace DORTENOR.DVRLPR
{
	[Serializable]
	public class DVRCameraConfig
	{
		/// <summary>
		/// Assigns each setting from o through the public setters, so every differing value sets
		/// Changed, and the string setters re-run their parsers (CountryCode rebuilds and
		/// normalizes its list, XOptions rebuilds its dictionary). With _copying set,
		/// FixPlatePresenceTime, FixCharHeight, the FrameSize rescaling and the ScanRectangle
		/// fitting all return early, so values arrive exactly as o holds them. FixCountryCodes has
		/// no such check and still normalizes. The lock only excludes other code that locks this
		/// same instance; the getters and setters take no lock.
		/// </summary>
		public void CopyFrom(DVRCameraConfig o)
		{
			lock (this)
			{
				// This must be raised before the first assignment, so that no clamp below reacts
				// to a partly copied state.
				_copying = true;
				CameraTitle = o.CameraTitle;
				ContrastLevel = o.ContrastLevel;
				Deinterlace = o.Deinterlace;
				DeinterlacedSource = o.DeinterlacedSource;
				CameraFpsLimit = o.CameraFpsLimit;
				PlatePresenceTime = o.PlatePresenceTime;
				HistogramEqualization = o.HistogramEqualization;
				MaxCharHeight = o.MaxCharHeight;
				MinCharHeight = o.MinCharHeight;
				MinConfidenceLevel = o.MinConfidenceLevel;
				MotionDetectionTriggering = o.MotionDetectionTriggering;
				PlateColorSchema = o.PlateColorSchema;
				PreciseMode = o.PreciseMode;
				RotateAngle = o.RotateAngle;
				DeviationAngle = o.DeviationAngle;
				CountryCode = o.CountryCode;
				CountryCodeAsFilter = o.CountryCodeAsFilter;
				XOptions = o.XOptions;
				// ScanRectangle is assigned before FrameSize. Because _copying is set, the
				// FrameSize setter below does not rescale this rectangle from the old frame size
				// to the new one.
				ScanRectangle = o.ScanRectangle;
				FrameSize = o.FrameSize;
				RecognitionEnabled = o.RecognitionEnabled;
				SaveImage = o.SaveImage;
				ReFilter = o.ReFilter;
				Direction = o.Direction;
				Duration = o.Duration;
				SaveAllFrames = o.SaveAllFrames;
				_copying = false;
			}
		}

		#region ---- Internals for DVR_LPR ----

		/// <summary>
		/// Maps _contrastLevel to the engine's enum. A value outside the three known members, such
		/// as an integer cast to the enum, is logged and treated as Medium, which is also the
		/// property's default.
		/// </summary>
		[Browsable(false)]
		public DTKANPRLib.ImageContrastLevelEnum RawContrastLevel
		{
			get
			{
				switch (_contrastLevel)
				{
					case ImageContrastLevel.Low:
						return DTKANPRLib.ImageContrastLevelEnum.ICL_Low;
					case ImageContrastLevel.Medium:
						return DTKANPRLib.ImageContrastLevelEnum.ICL_Medium;
					case ImageContrastLevel.High:
						return DTKANPRLib.ImageContrastLevelEnum.ICL_High;
					default:
						Log.Error(this, "Bad ContrastLevel: " + (int)_contrastLevel);
						return DTKANPRLib.ImageContrastLevelEnum.ICL_Medium;
				}
			}
		}

		/// <summary>
		/// Same pattern as RawContrastLevel. An unknown schema is logged and falls back to
		/// BlackOnWhite, the property's default.
		/// </summary>
		[Browsable(false)]
		public DTKANPRLib.PlateColorSchemaEnum RawPlateColorSchema
		{
			get
			{
				switch (_plateColorSchema)
				{
					case PlateColorSchema.All:
						return DTKANPRLib.PlateColorSchemaEnum.PCS_All;
					case PlateColorSchema.BlackOnWhite:
						return DTKANPRLib.PlateColorSchemaEnum.PCS_BlackOnWhite;
					case PlateColorSchema.WhiteOnBlack:
						return DTKANPRLib.PlateColorSchemaEnum.PCS_WhiteOnBlack;
					default:
						Log.Error(this, "Bad PlateColorSchema: " + (int)_plateColorSchema);
						return DTKANPRLib.PlateColorSchemaEnum.PCS_BlackOnWhite;
				}
			}
		}

		/// <summary>
		/// An unrecognized mode is logged and sent to the engine as PM_Normal.
		/// </summary>
		[Browsable(false)]
		public DTKANPRLib.PreciseModeEnum RawPreciseMode
		{
			get
			{
				switch (_preciseMode)
				{
					case PreciseMode.Normal:
						return DTKANPRLib.PreciseModeEnum.PM_Normal;
					case PreciseMode.Night:
						return DTKANPRLib.PreciseModeEnum.PM_Night;
					case PreciseMode.Mode1:
						return DTKANPRLib.PreciseModeEnum.PM_Mode1;
					case PreciseMode.Mode2:
						return DTKANPRLib.PreciseModeEnum.PM_Mode2;
					case PreciseMode.Mode3:
						return DTKANPRLib.PreciseModeEnum.PM_Mode3;
					default:
						Log.Error(this, "Bad PreciseMode: " + (int)_preciseMode);
						return DTKANPRLib.PreciseModeEnum.PM_Normal;
				}
			}
		}

		/// <summary>
		/// An unrecognized level is logged and passed on as CL_Good, matching the
		/// MinConfidenceLevel default.
		/// </summary>
		[Browsable(false)]
		public DTKANPRLib.ConfidenceLevelEnum RawMinConfidenceLevel
		{
			get
			{
				switch (_minConfidenceLevel)
				{
					case ConfidenceLevel.Excellent:
						return DTKANPRLib.ConfidenceLevelEnum.CL_Excellent;
					case ConfidenceLevel.Good:
						return DTKANPRLib.ConfidenceLevelEnum.CL_Good;
					case ConfidenceLevel.Fair:
						return DTKANPRLib.ConfidenceLevelEnum.CL_Fair;
					case ConfidenceLevel.Moderate:
						return DTKANPRLib.ConfidenceLevelEnum.CL_Moderate;
					case ConfidenceLevel.Poor:
						return DTKANPRLib.ConfidenceLevelEnum.CL_Poor;
					default:
						Log.Error(this, "Bad MinConfidenceLevel: " + (int)_minConfidenceLevel);
						return DTKANPRLib.ConfidenceLevelEnum.CL_Good;
				}
			}
		}

		/// <summary>
		/// Doubles the stored value, so the default of 1000 reaches the engine as 2000.
		/// </summary>
		public int GetPlatePresenceTimeForEngine()
		{
			return PlatePresenceTime * 2;
		}

		#endregion

		#region ---- Normal properties ----

		/// <summary>
		/// Keeps CameraFpsLimit at 1 or more and PlatePresenceTime at 200 or more. It also caps the
		/// presence time so that fps × presence / 1000 does not exceed 10. Both setters call it, so
		/// changing either value can rewrite the presence time.
		/// </summary>
		private void FixPlatePresenceTime()
		{
			if (_copying) return;
			if (_cameraFpsLimit < 1) _cameraFpsLimit = 1;
			if (_platePresenceTime < 200) _platePresenceTime = 200;
			// With 25 fps and 1000, the product is 25 > 10, so presence becomes round(10000/25) =
			// 400. The defaults (10 fps, 1000) give exactly 10 and are kept. This cap runs after
			// the 200 floor, so above 50 fps the result drops below 200; for example, 60 fps gives
			// 167.
			if ((_cameraFpsLimit * _platePresenceTime) / 1000.0 > 10.0) _platePresenceTime = (int)Math.Round(10000.0 / _cameraFpsLimit);
		}

		#region Camera

		[SortedCategory("Camera", 1, 3)]
		[LocalizedDisplayName("CameraTitle")]
		[ReadOnly(true)]
		public string CameraTitle
		{
			get { return _cameraTitle; }
			set { if (_cameraTitle != value) { _cameraTitle = value; Changed = true; } }
		}

		[LocalizedDescription("FrameSize")]
		[SortedCategory("Camera", 1, 3)]
		[LocalizedDisplayName("FrameSize")]
		[ReadOnly(true)]
		public Size? FrameSize
		{
			get { return _frameSize; }
			set
			{
				if (_frameSize != value)
				{
					// Rescaling needs both the old and the new size. The first assignment from
					// null only stores the size, and setting null leaves the dependent values
					// untouched.
					if (_frameSize != null && value != null && !_copying)
					{
						// Fixing ScanRectangle, MinCharHeight & MaxCharHeight
						if (_scanRectangle != null) _scanRectangle = GraphicFuncs.ResizeRectange(_scanRectangle.Value, _frameSize.Value, value.Value);
						// The rescaled heights are written straight to the fields, so they skip
						// FixCharHeight's 8-pixel floor and frame-height ceiling.
						_maxCharHeight = GraphicFuncs.ResizeHeight(_maxCharHeight, _frameSize.Value, value.Value);
						_minCharHeight = GraphicFuncs.ResizeHeight(_minCharHeight, _frameSize.Value, value.Value);
					}
					// The size is stored only after the helpers above have read the old size from
					// _frameSize; swapping the order would pass them the new size twice.
					_frameSize = value;
					Changed = true;
				}
			}
		}

		[SortedCategory("Camera", 1, 3)]
		[LocalizedDisplayName("RecognitionEnabled")]
		[LocalizedDescription("RecognitionEnabled")]
		[DefaultValue(true)]
		public bool RecognitionEnabled
		{
			get { return _recognitionEnabled; }
			set { if (_recognitionEnabled != value) { _recognitionEnabled = value; Changed = true; } }
		}

		[SortedCategory("Camera", 1, 3)]
		[LocalizedDisplayName("SaveImage")]
		[LocalizedDescription("SaveImage")]
		[DefaultValue(true)]
		public bool SaveImage
		{
			get { return _saveImage; }
			set { if (_saveImage != value) { _saveImage = value; Changed = true; } }
		}

		#endregion

		#region Recognition settings

		[SortedCategory("Recognition settings", 2, 3)]
		[LocalizedDisplayName("PlatePresenceTime")]
		[LocalizedDescription("PlatePresenceTime")]
		[DefaultValue(1000)]
		public int PlatePresenceTime
		{
			get { return _platePresenceTime; }
			// The raw value is stored first and then clamped, so Changed is set even if the clamp
			// brings the field back to its old value. For example, assigning 100 while the value
			// is 200 ends at 200 with Changed true.
			set { if (_platePresenceTime != value) { _platePresenceTime = value; FixPlatePresenceTime(); Changed = true; } }
		}

		[SortedCategory("Recognition settings", 2, 3)]
		[LocalizedDisplayName("CameraFpsLimit")]
		[LocalizedDescription("CameraFpsLimit")]
		[DefaultValue(10)]
		public int CameraFpsLimit
		{
			get { return _cameraFpsLimit; }
			// Raising the limit can shorten the presence time. With presence 1000, setting 20 fps
			// gives 20 > 10, so presence becomes 500.
			set { if (_cameraFpsLimit != value) { _cameraFpsLimit = value; FixPlatePresenceTime(); Changed = true; } }
		}

		[SortedCategory("Recognition settings", 2, 3)]
		[LocalizedDisplayName("MinCharHeight")]
		[LocalizedDescription("MinCharHeight")]
		[DefaultValue(16)]
		public int MinCharHeight
		{
			get { return _minCharHeight; }
			set { if (_minCharHeight != value) { _minCharHeight = value; FixCharHeight(ref _minCharHeight); Changed = true; } }
		}

		/// <summary>
		/// Takes the field by ref so one routine serves both the min and the max height. It raises
		/// values below 8 to 8, then lowers anything above the known frame height to that height.
		/// With a 480-pixel frame, 600 becomes 480 and 5 becomes 8. The two heights are clamped
		/// independently of each other.
		/// </summary>
		private void FixCharHeight(ref int height)
		{
			if (_copying) return;
			if (height < 8) height = 8;
			if (_frameSize != null && height > _frameSize.Value.Height) height = _frameSize.Value.Height;
		}

		[SortedCategory("Recognition settings", 2, 3)]
		[LocalizedDisplayName("MaxCharHeight")]
		[LocalizedDescription("MaxCharHeight")]
		[DefaultValue(64)]
		public int MaxCharHeight
		{
			get { return _maxCharHeight; }
			set { if (_maxCharHeight != value) { _maxCharHeight = value; FixCharHeight(ref _maxCharHeight); Changed = true; } }
		}

		[SortedCategory("Recognition settings", 2, 3)]
		[LocalizedDisplayName("RotateAngle")]
		[LocalizedDescription("RotateAngle")]
		[DefaultValue(0)]
		public int RotateAngle
		{
			get { return _rotateAngle; }
			set { if (_rotateAngle != value) { _rotateAngle = value; Changed = true; } }
		}

		[SortedCategory("Recognition settings", 2, 3)]
		[LocalizedDisplayName("DeviationAngle")]
		[LocalizedDescription("DeviationAngle")]
		[DefaultValue(30)]
		public int DeviationAngle
		{
			get { return _deviationAngle; }
			set { if (_deviationAngle != value) { _deviationAngle = value; Changed = true; } }
		}

		[SortedCategory("Recognition settings", 2, 3)]
		[LocalizedDisplayName("CountryCode")]
		[LocalizedDescription("CountryCode")]
		[DefaultValue("")]
		public string CountryCode
		{
			get { return _countryCodes; }
			// After parsing, FixCountryCodes rewrites _countryCodes in normalized form, so the
			// getter can return different text from what was assigned. For example, " de, fr
			// ,DE,xyz" reads back as "DE,FR", with a warning logged for XYZ.
			set { if (_countryCodes != value) { _countryCodes = value; FillCountryCodeList(); FixCountryCodes(); Changed = true; } }
		}

		/// <summary>
		/// Holds unique upper-case two-letter codes in first-seen order. It stays empty until
		/// CountryCode is assigned.
		/// </summary>
		private readonly List<string> _countryCodeList = new List<string>();

		[Browsable(false)]
		public IList<string> CountryCodeList
		{
			// AsReadOnly wraps the live list rather than copying it, so callers see later reparses
			// but cannot modify the list.
			get { return _countryCodeList.AsReadOnly(); }
		}

		/// <summary>
		/// Splits on commas, trims and upper-cases each item, then silently drops empty items, logs
		/// items that are not exactly two characters, and skips repeats.
		/// </summary>
		private void FillCountryCodeList()
		{
			_countryCodeList.Clear();
			string[] ss = _countryCodes.Split(',');
			for (int i = 0; i < ss.Length; i++)
			{
				string s = ss[i];
				string t = s.Trim().ToUpperInvariant();
				if (t.Length == 0)
				{
				}
				else if (t.Length != 2) Log.Warning(this, "Bad country code: " + t);
				else if (!_countryCodeList.Contains(t)) _countryCodeList.Add(t);
			}
		}

		private void FixCountryCodes()
		{
			// KR may only stand alone. "KR,JP" becomes "JP" with a warning, while "KR" by itself
			// is kept.
			if (_countryCodeList.Contains("KR") && _countryCodeList.Count > 1)
			{
				Log.Warning(this, "KR country can't be used with other countries");
				_countryCodeList.Remove("KR");
			}
			StringBuilder sb = new StringBuilder();
			foreach (string s in _countryCodeList)
			{
				if (sb.Length > 0) sb.Append(",");
				sb.Append(s);
			}
			// The stored text is rebuilt from the cleaned list, keeping the text and the list in
			// step.
			_countryCodes = sb.ToString();
		}

		[SortedCategory("Recognition settings", 2, 3)]
		[LocalizedDisplayName("PlateColorSchema")]
		[LocalizedDescription("PlateColorSchema")]
		[DefaultValue(PlateColorSchema.BlackOnWhite)]
		[TypeConverter(typeof(DtkEnumConverter))]
		public PlateColorSchema PlateColorSchema
		{
			get { return _plateColorSchema; }
			set { if (_plateColorSchema != value) { _plateColorSchema = value; Changed = true; } }
		}
		
		[SortedCategory("Recognition settings", 2, 3)]
		[LocalizedDisplayName("PreciseMode")]
		[LocalizedDescription("PreciseMode")]
		[DefaultValue(PreciseMode.Normal)]
		[TypeConverter(typeof(DtkEnumConverter))]
		public PreciseMode PreciseMode
		{
			get { return _preciseMode; }
			set { if (_preciseMode != value) { _preciseMode = value; Changed = true; } }
		}

		[SortedCategory("Recognition settings", 2, 3)]
		[LocalizedDisplayName("ContrastLevel")]
		[LocalizedDescription("ContrastLevel")]
		[DefaultValue(ImageContrastLevel.Medium)]
		[TypeConverter(typeof(DtkEnumConverter))]
		public ImageContrastLevel ContrastLevel
		{
			get { return _contrastLevel; }
			set { if (_contrastLevel != value) { _contrastLevel = value; Changed = true; } }
		}

		[SortedCategory("Recognition settings", 2, 3)]
		[LocalizedDescription("HistogramEqualization")]
		[LocalizedDisplayName("HistogramEqualization")]
		[DefaultValue(false)]
		public bool HistogramEqualization
		{
			get { return _histogramEqualization; }
			set { if (_histogramEqualization != value) { _histogramEqualization = value; Changed = true; } }
		}
	
		[SortedCategory("Recognition settings", 2, 3)]
		[LocalizedDisplayName("MaskBitmap")]
		[LocalizedDescription("MaskBitmap")]
		[ReadOnly(true)]
		[Browsable(false)]
		public string MaskBitmap
		{
			get { return _maskBitmap; }
			set { if (_maskBitmap != value) { _maskBitmap = value; Changed = true; } }
		}

		[SortedCategory("Recognition settings", 2, 3)]
		[LocalizedDisplayName("ScanRectangle")]
		[LocalizedDescription("ScanRectangle")]
		public Rectangle? ScanRectangle
		{
			get { return _scanRectangle; }
			set
			{
				// Changed is set before fitting, and the fitted rectangle replaces the assigned
				// one. Fitting needs a known frame size and is skipped during CopyFrom. Assigning
				// null clears the rectangle.
				if (_scanRectangle != value)
				{
					_scanRectangle = value;
					Changed = true;
					if (_scanRectangle != null && _frameSize != null && !_copying) _scanRectangle = GraphicFuncs.FitRectange(_scanRectangle.Value, _frameSize.Value);
				}
			}
		}

		[SortedCategory("Recognition settings", 2, 3)]
		[LocalizedDisplayName("XOptions")]
		[LocalizedDescription("XOptions")]
		[DefaultValue("")]
		public string XOptions
		{
			get { return _xOptions; }
			// Unlike CountryCode, the raw text is kept as assigned; only the dictionary reflects
			// the parsed result.
			set { if (_xOptions != value) { _xOptions = value; FillXOptionsList(); Changed = true; } }
		}

		#endregion

		#region Filters

		[SortedCategory("Filters", 3, 3)]
		[LocalizedDisplayName("CountryCodeAsFilter")]
		[LocalizedDescription("CountryCodeAsFilter")]
		[DefaultValue(true)]
		public bool CountryCodeAsFilter
		{
			get { return _countryCodeAsFilter; }
			set { if (_countryCodeAsFilter != value) { _countryCodeAsFilter = value; Changed = true; } }
		}

		[SortedCategory("Filters", 3, 3)]
		[LocalizedDisplayName("MinConfidenceLevel")]
		[LocalizedDescription("MinConfidenceLevel")]
		[DefaultValue(ConfidenceLevel.Good)]
		[TypeConverter(typeof(DtkEnumConverter))]
		public ConfidenceLevel MinConfidenceLevel
		{
			get { return _minConfidenceLevel; }
			set { if (_minConfidenceLevel != value) { _minConfidenceLevel = value; Changed = true; } }
		}

		[SortedCategory("Filters", 3, 3)]
		[LocalizedDisplayName("ReFilter")]
		[LocalizedDescription("ReFilter")]
		public string ReFilter
		{
			get { return _ReFilter; }
			set { if (_ReFilter != value) { _ReFilter = value; Changed = true; } }
		}

		[SortedCategory("Filters", 3, 3)]
		[LocalizedDisplayName("Direction")]
		[LocalizedDescription("Direction")]
		[DefaultValue(DirectionKind.Any)]
		[TypeConverter(typeof(DtkEnumConverter))]
		public DirectionKind Direction
		{
			get { return _Direction; }
			set { if (_Direction != value) { _Direction = value; Changed = true; } }
		}

		[SortedCategory("Filters", 3, 3)]
		[LocalizedDisplayName("Duration")]
		[LocalizedDescription("Duration")]
		public int Duration
		{
			get { return _Duration; }
			set { if (_Duration != value) { _Duration = value; Changed = true; } }
		}

		[Browsable(false)]
		public bool SaveAllFrames
		{
			get { return _SaveAllFrames; }
			set { if (_SaveAllFrames != value) { _SaveAllFrames = value; Changed = true; } }
		}

		#endregion

		/// <summary>
		/// The dictionary is exposed without a read-only wrapper, so callers can edit it. The next
		/// XOptions assignment clears any such edits and rebuilds it from the text.
		/// </summary>
		private readonly Dictionary<string, string> _xOptionList = new Dictionary<string, string>();

		[Browsable(false)]
		public IDictionary<string, string> XOptionList
		{
			get { return _xOptionList; }
		}

		/// <summary>
		/// Each comma-separated item must be name=value with exactly one '=' and non-empty trimmed
		/// sides; any other item is logged and skipped. For example, "a=1, b = 2,c,d=1=2,a=3"
		/// yields {a:1, b:2}, with warnings for c, d=1=2 and the second a. The emptiness test
		/// checks the untrimmed item, so a trailing comma is dropped silently, but a
		/// whitespace-only item reaches the '=' check and is logged as bad.
		/// </summary>
		private void FillXOptionsList()
		{
			XOptionList.Clear();
			string[] ss = _xOptions.Split(',');
			for (int i = 0; i < ss.Length; i++)
			{
				string s = ss[i];
				string t = s.Trim();
				if (s.Length == 0)
				{
				}
				else
				{
					int n = t.IndexOf('=');
					if (n < 0 || t.LastIndexOf('=') != n)
					{
						Log.Warning(this, "Bad XOption ignored: " + t);
						continue;
					}
					string opName = t.Substring(0, n).Trim();
					string opData = t.Substring(n + 1).Trim();
					if (opName.Length == 0 || opData.Length == 0)
					{
						Log.Warning(this, "Bad XOption ignored: " + t);
						continue;
					}
					// A name that appears twice keeps its first value; later ones are logged and
					// skipped.
					if (_xOptionList.ContainsKey(opName)) Log.Warning(this, "Duplicate XOption ignored: " + t);
					else _xOptionList.Add(opName, opData);
				}
			}
		}

		#region ---- Undeclared properties ----

		/// <summary>
		/// MotionDetectionTriggering, Deinterlace and DeinterlacedSource are hidden from the grid
		/// by Browsable(false) but are still copied by CopyFrom.
		/// </summary>
		[DefaultValue(0)]
		[LocalizedDisplayName("MotionDetectionTriggering")]
		[LocalizedDescription("MotionDetectionTriggering")]
		[Browsable(false)]
		public int MotionDetectionTriggering
		{
			get { return _motionDetectionTriggering; }
			set { if (_motionDetectionTriggering != value) { _motionDetectionTriggering = value; Changed = true; } }
		}

		[DefaultValue(false)]
		[LocalizedDescription("Deinterlace")]
		[LocalizedDisplayName("Deinterlace")]
		[Browsable(false)]
		public bool Deinterlace
		{
			get { return _deinterlace; }
			set { if (_deinterlace != value) { _deinterlace = value; Changed = true; } }
		}

		[DefaultValue(false)]
		[LocalizedDescription("DeinterlacedSource")]
		[LocalizedDisplayName("DeinterlacedSource")]
		[Browsable(false)]
		public bool DeinterlacedSource
		{
			get { return _deinterlacedSource; }
			set { if (_deinterlacedSource != value) { _deinterlacedSource = value; Changed = true; } }
		}

		#endregion

		#endregion

		/// <summary>
		/// True only between the first and last assignment in CopyFrom. The clamp routines and the
		/// FrameSize and ScanRectangle setters check it.
		/// </summary>
		private bool _copying = false;
		private Size? _frameSize;
		private int _rotateAngle;
		private bool _histogramEqualization;
		private string _maskBitmap;
		private Rectangle? _scanRectangle;
		private string _ReFilter;
		private DirectionKind _Direction;
		private int _Duration;
		private bool _SaveAllFrames;
		private int _motionDetectionTriggering;
		private bool _deinterlace;
		private bool _deinterlacedSource;

		/// <summary>
		/// Reverse of RawMinConfidenceLevel for values coming from the engine. CL_Unknown and
		/// out-of-range values are logged and reported as Good. The method is static, so it passes
		/// null to Log as the source.
		/// </summary>
		public static ConfidenceLevel GetConfidenceLevel(DTKANPRLib.ConfidenceLevelEnum c)
		{
			switch (c)
			{
				case DTKANPRLib.ConfidenceLevelEnum.CL_Excellent:
					return ConfidenceLevel.Excellent;
				case DTKANPRLib.ConfidenceLevelEnum.CL_Good:
					return ConfidenceLevel.Good;
				case DTKANPRLib.ConfidenceLevelEnum.CL_Fair:
					return ConfidenceLevel.Fair;
				case DTKANPRLib.ConfidenceLevelEnum.CL_Moderate:
					return ConfidenceLevel.Moderate;
				case DTKANPRLib.ConfidenceLevelEnum.CL_Poor:
					return ConfidenceLevel.Poor;
				case DTKANPRLib.ConfidenceLevelEnum.CL_Unknown:
					Log.Error(null, "Can't convert ConfidenceLevel CL_Unknown");
					return ConfidenceLevel.Good;
				default:
					Log.Error(null, "Bad ConfidenceLevel value: " + (int)c);
					return ConfidenceLevel.Good;
			}
		}

		/// <summary>
		/// Starts true on a new instance and is set by every setter that receives a differing
		/// value. Nothing in this class clears it.
		/// </summary>
		public bool Changed = true;

		/// <summary>
		/// These initial values match the DefaultValue attributes on their properties. The property
		/// grid compares against those attributes to decide whether a value is shown as modified
		/// and whether it can be reset.
		/// </summary>
		private string _cameraTitle = "";
		private bool _recognitionEnabled = true;
		private bool _saveImage = true;
		private int _platePresenceTime = 1000;
		private int _cameraFpsLimit = 10;
		private int _minCharHeight = 16;
		private int _maxCharHeight = 64;
		private int _deviationAngle = 30;
		private string _countryCodes = "";
		private PlateColorSchema _plateColorSchema = PlateColorSchema.BlackOnWhite;
		private PreciseMode _preciseMode = PreciseMode.Normal;
		private ImageContrastLevel _contrastLevel = ImageContrastLevel.Medium;
		private string _xOptions = "";
		private bool _countryCodeAsFilter = true;
		private ConfidenceLevel _minConfidenceLevel = ConfidenceLevel.Good;

		#region DtkEnumConverter

		/// <summary>
		/// Type converter for the enum-typed grid properties. It turns values into localized
		/// resource strings for display and turns the chosen string back into a value. The grid
		/// builds the constructor from the property type, which is why it takes the enum Type.
		/// </summary>
		private class DtkEnumConverter : EnumConverter
		{
			private readonly Type _enumType;

			public DtkEnumConverter(Type enumType)
				: base(enumType)
			{
				if (!enumType.IsEnum)
					throw new ArgumentException();
				_enumType = enumType;
			}

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
			{
				// Only string conversion is offered; any other target type is refused here and
				// rejected by ConvertTo.
				return destType == typeof(string);
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
			{
				if (destType != typeof(string))
					throw new ArgumentException();

				// Each branch mirrors the matching ConvertFrom branch. An out-of-range value is
				// logged and shown as the property's default label instead of throwing.
				if (_enumType == typeof(ImageContrastLevel))
				{
					switch ((ImageContrastLevel)value)
					{
						case ImageContrastLevel.High:
							return Properties.Resources.ContrastLevelHigh;
						case ImageContrastLevel.Low:
							return Properties.Resources.ContrastLevelLow;
						case ImageContrastLevel.Medium:
							return Properties.Resources.ContrastLevelMedium;
						default:
							Log.Error(this, "Bad ImageContrastLevel value: " + (int)(ImageContrastLevel)value);
							return Properties.Resources.ContrastLevelMedium;
					}
				}

				if (_enumType == typeof(PlateColorSchema))
				{
					switch ((PlateColorSchema)value)
					{
						case PlateColorSchema.All:
							return Properties.Resources.ColorSchemaAll;
						case PlateColorSchema.BlackOnWhite:
							return Properties.Resources.ColorSchemaBlackOnWhite;
						case PlateColorSchema.WhiteOnBlack:
							return Properties.Resources.ColorSchemaWhiteOnBlack;
						default:
							Log.Error(this, "Bad PlateColorSchema value: " + (int)(PlateColorSchema)value);
							return Properties.Resources.ColorSchemaBlackOnWhite;
					}
				}

				if (_enumType == typeof(PreciseMode))
				{
					switch ((PreciseMode)value)
					{
						case PreciseMode.Normal:
							return Properties.Resources.PreciseModeNormal;
						case PreciseMode.Night:
							return Properties.Resources.PreciseModeNight;
						case PreciseMode.Mode1:
							return Properties.Resources.PreciseMode1;
						case PreciseMode.Mode2:
							return Properties.Resources.PreciseMode2;
						case PreciseMode.Mode3:
							return Properties.Resources.PreciseMode3;
						default:
							Log.Error(this, "Bad PreciseMode value: " + (int)(PreciseMode)value);
							return Properties.Resources.PreciseModeNormal;
					}
				}

				if (_enumType == typeof(DirectionKind))
				{
					// These labels are fixed text rather than resources. ConvertFrom has no
					// DirectionKind branch and reads them back with Enum.Parse, so they round-trip
					// only while they match the member names.
					switch ((DirectionKind)value)
					{
						case DirectionKind.Incoming:
							return "Incoming";
						case DirectionKind.Outgoing:
							return "Outgoing";
						case DirectionKind.Any:
							return "Any";
						default:
							Log.Error(this, "Bad direction kind: " + (int)(DirectionKind)value);
							return "Any";
					}
				}

				if (_enumType == typeof(ConfidenceLevel))
				{
					switch ((ConfidenceLevel)value)
					{
						case ConfidenceLevel.Excellent:
							return Properties.Resources.ConfidenceLevelExcellent;
						case ConfidenceLevel.Good:
							return Properties.Resources.ConfidenceLevelGood;
						case ConfidenceLevel.Moderate:
							return Properties.Resources.ConfidenceLevelModerate;
						case ConfidenceLevel.Fair:
							return Properties.Resources.ConfidenceLevelFair;
						case ConfidenceLevel.Poor:
							return Properties.Resources.ConfidenceLevelPoor;
						default:
							Log.Error(this, "Bad ConfidenceLevel value: " + (int)(ConfidenceLevel)value);
							return Properties.Resources.ConfidenceLevelGood;
					}
				}

				// Enum types not listed above are shown by their member names.
				return value.ToString();
			}

			public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
			{
				return srcType == typeof(string);
			}

			/// <summary>
			/// Each string is compared exactly and case-sensitively, in a fixed order, against the
			/// same resource strings ConvertTo returns, so the first matching resource wins. An
			/// unmatched name is logged and mapped to the property's default. Enum types without a
			/// branch, including DirectionKind, go to Enum.Parse, which throws on unknown names
			/// instead of falling back.
			/// </summary>
			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				if (value.GetType() != typeof(string))
					throw new ArgumentException();

				string s;

				if (_enumType == typeof(ImageContrastLevel))
				{
					s = (string)value;
					// For example, if the current culture's High label is chosen in the grid, this
					// returns High. Text matching none of the three labels falls through to the
					// Medium default below.
					if (s == Properties.Resources.ContrastLevelHigh)
						return ImageContrastLevel.High;
					else
						if (s == Properties.Resources.ContrastLevelLow)
							return ImageContrastLevel.Low;
						else
							if (s == Properties.Resources.ContrastLevelMedium)
								return ImageContrastLevel.Medium;
							else
							{
								Log.Error(this, "Bad ImageContrastLevel name: " + (string)value);
								return ImageContrastLevel.Medium;
							}
				}
				else if (_enumType == typeof(PlateColorSchema))
				{
					s = (string)value;
					if (s == Properties.Resources.ColorSchemaAll)
						return PlateColorSchema.All;
					else
						if (s == Properties.Resources.ColorSchemaBlackOnWhite)
							return PlateColorSchema.BlackOnWhite;
						else
							if (s == Properties.Resources.ColorSchemaWhiteOnBlack)
								return PlateColorSchema.WhiteOnBlack;
							else
							{
								Log.Error(this, "Bad PlateColorSchema name: " + (string)value);
								return PlateColorSchema.BlackOnWhite;
							}
				}
				else if (_enumType == typeof(PreciseMode))
				{
					s = (string)value;
					if (s == Properties.Resources.PreciseModeNormal)
						return PreciseMode.Normal;
					else
						if (s == Properties.Resources.PreciseModeNight)
							return PreciseMode.Night;
						else
							if (s == Properties.Resources.PreciseMode1)
								return PreciseMode.Mode1;
							else
								if (s == Properties.Resources.PreciseMode2)
									return PreciseMode.Mode2;
								else
									if (s == Properties.Resources.PreciseMode3)
										return PreciseMode.Mode3;
									else
									{
										Log.Error(this, "Bad PreciseMode name: " + (string)value);
										return PreciseMode.Normal;
									}
				}
				else if (_enumType == typeof(ConfidenceLevel))
				{
					s = (string)value;
					// The order checked here (Excellent, Good, Moderate, Fair, Poor) only matters
					// if two of these resource strings are equal; then the earlier level is
					// returned.
					if (s == Properties.Resources.ConfidenceLevelExcellent)
						return ConfidenceLevel.Excellent;
					else
						if (s == Properties.Resources.ConfidenceLevelGood)
							return ConfidenceLevel.Good;
						else
							if (s == Properties.Resources.ConfidenceLevelModerate)
								return ConfidenceLevel.Moderate;
							else
								if (s == Properties.Resources.ConfidenceLevelFair)
									return ConfidenceLevel.Fair;
								else
									if (s == Properties.Resources.ConfidenceLevelPoor)
										return ConfidenceLevel.Poor;
									else
									{
										Log.Error(this, "Bad ConfidenceLevel name: " + (string)value);
										return ConfidenceLevel.Good;
									}
				}
				else
					return Enum.Parse(_enumType, (string)value);
			}
		}

		#endregion
	}
}
