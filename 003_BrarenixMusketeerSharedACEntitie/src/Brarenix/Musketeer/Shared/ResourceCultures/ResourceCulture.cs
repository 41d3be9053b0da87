using System.Globalization;
using System.Threading;

namespace Brarenix.Musketeer.Shared.ResourceCultures
{
    /// <summary>
    /// The culture the entities' localized texts are read in: the UI culture of the calling thread,
    /// which the client sets at start-up and on each event thread.
    /// </summary>
    public static class ResourceCulture
    {
        public static CultureInfo Current
        {
            get { return Thread.CurrentThread.CurrentUICulture; }
        }
    }
}
