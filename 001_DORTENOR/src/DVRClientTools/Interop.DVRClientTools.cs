/*
 * Declares the COM contracts a .NET client uses to work with a native screen control. Two snapshot
 * interfaces let the client pull a captured frame, either as an OLE picture or as a raw handle
 * plus byte size. A renderer-mode enum carries numeric values that cross the COM boundary
 * unchanged. The control raises its events through the dispatch interface _ScreenEvents, and each
 * delegate below matches the same-named event method in name and parameters. No logic runs here:
 * every method is carried out by the COM object behind the interface.
 */
namespace DVRClientTools
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 0x1040 marks a dual, dispatchable interface, reachable both by vtable and by
    /// late binding. DefaultMember points late-bound callers that ask for the object's value
    /// without naming a member to Picture.
    /// </summary>
    [ComImport, DefaultMember("Picture"), Guid("64C6818B-1548-42D6-830E-410D0DBE9E78"), ComVisible(true), TypeLibType(0x1040)]
    public interface IScreenSnapshot
    {
        /// <summary>
        /// DispId 0 is the dispatch value member, which pairs with DefaultMember above. The getter
        /// returns a COM interface pointer rather than a VARIANT.
        /// </summary>
        [DispId(0), ComAliasName("stdole.IPictureDisp")]
        stdole.IPictureDisp Picture { [MethodImpl(MethodImplOptions.InternalCall), DispId(0), TypeLibFunc(0x34)] [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] get; }
        /// <summary>
        /// The object itself places the snapshot on the clipboard, so nothing is copied into
        /// managed memory. DispId 2 is the slot late-bound callers invoke.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void CopyToClipboard();
    }

    /// <summary>
    /// InterfaceType 1 makes this a pure IUnknown vtable interface, so late binding cannot reach it
    /// and its method order is the binary contract.
    /// </summary>
    [ComImport, Guid("7646158E-4FF0-4F09-8663-B9C2BF3B805A"), InterfaceType(1), ComVisible(true)]
    public interface IScreenSnapshotDib
    {
        /// <summary>
        /// The image comes back as an integer handle plus a byte size rather than a managed buffer,
        /// so the caller must read the bytes behind the handle itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetImage(out int pnDataHandle, out uint pnDataSize);
    }

    /// <summary>
    /// Values are explicit and listed out of order, and only the numbers cross COM. Keep every
    /// value when reordering or adding members; UNKNOWN is 0, which is also what an uninitialized
    /// field holds.
    /// </summary>
    [ComVisible(true)]
    public enum _RENDERERMODE
    {
        RENDERERMODE_EVR = 5,
        RENDERERMODE_PROPRIETARY = 1,
        RENDERERMODE_UNKNOWN = 0,
        RENDERERMODE_VMR = 3,
        RENDERERMODE_VMR9 = 4,
        RENDERERMODE_VR = 2
    }

    /// <summary>
    /// InterfaceType 2 makes this a dispinterface: the control calls handlers by DispId alone, so
    /// each id must match what the control fires. Ids -600 to -607 are the standard OLE stock-event
    /// ids for click, double-click, key and mouse events; the positive ids are specific to this
    /// control.
    /// </summary>
    [ComImport, Guid("56522539-3CD1-438C-96A6-66BCF25D2B25"), ComVisible(true), TypeLibType(0x1000), InterfaceType(2)]
    public interface _ScreenEvents
    {
        /// <summary>
        /// PreserveSig keeps each signature exactly as written, so no HRESULT is translated into an
        /// exception on these calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-600)]
        void Click();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void ChangingMediaType();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-601)]
        void DblClick();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        void Error([In] int nStatus);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        void GotFocus2();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-602)]
        void KeyDown([In] int nKeyCode, [In] short nShift);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-603)]
        void KeyPress([In] int nCharacterCode);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-604)]
        void KeyUp([In] int nKeyCode, [In] short nShift);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LostFocus2();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        void MediaTypeChangeCompleted([In] int nStatus);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-605)]
        void MouseDown([In] short nButton, [In] short nShift, [ComAliasName("stdole.OLE_XPOS_PIXELS"), In] int nX, [ComAliasName("stdole.OLE_YPOS_PIXELS"), In] int nY);
        [DispId(-606), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseMove([In] short nButton, [In] short nShift, [ComAliasName("stdole.OLE_XPOS_PIXELS"), In] int nX, [ComAliasName("stdole.OLE_YPOS_PIXELS"), In] int nY);
        /// <summary>
        /// MouseWheel takes a wheel delta where the other mouse events take a button, but it shares
        /// their shift and pixel x/y parameters.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseWheel([In] short nDelta, [In] short nShift, [ComAliasName("stdole.OLE_XPOS_PIXELS"), In] int nX, [ComAliasName("stdole.OLE_YPOS_PIXELS"), In] int nY);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-607)]
        void MouseUp([In] short nButton, [In] short nShift, [ComAliasName("stdole.OLE_XPOS_PIXELS"), In] int nX, [ComAliasName("stdole.OLE_YPOS_PIXELS"), In] int nY);
    }

    /// <summary>
    /// ComVisible(false) keeps these delegates out of anything exposed to COM. Their parameter
    /// lists copy the matching _ScreenEvents methods, so a managed handler receives the event's
    /// arguments unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ScreenEvents_ChangingMediaTypeEventHandler();

    [ComVisible(false)]
    public delegate void _ScreenEvents_ClickEventHandler();

    [ComVisible(false)]
    public delegate void _ScreenEvents_DblClickEventHandler();

    [ComVisible(false)]
    public delegate void _ScreenEvents_ErrorEventHandler([In] int nStatus);

    [ComVisible(false)]
    public delegate void _ScreenEvents_GotFocus2EventHandler();

    [ComVisible(false)]
    public delegate void _ScreenEvents_KeyDownEventHandler([In] int nKeyCode, [In] short nShift);

    [ComVisible(false)]
    public delegate void _ScreenEvents_KeyPressEventHandler([In] int nCharacterCode);

    [ComVisible(false)]
    public delegate void _ScreenEvents_KeyUpEventHandler([In] int nKeyCode, [In] short nShift);

    [ComVisible(false)]
    public delegate void _ScreenEvents_LostFocus2EventHandler();

    [ComVisible(false)]
    public delegate void _ScreenEvents_MediaTypeChangeCompletedEventHandler([In] int nStatus);

    [ComVisible(false)]
    public delegate void _ScreenEvents_MouseDownEventHandler([In] short nButton, [In] short nShift, [ComAliasName("stdole.OLE_XPOS_PIXELS"), In] int nX, [ComAliasName("stdole.OLE_YPOS_PIXELS"), In] int nY);

    [ComVisible(false)]
    public delegate void _ScreenEvents_MouseMoveEventHandler([In] short nButton, [In] short nShift, [ComAliasName("stdole.OLE_XPOS_PIXELS"), In] int nX, [ComAliasName("stdole.OLE_YPOS_PIXELS"), In] int nY);

    [ComVisible(false)]
    public delegate void _ScreenEvents_MouseUpEventHandler([In] short nButton, [In] short nShift, [ComAliasName("stdole.OLE_XPOS_PIXELS"), In] int nX, [ComAliasName("stdole.OLE_YPOS_PIXELS"), In] int nY);

    [ComVisible(false)]
    public delegate void _ScreenEvents_MouseWheelEventHandler([In] short nDelta, [In] short nShift, [ComAliasName("stdole.OLE_XPOS_PIXELS"), In] int nX, [ComAliasName("stdole.OLE_YPOS_PIXELS"), In] int nY);
}
