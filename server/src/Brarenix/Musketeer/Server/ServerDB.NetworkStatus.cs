// The state of the panel networks that the client's network grid shows: a ping of each enabled
// TCP network, and the downloads still queued per panel.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server
{
    public partial class ServerDB
    {
        NetworkConnectionStatusInfo[] INetworkConnectionStatus.GetNetworkConnectionStatus()
        {
            var list = new List<NetworkConnectionStatusInfo>();
            // Only enabled networks with IsTCP set are pinged; any other network gets no entry at
            // all, not an error entry.
            foreach (var net in NetworksDB.Instance.GetNetworksEnabled().Where(n => n.IsTCP))
            {
                // Ping starts at -1 and is replaced only by a successful reply's round trip time,
                // so -1 marks every failure.
                var info = new NetworkConnectionStatusInfo { NetworkId = net.ID, IP = net.IPAddress(), Ping = -1, UpdatedAt = DateTime.Now };
                try
                {
                    using (var ping = new Ping())
                    {
                        // Send blocks for up to 1000 ms per network, and the networks are pinged
                        // one after another, so four unreachable networks hold the call for about
                        // four seconds.
                        var reply = ping.Send(info.IP, 1000);
                        info.PingStatus = reply.Status;
                        if (reply.Status == IPStatus.Success) info.Ping = reply.RoundtripTime;
                    }
                }
                catch (Exception)
                {
                    info.PingStatus = IPStatus.Unknown;
                }
                // Any status but Success, TimedOut and Unknown included, maps to Error.
                info.PingConnectionStatus = info.PingStatus == IPStatus.Success ? PingConnectionStatus.OK : PingConnectionStatus.Error;
                list.Add(info);
            }
            return list.ToArray();
        }

        DownloadsStatusInfo[] IDownloadsStatus.GetDownloadsStatus()
        {
            // Gives one entry per network and panel pair that has download rows. Three rows for
            // panel 2 and one for panel 3, both on network 1, give two entries with counts 3 and
            // 1.
            return DownloadDB.Instance.GetDownloads(string.Empty)
                .GroupBy(d => new { d.IdNetwork, d.IdPanel })
                .Select(g => new DownloadsStatusInfo { NetworkId = g.Key.IdNetwork, PanelId = g.Key.IdPanel, Downloads = g.Count() })
                .ToArray();
        }
    }
}
