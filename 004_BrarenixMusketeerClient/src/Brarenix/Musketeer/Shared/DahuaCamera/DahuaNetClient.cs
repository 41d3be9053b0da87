using System;
using Brarenix.Musketeer.Shared.RILShared;
using DahuaSdk;

namespace Brarenix.Musketeer.Shared.DahuaCamera
{
    /// <summary>
    /// The client's one connection to the Dahua camera SDK: started once when the client starts,
    /// ended when it closes. Camera windows open only while IsInit is true.
    /// </summary>
    public sealed class DahuaNetClient
    {
        private static readonly DahuaNetClient instance = new DahuaNetClient();
        private readonly object sync = new object();

        public static DahuaNetClient Instance
        {
            get { return instance; }
        }

        private DahuaNetClient()
        {
        }

        public bool IsInit { get; private set; }

        /// <summary>
        /// Starts the SDK; a second call while it runs does nothing.
        /// </summary>
        public void InitNetClient()
        {
            lock (sync)
            {
                if (IsInit)
                    return;
                IsInit = NetSdk.Init(OnDisconnect);
                RILCommonDebug.DBG("Dahua SDK init: " + IsInit);
            }
        }

        public void CleanupNetClient()
        {
            lock (sync)
            {
                if (!IsInit)
                    return;
                NetSdk.Cleanup();
                IsInit = false;
            }
        }

        private void OnDisconnect(IntPtr loginId, string ip, int port)
        {
            RILCommonDebug.DBG(String.Format("Dahua device {0}:{1} disconnected", ip, port));
        }
    }
}
