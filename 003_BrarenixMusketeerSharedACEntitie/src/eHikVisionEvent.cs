/*
 * Four event codes: 0 and 1 for connection changes, 2 and 3 for motion start and stop. An unset
 * value reads as Connected.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eHikVisionEvent
    {
        [EnumMember]
        Connected = 0,
        [EnumMember]
        Disconnected = 1,
        [EnumMember]
        MotionStart = 2,
        [EnumMember]
        MotionStop = 3,
    }

}
