/*
 * Server calls on LinkAlarmPCInfo records, which are looked up by a link id and a computer name
 * together.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by LinkAlarmPCDB.
    /// </summary>
    public interface ILinkAlarmPC
    {
        LinkAlarmPCInfo GetLinksAlarmPCByLinkIdAndPC(int idLink, string tPCName);
        int InsertLinkAlarmPC(LinkAlarmPCInfo linkAlarmPC);
        void UpdateLinkAlarmPC(LinkAlarmPCInfo linkAlarmPC);
        /// <summary>
        /// Deletion takes one number, whereas the lookup needs both the link id and the computer
        /// name.
        /// </summary>
        void DeleteLinkAlarmPC(int idLinkPCNum);
    }
}
