namespace Brarenix.Musketeer.Shared.HikVisionLib
{
    /// <summary>
    /// Which stream of a channel a live view shows.
    /// </summary>
    public enum eLiveViewType
    {
        Main = 0,
        Sub = 1
    }
}
