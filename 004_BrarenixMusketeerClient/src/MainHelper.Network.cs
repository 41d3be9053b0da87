using System.Linq;

namespace Brarenix.Musketeer.Client
{
    public static partial class MainHelper
    {
        /// <summary>
        /// The four numbers of a dotted IP address text ("192.168.1.10"); a part that is missing
        /// or no number counts as 0.
        /// </summary>
        public static byte[] TCPIPTextToByteArraay(string ipText)
        {
            string[] parts = (ipText ?? string.Empty).Split('.');
            return Enumerable.Range(0, 4).Select(i =>
            {
                byte value;
                return i < parts.Length && byte.TryParse(parts[i].Trim(), out value) ? value : (byte)0;
            }).ToArray();
        }
    }
}
