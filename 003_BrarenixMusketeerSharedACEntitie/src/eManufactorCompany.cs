namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;


    /// <summary>
    /// Brarenix is 0 and is the default.
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eManufactorCompany
    {
        [EnumMember]
        Brarenix = 0x00,
        [EnumMember]
        Yale = 0x01
    }
}
