/*
 * Keeps one subscription to MessageHandler.Instance.HlxWrongDateReceived, created on first access
 * to Instance. Events reach the inherited EventWrapper.Handler unchanged because no override
 * exists here.
 */
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using System;

namespace Brarenix.Musketeer.Client
{
    public class HlxWrongDateReceivedWrapper : EventWrapper
    {
        private static HlxWrongDateReceivedWrapper inst;
        public static HlxWrongDateReceivedWrapper Instance
        {
            get
            {
                if (inst == null)
                {
                    inst = new HlxWrongDateReceivedWrapper();
                }
                return inst;
            }
        }
        private HlxWrongDateReceivedWrapper()
            : base()
        {
            MessageHandler.Instance.HlxWrongDateReceived += new EventHandler<HLXDeviceEventArgs>(Handler);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Removing a newly built delegate works because it equals the one added in the
            // constructor.
            MessageHandler.Instance.HlxWrongDateReceived -= new EventHandler<HLXDeviceEventArgs>(Handler);
        }
    }
}
