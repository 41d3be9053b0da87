/*
 * Callback interface whose ProcessSample receives a media type, passed as a ref to its first byte,
 * together with a device context that offers Rectangle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRCodecs {

	[ComImport, Guid("CBA62A60-4CF6-45F9-B2F8-69282B90D8B4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
	public interface IVideoGraphicsSink {
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ProcessSample([In] ref byte pnMediaType, [In, MarshalAs(UnmanagedType.Interface)] IVideoGraphicsDeviceContext pDeviceContext);
	}
}
