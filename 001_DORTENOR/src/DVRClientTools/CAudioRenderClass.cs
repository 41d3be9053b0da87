/*
 * A creatable COM class, marked TypeLibType 2 (FCanCreate), that renders audio. Calling new on it
 * activates the COM object by its Guid, and SetSample passes straight through to that object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRClientTools;

[ComImport]
[TypeLibType(2)]
[Guid("F9956D9A-C5F1-4AE7-844A-1346A3F1AD9A")]
[ClassInterface((short)0)]
[ComVisible(true)]
public class CAudioRenderClass : IAudioRender, CAudioRender
{
	[DispId(1)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void SetSample(
		[In] ref byte pnMediaTypePointer,
		[In] ref byte pnData,
		[In] uint nDataSize,
		[In] uint nFlags,
		[In] DateTime fTime);
}
