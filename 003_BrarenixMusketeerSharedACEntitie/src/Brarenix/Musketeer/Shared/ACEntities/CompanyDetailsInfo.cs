/*
 * Data-contract entity derived from BaseEntityInfo. It holds a picture as raw bytes, font settings
 * (name, size, bold, italic, color), a show flag, an address string and an integer hours limit. It
 * has no behavior and checks no ranges.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class CompanyDetailsInfo : BaseEntityInfo
    {
        [DataMember]
        public byte[] PictureImg { get; set; }
        [DataMember]
        public bool bBold { get; set; }
        [DataMember]
        public bool bItalic { get; set; }
        [DataMember]
        public bool bShow { get; set; }
        [DataMember]
        public Color cColor { get; set; }
        [DataMember]
        public float fSize { get; set; }
        [DataMember]
        public int iImmediateReportsHoursLimit { get; set; }
        [DataMember]
        public string tAddress { get; set; }
        [DataMember]
        public string tFontName { get; set; }
    }
}
