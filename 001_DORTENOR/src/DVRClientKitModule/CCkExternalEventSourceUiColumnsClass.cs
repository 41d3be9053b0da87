/*
 * Wraps a COM class that builds the user-interface column definition for an external event source.
 * Callers add column objects one call at a time and can read or set the title used for the time
 * column. Each member is extern with InternalCall, so the work happens in the COM object and a
 * failing HRESULT comes back as a .NET exception.
 */
namespace DVRClientKitModule {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid picks the COM class to create. The DispId numbers on members are what late-bound
    /// IDispatch callers use to find them, so renumbering them would break such callers even if the
    /// C# names stay the same.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("B86E996A-0D11-4DAD-9962-DEC975FC406D")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class CCkExternalEventSourceUiColumnsClass : ICkExternalEventSourceUiColumns, CCkExternalEventSourceUiColumns {
        
        // This call is used to add a column to an external event source's UI columns definition
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddColumn([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CCkExternalEventSourceUiColumn pColumn);

        // Title of the time column, reached through CCkExternalEventSourceUiColumns.
        public virtual extern string TimeColumnTitle { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
