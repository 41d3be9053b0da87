/*
 * Adds a row to the event list for each snapshot message that arrives while the wrapper is Active.
 * The single instance subscribes to MessageHandler's SnapshotReceived when it is first created
 * through Instance, and unsubscribes in Dispose. The row is built from the message's Event, and a
 * failed cast or AddRow error is logged rather than thrown.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.VallafenLib;
using System;

namespace Brarenix.Musketeer.Client
{
    public class SnapshotWrapper : AddRowWrapper
    {
        private static SnapshotWrapper inst;
        public static SnapshotWrapper Instance { get { return inst ?? (inst = new SnapshotWrapper()); } }

        private SnapshotWrapper()
        {
            MessageHandler.Instance.SnapshotReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.SnapshotReceived -= Handler;
        }

        #region Methods
        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (!Active)
                return;
            
            try
            {
                SnapshotReceivedEventArgs e_ = (SnapshotReceivedEventArgs)e;

                AddRow(e_.Event);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        #endregion
    }
}
