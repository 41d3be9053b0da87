namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// The support contact that the feedback form's edit panel saves (FeedbackWpfControl.CustomerData).
    /// The panel's text boxes are read and saved to the settings directly (btnUpdate_Click), and
    /// nothing reads a member of the model.
    /// </summary>
    public class CustomerModel
    {
    }
}
