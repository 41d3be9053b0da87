using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Free identifiers: the LastInterfaces value names the kind of entity whose table is searched.
    /// </summary>
    public interface IGeneralCComm
    {
        int GetFreeID(LastInterfaces lastInterface);
    }
}
