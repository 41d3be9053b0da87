using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// This extends IDragSource, so implementers also expose the control that drag handling uses.
    /// </summary>
    internal interface IDockDragSource : IDragSource
    {
		/// <summary>
		/// BeginDrag starts from the mouse point and returns a Rectangle. The two DockTo overloads
		/// target either a pane or the whole panel.
		/// </summary>
		Rectangle BeginDrag(Point ptMouse);

		bool IsDockStateValid(DockState dockState);

		// provide the docking pane where the content can be docked with the specific mode
		bool CanDockTo(DockPane pane);

		// called at the begining when the content is floated.
		void FloatAt(Rectangle floatWindowBounds);

		// will be called when the content is docked to the specified dock pane and dock style
		void DockTo(DockPane pane, DockStyle dockStyle, int contentIndex);

		// will be called when docking to a DockPanel
		void DockTo(DockPanel panel, DockStyle dockStyle);
    }
}
