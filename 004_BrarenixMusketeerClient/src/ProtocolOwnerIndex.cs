namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Keys of IProtocol.GetArrays: whose cached entity arrays the server hands back.
    /// </summary>
    public static class ProtocolOwnerIndex
    {
        /// <summary>The arrays the server and the clients send and receive.</summary>
        public const int SendRecievedbyServerClient = 0;
    }
}
