/*
 * Wraps the top-level COM object of the client kit. From it, managed code creates, finds, lists
 * and removes servers, and can create servers from a configuration file. It also creates decoders,
 * downsample filters and external archives, decodes a key sample to JPEG, and turns HRESULT codes
 * into text. Several results are untyped: CreateServersFromFile, GetServers and the JPEG data come
 * back as VARIANTs (object), and CreateDecoder returns IUnknown, so callers cast them to the type
 * they need. Events are raised through _DVRClientKitEvents and subscribed to via
 * _DVRClientKitEvents_Event.
 */
namespace DVRClientKitModule {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// GetExceptionDescription takes an HRESULT as int, so the HResult of a caught COM exception
    /// can be passed straight to it. ExceptionTest also takes an HRESULT and is described as
    /// testing how COM exceptions pass through. CreateDownsampleFilterForCScreen takes the screen
    /// as IUnknown plus a target width and height as int. String arguments such as identifiers,
    /// titles and paths are all marshaled as BSTR.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("17D318EB-B5AB-4E5C-B4DF-A865D03D20AF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("DVRClientKitModule._DVRClientKitEvents\0")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class CDVRClientKitClass : IDVRClientKit, CDVRClientKit, _DVRClientKitEvents_Event {
        
        // This call is used to create a server
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICkServer CreateServer([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sCustomTitle);
        
        // This call is used to remove a server
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveServer([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICkServer pServer);
        
        // This call is used to find a server by its identifier
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICkServer GetServerByIdentifier([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sIdentifier);
        
        // This call is used to fetch a textual description of the specified exception
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetExceptionDescription([System.Runtime.InteropServices.InAttribute()] int nhResult);
        
        // Tests pass-through of COM exceptions
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExceptionTest([System.Runtime.InteropServices.InAttribute()] int hResult);
        
        // This call is used to create one or more servers with configurations read from a file.
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object CreateServersFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sFileName);
        
        // This call is used to decode a key sample to JPEG
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DecodeKeySampleToJpeg([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICkSample pSample, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vParameters, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pvData, out uint pnDataSize);
        
        // This call is used to get the list of servers currently created
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetServers();
        
        // This call is used to create a decoder
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateDecoder();
        
        // This call is used to create a downsample filter for a CkScreen.
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICkDownsampleFilter CreateDownsampleFilterForCScreen([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pScreenUnknown, [System.Runtime.InteropServices.InAttribute()] int nWidth, [System.Runtime.InteropServices.InAttribute()] int nHeight);
        
        // This call is used to create an external archive
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICkExternalArchive CreateExternalArchive();
        
        // This call is used to open an external archive.
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OpenExternalArchive([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sPath);
    }
}
