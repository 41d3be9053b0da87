namespace DVRClientKitModule {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Runtime-callable wrapper for a COM coclass; every member is implemented natively, so DispId
    /// values and parameter marshaling must match the type library exactly or calls will bind to
    /// the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("480E696B-0E12-4BCC-84B9-8ABF06E94746")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class CCkExternalEventRequestClass : ICkExternalEventRequest, CCkExternalEventRequest {
        
        // This call is used to add an external event to the external event request
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddExternalEvent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CCkExternalEvent pExternalEvent);
        
        // This call is used to declare that a particular external event request has been completed
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RequestCompleted();
    }
}
