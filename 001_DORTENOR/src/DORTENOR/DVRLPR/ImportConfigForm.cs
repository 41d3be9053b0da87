/*
 * Lets the user pick which servers from a configuration file to import. Each COM server object is
 * copied into a DVRServerConfig with auto-connect on and wrapped, together with the server, in a
 * checklist item. OK moves the checked wrappers into Result and releases the servers of unchecked
 * ones; Cancel releases every server.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DORTENOR.DVRLPR
{
    public partial class ImportConfigForm : Form
    {
        public ImportConfigForm(object[] servers, string lxdFilePath)
        {
            InitializeComponent();
            // The file path is appended to the caption text that comes from resources.
            this.Text += lxdFilePath;
            foreach (DVRClientKitModule.ICkServer server in servers)
            {
                DVRServerConfig cfg = new DVRServerConfig()
                {
                    AutoConnect = true,
                    AutoReconnect = server.AutoReconnect,
                    Title = server.Host,
                    Host = server.Host,
                    UserName = server.UserName,
                    UserPassword = server.UserPassword
                };
                checkedListBox1.Items.Add(new DVRServerWrapper(cfg, server));
            }
            // A lone server is pre-checked, so OK imports it without a click.
            if (checkedListBox1.Items.Count == 1)
                checkedListBox1.SetItemChecked(0, true);
        }

        public List<DVRServerWrapper> Result = new List<DVRServerWrapper>();

        private void buttonOK_Click(object sender, EventArgs e)
        {
            foreach (DVRServerWrapper item in checkedListBox1.Items)
                if (checkedListBox1.CheckedItems.Contains(item))
                    Result.Add(item);
                else
                    item.ReleaseServer();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Result stays empty; the form closes with Cancel through the DialogResult set on this
            // button in the designer.
            foreach (DVRServerWrapper item in checkedListBox1.Items)
                item.ReleaseServer();
        }

    }
}
