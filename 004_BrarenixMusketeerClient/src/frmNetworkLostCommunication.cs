/*
 * Shows one floating popup per lost network and closes it again by that network's ID. Show moves
 * itself onto the main form's thread, then, under a static lock, focuses a popup already in
 * lstFloatingPopups with the same ID or builds and floats a new one. Close finds that popup by the
 * same ID match and closes it on the form's own thread. The constructor fills the read-only boxes
 * from the network entry and stamps the detection time.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;

namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmNetworkLostCommunication : frmPopup
    {
        private static readonly object objShowLock = new object();
        /// <summary>
        /// Network this popup stands for; its ID is the key Show and Close match on.
        /// </summary>
        private readonly BaseNetworkInfo entNetwork;

        private frmNetworkLostCommunication(BaseNetworkInfo net)
        {
            InitializeComponent();
            try
            {
                // The designer size becomes the smallest size the user can shrink the popup to.
                MinimumSize = Size;
                entNetwork = net;
                txtNetDesc.Text = net.tDesc;
                XmlEnumerator xml = new XmlEnumerator("xmleNetworkType");
                // The numeric network type is looked up in the network-type XML enumeration to get
                // its display text.
                txtNetType.Text = xml.ValueByEnum((int)net.wType);
                txtDetect.Text = DateTime.Now.ToString(System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the popup still opens with whatever boxes were
                // already filled.
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public static void Close(BaseNetworkInfo net)
        {
            try
            {
                // If no open popup has this ID, the call does nothing.
                frmNetworkLostCommunication frm = lstFloatingPopups.OfType<frmNetworkLostCommunication>().FirstOrDefault(f => f.entNetwork.ID == net.ID);
                if (frm != null)
                {
                    // Close may arrive from another thread; Invoke runs it on the form's own
                    // thread.
                    if (frm.InvokeRequired)
                        frm.Invoke(new VoidDelegate(frm.Close));
                    else
                        frm.Close();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        public static void Show(BaseNetworkInfo net, Crownwood.Magic.Docking.DockingManager dock)
        {
            // Re-runs Show on the main form's thread with the same arguments.
            if (Program.frmMainObj.InvokeRequired)
                Program.frmMainObj.Invoke(new NetworkLostDelegate(Show), net, dock);
            else
            {
                lock (objShowLock)
                {
                    frmNetworkLostCommunication frm = lstFloatingPopups.OfType<frmNetworkLostCommunication>().FirstOrDefault(f => f.entNetwork.ID == net.ID);
                    if (frm != null)
                        frm.Focus();
                    else
                    {
                        frm = new frmNetworkLostCommunication(net);
                        frm.ShowFloating(dock);
                    }
                }
            }
        }
    }
}
