/*
 * Data-contract record that ties an AC panel, by PanelACId, to an HLX panel slot. It carries
 * descriptions, the link type, the slot number, the panel event text and a linked baseEntity.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class ACHLXLinkInfo : BaseEntityInfo
    {
        [DataMember]
        public int PanelACId { get; set; }
        [DataMember]
        public string tHlxPanelDesc { get; set; }
        [DataMember]
        public string tSourceDesc { get; set; }
        [DataMember]
        public eACHLXLinkType eACHLXLinkType { get; set; }
        [DataMember]
        public byte wSlot { get; set; }
        [DataMember]
        public string tACPanelEvent { get; set; }
        [DataMember]
        public BaseEntityInfo baseEntity { get; set; }

        public ACHLXLinkInfo()
			{

			}
    }
}
