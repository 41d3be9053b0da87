namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// Base of the managers that hand server changes to an open WPF grid: whether that grid
    /// exists now (changes are dropped while it does not).
    /// </summary>
    public abstract class BaseDataManager
    {
        protected bool _gridExist;
    }
}
