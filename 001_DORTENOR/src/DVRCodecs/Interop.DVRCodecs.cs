/*
 * Declares managed classes for native video codec and processing objects, so .NET code can create
 * them with new and call them directly. Each class holds only extern methods, which the runtime
 * forwards to the COM object. Decoding through IStreamDecoder2 follows one path:
 * IDecodedSampleFactory.CreateDecodedSample yields an IDecodedSample, DecodeSample writes the
 * decoded frame into it, and GetData reads the type, dimensions, data pointer and size back out.
 * Buffers cross as ref byte or raw IntPtr rather than arrays, so the caller passes the first
 * element, or an address, and keeps the memory in place for the call.
 */
namespace DVRCodecs
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 2 marks the class as creatable. ClassInterface value 0 (None) stops the runtime
    /// from generating a class interface, so calls go only through the implemented interfaces.
    /// </summary>
    [ComImport, Guid("16B3DF85-E578-472B-A232-D126AEA9E833"), ComVisible(true), TypeLibType(2), ClassInterface((short) 0)]
    public class CDecodedSampleFactoryClass : CDecodedSampleFactory, IDecodedSampleFactory
    {
        /// <summary>
        /// Returns the IDecodedSample to pass as the output target of DecodeSample; it is marshaled
        /// as a COM interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern IDecodedSample CreateDecodedSample();
    }

    [ComImport, TypeLibType(2), Guid("A0B3156A-6271-47EC-BA9A-86F6A13B323D"), ComVisible(true), ClassInterface((short) 0)]
    public class CFilterBasedSampleDecoderClass : CFilterBasedSampleDecoder, IStreamDecoder2
    {
        /// <summary>
        /// pMediaType and pData are passed by reference to their first byte, so the native side
        /// receives a pointer. Callers pass ref buffer[0], and nDataSize gives the byte length of
        /// pData only. The result lands in pDecodedSample, not in a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DecodeSample([In] ref byte pMediaType, [In] uint nFlags, [In] ref byte pData, [In] uint nDataSize, [In] uint nOutputType, [In, MarshalAs(UnmanagedType.Interface)] IDecodedSample pDecodedSample);
    }

    [ComImport, TypeLibType(2), Guid("5DE26F73-1BAA-4F96-810B-CAD83F413621"), ComVisible(true), ClassInterface((short) 0)]
    public class CIjgSampleDecoderClass : CIjgSampleDecoder, IStreamDecoder2
    {
        /// <summary>
        /// The signature is identical to the other IStreamDecoder2 decoders here, so callers can
        /// swap decoders behind that interface without changing the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DecodeSample([In] ref byte pMediaType, [In] uint nFlags, [In] ref byte pData, [In] uint nDataSize, [In] uint nOutputType, [In, MarshalAs(UnmanagedType.Interface)] IDecodedSample pDecodedSample);
    }

    [ComImport, ClassInterface((short) 0), Guid("B547D3C9-8B7F-467F-8199-9EDFF756D3EF"), TypeLibType(2), ComVisible(true)]
    public class CJpegTransformationClass : CJpegTransformation, IJpegTransformation
    {
        /// <summary>
        /// Source and destination cross as IUnknown, so any COM object can be handed over. vOptions
        /// is marshaled as a VARIANT, so a boxed value or null can be passed.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Transform([In, MarshalAs(UnmanagedType.IUnknown)] object pSourceStreamUnknown, [In] JPEGTRANSFORMATIONTYPE Type, [In, MarshalAs(UnmanagedType.Struct)] object vOptions, [In, MarshalAs(UnmanagedType.IUnknown)] object pDestinationStreamUnknown);
    }

    [ComImport, ClassInterface((short) 0), Guid("8A7EB043-B45D-4985-8C9B-68FB65F1402D"), TypeLibType(2), ComVisible(true)]
    public class CSampleDecoderClass : CSampleDecoder, IStreamDecoder2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DecodeSample([In] ref byte pMediaType, [In] uint nFlags, [In] ref byte pData, [In] uint nDataSize, [In] uint nOutputType, [In, MarshalAs(UnmanagedType.Interface)] IDecodedSample pDecodedSample);
    }

    [ComImport, ClassInterface((short) 0), Guid("2650235B-11FE-4013-97F4-3C51E531DF2F"), TypeLibType(2), ComVisible(true)]
    public class CSimpleTransformationClass : CSimpleTransformation, ISimpleTransformation
    {
        /// <summary>
        /// No length accompanies either raw buffer, so the caller must make the source and
        /// destination each as large as the native code reads or writes.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Transform([In] ref byte pnFormat, [In] ref byte pnSourceData, [In] SIMPLETRANSFORMATIONTYPE Type, [In, MarshalAs(UnmanagedType.Struct)] object vOptions, [In] ref byte pnDestinationData);
    }

    [ComImport, Guid("7C400C2B-2879-4089-88F4-B0A516FACC38"), ClassInterface((short) 0), TypeLibType(2), ComVisible(true)]
    public class CVideoAdjusterClass : CVideoAdjuster, IVideoAdjuster
    {
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
    }

    [ComImport, TypeLibType(2), Guid("07B29916-94A0-46E8-A6B9-8E16E89CFDB0"), ClassInterface((short) 0), ComVisible(true)]
    public class CVideoDewarperClass : CVideoDewarper, IVideoDewarper
    {
        /// <summary>
        /// Inputs and outputs are VARIANTs, so the native object decides the numeric type of pan
        /// and tilt; read them as object and convert. The DispIds 100 and 0x65 (101) are adjacent
        /// slots late-bound callers depend on.
        /// </summary>
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MapVectorToPanTilt([In, MarshalAs(UnmanagedType.Struct)] object vDX, [In, MarshalAs(UnmanagedType.Struct)] object vDY, [MarshalAs(UnmanagedType.Struct)] out object pvPan, [MarshalAs(UnmanagedType.Struct)] out object pvTilt);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)]
        public virtual extern void MapPointToPanTilt([In, MarshalAs(UnmanagedType.Struct)] object vX, [In, MarshalAs(UnmanagedType.Struct)] object vY, [MarshalAs(UnmanagedType.Struct)] out object pvPan, [MarshalAs(UnmanagedType.Struct)] out object pvTilt);
    }

    /// <summary>
    /// ComConversionLoss marks that the type-library signature could not be expressed exactly,
    /// which is why the output pointers below are plain IntPtr.
    /// </summary>
    [ComImport, TypeLibType(2), Guid("E36BD0CC-88EC-41BB-B725-19FE1D9AE49A"), ClassInterface((short) 0), ComVisible(true), ComConversionLoss]
    public class CVideoDewarperSampleDecoderClass : CVideoDewarperSampleDecoder, IVideoDewarperSampleDecoder
    {
        /// <summary>
        /// Unlike the IStreamDecoder2 decoders, this one hands back its own output.
        /// ppOutputMediaType and ppOutputData are [Out] IntPtr passed by value, so the caller
        /// supplies the address of a pointer-sized slot for each, and the native side stores a
        /// pointer there; pnOutputDataSize gives the byte count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DecodeSample([In] ref byte pMediaType, [In] uint nFlags, [In] ref byte pData, [In] uint nDataSize, [Out] IntPtr ppOutputMediaType, [Out] IntPtr ppOutputData, out uint pnOutputDataSize);
    }

    [ComImport, Guid("E2C8EEE2-31EE-4080-974B-8AB8B8E84908"), ClassInterface((short) 0), ComVisible(true), TypeLibType(2)]
    public class CVideoDownsamplerClass : CVideoDownsampler, IVideoDownsampler
    {
        /// <summary>
        /// Every extent is a separate width and height int. Target, static target and maximal
        /// target each have a getter and a setter, while input and output extents are only read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void GetTargetExtent(out int pnWidth, out int pnHeight);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTargetExtent([In] int nWidth, [In] int nHeight);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetInputExtent(out int pnWidth, out int pnHeight);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetOutputExtent(out int pnWidth, out int pnHeight);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void GetStaticTargetExtent(out int pnWidth, out int pnHeight);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStaticTargetExtent([In] int nWidth, [In] int nHeight);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void GetMaximalTargetExtent(out int pnWidth, out int pnHeight);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMaximalTargetExtent([In] int nWidth, [In] int nHeight);
    }

    [ComImport, Guid("530FB864-143F-4D14-8D65-EC263C267E77"), TypeLibType(2), ComVisible(true), ClassInterface((short) 0)]
    public class CVideoGraphicsClass : CVideoGraphics, IVideoGraphicsEx
    {
        /// <summary>
        /// Registers the object the graphics component reports back to, passed as a COM interface
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSink([In, MarshalAs(UnmanagedType.Interface)] IVideoGraphicsSink pSink);
    }

    [ComImport, ClassInterface((short) 0), TypeLibType(2), ComVisible(true), Guid("A3127E7F-3F73-4395-B3F8-CCB9F2AE651F")]
    public class CVideoInplaceZoomerClass : CVideoInplaceZoomer, IVideoInplaceZoomer, IVideoInplaceZoomerEx
    {
        /// <summary>
        /// The position is four doubles (left, top, width, height), and the setter takes the same
        /// four values the getter returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetRelativeInputPosition(out double pfLeft, out double pfTop, out double pfWidth, out double pfHeight);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRelativeInputPosition([In] double fLeft, [In] double fTop, [In] double fWidth, [In] double fHeight);
    }

    [ComImport, TypeLibType(2), Guid("7B1A15DF-E534-4DF6-A46C-AFB674E0E695"), ComVisible(true), ClassInterface((short) 0)]
    public class CVideoSubtitleClass : CVideoSubtitle, IVideoSubtitle
    {
        /// <summary>
        /// DispIds 0x34 to 0x37 run consecutively, and late-bound callers use them to reach these
        /// setters.
        /// </summary>
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetServerLocalTimeBias([In] double fServerLocalTimeBias);
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetServerTimeZoneInformation([In, MarshalAs(UnmanagedType.Struct)] object vServerTimeZoneInformation);
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStreamTitle([In, MarshalAs(UnmanagedType.BStr)] string sStreamTitle);
        /// <summary>
        /// A DateTime crosses COM as an OLE Automation DATE, which is a double, so precision beyond
        /// what that double holds is lost.
        /// </summary>
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTime([In] DateTime fTime);
    }

    /// <summary>
    /// TypeLibType 4160 is 0x1040, the same dual, dispatchable flags as IScreenSnapshot.
    /// </summary>
    [ComImport, TypeLibType(4160), ComVisible(true), ComConversionLoss, Guid("6C9D563B-510C-4E00-AFB7-07C404BBD48F")]
    public interface IDecodedSample
    {
        /// <summary>
        /// Reports the decoded frame in one call: type, width, height, data pointer and byte count.
        /// ppnData is an [Out] IntPtr passed by value, so the caller supplies the address of a
        /// pointer-sized slot that receives the data pointer.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void GetData(out uint pnType, out int pnOutputWidth, out int pnOutputHeight, [Out] IntPtr ppnData, out uint pnDataSize);
        /// <summary>
        /// Reports the capacity apart from the current data size that GetData returns.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void GetCapacity(out uint pnCapacity);
    }

    [ComImport, ComVisible(true), Guid("3DE0BDE9-C395-4190-B527-6C2F196B8228"), TypeLibType(4160)]
    public interface IDecodedSampleFactory
    {
        /// <summary>
        /// Matches the class member CreateDecodedSample on DispId 1 and on return marshaling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        IDecodedSample CreateDecodedSample();
    }
}
