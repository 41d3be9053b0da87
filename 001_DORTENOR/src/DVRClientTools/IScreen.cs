/*
 * Declares the dual IScreen interface, which returns DirectDraw video information as a VARIANT. It
 * also declares the IUnknown-based interface that attaches an allocator-presenter site.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRClientTools;

[ComImport]
[TypeLibType(4160)]
[Guid("9E9FD193-8A22-429C-9831-22458B3F9699")]
[ComVisible(true)]
public interface IScreen
{
	[DispId(10)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetDirectDrawVideoInformation();
}

/// <summary>
/// InterfaceType 1 means IUnknown-only, so method order must match the native vtable.
/// </summary>
[ComImport]
[InterfaceType(1)]
[Guid("2E0F1E1A-05B2-4BB4-8E89-F8FA63737B47")]
[ComVisible(true)]
public interface IScreenAllocatorPresenter
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	void SetAllocatorPresenterSite([In] [MarshalAs(UnmanagedType.Interface)] IScreenAllocatorPresenterSite pScreenAllocatorPresenterSite);
}
