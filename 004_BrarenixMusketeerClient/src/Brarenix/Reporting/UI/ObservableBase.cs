namespace Brarenix.Reporting.UI
{
    /// <summary>
    /// Base of the reporting views' models whose property changes are announced: the bio part's
    /// ObservableBase under the name the client's models use.
    /// </summary>
    public abstract class ObservableBase : Brarenix.Bio.Core.ObservableBase
    {
    }
}
