// Stand-in for the DVR client kit's type library (outside code): the interfaces that the part's
// interop classes implement and its code calls, with the called members only. The coclass
// interfaces that the code creates with new name a stand-in class of DVRClientKitStandIn.cs,
// since the kit's COM server cannot be had here.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace DVRClientKitModule
{
	[Flags]
	public enum CKSAMPLEFLAG
	{
		CKSAMPLEFLAG_NONE = 0,
		CKSAMPLEFLAG_IFRAME = 1,
	}

	// ---- the kit ----
	public interface IDVRClientKit
	{
		ICkServer CreateServer(string sCustomTitle);
		void RemoveServer(ICkServer pServer);
		string GetExceptionDescription(int nhResult);
		object CreateServersFromFile(string sFileName);
	}

	[ComImport, Guid("17D318EB-B5AB-4E5C-B4DF-A865D03D2001"), CoClass(typeof(DVRClientKitStandIn))]
	public interface CDVRClientKit : IDVRClientKit, _DVRClientKitEvents_Event { }

	// ---- servers and their cameras ----
	public interface ICkServer
	{
		string Host { get; set; }
		string UserName { get; set; }
		string UserPassword { get; set; }
		bool AutoReconnect { get; set; }
		void Connect();
		void Disconnect();
		DVRCLIENTKIT_SERVER_STATE GetServerState();
		/// <summary>The server's cameras, as an object[] of ICkMediaDevice.</summary>
		object GetMediaDevices();
		bool IsExternalEventSourceRegistered(string sGuid);
		string RegisterExternalEventSource(CCkExternalEventSourceConfiguration pConfiguration);
		void UnregisterExternalEventSource(string sGuid);
		ICkExternalEventSource ConnectExternalEventSource(string sGuid);
	}

	public interface ICkServerPermissions
	{
		bool QueryAuthorizationEx(string sUserName, string sHashMethod, ref object pvExpireDate, object vGroups, string sPasswordHash);
	}

	public interface ICkMediaDevice
	{
		string Title { get; }
		bool Enabled { get; }
		string GetIdentifier();
		ICkServer GetServer();
		void StartLiveView();
		void StopLiveView();
		ICkStoredStream GetStoredStreamByTime(DateTime fTime, bool bTakeNearest);
		/// <summary>The camera's recordings, as an object[] of ICkStoredStream.</summary>
		object GetStoredStreams();
	}

	public interface ICkStoredStream
	{
		double Rate { get; set; }
		DateTime PlaybackTime { get; set; }
		void Play();
		void Pause();
		void GetNextSample();
		void GetPreviousSample();
	}

	public interface ICkStoredStreamInternalController
	{
		void GetSampleData(out DateTime fTime, out int nFlags, out object vFormat, out object vData);
		void GetSample(ICkSample pSample);
		void SeekPrev();
		void SeekNext();
	}

	public interface ICkStoredStreamExport { }
	public interface ICkStoredStreamStitcher { }
	public interface CCkStoredStreamStitcher : ICkStoredStreamStitcher, ICkStoredStreamStitcherEvents_Event { }

	// ---- samples ----
	public interface ICkSample
	{
		uint Size { get; }
		IntPtr Data { get; }
		bool IsKeyFrame { get; }
		CKMEDIATYPE MediaType { get; }
		DateTime Time { get; }
		void Push(object pSource);
	}

	public interface ICkSampleSetup { }

	public interface ICkVideoSample
	{
		uint Width { get; }
		uint Height { get; }
	}

	[ComImport, Guid("890463AA-CDEA-4801-A1CF-685AC8051901"), CoClass(typeof(CkVideoSampleStandIn))]
	public interface CCkVideoSample : ICkSample, ICkSampleSetup, ICkVideoSample { }

	public interface ICkVideoDecoder
	{
		void Decode(CKMEDIATYPE nOutputMediaType, ICkSample pSample, ICkSample pDecodedSample);
		void Encode(CKMEDIATYPE nOutputMediaType, ICkSample pSample, ICkSample pEncodedSample);
	}

	[ComImport, Guid("890463AA-CDEA-4801-A1CF-685AC8051902"), CoClass(typeof(CkVideoDecoderStandIn))]
	public interface CCkVideoDecoder : ICkVideoDecoder { }

	public interface ICkScreenInjector
	{
		CKSAMPLEINJECTMODE InjectMode { get; set; }
		object Screen { get; set; }
		void InjectSample(ICkSample pSample);
	}

	[ComImport, Guid("890463AA-CDEA-4801-A1CF-685AC8051903"), CoClass(typeof(CkScreenInjectorStandIn))]
	public interface CCkScreenInjector : ICkScreenInjector { }

	public interface CCkAudioSample : ICkSample, ICkSampleSetup, ICkAudioSample { }
	public interface CCkAudioDecoder : ICkAudioDecoder { }
	public interface IClientKitDecoder { }
	public interface IClientKitDecoder2 { }
	public interface CClientKitDecoder : IClientKitDecoder, IClientKitDecoder2 { }
	public interface ICkPtzComponent { }
	public interface CCkPtzComponent : ICkPtzComponent, _CkPtzComponentEvents_Event { }

	// ---- external events ----
	[ComImport, Guid("5d4e4f7d-bb3b-4801-8322-455052e97601"), CoClass(typeof(CkExternalEventStandIn))]
	public interface CCkExternalEvent
	{
		string Event { get; set; }
		string Target { get; set; }
		int RowFormatIdentifier { get; set; }
		DateTime Time { get; set; }
	}

	[ComImport, Guid("5d4e4f7d-bb3b-4801-8322-455052e97602"), CoClass(typeof(CkExternalEventFilterStandIn))]
	public interface CCkExternalEventFilter
	{
		string Name { get; set; }
	}

	[ComImport, Guid("5d4e4f7d-bb3b-4801-8322-455052e97603"), CoClass(typeof(CkExternalEventFiltersStandIn))]
	public interface CCkExternalEventFilters : ICkExternalEventFilters { }

	[ComImport, Guid("5d4e4f7d-bb3b-4801-8322-455052e97604"), CoClass(typeof(CkExternalEventSourceUiColumnStandIn))]
	public interface CCkExternalEventSourceUiColumn
	{
		string Title { get; set; }
		string EventProperty { get; set; }
	}

	[ComImport, Guid("5d4e4f7d-bb3b-4801-8322-455052e97605"), CoClass(typeof(CkExternalEventSourceUiColumnsStandIn))]
	public interface CCkExternalEventSourceUiColumns : ICkExternalEventSourceUiColumns
	{
		string TimeColumnTitle { get; set; }
	}

	[ComImport, Guid("5d4e4f7d-bb3b-4801-8322-455052e97606"), CoClass(typeof(CkExternalEventSourceUiColumnFormatStandIn))]
	public interface CCkExternalEventSourceUiColumnFormat
	{
		int BackgroundColor { get; set; }
		int ColumnIndex { get; set; }
	}

	[ComImport, Guid("5d4e4f7d-bb3b-4801-8322-455052e97607"), CoClass(typeof(CkExternalEventSourceUiRowFormatStandIn))]
	public interface CCkExternalEventSourceUiRowFormat : ICkExternalEventSourceUiRowFormat { }

	[ComImport, Guid("5d4e4f7d-bb3b-4801-8322-455052e97608"), CoClass(typeof(CkExternalEventSourceConfigurationStandIn))]
	public interface CCkExternalEventSourceConfiguration
	{
		string Guid { get; set; }
		string Title { get; set; }
		CCkExternalEventSourceUiColumns Columns { get; set; }
		object Targets { get; set; }
		CCkExternalEventFilters Filters { get; set; }
	}

	public interface CCkExternalEventRequest : ICkExternalEventRequest { }

	public interface CCkExternalEventRequestFilters : ICkExternalEventRequestFilters
	{
		/// <summary>Names of the filters the request carries, as a string[].</summary>
		object Names { get; }
	}

	// ---- the rest of the type library that the part's interop classes name ----
	public interface IServer { }
	public interface CServer : IServer, IServerEvents_Event { }
	public interface ILayout { }
	public interface CLayout : ILayout { }
	public interface ILayoutTour { }
	public interface CLayoutTour : ILayoutTour { }
	public interface ILayouts { }
	public interface CLayouts : ILayouts, ILayoutsEvents_Event { }
	public interface ILayoutTours { }
	public interface CLayoutTours : ILayoutTours, ILayoutToursEvents_Event { }
	public interface IScreenOverlay { }
	public interface CScreenOverlay : IScreenOverlay, _ScreenOverlayEvents_Event { }
	/// <summary>Marker for the overlay's event source; handlers attach through _ScreenOverlayEvents_EventProvider.</summary>
	public interface _ScreenOverlayEvents_Event { }
}
