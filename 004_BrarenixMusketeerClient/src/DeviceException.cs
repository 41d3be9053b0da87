using System;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// A device (camera, reader) that failed to do what the client asked; logged with its text.
    /// </summary>
    public class DeviceException : Exception
    {
        public DeviceException(string message)
            : base(message)
        {
        }
    }
}
