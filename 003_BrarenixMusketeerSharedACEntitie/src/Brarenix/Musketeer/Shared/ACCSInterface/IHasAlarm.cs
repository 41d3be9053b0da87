using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Whether an entity (door, input, output, panel, reader) is named by an alarm link; the
    /// LastInterfaces value names its kind.
    /// </summary>
    public interface IHasAlarm
    {
        bool HasAlarms(long id, LastInterfaces lastInterfaceENum);
    }
}
