/*
 * Shows a fixed-size, centred feedback dialog whose whole client area is an ElementHost holding
 * the WPF FeedbackWpfControl, and hands that control the form's Close method so the control can
 * dismiss the dialog itself.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Brarenix.Musketeer.Client.Controls.WpfUserControls;

namespace Brarenix.Musketeer.Client.Forms.VarForms.Menu
{
    public class frmFeedbackInfo : Form
    {
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private System.ComponentModel.IContainer components = null;

        #region Constractor

        public frmFeedbackInfo()
        {
            InitializeComponent();

            // Close is passed as a delegate bound to this form, so when the WPF control invokes
            // it, the hosting dialog closes.
            var feedback = new FeedbackWpfControl {Close = Close};
            elementHost1.Child = feedback;
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost2";
            this.elementHost1.Size = new System.Drawing.Size(684, 571);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost2";
            this.elementHost1.Child = null;
            // 
            // frmFeedbackInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 571);
            this.Controls.Add(this.elementHost1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFeedbackInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Feedback";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
