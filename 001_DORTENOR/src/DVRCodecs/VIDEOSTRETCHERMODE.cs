/*
 * COM-visible stretch modes; RELATIVE is 0, so a zero-initialised value means relative.
 */
using System.Runtime.InteropServices;

namespace DVRCodecs {
	[ComVisible(true)]
	public enum VIDEOSTRETCHERMODE {
		VIDEOSTRETCHERMODE_RELATIVE = 0,
		VIDEOSTRETCHERMODE_ABSOLUTE = 1,
		VIDEOSTRETCHERMODE_ABSOLUTEWIDTH = 2,
		VIDEOSTRETCHERMODE_ABSOLUTEHEIGHT = 3
	}
}
