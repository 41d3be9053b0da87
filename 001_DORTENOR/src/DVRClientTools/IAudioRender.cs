/*
 * A dual interface, TypeLibType 4160 being dispatchable plus dual, that pushes one audio sample at
 * a time; fTime is sent as an OLE date.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRClientTools;

[ComImport]
[TypeLibType(4160)]
[Guid("45C56423-27D2-4D96-8F7B-A33FAE29D8DB")]
[ComVisible(true)]
public interface IAudioRender
{
	[DispId(1)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void SetSample([In] ref byte pnMediaTypePointer, [In] ref byte pnData, [In] uint nDataSize, [In] uint nFlags, [In] DateTime fTime);
}
