namespace Brarenix.Musketeer.Shared.HikVisionLib
{
    /// <summary>
    /// The state of a HikVisionCameraObject; its values are those of the xmleHikVisionCameraStatus
    /// list that shows it.
    /// </summary>
    public enum eHikVisionCameraStatus
    {
        Disconnected = 0,
        Connected = 1,
        LiveView = 2,
        Recording = 3
    }
}
