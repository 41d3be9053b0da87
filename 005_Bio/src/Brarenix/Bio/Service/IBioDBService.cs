using System;
using Brarenix.Bio.Data;

namespace Brarenix.Bio.Service
{
    /// <summary>
    /// The server's biometric data: terminals, their licence limit and capacities, templates and
    /// the queued downloads.
    /// </summary>
    public interface IBioDBService
    {
        TerminalInfo[] GetTerminals();
        Int32 GetTerminalsLimit();
        TerminalCapacity[] GetTerminalsCapacity();
        Boolean UpdateTerminalStatus(Int32 terminalId, TerminalStatus status);
        CaptureResult GetFingerprintCaptureResult(UInt32 machineId, Int32 wiegandId);
        FaceInfo GetFaceByUserID(Int32 userId);
        /// <summary>
        /// Queues every user of the terminal for download.
        /// </summary>
        void DownloadTerminal(Int32 terminalId);
        FingerprintDownloadInfo[] GetDownloadsByTerminalId(Int32 terminalId, Int32 count = 50);
        Boolean DeleteDownload(FingerprintDownloadInfo download);
        Boolean DeleteDownloadsByTerminalId(Int32 terminalId);
        FaceDownloadInfo[] GetFaceDownloadsByTerminalId(Int32 terminalId, Int32 count = 50);
        Boolean DeleteFaceDownload(FaceDownloadInfo download);
    }
}
