/*
 * Extends IDragSource with splitter members for begin, offset move, end, orientation and drag
 * bounds.
 */
using System.Drawing;

namespace WeifenLuo.WinFormsUI.Docking
{
    internal interface ISplitterDragSource : IDragSource
	{
		void BeginDrag(Rectangle rectSplitter);
		void EndDrag();

		bool IsVertical { get;}

		Rectangle DragLimitBounds { get; }

		void MoveSplitter(int offset);
	}
}
