using System;
using Brarenix.Bio.Data;

namespace Brarenix.Bio.Core
{
    /// <summary>
    /// What the client's biometric screens take from its toolbar: the operator, the edit right and
    /// the door action.
    /// </summary>
    public interface IBioToolbarService
    {
        Boolean CanEdit { get; set; }
        BioOperatorInfo BioOperatorInfo { get; set; }
        void OpenDoor();
    }
}
