/*
 * A dialog that loads the operator from the server by ID and asks for three password entries. It
 * checks them with MainHelper.ConfirmPassword, and on success sets the new password on the loaded
 * operator and closes with OK. The caller then reads operatorInfo to take the password.
 */
namespace Brarenix.Musketeer.Client
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Brarenix.Musketeer.Shared.ACEntities;
    using Brarenix.Musketeer.Shared.RILShared;

    public class frmOperatorPassword : LocalizableForm
    {
        readonly OperatorInfo _oper;

        private Button btnOK;
        private Button btnCancel;
        private GroupBox groupBox1;
        public TextBox txtPass2;
        public Label lblLast;
        public TextBox txtPass1;
        public Label lblFirst;
        public Label lblDepartment;
        public TextBox txtPass0;
        private Label lblNote;
        private IContainer components = null;

        public frmOperatorPassword(BaseEntityInfo oper)
        {
            this.InitializeComponent();

            try
            {
                // If the fetch fails, the error is logged and _oper stays null.
                _oper = frmServerRequest.Operators_GetOperatorById(oper.ID);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        #region Properties

        /// <summary>
        /// Returns the instance fetched from the server, not the entity passed to the constructor.
        /// </summary>
        public OperatorInfo operatorInfo
        {
            get { return _oper; }
        }

        #endregion

        #region Event methods

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {                
                // The dialog stays open while the check fails. The text of txtPass1 becomes the
                // new password.
                if (MainHelper.ConfirmPassword(ref txtPass0, ref txtPass1, ref txtPass2, _oper, "p"))
                {
                    _oper.Password = txtPass1.Text;

                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form this way makes ShowDialog return Cancel, so the caller keeps
            // the old password.
            Close();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOperatorPassword));
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.groupBox1 = new GroupBox();
            this.lblNote = new Label();
            this.txtPass2 = new TextBox();
            this.lblLast = new Label();
            this.txtPass1 = new TextBox();
            this.lblFirst = new Label();
            this.lblDepartment = new Label();
            this.txtPass0 = new TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.groupBox1.Controls.Add(this.lblNote);
            this.groupBox1.Controls.Add(this.txtPass2);
            this.groupBox1.Controls.Add(this.lblLast);
            this.groupBox1.Controls.Add(this.txtPass1);
            this.groupBox1.Controls.Add(this.lblFirst);
            this.groupBox1.Controls.Add(this.lblDepartment);
            this.groupBox1.Controls.Add(this.txtPass0);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;

            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";

            this.txtPass2.AcceptsReturn = true;
            this.txtPass2.BackColor = SystemColors.Window;
            this.txtPass2.Cursor = Cursors.IBeam;
            resources.ApplyResources(this.txtPass2, "txtPass2");
            this.txtPass2.ForeColor = SystemColors.WindowText;
            this.txtPass2.Name = "txtPass2";
            this.txtPass2.UseSystemPasswordChar = true;

            this.lblLast.BackColor = Color.Transparent;
            this.lblLast.Cursor = Cursors.Default;
            resources.ApplyResources(this.lblLast, "lblLast");
            this.lblLast.ForeColor = SystemColors.ControlText;
            this.lblLast.Name = "lblLast";

            this.txtPass1.AcceptsReturn = true;
            this.txtPass1.BackColor = SystemColors.Window;
            this.txtPass1.Cursor = Cursors.IBeam;
            resources.ApplyResources(this.txtPass1, "txtPass1");
            this.txtPass1.ForeColor = SystemColors.WindowText;
            this.txtPass1.Name = "txtPass1";
            this.txtPass1.UseSystemPasswordChar = true;

            this.lblFirst.BackColor = Color.Transparent;
            this.lblFirst.Cursor = Cursors.Default;
            resources.ApplyResources(this.lblFirst, "lblFirst");
            this.lblFirst.ForeColor = SystemColors.ControlText;
            this.lblFirst.Name = "lblFirst";

            this.lblDepartment.BackColor = Color.Transparent;
            this.lblDepartment.Cursor = Cursors.Default;
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.ForeColor = SystemColors.ControlText;
            this.lblDepartment.Name = "lblDepartment";

            this.txtPass0.AcceptsReturn = true;
            this.txtPass0.BackColor = SystemColors.Window;
            this.txtPass0.Cursor = Cursors.IBeam;
            resources.ApplyResources(this.txtPass0, "txtPass0");
            this.txtPass0.ForeColor = SystemColors.WindowText;
            this.txtPass0.Name = "txtPass0";
            this.txtPass0.UseSystemPasswordChar = true;

            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "frmOperatorPassword";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
