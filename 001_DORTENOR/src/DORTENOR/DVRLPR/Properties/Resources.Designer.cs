namespace DORTENOR.DVRLPR.Properties {
    using System;
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.п.
    /// </summary>
    // Этот класс был автоматически создан при помощи StronglyTypedResourceBuilder
    // классом посредством таких средств, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DORTENOR.DVRLPR.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на About {0}.
        /// </summary>
        internal static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Activation Error: Serial number not found.
        /// </summary>
        internal static string ActivationError {
            get {
                return ResourceManager.GetString("ActivationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Failed to initialize instance of Main Recognition engine (OCR-Recognition Engine).
        /// </summary>
        internal static string AnprEngineCreateError {
            get {
                return ResourceManager.GetString("AnprEngineCreateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Camera {
            get {
                object obj = ResourceManager.GetObject("Camera", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Remove all cameras?.
        /// </summary>
        internal static string CameraAllRemoveConfirm {
            get {
                return ResourceManager.GetString("CameraAllRemoveConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CameraDisconnected {
            get {
                object obj = ResourceManager.GetObject("CameraDisconnected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на found: brightness={1}, contrast={2}, saturation={3}.
        /// </summary>
        internal static string CameraPropertiesFound {
            get {
                return ResourceManager.GetString("CameraPropertiesFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на was not found.
        /// </summary>
        internal static string CameraPropertiesNotFound {
            get {
                return ResourceManager.GetString("CameraPropertiesNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0}: {1}.
        /// </summary>
        internal static string CameraPropertiesTest {
            get {
                return ResourceManager.GetString("CameraPropertiesTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Remove camera &apos;{0}&apos;?.
        /// </summary>
        internal static string CameraRemoveConfirm {
            get {
                return ResourceManager.GetString("CameraRemoveConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Camera.
        /// </summary>
        internal static string CameraString {
            get {
                return ResourceManager.GetString("CameraString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Database needs to be upgraded. New database will be created since upgrade isn&apos;t supported.
        /// </summary>
        internal static string CheckDBNeedUpgrade {
            get {
                return ResourceManager.GetString("CheckDBNeedUpgrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Database is either not a DVR database or connection parameters are incorrect. Launch database wizard to create a new database?.
        /// </summary>
        internal static string CheckDBNeedWizard {
            get {
                return ResourceManager.GetString("CheckDBNeedWizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на File &quot;{0}&quot; is not a database file!.
        /// </summary>
        internal static string CheckDBNotADatabase {
            get {
                return ResourceManager.GetString("CheckDBNotADatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на All.
        /// </summary>
        internal static string ColorSchemaAll {
            get {
                return ResourceManager.GetString("ColorSchemaAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Black-on-White.
        /// </summary>
        internal static string ColorSchemaBlackOnWhite {
            get {
                return ResourceManager.GetString("ColorSchemaBlackOnWhite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на White-on-Black.
        /// </summary>
        internal static string ColorSchemaWhiteOnBlack {
            get {
                return ResourceManager.GetString("ColorSchemaWhiteOnBlack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Excellent - strongest filtering.
        /// </summary>
        internal static string ConfidenceLevelExcellent {
            get {
                return ResourceManager.GetString("ConfidenceLevelExcellent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Fair - weakest filtering.
        /// </summary>
        internal static string ConfidenceLevelFair {
            get {
                return ResourceManager.GetString("ConfidenceLevelFair", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Good - strong filtering.
        /// </summary>
        internal static string ConfidenceLevelGood {
            get {
                return ResourceManager.GetString("ConfidenceLevelGood", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Moderate - medium filtering.
        /// </summary>
        internal static string ConfidenceLevelModerate {
            get {
                return ResourceManager.GetString("ConfidenceLevelModerate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Poor - NO filtering.
        /// </summary>
        internal static string ConfidenceLevelPoor {
            get {
                return ResourceManager.GetString("ConfidenceLevelPoor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Server reported error during configuration save:.
        /// </summary>
        internal static string ConfigSaveConfirm {
            get {
                return ResourceManager.GetString("ConfigSaveConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Close program with currently open viewer(s)?.
        /// </summary>
        internal static string ConfirmCloseProgram {
            get {
                return ResourceManager.GetString("ConfirmCloseProgram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на The number will no longer be associated with this computer.
        ///Are you sure to deactivate this DVR server?.
        /// </summary>
        internal static string ConfirmDeactivate {
            get {
                return ResourceManager.GetString("ConfirmDeactivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Recreate the DVR Database? All data will be lost!.
        /// </summary>
        internal static string ConfirmRecreateDatabase {
            get {
                return ResourceManager.GetString("ConfirmRecreateDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Restart program with currently open viewer(s)?.
        /// </summary>
        internal static string ConfirmRestartProgram {
            get {
                return ResourceManager.GetString("ConfirmRestartProgram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на High.
        /// </summary>
        internal static string ContrastLevelHigh {
            get {
                return ResourceManager.GetString("ContrastLevelHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Low.
        /// </summary>
        internal static string ContrastLevelLow {
            get {
                return ResourceManager.GetString("ContrastLevelLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Medium.
        /// </summary>
        internal static string ContrastLevelMedium {
            get {
                return ResourceManager.GetString("ContrastLevelMedium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;SELECT, INSERT, UPDATE, and DELETE&quot; test SUCCEEDED!.
        /// </summary>
        internal static string DBTestSucceeded {
            get {
                return ResourceManager.GetString("DBTestSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Maximum frames-per-second that camera will deliver to the server..
        /// </summary>
        internal static string DescriptionCameraFpsLimit {
            get {
                return ResourceManager.GetString("DescriptionCameraFpsLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Contrast level of images from the camera..
        /// </summary>
        internal static string DescriptionContrastLevel {
            get {
                return ResourceManager.GetString("DescriptionContrastLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Expected country code in license numbers, for example: USAv for USA vehicles, GBv for United Kingdom vehicles, etc..
        /// </summary>
        internal static string DescriptionCountryCode {
            get {
                return ResourceManager.GetString("DescriptionCountryCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на If direction reported by the car detector is different, license plate will be ignored..
        /// </summary>
        internal static string DescriptionCountryCodeAsFilter {
            get {
                return ResourceManager.GetString("DescriptionCountryCodeAsFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Should be YES if video image from the camera is interlaced. This is not a common case..
        /// </summary>
        internal static string DescriptionDeinterlace {
            get {
                return ResourceManager.GetString("DescriptionDeinterlace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на For  vehicles with the front license plate location, movement direction angle should be 180f. For  vehicles with the rear license plate location, movement direction angle should be 0f..
        /// </summary>
        internal static string DescriptionDeviationAngle {
            get {
                return ResourceManager.GetString("DescriptionDeviationAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Expected/desired movement direction of vehicles, overwrites program wide setting..
        /// </summary>
        internal static string DescriptionDirection {
            get {
                return ResourceManager.GetString("DescriptionDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Maximum length of plate sighting  (vehicle progress through camera field of view) for recognition to be attempted..
        /// </summary>
        internal static string DescriptionDuration {
            get {
                return ResourceManager.GetString("DescriptionDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Number of frames captured by recognition engine after being triggered..
        /// </summary>
        internal static string DescriptionFrameSize {
            get {
                return ResourceManager.GetString("DescriptionFrameSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Activate/de-activate histogram equalization (increase in contrast). Good for poor quality images..
        /// </summary>
        internal static string DescriptionHistogramEqualization {
            get {
                return ResourceManager.GetString("DescriptionHistogramEqualization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Bitmap image use to mask out parts of camera field of view, where recognition should NOT be attempted. This should be 32-bit not colour-indexed image of the same size as a camera field of view. Recognition is masked out, when pixel colour is black. Image becomes transparent when mask is removed..
        /// </summary>
        internal static string DescriptionMaskBitmap {
            get {
                return ResourceManager.GetString("DescriptionMaskBitmap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Maximum character height expected in license plates from the given country code..
        /// </summary>
        internal static string DescriptionMaxCharHeight {
            get {
                return ResourceManager.GetString("DescriptionMaxCharHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Minimum character height expected in license plates from the given country code..
        /// </summary>
        internal static string DescriptionMinCharHeight {
            get {
                return ResourceManager.GetString("DescriptionMinCharHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на StrongFilter to ModFilter StrongFilter Only StrongFilter..
        /// </summary>
        internal static string DescriptionMinConfidenceLevel {
            get {
                return ResourceManager.GetString("DescriptionMinConfidenceLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на In addition to external car detection options (car detector server, or external program), optionally activate and configure motion detection..
        /// </summary>
        internal static string DescriptionMotionDetectionTriggering {
            get {
                return ResourceManager.GetString("DescriptionMotionDetectionTriggering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Desired colour schema of the license plate (vehicle background and symbol colour for the plate).
        ///Specifying colour schema will improve OCR quality and filtering of the false positives..
        /// </summary>
        internal static string DescriptionPlateColorSchema {
            get {
                return ResourceManager.GetString("DescriptionPlateColorSchema", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Reject as false positive any license plate detector/sampled in period than is less than specified period..
        /// </summary>
        internal static string DescriptionPlatePresenceTime {
            get {
                return ResourceManager.GetString("DescriptionPlatePresenceTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Prioritize speed over accuracy. Mode 1 attempts to identify every frame, Mode 3 attemps to identify as few frames as possible: some sighntings of the same vehicle (identical license plate) can be lost..
        /// </summary>
        internal static string DescriptionPreciseMode {
            get {
                return ResourceManager.GetString("DescriptionPreciseMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Set to YES (default) if server should reapply results filtering after database retrieval..
        /// </summary>
        internal static string DescriptionReFilter {
            get {
                return ResourceManager.GetString("DescriptionReFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на If camera images should be rotated by an arbitrary angle (when mounting defects need to be corrected), default is 0..
        /// </summary>
        internal static string DescriptionRotateAngle {
            get {
                return ResourceManager.GetString("DescriptionRotateAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Default setting of whether video images from this camera should be saved inside archives on hard drives..
        /// </summary>
        internal static string DescriptionSaveImage {
            get {
                return ResourceManager.GetString("DescriptionSaveImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ROI (Rectangle of Interest) can be set by the user to crop a camera image down to the area that needs to be scanned..
        /// </summary>
        internal static string DescriptionScanRectangle {
            get {
                return ResourceManager.GetString("DescriptionScanRectangle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Various Recognition engine options, see manual for description..
        /// </summary>
        internal static string DescriptionXOptions {
            get {
                return ResourceManager.GetString("DescriptionXOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Remove disk &apos;{0}&apos;?.
        /// </summary>
        internal static string DiskRemoveConfirm {
            get {
                return ResourceManager.GetString("DiskRemoveConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Frames Per Second limit.
        /// </summary>
        internal static string DisplayNameCameraFpsLimit {
            get {
                return ResourceManager.GetString("DisplayNameCameraFpsLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Camera.
        /// </summary>
        internal static string DisplayNameCameraTitle {
            get {
                return ResourceManager.GetString("DisplayNameCameraTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Contrast level.
        /// </summary>
        internal static string DisplayNameContrastLevel {
            get {
                return ResourceManager.GetString("DisplayNameContrastLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Country code.
        /// </summary>
        internal static string DisplayNameCountryCode {
            get {
                return ResourceManager.GetString("DisplayNameCountryCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Use Country Code as filter.
        /// </summary>
        internal static string DisplayNameCountryCodeAsFilter {
            get {
                return ResourceManager.GetString("DisplayNameCountryCodeAsFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Deinterlace.
        /// </summary>
        internal static string DisplayNameDeinterlace {
            get {
                return ResourceManager.GetString("DisplayNameDeinterlace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Deviation angle.
        /// </summary>
        internal static string DisplayNameDeviationAngle {
            get {
                return ResourceManager.GetString("DisplayNameDeviationAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Frame buffer size.
        /// </summary>
        internal static string DisplayNameFrameSize {
            get {
                return ResourceManager.GetString("DisplayNameFrameSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Histogram equalization.
        /// </summary>
        internal static string DisplayNameHistogramEqualization {
            get {
                return ResourceManager.GetString("DisplayNameHistogramEqualization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mask bitmap.
        /// </summary>
        internal static string DisplayNameMaskBitmap {
            get {
                return ResourceManager.GetString("DisplayNameMaskBitmap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Maximum character height.
        /// </summary>
        internal static string DisplayNameMaxCharHeight {
            get {
                return ResourceManager.GetString("DisplayNameMaxCharHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Minumum character height.
        /// </summary>
        internal static string DisplayNameMinCharHeight {
            get {
                return ResourceManager.GetString("DisplayNameMinCharHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Minumum confidence level.
        /// </summary>
        internal static string DisplayNameMinConfidenceLevel {
            get {
                return ResourceManager.GetString("DisplayNameMinConfidenceLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Motion Detection.
        /// </summary>
        internal static string DisplayNameMotionDetectionTriggering {
            get {
                return ResourceManager.GetString("DisplayNameMotionDetectionTriggering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Plate colour schema.
        /// </summary>
        internal static string DisplayNamePlateColorSchema {
            get {
                return ResourceManager.GetString("DisplayNamePlateColorSchema", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Plate presence time.
        /// </summary>
        internal static string DisplayNamePlatePresenceTime {
            get {
                return ResourceManager.GetString("DisplayNamePlatePresenceTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Precise mode.
        /// </summary>
        internal static string DisplayNamePreciseMode {
            get {
                return ResourceManager.GetString("DisplayNamePreciseMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку отображаемого имени для включения распознавания.
        /// </summary>
        internal static string DisplayNameRecognitionEnabled {
            get {
                return ResourceManager.GetString("DisplayNameRecognitionEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Rotate angle.
        /// </summary>
        internal static string DisplayNameRotateAngle {
            get {
                return ResourceManager.GetString("DisplayNameRotateAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Save Image.
        /// </summary>
        internal static string DisplayNameSaveImage {
            get {
                return ResourceManager.GetString("DisplayNameSaveImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Scan rectangle.
        /// </summary>
        internal static string DisplayNameScanRectangle {
            get {
                return ResourceManager.GetString("DisplayNameScanRectangle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на d.
        /// </summary>
        internal static string Duration_days {
            get {
                return ResourceManager.GetString("Duration_days", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на h.
        /// </summary>
        internal static string Duration_hours {
            get {
                return ResourceManager.GetString("Duration_hours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на m.
        /// </summary>
        internal static string Duration_minutes {
            get {
                return ResourceManager.GetString("Duration_minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на s.
        /// </summary>
        internal static string Duration_seconds {
            get {
                return ResourceManager.GetString("Duration_seconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Client configuration not found. Use LPR Server Manager to generate client configuration based on server database, and place the resulting .dvrc file in the client folder..
        /// </summary>
        internal static string DVRClientConfigurationNotFound {
            get {
                return ResourceManager.GetString("DVRClientConfigurationNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Bad database version.
        /// </summary>
        internal static string Error_BadDatabaseVersion {
            get {
                return ResourceManager.GetString("Error_BadDatabaseVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Can&apos;t connect to server..
        /// </summary>
        internal static string Error_CantConnectToServer {
            get {
                return ResourceManager.GetString("Error_CantConnectToServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error connecting to external event source.
        /// </summary>
        internal static string Error_CouldNotConnectExternalEventSource {
            get {
                return ResourceManager.GetString("Error_CouldNotConnectExternalEventSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error setting GUID for external event source.
        /// </summary>
        internal static string Error_CouldNotSetExternalEventSourceGuid {
            get {
                return ResourceManager.GetString("Error_CouldNotSetExternalEventSourceGuid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error setting title for external event source.
        /// </summary>
        internal static string Error_CouldNotSetExternalEventSourceTitle {
            get {
                return ResourceManager.GetString("Error_CouldNotSetExternalEventSourceTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Database is for another application.
        /// </summary>
        internal static string Error_DatabaseIsForAnotherApp {
            get {
                return ResourceManager.GetString("Error_DatabaseIsForAnotherApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Database version is newer than client. Please upgrade client software.
        /// </summary>
        internal static string Error_DatabaseVersionIsNewer {
            get {
                return ResourceManager.GetString("Error_DatabaseVersionIsNewer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Internet or server connection problem, try again later..
        /// </summary>
        internal static string Error_InternetConnectionProblem {
            get {
                return ResourceManager.GetString("Error_InternetConnectionProblem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid license key.
        /// </summary>
        internal static string Error_InvalidLicense {
            get {
                return ResourceManager.GetString("Error_InvalidLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid port number..
        /// </summary>
        internal static string Error_InvalidPort {
            get {
                return ResourceManager.GetString("Error_InvalidPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid IP address..
        /// </summary>
        internal static string Error_IpAddressMissing {
            get {
                return ResourceManager.GetString("Error_IpAddressMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License limit exceeded.
        /// </summary>
        internal static string Error_LicenseLimitExceed {
            get {
                return ResourceManager.GetString("Error_LicenseLimitExceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на No license key.
        /// </summary>
        internal static string Error_NoLicense {
            get {
                return ResourceManager.GetString("Error_NoLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Current PC time seems to be invalid..
        /// </summary>
        internal static string Error_SeemsInvalidCurrentPcTime {
            get {
                return ResourceManager.GetString("Error_SeemsInvalidCurrentPcTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error.
        /// </summary>
        internal static string ErrorStr {
            get {
                return ResourceManager.GetString("ErrorStr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Events {
            get {
                object obj = ResourceManager.GetObject("Events", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Events24 {
            get {
                object obj = ResourceManager.GetObject("Events24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на File {0} not found..
        /// </summary>
        internal static string ExternalProgramNotFound {
            get {
                return ResourceManager.GetString("ExternalProgramNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FileOpen {
            get {
                object obj = ResourceManager.GetObject("FileOpen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FileSave {
            get {
                object obj = ResourceManager.GetObject("FileSave", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на (all).
        /// </summary>
        internal static string FilterServerCameraAll {
            get {
                return ResourceManager.GetString("FilterServerCameraAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Import from...
        /// </summary>
        internal static string ImportFrom {
            get {
                return ResourceManager.GetString("ImportFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на N.
        /// </summary>
        internal static string Investigation_ExportAll_IndexColumnName {
            get {
                return ResourceManager.GetString("Investigation_ExportAll_IndexColumnName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Investigative report.
        /// </summary>
        internal static string Investigation_ExportAll_Report {
            get {
                return ResourceManager.GetString("Investigation_ExportAll_Report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0}. {1} {2},{3},{4},{5},{6}&lt;br&gt;
        ///&lt;img src=&quot;images/{7}&quot;&gt;
        ///&lt;br&gt;.
        /// </summary>
        internal static string Investigation_ExportAllHtml_Image {
            get {
                return ResourceManager.GetString("Investigation_ExportAllHtml_Image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0}. {1} {2},{3},{4},{5},{6}&lt;br&gt;.
        /// </summary>
        internal static string Investigation_ExportAllHtml_NoImage {
            get {
                return ResourceManager.GetString("Investigation_ExportAllHtml_NoImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Investigation archive timestamps are out of range..
        /// </summary>
        internal static string InvestigationForm_Error_ArchiveTimeIsOut {
            get {
                return ResourceManager.GetString("InvestigationForm_Error_ArchiveTimeIsOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Layout1x1_24 {
            get {
                object obj = ResourceManager.GetObject("Layout1x1_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Layout2x2_24 {
            get {
                object obj = ResourceManager.GetObject("Layout2x2_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Layout3x3_24 {
            get {
                object obj = ResourceManager.GetObject("Layout3x3_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap LicenseplateHistoryInvestigation {
            get {
                object obj = ResourceManager.GetObject("LicenseplateHistoryInvestigation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap LicenseplateHistoryPane {
            get {
                object obj = ResourceManager.GetObject("LicenseplateHistoryPane", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon, похожий на System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon LPRFull {
            get {
                object obj = ResourceManager.GetObject("LPRFull", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Connect....
        /// </summary>
        internal static string MenuConnect {
            get {
                return ResourceManager.GetString("MenuConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Cancel connecting....
        /// </summary>
        internal static string MenuConnecting {
            get {
                return ResourceManager.GetString("MenuConnecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Disconnect.
        /// </summary>
        internal static string MenuDisconnect {
            get {
                return ResourceManager.GetString("MenuDisconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Application error.
        /// </summary>
        internal static string MsgCaptionApplicationError {
            get {
                return ResourceManager.GetString("MsgCaptionApplicationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Checking database version....
        /// </summary>
        internal static string MsgCaptionCheckDBVersion {
            get {
                return ResourceManager.GetString("MsgCaptionCheckDBVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Can&apos;t connect to database. Database check failed..
        /// </summary>
        internal static string MsgCaptionCheckDBVersionFailed {
            get {
                return ResourceManager.GetString("MsgCaptionCheckDBVersionFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Real time COM initialization error.
        /// </summary>
        internal static string MsgCaptionCOMrealError {
            get {
                return ResourceManager.GetString("MsgCaptionCOMrealError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Confirmation.
        /// </summary>
        internal static string MsgCaptionConfirmation {
            get {
                return ResourceManager.GetString("MsgCaptionConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Configuration load error.
        /// </summary>
        internal static string MsgCaptionConfLoadError {
            get {
                return ResourceManager.GetString("MsgCaptionConfLoadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Configuration save error.
        /// </summary>
        internal static string MsgCaptionConfSaveError {
            get {
                return ResourceManager.GetString("MsgCaptionConfSaveError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Database error.
        /// </summary>
        internal static string MsgCaptionDatabaseError {
            get {
                return ResourceManager.GetString("MsgCaptionDatabaseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Engine error.
        /// </summary>
        internal static string MsgCaptionEngineError {
            get {
                return ResourceManager.GetString("MsgCaptionEngineError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Connect error.
        /// </summary>
        internal static string MsgCaptionServerConError {
            get {
                return ResourceManager.GetString("MsgCaptionServerConError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Disconnect error.
        /// </summary>
        internal static string MsgCaptionServerDiscError {
            get {
                return ResourceManager.GetString("MsgCaptionServerDiscError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Warning.
        /// </summary>
        internal static string MsgCaptionWarning {
            get {
                return ResourceManager.GetString("MsgCaptionWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Next {
            get {
                object obj = ResourceManager.GetObject("Next", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Can&apos;t retrieve avi file..
        /// </summary>
        internal static string NoArchiveStream {
            get {
                return ResourceManager.GetString("NoArchiveStream", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на No more disks left in DVR Server archive configuration.
        /// </summary>
        internal static string NoMoreDisks {
            get {
                return ResourceManager.GetString("NoMoreDisks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Currently selected types of server do not provide configurations that can be imported.
        /// </summary>
        internal static string NoServersToImport {
            get {
                return ResourceManager.GetString("NoServersToImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Pause {
            get {
                object obj = ResourceManager.GetObject("Pause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Play {
            get {
                object obj = ResourceManager.GetObject("Play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mode 1 (normal).
        /// </summary>
        internal static string PreciseMode1 {
            get {
                return ResourceManager.GetString("PreciseMode1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mode 2 (plate snap).
        /// </summary>
        internal static string PreciseMode2 {
            get {
                return ResourceManager.GetString("PreciseMode2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mode 3 (advanced).
        /// </summary>
        internal static string PreciseMode3 {
            get {
                return ResourceManager.GetString("PreciseMode3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Night.
        /// </summary>
        internal static string PreciseModeNight {
            get {
                return ResourceManager.GetString("PreciseModeNight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Normal.
        /// </summary>
        internal static string PreciseModeNormal {
            get {
                return ResourceManager.GetString("PreciseModeNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Previous {
            get {
                object obj = ResourceManager.GetObject("Previous", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Recognition test.
        /// </summary>
        internal static string RecognitionTest {
            get {
                return ResourceManager.GetString("RecognitionTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Recognition time: {0}.
        /// </summary>
        internal static string RecognitionTime {
            get {
                return ResourceManager.GetString("RecognitionTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RecordingEnabled {
            get {
                object obj = ResourceManager.GetObject("RecordingEnabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ScreenWatermark {
            get {
                object obj = ResourceManager.GetObject("ScreenWatermark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Server.
        /// </summary>
        internal static string Server {
            get {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Remove all servers?.
        /// </summary>
        internal static string ServerAllRemoveConfirm {
            get {
                return ResourceManager.GetString("ServerAllRemoveConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ServerConnected {
            get {
                object obj = ResourceManager.GetObject("ServerConnected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ServerConnecting {
            get {
                object obj = ResourceManager.GetObject("ServerConnecting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ServerDisconnected {
            get {
                object obj = ResourceManager.GetObject("ServerDisconnected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Server with such name already exists.
        /// </summary>
        internal static string ServerExistsError {
            get {
                return ResourceManager.GetString("ServerExistsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Remove server &apos;{0}&apos;?.
        /// </summary>
        internal static string ServerRemoveConfirm {
            get {
                return ResourceManager.GetString("ServerRemoveConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Connected.
        /// </summary>
        internal static string ServerStateConnected {
            get {
                return ResourceManager.GetString("ServerStateConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Disconnected.
        /// </summary>
        internal static string ServerStateDisconnected {
            get {
                return ResourceManager.GetString("ServerStateDisconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Structure {
            get {
                object obj = ResourceManager.GetObject("Structure", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Structure24 {
            get {
                object obj = ResourceManager.GetObject("Structure24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку с HTML-страницей списка номеров для срабатывания.
        /// </summary>
        internal static string TriggerPlatesHtml {
            get {
                return ResourceManager.GetString("TriggerPlatesHtml", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Evaluate change(s) to connection string with Test button and try later..
        /// </summary>
        internal static string TriggerRefreshNeedConStr {
            get {
                return ResourceManager.GetString("TriggerRefreshNeedConStr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Select rows in the list of trigger rules before refreshing..
        /// </summary>
        internal static string TriggerRefreshNeedSelect {
            get {
                return ResourceManager.GetString("TriggerRefreshNeedSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Test connection succeeded. Found {0} plates..
        /// </summary>
        internal static string TriggerRefreshTestFound {
            get {
                return ResourceManager.GetString("TriggerRefreshTestFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Remove license plate “{0}” from triggering list?.
        /// </summary>
        internal static string TriggerRuleRemoveConfirm {
            get {
                return ResourceManager.GetString("TriggerRuleRemoveConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Rule with such number already exists.
        /// </summary>
        internal static string TriggerRuleWithSuchNumberAlreadyExists {
            get {
                return ResourceManager.GetString("TriggerRuleWithSuchNumberAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Version.
        /// </summary>
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Test.
        /// </summary>
        internal static string ViewArchiveTestButton {
            get {
                return ResourceManager.GetString("ViewArchiveTestButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Could not delete folder &apos;{0}&apos;. 
        ///{1}.
        /// </summary>
        internal static string Warning_CouldNotDeleteFolder {
            get {
                return ResourceManager.GetString("Warning_CouldNotDeleteFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WizardHeader01 {
            get {
                object obj = ResourceManager.GetObject("WizardHeader01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap, похожий на System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WizardWatermark01 {
            get {
                object obj = ResourceManager.GetObject("WizardWatermark01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
