/*
 * Loads one panel's automation settings from the server when the form is shown. The first two PGM
 * entries go into two editor controls on separate tabs, and a flag goes into the keypad checkbox.
 * On OK, the edited values are written back into the same settings object and sent to the server.
 * OkClick reuses the object fetched in OnShown, so it depends on that load having happened.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public class frmHLXAutomation : frmBaseForm
    {
        private System.ComponentModel.IContainer components = null;
    
        public frmHLXAutomation(BaseEntityInfo HlxPanelInfo)
            : base(true)
        {
            InitializeComponent();
            // Only Write permission leaves OK and Upload enabled; any other value disables both.
            if (Program.curOperator.Networks != eOperatorAuthorized.Write)
            {
                btnOk.Enabled = false;
                btnUpload.Enabled = false;
            }
            this._HlxPanelInfo = ((AbstractHlxPanelInfo)HlxPanelInfo);
            // This must follow InitializeComponent, because the two editor fields are null until
            // it runs.
            this.hlX_PGM = new HLX_PGM[] { this.hlX_PGM1, this.hlX_PGM2 };
        }

        private HlxAutomationSettingsInfo _hlxAutomationSettingsInfo;
        private readonly AbstractHlxPanelInfo _HlxPanelInfo;
        /// <summary>
        /// The array order matches the PGM list, so editor 0 pairs with PGM[0] and editor 1 with
        /// PGM[1].
        /// </summary>
        private readonly HLX_PGM[] hlX_PGM;
        protected override void OnShown(EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                base.OnShown(e);
                _hlxAutomationSettingsInfo = frmServerRequest.HlxAutomationSettings_GetHlxAutomationSettingsInfo(_HlxPanelInfo.ID);

                // The editors are filled only when the server returned at least one PGM entry;
                // otherwise they keep their designer state.
                if (_hlxAutomationSettingsInfo.PGM.Count > 0)
                {
                    for (int i = 0; i < this.hlX_PGM.Length; i++)
                    {
                        this.hlX_PGM[i].HLXPanelInfo = this._HlxPanelInfo;
                        this.hlX_PGM[i].SetHlxPGMInfo(this._hlxAutomationSettingsInfo.PGM[i]);
                    }
                }

                this.chkPanelKeypadPgm.Checked = this._hlxAutomationSettingsInfo.bPanelKeypadPGM;
       
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                MessageBox.Show(Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strWrongConfiguration);
            }
            // The cursor is reset after the try/catch, so it is restored whether loading succeeded
            // or failed.
            this.Cursor = Cursors.Default;
        }

        protected override void OkClick(){
            try{
                // Editor values are copied back only when the list holds at least two entries;
                // otherwise the existing entries are sent unchanged.
                if (_hlxAutomationSettingsInfo.PGM.Count >= this.hlX_PGM.Length)
                    for (int i = 0; i < this.hlX_PGM.Length; i++)
                        this._hlxAutomationSettingsInfo.PGM[i] = this.hlX_PGM[i].GetHlxPGMInfo();

                this._hlxAutomationSettingsInfo.bPanelKeypadPGM = this.chkPanelKeypadPgm.Checked;

                frmServerRequest.HlxAutomationSettings_UpdateHlxAutomationSettingsInfo(_hlxAutomationSettingsInfo);

                MainHelper.MessageEdit(this._HlxPanelInfo.tDesc, this.Text, "Automation"); 
                // Close is reached only if the update did not throw; on an exception the error is
                // logged and the form stays open.
                Close();
            }
            catch (Exception ex){RILCommonDebug.ErrorLog(ex);}
        }
        
        protected override void Dispose(bool disposing){
            if (disposing && (components != null )){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.TabControl tbPGM;
        private System.Windows.Forms.TabPage tabPGM1;
        private System.Windows.Forms.TabPage tabPGM2;
        private System.Windows.Forms.CheckBox chkPanelKeypadPgm;
        public System.Windows.Forms.Button btnUpload;
        
        private void InitializeComponent(){
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHLXAutomation));
            this.tbPGM = new System.Windows.Forms.TabControl();
            this.tabPGM1 = new System.Windows.Forms.TabPage();
            this.hlX_PGM1 = new Brarenix.Musketeer.Client.HLX_PGM();
            this.tabPGM2 = new System.Windows.Forms.TabPage();
            this.hlX_PGM2 = new Brarenix.Musketeer.Client.HLX_PGM();
            this.chkPanelKeypadPgm = new System.Windows.Forms.CheckBox();
            this.btnUpload = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.tbPGM.SuspendLayout();
            this.tabPGM1.SuspendLayout();
            this.tabPGM2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Controls.Add(this.chkPanelKeypadPgm);
            this.pnlMain.Controls.Add(this.tbPGM);
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Controls.Add(this.btnUpload);
            this.pnlButtons.Controls.SetChildIndex(this.btnOk, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnUpload, 0);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            // 
            // tbPGM
            // 
            resources.ApplyResources(this.tbPGM, "tbPGM");
            this.tbPGM.Controls.Add(this.tabPGM1);
            this.tbPGM.Controls.Add(this.tabPGM2);
            this.tbPGM.Name = "tbPGM";
            this.tbPGM.SelectedIndex = 0;
            // 
            // tabPGM1
            // 
            resources.ApplyResources(this.tabPGM1, "tabPGM1");
            this.tabPGM1.Controls.Add(this.hlX_PGM1);
            this.tabPGM1.Name = "tabPGM1";
            this.tabPGM1.UseVisualStyleBackColor = true;
            // 
            // hlX_PGM1
            // 
            resources.ApplyResources(this.hlX_PGM1, "hlX_PGM1");
            this.hlX_PGM1.Name = "hlX_PGM1";
            // 
            // tabPGM2
            // 
            resources.ApplyResources(this.tabPGM2, "tabPGM2");
            this.tabPGM2.Controls.Add(this.hlX_PGM2);
            this.tabPGM2.Name = "tabPGM2";
            this.tabPGM2.UseVisualStyleBackColor = true;
            // 
            // hlX_PGM2
            // 
            resources.ApplyResources(this.hlX_PGM2, "hlX_PGM2");
            this.hlX_PGM2.Name = "hlX_PGM2";
            // 
            // chkPanelKeypadPgm
            // 
            resources.ApplyResources(this.chkPanelKeypadPgm, "chkPanelKeypadPgm");
            this.chkPanelKeypadPgm.Name = "chkPanelKeypadPgm";
            this.chkPanelKeypadPgm.UseVisualStyleBackColor = true;
            // 
            // btnUpload
            // 
            this.btnUpload.BackColor = System.Drawing.SystemColors.Control;
            this.btnUpload.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnUpload, "btnUpload");
            this.btnUpload.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Tag = "1061";
            this.btnUpload.UseVisualStyleBackColor = true;
            // 
            // frmHLXAutomation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmHLXAutomation";
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.tbPGM.ResumeLayout(false);
            this.tabPGM1.ResumeLayout(false);
            this.tabPGM2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private HLX_PGM hlX_PGM1;
        private HLX_PGM hlX_PGM2;
    }
}
