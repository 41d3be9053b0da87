using System.Runtime.Serialization;

namespace Brarenix.Musketeer.AxtraxWatchdog
{
    /// <summary>
    /// Steps of bringing an earlier database up to date, as the monitor shows them (0..7, the
    /// range of its step bar). Declared in the monitor's namespace, it is the one the monitor's
    /// files find, not ACEntities.ImportOldDbStep, the steps of importing an earlier system.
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
