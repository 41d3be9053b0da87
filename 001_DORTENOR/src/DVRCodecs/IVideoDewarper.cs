/*
 * Dual COM interface that converts image positions into pan and tilt values. Every argument is
 * passed as a VARIANT, so callers choose the numeric type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRCodecs {
	[ComImport, ComVisible(true), GuidAttribute("A232BA57-FFC4-4EF4-A116-AAC788EAF861"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IVideoDewarper {
		/// <summary>
		/// The input is a displacement given as vDX and vDY, not a point.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(100)]
		void MapVectorToPanTilt([In, MarshalAs(UnmanagedType.Struct)] object vDX, [In, MarshalAs(UnmanagedType.Struct)] object vDY, [Out, MarshalAs(UnmanagedType.Struct)] out object pvPan, [Out, MarshalAs(UnmanagedType.Struct)] out object pvTilt);

		/// <summary>
		/// Returns the same pan and tilt pair as MapVectorToPanTilt, but takes an absolute point
		/// vX, vY.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(101)]
		void MapPointToPanTilt([In, MarshalAs(UnmanagedType.Struct)] object vX, [In, MarshalAs(UnmanagedType.Struct)] object vY, [Out, MarshalAs(UnmanagedType.Struct)] out object pvPan, [Out, MarshalAs(UnmanagedType.Struct)] out object pvTilt);
	}
}
