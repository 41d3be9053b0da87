using Brarenix.Musketeer.Client.Properties;
using Brarenix.Musketeer.Shared.ACEntities.Entities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// Interaction logic for FeedbackWpfControl.xaml
    /// </summary>
    public partial class FeedbackWpfControl : UserControl
    {
        /// <summary>
        /// Invokes the action to close the form hosting the conrol.
        /// </summary>
        public Action Close{ get; set; }
        /// <summary>
        /// Gets UI string Send
        /// </summary>
        public string Send
        {
            // The bindings in the XAML read these label properties from this control, because the
            // control is its own DataContext.
            get { return Strings.strSend; }
        }

        /// <summary>
        /// Gets UI string Company
        /// </summary>
        public string Company
        {
            get { return Strings.strCompany; }
        } 

        /// <summary>
        /// Gets UI string Email
        /// </summary>
        public string Email
        {
            get { return Strings.strEmail; }
        }

        /// <summary>
        /// Gets UI string Cancel
        /// </summary>
        public string Cancel
        {
            get { return Strings.strCancel; }
        }

        /// <summary>
        /// Gets UI string FullName
        /// </summary>
        public string FullName
        {
            get { return Strings.strName; }
        }

        /// <summary>
        /// Gets UI string Feedback
        /// </summary>
        public string Feedback
        {
            get { return Strings.strFeedback; }
        }

        /// <summary>
        /// Gets UI string PleaseFill
        /// </summary>
        public string PleaseFill
        {
            get { return Strings.strPleaseFillInYourRequestsOrComments; }
        }

        /// <summary>
        /// Gets UI string Contact Info
        /// </summary>
        public string ContactInfo
        {
            get { return Strings.strContactInfo; }
        }

        /// <summary>
        /// Gets UI string UpdateCustomer
        /// </summary>
        public string UpdateCustomer
        {
            get { return Strings.strUpdate; }
        }

        /// <summary>
        /// Gets UI string Edit
        /// </summary>
        public string Edit
        {
            get { return Strings.strEdit; }
        }

        /// <summary>
        /// Gets UI string Support Email
        /// </summary>
        public string Support
        {
            get
            {
                return Strings.strSupport + " " + Strings.strEmail;
            }
        }

        /// <summary>
        /// Gets UI string CustomerName
        /// </summary>
        public string CustomerName
        {
            get
            {
                return Strings.strSupport + " " + Strings.strName;
            }
        }

        /// <summary>
        /// Gets UI string CustomerEmail
        /// </summary>
        public string CustomerEmail
        {
            get { return Strings.strSupport + " " + Strings.strEmail; }
        }

        /// <summary>
        /// Gets or sets FeedbackModel properties
        /// </summary>
        public FeedbackModel FeedbackData { get; set; } = new FeedbackModel();

        /// <summary>
        /// Gets or sets CustomerModel
        /// </summary>
        public CustomerModel CustomerData { get; set; } = new CustomerModel();

        /// <summary>
        /// Default constructor for the Feedback wpf control
        /// This control allows the user to send a feedback email directly from client.
        ///In order to be able to send an email, the user has to fill the all feedback form.
        /// The constructor initialize the components 
        /// and the Datacontext is this object.
        /// </summary>
        public FeedbackWpfControl()
        {
            InitializeComponent();
            // The XAML binds both to this control's labels and to FeedbackData paths, so the
            // DataContext must be the control itself.
            this.DataContext = this;
        }

        /// <summary>
        /// This click event send from client the feedback to the LowerLevel and sent it to the server in order to send
        /// it to email
        /// </summary>
        /// <param name="sender">Object Which will be this control</param>
        /// <param name="e">Registration click event</param>
        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            // Sending relies on HasNoErrors having enabled the button; ToFeedbackInfo looks up the
            // selected region, which must be a key of the region dictionary.
            var fb = FeedbackData.ToFeedbackInfo();
            frmServerRequest.SendFeedback(fb);
            // Close is supplied by the hosting form and must be set before any button is clicked,
            // or this call throws.
            Close();
        }

    
        /// <summary>
        /// This click event closes from client windows this form
        /// </summary>
        /// <param name="sender">Object Which will be this control</param>
        /// <param name="e">close click event</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Click event intialize groupbox tio add new customer information and visualize it
        /// </summary>
        /// <param name="sender">Object Which will be this control</param>
        /// <param name="e">Eidt button event click</param>
        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // Editing hides the contact info and the Edit button so only the support contact panel
            // is shown.
            GroupBoxInfo.Visibility = System.Windows.Visibility.Collapsed;
            StackPanelCustomer.Visibility = System.Windows.Visibility.Visible;
            btnEdit.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Click event saves the support contact and closes the new continaer from groupbox
        /// </summary>
        /// <param name="sender">Object Which will be this control</param>
        /// <param name="e">Eidt button event click</param>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // The typed support name and email are saved to user settings and become an extra
            // entry in the region list.
            Settings.Default.SupportName = txtCustomerName.Text;
            Settings.Default.SupportEmail = txtCustomerEmail.Text;
            Settings.Default.Save();
            Settings.Default.Reload();
            // Regions is rebuilt on each read, so resetting the ItemsSource picks up the saved
            // contact and registers its email.
            comboSupport.ItemsSource = FeedbackData.Regions;
            // Index 1 is where Regions inserts the saved contact when both name and email are
            // non-blank; otherwise it is the first region.
            comboSupport.SelectedIndex = 1;
            DoVisibleGroupBox();
        }

        /// <summary>
        /// Shows the contact info group box again and hides the panel of edition
        /// </summary>
        private void DoVisibleGroupBox()
        {
            GroupBoxInfo.Visibility = System.Windows.Visibility.Visible;
            StackPanelCustomer.Visibility = System.Windows.Visibility.Collapsed;
            btnEdit.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Sthis click event closes the new continaer from groupbox
        /// </summary>
        /// <param name="sender">Object Which will be this control</param>
        /// <param name="e">Eidt button event click</param>
        private void btnUpdateCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling clears the typed values but keeps any contact saved earlier in settings.
            txtCustomerName.Text = string.Empty;
            txtCustomerEmail.Text = string.Empty;
            GroupBoxInfo.Visibility = Visibility.Visible;
            StackPanelCustomer.Visibility = Visibility.Collapsed;
            btnEdit.Visibility = Visibility.Visible;
        }
    }
    
}
