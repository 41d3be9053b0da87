namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The manual operation window of a panel's components (opened from the outputs grids). What
    /// the manual answer wrapper reads: in TestMode it reports the device's answer to the window
    /// (OperationResult 1 = success, 2 = failure).
    /// </summary>
    public class frmPanelCompManual : frmBase
    {
        public bool TestMode { get; set; }

        public int OperationResult { get; set; }
    }
}
