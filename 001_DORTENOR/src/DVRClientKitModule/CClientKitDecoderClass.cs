/*
 * Wraps a COM decoder that turns encoded samples into decoded pictures and converts decoded
 * samples to other output types or to JPEG. Decode and Decode2 return the result as a VARIANT
 * together with its width and height. The Decode overload taking a DVRCLIENTKIT_DECODER_OUTPUTTYPE
 * instead writes into a DVRCodecs.IDecodedSample supplied by the caller. Encode and EncodeToJpeg
 * then read one decoded sample and fill another. CreateDecodedSampleFactory returns a
 * CDecodedSampleFactory from the DVRCodecs library.
 */
namespace DVRClientKitModule {
    using System.Runtime.InteropServices;
    using DVRCodecs;
    
    
    /// <summary>
    /// Implements both IClientKitDecoder and IClientKitDecoder2. Members with and without DispId
    /// numbers are reached through these interfaces, not through a generated class interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C453A92A-5065-40C4-975A-F18130A0EC8E")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class CClientKitDecoderClass : IClientKitDecoder, CClientKitDecoder, IClientKitDecoder2 {
        
        /// <summary>
        /// Takes the encoded sample as IUnknown and returns the decoded data as a VARIANT plus its
        /// width and height. All three are out parameters. A failing HRESULT is thrown as a .NET
        /// exception, so the caller never reads them after a failed decode.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Decode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSampleUnknown, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pvDecodedData, out int pnDecodedWidth, out int pnDecodedHeight);
        
        /// <summary>
        /// Decode2 takes the format and the data as two separate VARIANTs plus an nFlags word
        /// instead of a sample object. It returns the same three outputs as Decode.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Decode2([System.Runtime.InteropServices.InAttribute()] uint nFlags, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vFormat, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vData, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pvDecodedData, out int pnDecodedWidth, out int pnDecodedHeight);
        
        /// <summary>
        /// The factory comes back marshaled as a COM interface pointer and is typed as
        /// DVRCodecs.CDecodedSampleFactory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CDecodedSampleFactory CreateDecodedSampleFactory();
        
        /// <summary>
        /// This Decode overload shares its name with the DispId 2 version and is told apart only by
        /// its parameters. It writes into pDecodedSample, which the caller supplies, in the form
        /// named by OutputType, and returns no width, height or VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Decode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSampleUnknown, [System.Runtime.InteropServices.InAttribute()] DVRCLIENTKIT_DECODER_OUTPUTTYPE OutputType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DVRCodecs.IDecodedSample pDecodedSample);
        
        // This 'Encode' method is provided for conversion between decoded samples.
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Encode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DVRCodecs.IDecodedSample pDecodedSampleIn, [System.Runtime.InteropServices.InAttribute()] DVRCLIENTKIT_DECODER_OUTPUTTYPE OutputType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DVRCodecs.IDecodedSample pDecodedSampleOut);
        
        // This 'EncodeToJpeg' method is provided for conversion of a decoded sample to JPEG.
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void EncodeToJpeg([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DVRCodecs.IDecodedSample pDecodedSampleIn, [System.Runtime.InteropServices.InAttribute()] int nQuality, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DVRCodecs.IDecodedSample pDecodedSampleOut);
    }
}
