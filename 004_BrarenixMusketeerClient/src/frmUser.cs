using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// A user's (or visitor's) properties: first and last name. The grid that opened it
    /// saves the user on the server.
    /// </summary>
    public class frmUser : frmBaseForm
    {
        private readonly TextBox txtFirstName = new TextBox { Name = "txtFirstName", Width = 200 };
        private readonly TextBox txtLastName = new TextBox { Name = "txtLastName", Width = 200 };

        public frmUser(BaseEntityInfo[][] baseEntityInfoss, BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
            : base(baseEntityInfoss, baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            Text = Strings.strUser;
            Name = "frmUser";
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            table.Controls.Add(new Label { Text = ColumnHeaderStrings.strFirstName, AutoSize = true });
            table.Controls.Add(txtFirstName);
            table.Controls.Add(new Label { Text = ColumnHeaderStrings.strLastName, AutoSize = true });
            table.Controls.Add(txtLastName);
            pnlMain.Controls.Add(table);
            if (Program.curOperator.Users != eOperatorAuthorized.ReadWrite && Program.curOperator.Visitors != eOperatorAuthorized.ReadWrite || Program.TimeKeeper)
            {
                btnOk.Enabled = false;
                btnNew.Enabled = false;
            }
        }

        /// <summary>
        /// The whole user of the row as the server holds it (a list of visitors holds them in
        /// short, a row added here lacks what the server gave it), or a new user in the first
        /// access group its grid offers and the department of the grid's node (a department's
        /// users), else the first department it offers (a visitor in the visitors' department).
        /// </summary>
        protected override BaseEntityInfo GetBaseEntityInfo()
        {
            if (isUpdateOperation)
            {
                BaseEntityInfo user = base.GetBaseEntityInfo();
                return user is Employee || user is EmployeeInfo ? frmServerRequest.Employees_GetEmployeeByNumber(user.ID, false) : user;
            }
            TreeNode node = frmMain.currentNode;
            BaseEntityInfo department = node != null && node.Parent != null && node.Parent == MainTree.departmentsUsersNode ? NodeEx.GetArray<BaseEntityInfo>(node.Parent)[node.Index] : frmGrid.baseEntityInfoss[1][0];
            return new EmployeeInfo { UserAccGrp = (AccGrpInfo)frmGrid.baseEntityInfoss[0][0], UserDepartment = (DepartmentInfo)department };
        }

        protected override void EntityToControls()
        {
            base.EntityToControls();
            var user = baseEntityInfo as BaseEmployeeInfo;
            if (user == null)
                return;
            txtFirstName.Text = user.tFirstName;
            txtLastName.Text = user.tLastName;
        }

        protected override void ControlsToEntity()
        {
            var user = baseEntityInfo as BaseEmployeeInfo;
            if (user != null)
            {
                user.tFirstName = txtFirstName.Text.Trim();
                user.tLastName = txtLastName.Text.Trim();
                // Described as the server describes a user.
                user.tDesc = String.Format("{0}, {1}", user.tLastName, user.tFirstName);
            }
            base.ControlsToEntity();
        }
    }
}
