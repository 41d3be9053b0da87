/*
 * Passes modem command status updates to the open modem-status form. Handler first moves itself
 * onto the main form's UI thread with Invoke. Only there does it run base.Handler and hand
 * NetworkID and Status to the first frmModemStatus. There is no Active check. The subscription
 * follows the shared Instance, constructor and Dispose pattern.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.RILShared;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    public class ModemCommandStatusWrapper : EventWrapper
    {
        private static ModemCommandStatusWrapper inst;
        public static ModemCommandStatusWrapper Instance
        {
            get
            {
                if (inst == null)
                {
                    inst = new ModemCommandStatusWrapper();
                }
                return inst;
            }
        }
        private ModemCommandStatusWrapper()
            : base()
        {
            MessageHandler.Instance.ModemCommandStatus += new EventHandler<ModemCommandStatusEventArgs>(Handler);
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.ModemCommandStatus -= new EventHandler<ModemCommandStatusEventArgs>(Handler);
        }

        public override void Handler(object sndr, EventArgs e)
        {
            if (Program.frmMainObj.InvokeRequired)
            {
                Program.frmMainObj.Invoke(new EventHandlerDelegate(Handler), sndr, e);
            }
            else
            {
                // The base call sits after the thread check, so it runs once per event, on the UI
                // thread.
                base.Handler(sndr, e);
                ModemCommandStatusEventArgs cmd = (ModemCommandStatusEventArgs)e;
                if (frmMain.childForms.ContainsKey("frmModemStatus"))
                {
                    frmModemStatus frm = (frmModemStatus)frmMain.childForms["frmModemStatus"][0];
                    frm.SetModemStatus(cmd.NetworkID, cmd.Status);
                }
            }
        }
    }
}
