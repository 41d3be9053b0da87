/*
 * Turns on native double buffering for a Windows Forms tree view to reduce redraw flicker.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Brarenix.Musketeer.Client.Controls
{
    public class BufferedTreeView : TreeView
    {
        const int TVM_SETEXTENDEDSTYLE = 0x112C;
        const int TVM_GETEXTENDEDSTYLE = 0x112D;
        const int TVS_EX_DOUBLEBUFFER = 0x0004;
        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        protected override void OnHandleCreated(EventArgs e)
        {
            // Applied on every handle creation because a recreated native window loses the style;
            // wParam acts as a mask, so only the double-buffer bit changes.
            SendMessage(this.Handle, TVM_SETEXTENDEDSTYLE,
                (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
            base.OnHandleCreated(e);
        }
    }
}
