// Stand-in for the Magic docking library's Content: one control that a DockingManager shows
// docked or floating, with its title.
using System.Windows.Forms;

namespace Crownwood.Magic.Docking
{
    public class Content
    {
        public Content(DockingManager manager, Control control, string title)
        {
            Manager = manager;
            Control = control;
            Title = title;
        }

        public DockingManager Manager { get; private set; }

        public Control Control { get; private set; }

        public string Title { get; set; }

        public bool Floating { get; internal set; }
    }
}
