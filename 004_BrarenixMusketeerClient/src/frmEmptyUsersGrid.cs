using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Class for frmEmptyUsersGrid.
    /// </summary>
    public class frmEmptyUsersGrid : frmBaseGrid
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the frmEmptyUsersGrid class.
        /// </summary>
        public frmEmptyUsersGrid()
        {
            // Built with no entities, and EntitiesToRows is left empty, so this grid never gets
            // entity rows.
            InitializeComponent();
        }

        #region overriden Methods

        /// <summary>
        /// Generating rows from live entities.
        /// </summary>
        public override void EntitiesToRows()
        {
        }

        /// <summary>
        /// Refreshes grid.
        /// </summary>
        public override void RefreshGrid()
        {
            // Do Base Method
            base.RefreshGrid();

            // This flag is cleared on every refresh of this grid.
            frmMain.isEmptyGridBeforeClick = false;
            Text = Strings.strUsers;
        }

        /// <summary>
        /// Inserts users and cards.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public static void InsertUsersAndCards(object sender, EventArgs e)
        {
            // Matches the EventHandler signature, so it can be attached directly as an event
            // handler. Each call opens a new non-modal window.
            var frmAddUsers = new frmAddUsersAndCard(false);
            frmAddUsers.Show();
        }

        /// <summary>
        /// Sets row.
        /// </summary>
        public override void SetRow()
        {
            // Do Base Method
            base.SetRow();

            // Rows are locked without ReadWrite on Users, and also whenever Program.TimeKeeper is
            // set, even with ReadWrite.
            if (Program.curOperator.Users != eOperatorAuthorized.ReadWrite || Program.TimeKeeper)
            {
                this.ReadOnlyStatus();
            }
        }
        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Text = "frmEmptyUsersGrid";
        }
    }
}
