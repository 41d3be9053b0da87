/*
 * A two-step wizard for editing one card design: a template step (LayoutControlModule) and a
 * fields step (CardControlModule), both hosted in pnlMain with only one visible at a time. Both
 * modules share one CardClubDesignInfo, held in m_baseEntityInfo. Next writes the template step's
 * controls into that entity before the fields step loads from it. Back only swaps visibility back.
 * OK is enabled only on the fields step, and it writes both modules into the entity before the
 * base form saves it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;
using Strings = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings;


namespace Brarenix.Musketeer.Client
{
    public class frmCardDesign : frmBaseForm
    {              
        private LayoutControlModule m_layoutModule;
        private CardControlModule m_cardModule;     
        CardClubDesignInfo m_baseEntityInfo;
        private System.Windows.Forms.Button NextBtn;
        private System.Windows.Forms.Button BackBtn;
       
        bool m_bNewCardStatus = true;
        private IContainer components = null;      

        public frmCardDesign(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, Object rowTag, bool isUpdateOperation)
            : base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        { 
            InitializeComponent();    
            //----------------------------------------init data ---------------
            if (baseEntityInfo == null || baseEntityInfo.ID == 0)
            {
               
                // A missing or unsaved entity is replaced by a fresh one named after the grid's
                // next free ID; with FreeId 12 its tDesc becomes strCardDesign followed by " 12".
                baseEntityInfo = new CardClubDesignInfo() { tDesc = Strings.strCardDesign + " " + frmGrid.FreeId};
            }
               
            m_baseEntityInfo =(CardClubDesignInfo) baseEntityInfo;
            // ID 0 marks a design not yet stored on the server, and the layout module receives
            // this flag.
            m_bNewCardStatus = (m_baseEntityInfo.ID == 0);
          
            if (m_layoutModule == null)
            {
                m_layoutModule = new LayoutControlModule(m_baseEntityInfo,m_bNewCardStatus);
            }

            if (m_cardModule == null)
            {
                m_cardModule = new CardControlModule(m_baseEntityInfo);
            }

        
                   
            // Both modules sit in the same panel and are shown or hidden in place; the template
            // step starts visible.
            pnlMain.Controls.Add(m_layoutModule);
            m_layoutModule.Visible = true;

            pnlMain.Controls.Add(m_cardModule);
            m_cardModule.Visible = false;

            //-------------------------------
            btnOk.Enabled = false;
            // The wizard opens on the template step, so Back has nowhere to go, and OK stays off
            // until Next has copied the layout into the entity.
            BackBtn.Enabled = false;

            //--------------
            Text = Strings.strCardDesign + " - " + Strings.strTemplate;
         
        }

        protected override void NewClick(EventArgs e)
        {
            base.NewClick(e);
            // After the base form prepares a new entry, its description is relabelled with a free
            // ID fetched again from the grid.
            m_baseEntityInfo.tDesc = Strings.strCardDesign + " " + frmGrid.FreeId;
        }


        /// <summary>
        /// Layout, then card, then base save: the entity must hold both steps' edits before it is
        /// stored, and if either module throws, base.OkClick is skipped and the error is only
        /// logged.
        /// </summary>
        protected override void OkClick()
        {
            try
            {
                m_layoutModule.ControlsToEntityLayout();
                m_cardModule.ControlsToEntityCard();
                base.OkClick();
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        private void NextBtn_Click(object sender, EventArgs e)
        {
            if (m_layoutModule == null)
            {
                m_bNewCardStatus = (baseEntityInfo.ID == 0);
                m_layoutModule = new LayoutControlModule(m_baseEntityInfo, m_bNewCardStatus);
            }
            else
            {
                // The template edits must reach the entity before the card module reads it below.
                m_layoutModule.ControlsToEntityLayout();
            }

            if (m_cardModule == null)
            {
                m_cardModule = new CardControlModule(m_baseEntityInfo);
            }

            // InitCard takes the entity by ref, so m_baseEntityInfo may point to a different
            // object afterwards.
            m_cardModule.InitCard(ref m_baseEntityInfo);
            m_cardModule.ReturnAllControls2Place();
            m_cardModule.EntityToControlsCard();
           

            m_layoutModule.Visible = false;

            m_cardModule.Visible = true;

            NextBtn.Enabled = false;
            BackBtn.Enabled = true;

            // OK is enabled only here, so every save passes through the ControlsToEntityLayout
            // call above.
            btnOk.Enabled = true;

            this.Text = Strings.strCardDesign + " - " + Strings.strFields;
        }

        private void BackBtn_Click(object sender, EventArgs e)
        {
            if (m_layoutModule == null)
            {
                m_bNewCardStatus = (baseEntityInfo.ID == 0);
                m_layoutModule = new LayoutControlModule(m_baseEntityInfo, m_bNewCardStatus);
                // Unlike NextBtn_Click, a module created here is also added to the panel so it can
                // be shown.
                pnlMain.Controls.Add(m_layoutModule);                
            }   
            

            if (m_cardModule == null)
            {
                m_cardModule = new CardControlModule(m_baseEntityInfo);
                pnlMain.Controls.Add(m_cardModule);           
            }          

            m_cardModule.ActiveFieldMovingShow("");

            m_layoutModule.Visible = true;

            m_cardModule.Visible = false;

            BackBtn.Enabled = false;
            NextBtn.Enabled = true;

            // Returning to the template step disables OK again until Next is pressed.
            btnOk.Enabled = false;

            this.Text = Strings.strCardDesign + " - " + Strings.strTemplate;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCardDesign));
            this.BackBtn = new System.Windows.Forms.Button();
            this.NextBtn = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.NextBtn);
            this.pnlButtons.Controls.Add(this.BackBtn);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnOk, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlButtons.Controls.SetChildIndex(this.BackBtn, 0);
            this.pnlButtons.Controls.SetChildIndex(this.NextBtn, 0);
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
            // BackBtn
            // 
            resources.ApplyResources(this.BackBtn, "BackBtn");
            this.BackBtn.Name = "BackBtn";
            this.BackBtn.UseVisualStyleBackColor = true;
            this.BackBtn.Click += new System.EventHandler(this.BackBtn_Click);
            // 
            // NextBtn
            // 
            resources.ApplyResources(this.NextBtn, "NextBtn");
            this.NextBtn.Name = "NextBtn";
            this.NextBtn.UseVisualStyleBackColor = true;
            this.NextBtn.Click += new System.EventHandler(this.NextBtn_Click);
            // 
            // frmCardDesign
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCardDesign";
            this.ShowInTaskbar = false;
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
    }    
}
