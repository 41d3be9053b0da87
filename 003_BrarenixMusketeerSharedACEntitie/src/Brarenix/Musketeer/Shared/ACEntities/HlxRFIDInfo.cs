/*
 * Serializable record tying an RFID number (iRFID) to the panel named by PanelId.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxRFIDInfo : BaseEntityInfo
    {
        [DataMember]
        public int PanelId { get; set; }
        [DataMember]
        public int iRFID { get; set; }
    }
}
