/*
 * Base delay entity holding the exit delay as one byte, ranging from 0 to 255.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxDelaysInfo : BaseEntityInfo
    {
        [DataMember]
        public byte wExitDelay { get; set; }
    }
}
