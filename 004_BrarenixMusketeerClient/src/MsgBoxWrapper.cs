/*
 * Shows a message fixed at construction in a message box, marshalled to the main form's thread,
 * with failures logged.
 */
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
	public abstract class MsgBoxWrapper : EventWrapper
	{
		private readonly string strMsg;

		protected MsgBoxWrapper(string strMsg)
		{
			this.strMsg = strMsg;
		}


		protected void ShowMessage()
		{
			try
			{
				// Invoke re-enters this method on the UI thread, where MessageBox.Show runs.
				if (Program.frmMainObj.InvokeRequired)
					Program.frmMainObj.Invoke(new VoidDelegate(ShowMessage));
				else
					MessageBox.Show(strMsg);
			}
			catch (System.Exception er)
			{
				RILCommonDebug.ErrorLog(er);
			}
		}
	}
}
