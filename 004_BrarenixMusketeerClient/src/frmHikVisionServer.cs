/*
 * Edits one HikVision DVR server entry: its description, address, port, login and channel count.
 * The shared entity-form base drives the cycle. FillCombos fills the channel list, and
 * EntityToControls and ControlsToEntity copy values between the entity and the controls. OkClick
 * allows saving only when the licence permits it, a new entry fits the server allowance, and
 * ValidData passes. The channel count can be chosen only for a new server.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public partial class frmHikVisionServer : frmBaseForm
    {
        public frmHikVisionServer(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag,
                                 bool isUpdateOperation)
            : base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            InitializeComponent();
            // Operators without read-write Networks access cannot save or create entries. For the
            // others, New also needs a free server slot reported by the server and the Hikvision
            // licence flag.
            if (Program.curOperator.Networks != eOperatorAuthorized.RW)
            {
                btnOk.Enabled = false;
                btnNew.Enabled = false;
            }
            else
                btnNew.Enabled = frmServerRequest.mProtocol_CanAddHikVisionServers() > 0 && Program._LicenseInfo.bHikvision;
        }

        protected override void FillCombos()
        {
            try
            {
                base.FillCombos();
                // Fills the channel-count list from the enum binding; any failure is only logged.
                MainGuiHelper.CompositeStringsToCombo(cmbChanels, MainHelper.BindToEnum("xmleHikVisionDVRChanels"), null);
            }
            catch (Exception error)
            {
                RILCommonDebug.ErrorLog(error);
            }
        }

        protected override void EntityToControls()
        {
            HikVisionServerInfo server = (HikVisionServerInfo)baseEntityInfo;
            txtDescription.Text = server.tDesc;
            ipaddrServer.Text = server.tIPAddress ?? "0.0.0.0";
            // A new server (no port yet) keeps the form's default port.
            if (server.iTCPPort > 0)
                nudPort.Value = server.iTCPPort;
            txtUserName.Text = server.tUsername;
            txtPassword.Text = server.tPassword;
            // The combo item is chosen by matching the stored enum's integer value to the index an
            // item carries, not to its position in the list.
            cmbChanels.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbChanels, (int)server.eDVRChanels);
            // An edited server keeps its channel count (SetNewEntity runs for a new one only).
            cmbChanels.Enabled = lblChanels.Enabled = !isUpdateOperation;
        }

        protected override void ControlsToEntity()
        {
            HikVisionServerInfo server = (HikVisionServerInfo)baseEntityInfo;
            // Only the description is trimmed; the user name and password are stored exactly as
            // typed.
            server.tDesc = txtDescription.Text.Trim();
            server.tIPAddress = ipaddrServer.Text;
            server.iTCPPort = (int)nudPort.Value;
            server.tUsername = txtUserName.Text;
            server.tPassword = txtPassword.Text;
            // When no item is selected, the entity keeps its previous channel count.
            if (cmbChanels.SelectedItem is CompositeObject)
                server.eDVRChanels = (eHikVisionDVRChanels)((CompositeObject)cmbChanels.SelectedItem).Index;
        }

        protected override void SetNewEntity()
        {
            try
            {
                base.SetNewEntity();
                // An ID of 0 marks an entity that is not yet stored. It gets a default description
                // built from the grid's next free ID, while a stored entity has its address
                // reloaded into the control.
                bool isNewEntity = (baseEntityInfo.ID == 0);
                if (isNewEntity)
                    baseEntityInfo.tDesc = "HikVision " + Resources.Strings.strServer + ' ' + frmGrid.FreeId;
                else
                    ipaddrServer.Text = ((HikVisionServerInfo)baseEntityInfo).tIPAddress;
                cmbChanels.Enabled = isNewEntity;
                lblChanels.Enabled = isNewEntity;
            }
            catch (Exception error)
            {
                RILCommonDebug.ErrorLog(error);
            }
        }
        protected override void OkClick()
        {
            // The checks run in order: licence, then the server allowance (for inserts only), then
            // field validation. Each failure shows a message, and nothing is saved.
            if (!Program._LicenseInfo.bHikvision)
            {
                MessageBox.Show(!Program._LicenseInfo.bEnabled ? Resources.Strings.strLicenseKeyNotInserted : Resources.Strings.strWrongHikVisionConfiguration);
            }
            else if (!isUpdateOperation && frmServerRequest.mProtocol_CanAddHikVisionServers() <= 0)
                MessageBox.Show(Resources.Strings.strLimitHikVisionDVRServers_was_exceeded);
            else if (ValidData())
                base.OkClick();
        }

        protected override void NewClick(EventArgs e)
        {
            base.NewClick(e);
            // Clears the connection fields; this override leaves the port value unchanged.
            ipaddrServer.Text = "0.0.0.0";
            txtPassword.Text = "";
            txtUserName.Text = "";
            cmbChanels.Enabled = true;
            lblChanels.Enabled = true;
            txtDescription.Text = "HikVision " + Resources.Strings.strServer + ' ' + frmGrid.FreeId;
        }
        private bool ValidData()
        {
            try
            {
                // The address and port are checked first, so a bad pair stops validation before
                // any entity field is changed.
                if (!HardwareHelper.TCPIP_OK(ipaddrServer, nudPort, true))
                {
                    MessageBox.Show(Resources.Strings.strWrongConfiguration);
                    return false;
                }
                ((HikVisionServerInfo)baseEntityInfo).tIPAddress = ipaddrServer.Text;

                // The entity is filled before the uniqueness check because that check is sent the
                // entity. So after a duplicate-address result, the entity already holds the form's
                // values.
                ControlsToEntity();

                if (!frmServerRequest.HikVisionServers_IsAddressUnique((HikVisionServerInfo)baseEntityInfo))
                {
                    MessageBox.Show(Resources.ErrorMessagesStrings.strThis_connection_is_already_used);
                    return false;
                }
                return true;
                
            }
            catch(Exception error)
            {
                // Any exception is logged and counts as invalid data, so OkClick does not save.
                RILCommonDebug.ErrorLog(error);
            }
            return false;
        }
    }
}
