/*
 * Declares the delegate types that managed code uses to handle COM events from the client kit
 * objects, plus the overlay-painting dispinterface and its matching delegate. Every delegate is
 * marked ComVisible(false), so it exists only on the managed side. COM arguments are interface
 * pointers, integers, enums, a VARIANT or an OLE date, and they are marshaled into these
 * parameters. Server events carry an ICkServer. Motion, notification and recorder events carry an
 * ICkMediaDevice. Stored-stream events carry an ICkStoredStream.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRClientKitModule;

[ComVisible(false)]
public delegate void _DVRClientKitEvents_OnMotionEventHandler(
	[In]
	[MarshalAs(UnmanagedType.Interface)]
	ICkMediaDevice pMediaDevice);

[ComVisible(false)]
public delegate void _DVRClientKitEvents_OnMotionStartedEventHandler(
	[In]
	[MarshalAs(UnmanagedType.Interface)]
	ICkMediaDevice pMediaDevice);

[ComVisible(false)]
public delegate void _DVRClientKitEvents_OnMotionStoppedEventHandler(
	[In]
	[MarshalAs(UnmanagedType.Interface)]
	ICkMediaDevice pMediaDevice);

/// <summary>
/// vParameters is marshaled from a VARIANT, so the managed object can be any boxed automation type,
/// or null when the VARIANT is empty.
/// </summary>
[ComVisible(false)]
public delegate void _DVRClientKitEvents_OnNotificationEventHandler(
	[In]
	[MarshalAs(UnmanagedType.Interface)]
	ICkMediaDevice pCkMediaDevice,
	[In]
	int nCode,
	[In]
	[MarshalAs(UnmanagedType.Struct)]
	object vParameters);

[ComVisible(false)]
public delegate void _DVRClientKitEvents_OnRecorderActivatedEventHandler(
	[In]
	[MarshalAs(UnmanagedType.Interface)]
	ICkMediaDevice pMediaDevice,
	[In]
	DVRCLIENTKIT_RECORDERTYPE Type);

[ComVisible(false)]
public delegate void _DVRClientKitEvents_OnRecorderDeactivatedEventHandler(
	[In]
	[MarshalAs(UnmanagedType.Interface)]
	ICkMediaDevice pMediaDevice,
	[In]
	DVRCLIENTKIT_RECORDERTYPE Type);

[ComVisible(false)]
public delegate void _DVRClientKitEvents_OnServerConnectedEventHandler(
	[In]
	[MarshalAs(UnmanagedType.Interface)]
	ICkServer pServer,
	[In]
	int nStatus);

[ComVisible(false)]
public delegate void _DVRClientKitEvents_OnServerConnectingEventHandler(
	[In]
	[MarshalAs(UnmanagedType.Interface)]
	ICkServer pServer);

[ComVisible(false)]
public delegate void _DVRClientKitEvents_OnServerDisconnectedEventHandler(
	[In]
	[MarshalAs(UnmanagedType.Interface)]
	ICkServer pServer,
	[In]
	int nConnectionResult);

[ComVisible(false)]
public delegate void _DVRClientKitEvents_OnServerDisconnectingEventHandler(
	[In]
	[MarshalAs(UnmanagedType.Interface)]
	ICkServer pServer,
	[In]
	int nConnectionResult);

[ComVisible(false)]
public delegate void _DVRClientKitEvents_OnStoredStreamBufferingEventHandler(
	[In]
	[MarshalAs(UnmanagedType.Interface)]
	ICkStoredStream pStoredStream,
	[In]
	uint nBuffered,
	[In]
	uint nBufferSize);

[ComVisible(false)]
public delegate void _DVRClientKitEvents_OnStoredStreamErrorEventHandler(
	[In]
	[MarshalAs(UnmanagedType.Interface)]
	ICkStoredStream pStoredStream,
	[In]
	int nCode);

[ComVisible(false)]
public delegate void _DVRClientKitEvents_OnStoredStreamFinishedEventHandler(
	[In]
	[MarshalAs(UnmanagedType.Interface)]
	ICkStoredStream pStoredStream,
	[In]
	DVRCLIENTKIT_STREAMPOSITION Position);

/// <summary>
/// fSampleTime crosses COM as an OLE Automation DATE and arrives converted to a DateTime.
/// </summary>
[ComVisible(false)]
public delegate void _DVRClientKitEvents_OnStoredStreamSampleEventHandler(
	[In]
	[MarshalAs(UnmanagedType.Interface)]
	ICkStoredStream pStoredStream,
	[In]
	DateTime fSampleTime);

/// <summary>
/// This is a dispatch-only interface, since InterfaceType 2 is InterfaceIsIDispatch. The source
/// reaches OnPaintOverlay by dispatch ID rather than by vtable slot, so a managed sink is only
/// called while DispId stays 1.
/// </summary>
[ComImport]
[TypeLibType(4096)]
[Guid("A2097557-F722-45B2-94CB-0B4B2AACB050")]
[InterfaceType(2)]
[ComVisible(true)]
public interface _ScreenOverlayEvents
{
	[DispId(1)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void OnPaintOverlay([In] int nDeviceContextHandle, [In] int nWidth, [In] int nHeight);
}

/// <summary>
/// Takes the same three arguments as OnPaintOverlay, so a handler can receive that call unchanged.
/// </summary>
[ComVisible(false)]
public delegate void _ScreenOverlayEvents_OnPaintOverlayEventHandler([In] int nDeviceContextHandle, [In] int nWidth, [In] int nHeight);
