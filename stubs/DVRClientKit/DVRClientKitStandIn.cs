// Stand-in for the DVR client kit's COM server (outside code, cannot be had here). It keeps the
// servers the program creates and raises the kit's events through connection points, as the COM
// server does, so the part's event providers and sink helpers work unchanged. No DVR server can
// be reached through it: Connect reports the server disconnected with DisconnectedNoKit.
// Samples, the decoder and the screen injector do their work on JPEG and planar YV12/grayscale
// frames with System.Drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace DVRClientKitModule
{
	/// <summary>One connection point: the sinks advised to it, by cookie.</summary>
	internal sealed class ConnectionPointStandIn : IConnectionPoint
	{
		readonly IConnectionPointContainer _container;
		readonly Guid _iid;
		readonly Dictionary<int, object> _sinks = new Dictionary<int, object>();
		int _nextCookie = 1;

		public ConnectionPointStandIn(IConnectionPointContainer container, Guid iid)
		{
			_container = container;
			_iid = iid;
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			lock (_sinks) { pdwCookie = _nextCookie++; _sinks.Add(pdwCookie, pUnkSink); }
		}

		public void Unadvise(int dwCookie)
		{
			lock (_sinks) _sinks.Remove(dwCookie);
		}

		public void GetConnectionInterface(out Guid pIID) { pIID = _iid; }
		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = _container; }
		public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }

		public void Raise<T>(Action<T> call) where T : class
		{
			object[] sinks;
			lock (_sinks) { sinks = new object[_sinks.Count]; _sinks.Values.CopyTo(sinks, 0); }
			foreach (var sink in sinks)
			{
				var s = sink as T;
				if (s != null) call(s);
			}
		}
	}

	/// <summary>The client kit: creates and removes servers and raises _DVRClientKitEvents.</summary>
	public class DVRClientKitStandIn : CDVRClientKit, IConnectionPointContainer
	{
		/// <summary>HRESULT of a connection that the stand-in cannot make: no DVR client kit here.</summary>
		public const int DisconnectedNoKit = unchecked((int)0x800704C9);

		internal static readonly Guid EventsIid = new Guid("{B163996F-1160-4FEE-AA3A-54A925E221E9}");
		readonly ConnectionPointStandIn _events;
		readonly List<CkServerStandIn> _servers = new List<CkServerStandIn>();

		public DVRClientKitStandIn()
		{
			_events = new ConnectionPointStandIn(this, EventsIid);
		}

		public ICkServer CreateServer(string sCustomTitle)
		{
			var server = new CkServerStandIn(this, sCustomTitle);
			lock (_servers) _servers.Add(server);
			return server;
		}

		public void RemoveServer(ICkServer pServer)
		{
			var server = pServer as CkServerStandIn;
			if (server == null) throw new ArgumentException("Not a server of this kit", "pServer");
			lock (_servers) _servers.Remove(server);
		}

		public string GetExceptionDescription(int nhResult)
		{
			if (nhResult == DisconnectedNoKit)
				return "The DVR server cannot be reached: no DVR client kit is installed on this computer.";
			var ex = Marshal.GetExceptionForHR(nhResult);
			return ex == null ? "No error" : string.Format("{0} (0x{1:X8})", ex.Message, nhResult);
		}

		public object CreateServersFromFile(string sFileName)
		{
			throw new COMException("DVR client configuration files can be read only by the DVR client kit, which is not installed", unchecked((int)0x80004001));
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			if (riid != EventsIid) throw new COMException("No such connection point", unchecked((int)0x80040200));
			ppCP = _events;
		}

		/// <summary>Raises an event on the thread of the given context, or at once without one.</summary>
		internal void Raise(SynchronizationContext context, Action<_DVRClientKitEvents> call)
		{
			if (context == null) _events.Raise(call);
			else context.Post(_ => _events.Raise(call), null);
		}
	}

	/// <summary>A DVR server of the kit. With no kit to speak the server's protocol it never connects.</summary>
	public class CkServerStandIn : ICkServer, ICkServerPermissions
	{
		readonly DVRClientKitStandIn _kit;
		DVRCLIENTKIT_SERVER_STATE _state = DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_DISCONNECTED;

		internal CkServerStandIn(DVRClientKitStandIn kit, string title)
		{
			_kit = kit;
			Title = title;
		}

		public string Title { get; private set; }
		public string Host { get; set; }
		public string UserName { get; set; }
		public string UserPassword { get; set; }
		public bool AutoReconnect { get; set; }

		public DVRCLIENTKIT_SERVER_STATE GetServerState() { return _state; }

		/// <summary>Starts connecting; the kit reports OnServerConnecting, then OnServerDisconnected with DisconnectedNoKit.</summary>
		public void Connect()
		{
			if (string.IsNullOrEmpty(Host)) throw new COMException("No host given", unchecked((int)0x80070057));
			var context = SynchronizationContext.Current;
			_state = DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_CONNECTING;
			_kit.Raise(context, sink => sink.OnServerConnecting(this));
			_kit.Raise(context, sink =>
			{
				_state = DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_DISCONNECTED;
				sink.OnServerDisconnected(this, DVRClientKitStandIn.DisconnectedNoKit);
			});
		}

		public void Disconnect()
		{
			if (_state == DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_DISCONNECTED) return;
			_state = DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_DISCONNECTED;
			_kit.Raise(SynchronizationContext.Current, sink => sink.OnServerDisconnected(this, 0));
		}

		/// <summary>The cameras the server announced: none, since it never connects.</summary>
		public object GetMediaDevices() { return new object[0]; }

		static COMException NotConnected() { return new COMException("The DVR server is not connected", DVRClientKitStandIn.DisconnectedNoKit); }

		public bool IsExternalEventSourceRegistered(string sGuid) { throw NotConnected(); }
		public string RegisterExternalEventSource(CCkExternalEventSourceConfiguration pConfiguration) { throw NotConnected(); }
		public void UnregisterExternalEventSource(string sGuid) { throw NotConnected(); }
		public ICkExternalEventSource ConnectExternalEventSource(string sGuid) { throw NotConnected(); }

		/// <summary>Users are checked by the DVR server; unconnected, nobody is authorized.</summary>
		public bool QueryAuthorizationEx(string sUserName, string sHashMethod, ref object pvExpireDate, object vGroups, string sPasswordHash)
		{
			return false;
		}
	}

	/// <summary>A video frame: JPEG data, or planar YV12/grayscale with its size.</summary>
	public class CkVideoSampleStandIn : CCkVideoSample
	{
		byte[] _data = new byte[0];
		GCHandle _pin;

		public uint Width { get; internal set; }
		public uint Height { get; internal set; }
		public CKMEDIATYPE MediaType { get; internal set; }
		public DateTime Time { get; internal set; }
		public bool IsKeyFrame { get; internal set; }
		public uint Size { get { return (uint)_data.Length; } }

		/// <summary>Address of the frame's bytes, kept fixed while the sample lives.</summary>
		public IntPtr Data
		{
			get
			{
				if (!_pin.IsAllocated) _pin = GCHandle.Alloc(_data, GCHandleType.Pinned);
				return _pin.AddrOfPinnedObject();
			}
		}

		internal byte[] Bytes
		{
			get { return _data; }
			set
			{
				if (_pin.IsAllocated) _pin.Free();
				_data = value ?? new byte[0];
			}
		}

		~CkVideoSampleStandIn()
		{
			if (_pin.IsAllocated) _pin.Free();
		}

		/// <summary>Shows the frame on a screen (the object AxCScreen.GetOcx returns).</summary>
		public void Push(object pSource)
		{
			var surface = pSource as AxDVRClientTools.AxCScreen.ScreenSurface;
			if (surface == null) throw new ArgumentException("Not a screen", "pSource");
			surface.Show(CkVideoDecoderStandIn.ToBitmap(this));
		}
	}

	/// <summary>Decodes JPEG frames to planar YV12 and encodes planar frames to JPEG.</summary>
	public class CkVideoDecoderStandIn : CCkVideoDecoder
	{
		public void Decode(CKMEDIATYPE nOutputMediaType, ICkSample pSample, ICkSample pDecodedSample)
		{
			var src = (CkVideoSampleStandIn)pSample;
			var dst = (CkVideoSampleStandIn)pDecodedSample;
			if (src.MediaType != CKMEDIATYPE.CKMEDIATYPE_JPEG)
				throw new COMException("Only JPEG frames can be decoded here", unchecked((int)0x80004001));
			using (var bmp = new Bitmap(new MemoryStream(src.Bytes)))
			{
				int w = bmp.Width & ~1, h = bmp.Height & ~1;
				var data = new byte[w * h * 3 / 2];
				for (int y = 0; y < h; y++)
					for (int x = 0; x < w; x++)
					{
						var c = bmp.GetPixel(x, y);
						data[y * w + x] = (byte)((66 * c.R + 129 * c.G + 25 * c.B + 128 >> 8) + 16);
					}
				for (int i = w * h; i < data.Length; i++) data[i] = 128;
				dst.Bytes = data;
				dst.Width = (uint)w;
				dst.Height = (uint)h;
				dst.MediaType = nOutputMediaType;
				dst.Time = src.Time;
				dst.IsKeyFrame = true;
			}
		}

		public void Encode(CKMEDIATYPE nOutputMediaType, ICkSample pSample, ICkSample pEncodedSample)
		{
			var src = (CkVideoSampleStandIn)pSample;
			var dst = (CkVideoSampleStandIn)pEncodedSample;
			if (nOutputMediaType != CKMEDIATYPE.CKMEDIATYPE_JPEG)
				throw new COMException("Only JPEG encoding is done here", unchecked((int)0x80004001));
			using (var bmp = ToBitmap(src))
			using (var ms = new MemoryStream())
			{
				bmp.Save(ms, ImageFormat.Jpeg);
				dst.Bytes = ms.ToArray();
				dst.Width = src.Width;
				dst.Height = src.Height;
				dst.MediaType = CKMEDIATYPE.CKMEDIATYPE_JPEG;
				dst.Time = src.Time;
				dst.IsKeyFrame = true;
			}
		}

		/// <summary>The frame as a picture: a JPEG as it is, a planar frame as its grey (Y) plane.</summary>
		internal static Bitmap ToBitmap(CkVideoSampleStandIn s)
		{
			if (s.MediaType == CKMEDIATYPE.CKMEDIATYPE_JPEG)
				return new Bitmap(new MemoryStream(s.Bytes));
			int w = (int)s.Width, h = (int)s.Height;
			var bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb);
			var bits = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
			var row = new byte[bits.Stride];
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
					row[x * 3] = row[x * 3 + 1] = row[x * 3 + 2] = s.Bytes[y * w + x];
				Marshal.Copy(row, 0, bits.Scan0 + y * bits.Stride, bits.Stride);
			}
			bmp.UnlockBits(bits);
			return bmp;
		}
	}

	/// <summary>Puts frames on a screen, as the kit's injector does.</summary>
	public class CkScreenInjectorStandIn : CCkScreenInjector
	{
		public CKSAMPLEINJECTMODE InjectMode { get; set; }
		public object Screen { get; set; }

		public void InjectSample(ICkSample pSample)
		{
			pSample.Push(Screen);
		}
	}

	public class CkExternalEventStandIn : CCkExternalEvent
	{
		public string Event { get; set; }
		public string Target { get; set; }
		public int RowFormatIdentifier { get; set; }
		public DateTime Time { get; set; }
	}

	public class CkExternalEventFilterStandIn : CCkExternalEventFilter
	{
		public string Name { get; set; }
	}

	/// <summary>Filter names as they were when added (the caller reuses one filter object).</summary>
	public class CkExternalEventFiltersStandIn : CCkExternalEventFilters
	{
		public readonly List<string> Names = new List<string>();
		public void AddFilter(CCkExternalEventFilter pFilter) { Names.Add(pFilter.Name); }
	}

	public class CkExternalEventSourceUiColumnStandIn : CCkExternalEventSourceUiColumn
	{
		public string Title { get; set; }
		public string EventProperty { get; set; }
	}

	public class CkExternalEventSourceUiColumnsStandIn : CCkExternalEventSourceUiColumns
	{
		public readonly List<CCkExternalEventSourceUiColumn> Columns = new List<CCkExternalEventSourceUiColumn>();
		public string TimeColumnTitle { get; set; }
		public void AddColumn(CCkExternalEventSourceUiColumn pColumn) { Columns.Add(pColumn); }
	}

	public class CkExternalEventSourceUiColumnFormatStandIn : CCkExternalEventSourceUiColumnFormat
	{
		public int BackgroundColor { get; set; }
		public int ColumnIndex { get; set; }
	}

	public class CkExternalEventSourceUiRowFormatStandIn : CCkExternalEventSourceUiRowFormat
	{
		public readonly List<CCkExternalEventSourceUiColumnFormat> ColumnFormats = new List<CCkExternalEventSourceUiColumnFormat>();
		public void AddColumnFormat(CCkExternalEventSourceUiColumnFormat pColumnFormat) { ColumnFormats.Add(pColumnFormat); }
	}

	public class CkExternalEventSourceConfigurationStandIn : CCkExternalEventSourceConfiguration
	{
		public string Guid { get; set; }
		public string Title { get; set; }
		public CCkExternalEventSourceUiColumns Columns { get; set; }
		public object Targets { get; set; }
		public CCkExternalEventFilters Filters { get; set; }
	}
}
