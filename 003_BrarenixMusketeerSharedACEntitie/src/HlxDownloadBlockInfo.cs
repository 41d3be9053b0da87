/*
 * Numbered data block carrying a byte array, whose Clone gives each copy its own array.
 */
using System.Runtime.Serialization;
using System;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class HlxDownloadBlockInfo : BaseEntityInfo
    {
        [DataMember]
        public Int32 iBlockNumber { get; set; }
        [DataMember]
        public byte[] fwdata { get; set; }

        public override object Clone()
        {
            HlxDownloadBlockInfo info = (HlxDownloadBlockInfo)base.Clone();
            // Array.Clone makes a new array, so changing one instance's bytes leaves the other's
            // intact; a null array stays null.
            info.fwdata = fwdata == null ? null : (byte[])fwdata.Clone();
            return info;
        }
    }

}
