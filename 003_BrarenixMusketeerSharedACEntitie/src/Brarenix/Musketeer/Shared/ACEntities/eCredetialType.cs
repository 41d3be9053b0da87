using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// The kind of a credential in tblCard.CredentialType; a physical card is Legacy.
    /// </summary>
    [DataContract, Serializable]
    public enum eCredetialType
    {
        [EnumMember] Legacy = 0,
    }
}
