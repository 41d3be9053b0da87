/*
 * Declares managed wrappers for three COM classes of a client-kit module: an audio decoder, an
 * audio sample, and a collection of external event filters. Each extern InternalCall member is
 * forwarded to the COM object whose class Guid is on its type. Samples move between objects as COM
 * references: Decode receives a source sample and a caller-created destination sample, each as an
 * IUnknown, and writes to the destination according to a CKMEDIATYPE. Sample bytes and format can
 * be read back as a raw pointer plus a size or as a VARIANT.
 */
#pragma warning disable 1591

namespace DVRClientKitModule
{
	/// <summary>
	/// FCanCreate (TypeLibType 2) with no class interface, so `new` creates the decoder, and calls
	/// go through ICkAudioDecoder.
	/// </summary>
	[global::System.Runtime.InteropServices.GuidAttribute("7B98F0C0-6125-43F6-A0F8-0BEE32166ADD")]
	[global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
	public class CCkAudioDecoderClass : ICkAudioDecoder, CCkAudioDecoder
	{
		/// <summary>
		/// Decode returns nothing. The caller creates the destination sample and passes it as
		/// pDecodedSampleUnknown, and each object crosses as its IUnknown pointer. OutputMediaType
		/// selects the output type.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Decode([global::System.Runtime.InteropServices.InAttribute()] DVRClientKitModule.CKMEDIATYPE OutputMediaType, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSampleUnknown, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pDecodedSampleUnknown);
	}

	/// <summary>
	/// A single class implements four interfaces, so one object can be filled through
	/// ICkSampleSetup and then read through ICkSample or ICkAudioSample.
	/// </summary>
	[global::System.Runtime.InteropServices.GuidAttribute("165994F7-27E0-426A-A299-C20B53F86B2D")]
	[global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
	public class CCkAudioSampleClass : ICkSample, CCkAudioSample, ICkSampleSetup, ICkAudioSample
	{
		/// <summary>
		/// Takes another COM object by its IUnknown. pSource is the only input.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Push([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSource);

		/// <summary>
		/// Reports the data location and its length in pnSize. GetDataAsVariant returns a VARIANT
		/// instead.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetData([global::System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppnData, out uint pnSize);

		[global::System.Runtime.InteropServices.DispIdAttribute(7)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetDataAsVariant();

		/// <summary>
		/// Same pattern as GetData, but for the format block.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(9)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetFormat([global::System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppnData, out uint pnSize);

		[global::System.Runtime.InteropServices.DispIdAttribute(10)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetFormatAsVariant();

		/// <summary>
		/// Takes another sample by IUnknown as the source. The object it is called on is the one
		/// that receives the copy.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(12)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Copy([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSourceSampleUnknown);

		/// <summary>
		/// `ref byte` passes the address of the first byte, so a 4096-byte array is sent as
		/// SetData(ref buf[0], 4096). nSize must not exceed the array length, because only the
		/// address and nSize cross.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetData([global::System.Runtime.InteropServices.InAttribute()] ref byte pnData, [global::System.Runtime.InteropServices.InAttribute()] uint nSize);

		[global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Free();

		/// <summary>
		/// nChannels and nBitsPerSample are ushort, limited to 65535, while nRate is uint. A
		/// typical call passes a media type, 1 channel, 8000 and 16.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([global::System.Runtime.InteropServices.InAttribute()] DVRClientKitModule.CKMEDIATYPE nMediaType, [global::System.Runtime.InteropServices.InAttribute()] ushort nChannels, [global::System.Runtime.InteropServices.InAttribute()] uint nRate, [global::System.Runtime.InteropServices.InAttribute()] ushort nBitsPerSample);

        // The sample's properties, reached through ICkSample.
        public virtual extern uint Size { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Returns a raw IntPtr. Reading through it relies on the COM object keeping that memory
        /// alive.
        /// </summary>
        public virtual extern System.IntPtr Data { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        public virtual extern bool IsKeyFrame { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        public virtual extern CKMEDIATYPE MediaType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        public virtual extern System.DateTime Time { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

	/// <summary>
	/// FCanCreate with no class interface, so `new` creates it directly.
	/// </summary>
	[global::System.Runtime.InteropServices.GuidAttribute("0D3D93CC-0DB1-41CA-862A-645ED6A6933B")]
	[global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
	public class CCkExternalEventFiltersClass : ICkExternalEventFilters, CCkExternalEventFilters
	{
		/// <summary>
		/// UnmanagedType.Interface passes pFilter as the COM interface pointer for
		/// CCkExternalEventFilter, not as IUnknown.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void AddFilter([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] DVRClientKitModule.CCkExternalEventFilter pFilter);
	}
}
#pragma warning restore 1591
