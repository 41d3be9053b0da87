/*
 * A card-shown record that pairs a card automation id with a date; CardInfo.CardShown holds an
 * array of these.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class CardShownInfo : BaseEntityInfo
    {
        [DataMember]
        public int CardAutomationId { get; set; }
        [DataMember]
        public DateTime dtShownDate { get; set; }
    }
}
