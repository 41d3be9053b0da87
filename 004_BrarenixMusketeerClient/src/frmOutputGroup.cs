/*
 * An editor for an output group: a description box plus a checkbox tree that MainGuiHelper builds
 * and saves for outputs. SetNewEntity either gives a new group an ID and default name or loads an
 * existing group's outputs from the server. EntityToControls builds the tree from those outputs.
 * OkClick runs the base save, then hands the tree and its node map to the group save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
	#region Class frmOutputGroup

	public class frmOutputGroup : frmBaseForm
	{
		#region members

		/// <summary>
		/// The outputs the server lists for this group; it stays null for a new group (ID 0).
		/// </summary>
		private InOutPanelInfo[] inOutPanelInfoCur;
		/// <summary>
		/// Passed by ref to the tree-building helper in EntityToControls and again to the save
		/// helper in OkClick, so both work on the same map.
		/// </summary>
		private Dictionary<int, TreeNode> sor;

		#endregion

		#region constructor

		public frmOutputGroup(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
			: base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion

		#region methods internal

		protected override void SetNewEntity()
		{
			try
			{
				if (baseEntityInfo.ID == 0)
				{
					// A new entity gets its ID from the grid's FreeId, and its default name is
					// built from that ID, e.g. the output-group string followed by 7.
					baseEntityInfo.ID = frmGrid.FreeId;
					this.txtDescription.Text = Strings.strOutputGroup + " " + baseEntityInfo.ID;
				}
				else
				{
					inOutPanelInfoCur = null;
					inOutPanelInfoCur = frmServerRequest.OutputPanel_GetOutputPanelByGroup(baseEntityInfo.ID);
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
				MainGuiHelper.AddNetPanelForInputOutput(inOutPanelInfoCur, "out", ref treeView1, ref sor, baseEntityInfo.ID);
				txtDescription.Text = baseEntityInfo.tDesc;
				// A blank stored description falls back to the same default name a new group gets.
				if (string.IsNullOrEmpty(txtDescription.Text))
				{
					txtDescription.Text = Strings.strOutputGroup + " " + baseEntityInfo.ID;
				}
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex);
			}
		}

		protected override void ControlsToEntity()
		{
			// The description is written before base.ControlsToEntity, so it is already in place
			// when the base step runs.
			baseEntityInfo.tDesc = txtDescription.Text;
			base.ControlsToEntity();
		}

		protected override void OkClick()
		{
			try
			{
				// Errors are logged and shown. The finally block restores the cursor even when
				// saving throws.
				this.Cursor = Cursors.WaitCursor;
				base.OkClick();
				// Group membership is saved after base.OkClick, from treeView1 and the node map,
				// under the group's current ID.
				MainGuiHelper.SaveInputOutputGroup("out", ref treeView1, baseEntityInfo, ref sor, "");
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex);
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		#endregion
		#region TreeView opertaion
		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			try
			{
				// The tree's CheckBoxes property is turned on in InitializeComponent, so the
				// helper has check states to set.
				MainGuiHelper.CheckBoxChecked(ref treeView1, true);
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
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOutputGroup));
            this.btnSelectNone = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblFirst = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblFirst);
            this.pnlMain.Controls.Add(this.txtDescription);
            this.pnlMain.Controls.Add(this.btnSelectAll);
            this.pnlMain.Controls.Add(this.btnSelectNone);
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
            this.btnSelectNone.Click += new System.EventHandler(this.btnSelectNone_Click);
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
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
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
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
            this.lblFirst.BackColor = System.Drawing.Color.Transparent;
            this.lblFirst.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFirst.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFirst.Name = "lblFirst";
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDescription.Name = "txtDescription";
            // 
            // frmOutputGroup
            // 
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmOutputGroup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private Button btnSelectNone;
		private Button btnSelectAll;
		private TreeView treeView1;
		private System.Windows.Forms.ImageList imageList1;
		public System.Windows.Forms.Label lblFirst;
		public System.Windows.Forms.TextBox txtDescription;
    }

    #endregion
}
