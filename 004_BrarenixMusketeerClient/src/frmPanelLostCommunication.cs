/*
 * Shows a floating popup for a panel that has lost communication, filling read-only fields with
 * the panel's description, bootloader, firmware and type, the detection time, and its network's
 * description and type. Popups are keyed by panel ID. Show runs on the main form's thread under a
 * static lock and either focuses the popup already in the shared floating-popup list or builds and
 * floats a new one. Close finds the popup by the same ID and closes it on its own thread.
 */
using Crownwood.Magic.Docking;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;
using System;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    public sealed class frmPanelLostCommunication : frmPopup
    {
        /// <summary>
        /// Shared by every Show call so that looking for an existing popup and creating a new one
        /// are never interleaved between calls.
        /// </summary>
        private static readonly object objShowLock = new object();

        #region Members
        /// <summary>
        /// The panel this popup describes; Show and Close match popups by its ID.
        /// </summary>
        private readonly BasePanelInfo entPanel;
        #endregion

        #region Constructors
        private frmPanelLostCommunication(BasePanelInfo pnl)
        {
            InitializeComponent();

            try
            {
                // Set after InitializeComponent, so it overrides the designer size, and also used
                // as the minimum so the form cannot shrink below it.
                this.Size = new System.Drawing.Size(668, 268);
                this.MinimumSize = this.Size;

                this.entPanel = pnl;

                //Panel Info
                this.txtPanelDesc.Text = pnl.tDesc;
                this.txtBoot.Text = pnl.tBootloader;
                this.txtFirm.Text = pnl.tFirmware;

                var xmlEPanelType = new XmlEnumerator("xmleACType");
                this.txtPanelType.Text = xmlEPanelType.ValueByEnum((int)pnl.wACType);

                // Records when the popup was built, in the current culture's format; it is not a
                // time carried by the panel.
                this.txtDetect.Text = DateTime.Now.ToString(CultureInfo.CurrentCulture);

                var netInfo = frmServerRequest.Networks_GetNetworkById(pnl.IdNetwork);
                var xmleNetworkType = new XmlEnumerator("xmleNetworkType");

                // If the network is unknown or has an empty description, the text becomes
                // strNetwork, a space and the ID, e.g. ID 5 ends in " 5".
                this.txtNetDesc.Text = (netInfo == null || string.IsNullOrEmpty(netInfo.tDesc)) ? Resources.Strings.strNetwork + " " + pnl.IdNetwork.ToString() : netInfo.tDesc;
                // An unknown network leaves the type blank.
                this.txtNetType.Text = (netInfo == null ? "" : xmleNetworkType.ValueByEnum((int)netInfo.wType));
            }
            catch (System.Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        #endregion

        #region Public Static Methods
        public static void Close(BasePanelInfo pnl)
        {
            try
            {
                // Matching is by ID, not by reference, so any BasePanelInfo with the same ID
                // closes the popup; if none is open, nothing happens.
                frmPanelLostCommunication popup = frmPopup.lstFloatingPopups.OfType<frmPanelLostCommunication>().FirstOrDefault(f => f.entPanel.ID == pnl.ID);
                if (popup != null)
                {
                    if (popup.InvokeRequired)
                    {
                        popup.Invoke(new VoidDelegate(popup.Close));
                    }
                    else
                    {
                        popup.Close();
                    }
                }
            }
            catch (System.Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public static void Show(BasePanelInfo pnl, DockingManager dock)
        {
            // Calls from other threads re-run Show on the main form's thread with the same
            // arguments and wait for it to finish.
            if (Program.frmMainObj.InvokeRequired)
            {
                Program.frmMainObj.Invoke(new PanelLostDelegate(Show), new Object[] { pnl, dock });
            }
            else
            {
                lock (objShowLock)
                {
                    frmPanelLostCommunication popup = frmPopup.lstFloatingPopups.OfType<frmPanelLostCommunication>().FirstOrDefault(f => f.entPanel.ID == pnl.ID);

                    if (popup != null)
                    {
                        // An open popup for this ID is reused and keeps its earlier values,
                        // including the detection time.
                        popup.Focus();
                        return;
                    }

                    popup = new frmPanelLostCommunication(pnl);
                    popup.ShowFloating(dock);
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Disposes the designer's component container before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Components
        private System.Windows.Forms.GroupBox grpNetwork;
        public System.Windows.Forms.TextBox txtNetType;
        public System.Windows.Forms.Label lblNetType;
        public System.Windows.Forms.Label lblNetDesc;
        public System.Windows.Forms.TextBox txtNetDesc;
        private System.Windows.Forms.GroupBox grpPanel;
        public System.Windows.Forms.TextBox txtBoot;
        public System.Windows.Forms.Label lblBoot;
        public System.Windows.Forms.TextBox txtFirm;
        public System.Windows.Forms.Label lblFirm;
        public System.Windows.Forms.Label lblPanelDesc;
        public System.Windows.Forms.TextBox txtPanelDesc;
        public System.Windows.Forms.TextBox txtPanelType;
        public System.Windows.Forms.Label lblPanelType;
        public System.Windows.Forms.TextBox txtDetect;
        public System.Windows.Forms.Label lblDetect;
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPanelLostCommunication));
            this.grpNetwork = new System.Windows.Forms.GroupBox();
            this.txtNetType = new System.Windows.Forms.TextBox();
            this.lblNetType = new System.Windows.Forms.Label();
            this.lblNetDesc = new System.Windows.Forms.Label();
            this.txtNetDesc = new System.Windows.Forms.TextBox();
            this.grpPanel = new System.Windows.Forms.GroupBox();
            this.txtPanelType = new System.Windows.Forms.TextBox();
            this.lblPanelType = new System.Windows.Forms.Label();
            this.txtBoot = new System.Windows.Forms.TextBox();
            this.lblBoot = new System.Windows.Forms.Label();
            this.txtFirm = new System.Windows.Forms.TextBox();
            this.lblFirm = new System.Windows.Forms.Label();
            this.lblPanelDesc = new System.Windows.Forms.Label();
            this.txtPanelDesc = new System.Windows.Forms.TextBox();
            this.txtDetect = new System.Windows.Forms.TextBox();
            this.lblDetect = new System.Windows.Forms.Label();
            this.grpNetwork.SuspendLayout();
            this.grpPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            // 
            // grpNetwork
            // 
            this.grpNetwork.Controls.Add(this.txtNetType);
            this.grpNetwork.Controls.Add(this.lblNetType);
            this.grpNetwork.Controls.Add(this.lblNetDesc);
            this.grpNetwork.Controls.Add(this.txtNetDesc);
            resources.ApplyResources(this.grpNetwork, "grpNetwork");
            this.grpNetwork.Name = "grpNetwork";
            this.grpNetwork.TabStop = false;
            // 
            // txtNetType
            // 
            this.txtNetType.AcceptsReturn = true;
            this.txtNetType.BackColor = System.Drawing.SystemColors.Window;
            this.txtNetType.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtNetType, "txtNetType");
            this.txtNetType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNetType.Name = "txtNetType";
            this.txtNetType.ReadOnly = true;
            // 
            // lblNetType
            // 
            resources.ApplyResources(this.lblNetType, "lblNetType");
            this.lblNetType.BackColor = System.Drawing.Color.Transparent;
            this.lblNetType.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNetType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNetType.Name = "lblNetType";
            // 
            // lblNetDesc
            // 
            this.lblNetDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblNetDesc.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblNetDesc, "lblNetDesc");
            this.lblNetDesc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNetDesc.Name = "lblNetDesc";
            // 
            // txtNetDesc
            // 
            this.txtNetDesc.AcceptsReturn = true;
            this.txtNetDesc.BackColor = System.Drawing.SystemColors.Window;
            this.txtNetDesc.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtNetDesc, "txtNetDesc");
            this.txtNetDesc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNetDesc.Name = "txtNetDesc";
            this.txtNetDesc.ReadOnly = true;
            // 
            // grpPanel
            // 
            this.grpPanel.Controls.Add(this.txtPanelType);
            this.grpPanel.Controls.Add(this.lblPanelType);
            this.grpPanel.Controls.Add(this.txtBoot);
            this.grpPanel.Controls.Add(this.lblBoot);
            this.grpPanel.Controls.Add(this.txtFirm);
            this.grpPanel.Controls.Add(this.lblFirm);
            this.grpPanel.Controls.Add(this.lblPanelDesc);
            this.grpPanel.Controls.Add(this.txtPanelDesc);
            resources.ApplyResources(this.grpPanel, "grpPanel");
            this.grpPanel.Name = "grpPanel";
            this.grpPanel.TabStop = false;
            // 
            // txtPanelType
            // 
            this.txtPanelType.AcceptsReturn = true;
            this.txtPanelType.BackColor = System.Drawing.SystemColors.Window;
            this.txtPanelType.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtPanelType, "txtPanelType");
            this.txtPanelType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPanelType.Name = "txtPanelType";
            this.txtPanelType.ReadOnly = true;
            // 
            // lblPanelType
            // 
            resources.ApplyResources(this.lblPanelType, "lblPanelType");
            this.lblPanelType.BackColor = System.Drawing.Color.Transparent;
            this.lblPanelType.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPanelType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPanelType.Name = "lblPanelType";
            // 
            // txtBoot
            // 
            this.txtBoot.AcceptsReturn = true;
            this.txtBoot.BackColor = System.Drawing.SystemColors.Window;
            this.txtBoot.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtBoot, "txtBoot");
            this.txtBoot.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtBoot.Name = "txtBoot";
            this.txtBoot.ReadOnly = true;
            // 
            // lblBoot
            // 
            this.lblBoot.BackColor = System.Drawing.Color.Transparent;
            this.lblBoot.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblBoot, "lblBoot");
            this.lblBoot.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBoot.Name = "lblBoot";
            // 
            // txtFirm
            // 
            this.txtFirm.AcceptsReturn = true;
            this.txtFirm.BackColor = System.Drawing.SystemColors.Window;
            this.txtFirm.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtFirm, "txtFirm");
            this.txtFirm.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtFirm.Name = "txtFirm";
            this.txtFirm.ReadOnly = true;
            // 
            // lblFirm
            // 
            resources.ApplyResources(this.lblFirm, "lblFirm");
            this.lblFirm.BackColor = System.Drawing.Color.Transparent;
            this.lblFirm.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFirm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFirm.Name = "lblFirm";
            // 
            // lblPanelDesc
            // 
            this.lblPanelDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblPanelDesc.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblPanelDesc, "lblPanelDesc");
            this.lblPanelDesc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPanelDesc.Name = "lblPanelDesc";
            // 
            // txtPanelDesc
            // 
            this.txtPanelDesc.AcceptsReturn = true;
            this.txtPanelDesc.BackColor = System.Drawing.SystemColors.Window;
            this.txtPanelDesc.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtPanelDesc, "txtPanelDesc");
            this.txtPanelDesc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPanelDesc.Name = "txtPanelDesc";
            this.txtPanelDesc.ReadOnly = true;
            // 
            // txtDetect
            // 
            this.txtDetect.AcceptsReturn = true;
            this.txtDetect.BackColor = System.Drawing.SystemColors.Window;
            this.txtDetect.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtDetect, "txtDetect");
            this.txtDetect.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDetect.Name = "txtDetect";
            this.txtDetect.ReadOnly = true;
            // 
            // lblDetect
            // 
            resources.ApplyResources(this.lblDetect, "lblDetect");
            this.lblDetect.BackColor = System.Drawing.Color.Transparent;
            this.lblDetect.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDetect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDetect.Name = "lblDetect";
            // 
            // frmPanelLostCommunication
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtDetect);
            this.Controls.Add(this.lblDetect);
            this.Controls.Add(this.grpPanel);
            this.Controls.Add(this.grpNetwork);
            this.Name = "frmPanelLostCommunication";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.grpNetwork, 0);
            this.Controls.SetChildIndex(this.grpPanel, 0);
            this.Controls.SetChildIndex(this.lblDetect, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.txtDetect, 0);
            this.grpNetwork.ResumeLayout(false);
            this.grpNetwork.PerformLayout();
            this.grpPanel.ResumeLayout(false);
            this.grpPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
