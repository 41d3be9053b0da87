/*
 * Wraps a COM class for one video sample: a block of media bytes plus its format, time, key-frame
 * flag, media type and picture size. The data and the format can each be read as a
 * pointer-and-size pair or as a single VARIANT. The sample can be filled from a byte buffer,
 * copied from another sample or pushed from a source object, and it offers a Free call. All
 * members forward to the COM object.
 */
namespace DVRClientKitModule {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Created by the Guid below and reached through ICkSample, CCkVideoSample, ICkSampleSetup or
    /// ICkVideoSample. There is no generated class interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("890463AA-CDEA-4801-A1CF-685AC80519C0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class CCkVideoSampleClass : ICkSample, CCkVideoSample, ICkSampleSetup, ICkVideoSample {
        
        /// <summary>
        /// pSource is marshaled as a plain IUnknown pointer, so any COM object can be passed here.
        /// Which source types are accepted is decided by the COM object, and a rejected one
        /// surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Push([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSource);
        
        /// <summary>
        /// Reports the sample's data through ppnData and its byte count in pnSize. GetDataAsVariant
        /// returns the data as one VARIANT in a single call instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetData([System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppnData, out uint pnSize);
        
        // This method is used to get a sample's data in a single call
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetDataAsVariant();
        
        /// <summary>
        /// Follows the same pattern as GetData but for the sample's format block.
        /// GetFormatAsVariant returns the format as a VARIANT in a single call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFormat([System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppnData, out uint pnSize);
        
        // This method is used to get a sample's format in a single call
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetFormatAsVariant();
        
        /// <summary>
        /// Takes the source sample as IUnknown, so any sample object can be passed without first
        /// casting it to a particular sample interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Copy([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSourceSampleUnknown);
        
        /// <summary>
        /// pnData is a reference to the first byte, so callers pass an array's element 0, for
        /// example `SetData(ref buffer[0], (uint)buffer.Length)` for a 1024-byte buffer gives nSize
        /// = 1024. The runtime pins the array for the duration of the call. An empty array cannot
        /// be passed this way, because buffer[0] throws IndexOutOfRangeException before the call is
        /// made.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetData([System.Runtime.InteropServices.InAttribute()] ref byte pnData, [System.Runtime.InteropServices.InAttribute()] uint nSize);
        
        /// <summary>
        /// Takes no arguments and returns nothing. Like every member here, it runs entirely inside
        /// the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Free();

        // The sample's properties, reached through ICkSample and ICkVideoSample.
        public virtual extern uint Size { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Data is a raw unmanaged address. Copying it needs Marshal.Copy with Size as the length,
        /// for example Marshal.Copy(sample.Data, buffer, 0, (int)sample.Size). The cast to int
        /// overflows if Size exceeds int.MaxValue.
        /// </summary>
        public virtual extern System.IntPtr Data { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// True for a key frame, one that decodes without earlier frames.
        /// CDVRClientKitClass.DecodeKeySampleToJpeg takes a sample of this kind.
        /// </summary>
        public virtual extern bool IsKeyFrame { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// MediaType is a CKMEDIATYPE. Negative values mean unknown or unsupported media and 0
        /// means an empty sample, so check it before handing the sample to a decoder.
        /// </summary>
        public virtual extern CKMEDIATYPE MediaType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The sample's timestamp, of the same DateTime type the stitcher's Start takes for its
        /// start and stop times.
        /// </summary>
        public virtual extern System.DateTime Time { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Width and Height are unsigned here, while the decoder's outputs report sizes as int, so
        /// comparing them needs a cast.
        /// </summary>
        public virtual extern uint Width { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        public virtual extern uint Height { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
