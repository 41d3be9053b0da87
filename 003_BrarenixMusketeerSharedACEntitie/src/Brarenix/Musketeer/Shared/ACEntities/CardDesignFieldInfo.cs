/*
 * One field placed on a card design: its position and size as doubles, its font flags, size and
 * name, its colors, alignment and type, and its content as image bytes or text.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class CardDesignFieldInfo : BaseEntityInfo
    {
        /// <summary>
        /// Links the field to its design through IdCardDesignClub.
        /// </summary>
        [DataMember]
        public int IdCardDesignClub { get; set; }
        [DataMember]
        public bool bBorder { get; set; }
        [DataMember]
        public bool bFontBold { get; set; }
        [DataMember]
        public bool bFontItalic { get; set; }
        [DataMember]
        public bool bFontStrikeout { get; set; }
        [DataMember]
        public bool bFontUnderline { get; set; }
        /// <summary>
        /// Color is a struct, so an unset color is Color.Empty, not null.
        /// </summary>
        [DataMember]
        public Color cBackgroundColor { get; set; }
        [DataMember]
        public Color cForegroundColor { get; set; }
        [DataMember]
        public double dFontSize { get; set; }
        [DataMember]
        public double dHeight { get; set; }
        /// <summary>
        /// Left, top, width and height are doubles, and no unit or range is checked here.
        /// </summary>
        [DataMember]
        public double dLeft { get; set; }
        [DataMember]
        public double dTop { get; set; }
        [DataMember]
        public double dWidth { get; set; }
        [DataMember]
        public eCardDesignAlignment eAlignment { get; set; }
        [DataMember]
        public eCardDesignSubType eSubType { get; set; }
        [DataMember]
        public eCardDesignType eType { get; set; }
        /// <summary>
        /// Raw image bytes, null until set; nothing here ties them to eType.
        /// </summary>
        [DataMember]
        public byte[] imgBytes { get; set; }
        [DataMember]
        public string tFieldName { get; set; }
        [DataMember]
        public string tFontName { get; set; }
        [DataMember]
        public string tStaticfield { get; set; }
    }
}
