/*
 * Hardware kind codes 0 to 5, plus second names that share those values, for example HLXM10 is 4
 * like HLX20. eHLXPanelType gives HLX20 the value 1, so a number cannot be carried across between
 * the two enums.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract]
    public enum eHardwareType
    {
        [EnumMember]Defualt = 0,
        [EnumMember]AC525 = 1,
        [EnumMember]MDN32 = 2,
        [EnumMember]MDIP32 = 3,
        [EnumMember]HLX20 = 4,
        [EnumMember]AC825 = 5 ,
        /// <summary>
        /// The converter names of the network configuration screen.
        /// </summary>
        ACManager_MDN32 = MDN32,
        MCRL03 = MDIP32,
        Attaz525Type = AC525,
        HLXM10 = HLX20,
    }
}
