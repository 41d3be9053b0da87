using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by EventFilterDB.
    /// </summary>
    public interface IEventFilter
    {
        EventFilterInfo[] GetEventFilters(string tPCName);
        void InsertEventFilter(EventFilterInfo fltr);
        void DeleteEventFilter(int IdPanel, string tPcName);
    }
}
