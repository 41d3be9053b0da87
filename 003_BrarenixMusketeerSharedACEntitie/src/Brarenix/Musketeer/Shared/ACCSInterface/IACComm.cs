using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Marks a storage class whose entities the server sends to the panels; no call goes through
    /// it.
    /// </summary>
    public interface IACComm
    {
    }
}
