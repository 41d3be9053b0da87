/*
 * Declares the COM-visible enumerations shared by the client kit's classes, including media types,
 * deskew modes, PTZ commands and PTZ capability bits, along with COM class wrappers for layouts
 * and layout tours. Enum values cross COM as plain integers, so their numbers must stay exactly as
 * they are. CK_PTZCONTROLCAPABILITYFLAGS gives each capability its own power of two, so its values
 * are combined with bitwise OR.
 */
namespace DVRClientKitModule {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Passed as nDeskewMode to CCkStoredStreamStitcherClass.Start, together with fDeskewAngle.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum CKDESKEWMODE {
        
        CKDESKEWMODE_NONE = 0,
        
        CKDESKEWMODE_PRE_STITCH_LOSSY = 1,
        
        CKDESKEWMODE_POST_STITCH = 2,
    }
    
    /// <summary>
    /// The numbers are 1 and 3 and are not consecutive, so code should use the names rather than
    /// assume a range starting at 0.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum CKEXPORTTYPE {
        
        CKEXPORTTYPE_AVI = 1,
        
        CKEXPORTTYPE_WMV = 3,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum CKEXTERNALEVENTFILTERTYPE {
        
        CKEXTERNALEVENTFILTERTYPE_STRING = 0,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum CKEXTERNALEVENTFLAGS {
        
        CKEXTERNALEVENTFLAGS_NONE = 0,
        
        CKEXTERNALEVENTFLAGS_CLEAR_TARGET_EVENTS = 1,
    }
    
    /// <summary>
    /// Read from CCkVideoSampleClass.MediaType. Negative values are error states and 0 is an empty
    /// sample, so a usable type satisfies value &gt; 0, for example CKMEDIATYPE_H264 = 7.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum CKMEDIATYPE {
        
        CKMEDIATYPE_UNKNOWN = -2,
        
        CKMEDIATYPE_UNSUPPORTED = -1,
        
        CKMEDIATYPE_EMPTY = 0,
        
        CKMEDIATYPE_YUY2 = 1,
        
        CKMEDIATYPE_YV12 = 2,
        
        CKMEDIATYPE_GRAYSCALE = 3,
        
        CKMEDIATYPE_RGB24 = 4,
        
        CKMEDIATYPE_JPEG = 5,
        
        CKMEDIATYPE_MPEG4 = 6,
        
        CKMEDIATYPE_H264 = 7,
        
        CKMEDIATYPE_MPEG2 = 8,
        
        CKMEDIATYPE_MXPEG = 9,
        
        CKMEDIATYPE_PCM = 10,
        
        CKMEDIATYPE_PCMU = 11,
        
        CKMEDIATYPE_PCMA = 12,
        
        CKMEDIATYPE_RGB32 = 13,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum CKMOTIONSOURCE {
        
        CKMOTIONSOURCE_DEFAULT = 0,
        
        CKMOTIONSOURCE_UPSTREAMPRIORITY = 1,
        
        CKMOTIONSOURCE_UPSTREAMONLY = 2,
        
        CKMOTIONSOURCE_NATIVEPRIORITY = 3,
    }
    
    /// <summary>
    /// Starts at 1, so default(CKSAMPLEINJECTMODE), which is 0, is not a named value. Set it
    /// explicitly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum CKSAMPLEINJECTMODE {
        
        CKSAMPLEINJECTMODE_LOCAL = 1,
        
        CKSAMPLEINJECTMODE_REMOTE = 2,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum CKSERVERVERB {
        
        CKSERVERVERB_ADMINISTER = 0,
        
        CKSERVERVERB_LIVE = 1,
        
        CKSERVERVERB_NAVIGATE = 2,
        
        CKSERVERVERB_ARCHIVE = 3,
        
        CKSERVERVERB_CONNECTBROADCAST = 4,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum CKSUBTITLEPOSITION {
        
        POSITION_TOPLEFT = 0,
        
        POSITION_TOPRIGHT = 1,
        
        POSITION_BOTTOMLEFT = 2,
        
        POSITION_BOTTOMRIGHT = 3,
        
        POSITION_TOP = 4,
        
        POSITION_BOTTOM = 5,
    }
    
    /// <summary>
    /// Starts at 1, so an uninitialised field of this type holds 0, which is neither NONE nor HARD.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum CKSUBTITLETYPE {
        
        CKSUBTITLETYPE_NONE = 1,
        
        CKSUBTITLETYPE_HARD = 2,
    }
    
    /// <summary>
    /// Each capability is a separate bit, so several combine: PAN | TILT | ZOOM is 1 + 2 + 16 = 19,
    /// and (caps &amp; CK_PTZCONTROLCAPABILITYFLAGS_ZOOM) != 0 tests one of them. The enum has no
    /// [Flags] attribute, so ToString on 19 prints "19" rather than the names.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum CK_PTZCONTROLCAPABILITYFLAGS {
        
        CK_PTZCONTROLCAPABILITYFLAGS_NONE = 0,
        
        CK_PTZCONTROLCAPABILITYFLAGS_PAN = 1,
        
        CK_PTZCONTROLCAPABILITYFLAGS_TILT = 2,
        
        CK_PTZCONTROLCAPABILITYFLAGS_PANTILT = 4,
        
        CK_PTZCONTROLCAPABILITYFLAGS_RESET = 8,
        
        CK_PTZCONTROLCAPABILITYFLAGS_ZOOM = 16,
        
        CK_PTZCONTROLCAPABILITYFLAGS_FOCUS = 32,
        
        CK_PTZCONTROLCAPABILITYFLAGS_FOCUSAUTO = 64,
        
        CK_PTZCONTROLCAPABILITYFLAGS_IRIS = 128,
        
        CK_PTZCONTROLCAPABILITYFLAGS_IRISAUTO = 256,
        
        CK_PTZCONTROLCAPABILITYFLAGS_ACTIVATEPRESET = 512,
    }
    
