using System;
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
    }
}
