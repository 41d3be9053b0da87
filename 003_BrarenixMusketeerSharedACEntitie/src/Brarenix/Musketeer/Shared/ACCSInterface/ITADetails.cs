using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract that the server object itself implements.
    /// </summary>
    public interface ITADetails
    {
    }
}
