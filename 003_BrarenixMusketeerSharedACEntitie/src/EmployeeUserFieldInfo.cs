/*
 * Holds one user's value for a custom field, keyed by FieldId and iUserId. The value can be stored
 * as text, as a long or as a flag.
 */
using System;
using System.Runtime.Serialization;
using SharedResources = Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ResourceCultures;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Summary description for EmployeeUserField.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class EmployeeUserFieldInfo : BaseEntityInfo
    {
        public EmployeeUserFieldInfo()
        {
            // Text starts empty and not null, and the numbers start at zero; bValue and iUserId
            // keep their type defaults.
            tValue = string.Empty;
            FieldId = 0;
            lValue = 0;
        }

        [DataMember]
        public string tValue { get; set; }

        [DataMember]
        public int FieldId { get; set; }

        [DataMember]
        public long lValue { get; set; }

        [DataMember]
        public int iUserId { get; set; }

        [DataMember]
        public bool bValue { get; set; }
    }
}
