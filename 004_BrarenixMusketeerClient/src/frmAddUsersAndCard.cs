using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Adds a run of cards (start code, count, site code) on the server and, unless cardsOnly,
    /// a new user for each card, who then holds it.
    /// </summary>
    public class frmAddUsersAndCard : frmBase
    {
        private readonly NumericUpDown nudStart = new NumericUpDown { Maximum = decimal.MaxValue, Minimum = 1, Value = 1 };
        private readonly NumericUpDown nudCount = new NumericUpDown { Maximum = 10000, Minimum = 1, Value = 1 };
        private readonly NumericUpDown nudSite = new NumericUpDown { Maximum = 65535, Value = 1 };
        private readonly CheckBox chkUsers = new CheckBox { Text = Strings.strUsers, AutoSize = true };

        public frmAddUsersAndCard(bool cardsOnly)
        {
            Text = Strings.strUsers_and_Cards;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            chkUsers.Checked = !cardsOnly;
            // Under Mono a number box whose value never moves once made drops its first typed change (Count's moves to 1).
            nudSite.Value = 0;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            table.Controls.Add(new Label { Text = Strings.strStartFrom, AutoSize = true });
            table.Controls.Add(nudStart);
            table.Controls.Add(new Label { Text = Strings.strCards, AutoSize = true });
            table.Controls.Add(nudCount);
            table.Controls.Add(new Label { Text = ColumnHeaderStrings.strSiteCode, AutoSize = true });
            table.Controls.Add(nudSite);
            table.Controls.Add(chkUsers);
            var btnOk = new Button { Text = Strings.strOK };
            btnOk.Click += delegate { AddUsersAndCards(); };
            table.Controls.Add(btnOk);
            Controls.Add(table);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        private void AddUsersAndCards()
        {
            try
            {
                ulong start = (ulong)nudStart.Value;
                int count = (int)nudCount.Value, site = (int)nudSite.Value;
                if (!frmServerRequest.Cards_GetIfCardsFree(start, count, 0, site, 0, 0))
                {
                    MessageBox.Show(this, ErrorMessagesStrings.strAlreadyExist, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                CardInfo[] cards = Enumerable.Range(0, count).Select(i => new CardInfo { iCardCode = start + (ulong)i, iSiteCode = site }).ToArray();
                if (chkUsers.Checked)
                {
                    // Each user is named after its card's code and holds it, active as a card given
                    // in a user's card list. They go into the General department and access group (ID 1).
                    EmployeeInfo[] users = cards.Select(c => new EmployeeInfo { tFirstName = Strings.strUser, tLastName = c.iCardCode.ToString(), UserDepartment = new DepartmentInfo { ID = 1 }, UserAccGrp = new AccGrpInfo { ID = 1 } }).ToArray();
                    int[] ids = frmServerRequest.Employees_MassInsertEmployees(users, 1);
                    for (int i = 0; ids != null && i < ids.Length && i < cards.Length; i++)
                    {
                        cards[i].IdEmpNum = ids[i];
                        cards[i].wStatus = (byte)eCardStatus.ActiveUser;
                    }
                    DepartmentsUsersNode.thisNode.GetEntities();
                }
                frmServerRequest.Cards_MassInsertCards(cards);
                // The cards node reads its cards again, and the cards grid shown shows them.
                new CardsNode().GetEntities();
                if (frmMain.frm is frmCardsGrid)
                    Program.frmMainObj.tvwMain_NodeMouseClick(this, new TreeNodeMouseClickEventArgs(MainTree.cardsNode, MouseButtons.Left, 1, 0, 0));
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
