using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// A licence plate enrolled for a user: the plate text (tDesc), the card it stands for and the
    /// conversion table that turned it into that card.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LPCredentialInfo : BaseEntityInfo
    {
        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public int ACCardId { get; set; }

        [DataMember]
        public int ConversionTableId { get; set; }
    }
}
