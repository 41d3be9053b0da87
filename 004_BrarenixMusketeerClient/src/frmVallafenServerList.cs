using System.Linq;
using System.Windows.Forms;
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
