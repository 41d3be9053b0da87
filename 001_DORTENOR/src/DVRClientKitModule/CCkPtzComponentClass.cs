/*
 * Wraps a COM class for a component's pan-tilt-zoom control that is also an event source. Managed
 * code can force its PTZ communications to refresh and can subscribe, through
 * _CkPtzComponentEvents_Event, to the events it raises.
 */
namespace DVRClientKitModule {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComSourceInterfaces names the outgoing event interface as a null-terminated list of names.
    /// The runtime uses it to hook managed event handlers to the COM object's connection point.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D77B954C-0CAA-4F28-8757-4AA010BA7D22")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("DVRClientKitModule._CkPtzComponentEvents\0")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class CCkPtzComponentClass : ICkPtzComponent, CCkPtzComponent, _CkPtzComponentEvents_Event {
        
        // This call is used to force a component's PTZ communications to be refreshed
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
    }
}
