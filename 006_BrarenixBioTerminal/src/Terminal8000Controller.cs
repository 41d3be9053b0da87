using Brarenix.Bio.Core;
using Brarenix.Bio.Data;
using Brarenix.Bio.Service;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brarenix.Bio.Terminal
{
    /// <summary>
    /// Drives one network 8000 series terminal through ITerminal8000Service: keeps a connection
    /// to it (by IP address and port), wipes and re-initializes it when its settings change, and
    /// pushes the queued fingerprint downloads to it.
    /// </summary>
    public class Terminal8000Controller : ObservableBase, ITerminalController
    {
        /// <summary>
        /// Upper bound on queued download rows fetched from the database per loop pass.
        /// </summary>
        const int TOTAL_ITERATION_DOWNLOADS = 100;
        private CancellationTokenSource cts = null;
        private IBioDBService BioDBService { get; }
        private IBioLogger BioLogger { get; }
        private ITerminal8000Service TerminalService { get; }
        private TerminalInfo TerminalInfo { get; set; }
        private TimeSpan Interval { get; set; } = TimeSpan.FromSeconds(5);
        public Int32 ID => TerminalInfo?.ID ?? -1;
        public String Description => TerminalInfo?.Description;
        public Boolean Stopped { get; set; } = false;
        /// <summary>
        /// True at start, as for the 9000 series: a terminal loaded at start keeps its users; a
        /// change of its settings clears it, so the next pass wipes and reloads the terminal.
        /// </summary>
        private Boolean IsInitialized { get; set; } = true;
        private Boolean IsFirstInitialization { get; set; } = true;
        private Boolean TerminalLastResetSuccessful { get; set; }
        private UInt32 MachineID => TerminalInfo.MachineID;
        private String TerminalLogHeader => String.Format("{0} #{1} =>", Description, ID);

        /// <summary>
        /// Writes through to the database only when the value changes.
        /// </summary>
        public TerminalStatus? Status
        {
            get => TerminalInfo?.Status;
            private set
            {
                if (TerminalInfo?.Status == value) return;
                BioLogger?.Debug(String.Format("{0} status is changing from {1} to {2}", TerminalLogHeader, TerminalInfo.Status, value.Value));
                TerminalInfo.Status = value.Value;
                BioDBService.UpdateTerminalStatus(TerminalInfo.ID, TerminalInfo.Status);
            }
        }

        private ACReaderInfo acReaderInfo;
        private Boolean enable;

        private ACReaderInfo ACReaderInfo
        {
            get => acReaderInfo;
            set
            {
                if (!SetValue(ref acReaderInfo, value)) return;
                BioLogger?.Debug(TerminalLogHeader + " reader mapping changed to " + acReaderInfo?.Description);
            }
        }

        /// <summary>
        /// A disabled terminal is Stopped; enabling lifts a Stopped terminal back to Online.
        /// </summary>
        private Boolean Enable
        {
            get => enable;
            set
            {
                SetValue(ref enable, value);
                if (!enable)
                {
                    Status = TerminalStatus.Stopped;
                }
                else if (Status == TerminalStatus.Stopped)
                {
                    Status = TerminalStatus.Online;
                }
            }
        }

        public Terminal8000Controller(TerminalInfo info)
        {
            BioLogger = BioServiceLocator.Instance.Resolve<IBioLogger>();
            BioDBService = BioServiceLocator.Instance.Resolve<IBioDBService>();
            TerminalService = BioServiceLocator.Instance.Resolve<ITerminal8000Service>();
            UpdateTerminalInfo(info);
            IsFirstInitialization = false;
        }

        /// <summary>
        /// Applies new settings. When the terminal's address or machine id changes, the old
        /// terminal is wiped and let go first. A change of address, Wiegand type, reader mapping or
        /// enabled state marks the terminal for re-initialization. Ends with a restart of the loop.
        /// </summary>
        public void UpdateTerminalInfo(TerminalInfo info)
        {
            Boolean addressChanged = false;
            Boolean wiegandTypeChanged = false;
            Boolean readerMappingChanged = false;
            Boolean enabledChanged = false;
            if (!IsFirstInitialization)
            {
                addressChanged = TerminalInfo.MachineID != info.MachineID
                    || TerminalInfo.NetInfo?.IPAddress != info.NetInfo?.IPAddress
                    || TerminalInfo.NetInfo?.Port != info.NetInfo?.Port;
                wiegandTypeChanged = TerminalInfo.WiegandType != info.WiegandType;
                readerMappingChanged = !Equals(ACReaderInfo, info.ACReaderInfo);
                enabledChanged = Enable != info.IsEnabled;
            }
            if (addressChanged)
            {
                ResetTerminal();
                Stop();
                Int32 devIdx = TerminalService.GetDeviceID(MachineID);
                if (devIdx != -1)
                {
                    TerminalService.DisconnectFromTerminal(devIdx);
                }
            }
            TerminalInfo = info;
            ACReaderInfo = TerminalInfo.ACReaderInfo;
            Enable = TerminalInfo.IsEnabled;
            if (addressChanged || wiegandTypeChanged || readerMappingChanged || enabledChanged)
            {
                IsInitialized = false;
            }
            Restart();
        }

        private void Restart()
        {
            Stop();
            if (Enable)
            {
                Start();
            }
        }

        public void Start()
        {
            // A loop is already running; a second one would share the device with it.
            if (cts != null) return;
            Stopped = false;
            cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;
            BioLogger?.Debug(TerminalLogHeader + " starting ...");
            Task.Run(() => RunTerminalWork(token), token);
        }

        /// <summary>
        /// Cancels the running loop; the connection to the terminal stays open.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (cts == null) return;
                Stopped = true;
                BioLogger?.Debug(TerminalLogHeader + " stopping ...");
                cts.Cancel();
                cts.Dispose();
                cts = null;
            }
            catch (Exception ex)
            {
                BioLogger?.Error(ex);
            }
        }

        /// <summary>
        /// Each pass waits Interval. An unmapped terminal (reader ID 0) is left alone. An
        /// unreachable one is Offline until it answers; then it is initialized once and gets its
        /// queued downloads.
        /// </summary>
        private async Task RunTerminalWork(CancellationToken token)
        {
            using (BioLogger?.SetTrackingId(null))
            {
                while (Enable)
                {
                    try
                    {
                        await Task.Delay(Interval, token);
                        if (ACReaderInfo?.ReaderID == 0)
                        {
                            BioLogger?.Debug(TerminalLogHeader + " AC reader is not mapped!");
                            continue;
                        }
                        if (Connect() == -1)
                        {
                            Status = TerminalStatus.Offline;
                            continue;
                        }
                        token.ThrowIfCancellationRequested();
                        if (!TryInitialize(token))
                        {
                            Status = TerminalStatus.Error;
                            continue;
                        }
                        Status = TerminalStatus.Online;
                        DownloadFingerprints(token);
                    }
                    catch (Exception ex)
                    {
                        if (ex is ObjectDisposedException || ex is OperationCanceledException)
                            return;
                        BioLogger?.Error(ex);
                        Status = TerminalStatus.Error;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the connection index of the terminal, connecting when it has none; -1 when the
        /// terminal does not answer.
        /// </summary>
        private Int32 Connect()
        {
            Int32 devIdx = TerminalService.GetDeviceID(MachineID);
            if (devIdx != -1) return devIdx;
            BioNetworkInfo net = TerminalInfo.NetInfo;
            if (String.IsNullOrEmpty(net?.IPAddress)) return -1;
            return TerminalService.ConnectToTerminal(net.IPAddress, net.Port);
        }

        /// <summary>
        /// Runs once per re-initialization: wipe, set the clock, then queue a full download.
        /// A false return leaves IsInitialized unset, so the next pass retries.
        /// </summary>
        private Boolean TryInitialize(CancellationToken token)
        {
            if (IsInitialized) return true;
            BioLogger?.Debug(TerminalLogHeader + " Initializing ... ");
            Status = TerminalStatus.Initializing;
            if (!ResetTerminal(false)) return false;
            token.ThrowIfCancellationRequested();
            if (!TerminalService.SetTime(TerminalService.GetDeviceID(MachineID), MachineID, DateTime.Now))
            {
                BioLogger?.Debug(TerminalLogHeader + " could not set the time of the terminal");
                return false;
            }
            BioLogger?.Debug(TerminalLogHeader + " initiating full download");
            BioDBService.DownloadTerminal(ID);
            IsInitialized = true;
            return true;
        }

        /// <summary>
        /// Deletes every user on the terminal; false when the terminal is not connected or refuses.
        /// The queued downloads are cleared whatever the result, as the terminal is to be loaded
        /// anew.
        /// </summary>
        public Boolean ResetTerminal(Boolean skipIfAlreadyResetted = false)
        {
            if (skipIfAlreadyResetted && TerminalLastResetSuccessful)
            {
                BioLogger?.Debug(TerminalLogHeader + " skip reset, previous reset was successful ...");
                return true;
            }
            BioLogger?.Debug(TerminalLogHeader + " reset terminal ...");
            Int32 devIdx = TerminalService.GetDeviceID(MachineID);
            TerminalLastResetSuccessful = devIdx != -1 && TerminalService.ResetTerminal(devIdx, MachineID);

            String logStatusMesg = TerminalLastResetSuccessful ? SharedResources.BioResources.strSuccess : SharedResources.BioResources.strFailed;
            String logEngStatusMesg = SharedResources.BioResources.GetEngByName(TerminalLastResetSuccessful ? "strSuccess" : "strFailed");
            BioLogger?.ReportDBMessage(SharedResources.BioResources.strReset, SharedResources.BioResources.GetEngByName("strReset"), SharedResources.BioResources.strTerminal, SharedResources.BioResources.GetEngByName("strTerminal"), String.Empty, "", logStatusMesg, logEngStatusMesg, ID, Description, "");

            BioDBService.DeleteDownloadsByTerminalId(ID);
            return TerminalLastResetSuccessful;
        }

        /// <summary>
        /// Pushes queued downloads in order. The first failure stops the batch and the failed row
        /// stays queued; a row is deleted only after the terminal accepts it.
        /// </summary>
        private void DownloadFingerprints(CancellationToken token)
        {
            FingerprintDownloadInfo[] downloadInfos = BioDBService.GetDownloadsByTerminalId(TerminalInfo.ID, TOTAL_ITERATION_DOWNLOADS);
            if (downloadInfos == null || !downloadInfos.Any()) return;
            BioLogger?.Debug(String.Format("{0} handling {1} downloads ...", TerminalLogHeader, downloadInfos.Length));
            foreach (FingerprintDownloadInfo download in downloadInfos)
            {
                token.ThrowIfCancellationRequested();
                if (!DownloadDataToTerminal(download)) break;
                BioDBService.DeleteDownload(download);
            }
        }

        /// <summary>
        /// The Wiegand id is the user's id on the terminal, for loading and for deleting.
        /// </summary>
        private Boolean DownloadDataToTerminal(FingerprintDownloadInfo download)
        {
            BioDownloadInfo bioDownload = download?.Download;
            if (bioDownload == null) return false;
            Int32 devIdx = TerminalService.GetDeviceID(MachineID);
            if (devIdx == -1) return false;
            if (bioDownload.Deleted)
            {
                BioLogger?.Debug(TerminalLogHeader + " delete fingerprint: " + bioDownload.WiegandId);
                return TerminalService.DeleteUser(devIdx, MachineID, bioDownload.WiegandId.ToString());
            }
            Byte[] template = download.Fingerprint?.FingerprintTemplate;
            if (template == null) return false;
            BioLogger?.Debug(TerminalLogHeader + " download fingerprint " + download.Fingerprint.Description + " for user " + download.UserName);
            return TerminalService.DownloadUser(devIdx, bioDownload.WiegandId, template, template.Length, MachineID);
        }
    }
}
