namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The grid of one HLX panel (under the HLX panels node); from it, a panel that answers as
    /// another type sends the tree back a level (the wrong type wrapper).
    /// </summary>
    public class frmHLXGrid : frmBaseGrid
    {
    }
}
