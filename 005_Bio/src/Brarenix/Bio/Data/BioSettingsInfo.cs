using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// Biometric settings of the server; ServerIPAddress is the address terminals report to.
    /// </summary>
    [Serializable]
    public class BioSettingsInfo
    {
        public String ServerIPAddress { get; set; }
    }
}
