/*
 * An IUnknown-only interface for pushing video samples to the screen and flushing it. Because it
 * is vtable-based, its five methods must keep this declared order to match the native slots.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRClientTools;

[ComImport]
[InterfaceType(1)]
[Guid("6B96BAB3-7D82-42F9-AF47-780AE92EE08C")]
[ComVisible(true)]
public interface IScreenEx
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	void SetSample([In] ref byte pnMediaTypePointer, [In] ref byte pnData, [In] uint nDataSize, [In] uint nFlags);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void SetCurrentSample();

	[MethodImpl(MethodImplOptions.InternalCall)]
	void GetCurrentSample([MarshalAs(UnmanagedType.IUnknown)] out object ppMediaSampleUnknown);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void BeginFlush();

	[MethodImpl(MethodImplOptions.InternalCall)]
	void EndFlush();
}
