/*
 * Serializable data for a card design: scale, orientation, size, background, colour, width,
 * height, raw bytes and an array of field entries, all exposed as data members.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities  
{
    /// <summary>
    /// An entity used for defining Card Club Design data 
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class CardClubDesignInfo : BaseEntityInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CardClubDesignInfo()
        {
            // The defaults are inches, landscape, the IDCard size, a transparent background and
            // the system Control colour. Width and height start at 0, while imgBytes and
            // cardDesignFieldInfos start as null, so callers must handle those null arrays.
            eScale = eCardDesignScale.Inches;
            eOrientation = eCardDesignOrientation.Landscape;
            eSize = eCardDesignSize.IDCard;
            eBackgroud = eCardDesignBackgroud.BackgroudTransparent;
            cColor = Color.FromKnownColor(KnownColor.Control);
            dWidth = 0;
            dHeight = 0;
            cardDesignFieldInfos = null;
        }

        [DataMember]
        public eCardDesignScale eScale { get; set; }

        [DataMember]
        public eCardDesignOrientation eOrientation { get; set; }

        [DataMember]
        public eCardDesignSize eSize { get; set; }

        [DataMember]
        public eCardDesignBackgroud eBackgroud { get; set; }

        [DataMember]
        public double dWidth { get; set; }

        [DataMember]
        public double dHeight { get; set; }

        [DataMember]
        public Color cColor { get; set; }

        [DataMember]
        public byte[] imgBytes { get; set; }

        [DataMember]
        public CardDesignFieldInfo[] cardDesignFieldInfos { get; set; }
    }
}
