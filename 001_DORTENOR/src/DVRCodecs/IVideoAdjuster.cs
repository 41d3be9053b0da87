/*
 * Dual COM interface of a video adjustment object that exposes only Reset, at dispatch ID 3.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRCodecs {
	[ComImport, ComVisible(true), GuidAttribute("EB8CC24F-74B1-4654-B5F2-BA6F5984FC26"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IVideoAdjuster {
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
		void Reset();
	}
}
