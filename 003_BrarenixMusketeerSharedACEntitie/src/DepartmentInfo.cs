/*
 * Department entity whose description is localized for two reserved IDs and whose visitor flag is
 * derived from the ID, both carried in its data contract.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    [SuppressMessage("MicrosoftFxCopRules", 
         "XMLDataContractSerializerShouldHaveVersionInformation", 
         Justification = "Not Interesting")]
    public sealed class DepartmentInfo : BaseEntityInfo
    {
        // ------------------------------- Const -------------------------------
        public const int GENERAL_ID = 1;
        public const int VISITORS_ID = 10000;

        /// <summary>
        /// ID 1 yields the shared general text and ID 10000 the visitors text; any other ID keeps
        /// its stored description tDesc.
        /// </summary>
        protected override string GetLocalizedDescription()
        {
            switch (ID)
            {
                case GENERAL_ID:
                    return Strings.strGeneral;
                case VISITORS_ID:
                    return Strings.strVisitors;
                default:
                    return tDesc;
            }
            
        }

        [DataMember]
        public bool IsVisitors
        {
            get { return ID == VISITORS_ID; }
            // Assignments are discarded, so after deserialization IsVisitors still reflects ID
            // alone.
            set { value = false;}
        }
    }
}
