/*
 * Wraps the DTKANPR native recognition engine and its license manager. Engines are created through
 * a P/Invoke into DTKANPR.dll, with a fallback that loads the DLL from the common program files
 * folder, and are released as COM objects. The first engine created supplies the license manager
 * kept in a static field. Every license method first makes sure that manager exists, creating and
 * releasing a throwaway engine if it does not. ConvertIfEngineException turns engine COM errors
 * into RecognitionEngineException with user-facing messages.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using DTKANPRLib;
namespace DORTENOR.DVRLPR
{
    internal static class RecognitionEngineHelpers
    {
        public const string RequiredRecognitionEngineVersion = "2.0.168";

        /// <summary>
        /// Shared by all license methods; assigned once, from the first engine created, and never
        /// cleared.
        /// </summary>
        static LicManager _licenseManager;

        [DllImport("DTKANPR.dll", CharSet = CharSet.Unicode)]
        static extern int CreateANPREngine(ref ANPREngine engine);

        /// <summary>
        /// Returns the module handle as an int, 0 on failure.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern int LoadLibrary(string fileName);



        /// <summary>
        /// The manager is set as a side effect of CreateRecognitionEngine, so the engine itself is
        /// released at once and only the manager reference is kept.
        /// </summary>
        static void CreateLicenseManagerIfNecessary()
        {
            if (_licenseManager != null)
                return;

            var engine = CreateRecognitionEngine();
            ReleaseRecognitionEngine(ref engine);
        }

        /// <summary>
        /// Проверка валидной и активной лицензии
        /// </summary>
        public static bool IsLicenseOk()
        {
            CreateLicenseManagerIfNecessary();

            Log.Trace(null, String.Format("LicManager: IsLicensed={0}, GetRuntimeLicenseExpDate={1}", _licenseManager.IsLicensed, _licenseManager.GetRuntimeLicenseExpDate().ToString("dd.MM.yyyy HH:mm:ss.fff")));

            var licenseExpireDate = GetLicenseExpireDate();

            // Licensed, or an expiry date still later than the local clock, counts as OK.
            return _licenseManager.IsLicensed || licenseExpireDate > DateTime.Now;
        }

        public static bool IsTrialLicense(DateTime expireDate)
        {
            CreateLicenseManagerIfNecessary();
            // Only expiry years 2010 through 2098 count as trial, so a date in 2099 or later, or a
            // default DateTime, is not trial.
            return expireDate.Year < 2099 && expireDate.Year >= 2010;
        }

        public static DateTime GetLicenseExpireDate()
        {
            CreateLicenseManagerIfNecessary();
            return _licenseManager.GetRuntimeLicenseExpDate();

        }

        public static string GetLicenseTypeName()
        {
            CreateLicenseManagerIfNecessary();

            // Known bits are named and cleared, and any bits left over are appended in hex.
            // Example 0x45 (1+4+64) gives "developer,unlimited cameras": the 4 branch also clears
            // 64, so "2 cameras" is skipped. Example 0x48 gives "2 cameras,0x8".
            var licenseType = (int)_licenseManager.LicenseType;
            var str = "";
            if ((licenseType & 1) != 0) { str += "developer,"; licenseType &= ~1; }
            if ((licenseType & 4) != 0) { str += "unlimited cameras,"; licenseType &= ~4; licenseType &= ~64; }
            if ((licenseType & 64) != 0) { str += "2 cameras,"; licenseType &= ~64; }

            if (licenseType != 0) str += "0x" + licenseType.ToString("X");

            // Only a trailing comma is trimmed, which happens when no unknown bits remain.
            return str.TrimEnd(',');
        }

        public static string ActivateLicenseOnline(string licenseKey)
        {
            CreateLicenseManagerIfNecessary();
            string sActivationAnswer = null;

            _licenseManager.ActivateLicenseOnline(licenseKey, ref sActivationAnswer);
            return sActivationAnswer;
        }

        public static string RequestTrialLicenseKey()
        {
            CreateLicenseManagerIfNecessary();
            var licKey = _licenseManager.RequestTrialLicenseKey();

            Log.Debug(null, "Trial LicenseKey requested");
            return licKey;
        }

        public static string GetInstallCode()
        {
            CreateLicenseManagerIfNecessary();
            string sActivationLink = null;
            const string ourLicenseKey = "<LICENSE_KEY>";
            _licenseManager.GetActivationLink(ourLicenseKey, ref sActivationLink);
            // The install code is the text after "install_code=" in the activation link; null is
            // returned if the marker is absent.
            int i = sActivationLink.IndexOf("install_code=");
            if (i < 0)
                return null;

            var installCode = sActivationLink.Substring(i + "install_code=".Length);
            // Stops at the first character that is not 0-9 or uppercase A-F, so "3FA9&x=1" yields
            // "3FA9" with a warning at index 4, and lowercase hex also truncates.
            for (i = 0; i < installCode.Length; ++i)
                if ('0' <= installCode[i] && installCode[i] <= '9' || 'A' <= installCode[i] && installCode[i] <= 'F')
                    continue;
                else
                {
                    Log.Warning(null, "InstallCode contains bad char at " + i);
                    installCode = installCode.Substring(0, i);
                    break;
                }

            Log.Debug(null, "InstallCode: " + installCode);
            return installCode;
        }

        public static void ActivateLicenseOffline(string licenseKey, string activationCode)
        {
            CreateLicenseManagerIfNecessary();
            string sActivationLink = null;

            // The returned link is discarded; this call only precedes setting the activation code.
            _licenseManager.GetActivationLink(licenseKey, ref sActivationLink);
            _licenseManager.SetActivationCode(activationCode);
        }

        public static void DeactivateCurrentLicense()
        {
            CreateLicenseManagerIfNecessary();
            _licenseManager.DeactivateLicense(GetCurrentLicenseKey());
        }

        public static string GetCurrentLicenseKey()
        {
            CreateLicenseManagerIfNecessary();
            string licenseKey = "";
            _licenseManager.GetXValue(16, ref licenseKey);
            return licenseKey;
        }

        private static void TryCreateFileNextToDTK(string dtk_path)
        {
            // Deletes any existing DTK_test.file in the DLL's folder and creates a new one;
            // failures are logged, not rethrown.
            var newFileInDtkFolder = Path.Combine(Path.GetDirectoryName(dtk_path), "DTK_test.file");
            try
            {
                if (File.Exists(newFileInDtkFolder))
                    File.Delete(newFileInDtkFolder);
                File.Create(newFileInDtkFolder);
            }
            catch (Exception ex)
            {
                Log.Error(null, ex);
                LocalHelpers._g.Log(ELogVerb.ltBad, "Could not create file '{0}'", newFileInDtkFolder);
            }
        }
        
        public static ANPREngine CreateRecognitionEngine()
        {
            ANPREngine engine = null;
            try
            {
                // A nonzero return from the native factory is reported as the resource creation
                // error.
                if (CreateANPREngine(ref engine) != 0)
                    throw new Exception(Properties.Resources.AnprEngineCreateError);
            }
            catch (DllNotFoundException) when (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // The native engine exists for Windows only; elsewhere the type library's
                // stand-in engine is created.
                engine = new ANPREngine();
            }
            catch (DllNotFoundException)
            {

                // On Windows the DLL is loaded by full path; the retried P/Invoke then resolves to
                // the module already loaded under the same file name.
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), "DTK\\DTKANPR.dll");
                int res = LoadLibrary(path);
                if (res == 0)
                    throw new Exception(Properties.Resources.AnprEngineCreateError);
                if (CreateANPREngine(ref engine) != 0)
                    throw new Exception(Properties.Resources.AnprEngineCreateError);
            }

            // License keys are added only to the first engine's manager; later engines reuse it
            // unchanged.
            if (_licenseManager == null)
            {
                _licenseManager = engine.LicenseManager;
                _licenseManager.AddLicenseKey("<LICENSE_KEY_1>");
                _licenseManager.AddLicenseKey("<LICENSE_KEY_2>");
                _licenseManager.AddLicenseKey("<LICENSE_KEY_3>");
            }
            return engine;
        }

        public static void ReleaseRecognitionEngine(ref ANPREngine engine)
        {
            // The caller's reference is set to null so the released COM object cannot be used
            // again.
            if (engine == null) throw new ArgumentNullException();
            MiscFuncs.FinalReleaseComObject(engine);
            engine = null;
        }

        public static Exception ConvertIfEngineException(Exception ex)
        {
            // Non-COM exceptions, and COM errors matching no rule below, come back unchanged.
            if (ex is COMException)
            {
                uint hr = unchecked((uint)(ex as COMException).ErrorCode);
                // The negated HRESULT: an ErrorCode of -12029 gives 12029, which the range check
                // below reports as an internet connection error.
                int win32err = -(ex as COMException).ErrorCode;
                switch (hr)
                {
                    case 0x80007101:
                        return new RecognitionEngineException(ex.Message, Properties.Resources.Error_InvalidLicense);

                    case 0x80007105:
                        return new RecognitionEngineException(ex.Message, ex.Message);

                    case 0x80007109:
                        return new RecognitionEngineException(ex.Message, Properties.Resources.Error_LicenseLimitExceed);

                    case 0x80007106:
                        // When the license itself checks out, the message adds that the PC clock
                        // may be wrong.
                        return new RecognitionEngineException(
                            ex.Message + (IsLicenseOk() ? ". Seems current PC time is invalid." : ""),
                            Properties.Resources.Error_NoLicense + (IsLicenseOk() ? ". " + Properties.Resources.Error_SeemsInvalidCurrentPcTime : ""));
                }

                if (12001 <= win32err && win32err <= 12156)
                    return new RecognitionEngineException(String.Format("Internet connection error ({0})", win32err),
                        String.Format(Properties.Resources.Error_InternetConnectionProblem, win32err));

                // Any other COM message mentioning "dtk" in any case becomes a generic engine
                // error showing the HRESULT in hex.
                if (ex.Message.ToLowerInvariant().Contains("dtk"))
                    return new RecognitionEngineException(ex.Message, String.Format("Engine error - 0x{0:X}", hr));
            }

            return ex;
        }
    }
}
