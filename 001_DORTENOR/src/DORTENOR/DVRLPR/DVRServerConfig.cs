/*
 * Holds the connection, reconnection and external event settings of one DVR server, along with its
 * camera list and trigger row formats, in a form XmlSerializer can read and write. GetTitle
 * supplies a display name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DORTENOR.DVRLPR
{
    [Serializable]
    public class DVRServerConfig
    {
        public String Title;
        public String Host;
        public String Port;
        public String UserName;
        public String UserPassword;
        /// <summary>
        /// Excluded from XML, so unlike UserPassword this value is never saved to or loaded from
        /// the stored settings.
        /// </summary>
        [XmlIgnore]
        public String Password;

        public String Uuid;

        public bool AutoConnect;
        public bool AutoReconnect;

        // Server-wide external event notification settings
        // Use this server for external event reporting
        public bool EnableExternalEventNotifications;

        public bool UseCustomExternalEventSourceGuid;
        public String ExternalEventSourceGuid;
        public String ExternalEventSourceTitle;

        // Keep per-server formats
        public SerializableDictionary<int, UInt32> TriggerRowFormatMap = new SerializableDictionary<int, uint>();

        // Camera configurations
        public List<DVRCameraConfig> CameraConfigList = new List<DVRCameraConfig>();

        public DVRServerConfig()
        {
            // XmlSerializer runs this constructor before it assigns fields, so this default stays
            // only when the stored data has no title element.
            ExternalEventSourceTitle = "VallaFen License Plate Recognition";
        }

        public string GetTitle()
        {
            // Falls back to the host in brackets when Title is null or empty; for example, host
            // 'dvr1' gives '[dvr1]'.
            return String.IsNullOrEmpty(Title) ? "[" + Host + "]" : Title;
        }
    }
}
