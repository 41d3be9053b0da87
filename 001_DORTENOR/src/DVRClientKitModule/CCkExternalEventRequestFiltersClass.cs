/*
 * Wraps a COM class that exposes the filters attached to an external event request, so managed
 * code can read the filter names and look up the value set under a given name. The class has no
 * managed bodies. Every member is extern with InternalCall, so the runtime forwards each call to
 * the COM object and returns its result.
 */
namespace DVRClientKitModule {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with the Guid below makes `new CCkExternalEventRequestFiltersClass()` create the
    /// COM object by that class identifier. ClassInterfaceType.None means no class interface is
    /// generated, so COM callers reach the object only through ICkExternalEventRequestFilters or
    /// CCkExternalEventRequestFilters.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("BE8785EE-83BD-4D67-8E71-1392BD690768")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class CCkExternalEventRequestFiltersClass : ICkExternalEventRequestFilters, CCkExternalEventRequestFilters {
        
        // This call is used to return the filter value used for a given filter name
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetFilterValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sName);

        // Names of the request's filters, reached through CCkExternalEventRequestFilters.
        public virtual extern object Names { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
