/*
 * Adds each terminal snapshot event raised by MessageHandler as a row through the AddRowWrapper
 * base, but only while the wrapper is Active.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
	///<Summary>
	/// Handle terminal snapshot events
	///</Summary>
	public class TerminalSnapshotWrapper : AddRowWrapper
	{
		#region Singleton
		static TerminalSnapshotWrapper inst = null;
		public static TerminalSnapshotWrapper Instance
		{
			get
			{
				// Created lazily and without locking on first access. The constructor subscribes
				// to MessageHandler, so first access starts the handling.
				return inst ?? (inst = new TerminalSnapshotWrapper());
			}
		}
		#endregion

		#region Ctor, Dtor

		private TerminalSnapshotWrapper()
		{
			MessageHandler.Instance.TerminalSnapshot += Handler;
		}

		public override void Dispose()
		{
			base.Dispose();
			MessageHandler.Instance.TerminalSnapshot -= Handler;
		}
		#endregion

		#region Event Handler
		public override void Handler(object sndr, EventArgs e)
		{
			base.Handler(sndr, e);

			// A failed cast or an AddRow exception is logged and the event is dropped.
			if( Active )
			{
				try
				{
					TerminalSnapshotEventArgs terminalSnapshotEventArgs_lcl = (TerminalSnapshotEventArgs) e;
					AddRow(terminalSnapshotEventArgs_lcl.Event);
				}

				catch(Exception ex)
				{
					RILCommonDebug.ErrorLog(ex);
					return;
				}
			}
		}
		#endregion
	}
}
