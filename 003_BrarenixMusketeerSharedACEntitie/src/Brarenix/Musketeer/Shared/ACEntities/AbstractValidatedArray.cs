using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Non-generic face of ValidatedArray, so BaseEntityInfo can compare and set its slots by path
    /// without knowing the element type.
    /// </summary>
    [DataContract, Serializable]
    public abstract class AbstractValidatedArray
    {
        public abstract int Length { get; }

        /// <summary>
        /// Names the differing slots as "[n]"; a null or other-sized array gives one empty string.
        /// </summary>
        public abstract string[] GetDifferences(AbstractValidatedArray obj);

        /// <summary>
        /// fldnames[0] is the slot index; the rest of the path goes to the entity in that slot.
        /// </summary>
        public abstract bool SetValue(string[] fldnames, object val);
    }
}
