/*
 * Shows the cards of one automation with a tick box per row. Row i is tagged with Cards[i]. On OK
 * every row goes to exactly one of two lists. Ticked cards are deleted on the server and a message
 * with their count is logged. Unticked cards are marked as shown for this automation. For example,
 * five rows with two ticked give one delete call for two IDs, a message carrying "2", and a mark
 * call for three IDs. Cancel closes without any server call.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    public class frmCardDeletion : LocalizableForm
    {
        /// <summary>
        /// Only the ID is kept from the automation, for the mark-as-shown call on OK.
        /// </summary>
        private readonly int _cardAutomationID;

        public Button btnSelectNone;

        public Button btnSelectAll;

        public DataGridView grdCards;

        private Button btnOK;

        private Button btnCancel;

        private DataGridViewCheckBoxColumn colCheck;

        private DataGridViewTextBoxColumn colDescription;

        private DataGridViewTextBoxColumn colUnused;

        private IContainer components = null;

        public frmCardDeletion(CardAutomationInfo cardAutomation)
        {
            InitializeComponent();
            _cardAutomationID = cardAutomation.ID;
            grdCards.Rows.Clear();
            // Rows are added one per card in array order, so Rows[i] matches Cards[i]. colUnused
            // shows dtLastUsed.
            for (int i = 0; i < cardAutomation.Cards.Length; i++)
            {
                CardInfo cardInfo = cardAutomation.Cards[i];
                grdCards.Rows.Add();
                grdCards.Rows[i].Cells["colDescription"].Value = cardInfo.tDesc;
                grdCards.Rows[i].Cells["colUnused"].Value = cardInfo.dtLastUsed;
                grdCards.Rows[i].Tag = cardInfo;
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Select-all and select-none differ only in the third argument passed to
                // MainHelper.GridCheck for colCheck.
                MainHelper.GridCheck(ref grdCards, "colCheck", true, false);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            try
            {
                MainHelper.GridCheck(ref grdCards, "colCheck", false, false);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var idsToDelete = new System.Collections.Generic.List<int>();
            var idsToMarkAsShown = new System.Collections.Generic.List<int>();

            for (int i = 0; i < grdCards.Rows.Count; i++)
            {
                // A box the user never touched has a null Value, since the column's NullValue only
                // affects display, so null counts as unticked.
                if (grdCards.Rows[i].Cells["colCheck"].Value != null && (bool)grdCards.Rows[i].Cells["colCheck"].Value)
                {
                    idsToDelete.Add(((CardInfo)grdCards.Rows[i].Tag).ID);
                }
                else
                {
                    idsToMarkAsShown.Add(((CardInfo)grdCards.Rows[i].Tag).ID);
                }
            }

            // The deletion and its message happen only when something is ticked. The count is
            // formatted with the invariant culture and used in both count fields of the message.
            if (idsToDelete.Count > 0)
            {
                frmServerRequest.Cards_DeleteCards(idsToDelete.ToArray());
                string strFound = idsToDelete.Count.ToString(CultureInfo.InvariantCulture);
                MessageInfo messageInfo = new MessageInfo(Strings.strManualOperation, Strings.GetEngByName("strManualOperation"), Text, Text, strFound, strFound, 0, Program.curOperator.tDesc, Program.curOperator.ID, Program._computerName);
                frmServerRequest.Message_InsertMessage(messageInfo);
            }

            // Untouched and unticked cards alike are sent here with the automation ID.
            if (idsToMarkAsShown.Count > 0)
            {
                frmServerRequest.Cards_MarkCardsAsShown(idsToMarkAsShown.ToArray(), _cardAutomationID);
            }

            base.Close();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCardDeletion));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            btnSelectNone = new System.Windows.Forms.Button();
            btnSelectAll = new System.Windows.Forms.Button();
            grdCards = new System.Windows.Forms.DataGridView();
            colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colUnused = new System.Windows.Forms.DataGridViewTextBoxColumn();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(grdCards)).BeginInit();
            SuspendLayout();
            // 
            // btnSelectNone
            // 
            resources.ApplyResources(btnSelectNone, "btnSelectNone");
            btnSelectNone.Name = "btnSelectNone";
            btnSelectNone.UseVisualStyleBackColor = true;
            btnSelectNone.Click += new System.EventHandler(btnSelectNone_Click);
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(btnSelectAll, "btnSelectAll");
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.UseVisualStyleBackColor = true;
            btnSelectAll.Click += new System.EventHandler(btnSelectAll_Click);
            // 
            // grdCards
            // 
            grdCards.AllowUserToAddRows = false;
            grdCards.AllowUserToResizeRows = false;
            grdCards.BackgroundColor = System.Drawing.SystemColors.Window;
            grdCards.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            grdCards.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdCards.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colCheck, colDescription, colUnused });
            resources.ApplyResources(grdCards, "grdCards");
            grdCards.Name = "grdCards";
            grdCards.RowHeadersVisible = false;
            grdCards.RowTemplate.Height = 18;
            // 
            // colCheck
            // 
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle.NullValue = false;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            colCheck.DefaultCellStyle = dataGridViewCellStyle;
            resources.ApplyResources(colCheck, "colCheck");
            colCheck.Name = "colCheck";
            // 
            // colDescription
            // 
            colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(colDescription, "colDescription");
            colDescription.Name = "colDescription";
            colDescription.ReadOnly = true;
            // 
            // colUnused
            // 
            resources.ApplyResources(colUnused, "colUnused");
            colUnused.Name = "colUnused";
            colUnused.ReadOnly = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // frmCardDeletion
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(btnSelectNone);
            Controls.Add(btnSelectAll);
            Controls.Add(grdCards);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "frmCardDeletion";
            ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(grdCards)).EndInit();
            ResumeLayout(false);

        }
    }
}
