/*
 * Lists the enabled modem networks in a grid with each one's status, and lets the user connect or
 * disconnect the selected one. The constructor fills the grid once from the server. While the form
 * is open, a modem command status wrapper is registered with the event manager. The public
 * SetNetworkStatus and SetModemStatus update a row's status cell, finding the row by network ID.
 * Each row's Tag holds a NetworkInfo, which grdNetwork_CellClick reads to enable Ok and OkClick
 * reads to choose between connect and disconnect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using System.Collections;
using System.Linq;
using Brarenix.Musketeer.Shared.SharedResources;

namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmModemStatus : frmBaseForm
    {
        #region Fields

        /// <summary>
        /// Modem networks fetched in InitializeForm; each grid row's Tag points at one of these
        /// elements until SetNetworkStatus replaces that Tag.
        /// </summary>
        NetworkInfo[] _networkInfo;

        #endregion


        #region Ctor

        public frmModemStatus()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it fills grdNetwork and sets btnOk, which
            // must already exist.
            InitializeForm();
        }

        #endregion


        #region Methods

        private void InitializeForm()
        {
            try
            {
                // OfType keeps only NetworkInfo elements, so the loop can read NetworkInfo fields
                // without casting.
                _networkInfo = frmServerRequest.Networks_GetNetworksByTypeEnabled(eNetworkType.MODEM).OfType<NetworkInfo>().ToArray();

                XmlEnumerator NetworkStatusXml = new XmlEnumerator("xmleNetworkStatus");
                for (int curNetwork = 0; curNetwork < _networkInfo.Length; curNetwork++)
                {
                    // Entries with bEnabled false get no row, so grid row indexes need not match
                    // array indexes; rows are later found by ID, not by position.
                    if (_networkInfo[curNetwork].bEnabled == false) continue;

                    // Rows.Add returns the new row's index, and cells are addressed by column
                    // Name.
                    int row = grdNetwork.Rows.Add();
                    grdNetwork.Rows[row].Cells[colNetwork.Name].Value = _networkInfo[curNetwork].tDesc;
                    grdNetwork.Rows[row].Cells[colPhoneNumber.Name].Value = _networkInfo[curNetwork].tNumPCModem;
                    grdNetwork.Rows[row].Cells[colStatus.Name].Value = NetworkStatusXml.ValueByEnum(_networkInfo[curNetwork].wStatus);
                    grdNetwork.Rows[row].Tag = _networkInfo[curNetwork];
                }
                // Selecting the first row gives SelectedRows[0] a row for the click and Ok
                // handlers; with no rows, Ok is disabled because there is nothing to act on.
                if (grdNetwork.Rows.Count > 0)
                    grdNetwork.Rows[0].Selected = true;
                else
                    btnOk.Enabled = false;

            }
            catch (Exception ex)
            {
                // A failure is logged, and the grid keeps whatever rows were added before it.
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        protected override void OnLoad(EventArgs args)
        {
            base.OnLoad(args);
            // The wrapper is added on load and removed on close, so it is registered only while
            // the form is shown.
            EventManager.Instance.AddWrapper(ModemCommandStatusWrapper.Instance);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Removal is by name, so this string must name the same wrapper that OnLoad adds.
            EventManager.Instance.RemoveWrapper("ModemCommandStatusWrapper");
        }


        /// <summary>
        /// Updates the first row whose Tag ID equals net.ID with the status text from
        /// xmleNetworkStatus. For example, a net with ID 7 changes only the row tagged with ID 7.
        /// If no row matches, nothing changes.
        /// </summary>
        public void SetNetworkStatus(BaseNetworkInfo net)
        {

            XmlEnumerator NetworkStatusXml = new XmlEnumerator("xmleNetworkStatus");
            for (int curNetwork = 0; curNetwork < grdNetwork.Rows.Count; curNetwork++)
                if (((NetworkInfo)grdNetwork.Rows[curNetwork].Tag).ID == net.ID)
                {
                    grdNetwork.Rows[curNetwork].Cells[colStatus.Name].Value = NetworkStatusXml.ValueByEnum(net.wStatus);
                    // The row's Tag (or, for a base info, the Tag's wStatus) is replaced so that
                    // grdNetwork_CellClick and OkClick read the new wStatus. The cast in the loop
                    // above reads this Tag on later calls.
                    if (net is NetworkInfo)
                        grdNetwork.Rows[curNetwork].Tag = net;
                    else
                        ((NetworkInfo)grdNetwork.Rows[curNetwork].Tag).wStatus = net.wStatus;
                    return;
                }
        }

        /// <summary>
        /// Maps a modem status to a localized message and shows it in the matching row. For
        /// example, MODEM_CONNECTION_FAILED gives strConnection, a space, then strFailed. Statuses
        /// not listed return before the grid is touched.
        /// </summary>
        public void SetModemStatus(int netid, eModemStatus status)
        {
            string strStatus;

            switch (status)
            {
                case eModemStatus.MODEM_CONNECTION_FAILED:
                    strStatus = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strConnection + " " + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strFailed;
                    break;
                case eModemStatus.MODEM_DISCONNECTION_FAILED:
                    strStatus = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDisconnectionFailed;
                    break;
                case eModemStatus.MODEM_END_CONNECTION:
                    strStatus = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strEndConnect;
                    break;
                case eModemStatus.MODEM_END_DISCONNECTION:
                    strStatus = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strEndDisconnect;
                    break;
                case eModemStatus.MODEM_END_INIT:
                    strStatus = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strEndInitialize;
                    break;
                case eModemStatus.MODEM_INIT_FAILED:
                    strStatus = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strInitializationFailed;
                    break;
                case eModemStatus.MODEM_START_CONNECTION:
                    strStatus = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strStartConnect;;
                    break;
                case eModemStatus.MODEM_START_DISCONNECTION:
                    strStatus = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strStartDisconnect;
                    break;
                case eModemStatus.MODEM_START_INIT:
                    strStatus = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strStartInitialize;
                    break;
                default:
                    return;
            }
            // Only the cell text changes; the Tag keeps its old wStatus, so this message alters
            // neither Ok's enabled state nor OkClick's choice.
            for (int curNetwork = 0; curNetwork < grdNetwork.Rows.Count; curNetwork++)
                if (((NetworkInfo)grdNetwork.Rows[curNetwork].Tag).ID == netid)
                {
                    grdNetwork.Rows[curNetwork].Cells[colStatus.Name].Value = strStatus;
                    return;
                }
        }


        private void grdNetwork_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Reads the selected row rather than e.RowIndex; with full-row, single selection,
                // at most one row is selected.
                NetworkInfo info = (NetworkInfo)grdNetwork.SelectedRows[0].Tag;

                // Ok is enabled exactly for the statuses that OkClick acts on; any other status
                // disables it.
                switch ((eNetworkStatus)info.wStatus)
                {
                    case eNetworkStatus.NETWORK_INITIALIZED:
                    case eNetworkStatus.NETWORK_CONNECTED:
                    case eNetworkStatus.NETWORK_DISCONNECTION_FAILED:
                    case eNetworkStatus.NETWORK_ERROR:
                    case eNetworkStatus.NETWORK_CONNECTION_FAILED:
                        btnOk.Enabled = true;
                        break;
                    default:
                        btnOk.Enabled = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        /// <summary>
        /// The Tag's status picks the command. Initialized or connection failed sends a connect.
        /// Connected, disconnection failed or error sends a disconnect. Any other status sends
        /// nothing.
        /// </summary>
        protected override void OkClick()
        {
            try
            {
                NetworkInfo info = (NetworkInfo)grdNetwork.SelectedRows[0].Tag;

                switch ((eNetworkStatus)info.wStatus)
                {
                    case eNetworkStatus.NETWORK_INITIALIZED:
                    case eNetworkStatus.NETWORK_CONNECTION_FAILED:
                        // The command is written into the row's own NetworkInfo before that object
                        // is passed to the server request.
                        info.eModemCommand = eNetworkModemCommand.MODEM_CONNECT;
                        frmServerRequest.Networks_ModemConnecting(info);
                        break;
                    case eNetworkStatus.NETWORK_CONNECTED:
                    case eNetworkStatus.NETWORK_DISCONNECTION_FAILED:
                    case eNetworkStatus.NETWORK_ERROR:
                        info.eModemCommand = eNetworkModemCommand.MODEM_DISCONNECT;
                        frmServerRequest.Networks_ModemDisconnecting(info);
                        break;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        #endregion
    }
}
