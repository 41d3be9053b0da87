/*
 * Links tree nodes to tri-state checks: a node's state image index is read as its checked state,
 * and checkbox looks are drawn into 16x16 bitmaps.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Brarenix.Musketeer.Client.Controls
{
    public static class TriStateTreeViewExtentions
    {
        public static TriStateTreeView.CheckedState NodeCheckedState(this TreeNode node)
        {
            // A null node maps to -1 rather than throwing.
            return (TriStateTreeView.CheckedState)(node != null ? node.StateImageIndex : -1);
        }

        public static Bitmap ToCheckBoxStateImage(this CheckBoxState state)
        {
            var img = new Bitmap(16, 16);
            using (System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(img))
            {
                // Drawn one pixel down inside the bitmap; the caller owns the returned image and
                // must dispose it.
                CheckBoxRenderer.DrawCheckBox(gr, new Point(0, 1), state);
            }
            return img;
        }
    }
}
