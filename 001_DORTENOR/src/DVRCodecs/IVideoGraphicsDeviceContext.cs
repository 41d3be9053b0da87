/*
 * IUnknown-only COM drawing surface that offers a single Rectangle call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRCodecs {

	[ComImport, Guid("C5F6C9E0-9059-472C-ACDD-30A14D489EDB"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
	public interface IVideoGraphicsDeviceContext {

		/// <summary>
		/// Edges come in the order left, top, right, bottom; nWidth is unsigned and the colour is a
		/// plain int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Rectangle([In] int nLeft, [In] int nTop, [In] int nRight, [In] int nBottom, [In] uint nWidth, [In] int nColor);
	}

}