    /// <summary>
    /// The commands run 0 to 15 in one sequence: directional moves first, then zoom, focus and
    /// iris. Each value is a single choice, not a bit to combine.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum CK_PTZCOMMAND {
        
        CK_PTZCOMMAND_UP = 0,
        
        CK_PTZCOMMAND_DOWN = 1,
        
        CK_PTZCOMMAND_LEFT = 2,
        
        CK_PTZCOMMAND_RIGHT = 3,
        
        CK_PTZCOMMAND_UPLEFT = 4,
        
        CK_PTZCOMMAND_UPRIGHT = 5,
        
        CK_PTZCOMMAND_DOWNLEFT = 6,
        
        CK_PTZCOMMAND_DOWNRIGHT = 7,
        
        CK_PTZCOMMAND_ZOOMIN = 8,
        
        CK_PTZCOMMAND_ZOOMOUT = 9,
        
        CK_PTZCOMMAND_FOCUSIN = 10,
        
        CK_PTZCOMMAND_FOCUSOUT = 11,
        
        CK_PTZCOMMAND_FOCUSAUTO = 12,
        
        CK_PTZCOMMAND_IRISIN = 13,
        
        CK_PTZCOMMAND_IRISOUT = 14,
        
        CK_PTZCOMMAND_IRISAUTO = 15,
    }
    
    /// <summary>
    /// Wraps a COM layout object with two calls, Save and Activate, both forwarded to the COM
    /// object under DispIds 2 and 3.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("241745F0-9B72-40DD-BB51-9BA94EB19C8C")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class CLayoutClass : ILayout, CLayout {
        
        // This call is used to save a layout
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save();
        
        // This call is used to activate a layout
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Activate();
    }
    
    /// <summary>
    /// Wraps a COM layout tour that can be activated and deactivated. Both calls run in the COM
    /// object and are reached through ILayoutTour or CLayoutTour.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("CD9B4516-768A-4D0D-8F21-B2E2341339EC")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class CLayoutTourClass : ILayoutTour, CLayoutTour {
        
        // This call is used to activate a layout tour
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Activate();
        
        // This call is used to deactivate a layout tour
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();
    }
}
