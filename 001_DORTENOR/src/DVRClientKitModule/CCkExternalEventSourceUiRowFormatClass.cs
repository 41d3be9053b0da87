/*
 * Wraps a COM class describing how a row of an external event source's UI is formatted, built up
 * by passing column-format objects to its single add method. That argument is marshaled as a COM
 * interface pointer, so the object passed must implement the CCkExternalEventSourceUiColumnFormat
 * interface.
 */
namespace DVRClientKitModule {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Created through COM by the Guid below. With ClassInterfaceType.None, the object is used
    /// through ICkExternalEventSourceUiRowFormat or CCkExternalEventSourceUiRowFormat.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8D4EB587-6F3C-4FA4-85C0-6C0AC4B7FAA2")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class CCkExternalEventSourceUiRowFormatClass : ICkExternalEventSourceUiRowFormat, CCkExternalEventSourceUiRowFormat {
        
        // This call is used to add a column format to an external event source's UI row format
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddColumnFormat([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CCkExternalEventSourceUiColumnFormat pColumnFormat);
    }
}
