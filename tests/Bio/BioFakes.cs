using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Brarenix.Bio.Core;
using Brarenix.Bio.Data;
using Brarenix.Bio.Service;
using Xunit;

namespace Brarenix.Tests.Bio
{
    /// <summary>
    /// The biometric services live in one process-wide locator, so these tests run one at a time.
    /// </summary>
    [CollectionDefinition("Bio", DisableParallelization = true)]
    public class BioCollection { }

    /// <summary>
    /// Helpers shared by the Bio tests for building fixtures and waiting on controller threads.
    /// </summary>
    internal static class Bio
    {
        /// <summary>
        /// Registers a fresh database and logger (and, when given, device services) and returns
        /// the database.
        /// </summary>
        public static FakeBioDBService Setup(ITerminal8000Service sdk8000 = null, ITerminal9000Service sdk9000 = null)
        {
            // A new database object on every call keeps queued downloads and statuses from
            // carrying over between tests.
            var db = new FakeBioDBService();
            BioServiceLocator.Instance.Register<IBioLogger>(new NullBioLogger());
            BioServiceLocator.Instance.Register<IBioDBService>(db);
            // Device services are registered only when given, so an earlier test's registration is
            // not replaced by a null.
            if (sdk8000 != null) BioServiceLocator.Instance.Register(sdk8000);
            if (sdk9000 != null) BioServiceLocator.Instance.Register(sdk9000);
            return db;
        }

        /// <summary>
        /// Terminals default to disabled, reader 0 and model Sigma_20, so each test sets only the
        /// fields it relies on.
        /// </summary>
        public static TerminalInfo Terminal(Int32 id, TerminalFamily family, Boolean enabled = false, Int32 readerId = 0, ModelType model = ModelType.Sigma_20)
        {
            return new TerminalInfo
            {
                ID = id,
                Description = "T" + id,
                Type = family,
                IsEnabled = enabled,
                TerminalModel = model,
                MachineID = (UInt32)(1000 + id),
                MACAddress = "00:11:22:33:44:" + id.ToString("X2"),
                NetInfo = new BioNetworkInfo { IPAddress = "127.0.0.1", Port = 5010 },
                ACReaderInfo = new ACReaderInfo { ReaderID = readerId, Description = "R" + readerId },
            };
        }

        /// <summary>
        /// A deleted download carries no fingerprint, and a live one carries a three-byte template.
        /// The 8000 fake therefore records a template length of 3.
        /// </summary>
        public static FingerprintDownloadInfo Download(Int32 id, Int32 terminalId, Int32 wiegandId, Boolean deleted = false)
        {
            return new FingerprintDownloadInfo
            {
                Download = new BioDownloadInfo { ID = id, TerminalId = terminalId, WiegandId = wiegandId, Deleted = deleted },
                Fingerprint = deleted ? null : new FingerprintInfo { Description = "F" + id, FingerprintTemplate = new Byte[] { 1, 2, 3 } },
                UserName = "U" + wiegandId,
            };
        }

