namespace Brarenix.Musketeer.Client
{
    #region Using

    using RfidApiLib;
    using System;
    using System.Linq;
    using System.Threading;
    using Musketeer.Client;
    using Brarenix.Musketeer.Shared.RILShared;

    #endregion

    /// <summary>
    /// UHF card reader wraper.
    /// </summary>
    public sealed class UhfWraper
    {
        #region Members

        /// <summary>
        /// API.
        /// </summary>
        private RfidApi apiUhf = new RfidApi();

        /// <summary>
        /// Controls read operations.
        /// </summary>
        private AutoResetEvent areRead = new AutoResetEvent(true);

        /// <summary>
        /// Timer tick frequency.
        /// </summary>
        private const int TIMER_LOOP = 100;

        /// <summary>
        /// Read period for one card.
        /// </summary>
        private static readonly TimeSpan ONE_CARD_FREQ =
            new TimeSpan(0, 0, 15);

        /// <summary>
        /// RFID reading timer.
        /// </summary>
        private Timer tmrRead;

        /// <summary>
        /// Is read mode.
        /// </summary>
        private bool bIsReadMode;

        /// <summary>
        /// Has connection to the device.
        /// </summary>
        private bool bConnected;

        /// <summary>
        /// Last read data.
        /// </summary>
        private byte[] arrLastRead;

        /// <summary>
        /// Last read date and time.
        /// </summary>
        private DateTime dtLastRead;

        #endregion

        #region Events

