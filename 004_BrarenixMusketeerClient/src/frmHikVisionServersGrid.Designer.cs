namespace Brarenix.Musketeer.Client
{
    partial class frmHikVisionServersGrid
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmHikVisionServersGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "frmHikVisionServersGrid";
            this.ShowInTaskbar = false;
            this.Text = "frmHikVisionServersGrid";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
