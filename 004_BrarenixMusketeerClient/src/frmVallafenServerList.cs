using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The list of the ViTrax (Vallafen) servers the client is linked to (frmMain.VallafenServers)
    /// with whether each is connected; the entities wrapper fills it again when servers change.
    /// While open it stands in frmMain.ServerVallafenListForm.
    /// </summary>
    public class frmVallafenServerList : frmBase
    {
        private readonly ListView lvwServers = new ListView { Name = "lvwServers", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public frmVallafenServerList()
        {
            Name = "frmVallafenServerList";
            lvwServers.Columns.Add(Strings.strDescription, 200);
            lvwServers.Columns.Add(Strings.strStatus, 120);
            Controls.Add(lvwServers);
            // A server's own window: a new server from the button, a listed one by its row; the
            // selected one leaves the server by Delete. As in the other servers' grids, only
            // operators with the networks' right change them.
            bool canEdit = Program.curOperator.Networks == eOperatorAuthorized.RW;
            var btnAdd = new Button { Name = "btnAdd", Text = Strings.strAdd, Dock = DockStyle.Bottom, Enabled = canEdit };
            btnAdd.Click += delegate { EditServer(new VallaFenServerInfo()); };
            var btnDelete = new Button { Name = "btnDelete", Text = Strings.strDelete, Dock = DockStyle.Bottom, Enabled = canEdit };
            btnDelete.Click += delegate
            {
                if (lvwServers.SelectedItems.Count == 1 && MessageBox.Show(this, Strings.strDelete + "?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    frmServerRequest.VallaFenServers_DeleteVallafenServer(((VallaFenServerInfo)lvwServers.SelectedItems[0].Tag).ID);
            };
            lvwServers.DoubleClick += delegate
            {
                if (canEdit && lvwServers.SelectedItems.Count == 1)
                    EditServer((VallaFenServerInfo)lvwServers.SelectedItems[0].Tag);
            };
            Controls.Add(btnAdd);
            Controls.Add(btnDelete);
        }

        private void EditServer(VallaFenServerInfo server)
        {
            VallaFenServerInfo[] servers;
            lock (Program.frmMainObj.VallafenServers)
            {
                servers = Program.frmMainObj.VallafenServers.Values.Where(s => s != null && s.Info != null).Select(s => s.Info).ToArray();
            }
            using (var frm = new frmVallaFenServer(server, servers))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                    PopulateServerList();
            }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            Program.frmMainObj.ServerVallafenListForm = this;
            PopulateServerList();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (Program.frmMainObj.ServerVallafenListForm == this)
                Program.frmMainObj.ServerVallafenListForm = null;
            base.OnFormClosed(e);
        }

        public void PopulateServerList()
        {
            lvwServers.BeginUpdate();
            lvwServers.Items.Clear();
            lock (Program.frmMainObj.VallafenServers)
            {
                foreach (var server in Program.frmMainObj.VallafenServers.Values.Where(s => s != null && s.Info != null))
                {
                    var item = new ListViewItem(server.Info.tDesc) { Tag = server.Info };
                    item.SubItems.Add(server.Connected ? Strings.strConnected : Strings.strNotResponding);
                    lvwServers.Items.Add(item);
                }
            }
            lvwServers.EndUpdate();
        }
    }
}
