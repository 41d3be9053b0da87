/*
 * Declares managed views of a native COM client library, so .NET code can call its objects through
 * the runtime's COM interop. The enums carry the numeric codes passed across the boundary. The
 * interfaces describe what each COM object exposes, by dispatch ID and by vtable slot. The classes
 * stand for creatable COM objects whose calls the runtime routes to the native implementation.
 * Collections return IEnumVARIANT enumerators, which a custom marshaler turns into IEnumerator,
 * and event source interfaces are attached to the classes so managed handlers can subscribe.
 */
namespace DVRClientKitModule
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Collections;
	
	
	/// <summary>
	/// These values cross the COM boundary as plain integers, so each number must stay as written;
	/// renumbering would make the native side read a different output format.
	/// </summary>
	[ComVisibleAttribute(true)]
	public enum DVRCLIENTKIT_DECODER_OUTPUTTYPE
	{
		
		DVRCLIENTKIT_DECODER_OUTPUTTYPE_GRAYSCALE = 0,
		
		DVRCLIENTKIT_DECODER_OUTPUTTYPE_RGB24 = 1,
		
		DVRCLIENTKIT_DECODER_OUTPUTTYPE_YV12 = 2,
		
		DVRCLIENTKIT_DECODER_OUTPUTTYPE_YUY2 = 3,
		
		DVRCLIENTKIT_DECODER_OUTPUTTYPE_JPEG = 4,
	}
	
	/// <summary>
	/// UNSPECIFIED is -1, which sits outside the 0 to 3 range of real stream kinds and cannot be
	/// mistaken for VIDEO.
	/// </summary>
	[ComVisibleAttribute(true)]
	public enum DVRCLIENTKIT_STREAMTYPE
	{
		
		DVRCLIENTKIT_STREAMTYPE_UNSPECIFIED = -1,
		
		DVRCLIENTKIT_STREAMTYPE_VIDEO = 0,
		
		DVRCLIENTKIT_STREAMTYPE_MOTION = 1,
		
		DVRCLIENTKIT_STREAMTYPE_AUDIO = 2,
		
		DVRCLIENTKIT_STREAMTYPE_EVENT = 3,
	}
	
	/// <summary>
	/// The values work as bits: ALL is 3, which equals LIVESTREAM (1) combined with MOTIONSTREAM
	/// (2), and NONE is 0 with no bits set.
	/// </summary>
	[ComVisibleAttribute(true)]
	public enum DVRCLIENTKIT_MEDIADEVICE_STREAMTYPEFLAGS
	{
		
		DVRCLIENTKIT_MEDIADEVICE_STREAMTYPEFLAG_NONE = 0,
		
		DVRCLIENTKIT_MEDIADEVICE_STREAMTYPEFLAG_LIVESTREAM = 1,
		
		DVRCLIENTKIT_MEDIADEVICE_STREAMTYPEFLAG_MOTIONSTREAM = 2,
		
		DVRCLIENTKIT_MEDIADEVICE_STREAMTYPEFLAG_ALL = 3,
	}
	
	/// <summary>
	/// VIDEO through EVENT carry the same numbers, 0 to 3, as the matching members of
	/// DVRCLIENTKIT_STREAMTYPE; NOTHING is -1, and VIDEO_META adds 4 beyond that range.
	/// </summary>
	[ComVisibleAttribute(true)]
	public enum DVRCLIENTKIT_RECORDERTYPE
	{
		
		DVRCLIENTKIT_RECORDERTYPE_NOTHING = -1,
		
		DVRCLIENTKIT_RECORDERTYPE_VIDEO = 0,
		
		DVRCLIENTKIT_RECORDERTYPE_MOTION = 1,
		
		DVRCLIENTKIT_RECORDERTYPE_AUDIO = 2,
		
		DVRCLIENTKIT_RECORDERTYPE_EVENT = 3,
		
		DVRCLIENTKIT_RECORDERTYPE_VIDEO_META = 4,
	}
	
	/// <summary>
	/// UNSPECIFIED (-1) marks that no position is chosen, leaving BEGINNING (0) and END (1) as the
	/// only real positions.
	/// </summary>
	[ComVisibleAttribute(true)]
	public enum DVRCLIENTKIT_STREAMPOSITION
	{
		
		DVRCLIENTKIT_STREAMPOSITION_UNSPECIFIED = -1,
		
		DVRCLIENTKIT_STREAMPOSITION_BEGINNING = 0,
		
		DVRCLIENTKIT_STREAMPOSITION_END = 1,
	}
	
	/// <summary>
	/// DISCONNECTEDPAUSE is 3, so the numbers do not follow a connection sequence; compare states
	/// by name rather than with greater-than or less-than.
	/// </summary>
	[ComVisibleAttribute(true)]
	public enum DVRCLIENTKIT_SERVER_STATE
	{
		
		DVRCLIENTKIT_SERVER_STATE_DISCONNECTED = 0,
		
		DVRCLIENTKIT_SERVER_STATE_CONNECTING = 1,
		
		DVRCLIENTKIT_SERVER_STATE_CONNECTED = 2,
		
		DVRCLIENTKIT_SERVER_STATE_DISCONNECTEDPAUSE = 3,
	}
	
	/// <summary>
	/// ComImport means the runtime never supplies an implementation; calls reach a native object
	/// through this GUID. TypeLibType 4160 is FDual plus FDispatchable, so the interface can be
	/// called through its vtable, where slot order follows declaration order, and through IDispatch
	/// by each member's DispId. Reordering members or changing DispIds breaks callers.
	/// </summary>
	[ComImportAttribute()]
	[TypeLibTypeAttribute(4160)]
	[GuidAttribute("748eec79-4285-4195-9368-e4c5a9340411")]
	[ComVisibleAttribute(true)]
	public interface ICkExternalEventRequestFilters
	{
		
		/// <summary>
		/// The name goes out as a BSTR. The result comes back as a BSTR, which the marshaler
		/// converts to a managed string and frees.
		/// </summary>
		[DispIdAttribute(2)]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetFilterValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string sName);
	}
	
	[ComImportAttribute()]
	[TypeLibTypeAttribute(4160)]
	[GuidAttribute("ab5938b5-a9bf-4b5a-8ba3-3cc7b1d9db9e")]
	[ComVisibleAttribute(true)]
	public interface ICkExternalEventRequest
	{
		
		/// <summary>
		/// pExternalEvent is marshalled as an interface pointer, so the native side receives a
		/// reference to the object, not a copy of its data.
		/// </summary>
		[DispIdAttribute(1)]
		void AddExternalEvent([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CCkExternalEvent pExternalEvent);
		
		[DispIdAttribute(2)]
		void RequestCompleted();
	}
	
	[ComImportAttribute()]
	[TypeLibTypeAttribute(4160)]
	[GuidAttribute("755941af-3751-48e9-95cf-cf5ce4e7466e")]
	[ComVisibleAttribute(true)]
	public interface ICkArchiveStreamGroup
	{
		
		[DispIdAttribute(1)]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string Title
		{
			[DispIdAttribute(1)]
			[return: MarshalAsAttribute(UnmanagedType.BStr)]
			get;
		}
		
		/// <summary>
		/// The returned interface pointer is wrapped in a runtime callable wrapper, which keeps the
		/// native object alive until the wrapper is released or collected.
		/// </summary>
		[DispIdAttribute(11)]
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		ICkStoredStream CreateStoredStream();
	}
	
	[ComImportAttribute()]
	[TypeLibTypeAttribute(4160)]
	[GuidAttribute("ad4ad83e-f395-4ed6-aa77-6632cd15b094")]
	[ComVisibleAttribute(true)]
	public interface ICkArchiveStreamGroups : IEnumerable
	{
		
		/// <summary>
		/// DispId 0 is DISPID_VALUE, which makes this indexer the default member for late-bound
		/// clients.
		/// </summary>
		[DispIdAttribute(0)]
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		ICkArchiveStreamGroup this[[InAttribute()] int Index]
		{
			[DispIdAttribute(0)]
			[return: MarshalAsAttribute(UnmanagedType.Interface)]
			get;
		}
		
		[DispIdAttribute(1)]
		int Count
		{
			[DispIdAttribute(1)]
			get;
		}
		
		/// <summary>
		/// DispId -4 is DISPID_NEWENUM. The native method returns an IEnumVARIANT, and the custom
		/// marshaler wraps it as an IEnumerator so foreach works over the collection.
		/// </summary>
		[DispIdAttribute(-4)]
		[return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
			", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
			"d50a3a")]
		IEnumerator GetEnumerator();
	}
	
	[ComImportAttribute()]
	[TypeLibTypeAttribute(4160)]
	[GuidAttribute("5d4e4f7d-bb3b-4801-8322-455052e976de")]
	[ComVisibleAttribute(true)]
	public interface ICkExternalEventSource
	{
		
		/// <summary>
		/// The event is handed to the native object by interface reference, like AddExternalEvent
		/// on ICkExternalEventRequest.
		/// </summary>
		[DispIdAttribute(1)]
		void OnExternalEvent([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CCkExternalEvent pExternalEvent);
		
		[DispIdAttribute(2)]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string Guid
		{
			[DispIdAttribute(2)]
			[return: MarshalAsAttribute(UnmanagedType.BStr)]
			get;
		}
		
		[DispIdAttribute(3)]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string Title
		{
			[DispIdAttribute(3)]
			[return: MarshalAsAttribute(UnmanagedType.BStr)]
			get;
			[DispIdAttribute(3)]
			[param: InAttribute()]
			[param: MarshalAsAttribute(UnmanagedType.BStr)]
			set;
		}
		
		[DispIdAttribute(4)]
		void AddTarget([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string sTarget);
		
		[DispIdAttribute(5)]
		void RemoveTarget([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string sTarget);
		
		[DispIdAttribute(6)]
		uint AddRowFormat([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CCkExternalEventSourceUiRowFormat pRowFormat);
		
		[DispIdAttribute(7)]
		void RemoveRowFormat([InAttribute()] int nRowFormatIdentifier);
		
		[DispIdAttribute(8)]
		void AddTargetEvent([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string sTargetEventTitle, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string sTargetEventIdentifier);
		
		[DispIdAttribute(9)]
		void RemoveTargetEvent([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string sTargetEventIdentifier);
	}
	
	[ComImportAttribute()]
	[TypeLibTypeAttribute(4160)]
	[GuidAttribute("331840f0-aef3-4e6f-9517-011531110c7f")]
	[ComVisibleAttribute(true)]
	public interface ICkExternalEventFilters
	{
		
		[DispIdAttribute(1)]
		void AddFilter([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CCkExternalEventFilter pFilter);
	}
	
	[ComImportAttribute()]
	[TypeLibTypeAttribute(4160)]
	[GuidAttribute("fbedc1be-8583-4c70-8a05-0c5210474d4b")]
	[ComVisibleAttribute(true)]
	public interface ICkExternalEventSourceUiColumns
	{
		
		[DispIdAttribute(1)]
		void AddColumn([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CCkExternalEventSourceUiColumn pColumn);
	}
	
	[ComImportAttribute()]
	[TypeLibTypeAttribute(4160)]
	[GuidAttribute("e5687017-c0eb-4b57-bbd4-6d68a076eeab")]
	[ComVisibleAttribute(true)]
	public interface ICkDownsampleFilter
	{
		
		[DispIdAttribute(1)]
		void SetExtent([InAttribute()] int nWidth, [InAttribute()] int nHeight);
	}
	
	[ComImportAttribute()]
	[TypeLibTypeAttribute(4160)]
	[GuidAttribute("110cb53d-7f74-4d56-84c9-8955999efdc8")]
	[ComVisibleAttribute(true)]
	public interface ICkAudioTransmitter
	{
		
		[DispIdAttribute(1)]
		void StartTransmission([InAttribute()] uint nTimeToHold, [InAttribute()] uint nSamplePoolSize);
		
		[DispIdAttribute(2)]
		void StopTransmission();
		
		[DispIdAttribute(3)]
		void PushSample([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ICkSample pClientKitSample);
		
		/// <summary>
		/// pData is passed by reference, so the native method receives the address of that byte.
		/// Pass the first element of a buffer and give its length in bytes as nDataSize. fTime is
		/// marshalled as an OLE Automation DATE, a double.
		/// </summary>
		[DispIdAttribute(4)]
		void PushData([InAttribute()] ref byte pData, [InAttribute()] uint nDataSize, [InAttribute()] System.DateTime fTime);
	}
	
	/// <summary>
	/// Unlike the other interfaces, this one is IUnknown-only and has no IDispatch. It can only be
	/// called early-bound through its vtable, where member order decides the slot.
	/// </summary>
	[ComImportAttribute()]
	[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
	[GuidAttribute("00e1e815-2626-495f-9af9-52d995ace0c9")]
	[ComVisibleAttribute(true)]
	public interface ICkAudioSample
	{
		
		/// <summary>
		/// InternalCall with the Runtime code type tells the CLR that no IL body exists and that
		/// the call is dispatched into the COM object.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Initialize([InAttribute()] CKMEDIATYPE nMediaType, [InAttribute()] ushort nChannels, [InAttribute()] uint nRate, [InAttribute()] ushort nBitsPerSample);
	}
	
	[ComImportAttribute()]
	[TypeLibTypeAttribute(4160)]
	[GuidAttribute("e690c6cb-0f03-4952-ba92-80c6ab00e135")]
	[ComVisibleAttribute(true)]
	public interface ICkAudioDecoder
	{
		
		/// <summary>
		/// Both sample arguments are bare IUnknown objects, so any COM object can be passed, and
		/// the native decoder queries them for the interfaces it needs.
		/// </summary>
		[DispIdAttribute(1)]
		void Decode([InAttribute()] CKMEDIATYPE OutputMediaType, [InAttribute()] [MarshalAsAttribute(UnmanagedType.IUnknown)] object pSampleUnknown, [InAttribute()] [MarshalAsAttribute(UnmanagedType.IUnknown)] object pDecodedSampleUnknown);
	}
	
	[ComImportAttribute()]
	[TypeLibTypeAttribute(4160)]
	[GuidAttribute("83a4bf99-3c91-4459-808e-b24c2965e65a")]
	[ComVisibleAttribute(true)]
	public interface ICkExternalArchive
	{
		
		[DispIdAttribute(1)]
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string Path
		{
			[DispIdAttribute(1)]
			[return: MarshalAsAttribute(UnmanagedType.BStr)]
			get;
			[DispIdAttribute(1)]
			[param: InAttribute()]
			[param: MarshalAsAttribute(UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Returns the collection interface declared above, with its default indexer, Count and
		/// enumerator.
		/// </summary>
		[DispIdAttribute(11)]
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		ICkArchiveStreamGroups GetArchiveStreamGroups();
	}
	
	[ComImportAttribute()]
	[TypeLibTypeAttribute(4160)]
	[GuidAttribute("5c61a9b4-0907-46c7-a575-14c6d9badf6f")]
	[ComVisibleAttribute(true)]
	public interface ICkExternalEventSourceUiRowFormat
	{
		
		[DispIdAttribute(1)]
		void AddColumnFormat([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CCkExternalEventSourceUiColumnFormat pColumnFormat);
	}
	
	/// <summary>
	/// A ComImport class with no class interface. Creating it with new asks COM for the object
	/// registered under the GUID below, and each extern method forwards to the matching member of
	/// an implemented interface.
	/// </summary>
	[ComImportAttribute()]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[ComSourceInterfacesAttribute("DVRClientKitModule.IServerEvents\0")]
	[GuidAttribute("63a6c58f-a48a-429d-919a-ff66361cfd03")]
	[ComVisibleAttribute(true)]
	public class CServerClass : IServer, CServer, IServerEvents_Event
	{
		
		/// <summary>
		/// extern with no body: the runtime supplies the call, so no managed code can be placed
		/// here.
		/// </summary>
		[DispIdAttribute(5)]
		public virtual extern void Connect();
		
		[DispIdAttribute(6)]
		public virtual extern void Disconnect();
	}
	
	[ComImportAttribute()]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[Guid("54EAE6B7-8024-460D-AE51-E3B974542569")]
	[ComSourceInterfacesAttribute("DVRClientKitModule.ILayoutToursEvents\0")]
	[ComVisibleAttribute(true)]
	public class CLayoutToursClass : ILayoutTours, CLayoutTours, ILayoutToursEvents_Event, IEnumerable
	{
		
		/// <summary>
		/// TypeLibFunc 1 is FRestricted, which hides the enumerator from late-bound browsing while
		/// foreach still works through IEnumerable.
		/// </summary>
		[DispIdAttribute(-4)]
		[TypeLibFuncAttribute(1)]
		[return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
			", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
			"d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
		
		/// <summary>
		/// The new item comes back as a typed interface reference wrapped by the runtime, and the
		/// name travels as a BSTR.
		/// </summary>
		[DispIdAttribute(2)]
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		public virtual extern CLayoutTour Add([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string sName);
		
		[DispIdAttribute(3)]
		public virtual extern void Remove([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string sName);
	}
	
	[ComImportAttribute()]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[Guid("FD8021F3-13D1-4D8B-8666-179A9EB6284C")]
	[ComSourceInterfacesAttribute("DVRClientKitModule.ILayoutsEvents\0")]
	[ComVisibleAttribute(true)]
	public class CLayoutsClass : ILayouts, CLayouts, ILayoutsEvents_Event, IEnumerable
	{
		
		/// <summary>
		/// Same enumerator pattern as CLayoutToursClass: DISPID_NEWENUM, marshalled to IEnumerator.
		/// </summary>
		[DispIdAttribute(-4)]
		[TypeLibFuncAttribute(1)]
		[return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
			", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
			"d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
		
		[DispIdAttribute(2)]
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		public virtual extern CLayout Add([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string sName);
		
		[DispIdAttribute(3)]
		public virtual extern void Remove([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string sName);
	}
	
	[ComImportAttribute()]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[ComSourceInterfacesAttribute("DVRClientKitModule._ScreenOverlayEvents\0")]
	[TypeLibTypeAttribute(2)]
	[GuidAttribute("2837cb85-0a3d-47bc-a101-fe4507e997ca")]
	[ComVisibleAttribute(true)]
	public class CScreenOverlayClass : IScreenOverlay, CScreenOverlay, _ScreenOverlayEvents_Event
	{
		
		/// <summary>
		/// The screen argument crosses as a bare IUnknown, so the native side decides which
		/// interface to query it for.
		/// </summary>
		[DispIdAttribute(1)]
		public virtual extern void Initialize([InAttribute()] [MarshalAsAttribute(UnmanagedType.IUnknown)] object pScreenUnknown);
		
		[DispIdAttribute(2)]
		public virtual extern void Terminate();
	}
}
