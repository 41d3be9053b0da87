/*
 * COM-visible subtitle placements: the four corners are 0 to 3, then TOP and BOTTOM with no side
 * are 4 and 5.
 */
using System.Runtime.InteropServices;

namespace DVRCodecs {
	[ComVisible(true)]
	public enum VIDEOSUBTITLEPOSITION {
		VIDEOSUBTITLEPOSITION_TOPLEFT = 0,
		VIDEOSUBTITLEPOSITION_TOPRIGHT = 1,
		VIDEOSUBTITLEPOSITION_BOTTOMLEFT = 2,
		VIDEOSUBTITLEPOSITION_BOTTOMRIGHT = 3,
		VIDEOSUBTITLEPOSITION_TOP = 4,
		VIDEOSUBTITLEPOSITION_BOTTOM = 5
	}
}
