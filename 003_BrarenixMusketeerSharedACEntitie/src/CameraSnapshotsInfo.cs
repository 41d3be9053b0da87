/*
 * Serializable snapshot record that ties an image byte array to an event, a camera and a date,
 * with a clone that copies the image bytes.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class CameraSnapshotsInfo : BaseEntityInfo
    {
        [DataMember]
        public int IdEvent { get; set; }

        [DataMember]
        public int IdHlxEvent { get; set; }

        [DataMember]
        public string tSnapLocation { get; set; }

        [DataMember]
        public string tCompName { get; set; }

        [DataMember]
        public Byte[] Snapshot { get; set; }

        [DataMember]
        public DateTime EventDate { get; set; }

        [DataMember]
        public int CameraId { get; set; }

        [DataMember]
        public int AccessEventID { get; set; }

        public override object Clone()
        {
            CameraSnapshotsInfo clone = (CameraSnapshotsInfo)base.Clone();
            // The byte array is cloned so that writing into the clone's Snapshot leaves this
            // instance's bytes untouched; a null Snapshot skips the copy.
            if (Snapshot != null)
                clone.Snapshot = (Byte[])Snapshot.Clone();
            return clone;
        }

    }
}
