/*
 * Keeps one subscription to MessageHandler.Instance.HlxWrongBlockReceived, created on first access
 * to Instance. With no Handler override, each event goes to the inherited EventWrapper.Handler
 * unchanged.
 */
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using System;

namespace Brarenix.Musketeer.Client
{
    public class HlxWrongBlockReceivedWrapper : EventWrapper
    {
        private static HlxWrongBlockReceivedWrapper inst;
        public static HlxWrongBlockReceivedWrapper Instance
        {
            get
            {
                if (inst == null)
                {
                    inst = new HlxWrongBlockReceivedWrapper();
                }
                return inst;
            }
        }
        private HlxWrongBlockReceivedWrapper()
            : base()
        {
            MessageHandler.Instance.HlxWrongBlockReceived += new EventHandler<HlxWrongNumberEventArgs>(Handler);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Unsubscribing with a new delegate still removes the original, since delegates over
            // the same target and method compare equal.
            MessageHandler.Instance.HlxWrongBlockReceived -= new EventHandler<HlxWrongNumberEventArgs>(Handler);
        }
    }
}