        /// <summary>
        /// Polls the condition every 100 ms until it holds or the time runs out. A condition that
        /// already holds returns true at once without sleeping.
        /// </summary>
        public static Boolean WaitFor(Func<Boolean> condition, Int32 milliseconds)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                // The limit is checked only between sleeps, so a false result can come up to about
                // 100 ms after the limit.
                if (watch.ElapsedMilliseconds > milliseconds) return false;
                Thread.Sleep(100);
            }
            return true;
        }
    }

    /// <summary>
    /// Discards every log call, so the services can log without any output.
    /// </summary>
    internal class NullBioLogger : IBioLogger
    {
        private class Scope : IDisposable { public void Dispose() { } }
        public void ReportDBMessage(String operation, String operationEng, String entity, String entityEng, String description, String descriptionEng, String details = "", String detailsEng = "", Int32 terminalId = 0, String location = "", String operatorName = "") { }
        public void Debug(String msg) { }
        public void Error(Exception ex) { }
        /// <summary>
        /// Hands out a fresh do-nothing scope, so callers can dispose it in a using block.
        /// </summary>
        public IDisposable SetTrackingId(String trackingId = null) => new Scope();
    }

    /// <summary>
    /// The server's biometric data held in memory.
    /// </summary>
    internal class FakeBioDBService : IBioDBService
    {
        /// <summary>
        /// Guards Downloads, which controller threads change while the test thread reads it.
        /// </summary>
        private readonly Object sync = new Object();
        public List<TerminalInfo> Terminals { get; } = new List<TerminalInfo>();
        public List<FingerprintDownloadInfo> Downloads { get; } = new List<FingerprintDownloadInfo>();
        /// <summary>
        /// Holds the last status each terminal reported; a later update for the same terminal
        /// overwrites the earlier one.
        /// </summary>
        public ConcurrentDictionary<Int32, TerminalStatus> Statuses { get; } = new ConcurrentDictionary<Int32, TerminalStatus>();
        /// <summary>
        /// Records every clear request, even one that finds nothing to remove, because the enqueue
        /// runs before the removal.
        /// </summary>
        public ConcurrentQueue<Int32> ClearedTerminals { get; } = new ConcurrentQueue<Int32>();
        /// <summary>
        /// Records each terminal for which a full reload of its users was requested.
        /// </summary>
        public ConcurrentQueue<Int32> FullDownloads { get; } = new ConcurrentQueue<Int32>();

        /// <summary>
        /// Answers the Wiegand ids still queued for a terminal, in the order they were added.
        /// </summary>
        public Int32[] QueuedWiegandIds(Int32 terminalId)
        {
            lock (sync) return Downloads.Where(d => d.Download.TerminalId == terminalId).Select(d => d.Download.WiegandId).ToArray();
        }

        public TerminalInfo[] GetTerminals() => Terminals.ToArray();
        /// <summary>
        /// A limit of 0 stands for a licence that allows no terminals.
        /// </summary>
        public Int32 GetTerminalsLimit() => 0;
        public TerminalCapacity[] GetTerminalsCapacity() => new TerminalCapacity[0];
        public Boolean UpdateTerminalStatus(Int32 terminalId, TerminalStatus status)
        {
            Statuses[terminalId] = status;
            return true;
        }
        public CaptureResult GetFingerprintCaptureResult(UInt32 machineId, Int32 wiegandId) => new CaptureResult();
        public FaceInfo GetFaceByUserID(Int32 userId) => null;
        public void DownloadTerminal(Int32 terminalId) => FullDownloads.Enqueue(terminalId);
        /// <summary>
        /// Returns at most count entries for the terminal, in list order, so a controller sees the
        /// oldest queued work first.
        /// </summary>
        public FingerprintDownloadInfo[] GetDownloadsByTerminalId(Int32 terminalId, Int32 count = 50)
        {
            lock (sync) return Downloads.Where(d => d.Download.TerminalId == terminalId).Take(count).ToArray();
        }
        public Boolean DeleteDownload(FingerprintDownloadInfo download)
        {
            // Removes the first entry equal to the one passed, and answers whether one was found.
            lock (sync) return Downloads.Remove(download);
        }
        public Boolean DeleteDownloadsByTerminalId(Int32 terminalId)
        {
            ClearedTerminals.Enqueue(terminalId);
            // Answers true only when at least one download was removed.
            lock (sync) return Downloads.RemoveAll(d => d.Download.TerminalId == terminalId) > 0;
        }
        public FaceDownloadInfo[] GetFaceDownloadsByTerminalId(Int32 terminalId, Int32 count = 50) => new FaceDownloadInfo[0];
        public Boolean DeleteFaceDownload(FaceDownloadInfo download) => true;
    }

    /// <summary>
    /// A 9000 series terminal that takes every call, except loading the users in FailingCards.
    /// </summary>
    internal class Fake9000Terminals : ITerminal9000Service
    {
        /// <summary>
        /// Device calls in the order they arrived, as readable text.
        /// </summary>
        public ConcurrentQueue<String> Calls { get; } = new ConcurrentQueue<String>();
        /// <summary>
        /// Card ids whose load fails, written as the zero-padded text the controller sends, such as
        /// "0000000007".
        /// </summary>
        public HashSet<String> FailingCards { get; } = new HashSet<String>();

        public Int32 GetUsersCount(String macAddress, Int32 hardType) => 0;
        public Boolean SetTerminalInit(TerminalInfo info) => true;
        public Boolean SetTerminalT29Init(TerminalInfo info) => true;
        public Boolean SetTerminalSensor(TerminalInfo info) => true;
        public Boolean SetTerminalSettings(String macAddress, Int32 hardType, CardFormat cardFormat, WiegandType wiegandType) => true;
        public Boolean SetDisplay(String macAddress, Int32 hardType, Boolean snapshot) => true;
        public ResetResult ResetTerminal(String macAddress, Int32 hardType)
        {
            // A reset records the MAC it was sent to and reports that both users and logs were
            // deleted.
            Calls.Enqueue("reset " + macAddress);
            return new ResetResult { DeleteUsers = true, DeleteLogs = true };
        }
        public Boolean DownloadUser(String macAddress, Int32 hardType, String cardId, Byte[] fingerprintTemplate, String password, Int32 userType, Boolean hasFace, Int32 faceCount, Int32 faceLength, Byte[] faceTemplate)
        {
            // A load records the card id and the password. An empty password still leaves the
            // trailing space, as in "load 0000000007 ".
            Calls.Enqueue("load " + cardId + " " + password);
            return !FailingCards.Contains(cardId);
        }
        public Boolean DeleteUser(String macAddress, Int32 hardType, String cardId)
        {
            Calls.Enqueue("delete " + cardId);
            return true;
        }
    }

    /// <summary>
    /// 8000 series terminals that answer when Reachable, connected under index 7 once asked,
    /// taking every call except loading the users in FailingUsers.
    /// </summary>
    internal class Fake8000Terminals : ITerminal8000Service
    {
        public Boolean Reachable { get; set; } = true;
        /// <summary>
        /// Shared by ConnectToTerminal, GetDeviceID and IsTerminalAlive, so a terminal counts as
        /// alive only after a connect made while Reachable was true.
        /// </summary>
        private Boolean connected;
        public ConcurrentQueue<String> Calls { get; } = new ConcurrentQueue<String>();
        public HashSet<Int32> FailingUsers { get; } = new HashSet<Int32>();

        public Int32 ConnectToTerminal(String IPAddress, Int32 Port)
        {
            // Device index 7 stands for a live connection and -1 for a failed one, in both this
            // method and GetDeviceID.
            connected = Reachable;
            return connected ? 7 : -1;
        }
        public Int32 GetDeviceID(UInt32 MachineId) => connected ? 7 : -1;
        public Boolean DownloadUser(Int32 DevIdx, Int32 userID, Byte[] templateBytes, Int32 templateLength, UInt32 machineID)
        {
            // The record holds the user id and the template length, for example "load 7 3".
            Calls.Enqueue("load " + userID + " " + templateLength);
            // A user in FailingUsers is reported as a failed load; every other user loads.
            return !FailingUsers.Contains(userID);
        }
        public Boolean DeleteUser(Int32 DevID, UInt32 MachineId, String CardID)
        {
            Calls.Enqueue("delete " + CardID);
            return true;
        }
        public Boolean DeleteAllUsers(Int32 DevID, UInt32 MachineId) => true;
        public Boolean ResetTerminal(Int32 DevID, UInt32 MachineId)
        {
            Calls.Enqueue("reset");
            return true;
        }
        public void RestartSDK() { }
        public Boolean RebootTerminal(Int32 DevID, UInt32 MachineId) => true;
        public Boolean DisconnectFromTerminal(Int32 DevID) => true;
        public Boolean SetBasicConfigInfo1(Int32 DevID, UInt32 MachineId, BasicConfigInfo1 info) => true;
        public Boolean SetBasicConfigInfo2(Int32 DevID, UInt32 MachineId, BasicConfigInfo2 info) => true;
        public Boolean SetTime(Int32 DevID, UInt32 MachineId, DateTime dateTime)
        {
            Calls.Enqueue("time");
            return true;
        }
        public Boolean IsTerminalAlive(UInt32 MachineId) => connected;
        public Int32 IsUserExistsById(String userId, Int32 DevID) => 0;
    }
}
