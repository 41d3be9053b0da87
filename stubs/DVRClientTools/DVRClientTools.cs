// Stand-in for the DVR client kit's screen control library (outside code): the type library's
// interfaces that the part's interop classes name, and AxCScreen, the ActiveX screen host. The
// native screen cannot be had here: AxCScreen is a plain control that shows the frames pushed
// to it through GetOcx().
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DVRClientTools
{
	public interface CScreen : IScreen { }
	public interface CAudioRender : IAudioRender { }
	public interface IScreenObsoletePersistProperties { }
	/// <summary>Marker for the screen's event source; handlers attach through _ScreenEvents_EventProvider.</summary>
	public interface _ScreenEvents_Event { }
	/// <summary>Marker for the screen's extended event source; handlers attach through IScreenEventsEx_EventProvider.</summary>
	public interface IScreenEventsEx_Event { }

	public delegate void IScreenEventsEx_OnBeforeConstructingGraphEventHandler([In, MarshalAs(UnmanagedType.IUnknown)] object pGraphBuilderUnknown);
	public delegate void IScreenEventsEx_OnConnectingGraphPinsEventHandler([In, MarshalAs(UnmanagedType.IUnknown)] object pOutputPinUnknown, [In, MarshalAs(UnmanagedType.IUnknown)] object pInputPinUnknown);
	public delegate void IScreenEventsEx_OnGraphConstructedEventHandler([In, MarshalAs(UnmanagedType.IUnknown)] object pGraphBuilderUnknown);
	public delegate void IScreenEventsEx_OnGraphPinsConnectedEventHandler([In, MarshalAs(UnmanagedType.IUnknown)] object pOutputPinUnknown, [In, MarshalAs(UnmanagedType.IUnknown)] object pInputPinUnknown);

	/// <summary>Sink for the extended screen events: one delegate set per instance.</summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IScreenEventsEx_SinkHelper
	{
		public IScreenEventsEx_OnBeforeConstructingGraphEventHandler m_OnBeforeConstructingGraphDelegate;
		public IScreenEventsEx_OnConnectingGraphPinsEventHandler m_OnConnectingGraphPinsDelegate;
		public IScreenEventsEx_OnConstructingGraphEventHandler m_OnConstructingGraphDelegate;
		public IScreenEventsEx_OnGraphConstructedEventHandler m_OnGraphConstructedDelegate;
		public IScreenEventsEx_OnGraphPinsConnectedEventHandler m_OnGraphPinsConnectedDelegate;
		public IScreenEventsEx_OnPaintingEventHandler m_OnPaintingDelegate;
		public IScreenEventsEx_OnSettingSampleEventHandler m_OnSettingSampleDelegate;
		public int m_dwCookie;
	}
}

namespace stdole
{
	public interface IPictureDisp { }
}

namespace Extensibility
{
}

namespace AxDVRClientTools
{
	/// <summary>
	/// Host of the screen control. The native screen is not here: this control draws the last
	/// frame pushed to its screen object (GetOcx) and reports that frame's size.
	/// </summary>
	public class AxCScreen : Control, ISupportInitialize
	{
		readonly ScreenSurface _surface;

		public AxCScreen()
		{
			_surface = new ScreenSurface(this);
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			BackColor = Color.Black;
		}

		public AxHost.State OcxState { get; set; }
		public int ImageWidth { get { return _surface.Image == null ? 0 : _surface.Image.Width; } }
		public int ImageHeight { get { return _surface.Image == null ? 0 : _surface.Image.Height; } }

		/// <summary>The screen object that samples are pushed to.</summary>
		public object GetOcx() { return _surface; }

		public void BeginInit() { }
		public void EndInit() { }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			var image = _surface.Image;
			if (image != null)
				e.Graphics.DrawImage(image, ClientRectangle);
		}

		/// <summary>What the screen object is to a sample: a target that takes a picture.</summary>
		public sealed class ScreenSurface
		{
			readonly Control _owner;
			internal ScreenSurface(Control owner) { _owner = owner; }
			public Image Image { get; private set; }

			public void Show(Image image)
			{
				var old = Image;
				Image = image;
				if (old != null && old != image) old.Dispose();
				if (_owner.IsHandleCreated) _owner.BeginInvoke(new MethodInvoker(_owner.Invalidate));
			}
		}
	}
}
