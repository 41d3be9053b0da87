/*
 * Communication entity that owns an HlxMiscellaneousInfo. The constructor creates it, and
 * OnIDChanged copies this entity's ID into it so both share one ID. A null Miscellaneous is
 * skipped.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxCommunicationInfo : AbstractHlxCommunicationInfo
    {
        public HlxCommunicationInfo()
        {
            Miscellaneous = new HlxMiscellaneousInfo();
        }

        protected override void OnIDChanged()
        {
            base.OnIDChanged();
            if (Miscellaneous != null)
                Miscellaneous.ID = ID;
        }

        [DataMember]
        public HlxMiscellaneousInfo Miscellaneous { get; set; }
    }
}
