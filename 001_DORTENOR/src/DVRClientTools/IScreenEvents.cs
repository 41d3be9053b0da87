/*
 * Declares the screen's dual event interface and the delegates for the extended screen callbacks.
 * The first eight methods, covering click, double-click, key and mouse events, use the standard
 * OLE control DISPIDs -600 to -607. The remaining six methods use IDs 1 to 6. The three delegates
 * take raw pointers and ref values marked both In and Out, so a handler's writes are seen by the
 * caller after it returns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRClientTools;

[ComImport]
[TypeLibType(4160)]
[Guid("124214DE-72FF-4D34-9F37-6BF0733C60C8")]
[ComVisible(true)]
public interface IScreenEvents
{
	[DispId(-600)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void Click();

	[DispId(-601)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void DblClick();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(-602)]
	void KeyDown([In] int nKeyCode, [In] short nShift);

	[DispId(-603)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void KeyPress([In] int nCharacterCode);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(-604)]
	void KeyUp([In] int nKeyCode, [In] short nShift);

	/// <summary>
	/// OLE_XPOS_PIXELS and OLE_YPOS_PIXELS mark nX and nY as pixel coordinates; MouseMove, MouseUp
	/// and MouseWheel use the same aliases.
	/// </summary>
	[DispId(-605)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void MouseDown([In] short nButton, [In] short nShift, [In] [ComAliasName("stdole.OLE_XPOS_PIXELS")] int nX, [In] [ComAliasName("stdole.OLE_YPOS_PIXELS")] int nY);

	[DispId(-606)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void MouseMove([In] short nButton, [In] short nShift, [In] [ComAliasName("stdole.OLE_XPOS_PIXELS")] int nX, [In] [ComAliasName("stdole.OLE_YPOS_PIXELS")] int nY);

	[DispId(-607)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void MouseUp([In] short nButton, [In] short nShift, [In] [ComAliasName("stdole.OLE_XPOS_PIXELS")] int nX, [In] [ComAliasName("stdole.OLE_YPOS_PIXELS")] int nY);

	[DispId(1)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void ChangingMediaType();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2)]
	void MediaTypeChangeCompleted([In] int nStatus);

	[DispId(3)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void Error([In] int nStatus);

	[DispId(4)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void GotFocus2();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(5)]
	void LostFocus2();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(6)]
	void MouseWheel([In] short nDelta, [In] short nShift, [In] [ComAliasName("stdole.OLE_XPOS_PIXELS")] int nX, [In] [ComAliasName("stdole.OLE_YPOS_PIXELS")] int nY);
}

/// <summary>
/// pppExtraPinUnknowns is a raw address rather than a managed array, so a handler reads or writes
/// through it with Marshal methods. pnExtraPinCapacity is passed by reference, so a new value goes
/// back to the caller.
/// </summary>
[ComVisible(false)]
public delegate void IScreenEventsEx_OnConstructingGraphEventHandler(
	[In]
	[MarshalAs(UnmanagedType.IUnknown)]
	object pGraphBuilderUnknown,
	[In]
	[Out]
	IntPtr pppExtraPinUnknowns,
	[In]
	[Out]
	ref uint pnExtraPinCapacity);

/// <summary>
/// pnRectanglePointer arrives as the address of an int. A value the handler stores in pbPainted is
/// returned to the caller.
/// </summary>
[ComVisible(false)]
public delegate void IScreenEventsEx_OnPaintingEventHandler(
	[In]
	int nDeviceContextHandle,
	[In]
	ref int pnRectanglePointer,
	[In]
	[Out]
	ref int pbPainted);

/// <summary>
/// ppnMediaTypePointer and ppnData are addresses that the handler reads or writes with Marshal
/// methods. pnDataSize is passed by reference, so a changed size goes back to the caller.
/// </summary>
[ComVisible(false)]
public delegate void IScreenEventsEx_OnSettingSampleEventHandler(
	[In]
	[Out]
	IntPtr ppnMediaTypePointer,
	[In]
	[Out]
	IntPtr ppnData,
	[In]
	[Out]
	ref uint pnDataSize);
