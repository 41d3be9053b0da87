using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// SMTP account the server monitor tests and stores as the "SmtpSettings" user setting.
    /// </summary>
    [DataContract, Serializable]
    public sealed class EmailSettingsInfo
    {
        [DataMember]
        public string SmtpHost { get; set; }
        [DataMember]
        public int SmtpPort { get; set; }
        /// <summary>1 when the connection uses SSL, 0 when not.</summary>
        [DataMember]
        public int SmtpIsSSL { get; set; }
        [DataMember]
        public string SmtpUserName { get; set; }
        [DataMember]
        public string SmtpPassword { get; set; }

        /// <summary>
        /// Host, port, user name and password are all given.
        /// </summary>
        public bool IsConfigurationValid
        {
            get
            {
                return !String.IsNullOrWhiteSpace(SmtpHost) && SmtpPort > 0 &&
                       !String.IsNullOrWhiteSpace(SmtpUserName) && !String.IsNullOrEmpty(SmtpPassword);
            }
        }
    }
}
