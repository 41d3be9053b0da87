using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// What a Vallafen camera sends when an interlink fires it: a picture, a text overlay, a video
    /// clip, or any mix of them.
    /// </summary>
    [Flags]
    [DataContract, Serializable]
    public enum eVallafenEvent
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Image = 1,
        [EnumMember]
        Text = 2,
        [EnumMember]
        Video = 4
    }
}
