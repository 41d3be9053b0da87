using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by DTEventHistoryDB, DTHistoryOperatorActionsDB (one
    /// object joins them on the server).
    /// </summary>
    public interface IDTHistoryOperatorActions
    {
    }
}
