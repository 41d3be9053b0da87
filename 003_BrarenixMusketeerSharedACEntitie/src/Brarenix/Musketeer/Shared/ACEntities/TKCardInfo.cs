/*
 * Declares no members of its own, so it carries only what BaseEntityInfo provides.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class TKCardInfo : BaseEntityInfo
    {
    }
}
