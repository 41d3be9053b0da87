// Stand-in for the ANPR engine's type library (outside code). The engine is a native COM server
// that cannot be had here: ANPREngineStandIn takes its place where the code creates an engine.
// It reads no plates, and its licence manager always answers unlicensed: it takes no key, and
// every read refuses with the engine's "no licence" error.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace DTKANPRLib
{
	[ComImport, Guid("0C3B3D0B-6A5E-4C38-9A63-1B1F1E5B7A01"), CoClass(typeof(ANPREngineStandIn))]
	public interface ANPREngine : IANPREngine, _IANPREngineEvents_Event
	{
		int Fps { get; set; }
		int PlatePresenceTime { get; set; }
		ImageContrastLevelEnum ContrastLevel { get; set; }
		bool HistogramEqualization { get; set; }
		int MaxCharHeight { get; set; }
		int MinCharHeight { get; set; }
		int MotionDetectionTriggering { get; set; }
		PlateColorSchemaEnum PlateColorSchema { get; set; }
		PreciseModeEnum PreciseMode { get; set; }
		int RotateAngle { get; set; }
		int DeviationAngle { get; set; }
		int RecognitionTime { get; }
		PlateCollection Plates { get; }
		LicManager LicenseManager { get; }
	}

	[ComImport, Guid("0C3B3D0B-6A5E-4C38-9A63-1B1F1E5B7A02"), CoClass(typeof(LicManagerStandIn))]
	public interface LicManager : ILicManager
	{
		bool IsLicensed { get; }
		LicenseTypeEnum LicenseType { get; }
	}

	/// <summary>Marker for the engine's event source; handlers attach through _IANPREngineEvents_EventProvider.</summary>
	public interface _IANPREngineEvents_Event { }

	/// <summary>One plate the engine read.</summary>
	public interface Plate
	{
		string Text { get; }
		string countryCode { get; }
		string State { get; }
		ConfidenceLevelEnum ConfidenceLevel { get; }
		int Corner1X { get; }
		int Corner1Y { get; }
		int Corner2X { get; }
		int Corner2Y { get; }
		int Corner3X { get; }
		int Corner3Y { get; }
		int Corner4X { get; }
		int Corner4Y { get; }
		int TrendX { get; }
		int TrendY { get; }
		long customData { get; }
	}

	/// <summary>The plates of the engine's last read.</summary>
	public interface PlateCollection
	{
		int Count { get; }
		Plate this[int index] { get; }
	}

	/// <summary>Licence manager stand-in: no key is valid, so it never licenses anything.</summary>
	public class LicManagerStandIn : LicManager
	{
		internal const int NoLicense = unchecked((int)0x80007106);
		internal const int InvalidLicense = unchecked((int)0x80007101);

		public bool IsLicensed { get { return false; } }
		public LicenseTypeEnum LicenseType { get { return LicenseTypeEnum.LT_Undefined; } }
		public DateTime GetRuntimeLicenseExpDate() { return DateTime.MinValue; }

		// Keys are taken and checked by the vendor's engine only; here none is valid.
		public void AddLicenseKey(string licenseKey) { }
		public void ActivateLicenseOnline(string licenseKey, ref string errorMessage) { throw new COMException("Invalid license key", InvalidLicense); }
		public void GetActivationLink(string licenseKey, ref string ActivationLink) { throw new COMException("Invalid license key", InvalidLicense); }
		public void SetActivationCode(string ActivationCode) { throw new COMException("Invalid activation code", InvalidLicense); }
		public void SetDeveloperLicenseKey(string devLicKey) { throw new COMException("Invalid license key", InvalidLicense); }
		public string RequestTrialLicenseKey() { throw new COMException("No licence can be had here", NoLicense); }
		public void RequestTrialLicenseKeyEmail(out string licenseKey, string email) { throw new COMException("No licence can be had here", NoLicense); }
		public void DeactivateLicense(string licenseKey) { throw new COMException("No license", NoLicense); }
		public void GetXValue(int valueID, ref string value) { value = ""; }
	}

	/// <summary>ANPR engine stand-in: keeps its settings; every read refuses for want of a licence.</summary>
	public class ANPREngineStandIn : ANPREngine, IConnectionPointContainer
	{
		readonly DVRClientKitModule.ConnectionPointStandIn _events;

		public ANPREngineStandIn()
		{
			_events = new DVRClientKitModule.ConnectionPointStandIn(this, typeof(_IANPREngineEvents).GUID);
		}

		/// <summary>
		/// Throws, where a COM object implementing IConnectionPointContainer would enumerate its
		/// connection points; in this stub only FindConnectionPoint answers.
		/// </summary>
		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }

		/// <summary>The engine's one event source, _IANPREngineEvents (FrameProcessingCompleted).</summary>
		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			if (riid != typeof(_IANPREngineEvents).GUID) throw new COMException("No such connection point", unchecked((int)0x80040200));
			ppCP = _events;
		}

		readonly LicManagerStandIn _licenseManager = new LicManagerStandIn();
		readonly PlateList _plates = new PlateList();
		string _countryCode = "";
		readonly Dictionary<string, string> _xOptions = new Dictionary<string, string>();

		public int Fps { get; set; }
		public int PlatePresenceTime { get; set; }
		public ImageContrastLevelEnum ContrastLevel { get; set; }
		public bool HistogramEqualization { get; set; }
		public int MaxCharHeight { get; set; }
		public int MinCharHeight { get; set; }
		public int MotionDetectionTriggering { get; set; }
		public PlateColorSchemaEnum PlateColorSchema { get; set; }
		public PreciseModeEnum PreciseMode { get; set; }
		public int RotateAngle { get; set; }
		public int DeviationAngle { get; set; }
		public int RecognitionTime { get; private set; }
		public PlateCollection Plates { get { return _plates; } }
		public LicManager LicenseManager { get { return _licenseManager; } }

		public void Init(bool bVideo) { _plates.Clear(); }
		public void Reset() { _plates.Clear(); }
		public void SetCountryCode(string countryCode) { _countryCode = countryCode ?? ""; }
		public void GetCountryCode(out string countryCodes) { countryCodes = _countryCode; }
		public void SetXOption(string optionName, string value) { _xOptions[optionName] = value; }
		/// <summary>
		/// The scan rectangle is dropped here, as are the masks below, where the real engine uses
		/// them to limit where it looks for plates.
		/// </summary>
		public void SetScanRectangle(int left, int top, int right, int bottom) { }
		/// <summary>
		/// Gives the same fixed text whatever happened, where the real engine reports its actual
		/// last error.
		/// </summary>
		public void GetLastErrorText(ref string errorText) { errorText = "No license"; }

		void Refuse()
		{
			_plates.Clear();
			throw new COMException("DTK ANPR engine: no license", LicManagerStandIn.NoLicense);
		}

		public void ReadFromFile(string fileName, long customData) { Refuse(); }
		public void ReadFromBitmap(long hBmp, long customData) { Refuse(); }
		public void ReadFromDIB(long hDIB, long customData) { Refuse(); }
		public void ReadFromMemFile(object fileData, int dataLen, long customData) { Refuse(); }
		public void ReadFromBuffer(long pBuffer, int width, int height, int stride, int bpp, long customData) { Refuse(); }
		public void ReadFromBuffer2(long pBuffer, int width, int height, int stride, int bpp, ImageBufferFormatEnum bufferFormat, long customData) { Refuse(); }
		public void ReadFromFile32(string fileName, int customData) { Refuse(); }
		public void ReadFromBitmap32(int hBmp, int customData) { Refuse(); }
		public void ReadFromBuffer32(int pBuffer, int width, int height, int stride, int bpp, int customData) { Refuse(); }
		public void ReadFromDIB32(int hDIB, int customData) { Refuse(); }
		public void ReadFromMemFile32(object fileData, int dataLen, int customData) { Refuse(); }
		public void SetMaskFromFile(string imageFileName) { }
		public void SetMaskFromBitmap(long hBitmap) { }
		public void SetMaskFromBuffer(long pBuffer, int width, int height, int stride, int bpp) { }
		public void SetMaskFromBitmap32(int hBitmap) { }
		public void SetMaskFromBuffer32(int pBuffer, int width, int height, int stride, int bpp) { }

		class PlateList : List<Plate>, PlateCollection { }
	}
}
