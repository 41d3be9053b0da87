/*
 * Acts as the server-side service for biometric terminals, fingerprints, faces, bio settings and
 * pending downloads, passing most calls straight to the matching database singletons. For terminal
 * writes and the authentication update, the database write comes first; only when it succeeds is
 * the terminals manager told, on a background task the caller does not wait for. Audit entries go
 * through the bio logger as localized and English string pairs plus detail text, a terminal id and
 * a terminal name. Capture-result lookups find the terminal by machine id or MAC address, and the
 * user by Wiegand id, where -1 means no match.
 */
using System.Linq;
using Brarenix.Bio.Core;
using Brarenix.Bio.Data;
using Brarenix.Bio.Service;
using Brarenix.Musketeer.Server.ACDAL.Reporting;
using Brarenix.Musketeer.Server.Licensing;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;
using Task = System.Threading.Tasks.Task;
using SharedResources = Brarenix.Musketeer.Shared.SharedResources;

// ReSharper disable once CheckNamespace
namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Every method works on the shared database singletons, and this class keeps no data of its
    /// own, so all callers of Instance see the same stored state.
    /// </summary>
    public class BioDBService : IBioDBService
    {
        /// <summary>
        /// The one shared instance; the protected constructor keeps other code from creating more,
        /// though a subclass can still call it.
        /// </summary>
        public static BioDBService Instance { get; } = new BioDBService();

        /// <summary>
        /// Resolved from the service locator on every access rather than cached, and the
        /// null-conditional calls below skip notification whenever this yields null.
        /// </summary>
        private ITerminalsManager TerminalsManager => BioServiceLocator.Instance.Resolve<ITerminalsManager>();
        /// <summary>
        /// Unlike TerminalsManager, this is resolved only once, when the singleton is built, so the
        /// logger must already be registered with the locator by then.
        /// </summary>
        private IBioLogger BioLogger { get; } = BioServiceLocator.Instance.Resolve<IBioLogger>();

        protected BioDBService() { }      

        #region Terminals

        public TerminalInfo[] GetTerminals() => BioTerminalDB.Instance.GetTerminals();

        public TerminalInfo GetTerminalByID(int terminalId) => BioTerminalDB.Instance.GetTerminalByID(terminalId);

        /// <summary>
        /// The license check counts the terminal being added: with a limit of 10 and 10 stored
        /// terminals, 10 &lt; 11 rejects the insert and logs "11/10", while 9 stored terminals
        /// gives 10 &lt; 10, which lets the insert go ahead.
        /// </summary>
        public TerminalInfo InsertTerminal(TerminalInfo terminal)
        {
            var terminalLimit = GetTerminalsLimit();
            var terminalCounter = BioTerminalDB.Instance.GetTerminalsCount();
            var limitText = $"{terminalCounter + 1}/{terminalLimit}";

            if (terminalLimit < terminalCounter + 1)
            {
                var limitMessage = $"can not insert new terminal {terminal.Description}, reached terminals limit of {limitText} terminals!";
                BioLogger.Debug(limitMessage);

                BioLogger.ReportDBMessage(SharedResources.Resources.Strings.strLicense,
                    SharedResources.Resources.Strings.GetEngByName("strLicense"),
                    SharedResources.Resources.Strings.strTerminals,
                    SharedResources.Resources.Strings.GetEngByName("strTerminals"),
                    SharedResources.Resources.Strings.strLimitReached,
                    SharedResources.Resources.Strings.GetEngByName("strLimitReached"),
                    limitText, "", 0, "", "");
                // A null return tells the caller the insert was refused by the limit; a failed
                // database insert also returns null below, so null alone does not say which
                // happened.
                return null;
            }

            var addedTerminal = BioTerminalDB.Instance.InsertTerminal(terminal);
            if (addedTerminal == null)
                return null;
            
            // The manager is told about the row returned by the database, not the argument, and
            // the caller gets that row back without waiting for the notification to finish.
            Task.Run(() =>
            {
                TerminalsManager?.AddTerminal(addedTerminal);
            }).ConfigureAwait(false);
            return addedTerminal;
        }

        public bool UpdateTerminal(TerminalInfo terminal)
        {
            // Nothing is pushed to the terminals manager unless the stored row was actually
            // updated.
            if (!BioTerminalDB.Instance.UpdateTerminal(terminal)) return false;
            Task.Run(() =>
            {
                TerminalsManager?.UpdateTerminal(terminal);
            }).ConfigureAwait(false);
            return true;
        }

        public bool UpdateTerminalACReader(int terminalId, int readerId)
        {
            if (!BioTerminalDB.Instance.UpdateTerminalACReader(terminalId, readerId)) return false;

            // The terminal is read back after the write so that the manager receives the stored
            // row, including the new reader id.
            var terminal = BioTerminalDB.Instance.GetTerminalByID(terminalId);
            var acReaderText = string.Empty;
            // A reader id of zero or below is taken as no reader, so no reader lookup is made.
            if (readerId > 0)
            {
                var acReader = ReaderDB.Instance.GetReaderById(readerId);
                acReaderText = acReader?.tDesc;
            }
            Task.Run(() =>
            {
                TerminalsManager?.UpdateTerminal(terminal);
            }).ConfigureAwait(false);
            return true;
        }

        internal void ResetInvalidTerminalACReaders()
        {
            BioTerminalDB.Instance.ResetInvalidTerminalACReaders();
        }

        public bool UpdateTerminalStatus(int terminalId, TerminalStatus status)
        {
            if (!BioTerminalDB.Instance.UpdateTerminalStatus(terminalId, status))
                return false;

            var terminalInfo = BioTerminalDB.Instance.GetTerminalByID(terminalId);
            // The same status name fills both the localized and the English detail slot of the log
            // entry.
            var statusText = status.AsUpperCamelCaseName();

            BioLogger.ReportDBMessage(SharedResources.Resources.Strings.strUpdate, SharedResources.Resources.Strings.GetEngByName("strUpdate"),
                SharedResources.Resources.Strings.strTerminal, SharedResources.Resources.Strings.GetEngByName("strTerminal"),
                SharedResources.Resources.Strings.strStatus, SharedResources.Resources.Strings.GetEngByName("strStatus")
                , statusText, statusText, terminalId, terminalInfo.Description, "");
            return true;
        }

        public bool DeleteTerminalByID(int terminalId, TerminalFamily family)
        {
            // The terminal is fetched before the delete, while its row still exists; the manager
            // gets the id and the caller's family value instead of a row.
            var terminalInfo = GetTerminalByID(terminalId);
            if (!BioTerminalDB.Instance.DeleteTerminalByID(terminalId))
                return false;
            Task.Run(() =>
            {
                TerminalsManager?.DeleteTerminal(terminalId, family);
            }).ConfigureAwait(false);
            return true;
        }

        /// <summary>
        /// Returns null for an unknown terminal id instead of asking the capacity table.
        /// </summary>
        public TerminalCapacity GetTerminalCapacity(int termianlId)
        {
            var terminal = GetTerminalByID(termianlId);

            if (terminal == null)
                return null;

            return BioTerminalCapacityDB.Instance.GetTerminalCapacity(terminal);
        }

        public TerminalCapacity[] GetTerminalsCapacity()
        {
            return BioTerminalCapacityDB.Instance.GetTerminalsCapacity();
        }

        /// <summary>
        /// An empty terminal list returns an empty array before the per-terminal download sums are
        /// queried.
        /// </summary>
        public TerminalDownloadInfo[] GeTerminalDownloads()
        {
            var terminals = GetTerminals();

            if (!terminals.Any())
                return new TerminalDownloadInfo[0];

            // Builds one entry per terminal; a terminal missing from the sums dictionary keeps the
            // default Downloads value. For example, terminals 1 and 2 with sums {1: 5} give
            // terminal 1 five downloads and leave terminal 2 at the default.
            var terminalDownloads = terminals.Select(t => new TerminalDownloadInfo {TerminalInfo = t}).ToArray();
            var downloadSum = BioDownloadDB.Instance.GetSumDownloadsPerTerminal();

            foreach (var td in terminalDownloads)
            {
                var t = td.TerminalInfo;
                if (downloadSum.ContainsKey(t.ID))
                {
                    td.Downloads = downloadSum[t.ID];
                }
            }

            return terminalDownloads;
        }

        /// <summary>
        /// The terminal limit comes from the license check, not from the database, and
        /// InsertTerminal compares against it on every insert.
        /// </summary>
        public int GetTerminalsLimit()
            => Intellilock.GetBioTerminalsLimit();

        #endregion

        #region Fingerprints

        public FingerprintInfo[] GetFingerprints()
        {
            var fingerprint = BioFingerprintDB.Instance.GetFingerprints();
            return fingerprint;
        }

        public FingerprintInfo[] GetFingerprintByUserID(int userId)
        {
            var fingerprint = BioFingerprintDB.Instance.GetFingerprintByUserID(userId);
            return fingerprint;
        }

        public int GetTotalFingerprintByTerminalID(int terminalId, int HardType)
        {
            var totalFinger = BioFingerprintDB.Instance.GetTotalFingerprintByTerminalID(terminalId, HardType);
            return totalFinger;
        }

        public FingerprintInfo GetFingerprintByID(int fingerprintId)
        {
            var info = BioFingerprintDB.Instance.GetFingerprintByID(fingerprintId);
            return info;
        }

        public FingerprintInfo InsertFingerprint(FingerprintInfo info)
        {
            var insertedInfo = BioFingerprintDB.Instance.InsertFingerprint(info);
            return insertedInfo;
        }

        /// <summary>
        /// The caller's array is changed in place: each element is replaced by what
        /// InsertFingerprint returns, and the same array instance is returned.
        /// </summary>
        public FingerprintInfo[] InsertFingerprints(FingerprintInfo[] infos)
        {
            for (int i = 0; i < infos.Length; i++)
            {
                infos[i] = InsertFingerprint(infos[i]);
            }
            return infos;
        }

        public bool UpdateFingerprint(FingerprintInfo info)
        {
            var result = BioFingerprintDB.Instance.UpdateFingerprint(info);
            return result;
        }

        public bool DeleteFingerprintByID(int fingerprintId)
        {
            var result = BioFingerprintDB.Instance.DeleteFingerprintByID(fingerprintId);
            return result;
        }

        public bool DeleteFingerprintsByUserID(int userId)
        {
            var result = BioFingerprintDB.Instance.DeleteFingerprintByUserID(userId);
            return result;
        }

        public bool DeleteFingerprintByACCardID(int cardId)
        {
            var result = BioFingerprintDB.Instance.DeleteFingerprintByACCardID(cardId);
            return result;
        }

        /// <summary>
        /// Fields stay unset when lookups fail: TerminalName stays unset for an unknown machine id,
        /// unlike the MAC-address variant, which sets it to an empty string.
        /// </summary>
        public CaptureResult GetFingerprintCaptureResult(uint machineId, int wiegandId)
        {
            var result = new CaptureResult();
            // The unsigned machine id is cast to int because the terminal lookup takes an int.
            var terminal = BioTerminalDB.Instance.GetTerminalByMachineId((int)machineId);
            if (terminal != null)
            {
                result.TerminalName = terminal.Description;
            }

            // A Wiegand id of -1 skips the user lookup, so the result carries only the terminal
            // name.
            if (wiegandId != -1)
            {
                var fingerprint = BioFingerprintDB.Instance.GetFingerprintByWiegandId(wiegandId);

                if (fingerprint != null)
                {
                    // The user name comes from the employee record whose number equals the
                    // fingerprint's UserId.
                    result.UserName = EmployeesDB.Instance.GetEmployeeByNumber(fingerprint.UserId, false).tDesc;
                    result.FingerName = fingerprint.Description;
                }
            }

            return result;
        }

        /// <summary>
        /// Works like the machine-id version, except that an unknown MAC address gives an empty
        /// terminal name.
        /// </summary>
        public CaptureResult GetFingerprintCaptureResultByMacAddress(string macAddress, int wiegandId)
        {
            var result = new CaptureResult();

            var terminal = BioTerminalDB.Instance.GetTerminalByMacAddress(macAddress);
            result.TerminalName = terminal == null ? string.Empty : terminal.Description;

            if (wiegandId != -1)
            {
                var fingerprint = BioFingerprintDB.Instance.GetFingerprintByWiegandId(wiegandId);

                if (fingerprint != null)
                {
                    result.UserName = EmployeesDB.Instance.GetEmployeeByNumber(fingerprint.UserId, false).tDesc;
                    result.FingerName = fingerprint.Description;
                }
            }

            return result;
        }

        #endregion Fingerprints

        #region Faces

        public FaceInfo GetFaceByID(int faceId) => BioFaceDB.Instance.GetFaceByID(faceId);

        public FaceInfo GetFaceByUserID(int userId) => BioFaceDB.Instance.GetFaceByUserID(userId);

        public FaceInfo InsertFace(FaceInfo info) => BioFaceDB.Instance.InsertFace(info);

        public bool DeleteFaceByID(int faceId) => BioFaceDB.Instance.DeleteFaceByID(faceId);

        public bool DeleteFaceByUserID(int userId) => BioFaceDB.Instance.DeleteFaceByUserID(userId);

        /// <summary>
        /// Face matches have no per-finger label, so only the terminal name and user name are
        /// filled in.
        /// </summary>
        public CaptureResult GetFaceCaptureResultByMacAddress(string macAddress, int wiegandId)
        {
            var result = new CaptureResult();

            var terminal = BioTerminalDB.Instance.GetTerminalByMacAddress(macAddress);
            result.TerminalName = terminal == null ? string.Empty : terminal.Description;

            if (wiegandId != -1)
            {
                var face = BioFaceDB.Instance.GetFaceByWiegandId(wiegandId);

                if (face != null)
                {
                    result.UserName = EmployeesDB.Instance.GetEmployeeByNumber(face.UserId, false).tDesc;
                }
            }

            return result;
        }

        #endregion

        #region BioSettings

        public BioSettingsInfo GetBioSettings()
        {
            var bioSettings = BioSettingsDB.Instance.GetBioSettings();
            // The stored server address is always replaced by this machine's local IP, so callers
            // never see the value kept in the settings table.
            bioSettings.ServerIPAddress = PortListner.GetLocalIP();
            return bioSettings;
        }

        /// <summary>
        /// The user name and password are not included in the log entry, which gets only empty
        /// detail fields; terminals are told to refresh their authentication only after the stored
        /// values change.
        /// </summary>
        public bool UpdateBioAuthentication(string userName, string password)
        {
            if (!BioSettingsDB.Instance.UpdateBioAuthentication(userName, password)) return false;

            BioLogger.ReportDBMessage(SharedResources.Resources.Strings.strUpdate, SharedResources.Resources.Strings.GetEngByName("strUpdate"),
                SharedResources.Resources.Strings.strBiometrics, SharedResources.Resources.Strings.GetEngByName("strBiometrics"),
                SharedResources.Resources.Strings.strAuthentication, SharedResources.Resources.Strings.GetEngByName("strAuthentication"),
                "", "", 0, "", "");

            Task.Run(() =>
            {
                TerminalsManager?.SetBioAuthentication();
            }).ConfigureAwait(false);
            return true;
        }

        #endregion // BioSettings

        #region Downloads

        /// <summary>
        /// Returns at most count download rows for the terminal, 50 by default.
        /// </summary>
        public FingerprintDownloadInfo[] GetDownloadsByTerminalId(int terminalId, int count = 50)
            => BioDownloadDB.Instance.GetDownloadsByTerminalId(terminalId, count);

        /// <summary>
        /// A disabled terminal returns silently, with nothing queued and nothing logged; otherwise
        /// downloads are queued using the terminal's model.
        /// </summary>
        public void DownloadTerminal(int terminalId)
        {
            var terminal = BioTerminalDB.Instance.GetTerminalByID(terminalId);

            if (!terminal.IsEnabled)
                return;

            BioDownloadDB.Instance.DownloadTerminal(terminalId, terminal.TerminalModel);

            // Logs
            var logActionDesc = SharedResources.Resources.Strings.strDownload + " " + SharedResources.Resources.Strings.strNew;
            var logActionEngDesc = SharedResources.Resources.Strings.GetEngByName("strDownload") + " " + SharedResources.Resources.Strings.GetEngByName("strNew");
            BioLogger.ReportDBMessage(logActionDesc, logActionEngDesc,
                SharedResources.Resources.Strings.strTerminal, SharedResources.Resources.Strings.GetEngByName("strTerminal"),
                string.Empty, "", "", "", terminalId, terminal.Description, "");
        }

        public bool DeleteDownloadsByTerminalId(int terminalId)
            => BioDownloadDB.Instance.DeleteDownloadByTerminalID(terminalId);

        /// <summary>
        /// The download row is deleted first; the run setting is read even when the delete failed,
        /// but a log entry is written only when both the delete succeeded and the setting is on.
        /// </summary>
        public bool DeleteDownload(FingerprintDownloadInfo download)
        {
            var ret = BioDownloadDB.Instance.DeleteDownloadByID(download.Download.ID);
            
            bool showdownloadSucceed = RunDB.Instance.GetRun().bShowdownloadSucceed;

            if (ret&&showdownloadSucceed)
            {
                var fingerprintDes = string.Empty;
                var fingerprintEngDesc = string.Empty;
                var employeeDesc = string.Empty;
                var employeEngDesc = string.Empty;

                // A download that removes a fingerprint is logged with the Delete text in place of
                // the user and with its Wiegand id in place of a fingerprint description.
                if (download.Download.Deleted)
                {
                    employeeDesc = SharedResources.Resources.Strings.strDelete;
                    employeEngDesc = SharedResources.Resources.Strings.GetEngByName("strDelete");

                    fingerprintDes = $"{download.Download.WiegandId}";
                    fingerprintEngDesc = $"{download.Download.WiegandId}";
                }
                else
                {
                    employeeDesc = download.UserName;
                    employeEngDesc = download.UserName;

                    // A null fingerprint description is logged as an empty string, and the same
                    // text fills both language slots.
                    fingerprintDes = download.Fingerprint.Description ?? "";
                    fingerprintEngDesc = fingerprintDes;
                }

                BioLogger.ReportDBMessage(SharedResources.Resources.Strings.strDownload,
                    SharedResources.Resources.Strings.GetEngByName("strDownload"),
                    SharedResources.Resources.Strings.strFingerPrint,
                    SharedResources.Resources.Strings.GetEngByName("strFingerPrint"),
                    fingerprintDes, fingerprintEngDesc, employeeDesc, employeEngDesc, download.Download.TerminalId, download.TerminalName, "");
            }

            return ret;
        }

        /// <summary>
        /// Queues fingerprint downloads for the given readers of an access group; the del flag is
        /// passed unchanged to the database layer.
        /// </summary>
        internal void InsertDownloadsByAccessGroup(int[] readerIDs, int accessGroupId, bool del = false)
        {
            BioDownloadDB.Instance.InsertDownloadsByAccessGroup(readerIDs, accessGroupId, del);
        }

        /// <summary>
        /// Passes both the old and the new access group, so the database layer can queue downloads
        /// for the change from one to the other.
        /// </summary>
        internal void InsertDownloadsByUserAccessGroupUpdate(int userId, int accGrpOldId, int accGrpNewId)
        {
            BioDownloadDB.Instance.InsertDownloadsByUserAccessGroupUpdate(userId, accGrpOldId, accGrpNewId);
        }

        internal void DownloadFingerprintsOnAccessError(int userID, int accgrpID)
        {
            BioDownloadDB.Instance.DownloadFingerprintsOnAccessError(userID, accgrpID);
        }

        public FaceDownloadInfo[] GetFaceDownloadsByTerminalId(int terminalId, int count = 50)
            => BioDownloadDB.Instance.GetFaceDownloadsByTerminalId(terminalId, count);

        public bool DeleteFaceDownloadsByTerminalId(int terminalId)
            => BioDownloadDB.Instance.DeleteFaceDownloadByTerminalID(terminalId);

        /// <summary>
        /// Mirrors DeleteDownload for faces: the log entry is written only when the delete
        /// succeeded and the run setting is on.
        /// </summary>
        public bool DeleteFaceDownload(FaceDownloadInfo download)
        {
            var ret = BioDownloadDB.Instance.DeleteFaceDownloadByID(download.Download.ID);
            
            bool showdownloadSucceed = RunDB.Instance.GetRun().bShowdownloadSucceed;

            if (ret&& showdownloadSucceed)
            {
                var faceDesc = string.Empty;
                var faceEngDesc = string.Empty;
                var employeeDesc = string.Empty;
                var employeeEngDesc = string.Empty;

                if (download.Download.Deleted)
                {
                    employeeDesc = SharedResources.Resources.Strings.strDelete;
                    employeeEngDesc = SharedResources.Resources.Strings.GetEngByName("strDelete");

                    // A removed face is logged by its Wiegand id, with the Delete text in place of
                    // the user.
                    faceDesc = faceEngDesc = download.Download.WiegandId.ToString();
                }
                else
                {
                    employeeDesc = employeeEngDesc = download.UserName;
                    faceDesc = faceEngDesc = download.Face.Description;
                }

                BioLogger.ReportDBMessage(SharedResources.Resources.Strings.strDownload,
                    SharedResources.Resources.Strings.GetEngByName("strDownload"),
                    SharedResources.Resources.Strings.strFace,
                    SharedResources.Resources.Strings.GetEngByName("strFace"),
                    faceDesc, faceEngDesc, employeeDesc, employeeEngDesc, download.Download.TerminalId, download.TerminalName, "");
            }

            return ret;
        }

        /// <summary>
        /// The face version of InsertDownloadsByAccessGroup, with the same reader ids, access group
        /// and del flag passed on.
        /// </summary>
        internal void InsertFaceDownloadsByAccessGroup(int[] readerIDs, int accessGroupId, bool del = false)
        {
            BioDownloadDB.Instance.InsertFaceDownloadsByAccessGroup(readerIDs, accessGroupId, del);
        }

        internal void InsertFaceDownloadsByUserAccessGroupUpdate(int userId, int accGrpOldId, int accGrpNewId)
        {
            BioDownloadDB.Instance.InsertFaceDownloadsByUserAccessGroupUpdate(userId, accGrpOldId, accGrpNewId);
        }

        internal void DownloadFaceOnAccessError(int userID, int accgrpID)
        {
            BioDownloadDB.Instance.DownloadFaceOnAccessError(userID, accgrpID);
        }

        #endregion Downloads

        /// <summary>
        /// An empty string is returned when no employee has this number.
        /// </summary>
        public string GetEmployeePinCode(int userId)
        {
            var user = EmployeesDB.Instance.GetEmployeeByNumber(userId, false);
            if (user != null) return user.tCodePIN;

            return string.Empty;
        }
    }
}