        /// <summary>
        /// Fires when card was detected.
        /// </summary>
        public event EventHandler<ReadCardEventArgs> ReadCard;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public UhfWraper()
        {
            try
            {
                // The timer is created without a due time, so it stays stopped until IsReadMode
                // turns it on.
                this.tmrRead = new Timer(this.OnTimerTick);
                // These defaults read 4 words (8 bytes) from bank 1, starting at word 4. Writes go
                // to the same bank and start address.
                this.MemBank = 1;
                this.WordPtr = 4;
                this.WordCounter = 4;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Is in read mode.
        /// </summary>
        public bool IsReadMode
        {
            get
            {
                return this.bIsReadMode;
            }
            set
            {
                try
                {
                    this.bIsReadMode = value;
                    // The timer runs only when read mode and the connection are both on. Setting
                    // either one to false stops it with Change(-1, -1).
                    if (value && this.Connected)
                    {
                        // A due time of 0 makes the first read happen at once, and then every 100
                        // ms.
                        this.tmrRead.Change(0, UhfWraper.TIMER_LOOP);
                    }
                    else
                    {
                        this.tmrRead.Change(-1, -1);
                    }
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets bool value which indicates if the wrapper is connected to long-range reader
        /// </summary>
        public bool Connected
        {
            get
            {
                return this.bConnected;
            }
            set
            {
                this.bConnected = value;
                // Reassigning IsReadMode to itself makes its setter run again with the new
                // connection state, starting or stopping the timer without changing the mode.
                this.IsReadMode = IsReadMode;
            }
        }

        /// <summary>
        /// Gets or sets data block bank selection.
        /// </summary>
        public byte MemBank { get; set; }

        /// <summary>
        /// Gets or sets data block beginning start address.
        /// </summary>
        public byte WordPtr { get; set; }

        /// <summary>
        /// Gets or sets data block beginning length.
        /// </summary>
        public byte WordCounter { get; set; }

        #endregion
        #region Methods

        /// <summary>
        /// Timer tick event handler.
        /// </summary>
        /// <param name="state"></param>
        private void OnTimerTick(object state)
        {
            if (this.Connected)
            {
                bool bAcquired = false;
                try
                {
                    // WaitOne(0) returns at once, so a tick that fires while the previous read is
                    // still running skips this round instead of piling up behind it. The event
                    // starts signaled, so the first tick reads.
                    bAcquired = this.areRead.WaitOne(0);
                    if (bAcquired)
                    {
                        // Each word is two bytes, so the default WordCounter of 4 gives an 8-byte
                        // buffer.
                        byte[] arrRead = new byte[this.WordCounter << 1];

                        int nError = this.apiUhf.EpcRead(this.MemBank,
                            this.WordPtr, this.WordCounter, ref arrRead);

                        // An event is raised only for a successful read that differs from the last
                        // one, or repeats it after more than fifteen seconds. Holding a card on
                        // the reader therefore fires about once every fifteen seconds, not every
                        // 100 ms.
                        if (nError == 0 && (this.arrLastRead == null
                            || !this.arrLastRead.SequenceEqual(arrRead) || (
                            DateTime.Now - this.dtLastRead > UhfWraper.ONE_CARD_FREQ)))
                        {
                            RILCommonDebug.DBG(arrRead.Aggregate("",
                            (current, b) => current + (b.ToString("X2") + " ")));
                            // The reference is stored before the event fires, and handlers get a
                            // clone, so a handler changing its array cannot alter the value used
                            // for the next comparison.
                            this.arrLastRead = arrRead;
                            this.dtLastRead = DateTime.Now;
                            if (this.ReadCard != null)
                            {
                                this.ReadCard(this, new ReadCardEventArgs((byte[])arrRead.Clone()));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
                finally
                {
                    // The event is set again whenever this tick took it, including after an
                    // exception, so one failed read never stops polling for good. When not
                    // connected, the tick returns without calling WaitOne, so there is nothing to
                    // release.
                    if (bAcquired)
                    {
                        this.areRead.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Attempts to connect to the device.
        /// </summary>
        /// <param name="port">Com port.</param>
        /// <returns>true if the connection was established, 
        /// false otherwise.</returns>
        public bool ConnectToSerialPort(string port)
        {
            try
            {
                int nStatus = 0;
                nStatus = this.apiUhf.OpenCommPort(port);
                if (nStatus != 0)
                {
                    RILCommonDebug.DBG("Open Comm Port Failed!");
                    this.Connected = false;
                    return false;
                }
                byte bMajor = 0, bMinor = 0;
                nStatus = this.apiUhf.GetFirmwareVersion(ref bMajor, ref bMinor);
                if (nStatus != 0)
                {
                    RILCommonDebug.DBG("Can not connect with the reader!");
                    // The port opened, but the reader did not answer, so the port is closed before
                    // reporting failure.
                    this.apiUhf.CloseCommPort();
                    this.Connected = false;
                    return false;
                }
                RILCommonDebug.DBG("Connect the reader success!");
                string strTemp = string.Format("The reader's firmware version is:V{0:d2}.{1:d2}", bMajor, bMinor);
                RILCommonDebug.DBG(strTemp);

                // The RF settings query is the last check before the link counts as up. If it
                // fails, the port that was already opened is closed again.
                if (!this.GetRFSettings())
                {
                    this.apiUhf.CloseCommPort();
                    this.Connected = false;
                    return false;
                }
                this.Connected = true;
                return true;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                this.apiUhf.CloseCommPort();
                this.Connected = false;
                return false;
            }
        }

        /// <summary>
        /// Gets output power and band from reader.
        /// </summary>
        /// <returns>true if succeded. false otherwise.</returns>
        public bool GetRFSettings()
        {
            try
            {
                byte bRFPower = 0, bBand = 0;
                int nStatus = this.apiUhf.GetRf(ref bRFPower, ref bBand);
                if (nStatus != 0)
                {
                    RILCommonDebug.DBG("Get Rf settings failed!");
                    this.Connected = false;
                    return false;
                }

                RILCommonDebug.DBG("Get Rf settings success!");
                return true;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        public void DisconnectFromSerialPort()
        {
            try
            {
                if (this.Connected)
                {
                    this.apiUhf.CloseCommPort();
                    this.Connected = false;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Writes bytes on current card.
        /// </summary>
        /// <param name="data">Data to write.</param>
        /// <returns>true if succedded. false otherwise.</returns>
        public bool WriteCard(byte[] data)
        {
            for (int i = 0; i < data.Length; i += 2)
            {
                // Bytes are packed big-endian into 16-bit words. For example, 0x12 0x34 becomes
                // 0x1234.
                UInt16 dataShort = (UInt16)(data[i] << 8);

                // When the length is odd, the last word gets 0x00 as its low byte.
                if (i + 1 < data.Length)
                {
                    dataShort += data[i + 1];
                }

                // Byte index i maps to word address WordPtr + i/2, so bytes 2 and 3 go to WordPtr
                // + 1. The cast to byte wraps past 255.
                int nStatus = this.apiUhf.EpcWrite(
                    this.MemBank,
                    (byte)(WordPtr + (i >> 1)),
                    dataShort);

                // Words are written one at a time and writing stops at the first error, so earlier
                // words may already be on the card when false is returned.
                if (nStatus != 0)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion
    }
}
