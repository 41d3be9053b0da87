namespace Brarenix.Musketeer.Client.PopUpForms
{
    /// <summary>
    /// The panel's property window. While TestMode is set it waits for the panel's reply to a
    /// test (PanelIOSettings); the test panel wrapper clears it and shows the reply.
    /// </summary>
    public class frmPanel : frmBaseForm
    {
        public bool TestMode { get; set; }

        public frmPanel()
        {
            Name = "frmPanel";
        }
    }
}
