/*
 * Wraps one NetworkConnectionStatusInfo for WPF binding and exposes read-only display values
 * derived from it: a multi-line description, the ping connection status and a ping status string.
 * The status is set once, through the private setter in the constructor, and each derived property
 * reads it on demand. A null status gives fallback values instead of throwing.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using Resources = Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Reporting.UI;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    public class NetworkConnectionStatusModel : ObservableBase
    {
        #region Fields

        private NetworkConnectionStatusInfo _connectionStatus = null;
      
        #endregion
        #region Constructors
        public NetworkConnectionStatusModel( NetworkConnectionStatusInfo status)
        {            
            // The field starts null, so a notification is raised here only when a non-null status
            // is passed.
            ConnectionStatus = status;
        }
        #endregion
        #region Properties

        public NetworkConnectionStatusInfo ConnectionStatus
        {
            get { return _connectionStatus; }
            private set
            {
                // The setter is private and called only from the constructor, so this check skips
                // notifying when the value is unchanged.
                if (_connectionStatus != value)
                {
                    _connectionStatus = value;
                    OnPropertyChanged("");
                }
            }
        }
        public string PingDescription
        {
            get{
                if (ConnectionStatus == null)
                    return string.Empty;
          // Builds six CRLF-separated "label: value" lines; e.g. Ping 0 yields "Ping: Name" with
          // no suffix, while Ping 12 yields "Ping: Name (12 ms)".
          return string.Format("{0}: {1} ({2})\r\n{3}: {4}{5}\r\n{6}: {7}\r\n{8}: {9}\r\n{10}: {11}\r\n{12}: {13}",
                     Resources.Strings.strAddress, ConnectionStatus.IP, ConnectionStatus.IsWAN ? "WAN" : "LAN",
                     "Ping", ConnectionStatus.PingStatus.AsUpperCamelCaseName(),
                     ConnectionStatus.Ping <1 ? "": string.Format(" ({0} ms)", ConnectionStatus.Ping),
                     "Connection Attempts", ConnectionStatus.ConnectionAttempts,
                     "Requests", ConnectionStatus.Requests,
                     "Responses", ConnectionStatus.Responses,
                     Resources.Strings.strUpdate, ConnectionStatus.UpdatedAt);
             }
        }
        public PingConnectionStatus PingConnectionStatus
        {
            get
            {
                // A missing status is reported as PING_ERROR rather than an unknown state.
                if (ConnectionStatus == null)
                    return PingConnectionStatus.PING_ERROR;
                return ConnectionStatus.PingConnectionStatus;
            }
        }
        public string PingStatus
        {
            get
            {
                if (ConnectionStatus == null)
                    return Resources.Strings.strUnknown;
                // Uses plain ToString of the value, not the AsUpperCamelCaseName form used in
                // PingDescription.
                return ConnectionStatus.PingStatus.ToString();
            }
        }
        #endregion Properties

    }
}
