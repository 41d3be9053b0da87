// Stand-in for RfidApiLib's RfidApi (a UHF reader device SDK). It opens the named serial port the
// way the SDK does; no reader answers on it here, so every reader command reports an error (non-zero).
using System;
using System.IO.Ports;

namespace RfidApiLib
{
    public class RfidApi
    {
        private const int Ok = 0;
        private const int ErrPort = 1;
        private const int ErrNoReader = 2;

        private SerialPort port;

        public int OpenCommPort(string portName)
        {
            try
            {
                port = new SerialPort(portName, 57600);
                port.Open();
                return Ok;
            }
            catch (Exception)
            {
                port = null;
                return ErrPort;
            }
        }

        public int CloseCommPort()
        {
            if (port != null)
            {
                port.Close();
                port = null;
            }
            return Ok;
        }

        public int GetFirmwareVersion(ref byte major, ref byte minor)
        {
            return port == null ? ErrPort : ErrNoReader;
        }

        public int GetRf(ref byte power, ref byte band)
        {
            return port == null ? ErrPort : ErrNoReader;
        }

        public int EpcRead(byte memBank, byte wordPtr, byte wordCount, ref byte[] data)
        {
            return port == null ? ErrPort : ErrNoReader;
        }

        public int EpcWrite(byte memBank, byte wordPtr, ushort data)
        {
            return port == null ? ErrPort : ErrNoReader;
        }
    }
}
