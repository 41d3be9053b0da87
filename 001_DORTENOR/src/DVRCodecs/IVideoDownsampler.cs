/*
 * Dual COM interface for a scaler that works with five sizes: input, output, target, static target
 * and maximal target. Each size is a width and height pair of ints. Getters return the pair
 * through out parameters, and setters take it by value. Input and output extents have getters
 * only, so callers influence the result through the three target settings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRCodecs {

	[ComImport, Guid("18453AC5-D67F-4337-8C79-6D4B61F7039A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComVisible(true)]
  public interface IVideoDownsampler {

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
		void GetTargetExtent(out int pnWidth, out int pnHeight);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
		void SetTargetExtent([In] int nWidth, [In] int nHeight);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
		void GetInputExtent(out int pnWidth, out int pnHeight);

		/// <summary>
		/// Read-only, with no matching setter, like GetInputExtent.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)]
		void GetOutputExtent(out int pnWidth, out int pnHeight);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)]
		void GetStaticTargetExtent(out int pnWidth, out int pnHeight);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)]
		void SetStaticTargetExtent([In] int nWidth, [In] int nHeight);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(8)]
		void GetMaximalTargetExtent(out int pnWidth, out int pnHeight);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(9)]
		void SetMaximalTargetExtent([In] int nWidth, [In] int nHeight);
	}
}
