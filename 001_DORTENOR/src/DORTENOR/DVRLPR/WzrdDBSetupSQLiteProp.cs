/*
 * A wizard page that picks the folder for the SQLite database file and writes it into the parent
 * WzrdDBSetup's connection string. When the page is shown, the box holds the folder of the current
 * data source, or the working directory if there is none. On Next the page builds the file path
 * and asks DBAdapter to check the database. The string is stored only if that check passes, and
 * the quota page comes next.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using RALBETO.Windows.Forms;
using LocalHelpers;

namespace DORTENOR.DVRLPR {
	public partial class WzrdDBSetupSQLiteProp: WizardPage {
		public WzrdDBSetupSQLiteProp() {
			InitializeComponent();
		}

		protected internal override bool OnSetActive() {
			if(!base.OnSetActive()) return false;

			var connB = new SQLiteConnectionStringBuilder(((WzrdDBSetup)Wizard).DbConnectionString);
			var dataSource = connB.DataSource;
			if(!string.IsNullOrEmpty(dataSource)) textBox_Folder.Text = Path.GetDirectoryName(dataSource);
			if(string.IsNullOrEmpty(textBox_Folder.Text)) textBox_Folder.Text = Environment.CurrentDirectory;

			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next);
			return true;
		}
		protected internal override bool OnKillActive(bool next) {
			if(!base.OnKillActive(next)) return false;

			if(next) {
				var connB = new SQLiteConnectionStringBuilder(((WzrdDBSetup)Wizard).DbConnectionString);
				// The working directory is stored as the bare file name rather than as a full
				// path.
				if(textBox_Folder.Text == Environment.CurrentDirectory)
					connB.DataSource = "DVRLPR.db";
				else
					connB.DataSource = Path.Combine(textBox_Folder.Text, "DVRLPR.db");

				// Returning false when the check fails keeps the wizard on this page and leaves
				// the connection string unchanged.
				if(!Static<DBAdapter>.Value.CheckDatabase(((WzrdDBSetup)Wizard).DBProvider, connB.ConnectionString)) return false;
				((WzrdDBSetup)Wizard).DbConnectionString = connB.ConnectionString;
			}
			return true;
		}

		private void btnBrowse_Click(object sender, EventArgs e) {
			folderBrowserDialog1.SelectedPath = textBox_Folder.Text;
			if(folderBrowserDialog1.ShowDialog(this) == DialogResult.OK) textBox_Folder.Text = folderBrowserDialog1.SelectedPath;
		}

		protected internal override string OnWizardNext() {
			return ((WzrdDBSetup)Wizard).QuotaPage.Name;
		}
	}
}
