using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eServerStatus
    {
        /// <summary>
        /// Unknown is zero. The other states are implicit and run from DBInit at 1 to NoDBServer at
        /// 8.
        /// </summary>
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        DBInit,             // Initialize SQL database

        [EnumMember]
        DBRestore,          // Restore SQL database

        [EnumMember]
        Running,

        [EnumMember]
        NoNetworks,

        [EnumMember]
        HasErrors,

        [EnumMember]
        DBWork,             // When try to connect to the SQL Server during work

        [EnumMember]
        TotalFail,          // when trying to connect to SQL during connection to server

        [EnumMember]
        NoDBServer          // "Select" to SQL failed from the SQL Server
    }
}
