namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// The kind of subscriber a client registers as on the server's callback side.
    /// </summary>
    public enum SubsciberListEnum
    {
        Visual
    }
}
