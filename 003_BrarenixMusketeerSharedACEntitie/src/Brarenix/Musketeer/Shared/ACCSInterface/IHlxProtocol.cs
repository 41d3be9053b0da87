/*
 * Declares commands addressed to one panel. Most take only its int hlxid, while SendUpdate takes
 * the whole AbstractHlxPanelInfo together with an array of eHlxActions.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Commands the server sends to an intrusion panel.
    /// </summary>
    public interface IHlxProtocol
    {
        /// <summary>
        /// SendRequest needs only the id. SendUpdate on the next line also carries the panel
        /// object, which is the data an update would send.
        /// </summary>
        void SendRequest(int hlxid, eHlxActions[] actions);
        void SendUpdate(AbstractHlxPanelInfo hlx, eHlxActions[] actions);
        void StartSearchBaudrate(int hlxid);
        void StartReceiveEvents(int hlxid);
        void StartFirmwareUpgrade(int hlxid, string firmwareFile, byte framelen);
        void SendSystemStatus(int hlxid, TimeSpan ts);
        void RequestSystemStatus(int hlxid);
        void SendRemotePCActivation(int hlxid, eRemoteActivationType type, int zone, int partnumber);
    }
}
