namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The grid of a panel's doors, readers, inputs and outputs (columns wStatus and details); the
    /// status wrappers update its rows while it is the main view (frmMain.frm).
    /// </summary>
    public class frmPanelGrid : frmBaseGrid
    {
    }
}
