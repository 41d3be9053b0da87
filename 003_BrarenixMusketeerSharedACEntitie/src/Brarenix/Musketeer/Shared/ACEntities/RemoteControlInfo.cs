/*
 * Describes a remote control as an HlxRFIDInfo plus the function given to each button. Home, off,
 * on and panic each take an eRemoteFunction, while the status button takes its own eStatusFunction
 * type.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class RemoteControlInfo : HlxRFIDInfo
    {
        [DataMember]
        public eRemoteFunction eHomeButton { get; set; }
        [DataMember]
        public eRemoteFunction eOffButton { get; set; }
        [DataMember]
        public eRemoteFunction eOnButton { get; set; }
        [DataMember]
        public eRemoteFunction ePanicButton { get; set; }
        [DataMember]
        public eStatusFunction eStatusButton { get; set; }
    }
}
