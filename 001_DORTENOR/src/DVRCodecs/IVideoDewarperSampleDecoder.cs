/*
 * IUnknown-only COM interface that decodes one sample into an output media type, an output buffer
 * and its byte size.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRCodecs {

	[ComImport, Guid("EB1620C7-4313-47F7-82FF-6DB6B35DFEE3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComConversionLoss, ComVisible(true)]
	public interface IVideoDewarperSampleDecoder {

		/// <summary>
		/// Input buffers are passed as a ref to their first byte, with nDataSize giving the length.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void DecodeSample([In] ref byte pMediaType, [In] uint nFlags, [In] ref byte pData, [In] uint nDataSize, [Out] IntPtr ppOutputMediaType, [Out] IntPtr ppOutputData, out uint pnOutputDataSize);


	}
}
