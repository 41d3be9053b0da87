using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HolidayDB.
    /// </summary>
    public interface IHoliday
    {
        HolidayInfo[] GetHolidays();
        int InsertHoliday(HolidayInfo hol);
        bool InsertHolidayObj(AxTraxHoliday[] holidays);
        void UpdateHoliday(HolidayInfo hol);
        void DeleteHoliday(int holNum);
    }
}
