/*
 * Wraps a COM class that stitches a stored stream between a start time and a stop time into output
 * at a given path, optionally deskewing it, and raises events through
 * ICkStoredStreamStitcherEvents. Start begins stitching and Abort stops a stitch that is still in
 * progress, so Abort only has work to cancel after a Start.
 */
namespace DVRClientKitModule {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Start takes the stream as a COM interface and the two times as System.DateTime, which COM
    /// interop passes as DATE values. The path goes as a BSTR, followed by a CKDESKEWMODE value, a
    /// double angle and two uint values named nTop and nBottom.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2CEE0F7F-5181-49C9-9ED5-036729ABAC05")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("DVRClientKitModule.ICkStoredStreamStitcherEvents\0")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class CCkStoredStreamStitcherClass : ICkStoredStreamStitcher, CCkStoredStreamStitcher, ICkStoredStreamStitcherEvents_Event {
        
        // This method is used to start stitching
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Start([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICkStoredStream pStoredStream, [System.Runtime.InteropServices.InAttribute()] System.DateTime fStartTime, [System.Runtime.InteropServices.InAttribute()] System.DateTime fStopTime, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sPath, [System.Runtime.InteropServices.InAttribute()] CKDESKEWMODE nDeskewMode, [System.Runtime.InteropServices.InAttribute()] double fDeskewAngle, [System.Runtime.InteropServices.InAttribute()] uint nTop, [System.Runtime.InteropServices.InAttribute()] uint nBottom);
        
        // This method is used to abort stitching while in progress
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Abort();
    }
}
