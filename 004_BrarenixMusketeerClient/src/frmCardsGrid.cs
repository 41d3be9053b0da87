/*
 * Shows cards as rows of a paged grid and keeps them in step with the server: each insert and
 * delete goes through frmServerRequest, and afterwards the cards node of the main tree is updated.
 * Before rows are built, EntitiesToRows loads the client employees and recomputes each Active or
 * Expired card's status from its holder's start and stop dates. Cards read in batch by the MD08,
 * CPR25 or UHF dialogs all go through InsertCardsByMD08. That method calls InsertEntity for one
 * card at a time and checks the insertFailed flag, because InsertEntity catches and logs its own
 * exceptions. Editing is off unless the operator has READ_WRITE rights on users and is not a time
 * keeper.
 */
using FarsiLibrary.Win;
using Brarenix.Musketeer.Client.Properties;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    public class frmCardsGrid : frmBaseGrid
    {
        /// <summary>
        /// Loaded in EntitiesToRows and read by ActiveExpired, so it must be filled before any
        /// status is recomputed.
        /// </summary>
        Employee[] employeeInfos;
        /// <summary>
        /// Set to true on entry to InsertEntity and cleared only after the server insert returns,
        /// so callers can tell whether the insert failed even though the exception is swallowed.
        /// </summary>
        private bool insertFailed;

        #region Constructor/InitializeComponent

        public frmCardsGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos)
        {
            // Read-only when the operator lacks READ_WRITE user rights or is a time keeper; both
            // toolbar buttons below take their enabled state from this.
            if (Program.curOperator.Users != eOperatorAuthorized.READ_WRITE
                || Program.TimeKeeper)
            {
                grdBase.ReadOnly = true;
            }
            AddToolbarItem("\"\"", "InsertUsersAndCards", "0", "InsertUsersAndCards", "strInsertUsersAndCards", (!grdBase.ReadOnly).ToString());
            // The UHF button is built directly with its own click handler, while the other insert
            // command goes through AddToolbarItem.
            var uhfButton = new ToolStripButton(Brarenix.Musketeer.Shared.SharedResources.Resources.ColumnHeaderStrings.strInsertCardsByUHF) { Name = "InsertCardsByUHF", Enabled = !grdBase.ReadOnly };
            uhfButton.Click += InsertCardsByUHF;
            toolBarMain.Items.Add(uhfButton);
        }

        private IContainer components = null;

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
            this.Text = "frmUsersCards";
        }
        #endregion

        #region Methods

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            // Set after the base refresh so the localized cards title is the one left on the form.
            this.Text = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strCards;
        }

        public override int FreeId
        {
            // Asks the server on every read; nothing is cached.
            get { return frmServerRequest.Cards_GetFreeID(); }
        }

        protected override object[] FillOneRow(int columnToStart, int indx, string[] fieldNames, BaseEntityInfo[] infos)
        {
            try
            {
                var list = base.FillOneRow(columnToStart, indx, fieldNames, infos);
                // Columns 1 to 3 hold -1 when there is no value, and these are shown as empty
                // cells.
                for (int i = 1; i < 4; i++)
                {
                    if (list[i].ToString() == "-1")
                    {
                        list[i] = "";
                    }
                }
                // The status shows as its text (eCardStatus: Available, Active, Inactive, Expired),
                // as InsertEntity writes a new card's.
                string[] statuses =
                {
                    Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strAvailable, Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strActive,
                    Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strInactive, Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strExpired
                };
                // Codes 0 to 3 index the localized strings; any larger code falls back to the enum
                // member name, or to the number itself if no member has that value.
                list[grdBase.Columns["wStatus"].Index] = infos[indx].wStatus < statuses.Length ? statuses[infos[indx].wStatus] : ((eCardStatus)infos[indx].wStatus).ToString();
                return list;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                // Returning null tells the caller that the row could not be built; the error is
                // only logged.
                return null;
            }
        }

        protected override bool DeleteValidation(int tagindx)
        {
            try
            {
                CardInfo card = (CardInfo)(baseEntityInfos[tagindx]);
                // A card still tied to an employee (IdEmpNum above zero) cannot be deleted; the
                // message names both the card and its holder.
                if (card.IdEmpNum > 0)
                {
                    System.Windows.Forms.MessageBox.Show(Brarenix.Musketeer.Shared.SharedResources.Resources.ErrorMessagesStrings.strYoucantdeletethatcard + " " +
                        card.tDesc + ", " + Brarenix.Musketeer.Shared.SharedResources.Resources.ErrorMessagesStrings.strThecardassignedtouser + " " +
                        card.tFullName + ".",
                        Program.CompanySolution.tSoftwareName + " " + System.Windows.Forms.Application.ProductVersion);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                // Any failure blocks the delete rather than allowing it.
                return false;
            }
        }

        public override void EntitiesToRows()
        {
            try
            {
                var today = DateTime.Now.Date;
                // Employees are loaded before the loop because ActiveExpired looks each card's
                // holder up in this array.
                employeeInfos = frmServerRequest.Employee_GetClientEmployees();
                foreach (BaseEntityInfo entity in baseEntityInfos)
                {
                    switch ((eCardStatus)entity.wStatus)
                    {
                        case eCardStatus.Active:
                        case eCardStatus.Expired:
                            // The status is changed in place on the shared entity, so the grid and
                            // later code see the recomputed value; other statuses are left as they
                            // are.
                            entity.wStatus = byte.Parse(ActiveExpired((CardInfo)entity, today));
                            break;
                    }
                }

                base.EntitiesToRows();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public override void InsertEntity(int rowIndex)
        {
            // Set to failed first, so any exception before the server returns an ID leaves it
            // true.
            insertFailed = true;
            try
            {
                base.InsertEntity(rowIndex);
                CardInfo card = (CardInfo)newEntity;
                card.wStatus = (byte)eCardStatus.Available;
                // The description is derived from the reader format of the card's type, so that
                // type must be a key in ReaderFormatInfosList.
                card.SetCardDesc(Program.frmMainObj.ReaderFormatInfosList[card.eCardType]);
                // The server insert comes before the tree update, so a failed insert never reaches
                // the tree.
                newEntity.ID = frmServerRequest.Cards_InsertCard(card);
                insertFailed = false;
                SetNewLineDefaults();
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.cardsNode);

                // Writes to the grid of frmMain.frm, not to this form's own grid.
                frmMain.frm.grdBase.Rows[rowIndex].Cells["wStatus"].Value = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strAvailable;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                // The server delete runs first; if it throws, the local row and the tree are left
                // as they were.
                frmServerRequest.Cards_DeleteCard(baseEntityInfos[(int)rowTag].ID);
                base.DeleteEntity(rowIndex, rowTag);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.cardsNode);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private string ActiveExpired(CardInfo card, DateTime dateTime)
        {
            var wStatus = 0;
            try
            {
                // Finds the holder by matching the card's IdEmpNum, formatted invariantly, against
                // employee IDs.
                var employee = (Employee)MainHelper.FindEntity(employeeInfos.Cast<BaseEntityInfo>().ToArray(), card.IdEmpNum.ToString(CultureInfo.InvariantCulture), "ID");
                if (employee != null)
                {
                    if (card.wStatus == (int)eCardStatus.Assigned)
                    {
                        wStatus = (int)eCardStatus.Assigned;
                    }
                    else
                    {
                        var toDt = employee.dtStopDate.Date;
                        var fromDt = employee.dtStartDate.Date;
                        // Active when today is on or after the start date and, if bValidDate is
                        // set, on or before the stop date; dates are compared without time. For
                        // example, with start on day 1, stop on day 10 and bValidDate set, day 10
                        // gives Active and day 11 gives Expired.
                        wStatus = (!employee.bValidDate || DateTime.Compare(dateTime, toDt) <= 0) && (DateTime.Compare(dateTime, fromDt) >= 0) ?
                            (int)eCardStatus.Active : (int)eCardStatus.Expired;
                    }
                }
                else
                {
                    // A card whose holder is not among the client employees is treated as
                    // Available.
                    wStatus = (int)eCardStatus.Available;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            // Returned as an invariant string that EntitiesToRows parses back to a byte; if an
            // exception occurs, the 0 from initialization is returned.
            return wStatus.ToString(CultureInfo.InvariantCulture);
        }

        public override void SetRow()
        {
            base.SetRow();
            try
            {
                if (Program.curOperator.Users != eOperatorAuthorized.READ_WRITE
                    || Program.TimeKeeper)
                {
                    // Applies the same permission rule as the constructor, after every base
                    // SetRow.
                    ReadOnlyStatus();
                }
                if (this.toolBarMain.Items.ContainsKey("InsertCardsByCPR25"))
                {
                    // The CPR25 button is hidden whenever it is present on this toolbar.
                    this.toolBarMain.Items["InsertCardsByCPR25"].Visible = false;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public override void AddColumn(string columnTypeString, string dataPropertyName, string headerText, string bindArrayString)
        {
            try
            {
                base.AddColumn(columnTypeString, dataPropertyName, headerText, bindArrayString);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Opens the add-users-and-card form modelessly; nothing is inserted here.
        /// </summary>
        public static void InsertUsersAndCards(object sender, EventArgs e)
        {
            var frm = new frmAddUsersAndCard(true);
            frm.Show();
        }

        public static void InsertCardsByMD08(object sender, EventArgs e)
        {
            var frmMd08 = new frmMd08();
            if (frmMd08.ShowDialog() == DialogResult.OK)
            {
                if (frmMd08.Cards.Length > 0)
                {
                    ((frmCardsGrid)frmMain.frm).InsertCardsByMD08(frmMd08.Cards);
                }
            }
        }

        public static void InsertCardsByCPR25(object sender, EventArgs e)
        {
            var frm = new frmCPR25();
            if (frm.ShowDialog() == DialogResult.OK && frm.Card != null)
            {
                CardInfo card = frm.Card;
                // The card is marked Active before it goes through the shared batch insert.
                card.wStatus = (byte)eCardStatus.Active;
                (((frmCardsGrid)frmMain.frm)).InsertCardsByMD08(new[] { card });
            }
        }

        public static void InsertCardsByUHF(object sender, EventArgs e)
        {
            var frmUhf = new frmUHF();
            if (frmUhf.ShowDialog() == DialogResult.OK)
            {
                if (frmUhf.Cards.Length > 0)
                {
                    ((frmCardsGrid)frmMain.frm).InsertCardsByMD08(frmUhf.Cards);
                }
            }

        }
        #endregion
        public BaseEntityInfo[] ReaderFormatInfosProperty
        {
            // Builds a new array from the reader formats dictionary each time it is read.
            get { return Program.frmMainObj.ReaderFormatInfosList.Values.Cast<BaseEntityInfo>().ToArray(); }

        }
        private void InsertCardsByMD08(IEnumerable<CardInfo> cards)
        {
            var bslCardInfos = new List<BaseEntityInfo>();
            // Works on a copy so that a failed card can be removed before the array is published
            // again.
            bslCardInfos.AddRange(baseEntityInfos);

            foreach (CardInfo card in cards)
            {
                card.SetCardDesc(Program.frmMainObj.ReaderFormatInfosList[card.eCardType]);
                bslCardInfos.Add(card);
                // The array is republished after each card so the grid's entities include the card
                // while InsertEntity runs.
                baseEntityInfos = bslCardInfos.ToArray();
                // Moves to the next page once the grid holds more rows than a page; for example,
                // with 50 rows per page and 51 rows, currentPage goes up by one.
                if (grdBase.Rows.Count > Settings.Default.RowsPerPage)
                {
                    currentPage++;
                }
                newEntity = card;

                // The new card's row index is the current row count.
                InsertEntity(grdBase.Rows.Count);
                if (insertFailed)
                {
                    // A failed card is dropped from the list and the array, and no audit message
                    // is sent for it.
                    bslCardInfos.Remove(card);
                    baseEntityInfos = bslCardInfos.ToArray();
                    continue;
                }

                // Audit entry with the localized and English action and entity names, the card
                // description and the operator and computer.
                MessageInfo msgi = new MessageInfo(
                               Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strInsert,
                               Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.GetEngByName("strInsert"),
                               Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strCard,
                               Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.GetEngByName("strCard"),
                               card.tDesc, card.tDesc, 0,
                               Program.curOperator.tDesc, Program.curOperator.ID, Program._computerName);
                frmServerRequest.Message_InsertMessage(msgi);
            }
            // After the batch, focus moves to the last row before the grid is refreshed.
            focusRow = grdBase.Rows.Count - 1;
            RefreshGrid();
        }
    }
}
