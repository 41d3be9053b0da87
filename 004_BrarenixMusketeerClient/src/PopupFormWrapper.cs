/*
 * Holds one popup form. PopupForm sets its parameter and starts a thread that marshals ShowDialog
 * to the main form, and Localize relocalizes the current popup.
 */
using System;
using System.Threading;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
	public abstract class PopupFormWrapper : EventWrapper
	{
		#region Fields

		protected frmPopup frmPopupObj;

		#endregion

		#region Protected Methods

		/// <summary>
		/// frmPopupObj must be assigned first; a null form throws here, and that is logged.
		/// </summary>
		protected virtual void PopupForm(Object parameter)
		{
			try
			{
				frmPopupObj.parameter = parameter;
				var thread = new Thread(this.ShowDialog);
				thread.Start();
			}
			catch (System.Exception er)
			{
				RILCommonDebug.ErrorLog(er);
			}
		}

		#endregion

		#region Localize method

		public override void Localize()
		{
			base.Localize();

			if (frmPopupObj != null)
			{
				frmPopupObj.LocalizeForm();
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Invoke is synchronous, so the worker thread started by PopupForm waits until the modal
		/// dialog closes on the UI thread.
		/// </summary>
		protected void ShowDialog()
		{
			try
			{
				if (Program.frmMainObj.InvokeRequired)
					Program.frmMainObj.Invoke(new VoidDelegate(ShowDialog));
				else
					frmPopupObj.ShowDialog();
			}
			catch (System.Exception er)
			{
				RILCommonDebug.ErrorLog(er);
			}
		}

		#endregion
	}
}
