/*
 * Declares message records. It can read them by date range, insert a MessageInfo or a form built
 * from many separate fields, and delete.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by MessagesDB.
    /// </summary>
    public interface IMessage
    {
        MessageInfo[] GetSystemEventsByDate(System.DateTime dtFrom, System.DateTime dtTo);
        void InsertMessage(MessageInfo Message);
        /// <summary>
        /// Most text arguments come in pairs, a plain one and an Eng one, such as tAction and
        /// tActionEng, followed by panel, operator and location values.
        /// </summary>
        void InsertMessageForm(string tAction, string tActionEng, string tEntity, string tEntityEng, string tDesc, string tDescEng, int IdPanel, string tOperator, int IdOperator, String tLocation, String tDetails, string tDetailsEng);
        /// <summary>
        /// The bool decides whether the DateTime bound applies to the delete.
        /// </summary>
        void DeleteMessage(bool bDeleteDate, DateTime dtTo);
    }
}
