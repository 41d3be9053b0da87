/*
 * Input wiring codes 0 to 5. Each even code is a normally open form and the odd code after it is
 * the normally closed form, with no resistor, one resistor or two resistors.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eInputFunction
    {
        [EnumMember]
        NormallyOpen = 0x00,
        [EnumMember]
        NormallyClose = 0x01,
        [EnumMember]
        NormallyOpen1Resistor = 0x02,
        [EnumMember]
        NormallyClose1Resistor = 0x03,
        [EnumMember]
        NormallyOpen2Resistors = 0x04,
        [EnumMember]
        NormallyClose2Resistors = 0x05
    }
}
