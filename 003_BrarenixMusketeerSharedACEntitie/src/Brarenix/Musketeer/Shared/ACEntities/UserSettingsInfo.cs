using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// One row of tblUserSettings: a named setting whose value is a text, e.g. JSON.
    /// </summary>
    [DataContract, Serializable]
    public sealed class UserSettingsInfo
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public UserSettingsType SettingsType { get; set; }
        [DataMember]
        public string Settings { get; set; }
    }
}
