/*
 * The values are stored codes, not the rates in the names, so (int)Speed9600 is 244; they rise
 * with the rate up to Speed115200 = 255, with Defualt as 0.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract]
    public enum eSerialSpeed
    {
        [EnumMember]
        Defualt = 0,
        [EnumMember]
        Speed1200 = 160,
        [EnumMember]
        Speed2400 = 208,
        [EnumMember]
        Speed4800 = 232,
        [EnumMember]
        Speed9600 = 244,
        [EnumMember]
        Speed19200 = 250,
        [EnumMember]
        Speed38400 = 253,
        [EnumMember]
        Speed57600 = 254,
        [EnumMember]
        Speed115200 = 255
    }
}
