// Stand-in for the HikVision recorder network SDK. It starts once per process; it holds no
// device protocol, so a login reaches no recorder and fails (user id -1), and the calls that
// need a login fail without one.
using System;

namespace HikVisionSdk
{
    public static class NetSdk
    {
        private static readonly object sync = new object();
        private static bool started;

        /// <summary>
        /// Starts the SDK; true when it runs (also when it already ran).
        /// </summary>
        public static bool Init()
        {
            lock (sync)
            {
                started = true;
                return true;
            }
        }

        /// <summary>
        /// Logs in to the recorder at ip:port; the user id, or -1 when no recorder answers there
        /// (always, in this stand-in).
        /// </summary>
        public static int Login(string ip, int port, string user, string password)
        {
            return -1;
        }

        public static bool Logout(int userId)
        {
            return userId >= 0;
        }

        /// <summary>
        /// Starts a channel's live picture (main or sub stream) in the window hWnd; the play
        /// handle, or -1.
        /// </summary>
        public static int RealPlay(int userId, int channel, bool subStream, IntPtr hWnd)
        {
            return -1;
        }

        public static bool StopRealPlay(int playHandle)
        {
            return playHandle >= 0;
        }

        /// <summary>
        /// Plays a channel's recording between two times in the window hWnd; the play handle,
        /// or -1.
        /// </summary>
        public static int PlayBackByTime(int userId, int channel, DateTime start, DateTime end, IntPtr hWnd)
        {
            return -1;
        }

        public static bool StopPlayBack(int playHandle)
        {
            return playHandle >= 0;
        }

        public static bool SetDeviceTime(int userId, DateTime time)
        {
            return userId >= 0;
        }

        /// <summary>
        /// The recorder's clock, or false when it is not reached.
        /// </summary>
        public static bool GetDeviceTime(int userId, out DateTime time)
        {
            time = default(DateTime);
            return userId >= 0;
        }
        /// <summary>
        /// Saves a channel's current picture as a JPEG file; false when the recorder is not
        /// reached (always, in this stand-in).
        /// </summary>
        public static bool CaptureJPEGPicture(int userId, int channel, string fileName)
        {
            return false;
        }
    }
}
