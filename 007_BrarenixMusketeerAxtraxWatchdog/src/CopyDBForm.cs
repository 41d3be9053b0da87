/*
 * Dialog that asks for a new database name next to the current one; OK closes it only when the
 * trimmed name is non-empty, matches PATTERN and differs from the current name ignoring case, and
 * the caller then reads NewName.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.AxtraxWatchdog
{
	public partial class CopyDBForm : Form
	{
		/// <summary>
		/// A letter or underscore first, then letters, digits or underscores: "db_2" passes, "2db"
		/// and "my-db" fail.
		/// </summary>
		const string PATTERN = @"^[a-zA-Z_][a-zA-Z0-9_]*$";

		public CopyDBForm(string curname)
		{
			InitializeComponent();
			lblCurName.Text = curname;
		}

		public string NewName { get { return txtNewName.Text; } }

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The trimmed text is written back, so NewName returns it trimmed.
			txtNewName.Text = txtNewName.Text.Trim();

			if (txtNewName.Text.Length == 0)
				MessageBox.Show(Strings.strNameNotEmpty, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else
			{
				Regex r = new Regex(PATTERN);
				if (!r.IsMatch(txtNewName.Text))
					MessageBox.Show(Strings.strInvalidName, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else if (txtNewName.Text.Equals(lblCurName.Text, StringComparison.CurrentCultureIgnoreCase))
					MessageBox.Show(Strings.strNameCantbeEqual, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
		}
	}
}
