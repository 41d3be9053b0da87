// Stand-in for the Magic docking library's DockingManager: it keeps the contents of one host
// window and shows each either docked in the host (filling it, the first shown on top) or
// floating in its own window owned by the host.
using System;
using System.Windows.Forms;

namespace Crownwood.Magic.Docking
{
    public class DockingManager
    {
        private readonly Control container;
        private readonly ContentCollection contents;

        public DockingManager(Control container)
        {
            this.container = container;
            this.contents = new ContentCollection(this);
        }

        /// <summary>
        /// The window whose client area holds the docked contents and owns the floating ones.
        /// </summary>
        public Control Container
        {
            get { return container; }
        }

        public ContentCollection Contents
        {
            get { return contents; }
        }

        /// <summary>
        /// Shows the content docked in the host window.
        /// </summary>
        public void ShowContent(Content c)
        {
            if (!contents.Contains(c))
                contents.Add(c);
            c.Floating = false;
            Form form = c.Control as Form;
            if (form != null)
            {
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
            }
            c.Control.Dock = DockStyle.Fill;
            if (c.Control.Parent != container)
                container.Controls.Add(c.Control);
            c.Control.Show();
            c.Control.BringToFront();
        }

        /// <summary>
        /// Shows the content in a window of its own, owned by the host window.
        /// </summary>
        public void ShowFloating(Content c)
        {
            if (!contents.Contains(c))
                contents.Add(c);
            c.Floating = true;
            Form form = c.Control as Form;
            if (form == null)
            {
                form = new Form();
                form.Text = c.Title;
                form.ClientSize = c.Control.Size;
                c.Control.Dock = DockStyle.Fill;
                form.Controls.Add(c.Control);
                form.FormClosed += delegate { contents.Remove(c); };
            }
            else
            {
                form.FormClosed += delegate { contents.Remove(c); };
            }
            Form owner = container.FindForm();
            if (owner != null && !owner.IsDisposed && owner != form)
                form.Show(owner);
            else
                form.Show();
        }

        /// <summary>
        /// Takes the content off the host window (or closes its floating window).
        /// </summary>
        public void HideContent(Content c)
        {
            if (c.Floating)
            {
                Form f = c.Control.FindForm();
                if (f != null && f != container.FindForm())
                    f.Close();
            }
            else if (c.Control.Parent == container)
            {
                container.Controls.Remove(c.Control);
            }
            contents.Remove(c);
        }
    }
}
