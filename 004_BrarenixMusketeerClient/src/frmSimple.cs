/*
 * Generic editor for entities that have only a description. A FreeIdDelegate supplied by the
 * caller lets it propose a default description, the form caption followed by a free ID, whenever
 * the text box is empty. This happens both when the entity is loaded and after New.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Client.Resources;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
	public class frmSimple : frmBaseForm
	{
		private readonly FreeIdDelegate dlgFreeID;
		private TextBox txtDescription;
		private Label lblDescription;
		private System.ComponentModel.IContainer components = null;

		public frmSimple(BaseEntityInfo[] baseEntityInfos,
			frmBaseGrid frmGrid,
			object rowTag,
			bool isUpdateOperation,
            FreeIdDelegate dlg)
			: base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
		{
			InitializeComponent();
			// Departments need full user rights. Vehicle types need full user rights and also full
			// configuration rights, because they fall under the third clause too. Every other grid
			// needs full configuration rights. For example, vehicle types with full user rights
			// but lesser configuration rights disables OK and New.
			if ((frmGrid is frmDepartmentsUsersGrid && Program.curOperator.Users != eOperatorAuthorized.Full) ||
				(frmGrid is frmVehicleTypesGrid && Program.curOperator.Users != eOperatorAuthorized.Full) ||
				(!(frmGrid is frmDepartmentsUsersGrid) && Program.curOperator.Config != eOperatorAuthorized.Full))
			{
				btnOk.Enabled = false;
				btnNew.Enabled = false;
			}
			dlgFreeID = dlg;
		}

		protected override void EntityToControls()
		{
			base.EntityToControls();
			txtDescription.Text = baseEntityInfo.tDesc;
			SetDescription();
		}

		private void SetDescription()
		{
			// Existing text, or a null delegate, leaves the box unchanged.
			if (string.IsNullOrEmpty(txtDescription.Text) && dlgFreeID != null)
			{
				txtDescription.Text = Text + " " + dlgFreeID();
			}
		}

		protected override void ControlsToEntity()
		{
			// Leading and trailing spaces are trimmed before the description is stored.
			baseEntityInfo.tDesc = txtDescription.Text.Trim();
			base.ControlsToEntity();
		}

		protected override void NewClick(EventArgs e)
		{
			base.NewClick(e);
			// After base.NewClick, the description is filled again if it is empty.
			SetDescription();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			FormResizeAfterMultilizer(null, 316, 122, pnlMain, pnlButtons, btnCancel, 290, 42);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSimple));
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.txtDescription);
            this.pnlMain.Controls.Add(this.lblDescription);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            resources.ApplyResources(this.btnOk, "btnOk");
            resources.ApplyResources(this.btnNew, "btnNew");
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // frmSimple
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSimple";
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
