/*
 * No values are written out, so None is 0, Input is 1 and Output is 2. ieINPUT is an alias of
 * Input.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eInfoType
    {
        [EnumMember]
        None,
        [EnumMember]
        Input,
        [EnumMember]
        Output,
        ieINPUT = Input,
    }
}
