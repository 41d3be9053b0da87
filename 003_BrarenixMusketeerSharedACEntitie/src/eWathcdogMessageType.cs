using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// The values are explicit. UnknownMessage is -1, so it lies outside the non-negative range and
    /// cannot be mixed up with NoMessage at zero. In the quoted texts, '%0' marks where a single
    /// argument is put in, such as a database name or a version.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eWathcdogMessageType
    {
        [EnumMember] UnknownMessage = -1,       // Sent when an unknown string message received
        [EnumMember] NoMessage = 0,             // Empty message
        [EnumMember] ChangeDBName = 1,          // WARNING! Can't find or connect to database. Change SQL database name to  '%0'
        [EnumMember] CantConnectToDB = 2,       // WARNING! Can't connect to '%0' database
        [EnumMember] CantViewServerState = 3,   // WARNING! Can't view server state in order to confirm server errors
        [EnumMember] CantRestore = 4,           // WARNING! Can't restore from old version database
        [EnumMember] CantUpgrade = 5,           // WARNING! Can't upgrade to new version '%0'
        [EnumMember] CantReadWrite = 6,         // WARNING! Can't read or write data to SQL database
        [EnumMember] CantBackup = 7,            // WARNING! Can't backup service

        /// <summary>
        /// The values from 8 onward keep counting from the warnings above, so each new message
        /// takes the next free number.
        /// </summary>
        [EnumMember] NeedSARights = 8,          // WARNING! Not enough rights for database action. Please open SQL using "sa" user.
        [EnumMember] FirewallDetected = 9,      // WARNING! May be stopped by firewall. Please set firewall permissions.

        /// <summary>
        /// This value stands for a notice of an email sent rather than a warning.
        /// </summary>
        [EnumMember] EmailMessage = 10,         // Sent an Email message 

        [EnumMember] CantConnectToSQLServer = 11,// WARNING! Can't connect to SQL Server

        /// <summary>
        /// This is the highest value at present, so a new message should take 13.
        /// </summary>
        [EnumMember] DatabaseNotAvailable = 12, // '%0' database is not available
    }
}
