/*
 * A dialog that assigns cards to one employee through a two-sided SelectionList, capped at
 * ClientConsts.MaxCardPerUser selected cards. PopulateList fills the available side from the first
 * array the server returns and the selected side from the second, and keeps that second array in
 * cardInfos. On OK the current selection is compared with cardInfos by ID. Dropped cards are
 * released, newly picked ones are assigned, and all changes go to the server in one mass update.
 * The dialog closes only if no exception occurs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Linq;
using Brarenix.Musketeer.Shared.RILShared;
using Strings = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings;

namespace Brarenix.Musketeer.Client
{
    public class frmCardListUser : LocalizableForm
    {
        readonly Int32 employeeID;

        /// <summary>
        /// After PopulateList this holds the cards shown as already selected, the baseline that
        /// btnOK_Click compares against.
        /// </summary>
        CardInfo[] cardInfos;

        private SelectionList selectionList1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private IContainer components = null;

        public frmCardListUser(Int32 EmployeeID)
            : base()
        {
            InitializeComponent();
            try
            {
                this.employeeID = EmployeeID;
                PopulateList();

                // OK is disabled only when the operator lacks Edit on both Users and Visitors;
                // Edit on either one is enough.
                if (Program.curOperator.Users != eOperatorAuthorized.Edit &&
                    Program.curOperator.Visitors != eOperatorAuthorized.Edit)
                {
                    btnOK.Enabled = false;
                }
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        private void PopulateList()
        {
            try
            {
                selectionList1.MaxSelected = ClientConsts.MaxCardPerUser;
                // Index 0 feeds the available list and index 1 the selected list; an array with
                // fewer than two entries throws, and the error is logged.
                CardInfo[][] cardInfosArray = frmServerRequest.Cards_GetCardsFreeAndByUser(this.employeeID);

                cardInfos = cardInfosArray[0];
                selectionList1.DisplayMember = "tDesc";
                selectionList1.InitialSelected = 1;
                selectionList1.FillAvailableList(cardInfos.Cast<Object>().ToArray<Object>());

                // cardInfos is reassigned here, so the available cards are not kept after filling.
                cardInfos = cardInfosArray[1];
                selectionList1.FillSelectedList(cardInfos.Cast<Object>().ToArray<Object>());
                selectionList1.AvailableLabelText = Strings.strAvailableCards;
                selectionList1.SelectedLabelText = Strings.strSelectedCards;
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        #region Handlers

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                CardInfo[] selectedCardInfos = selectionList1.SelectedItems.Cast<CardInfo>().ToArray();

                // Cards both held and still selected are unchanged, so their IDs are listed to
                // leave them out of the update (the cards keep their IDs for a second OK after a
                // failed update). Example: held {5,7} and selected {7,9} give 7 skipped, 5
                // released and 9 assigned. With an empty selection nothing is skipped and every
                // held card is released.
                List<Int32> unchangedIDs = new List<Int32>();
                if (cardInfos.Length > 0 && selectedCardInfos.Length > 0)
                {
                    foreach (CardInfo cardInfoAvailable in cardInfos)
                    {
                        CardInfo cardInfoAvailableTest = cardInfoAvailable;
                        // Cards are matched by ID, not by object reference.
                        foreach (CardInfo cardInfoSelectedTest in selectedCardInfos.Where(sel => cardInfoAvailableTest.ID == sel.ID))
                        {
                            unchangedIDs.Add(cardInfoSelectedTest.ID);
                        }
                    }
                }


                List<CardInfo> updatingCardInfo = new List<CardInfo>();
                // Cards with an ID of 0 or less are never sent, whether released or assigned.
                foreach (CardInfo cardInfoAvailable in cardInfos.Where(card => card.ID > 0 && !unchangedIDs.Contains(card.ID)))
                {                   
                    // Releasing clears the employee link and sets the status to Available.
                    cardInfoAvailable.IdEmpNum = 0;
                    cardInfoAvailable.wStatus = (Byte)eCardStatus.Available;
                    updatingCardInfo.Add(cardInfoAvailable);
                }

                foreach (CardInfo cardInfoSelected in selectedCardInfos.Where(card => card.ID > 0 && !unchangedIDs.Contains(card.ID)))
                {
                    // Newly picked cards are bound to this dialog's employee and marked
                    // ActiveUser.
                    cardInfoSelected.IdEmpNum = employeeID;
                    cardInfoSelected.wStatus = (Byte)eCardStatus.ActiveUser;
                    updatingCardInfo.Add(cardInfoSelected);
                }

                // Releases and assignments go in one call; an empty list is still sent when
                // nothing changed.
                frmServerRequest.Cards_MassUpdateCards(updatingCardInfo.ToArray());

                // Reached only if the update did not throw; otherwise the error is logged and the
                // dialog stays open.
                this.Close();
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCardListUser));
            this.selectionList1 = new SelectionList();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // selectionList1
            // 
            resources.ApplyResources(this.selectionList1, "selectionList1");
            this.selectionList1.AvailableLabelText = "";
            this.selectionList1.DisplayMember = "tDesc";
            this.selectionList1.MaxSelected = 0;
            this.selectionList1.Name = "selectionList1";
            this.selectionList1.SelectedLabelText = "";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmCardListUser
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.selectionList1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCardListUser";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
