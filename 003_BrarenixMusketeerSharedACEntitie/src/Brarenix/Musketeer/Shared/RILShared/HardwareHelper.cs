using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Shared.RILShared
{
    /// <summary>
    /// Checks of the connection settings typed in the hardware dialogs.
    /// </summary>
    public static class HardwareHelper
    {
        /// <summary>
        /// True when the address control holds an IPv4 address and the port is 1 to 65535.
        /// rejectAnyAddress refuses 0.0.0.0; rejectBroadcast refuses 255.255.255.255.
        /// </summary>
        public static bool TCPIP_OK(Control ipAddress, NumericUpDown port, bool rejectAnyAddress = false, bool rejectBroadcast = true)
        {
            IPAddress ip;
            string text = ipAddress == null ? null : ipAddress.Text;
            if (string.IsNullOrWhiteSpace(text) || text.Split('.').Length != 4 || !IPAddress.TryParse(text.Trim(), out ip)
                || ip.AddressFamily != AddressFamily.InterNetwork)
                return false;
            if (rejectAnyAddress && ip.Equals(IPAddress.Any))
                return false;
            if (rejectBroadcast && ip.Equals(IPAddress.Broadcast))
                return false;
            return port != null && port.Value >= 1 && port.Value <= 65535;
        }

        /// <summary>
        /// True when a serial port is chosen: the lists hold the ports' numbers ("3"), and "COM3"
        /// names the same port.
        /// </summary>
        public static bool Comport_OK(ComboBox comPort)
        {
            string text = comPort == null ? null : (comPort.SelectedItem ?? comPort.Text)?.ToString().Trim();
            if (text != null && text.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
                text = text.Substring(3);
            int port;
            return int.TryParse(text, out port) && port > 0;
        }
    }
}
