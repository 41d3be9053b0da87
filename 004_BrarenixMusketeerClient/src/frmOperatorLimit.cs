/*
 * A dialog that lists all given entities by description with a check box each, pre-checking those
 * whose ID is in the passed array. On OK it replaces VisibleEntities with the IDs of the checked
 * items. On cancel the property keeps the array it was given.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;

namespace Brarenix.Musketeer.Client
{
    public class frmOperatorLimit : frmBaseForm
    {
        private CheckedListBox chlEntities;
        public Label lblCheckNetworks;
        private IContainer components = null;

        public frmOperatorLimit(int[] ents, BaseEntityInfo[] allents)
        {
            InitializeComponent();

            VisibleEntities = ents;
            Entities = allents;
            foreach (BaseEntityInfo ent in Entities)
            {
                // Each item pairs the description with the ID, and an item is checked when its ID
                // appears in ents.
                chlEntities.Items.Add(new CompositeString(ent.tDesc, ent.ID), VisibleEntities.Any(i => i == ent.ID));
            }
            chlEntities.DisplayMember = "StringValue";
            chlEntities.ValueMember = "Index";
        }

        public int[] VisibleEntities { get; private set; }

        public BaseEntityInfo[] Entities { get; private set; }

        protected override void OkClick()
        {
            // Result is the checked IDs in list order; for example checking the first and third
            // entities gives their two IDs.
            VisibleEntities = chlEntities.CheckedItems.Cast<object>().Select(item => ((CompositeString) item).Index).ToArray();
            DialogResult = DialogResult.OK;
            Close();
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOperatorLimit));
            this.lblCheckNetworks = new Label();
            this.chlEntities = new CheckedListBox();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();

            this.pnlMain.Controls.Add(this.chlEntities);
            this.pnlMain.Controls.Add(this.lblCheckNetworks);
            resources.ApplyResources(this.pnlMain, "pnlMain");

            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            resources.ApplyResources(this.btnCancel, "btnCancel");
            resources.ApplyResources(this.btnOk, "btnOk");
            resources.ApplyResources(this.btnNew, "btnNew");

            resources.ApplyResources(this.lblCheckNetworks, "lblCheckNetworks");
            this.lblCheckNetworks.Name = "lblCheckNetworks";

            this.chlEntities.FormattingEnabled = true;
            resources.ApplyResources(this.chlEntities, "chlEntities");
            this.chlEntities.Name = "chlEntities";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOperatorLimit";
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
