/*
 * A creatable COM class for the video screen that joins several interfaces into one object. The
 * ComSourceInterfaces string lists _ScreenEvents and IScreenEventsEx, each ended by \0, as its
 * event sources for managed subscribers. Its extern members have no body, so the runtime routes
 * each call to the COM object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRClientTools;

[ComImport]
[TypeLibType(2)]
[ComSourceInterfaces("DVRClientTools._ScreenEvents\0DVRClientTools.IScreenEventsEx\0")]
[Guid("A0CD2BE0-9ECA-4205-92FC-6A45139B933D")]
[ClassInterface((short)0)]
[ComVisible(true)]
public class CScreenClass : IScreen, CScreen, _ScreenEvents_Event, IScreenObsoletePersistProperties, IScreenEx, IScreenAllocatorPresenter, IScreenEventsEx_Event
{
	[DispId(10)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Struct)]
	public virtual extern object GetDirectDrawVideoInformation();

	/// <summary>
	/// A ref byte parameter hands native code the address of the byte passed, so callers pass the
	/// first element of a buffer rather than a copy.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void SetSample([In] ref byte pnMediaTypePointer, [In] ref byte pnData, [In] uint nDataSize, [In] uint nFlags);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void SetCurrentSample();

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void GetCurrentSample([MarshalAs(UnmanagedType.IUnknown)] out object ppMediaSampleUnknown);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void BeginFlush();

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void EndFlush();

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void SetAllocatorPresenterSite([In] [MarshalAs(UnmanagedType.Interface)] IScreenAllocatorPresenterSite pScreenAllocatorPresenterSite);
}
