using System;

namespace Brarenix.Musketeer.Shared.CommonHelpers
{
    /// <summary>
    /// The bytes one read of a port returned.
    /// </summary>
    public class DataReadEventArgs : EventArgs
    {
        public DataReadEventArgs(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }
    }
}
