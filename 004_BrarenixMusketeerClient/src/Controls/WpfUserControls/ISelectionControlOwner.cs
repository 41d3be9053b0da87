/*
 * Lets a control hand a clicked item back to the object that owns it.
 */
namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    public interface ISelectionControlOwner
    {
        void HandleItemSelectionClick(object RelevantItem);
    }
}
