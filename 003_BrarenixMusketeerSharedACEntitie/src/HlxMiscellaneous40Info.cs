/*
 * A variant of the miscellaneous settings whose two-way mode defaults to full duplex, and which
 * adds a label for eTwoWayMode, a field the base class does not label.
 */
using System;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class HlxMiscellaneous40Info : HlxMiscellaneousInfo
    {
        public HlxMiscellaneous40Info()
        {
            eTwoWayMode = eTwoWayMode.FullDuplex;
        }

        public override string FieldDescription(string field, int ind)
        {
            switch (field)
            {
                case "eTwoWayMode": return Strings.strCSPrivate2WVmode;
            }
            return base.FieldDescription(field, ind);
        }
    }
}
