/*
 * Groups fixed numeric limits, a modem password string and small enums with explicit numeric
 * values, all reached as static members of ClientConsts without an instance.
 */
namespace Brarenix.Musketeer.Client
{
    public static class ClientConsts
    {
        /// <summary>
        /// These are compile-time constants, so their values are copied into every assembly that
        /// reads them, and that assembly must be rebuilt to see a changed value.
        /// </summary>
        public const int MaxCardPerUser = 16;
        public const int MaxAccessAreasPerNode = 128;
        public const int MaxStatusMapsPerNode = 128;
        public const string ModemPassword = "MODEM_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// Numbering starts at 1, so default(eActiveCard), which is 0, matches no named member.
        /// </summary>
        public enum eActiveCard
        {
            Active = 1,
            Inactive = 2,
        }

        public enum eArmSelectType
        {
            Door = 0,
            Reader = 1,
        }

        public enum eAutoRelock
        {
            None = 0,
            OnDoorMonitorClosed = 1,
            OnDoorMonitorOpen = 2,
        }

        /// <summary>
        /// Also starts at 1; a zero value is not a named member, which holds for
        /// eTCPIPConfiguration as well.
        /// </summary>
        public enum eCameraArchive
        {
            PCForm = 1,
            LocalForm = 2,
            PCEvent = 3,
            LocalEvent = 4,
        }

        public enum eCardDesignPrintMode
        {
            CardDesign = 0,
            User = 1,
        }

        public enum eFocusStatus
        {
            FirstRow = 0,
            LastRow = 1,
            BeforeLastRow = 2,
        }

        public enum eInputFunction_NotSPV
        {
            NormallyOpen = 0,
            NotmallyClose = 1,
        }

        public enum eLanguage
        {
            English = 0,
            France = 1,
            Spanish = 2,
        }

        /// <summary>
        /// Values are written out explicitly, so reordering the members does not change the numbers
        /// that are stored or compared.
        /// </summary>
        public enum eRowOperation
        {
            Init = 0,
            Insert = 1,
            Update = 2,
            Delete = 3,
        }

        public enum eTCPIPConfiguration
        {
            AC = 1,
            HLX20 = 2,
            HLX40 = 3,
            AC825 = 4,
        }
    }
}
