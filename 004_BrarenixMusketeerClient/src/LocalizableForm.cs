using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Base of the client's windows. Their texts come from the shared string resources, which
    /// follow the thread's UI culture that Program.UpdateCulture sets from the server's run
    /// settings; a window made on that thread shows them in the operator's language.
    /// </summary>
    public class LocalizableForm : Form
    {
        public LocalizableForm()
        {
        }

        /// <summary>
        /// Sizes the form to hold its controls after their texts were translated: at least
        /// width x height, the main control (or pnlMain) growing with the longest text, the
        /// buttons' panel (pnlBottom) below it with lastButton at its right.
        /// </summary>
        protected void FormResizeAfterMultilizer(Control main, int width, int height, Panel panelMain, Panel pnlBottom, Control lastButton, int buttonsWidth, int buttonsHeight)
        {
            Control content = main ?? panelMain;
            int w = width, h = height;
            if (content != null)
            {
                foreach (Control c in content.Controls)
                {
                    w = Math.Max(w, c.Right + 16);
                    h = Math.Max(h, c.Bottom + 16 + buttonsHeight);
                }
            }
            if (lastButton != null)
                w = Math.Max(w, lastButton.Width + buttonsWidth);
            ClientSize = new Size(w, h);
        }
    }
}
