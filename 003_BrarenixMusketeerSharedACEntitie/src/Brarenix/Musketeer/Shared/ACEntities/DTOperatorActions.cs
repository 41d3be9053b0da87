using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// An operator action in the guard-tour history; stored as an int in IdDTOperatorAction.
    /// </summary>
    [DataContract, Serializable]
    public enum DTOperatorActions
    {
    }
}
