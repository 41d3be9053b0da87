/*
 * Runs one 9000-series terminal in a background task that waits Interval (five seconds by default)
 * on each pass. Each pass probes the device's health, initializes the device when needed, and then
 * pushes queued fingerprint and face changes from the database to it. UpdateTerminalInfo is where
 * new settings enter. It compares them with the current ones and pushes changed precision, LFD and
 * card settings at once. Bigger changes reset the device and mark it for re-initialization, and
 * every update then restarts the task. Start and Stop share the cancellation source, and the
 * Status setter writes each change to the database.
 */
using Brarenix.Bio.Core;
using Brarenix.Bio.Data;
using Brarenix.Bio.Service;
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Brarenix.Bio.Terminal
{
    public partial class Terminal9000Controller : ObservableBase, ITerminalController
    {
        /// <summary>
        /// Upper bound on queue entries fetched per pass, applied separately to fingerprints and to
        /// faces; the remaining entries wait for later passes.
        /// </summary>
        const int TOTAL_ITERATION_DOWNLOADS = 100;
        private CancellationTokenSource cts = null;
        /// <summary>
        /// Wiegand IDs are left-padded with zeros to this width to form the card ID sent to the
        /// device. For example, 1234 becomes "0000001234"; IDs that are already longer are sent
        /// unchanged.
        /// </summary>
        private const int UserIdLength =10;
        private IBioDBService BioDBService { get; }
        private IBioLogger BioLogger { get; }
        private ITerminal9000Service TerminalService { get; }
         private TerminalInfo TerminalInfo { get; set; }
        private TimeSpan Interval { get; set; } = TimeSpan.FromSeconds(5);
        public Int32 ID => TerminalInfo?.ID ?? -1;
        public String Description => TerminalInfo?.Description;
        /// <summary>
        /// Starts true, so a freshly constructed controller skips TryInitialize. It runs only after
        /// an update that triggers a reset sets this to false.
        /// </summary>
        private Boolean IsInitialized { get; set; } = true;
        /// <summary>
        /// Sigma_25 and Sigma_22 take the T29 init path, get the display setup, and get the extra
        /// user record written after a reset.
        /// </summary>
        private Boolean IsT2orT9 => TerminalInfo?.TerminalModel == ModelType.Sigma_25 || IsT9Only;
        private Boolean IsT9Only => TerminalInfo?.TerminalModel == ModelType.Sigma_22;
        public Boolean Stopped { get; set; } = false;
        internal String MacAddress => TerminalInfo?.MACAddress;
        private String TerminalLogHeader => String.Format("{0} #{1} =>", Description, ID);
        /// <summary>
        /// True only while the constructor's first UpdateTerminalInfo runs. It keeps the setters
        /// below from pushing settings to the device and skips change detection against a
        /// TerminalInfo that is not yet set.
        /// </summary>
        private Boolean IsFirstInitialization { get; set; } = true;

        /// <summary>
        /// Setting an equal value does nothing. A real change is logged and written to the database
        /// through UpdateTerminalStatus.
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
        private FingerprintPrecision precision;
        private LfdMode lFDLevel;
        private CardFormat cardFofmat;
        private Boolean enable;

        private ACReaderInfo ACReaderInfo
        {
            get => acReaderInfo;
            set
            {
                // Only a changed mapping is logged; this setter sends nothing to the device.
                if (!SetValue(ref acReaderInfo, value)) return;
                BioLogger?.Debug(TerminalLogHeader + " reader mapping changed to " + acReaderInfo?.Description);
            }
        }
        private FingerprintPrecision Precision
        {
            get => precision;
            set
            {
                // Pushes the precision only after construction and only when SetValue returns
                // true. Sigma_20 gets the basic init and every other model gets the T29 init, both
                // built from the whole TerminalInfo.
                if (!SetValue(ref precision, value)) return;
                if (IsFirstInitialization) return;
                if(TerminalInfo.TerminalModel== ModelType.Sigma_20)
                {
                    TerminalService.SetTerminalInit(TerminalInfo);
                }
                else
                {
                    TerminalService.SetTerminalT29Init(TerminalInfo);
                }
                BioLogger?.Debug(String.Format("{0} precision changed to {1}", TerminalLogHeader, TerminalInfo.Precision));
            }
        }
        private LfdMode LFDLevel
        {
            get => lFDLevel;
            set
            {
                if (!SetValue(ref lFDLevel, value)) return;
                if (IsFirstInitialization) return;
                // Same rule as Precision, except that Sigma_20 receives the sensor settings
                // instead of the basic init.
                if (TerminalInfo.TerminalModel == ModelType.Sigma_20)
                {
                    TerminalService.SetTerminalSensor(TerminalInfo);
                }
                else
                {
                    TerminalService.SetTerminalT29Init(TerminalInfo);
                }
                BioLogger?.Debug(String.Format("{0} LFD level changed to {1}", TerminalLogHeader, TerminalInfo.LFDLevel));

            }
        }
        private CardFormat CardFormat
        {
            get => cardFofmat;
            set
            {
                if (!SetValue(ref cardFofmat, value)) return;
                if (IsFirstInitialization) return;
                // Card format and Wiegand type are sent together, so the current Wiegand type is
                // resent along with the new format.
                TerminalService.SetTerminalSettings(MacAddress, HardType, TerminalInfo.CardFormat, TerminalInfo.WiegandType);
                BioLogger?.Debug(String.Format("{0} card format changed to {1}", TerminalLogHeader, TerminalInfo.CardFormat));
            }
        }
        private Boolean Enable
        {
            get => enable;
            set
            {
                // When SetValue returns false, the status is brought in line with the current
                // value. Disabled means Stopped, and an enabled terminal left in Stopped goes back
                // to Online. When SetValue returns true, the change is only logged here.
                if (!SetValue(ref enable, value))
                {
                    if (!enable)
                    {
                        Status = TerminalStatus.Stopped;
                    }
                    else if (Status == TerminalStatus.Stopped)
                    {
                        Status = TerminalStatus.Online;
                    }
                    return;
                }
                String enabledString = enable ? "Enabled" : "Disabled";
                BioLogger?.Debug(TerminalLogHeader + " changed to " + enabledString + "!");
            }
        }

        
        /// <summary>
        /// Cleared on each UpdateTerminalInfo and overwritten by every ResetTerminal attempt;
        /// ResetTerminal(true) returns early while it is true.
        /// </summary>
        private Boolean TerminalLastResetSuccessful { get;  set; } 

        public void Stop()
        {
            try
            {
                // Nothing was started, or the controller is already stopped, so there is nothing
                // to cancel.
                if (cts == null) return;
                Stopped = true;
                BioLogger?.Debug(TerminalLogHeader + " stopping ...");
                // Cancelling ends the worker at its next token check or inside the pending
                // Task.Delay. Nulling the source lets a later Start create a fresh one.
                cts?.Cancel();
                cts?.Dispose();
                cts = null;
            }
            catch (Exception ex)
            {
                BioLogger.Error(ex);
            }
        }
        private void Restart()
        {
            Stop();

            // A disabled terminal only gets the Stopped status and no worker. Otherwise the
            // two-second pause blocks the calling thread before the new worker starts.
            if (!Enable)
            {
                Status = TerminalStatus.Stopped;
            }
            else 
            {
                Thread.Sleep(2000);
                Start();    
            }
            
        }
        public void Start()
        {
            // A second Start is ignored while a source exists; only Stop clears it.
            if (cts != null) return;
            Stopped = false;
            cts = new CancellationTokenSource();
            BioLogger?.Debug(TerminalLogHeader + " starting ...");
            // The token is taken now, so a Stop issued before the task runs only cancels it.
            CancellationToken token = cts.Token;
            Task.Run(()=>   RunTerminalWork(token), token);
        }
        public Terminal9000Controller(TerminalInfo info)
        {
            BioLogger = BioServiceLocator.Instance.Resolve<IBioLogger>();
            BioDBService = BioServiceLocator.Instance.Resolve<IBioDBService>();
            TerminalService = BioServiceLocator.Instance.Resolve<ITerminal9000Service>();
            // IsFirstInitialization is still true here, so this call only copies the settings and
            // starts the worker. Clearing the flag afterwards turns on change handling for later
            // updates.
            UpdateTerminalInfo(info);
            IsFirstInitialization = false; 
        }
        public void UpdateTerminalInfo(TerminalInfo info)
        {
            TerminalLastResetSuccessful = false; 
            bool disconnected= false;
            bool wiegantypeChanged = false;
            // After construction, the incoming settings are compared with the ones still held.
            if (!IsFirstInitialization)
            {
                disconnected = TerminalInfo.MACAddress != info.MACAddress;
                wiegantypeChanged = info.WiegandType != TerminalInfo?.WiegandType;
            }
            // A new MAC address means a different device. The old device is reset, while
            // TerminalInfo still holds its address, and its worker is stopped before the info is
            // replaced.
            if (disconnected)
            {
                ResetTerminal();
               Stop();
            }
            TerminalInfo = info;
            // Both change flags must be computed before the assignments below overwrite the
            // backing fields. The reader mapping uses Equals when one is set, and a reference
            // comparison when the current mapping is null.
            var enabledChanged = Enable != TerminalInfo.IsEnabled;
            var readerMappingChanged = ACReaderInfo != null ? !ACReaderInfo.Equals(TerminalInfo.ACReaderInfo) : ACReaderInfo != TerminalInfo.ACReaderInfo;
            ACReaderInfo = TerminalInfo.ACReaderInfo;
            // After construction these setters push each changed device setting at once, reading
            // the new TerminalInfo.
            Precision = TerminalInfo.Precision;
            LFDLevel = TerminalInfo.LFDLevel;
            Enable = TerminalInfo.IsEnabled;
            CardFormat = TerminalInfo.CardFormat;
            // Any of these changes resets the device, which also deletes its pending downloads. It
            // also clears IsInitialized, so the next worker pass runs the full initialization.
            if (!IsFirstInitialization &&
                (disconnected || wiegantypeChanged ||
                        readerMappingChanged || enabledChanged))
            {
                ResetTerminal();
                IsInitialized = false;
            }
                
            // Every update ends with a restart, even when nothing changed; a disabled terminal
            // stays stopped.
            Restart();
        }

        /// <summary>
        /// Worker loop: each pass waits, checks the reader mapping and health, initializes if
        /// needed, then sends queued downloads. A continue jumps to the while (Enable) test, so
        /// disabling the terminal ends the loop after the current pass.
        /// </summary>
        private async Task RunTerminalWork(CancellationToken token)
        {
            Int32 iterations = 0;
            Int32 initializeRetries = 0;
            // A terminal left in Stopped is marked Online when its worker begins.
            if (Status == TerminalStatus.Stopped)
            {
                Status = TerminalStatus.Online;
            }
            using (BioLogger.SetTrackingId(null))
            {
                BioLogger?.Debug(TerminalLogHeader + " starting terminal work ...");
                do
                {
                    try
                    {
                        token.ThrowIfCancellationRequested();
                        await Task.Delay(Interval, token);
                        // A reader ID of 0 skips the rest of the pass.
                        if (ACReaderInfo?.ReaderID == 0)
                        {
                            BioLogger?.Debug(TerminalLogHeader + " AC reader is not mapped!");
                            continue;
                        }

                        // The health probe runs on every pass while in Error, otherwise once per
                        // eight passes. Passes one to eight raise iterations from 0 to 8, and the
                        // ninth sees 8 > 7, probes and restarts the count. At the default interval
                        // that is one probe about every 40 seconds plus work time. A negative user
                        // count marks Error.
                        if (Status == TerminalStatus.Error || iterations > 7)
                        {
                            BioLogger?.Debug(TerminalLogHeader + " testing device SDK ...");
                            iterations = 0;
                            if (TerminalService.GetUsersCount(MacAddress, HardType) < 0)
                            {
                                Status = TerminalStatus.Error;
                            }
                            else
                            {
                                Status = TerminalStatus.Online;
                            }
                        }
                        iterations++;
                        // While in Error, no initialization or download is attempted; the next
                        // pass probes again.
                        if (Status == TerminalStatus.Error) continue;

                        BioLogger?.Debug(String.Format("{0} AC reader is mapped to {1}, {2}", TerminalLogHeader, ACReaderInfo.ReaderID, ACReaderInfo.Description));
                        
                        token.ThrowIfCancellationRequested();
                        if (!TryInitialize(token))
                        {
                            BioLogger?.Debug(String.Format("{0} initialization failed! (Initialize retries : {1}/{2})", TerminalLogHeader,initializeRetries,2));
                            // Failures with the counter at 0, 1 and 2 only increment it, and the
                            // fourth failure in a row throws. The catch below turns that into
                            // Error status. Only a success resets the counter, so every later
                            // failure throws again.
                            if (initializeRetries > 2)
                            {
                                throw new TerminalInitializationException(String.Format("Terminal {0} #{1} reached max {2} initializing tries ...",Description,ID, initializeRetries));
                            }
                            initializeRetries++;
                            continue;
                        }
                        BioLogger?.Debug(String.Format("{0} initialized! (Initialize retries : {1}/{2})", TerminalLogHeader, initializeRetries, 2));
                        initializeRetries = 0;
                        Status = TerminalStatus.Online;
                             token.ThrowIfCancellationRequested();
                            HandleDownloads(token);
                            HandleEvents();
                     
                       
                    }
                    catch (Exception ex)
                    {
                        // Cancellation or a disposed source ends the task at once, without the
                        // finishing log. Any other error is logged, marks Error, and the loop goes
                        // on while the terminal is enabled.
                        if (ex is ObjectDisposedException || ex is OperationCanceledException)
                            return;
                        BioLogger.Error(ex);
                        Status = TerminalStatus.Error;
                    }


                } while (Enable);

                BioLogger?.Debug(TerminalLogHeader + " finishing terminal work ...");
            }
        }
        private Boolean TryInitialize(CancellationToken token)
        {
            // Returns true without device traffic once initialized. A failed step or an exception
            // leaves the flag false, so the next pass starts over from the reset.
            if (IsInitialized) return true;
            BioLogger?.Debug(TerminalLogHeader + " Initializing ... ");
            Status = TerminalStatus.Initializing;
            // Passes false, so a reset is always performed here even if the previous one
            // succeeded.
            if (!ResetTerminal(false)) return false;

            token.ThrowIfCancellationRequested();

           

            // Other models get the basic init; Sigma_25 and Sigma_22 get the T29 init.
            if (!IsT2orT9)
            {
                if (!TerminalService.SetTerminalInit(TerminalInfo))
                {
                    BioLogger?.Debug(TerminalLogHeader+" could not set init configuration for terminal");
                    return false;
                }
            }
            else
            {
                if (!TerminalService.SetTerminalT29Init(TerminalInfo))
                {
                    BioLogger?.Debug(TerminalLogHeader + " could not set init configuration for terminal");
                    return false;
                }
            }

            token.ThrowIfCancellationRequested();

            if (!TerminalService.SetTerminalSettings(MacAddress, HardType, TerminalInfo.CardFormat, TerminalInfo.WiegandType))
            {
                BioLogger?.Debug(TerminalLogHeader + " could not set basic configuration for terminal");
                return false;
            }
            
            // Only Sigma_25 and Sigma_22 receive the display setting.
            if (IsT2orT9 && !TerminalService.SetDisplay(MacAddress, HardType, TerminalInfo.Snapshot))
            {
                BioLogger?.Debug(TerminalLogHeader + " could not set display configuration for terminal");
                return false;
            }
           
            BioLogger?.Debug(TerminalLogHeader + " initiating full download");
            Status = TerminalStatus.Online;
            token.ThrowIfCancellationRequested();
            // The full download is requested only after every device step succeeded. IsInitialized
            // is set last, so a failure or cancellation before this point causes a retry.
            BioDBService.DownloadTerminal(ID);
            
            IsInitialized = true;
            return true;
        }
        public bool ResetTerminal(bool skipIfAlreadyResetted = false)
        {
            BioLogger?.Debug(TerminalLogHeader + " reset terminal ...");
            // With the flag set, the reset is skipped when the previous reset succeeded and no
            // update has cleared the flag since.
            if (skipIfAlreadyResetted)
            {
                if (TerminalLastResetSuccessful)
                {
                    BioLogger?.Debug(TerminalLogHeader + " skip reset, previous reset was successful ...");
                    return true;
                }
            }

            // Up to five attempts, two seconds apart. Success means the users were deleted; the
            // log-deletion result is only logged. The pause follows every failed attempt,
            // including the last, so the worst case blocks the caller for about ten seconds.
            for (Int32 retry = 0; retry < 5; retry++)
            {
                BioLogger?.Debug(string.Format("{0} try reset terminal (retry {1}/{2})", TerminalLogHeader, retry,5));
                ResetResult result = TerminalService.ResetTerminal(MacAddress, HardType);
                TerminalLastResetSuccessful = result.DeleteUsers;
                if (TerminalLastResetSuccessful)
                {
                    break;
                }
                BioLogger?.Debug(string.Format("{0} [{1}/{2}] delete all users: {3}", TerminalLogHeader,retry, 5, result.DeleteUsers));
                BioLogger?.Debug(string.Format("{0} [{1}/{2}] delete all logs: {3}", TerminalLogHeader,retry, 5, result.DeleteLogs));
                Thread.Sleep(2000);
            }
            
            // The outcome is reported to the database log in both localized and English text.
            String logStatusMesg = TerminalLastResetSuccessful ? Brarenix.Bio.SharedResources.BioResources.strSuccess : SharedResources.BioResources.strFailed;
            String logEngStatusMesg = TerminalLastResetSuccessful ? Brarenix.Bio.SharedResources.BioResources.GetEngByName("strSuccess") : Bio.SharedResources.BioResources.GetEngByName("strFailed");
            BioLogger.ReportDBMessage(Brarenix.Bio.SharedResources.BioResources.strReset, Brarenix.Bio.SharedResources.BioResources.GetEngByName("strReset"), Brarenix.Bio.SharedResources.BioResources.strTerminal, Brarenix.Bio.SharedResources.BioResources.GetEngByName("strTerminal"), string.Empty, "", logStatusMesg, logEngStatusMesg, ID, Description, "");

            // Pending downloads for this terminal are deleted whatever the reset outcome.
            BioDBService.DeleteDownloadsByTerminalId(ID);
            if (IsT2orT9)
            {
                // Sigma_25 and Sigma_22 get a fixed user record written after the reset, even when
                // the reset failed.
                TerminalService.DownloadUser(MacAddress, HardType, "0000009999", null, "1111", 1, false, 0, 0, null);
            }

            return TerminalLastResetSuccessful;
        }
        private void HandleEvents()
        {
          
        }
        /// <summary>
        /// Fingerprints are sent before faces on every pass that reaches this point.
        /// </summary>
        private  void HandleDownloads(CancellationToken token)
        {
            DownloadFingerprints(token);
            DownloadFaces(token);
        }
        private void DownloadFaces(CancellationToken token)
        {
            // Takes up to 100 queued entries and sends them in order, checking cancellation
            // between entries. Each entry leaves the queue only after the device call succeeds.
            // The first failure stops the batch, so that entry and those after it are retried on a
            // later pass.
            FaceDownloadInfo[] downloadInfos = BioDBService.GetFaceDownloadsByTerminalId(TerminalInfo.ID, TOTAL_ITERATION_DOWNLOADS);
            if (downloadInfos == null || !downloadInfos.Any()) return;
            BioLogger?.Debug(String.Format("{0} handling {1} downloads ...", TerminalLogHeader, downloadInfos.Count()));
            foreach (FaceDownloadInfo download in downloadInfos)
            {
                token.ThrowIfCancellationRequested();
                if (!DownloadFaceDataToTerminal(download)) break;
                BioDBService.DeleteFaceDownload(download);
            }
        }
        private void DownloadFingerprints(CancellationToken token)
        {
            // Same batching and stop-on-first-failure rule as DownloadFaces, applied to
            // fingerprint entries.
            FingerprintDownloadInfo[] downloadInfos = BioDBService.GetDownloadsByTerminalId(TerminalInfo.ID, TOTAL_ITERATION_DOWNLOADS);
            if (downloadInfos == null || !downloadInfos.Any()) return;
            BioLogger?.Debug(String.Format("{0} handling {1} downloads ...", TerminalLogHeader, downloadInfos.Count()));
            foreach (FingerprintDownloadInfo download in downloadInfos)
            {
                token.ThrowIfCancellationRequested();
                if (!DownloadDataToTerminal(download)) break;
                BioDBService.DeleteDownload(download);
            }
        }

        

        private Boolean DownloadFaceDataToTerminal(FaceDownloadInfo faceDownload)
        {
            BioFaceDownloadInfo bioDownload = faceDownload.Download;
            String cardId = bioDownload.WiegandId.ToString().PadLeft(UserIdLength, '0');
            // A deleted entry removes the user by card ID. The hex form of the Wiegand ID in the
            // log follows the machine byte order used by BitConverter.
            if (bioDownload.Deleted)
            {
                String hex = BitConverter.ToString(BitConverter.GetBytes(bioDownload.WiegandId));
                BioLogger?.Debug(TerminalLogHeader + " delete face: " + hex);
                return TerminalService.DeleteUser(MacAddress, HardType, cardId);
            }

            FaceInfo sdkFace = faceDownload.Face;
           
            BioLogger?.Debug(TerminalLogHeader + " download face "+ sdkFace?.Description + " for user " + faceDownload.UserName);
            Int32 id = -1;


            // A missing face returns false, which halts the current batch with this entry still
            // queued.
            if(faceDownload.Face==null)
            {
                return false;
            }

            id = faceDownload.Face.UserId;


            // The template sent is the one stored for the user ID, read fresh from the database,
            // not the queue entry's own face. The flag argument says whether that template exists.
            FaceInfo face = BioDBService.GetFaceByUserID(id);
            if (face == null)
            {
                return false;
            }
            return TerminalService.DownloadUser(MacAddress, HardType, cardId, null, null, 2, face.FaceTemplate != null, face.TemplateCount, face.TemplateLength, face.FaceTemplate);

        }
        private Boolean DownloadDataToTerminal(FingerprintDownloadInfo fingerprintDownloadInfo)
        {
            // A null entry counts as a failure and stops the batch.
            if (fingerprintDownloadInfo == null)
            {
                return false;
            }
            BioDownloadInfo bioDownload = fingerprintDownloadInfo.Download;
            String cardId = bioDownload.WiegandId.ToString().PadLeft(UserIdLength,'0');
            if (bioDownload.Deleted)
            {
                String hex = BitConverter.ToString(BitConverter.GetBytes(bioDownload.WiegandId));
                BioLogger?.Debug(TerminalLogHeader + " delete fingerprint: " +hex );
                return TerminalService.DeleteUser(MacAddress, HardType, cardId);

            }

            FingerprintInfo sdkFingerprint = fingerprintDownloadInfo.Fingerprint;
            BioLogger?.Debug(TerminalLogHeader + " download fingerprint " + sdkFingerprint.Description +" for user "+ fingerprintDownloadInfo.UserName);
            // Sends only the fingerprint template, with no face data.
            return TerminalService.DownloadUser(MacAddress, HardType, cardId,sdkFingerprint.FingerprintTemplate, null, 2, false, 0, 0, null);
        }
    }
}
