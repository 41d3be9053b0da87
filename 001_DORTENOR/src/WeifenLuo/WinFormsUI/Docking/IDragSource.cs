/*
 * Base contract for drag sources, exposing the control that a drag acts on.
 */
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    internal interface IDragSource
	{
		Control DragControl { get; }
	}
}
