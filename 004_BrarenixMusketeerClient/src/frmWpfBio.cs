/*
 * Form hosting the bio WPF view; SetDocking hands it to the main form.
 */
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
	public partial class frmWpfBio : Form
	{
		public frmWpfBio()
		{
			InitializeComponent();
		}

		public void SetDocking()
		{
			Program.frmMainObj.SetDocking(bioWinFormsHost);
		}
	}
}
