using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by ExtraActionDB.
    /// </summary>
    public interface IExtraAction
    {
        ExtraActionInfo[] GetExtraActions();
        ExtraActionInfo GetExtraAction(eExtraAction action);
        void UpdateExtraAction(ExtraActionInfo ExtraAction);
    }
}
