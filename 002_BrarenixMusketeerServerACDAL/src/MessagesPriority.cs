using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// The steps of a panel session whose downloads go before the others.
    /// </summary>
    public enum eLinkedMessages
    {
        LnkMessageOpenSession,
        LnkMessageGetCrdNum,
        LnkMessageGetPanelSettings
    }

    /// <summary>
    /// Priorities of the panel download queue (tblDownload is sent ORDER BY iPriority, dtDate, so
    /// a lower number goes first): the session steps, then the commands of the network type's
    /// table, then every other command.
    /// </summary>
    public abstract class MessagesPriorityBase
    {
        public const byte DefaultPriority = 10;

        public byte LinkedMessagePriority(eLinkedMessages message)
        {
            switch (message)
            {
                case eLinkedMessages.LnkMessageOpenSession:
                    return 1;
                case eLinkedMessages.LnkMessageGetCrdNum:
                    return 2;
                case eLinkedMessages.LnkMessageGetPanelSettings:
                    return 3;
                default:
                    return DefaultPriority;
            }
        }

        public byte PriotityByCommand(AC215Commands command)
        {
            byte priority;
            return CommandPriority(command, out priority) ? priority : DefaultPriority;
        }

        /// <summary>The network type's own priority of the command, if it has one.</summary>
        protected abstract bool CommandPriority(AC215Commands command, out byte priority);
    }

    /// <summary>
    /// Legacy (AC-215 family) networks: the firmware parameters are asked for with the session.
    /// </summary>
    public sealed class MessagesPriorityACLegacy : MessagesPriorityBase
    {
        protected override bool CommandPriority(AC215Commands command, out byte priority)
        {
            priority = 0;
            if (command == AC215Commands.CmdRequestFirmwareParameters)
            {
                priority = 3;
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// AC-825 networks: the mass user downloads go after everything else.
    /// </summary>
    public sealed class MessagesPriorityAC825Network : MessagesPriorityBase
    {
        protected override bool CommandPriority(AC215Commands command, out byte priority)
        {
            priority = 0;
            switch (command)
            {
                case AC215Commands.CmdMassAsyncAdd825:
                case AC215Commands.CmdMassAsyncDel825:
                case AC215Commands.CmdMassUsrAsyncAdd825:
                case AC215Commands.CmdMassUsrAsyncDel825:
                    priority = 20;
                    return true;
            }
            return false;
        }
    }
}
