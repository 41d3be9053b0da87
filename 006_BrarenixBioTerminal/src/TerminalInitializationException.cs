using System;

namespace Brarenix.Bio.Terminal
{
    /// <summary>
    /// A terminal could not be initialized within its retries.
    /// </summary>
    public class TerminalInitializationException : Exception
    {
        public TerminalInitializationException(String message) : base(message)
        {
        }
    }
}
