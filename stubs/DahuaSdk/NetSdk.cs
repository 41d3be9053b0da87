// Stand-in for the Dahua camera network SDK: it starts and ends like the SDK does and keeps the
// disconnect callback it is given. It holds no device protocol, so a login reaches no recorder
// and fails (a zero handle), and the calls that need a login fail without one.
using System;

namespace DahuaSdk
{
    /// <summary>
    /// Called by the SDK when a logged-in device drops: the login handle, the device's address
    /// and port.
    /// </summary>
    public delegate void DisconnectCallback(IntPtr loginId, string ip, int port);

    public static class NetSdk
    {
        private static readonly object sync = new object();
        private static DisconnectCallback onDisconnect;

        public static bool IsStarted { get; private set; }

        /// <summary>
        /// Starts the SDK; false when it is already started.
        /// </summary>
        public static bool Init(DisconnectCallback disconnect)
        {
            lock (sync)
            {
                if (IsStarted)
                    return false;
                onDisconnect = disconnect;
                IsStarted = true;
                return true;
            }
        }

        public static void Cleanup()
        {
            lock (sync)
            {
                onDisconnect = null;
                IsStarted = false;
            }
        }
    
        /// <summary>
        /// Logs in to the recorder at ip:port; the login handle, or zero when no recorder
        /// answers there (always, in this stand-in).
        /// </summary>
        public static IntPtr Login(string ip, int port, string user, string password)
        {
            return IntPtr.Zero;
        }

        public static bool Logout(IntPtr loginId)
        {
            return loginId != IntPtr.Zero;
        }

        /// <summary>
        /// Starts the live picture of a channel in the window hWnd; the play handle, or zero.
        /// </summary>
        public static IntPtr RealPlay(IntPtr loginId, int channel, IntPtr hWnd)
        {
            return IntPtr.Zero;
        }

        public static bool StopRealPlay(IntPtr playId)
        {
            return playId != IntPtr.Zero;
        }

        /// <summary>
        /// Plays a channel's recording between two times in the window hWnd; the play handle, or
        /// zero.
        /// </summary>
        public static IntPtr PlayBackByTime(IntPtr loginId, int channel, DateTime start, DateTime end, IntPtr hWnd)
        {
            return IntPtr.Zero;
        }

        public static bool StopPlayBack(IntPtr playId)
        {
            return playId != IntPtr.Zero;
        }

        public static bool SetDeviceTime(IntPtr loginId, DateTime time)
        {
            return loginId != IntPtr.Zero;
        }
    }
}
