/*
 * Edits an input group: its description and the inputs it contains, picked with check boxes in a
 * network and panel tree. A new group, whose ID is 0, gets a free ID from the grid and a default
 * name. An existing group's panels are loaded from the server. The tree and the sor dictionary are
 * built in EntityToControls and read back by SaveInputOutputGroup when OK is pressed, so both
 * calls work on the same state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    public class frmInputGroup : frmBaseForm
    {
        /// <summary>
        /// Panels the server lists for this group; stays null for a new group.
        /// </summary>
        InOutPanelInfo[] inOutPanelInfoCur;

        /// <summary>
        /// Passed by ref both when the tree is built and when it is saved, so the same map links
        /// the two calls.
        /// </summary>
        Dictionary<int, TreeNode> sor;

        private Button btnSelectNone;
        private Button btnSelectAll;
        private TreeView treeView1;
        public Label lblFirst;
        public TextBox txtDescription;
        private ImageList imageList1;
        private System.ComponentModel.IContainer components = null;

        public frmInputGroup(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag,bool isUpdateOperation):base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            InitializeComponent();
        }

        protected override void SetNewEntity()
        {
            try
            {
                // ID 0 marks a new group; for example, a free ID of 7 gives the default
                // description strInputGroup followed by " 7".
                if (baseEntityInfo.ID == 0)
                {
                    baseEntityInfo.ID = frmGrid.FreeId;
                    txtDescription.Text = Resources.Strings.strInputGroup + " " + baseEntityInfo.ID;
                }
                else
                {
                    inOutPanelInfoCur = null;
                    inOutPanelInfoCur = frmServerRequest.InputPanel_GetInputPanelByGroup(baseEntityInfo.ID);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
         }

        protected override void EntityToControls()
        {
            try
            {
                base.EntityToControls();
                // An edited group loads its members here: OnLoad runs SetNewEntity only for a new one.
                if (isUpdateOperation)
                    SetNewEntity();
                // Builds the tree from the loaded panels for the "in" side, marking this group's
                // ID; inOutPanelInfoCur is null for a new group.
                MainGuiHelper.AddNetPanelForInputOutput(inOutPanelInfoCur, "in", ref treeView1, ref sor, baseEntityInfo.ID);
                txtDescription.Text = baseEntityInfo.tDesc;
                // An empty stored description falls back to the default name with the ID.
                if (string.IsNullOrEmpty(txtDescription.Text))
                {
                    txtDescription.Text = Resources.Strings.strInputGroup + " " + baseEntityInfo.ID;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void ControlsToEntity()
        {
            // tDesc is set before the base call so the base works with the typed description.
            baseEntityInfo.tDesc = txtDescription.Text;
            base.ControlsToEntity();
        }

        protected override void OkClick()
        {
             try
             { 
                this.Cursor = Cursors.WaitCursor;
                // The base OK runs first, then the checked tree items are saved to the group as
                // inputs.
                base.OkClick();
                MainGuiHelper.SaveInputOutputGroup("in", ref treeView1, baseEntityInfo, ref sor, "");
                
             }
             catch (Exception ex)
             {
                 RILCommonDebug.ErrorLog(ex);
                 // Errors are logged and also shown to the user, and the finally block always
                 // restores the cursor.
                 MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
             }
            finally
            {
                this.Cursor = Cursors.Default;
            }
    }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                MainGuiHelper.CheckBoxChecked(ref treeView1,true );
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            try
            {
                MainGuiHelper.CheckBoxChecked(ref treeView1, false);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            try
            {
                // Repeats SetNewEntity's test after the form is shown; if an ID was already given,
                // the else branch runs and the group's panels are fetched from the server.
                if (baseEntityInfo.ID == 0)
                {
                    baseEntityInfo.ID = frmGrid.FreeId;
                    txtDescription.Text = Resources.Strings.strInputGroup + " " + baseEntityInfo.ID;
                }
                else
                {
                    inOutPanelInfoCur = null;
                    inOutPanelInfoCur = frmServerRequest.InputPanel_GetInputPanelByGroup(baseEntityInfo.ID);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInputGroup));
            this.btnSelectNone = new Button();
            this.btnSelectAll = new Button();
            this.treeView1 = new TreeView();
            this.imageList1 = new ImageList(this.components);
            this.lblFirst = new Label();
            this.txtDescription = new TextBox();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblFirst);
            this.pnlMain.Controls.Add(this.txtDescription);
            this.pnlMain.Controls.Add(this.btnSelectNone);
            this.pnlMain.Controls.Add(this.btnSelectAll);
            this.pnlMain.Controls.Add(this.treeView1);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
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
            // btnSelectNone
            // 
            resources.ApplyResources(this.btnSelectNone, "btnSelectNone");
            this.btnSelectNone.Name = "btnSelectNone";
            this.btnSelectNone.UseVisualStyleBackColor = true;
            this.btnSelectNone.Click += new EventHandler(this.btnSelectNone_Click);
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new EventHandler(this.btnSelectAll_Click);
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Name = "treeView1";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "networks.ico");
            this.imageList1.Images.SetKeyName(1, "panel.ico");
            this.imageList1.Images.SetKeyName(2, "BLANK.ICO");
            this.imageList1.Images.SetKeyName(3, "output_open.ico");
            this.imageList1.Images.SetKeyName(4, "Input_open.ico");
            this.imageList1.Images.SetKeyName(5, "online.ico");
            // 
            // lblFirst
            // 
            resources.ApplyResources(this.lblFirst, "lblFirst");
            this.lblFirst.BackColor = Color.Transparent;
            this.lblFirst.Cursor = Cursors.Default;
            this.lblFirst.ForeColor = SystemColors.ControlText;
            this.lblFirst.Name = "lblFirst";
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.BackColor = SystemColors.Window;
            this.txtDescription.BorderStyle = BorderStyle.Fixed3D;
            this.txtDescription.Cursor = Cursors.IBeam;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.ForeColor = SystemColors.WindowText;
            this.txtDescription.Name = "txtDescription";
            // 
            // frmInputGroup
            // 
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmInputGroup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
