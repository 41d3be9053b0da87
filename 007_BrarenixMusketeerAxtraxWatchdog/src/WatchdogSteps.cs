using System.Runtime.Serialization;

namespace Brarenix.Musketeer.AxtraxWatchdog
{
    /// <summary>
    /// Steps of bringing an earlier database up to date, as the monitor shows them (0..7, the
    /// range of its step bar). The monitor's own, so it stands before the shared import steps.
    /// </summary>
    [DataContract]
    public enum ImportOldDbStep
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Backup = 1,
        [EnumMember]
        Upgrade = 2,
        [EnumMember]
        Update = 3,
        [EnumMember]
        UpdateServerDBV = 4,
        [EnumMember]
        ConvServConf = 5,
        [EnumMember]
        ConvClientsConf = 6,
        [EnumMember]
        ConvOperators = 7
    }
}
