using System;
using System.IO.Ports;

namespace Brarenix.Musketeer.Shared.CommonHelpers
{
    /// <summary>
    /// A serial port (COM1, COM2, ...) that raises SockRead with the bytes of each read.
    /// </summary>
    public class ComPort
    {
        private readonly SerialPort port;

        public ComPort(int portNumber, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            port = new SerialPort("COM" + portNumber, baudRate, parity, dataBits, stopBits);
            port.DataReceived += port_DataReceived;
        }

        public event EventHandler<DataReadEventArgs> SockRead;

        public bool Connected
        {
            get { return port.IsOpen; }
        }

        /// <summary>
        /// Opens the port; false when it does not exist or is in use.
        /// </summary>
        public bool Connect()
        {
            try
            {
                port.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Disconnect()
        {
            if (port.IsOpen)
                port.Close();
        }

        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int count = port.BytesToRead;
            if (count <= 0)
                return;
            byte[] data = new byte[count];
            count = port.Read(data, 0, count);
            if (count < data.Length)
                Array.Resize(ref data, count);

            EventHandler<DataReadEventArgs> handler = SockRead;
            if (handler != null)
                handler(this, new DataReadEventArgs(data));
        }
    }
}
