// Stand-in for the DVR client kit's type library (outside code): the interfaces that the part's
// interop classes implement and its code calls, with the called members only.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace DVRClientKitModule
{
	public interface CAudioRender { }
	public interface CCkAudioDecoder { }
	public interface CCkAudioSample { }
	public interface CCkExternalEvent { }
	public interface CCkExternalEventFilter { }
	public interface CCkExternalEventFilters { }
	public interface CCkExternalEventRequest { }
	public interface CCkExternalEventRequestFilters { }
	public interface CCkExternalEventSourceUiColumn { }
	public interface CCkExternalEventSourceUiColumnFormat { }
	public interface CCkExternalEventSourceUiColumns { }
	public interface CCkExternalEventSourceUiRowFormat { }
	public interface CCkPtzComponent { }
	public interface CCkStoredStreamStitcher { }
	public interface CCkVideoSample { }
	public interface CClientKitDecoder { }
	public interface CDVRClientKit { }
	public interface CLayout { }
	public interface CLayoutTour { }
	public interface CLayoutTours { }
	public interface CLayouts { }
	public interface CScreenOverlay { }
	public interface CServer { }
	public interface ICkMediaDevice { }
	public interface ICkPtzComponent { }
	public interface ICkSample { }
	public interface ICkSampleSetup { }
	public interface ICkScreenInjector { }
	public interface ICkServer { }
	public interface ICkStoredStream { }
	public interface ICkStoredStreamExport { }
	public interface ICkStoredStreamStitcher { }
	public interface ICkVideoDecoder { }
	public interface ICkVideoSample { }
	public interface IClientKitDecoder { }
	public interface IClientKitDecoder2 { }
	public interface IDVRClientKit { }
	public interface ILayout { }
	public interface ILayoutTour { }
	public interface ILayoutTours { }
	public interface ILayouts { }
	public interface IScreenOverlay { }
	public interface IServer { }
	/// <summary>Marker for the overlay's event source; handlers attach through _ScreenOverlayEvents_EventProvider.</summary>
	public interface _ScreenOverlayEvents_Event { }
}
