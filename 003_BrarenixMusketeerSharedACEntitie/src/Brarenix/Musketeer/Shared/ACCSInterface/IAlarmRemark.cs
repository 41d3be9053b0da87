using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by AlarmRemarkDB.
    /// </summary>
    public interface IAlarmRemark
    {
        AlarmRemarkInfo GetAlarmRemark(int idEvent);
        AlarmRemarkInfo InsertAlarmRemark(int idEvent, string message);
        void UpdateAlarmRemark(int IdRemark, string message);
        void DeleteAlarmRemark(int IdRemark);
    }
}
