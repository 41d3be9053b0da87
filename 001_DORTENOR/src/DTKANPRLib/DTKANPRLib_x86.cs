#pragma warning disable 1591

namespace DTKANPRLib
{
    /// <summary>
    /// TypeLibType 2 is TypeLibTypeFlags.FCanCreate, so `new ANPREngineClass()` is allowed and the
    /// runtime creates the COM object from the class Guid. ClassInterfaceType.None, the cast 0,
    /// means no class interface is generated, so calls go through the listed interfaces.
    /// ComSourceInterfaces names _IANPREngineEvents as the outgoing interface, which is how
    /// FrameProcessingCompleted reaches handlers attached through _IANPREngineEvents_Event.
    /// </summary>
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(_IANPREngineEvents))]
    [global::System.Runtime.InteropServices.GuidAttribute("E5B05BDF-0472-4235-9653-368A2E749FF3")]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class ANPREngineClass : IANPREngine, ANPREngine, _IANPREngineEvents_Event
    {
        /// <summary>
        /// The path is marshalled as a BSTR, and customData is a 64-bit value passed by value
        /// without being read on the managed side. It has the same long type as the customData
        /// argument of FrameProcessingCompleted. DispId 1 here must stay equal to
        /// IANPREngine.ReadFromFile's DispId, and the same pairing holds for every method below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, long customData);

        /// <summary>
        /// The bitmap handle is carried in a 64-bit long, so a caller holding an IntPtr passes
        /// handle.ToInt64(). ReadFromBitmap32 at DispId 36 takes the same kind of handle as an int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromBitmap(long hBmp, long customData);

        /// <summary>
        /// Same shape as ReadFromBitmap, but for a DIB handle. Its int twin is ReadFromDIB32 at
        /// DispId 38.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromDIB(long hDIB, long customData);

        /// <summary>
        /// UnmanagedType.Struct marshals fileData as a VARIANT, so a byte[] crosses as a SAFEARRAY
        /// wrapped in it. dataLen is a separate argument and nothing here derives it from the
        /// array, so a 20480-byte array is passed together with dataLen 20480 by the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromMemFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object fileData, int dataLen, long customData);

        /// <summary>
        /// The parameters are named as four edges rather than an origin and a size. A region at
        /// x=100, y=50 with width 400 and height 200 becomes left=100, top=50, right=500,
        /// bottom=250.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetScanRectangle(int left, int top, int right, int bottom);

        /// <summary>
        /// Takes the code as a BSTR. GetCountryCode at DispId 42 reads a value back through an out
        /// string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetCountryCode([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string countryCode);

        /// <summary>
        /// A C# bool on a COM interop method marshals by default as a VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Init(bool bVideo);

        /// <summary>
        /// `ref` makes the BSTR travel both ways, so C# requires errorText to be assigned before
        /// the call (string.Empty is enough), and the returned value replaces it. None of these
        /// methods uses PreserveSig, so a failing HRESULT surfaces as a .NET exception such as
        /// COMException, not as a return value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetLastErrorText([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string errorText);

        /// <summary>
        /// The pixel pointer travels as a long, next to the layout fields. For a packed 640x480
        /// image at 24 bpp, stride is 640*3 = 1920 bytes and the buffer spans 1920*480 = 921600
        /// bytes. The memory must stay pinned or unmanaged for the whole call, because only the
        /// address crosses.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromBuffer(long pBuffer, int width, int height, int stride, int bpp, long customData);

        /// <summary>
        /// The mask setters accept the same input forms as the Read methods (path, bitmap handle,
        /// raw buffer, plus int twins), but none of them takes customData.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMaskFromFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string imageFileName);

        /// <summary>
        /// The handle is carried in a long. SetMaskFromBitmap32 at DispId 40 takes it as an int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMaskFromBitmap(long hBitmap);

        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Reset();

        /// <summary>
        /// Both the option name and its value are BSTRs, so a numeric setting has to be formatted
        /// as text before the call, e.g. 5 as "5".
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetXOption([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string optionName, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string value);

        /// <summary>
        /// Adds bufferFormat, taken from ImageBufferFormatEnum, to the ReadFromBuffer parameter
        /// list. InAttribute on pBuffer only marks direction; the long itself is still passed by
        /// value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromBuffer2([global::System.Runtime.InteropServices.InAttribute()] long pBuffer, int width, int height, int stride, int bpp, DTKANPRLib.ImageBufferFormatEnum bufferFormat, long customData);

        /// <summary>
        /// Takes the same pointer, width, height, stride and bpp fields as ReadFromBuffer, with the
        /// same sizing arithmetic, but takes no customData.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMaskFromBuffer(long pBuffer, int width, int height, int stride, int bpp);

        /// <summary>
        /// The *32 methods, DispIds 35 to 41, repeat the handle- and pointer-taking calls with int
        /// in place of long for handles, pointers and customData. In a 64-bit process
        /// IntPtr.ToInt32() throws OverflowException for values beyond Int32 range, so the long
        /// versions are the ones that accept any IntPtr.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromFile32([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, int customData);

        /// <summary>
        /// An int handle and an int customData, which caps customData at 2147483647 where
        /// ReadFromBitmap accepts any long.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromBitmap32(int hBmp, int customData);

        /// <summary>
        /// Same layout arithmetic as ReadFromBuffer, but the pointer is an int, so the buffer
        /// address has to fit in 32 bits.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromBuffer32(int pBuffer, int width, int height, int stride, int bpp, int customData);

        /// <summary>
        /// The int twin of ReadFromDIB.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromDIB32(int hDIB, int customData);

        /// <summary>
        /// Differs from ReadFromMemFile only in the width of customData. fileData is still a
        /// VARIANT and dataLen is still supplied separately.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromMemFile32([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object fileData, int dataLen, int customData);

        /// <summary>
        /// The int twin of SetMaskFromBitmap.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(40)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMaskFromBitmap32(int hBitmap);

        /// <summary>
        /// The int twin of SetMaskFromBuffer. The pointer has to fit in 32 bits.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMaskFromBuffer32(int pBuffer, int width, int height, int stride, int bpp);

        /// <summary>
        /// `out` means the caller passes no initial value, and after the call the string holds
        /// whatever BSTR the server returned.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(42)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetCountryCode([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string countryCodes);

        // The engine's properties, reached through the ANPREngine interface.
        public virtual extern int Fps { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Each getter and setter is a separate InternalCall into the COM object, so every read is
        /// a cross-boundary call and nothing is cached on the managed side.
        /// </summary>
        public virtual extern int PlatePresenceTime { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Typed as ImageContrastLevelEnum, so values outside 0 to 3 can still be cast in and are
        /// passed as their raw number.
        /// </summary>
        public virtual extern ImageContrastLevelEnum ContrastLevel { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        public virtual extern bool HistogramEqualization { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// MaxCharHeight and MinCharHeight are independent setters, and nothing on this side keeps
        /// Min at or below Max.
        /// </summary>
        public virtual extern int MaxCharHeight { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        public virtual extern int MinCharHeight { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        public virtual extern int MotionDetectionTriggering { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Uses PlateColorSchemaEnum, where PCS_All (3) equals PCS_BlackOnWhite | PCS_WhiteOnBlack
        /// (1 | 2).
        /// </summary>
        public virtual extern PlateColorSchemaEnum PlateColorSchema { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Uses PreciseModeEnum, where the number 4 maps to PM_Mode3, not to a later night mode.
        /// </summary>
        public virtual extern PreciseModeEnum PreciseMode { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        public virtual extern int RotateAngle { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        public virtual extern int DeviationAngle { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// RecognitionTime has a getter only, so it is a value the server reports and cannot be set
        /// from here.
        /// </summary>
        public virtual extern int RecognitionTime { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Getter only. The returned PlateCollection is a COM object obtained on each read.
        /// </summary>
        public virtual extern PlateCollection Plates { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Getter only. It returns the LicManager interface that LicManagerClass also implements.
        /// </summary>
        public virtual extern LicManager LicenseManager { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// TypeLibType 4288 is FDispatchable | FNonExtensible | FDual (4096 + 128 + 64), so this is a
    /// dual interface that can be called through its vtable or through IDispatch. For vtable calls
    /// the member order here is the slot order, so inserting or reordering members makes calls land
    /// on the wrong native method.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("6792EB63-44F3-436D-AF22-790727FA15F6")]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(4288)]
    public interface IANPREngine
    {
        /// <summary>
        /// The DispIds in this interface skip several values (5 to 8, 10, 11, 13, and others). Each
        /// must equal the number the server publishes, so renumbering breaks late-bound calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void ReadFromFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, long customData);

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        void ReadFromBitmap(long hBmp, long customData);

        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        void ReadFromDIB(long hDIB, long customData);

        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        void ReadFromMemFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object fileData, int dataLen, long customData);

        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        void SetScanRectangle(int left, int top, int right, int bottom);

        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        void SetCountryCode([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string countryCode);

        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        void Init(bool bVideo);

        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        void GetLastErrorText([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string errorText);

        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        void ReadFromBuffer(long pBuffer, int width, int height, int stride, int bpp, long customData);

        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        void SetMaskFromFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string imageFileName);

        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        void SetMaskFromBitmap(long hBitmap);

        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        void Reset();

        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        void SetXOption([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string optionName, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string value);

        /// <summary>
        /// The only member with an enum parameter, declared with the same DispId (31) as
        /// ANPREngineClass.ReadFromBuffer2.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        void ReadFromBuffer2([global::System.Runtime.InteropServices.InAttribute()] long pBuffer, int width, int height, int stride, int bpp, DTKANPRLib.ImageBufferFormatEnum bufferFormat, long customData);

        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        void SetMaskFromBuffer(long pBuffer, int width, int height, int stride, int bpp);

        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        void ReadFromFile32([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, int customData);

        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        void ReadFromBitmap32(int hBmp, int customData);

        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        void ReadFromBuffer32(int pBuffer, int width, int height, int stride, int bpp, int customData);

        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        void ReadFromDIB32(int hDIB, int customData);

        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        void ReadFromMemFile32([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object fileData, int dataLen, int customData);

        [global::System.Runtime.InteropServices.DispIdAttribute(40)]
        void SetMaskFromBitmap32(int hBitmap);

        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        void SetMaskFromBuffer32(int pBuffer, int width, int height, int stride, int bpp);

        /// <summary>
        /// Last slot in vtable order. A new member added after it keeps the existing slots intact.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(42)]
        void GetCountryCode([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string countryCodes);
    }

    /// <summary>
    /// Also FCanCreate with no class interface, so a licence manager can be created directly with
    /// `new` as well as read from ANPREngineClass.LicenseManager.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("9C01C32C-16D2-4024-8A5F-77452571D2F3")]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class LicManagerClass : ILicManager, LicManager
    {
        /// <summary>
        /// Passes the key as a BSTR. A rejected key comes back as a failing HRESULT, which surfaces
        /// as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddLicenseKey([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string licenseKey);

        /// <summary>
        /// errorMessage is in/out, so it must be assigned before the call, and its value afterwards
        /// is what the server wrote.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ActivateLicenseOnline([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string licenseKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string errorMessage);

        /// <summary>
        /// The link is returned through a ref BSTR, so ActivationLink must hold a value, even an
        /// empty string, before the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetActivationLink([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string licenseKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ActivationLink);

        /// <summary>
        /// Passes the code as a BSTR. There is no out parameter, so success is only visible through
        /// the HRESULT or later through IsLicensed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetActivationCode([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ActivationCode);

        /// <summary>
        /// Passes devLicKey as a BSTR and returns nothing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDeveloperLicenseKey([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string devLicKey);

        /// <summary>
        /// The COM DATE result is converted by the interop layer to System.DateTime, in local time
        /// with no time-zone information attached.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::System.DateTime GetRuntimeLicenseExpDate();

        /// <summary>
        /// The only method here that returns a string directly. The return value is marshalled from
        /// a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string RequestTrialLicenseKey();

        /// <summary>
        /// The out key comes before the input email in the parameter order, so a call reads
        /// RequestTrialLicenseKeyEmail(out key, email).
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RequestTrialLicenseKeyEmail([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string licenseKey, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string email);

        /// <summary>
        /// Takes the key as its only argument and returns nothing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeactivateLicense([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string licenseKey);

        /// <summary>
        /// valueID selects the entry, and the result comes back in the ref string, which must be
        /// assigned first.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetXValue(int valueID, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string value);

        /// <summary>
        /// Getter only. Each read is a call into the COM object.
        /// </summary>
        public virtual extern bool IsLicensed { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Getter only, returning a LicenseTypeEnum value.
        /// </summary>
        public virtual extern LicenseTypeEnum LicenseType { [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Same dual-interface flags as IANPREngine, so vtable order matters here as well. DispIds 5
    /// and 10 are absent on both sides.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("11F82B1C-CBAB-4AB2-9870-7B1EF80321BB")]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(4288)]
    public interface ILicManager
    {
        /// <summary>
        /// Must keep DispId 1 to match LicManagerClass.AddLicenseKey.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void AddLicenseKey([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string licenseKey);

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        void ActivateLicenseOnline([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string licenseKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string errorMessage);

        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        void GetActivationLink([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string licenseKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ActivationLink);

        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        void SetActivationCode([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ActivationCode);

        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        void SetDeveloperLicenseKey([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string devLicKey);

        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        System.DateTime GetRuntimeLicenseExpDate();

        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string RequestTrialLicenseKey();

        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        void RequestTrialLicenseKeyEmail([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string licenseKey, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string email);

        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        void DeactivateLicense([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string licenseKey);

        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        void GetXValue(int valueID, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string value);
    }

    /// <summary>
    /// A lower non-zero number means a better grade. Sorting ascending gives Excellent (1) before
    /// Poor (5), but CL_Unknown (0) sorts ahead of all of them.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum ConfidenceLevelEnum
    {
        CL_Unknown = 0,

        CL_Excellent = 1,

        CL_Good = 2,

        CL_Moderate = 3,

        CL_Fair = 4,

        CL_Poor = 5,
    }

    /// <summary>
    /// Passed as ReadFromBuffer2's bufferFormat.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum ImageBufferFormatEnum
    {
        IBF_Unknown = 0,

        IBF_RGB = 1,

        IBF_GRAYSCALE = 2,

        IBF_YUV = 3,
    }

    /// <summary>
    /// The type of the ContrastLevel property. 0 is unknown, and 1 to 3 rise from low to high.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum ImageContrastLevelEnum
    {
        ICL_Unknown = 0,

        ICL_Low = 1,

        ICL_Medium = 2,

        ICL_High = 3,
    }

    /// <summary>
    /// Each non-zero member is a distinct bit (1, 2, 4 up to 64). Without a Flags attribute,
    /// ToString of a combined value such as 5 prints "5" rather than member names.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum LicenseTypeEnum
    {
        LT_Undefined = 0,

        LT_Developer = 1,

        LT_DeveloperSIM = 2,

        LT_Runtime = 4,

        LT_RuntimeSIM = 8,

        LT_URuntime = 16,

        LT_URuntimeSIM = 32,

        LT_Runtime2 = 64,
    }

    /// <summary>
    /// PCS_All (3) is the bitwise OR of the two single schemas, 1 | 2.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum PlateColorSchemaEnum
    {
        PCS_Unknown = 0,

        PCS_BlackOnWhite = 1,

        PCS_WhiteOnBlack = 2,

        PCS_All = 3,
    }

    /// <summary>
    /// Names and numbers do not follow the same order: PM_Night is 3 and PM_Mode3 is 4, so code
    /// that casts from integers has to use these numbers, not the position of the names.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum PreciseModeEnum
    {
        PM_Normal = 0,

        PM_Mode1 = 1,

        PM_Mode2 = 2,

        PM_Night = 3,

        PM_Mode3 = 4,
    }

    /// <summary>
    /// InterfaceType 2 is ComInterfaceType.InterfaceIsIDispatch, so this is a pure dispinterface
    /// and calls arrive only by DispId. TypeLibType 4096 is FDispatchable.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("50AC6D97-A68A-4FD0-AAEF-B407217CC580")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(4096)]
    public interface _IANPREngineEvents
    {
        /// <summary>
        /// PreserveSig keeps the signature exactly as declared, so no HRESULT rewriting is applied
        /// to this callback. Its long and bool parameters have to line up with the delegate below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        void FrameProcessingCompleted([global::System.Runtime.InteropServices.InAttribute()] long customData, [global::System.Runtime.InteropServices.InAttribute()] bool bPlateDetected);
    }

    /// <summary>
    /// Matches FrameProcessingCompleted's parameter types and order exactly, so a handler such as
    /// `void OnDone(long data, bool found)` binds. Changing a type on one side only breaks the
    /// binding.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IANPREngineEvents_FrameProcessingCompletedEventHandler([global::System.Runtime.InteropServices.InAttribute()] long customData, [global::System.Runtime.InteropServices.InAttribute()] bool bPlateDetected);
}
#pragma warning restore 1591
