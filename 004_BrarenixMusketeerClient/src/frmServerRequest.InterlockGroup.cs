using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Interlock group saves of the interlock groups grid, through the server's interlock group
    /// update and delete, which queue the group's download to the network's panel.
    /// </summary>
    public sealed partial class frmServerRequest
    {
        public static InterlockGroupInfo InterlockGroup_UpdateInterlock(InterlockGroupInfo inter)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdtaInterlockGroup(inter); };
                ShowOwnedDialog(dlg);
                return (InterlockGroupInfo)dlg.objResult;
            }
        }

        /// <summary>
        /// The server deletes the group's door rows and queues the download; the group's own row
        /// is deleted after it.
        /// </summary>
        public static void InterlockGroup_DeleteInterlockGroup(InterlockGroupInfo inter)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteInterlockGroupsByID(inter); return null; };
                ShowOwnedDialog(dlg);
            }
            Common_DeleteEntity<InterlockGroupInfo>(inter.ID);
        }
    }
}
