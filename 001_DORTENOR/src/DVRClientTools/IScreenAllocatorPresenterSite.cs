/*
 * A callback interface called through IUnknown vtable slots in the declared order. The surface
 * arrives as a bare IUnknown, which the receiver casts to the interface it needs.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRClientTools;

[ComImport]
[InterfaceType(1)]
[Guid("2C7A7F72-748A-47F3-A76A-B188635B9CF3")]
[ComVisible(true)]
public interface IScreenAllocatorPresenterSite
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	void IsEnabled();

	[MethodImpl(MethodImplOptions.InternalCall)]
	void BeforePresentImage([In] [MarshalAs(UnmanagedType.IUnknown)] object pDirectDrawSurfaceUnknown);
}
