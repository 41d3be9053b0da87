/*
 * Keeps a subscription to the HLX erase-ended event without overriding Handler, so the
 * notification is processed only by the inherited EventWrapper.Handler. The constructor subscribes
 * and Dispose unsubscribes.
 */
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class HlxEraseEndedReceivedWrapper : EventWrapper
    {
        #region Singleton implementation
        private static HlxEraseEndedReceivedWrapper inst;
        public static HlxEraseEndedReceivedWrapper Instance { get { return inst ?? (inst = new HlxEraseEndedReceivedWrapper()); } }
        #endregion

        private HlxEraseEndedReceivedWrapper()
        {
            MessageHandler.Instance.HlxEraseEndedReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxEraseEndedReceived -= Handler;
        }
    }
}
