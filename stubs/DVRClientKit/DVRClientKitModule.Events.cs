// Stand-in for the event interfaces and delegates of the DVR client kit's type library (outside code):
// written from the part's sink helpers, which implement these interfaces.
using System;
using System.Runtime.InteropServices;

namespace DVRClientKitModule
{
	/// <summary>Event interface of the component; the part's sink helper implements it.</summary>
	public interface _DVRClientKitEvents
	{
		void OnServerConnecting(ICkServer server);
		void OnServerConnected(ICkServer server, int connectResult);
		void OnServerDisconnecting(ICkServer server, int reason);
		void OnServerDisconnected(ICkServer server, int reason);
		void OnSample(ICkMediaDevice device_, ICkSample sample);
		void OnMotion(ICkMediaDevice device_);
		void OnNotification(ICkMediaDevice device_, int notification, object param);
		void OnStoredStreamSample(ICkStoredStream stream, System.DateTime recordTime);
		void OnMotionStarted(ICkMediaDevice device_);
		void OnMotionStopped(ICkMediaDevice device_);
		void OnRecorderActivated(ICkMediaDevice device_, DVRCLIENTKIT_RECORDERTYPE recorderType);
		void OnRecorderDeactivated(ICkMediaDevice device_, DVRCLIENTKIT_RECORDERTYPE recorderType);
		void OnStoredStreamBuffering(ICkStoredStream stream, uint progress, uint bufLen);
		void OnStoredStreamFinished(ICkStoredStream stream, DVRCLIENTKIT_STREAMPOSITION streamPosition);
		void OnStoredStreamError(ICkStoredStream stream, int errorCode);
		void OnStoredStreamSample2(ICkStoredStream stream, ICkSample sample);
		void OnMotion2(ICkMediaDevice device_, object saferrayMotionRegions);
		void OnExportProgress(ICkStoredStreamExport streamExport, double progress);
		void OnExportCompleted(ICkStoredStreamExport streamExport, int status, object exportedFileOrLockForm);
		void OnAudioSample(ICkMediaDevice device_, ICkSample sample);
		void OnExternalEventsRequested(string uId, System.DateTime startTime, System.DateTime endTime, CCkExternalEventRequestFilters filters, CCkExternalEventRequest request);
		void OnExternalArchiveOpened(string uId, ICkArchiveStreamGroups streamGroups);
	}
	/// <summary>Marker for the component's event source; handlers attach through _DVRClientKitEvents_EventProvider.</summary>
	public interface _DVRClientKitEvents_Event { }
	public delegate void _DVRClientKitEvents_OnSampleEventHandler(ICkMediaDevice device_, ICkSample sample);
	public delegate void _DVRClientKitEvents_OnStoredStreamSample2EventHandler(ICkStoredStream stream, ICkSample sample);
	public delegate void _DVRClientKitEvents_OnMotion2EventHandler(ICkMediaDevice device_, object saferrayMotionRegions);
	public delegate void _DVRClientKitEvents_OnExportProgressEventHandler(ICkStoredStreamExport streamExport, double progress);
	public delegate void _DVRClientKitEvents_OnExportCompletedEventHandler(ICkStoredStreamExport streamExport, int status, object exportedFileOrLockForm);
	public delegate void _DVRClientKitEvents_OnAudioSampleEventHandler(ICkMediaDevice device_, ICkSample sample);
	public delegate void _DVRClientKitEvents_OnExternalEventsRequestedEventHandler(string uId, System.DateTime startTime, System.DateTime endTime, CCkExternalEventRequestFilters filters, CCkExternalEventRequest request);
	public delegate void _DVRClientKitEvents_OnExternalArchiveOpenedEventHandler(string uId, ICkArchiveStreamGroups streamGroups);
	/// <summary>Event interface of the component; the part's sink helper implements it.</summary>
	public interface _CkPtzComponentEvents
	{
		void OnError(int hResult);
	}
	/// <summary>Marker for the component's event source; handlers attach through _CkPtzComponentEvents_EventProvider.</summary>
	public interface _CkPtzComponentEvents_Event { }
	public delegate void _CkPtzComponentEvents_OnErrorEventHandler(int hResult);
	/// <summary>Event interface of the component; the part's sink helper implements it.</summary>
	public interface IServerEvents
	{
		void OnConnecting();
		void OnConnected();
		void OnDisconnecting(int nCloseCode);
		void OnDisconnected(int nCloseCode);
		void OnTitleChanged();
		void OnLiveStreamsAndGroupsFetched(int dwError);
		void OnArchiveStreamsAndGroupsFetched(int dwError);
	}
	/// <summary>Marker for the component's event source; handlers attach through IServerEvents_EventProvider.</summary>
	public interface IServerEvents_Event { }
	public delegate void IServerEvents_OnConnectingEventHandler();
	public delegate void IServerEvents_OnConnectedEventHandler();
	public delegate void IServerEvents_OnDisconnectingEventHandler(int nCloseCode);
	public delegate void IServerEvents_OnDisconnectedEventHandler(int nCloseCode);
	public delegate void IServerEvents_OnTitleChangedEventHandler();
	public delegate void IServerEvents_OnLiveStreamsAndGroupsFetchedEventHandler(int dwError);
	public delegate void IServerEvents_OnArchiveStreamsAndGroupsFetchedEventHandler(int dwError);
	/// <summary>Event interface of the component; the part's sink helper implements it.</summary>
	public interface ILayoutToursEvents
	{
		void OnChanged();
		void OnActivating(CLayoutTour layoutTour);
	}
	/// <summary>Marker for the component's event source; handlers attach through ILayoutToursEvents_EventProvider.</summary>
	public interface ILayoutToursEvents_Event { }
	public delegate void ILayoutToursEvents_OnChangedEventHandler();
	public delegate void ILayoutToursEvents_OnActivatingEventHandler(CLayoutTour layoutTour);
	/// <summary>Event interface of the component; the part's sink helper implements it.</summary>
	public interface IServersEvents
	{
		void OnAdded(CServer server);
		void OnRemoving(CServer server);
		void OnSorted();
	}
	/// <summary>Marker for the component's event source; handlers attach through IServersEvents_EventProvider.</summary>
	public interface IServersEvents_Event { }
	public delegate void IServersEvents_OnAddedEventHandler(CServer server);
	public delegate void IServersEvents_OnRemovingEventHandler(CServer server);
	public delegate void IServersEvents_OnSortedEventHandler();
	/// <summary>Event interface of the component; the part's sink helper implements it.</summary>
	public interface ILayoutsEvents
	{
		void OnChanged();
		void OnSaving(CLayout layout);
		void OnActivating(CLayout layout);
		void OnElementChanged(CLayout layout);
	}
	/// <summary>Marker for the component's event source; handlers attach through ILayoutsEvents_EventProvider.</summary>
	public interface ILayoutsEvents_Event { }
	public delegate void ILayoutsEvents_OnChangedEventHandler();
	public delegate void ILayoutsEvents_OnSavingEventHandler(CLayout layout);
	public delegate void ILayoutsEvents_OnActivatingEventHandler(CLayout layout);
	public delegate void ILayoutsEvents_OnElementChangedEventHandler(CLayout layout);
	/// <summary>Event interface of the component; the part's sink helper implements it.</summary>
	public interface ICkStoredStreamStitcherEvents
	{
		void Finished(CCkStoredStreamStitcher stitcher, int result);
	}
	/// <summary>Marker for the component's event source; handlers attach through ICkStoredStreamStitcherEvents_EventProvider.</summary>
	public interface ICkStoredStreamStitcherEvents_Event { }
	public delegate void ICkStoredStreamStitcherEvents_FinishedEventHandler(CCkStoredStreamStitcher stitcher, int result);
	/// <summary>Event interface of the component; the part's sink helper implements it.</summary>
	public interface IDocumentEvents
	{
		void OnFilenameChanged();
		void OnDirtyChanged();
		void OnInitialized();
		void OnWritingToFile();
		void OnAlertingLiveStream(CServer server, string text);
		void OnEvent(string text);
	}
	/// <summary>Marker for the component's event source; handlers attach through IDocumentEvents_EventProvider.</summary>
	public interface IDocumentEvents_Event { }
	public delegate void IDocumentEvents_OnFilenameChangedEventHandler();
	public delegate void IDocumentEvents_OnDirtyChangedEventHandler();
	public delegate void IDocumentEvents_OnInitializedEventHandler();
	public delegate void IDocumentEvents_OnWritingToFileEventHandler();
	public delegate void IDocumentEvents_OnAlertingLiveStreamEventHandler(CServer server, string text);
	public delegate void IDocumentEvents_OnEventEventHandler(string text);
}
