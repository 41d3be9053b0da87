/*
 * Two COM routes for decoding a video frame. One is dual and dispatchable and exchanges data as
 * VARIANTs. The other is IUnknown-only and writes into an IDecodedSample that the caller supplies.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRCodecs {

	[ComImport, GuidAttribute("D0F7EE7C-AA56-4669-AA63-68DEDEF2BEA5"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComVisible(true)]
	public interface IStreamDecoder {
		/// <summary>
		/// Input data goes in as a VARIANT, and the decoded picture comes back with its output
		/// width and height through out parameters.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Decode([In] uint nType, [In] int nWidth, [In] int nHeight, [In] uint nFlags, [In, MarshalAs(UnmanagedType.Struct)] object vData, [In] uint nOutputType, out int nOutputWidth, out int nOutputHeight, [MarshalAs(UnmanagedType.Struct)] out object pvDecodedData);
	}

	[ComImport, Guid("65C9E9B9-00F3-4FFC-9A37-1FA4D8276B98"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
	public interface IStreamDecoder2 {
		/// <summary>
		/// Media type and data go in as a ref to their first byte, with nDataSize giving the data
		/// length, instead of as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void DecodeSample([In] ref byte pMediaType, [In] uint nFlags, [In] ref byte pData, [In] uint nDataSize, [In] uint nOutputType,[In, MarshalAs(UnmanagedType.Interface)] IDecodedSample pDecodedSample);
	}
}
