using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
	/// <summary>
	/// A plain theme built on a DockPanelSkin, for a DockPanel whose themes are not at hand: the
	/// package brings no public theme. Panes get a caption bar with their title and tool windows
	/// and documents a strip of text tabs, coloured from the skin; the package's default parts
	/// (splitters, windows, drag indicators) are used for the rest.
	/// </summary>
	public class SkinTheme : ThemeBase
	{
		public SkinTheme(DockPanelSkin skin)
		{
			Skin = skin ?? new DockPanelSkin();
			// The package's own default theme holds the structural factories; it is internal, so
			// it is reached by name and its factories taken over.
			var defaultType = typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme");
			var defaults = (ThemeBase)Activator.CreateInstance(defaultType, true);
			foreach (var property in typeof(DockPanelExtender).GetProperties(BindingFlags.Instance | BindingFlags.Public))
				if (property.CanWrite && property.Name.EndsWith("Factory"))
				{
					var factory = property.GetValue(defaults.Extender, null);
					if (factory != null)
						property.SetValue(Extender, factory, null);
				}
			Extender.DockPaneCaptionFactory = new CaptionFactory();
			Extender.DockPaneStripFactory = new StripFactory();
			Extender.AutoHideStripFactory = new AutoHideStripFactory();
			ColorPalette = new DockPanelColorPalette(new SkinPaletteFactory(Skin));
		}

		/// <summary>Takes the panel and caption colours from the skin.</summary>
		class SkinPaletteFactory : IPaletteFactory
		{
			readonly DockPanelSkin _skin;
			public SkinPaletteFactory(DockPanelSkin skin) { _skin = skin; }

			public void Initialize(DockPanelColorPalette palette)
			{
				var doc = _skin.DockPaneStripSkin.DocumentGradient;
				var tool = _skin.DockPaneStripSkin.ToolWindowGradient;
				palette.MainWindowActive.Background = SystemColors.Control;
				palette.ToolWindowCaptionActive.Background = tool.ActiveCaptionGradient.StartColor;
				palette.ToolWindowCaptionActive.Text = tool.ActiveCaptionGradient.TextColor;
				palette.ToolWindowCaptionInactive.Background = tool.InactiveCaptionGradient.StartColor;
				palette.ToolWindowCaptionInactive.Text = tool.InactiveCaptionGradient.TextColor;
				palette.TabSelectedActive.Background = doc.ActiveTabGradient.StartColor;
				palette.TabSelectedActive.Text = doc.ActiveTabGradient.TextColor;
				palette.TabUnselected.Background = doc.InactiveTabGradient.StartColor;
				palette.TabUnselected.Text = doc.InactiveTabGradient.TextColor;
			}
		}

		class CaptionFactory : DockPanelExtender.IDockPaneCaptionFactory
		{
			public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
		}

		class StripFactory : DockPanelExtender.IDockPaneStripFactory
		{
			public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
		}

		class AutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
		{
			public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
		}

		/// <summary>
		/// Auto-hide is not offered: the strip shows no tabs and takes no room, so it never lies
		/// over the dock windows (a control's region does not clip it on every platform).
		/// </summary>
		class AutoHideStrip : AutoHideStripBase
		{
			public AutoHideStrip(DockPanel panel) : base(panel) { }

			protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }
			protected override IDockContent HitTest(Point point) { return null; }
			protected override int MeasureHeight() { return 0; }

			protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
			{
				base.SetBoundsCore(x, y, 0, 0, specified);
			}
		}

		/// <summary>The title bar of a tool window pane.</summary>
		class Caption : DockPaneCaptionBase
		{
			public Caption(DockPane pane) : base(pane)
			{
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			}

			protected override int MeasureHeight()
			{
				return Font.Height + 6;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				var palette = DockPane.DockPanel.Theme.ColorPalette;
				var colors = DockPane.IsActivated ? palette.ToolWindowCaptionActive : palette.ToolWindowCaptionInactive;
				using (var brush = new SolidBrush(colors.Background))
					e.Graphics.FillRectangle(brush, ClientRectangle);
				string text = DockPane.CaptionText;
				TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(4, 0, Width - 8, Height), colors.Text,
					TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
			}

			protected override void OnRefreshChanges()
			{
				Invalidate();
			}
		}

		/// <summary>A row of text tabs, one per content of the pane; a click selects the content.</summary>
		class Strip : DockPaneStripBase
		{
			public Strip(DockPane pane) : base(pane)
			{
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			}

			Rectangle TabRectangle(int index)
			{
				int x = 2;
				for (int i = 0; i < Tabs.Count; i++)
				{
					int w = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText ?? "", Font).Width + 16;
					if (i == index) return new Rectangle(x, 0, w, Height);
					x += w;
				}
				return Rectangle.Empty;
			}

			protected override int MeasureHeight()
			{
				// A tool window with one content needs no tabs.
				if (Appearance == DockPane.AppearanceStyle.ToolWindow && Tabs.Count <= 1) return 0;
				return Font.Height + 8;
			}

			protected override void EnsureTabVisible(IDockContent content)
			{
			}

			protected override int HitTest(Point point)
			{
				for (int i = 0; i < Tabs.Count; i++)
					if (TabRectangle(i).Contains(point)) return i;
				return -1;
			}

			protected override Rectangle GetTabBounds(Tab tab)
			{
				return TabRectangle(Tabs.IndexOf(tab));
			}

			public override GraphicsPath GetOutline(int index)
			{
				var path = new GraphicsPath();
				var r = index >= 0 ? TabRectangle(index) : ClientRectangle;
				path.AddRectangle(RectangleToScreen(r));
				return path;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				var palette = DockPane.DockPanel.Theme.ColorPalette;
				e.Graphics.Clear(SystemColors.Control);
				for (int i = 0; i < Tabs.Count; i++)
				{
					var content = Tabs[i].Content;
					bool selected = content == DockPane.ActiveContent;
					var back = selected ? palette.TabSelectedActive.Background : palette.TabUnselected.Background;
					var fore = selected ? palette.TabSelectedActive.Text : palette.TabUnselected.Text;
					var r = TabRectangle(i);
					using (var brush = new SolidBrush(back))
						e.Graphics.FillRectangle(brush, r);
					e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
					TextRenderer.DrawText(e.Graphics, content.DockHandler.TabText, Font, r, fore,
						TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
				}
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp(e);
				int index = HitTest(e.Location);
				if (index >= 0)
					DockPane.ActiveContent = Tabs[index].Content;
			}

			protected override void OnRefreshChanges()
			{
				Invalidate();
			}
		}
	}
}
