using System;
using Brarenix.Bio.Data;

namespace Brarenix.Bio.Service
{
    /// <summary>
    /// Device calls to a 9000 series terminal, addressed by its MAC address and hardware type.
    /// </summary>
    public interface ITerminal9000Service
    {
        /// <summary>
        /// Number of users on the terminal, negative when it cannot be reached.
        /// </summary>
        Int32 GetUsersCount(String macAddress, Int32 hardType);
        Boolean SetTerminalInit(TerminalInfo info);
        Boolean SetTerminalT29Init(TerminalInfo info);
        Boolean SetTerminalSensor(TerminalInfo info);
        Boolean SetTerminalSettings(String macAddress, Int32 hardType, CardFormat cardFormat, WiegandType wiegandType);
        Boolean SetDisplay(String macAddress, Int32 hardType, Boolean snapshot);
        ResetResult ResetTerminal(String macAddress, Int32 hardType);
        /// <summary>
        /// Loads a user: a fingerprint template, a password, or face templates (hasFace,
        /// faceCount templates of faceLength bytes each).
        /// </summary>
        Boolean DownloadUser(String macAddress, Int32 hardType, String cardId, Byte[] fingerprintTemplate, String password, Int32 userType, Boolean hasFace, Int32 faceCount, Int32 faceLength, Byte[] faceTemplate);
        Boolean DeleteUser(String macAddress, Int32 hardType, String cardId);
    }
}
