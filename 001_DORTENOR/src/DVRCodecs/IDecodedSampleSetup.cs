/*
 * COM contract, reached through IUnknown only, for filling a decoded sample. LockData takes only a
 * size, while UnlockData takes the pixel type, output width, height and data size, so the picture
 * is described when the buffer is released.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRCodecs {

	[ComImport, ComConversionLoss, ComVisible(true), Guid("699D1FB8-A293-4F3E-BAC8-F5627A9B2184"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDecodedSampleSetup {
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void LockData([Out] IntPtr ppnData, [In] uint nDataSize);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void UnlockData([In] uint nType, [In] int nOutputWidth, [In] int nOutputHeight, [In] uint nDataSize);

    /// <summary>
    /// Type is a read-write property at dispatch ID 3, holding the same kind of value that
    /// UnlockData's nType receives.
    /// </summary>
    [DispId(3)]
		uint Type {
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}
	}
}
