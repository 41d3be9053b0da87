/*
 * BaseEntityInfo subtype that declares no members of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxDeviceStatusInfo : BaseEntityInfo
    {
    }
}
