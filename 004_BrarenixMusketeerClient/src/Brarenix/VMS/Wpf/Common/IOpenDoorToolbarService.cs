namespace Brarenix.VMS.Wpf.Common
{
    /// <summary>
    /// A toolbar of a hosted WPF screen (guard screen, reports) whose door button the host serves.
    /// </summary>
    public interface IOpenDoorToolbarService
    {
        void OpenDoor();
    }
}
