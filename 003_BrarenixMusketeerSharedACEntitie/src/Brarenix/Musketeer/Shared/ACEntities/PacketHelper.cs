using System;
using System.Globalization;
using System.Linq;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Address helpers for the network packets: MAC text in "AA:BB:CC:DD:EE:FF" form, and the
    /// server address the client learns from the server at start-up.
    /// </summary>
    public static class PacketHelper
    {
        /// <summary>
        /// The server's IP address as the client got it at start-up; null until then.
        /// </summary>
        public static string ServerIP { get; set; }

        /// <summary>
        /// Six bytes as two upper-case hex digits each, joined by colons.
        /// </summary>
        public static string BytesToMac(byte[] mac)
        {
            return string.Join(":", mac.Select(b => b.ToString("X2", CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Reads six hex pairs separated by ':' or '-'; anything else throws FormatException.
        /// </summary>
        public static byte[] MacToBytes(string mac)
        {
            if (mac == null)
                throw new FormatException("MAC address is empty");
            string[] parts = mac.Split(':', '-');
            if (parts.Length != 6)
                throw new FormatException("Invalid MAC address " + mac);
            return parts.Select(p =>
            {
                byte b;
                if (p.Length != 2 || !byte.TryParse(p, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out b))
                    throw new FormatException("Invalid MAC address " + mac);
                return b;
            }).ToArray();
        }
    }
}
