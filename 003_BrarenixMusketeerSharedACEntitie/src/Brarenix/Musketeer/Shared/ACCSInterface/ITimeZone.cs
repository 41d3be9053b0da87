/*
 * Timezone records are read as a full array or one by integer id, checked by id for a bool,
 * inserted with an int returned, updated, and deleted by id.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by TimezonesDB.
    /// </summary>
    public interface ITimeZone
    {
        TimezoneInfo[] GetTimezones();
        TimezoneInfo GetTimezoneById(int IdTimezone);
        bool CheckTimeZone(int id);
        int InsertTimezone(TimezoneInfo Timezone);
        void UpdateTimezone(TimezoneInfo Timezone);
        void DeleteTimezone(int TimezoneID);
    }
}
