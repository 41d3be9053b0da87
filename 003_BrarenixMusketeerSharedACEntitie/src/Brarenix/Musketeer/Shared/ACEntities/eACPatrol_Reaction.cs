/*
 * Serializable data-contract enum that declares no named members, so none of its values has a
 * name.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract, Serializable]
    public enum eACPatrol_Reaction
    {
    }
}
