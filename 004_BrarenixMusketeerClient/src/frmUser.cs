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
        private readonly TextBox txtFirstName = new TextBox { Width = 200 };
        private readonly TextBox txtLastName = new TextBox { Width = 200 };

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
            }
            base.ControlsToEntity();
        }
    }
}
