using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// A named group of readers on one network, held in the panels at slot iReaderGroupSlot; its
    /// members are the reader-panel links.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ReaderGroupInfo : BaseEntityInfo
    {
        public ReaderGroupInfo()
        {
            ReaderPanels = new ReaderPanelInfo[0];
        }

        [DataMember]
        public int iReaderGroupSlot { get; set; }

        [DataMember]
        public int IdNetwork { get; set; }

        [DataMember]
        public ReaderPanelInfo[] ReaderPanels { get; set; }
    }
}
