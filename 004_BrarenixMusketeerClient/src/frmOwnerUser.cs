using System;
using System.Linq;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
	/// <summary>
	/// This form is used when need to add vehicle and associate it to the owner.
	/// </summary>
	public class frmOwnerUser : LocalizableForm
	{
		/// <summary>
		/// Close button.
		/// </summary>
		public Button btnClose;
        /// <summary>
        /// Ok button.
        /// </summary>
        public Button btnOK;

		/// <summary>
		/// List of users.
		/// </summary>
		private ListBoxWithSearch lstUsers;
		/// <summary>
		/// The selected user.
		/// </summary>
		private Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo _employeeInfo = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public frmOwnerUser(Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo[] employeeInfos)
		{
			// The settings below override the designer's empty DisplayMember and its MultiExtended
			// selection, so exactly one user can be picked.
			InitializeComponent();

			this.lstUsers.DisplayMember = "tDesc";
			this.lstUsers.SelectionMode = SelectionMode.One;

			// Sorted by the display field before adding, so the list is in tDesc order.
			employeeInfos = employeeInfos.OrderBy(obj => MainHelper.GetFieldValue(obj, lstUsers.DisplayMember)).ToArray();

			this.lstUsers.AddRange(employeeInfos);
		}

		/// <summary>
		/// The selected user.
		/// </summary>
		public Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo OwnerUser
		{
			get
			{
				// Null until OK is pressed with a user selected.
				return _employeeInfo;
			}
		}

		#region Event Handlers

		/// <summary>
		/// Close this form.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Both buttons carry DialogResult.Cancel, so callers must tell OK from Close by
				// checking OwnerUser for null.
				if (this.lstUsers.SelectedItems.Count > 0)
				{
					// The first selected item is taken as the owner.
					_employeeInfo = (Brarenix.Musketeer.Shared.ACEntities.EmployeeInfo)(this.lstUsers.SelectedItems[0]);
					this.Close();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Close this form.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion Event Handlers

		#region Component code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOwnerUser));
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lstUsers = new Brarenix.Musketeer.Client.ListBoxWithSearch();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lstUsers
            // 
            this.lstUsers.DisplayMember = "";
            this.lstUsers.FormattingEnabled = true;
            this.lstUsers.HorizontalScrollbar = true;
            resources.ApplyResources(this.lstUsers, "lstUsers");
            this.lstUsers.Name = "lstUsers";
            this.lstUsers.NoRefresh = false;
            this.lstUsers.SearchVisible = true;
            this.lstUsers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // frmOwnerUser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstUsers);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmOwnerUser";
            this.ResumeLayout(false);

		}
        #endregion Windows Form Designer generated code
        #endregion Component code
    }
}
