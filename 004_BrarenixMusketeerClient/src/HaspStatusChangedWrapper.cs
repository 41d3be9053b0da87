/*
 * Reacts to HASP key status changes by reloading the license info. When a HikVision servers or
 * cameras grid is the current main view, it also passes the new status to that grid and refreshes
 * it. The singleton subscribes on first access to Instance and unsubscribes in Dispose.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.SharedResources;

namespace Brarenix.Musketeer.Client
{
    public sealed class HaspStatusChangedWrapper : EventWrapper
    {
        private static HaspStatusChangedWrapper inst;

        public static HaspStatusChangedWrapper Instance
        {
            get { return inst ?? (inst = new HaspStatusChangedWrapper()); }
        }

        private HaspStatusChangedWrapper()
        {
            MessageHandler.Instance.HaspStatusChanged += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HaspStatusChanged -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);

            // No Active check is made, and this cast is outside OnStatusChanged's try, so args of
            // another type throw to the caller.
            OnStatusChanged(((HaspStatusEventArgs)e).HaspExists);
        }

        private static void OnStatusChanged(bool status)
        {
            try
            {
                Program._LicenseInfo = frmServerRequest.Get_License_Info();
                if(frmMain.frm is frmHikVisionServersGrid || frmMain.frm is frmHikVisionCamerasGrid)
                {
                    if (frmMain.frm.grdBase.InvokeRequired)
                    {
                        // Invoking re-runs the whole method on the grid's thread, so
                        // Get_License_Info is called again there before the grid is updated.
                        frmMain.frm.grdBase.Invoke(new BoolDelegate(OnStatusChanged), status);
                        return;
                    }
                    frmMain.frm.HASPChangeStatusOnGrid(status);
                    frmMain.frm.RefreshGrid();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }
    }
}
