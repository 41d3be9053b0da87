/*
 * Holds miscellaneous settings: two-way mode, fax defeat, ring count and country region. The
 * constructor sets defaults for all of them except eTwoWayMode, which stays at its enum default
 * unless a subclass sets it. FieldDescription labels three fields and passes other names,
 * eTwoWayMode included, to BaseEntityInfo.
 */
using System;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxMiscellaneousInfo : BaseEntityInfo
    {
        [DataMember]
        public eTwoWayMode eTwoWayMode { get; set; }

        [DataMember]
        public bool bFaxDefeat { get; set; }

        [DataMember]
        public Byte wNumberOfRings { get; set; }

        [DataMember]
        public eCountryRegion eCountryRegion { get; set; }

        public HlxMiscellaneousInfo()
        {
            bFaxDefeat = false;
            wNumberOfRings = 6;
            eCountryRegion = eCountryRegion.OTHER;
        }

        public override string FieldDescription(string field, int ind)
        {
            switch (field)
            {
                case "bFaxDefeat": return Strings.strFaxDefeatMode;
                case "wNumberOfRings": return Strings.strNumber_ofRings;
                case "eCountryRegion": return Strings.strCountryRegionSetting;
            }
            return base.FieldDescription(field, ind);
        }
    }
}
