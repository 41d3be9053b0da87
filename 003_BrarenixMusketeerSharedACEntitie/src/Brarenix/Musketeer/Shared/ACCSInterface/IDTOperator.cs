using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by DTOperatorDB.
    /// </summary>
    public interface IDTOperator
    {
    }
}
