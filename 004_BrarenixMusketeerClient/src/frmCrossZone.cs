/*
 * A dialog for picking one row's cross zone from a combo list. It hides the indexes the caller
 * passes in and preselects the row's current zone. The caller reads CrossZone after an OK result.
 * Changing an existing zone asks for confirmation first, while a row with no zone takes the pick
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
	public sealed class frmCrossZone : LocalizableForm
	{
		/// <summary>
		/// The zone the row had on opening. It stays 0 when crossNum is null or empty, and
		/// btnOK_Click treats 0 as no zone set.
		/// </summary>
		private readonly int _cros;

		public frmCrossZone(int RowIndex, object crossNum, List<int> lst)
		{
			InitializeComponent();
			this.Text = this.Text + "# " + (RowIndex + 1);
			if (crossNum != null && !string.IsNullOrEmpty(crossNum.ToString()))
				this._cros = int.Parse(crossNum.ToString());
			List<CompositeString> cmpslls = MainHelper.BindToInt(1, 40, true);
			MainGuiHelper.CompositeStringsToCombo(this.cmbCross, cmpslls, null);
			int listSize = lst.Count;
			// Removing from the last entry of lst down keeps earlier indexes valid when lst is
			// ascending. For {2, 5}, index 5 goes first and then 2, so both still name positions
			// in the full list.
			for (int i = listSize; i > 0; i--)
			{
				this.cmbCross.Items.RemoveAt(lst[i - 1]);
			}
			this.cmbCross.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(this.cmbCross, _cros);
		}

		public int CrossZone { get; private set; }

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (this._cros == 0)
			{
				this.CrossZone = ((CompositeString)this.cmbCross.SelectedItem).Index;
				this.DialogResult = DialogResult.OK;
				this.Close();
				return;
			}

			// An unchanged pick, or a No answer, closes without setting DialogResult to OK, so
			// CrossZone stays 0.
			if (this._cros != ((CompositeString)this.cmbCross.SelectedItem).Index)
			{
				DialogResult dlgResult = MessageBox.Show(Strings.strAre_you_sure, Strings.strCrossZone, MessageBoxButtons.YesNo);
				if (dlgResult == DialogResult.Yes)
				{
					this.CrossZone = ((CompositeString)this.cmbCross.SelectedItem).Index;
					this.DialogResult = DialogResult.OK;
				}
			}
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCrossZone));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cmbCross = new System.Windows.Forms.ComboBox();
			this.lblZone = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// cmbCross
			// 
			this.cmbCross.BackColor = System.Drawing.SystemColors.Window;
			this.cmbCross.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbCross.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbCross, "cmbCross");
			this.cmbCross.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbCross.Name = "cmbCross";
			// 
			// lblZone
			// 
			this.lblZone.BackColor = System.Drawing.Color.Transparent;
			this.lblZone.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.lblZone, "lblZone");
			this.lblZone.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblZone.Name = "lblZone";
			// 
			// frmCrossZone
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblZone);
			this.Controls.Add(this.cmbCross);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmCrossZone";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		public System.Windows.Forms.ComboBox cmbCross;
		public System.Windows.Forms.Label lblZone;
	}
}
