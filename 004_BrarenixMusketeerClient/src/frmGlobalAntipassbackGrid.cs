/*
 * Lists global antipassback records under a window title that joins the localized feature name
 * with a description supplied by the caller. Rows are filled through the base grid's
 * EntitiesToRows starting at the first array element, with the first cell deselected and row
 * headers hidden.
 */
using System;
using Brarenix.Musketeer.Client.Resources;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public class frmGlobalAntipassbackGrid : frmBaseGrid
    {
        /// <summary>
        /// Caller-supplied text appended to the window title on every refresh.
        /// </summary>
        private readonly string _desc;

        private System.ComponentModel.IContainer components = null;

        public frmGlobalAntipassbackGrid(BaseEntityInfo[] baseEntityInfos, string desc)
            : base(baseEntityInfos)
        {
            InitializeComponent();
            _desc = desc;
        }

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            // Set after base.RefreshGrid, so this title is the one left showing.
            Text = (Shared.SharedResources.Resources.Strings.strGlobalAntipassback + " " + _desc);
        }
        public override void EntitiesToRows()
        {
            try
            {
                EntitiesToRows(baseEntityInfos, 0);
                // The count check avoids indexing Rows[0] in an empty grid.
                if (grdBase.Rows.Count > 0)
                {
                    grdBase.Rows[0].Cells[0].Selected = false;
                }
                grdBase.RowHeadersVisible = false;
            }
            catch (Exception err)
            {
                err.ErrorLog();
            }
        }

        #region Component Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Text = "frmGlobalAntipassbackGrid";
        }
        #endregion
    }
}
