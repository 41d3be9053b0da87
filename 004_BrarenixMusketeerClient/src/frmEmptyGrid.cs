/*
 * A grid form that shows no rows of its own. Refreshing it runs the base refresh, then blanks the
 * window title and raises a static flag on frmMain. Dispose releases the designer container before
 * the base cleanup.
 */
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    public class frmEmptyGrid : frmRootGrid
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmEmptyGrid()
        {
            InitializeComponent();
        }

        public override void RefreshGrid()
        {
            base.RefreshGrid();

            // Clearing the title after the base refresh means the base refresh cannot leave a
            // caption on an empty grid.
            Text = "";
            // This static field lives on frmMain, so every form shares the one value.
            frmMain.isEmptyGridBeforeClick = true;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.None;
            this.Text = "frmEmptyGrid";
        }

        #endregion
    }
}
