/*
 * Dual COM interface that supplies text and time values to a subtitle object: a stream title, a
 * time, and the server's time bias or time-zone information.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DVRCodecs {
	[ComImport, ComVisible(true), Guid("F9D75D86-208E-4DA9-BF86-15331941854E"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IVideoSubtitle {
		/// <summary>
		/// The bias is a plain double; SetServerTimeZoneInformation takes time-zone data as a
		/// VARIANT instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(52)]
		void SetServerLocalTimeBias([In] double fServerLocalTimeBias);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(53)]
		void SetServerTimeZoneInformation([In, MarshalAs(UnmanagedType.Struct)] object vServerTimeZoneInformation);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(54)]
		void SetStreamTitle([In, MarshalAs(UnmanagedType.BStr)] string sStreamTitle);

		/// <summary>
		/// DateTime is marshalled to COM as a DATE.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(55)]
		void SetTime([In] DateTime fTime);
	}
}
