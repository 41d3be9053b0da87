/*
 * Registers an IVideoGraphicsSink, whose ProcessSample receives a media type and an
 * IVideoGraphicsDeviceContext to draw on.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRCodecs {

	[ComImport, Guid("64A5EB55-6D1D-4C60-AF34-865107E91914"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
	public interface IVideoGraphicsEx {
			
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetSink([In, MarshalAs(UnmanagedType.Interface)] IVideoGraphicsSink pSink);
	}
}
