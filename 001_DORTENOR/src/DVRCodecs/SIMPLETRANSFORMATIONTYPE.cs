/*
 * COM-visible codes for ISimpleTransformation.Transform; ROTATE180's value 3 equals the two flip
 * values OR-ed together, 1 | 2.
 */
using System.Runtime.InteropServices;

namespace DVRCodecs {
	[ComVisible(true)]
	public enum SIMPLETRANSFORMATIONTYPE {
		SIMPLETRANSFORMATIONTYPE_NONE = 0,
		SIMPLETRANSFORMATIONTYPE_HORIZONTALFLIP = 1,
		SIMPLETRANSFORMATIONTYPE_VERTICALFLIP = 2,
		SIMPLETRANSFORMATIONTYPE_ROTATE180 = 3
	}
}
