// Stand-in for the Magic docking library's ContentCollection: the contents of one
// DockingManager, in the order they were added.
using System.Collections;
using System.Windows.Forms;

namespace Crownwood.Magic.Docking
{
    public class ContentCollection : CollectionBase
    {
        private readonly DockingManager manager;

        internal ContentCollection(DockingManager manager)
        {
            this.manager = manager;
        }

        public Content this[int index]
        {
            get { return (Content)List[index]; }
        }

        public Content Add(Control control, string title)
        {
            Content c = new Content(manager, control, title);
            List.Add(c);
            return c;
        }

        public void Add(Content c)
        {
            List.Add(c);
        }

        public bool Contains(Content c)
        {
            return List.Contains(c);
        }

        public void Remove(Content c)
        {
            if (List.Contains(c))
                List.Remove(c);
        }
    }
}
