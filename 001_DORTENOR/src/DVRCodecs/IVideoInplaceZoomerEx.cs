/*
 * IUnknown-only COM interface that reads and sets a position of the input as left, top, width and
 * height doubles.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRCodecs {
	[ComImport, Guid("D02881A4-BC16-4FF6-88CF-1DA5E4C780B6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
	public interface IVideoInplaceZoomerEx {

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetRelativeInputPosition(out double pfLeft, out double pfTop, out double pfWidth, out double pfHeight);

		/// <summary>
		/// Takes the same four doubles, in the same order, that GetRelativeInputPosition returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetRelativeInputPosition([In] double fLeft, [In] double fTop, [In] double fWidth, [In] double fHeight);
	}
}
