/*
 * Placeholder grid for the tree root: it shows no entity rows and, through its designer setup,
 * displays a logo as the grid background.
 */
using System.Windows.Forms;
using Brarenix.Musketeer.Client.Resources;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    public class frmRootGrid : frmBaseGrid
    {
        private System.ComponentModel.IContainer components = null;

        public frmRootGrid()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Left empty, so the root grid never shows entity rows regardless of its data.
        /// </summary>
        public override void EntitiesToRows()
        {

        }

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            // After each refresh the title is cleared and frmMain.isEmptyGridBeforeClick is reset
            // to false.
            this.Text = "";
            frmMain.isEmptyGridBeforeClick = false;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Text = "frmRootGrid";
            grdBase.BackImage = Images.AxTraxNGLogoWithBorder;
            grdBase.ImageInCorner = true;
        }
    }
}
