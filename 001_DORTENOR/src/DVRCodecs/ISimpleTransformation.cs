/*
 * Dual COM interface that applies one SIMPLETRANSFORMATIONTYPE to a raw frame.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRCodecs {
	[ComImport, ComVisible(true), GuidAttribute("C86CF31B-FF4B-4E44-9A1A-408C45FAC157"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ISimpleTransformation {
		/// <summary>
		/// Format, source and destination are each passed as a ref to their first byte, so callers
		/// hand over the start of a pinned buffer; vOptions travels as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
		void Transform([In] ref byte pnFormat, [In] ref byte pnSourceData, [In] SIMPLETRANSFORMATIONTYPE Type, [In, MarshalAs(UnmanagedType.Struct)] object vOptions, [In] ref byte pnDestinationData);
	}
}
