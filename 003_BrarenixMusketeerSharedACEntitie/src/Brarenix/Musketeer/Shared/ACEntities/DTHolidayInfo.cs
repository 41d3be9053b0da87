using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// A holiday of the guard-tour module (tblDTHoliday).
    /// </summary>
    [Serializable]
    [DataContract]
    public class DTHolidayInfo : BaseHolidayInfo
    {
    }
}
