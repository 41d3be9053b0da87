/*
 * A variant of the general security settings that starts on partition 1 with medical and fire
 * alerts off, and supplies labels for those three fields before passing every other name to the
 * base class.
 */
using System;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class HlxGeneralSecurity20Info : HlxGeneralSecurityInfo
    {
        public HlxGeneralSecurity20Info()
        {
            iPartitionNumber = 1;
            bMedicalAlert = false;
            bFireAlert = false;
        }

        public override string FieldDescription(string field, int ind)
        {
            switch (field)
            {
                case "bMedicalAlert": return Strings.strMedicalAlert;
                case "bFireAlert": return Strings.strFireAlert;
                case "iPartitionNumber": return Strings.strPartitionNumber;
            }
            return base.FieldDescription(field, ind);
        }
    }
}
