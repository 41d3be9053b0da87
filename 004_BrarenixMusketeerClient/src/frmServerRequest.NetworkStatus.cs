/*
 * Two snapshot reads: the connection state of each panel network and the downloads queued per
 * panel. Each runs in its own frmServerRequest, so a slow answer shows the waiting form over the
 * shown window.
 */
using ServiceConsumptionObject;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmServerRequest
    {
        /// <summary>
        /// The last ping of each panel network (NetworkConnectionStatusCache).
        /// </summary>
        public static NetworkConnectionStatusInfo[] GetNetworkConnectionStatus()
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return PoolingServiceHandling.Instance._service.GetNetworkConnectionStatus(); };
                ShowOwnedDialog(dlg);
                // A null from the server casts to a null array, not an empty one.
                return (NetworkConnectionStatusInfo[])dlg.objResult;
            }
        }

        /// <summary>
        /// The downloads queued per panel (NetworkDownloadStatusCache).
        /// </summary>
        public static DownloadsStatusInfo[] GetDownloadsStatus()
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return PoolingServiceHandling.Instance._service.GetDownloadsStatus(); };
                ShowOwnedDialog(dlg);
                return (DownloadsStatusInfo[])dlg.objResult;
            }
        }
    }
}
