using System;
using Brarenix.Bio.Data;

namespace Brarenix.Bio.Service
{
    /// <summary>
    /// Device calls to an 8000 series terminal, addressed by its connection index (DevID) and its
    /// machine id.
    /// </summary>
    public interface ITerminal8000Service
    {
        Boolean DownloadUser(Int32 DevIdx, Int32 userID, Byte[] templateBytes, Int32 templateLength, UInt32 machineID);
        Boolean DeleteUser(Int32 DevID, UInt32 MachineId, String CardID);
        Boolean DeleteAllUsers(Int32 DevID, UInt32 MachineId);
        Boolean ResetTerminal(Int32 DevID, UInt32 MachineId);
        void RestartSDK();
        Boolean RebootTerminal(Int32 DevID, UInt32 MachineId);
        /// <summary>
        /// Returns the connection index, or -1 when the terminal does not answer.
        /// </summary>
        Int32 ConnectToTerminal(String IPAddress, Int32 Port);
        Boolean DisconnectFromTerminal(Int32 DevID);
        Boolean SetBasicConfigInfo1(Int32 DevID, UInt32 MachineId, BasicConfigInfo1 info);
        Boolean SetBasicConfigInfo2(Int32 DevID, UInt32 MachineId, BasicConfigInfo2 info);
        Boolean SetTime(Int32 DevID, UInt32 MachineId, DateTime dateTime);
        /// <summary>
        /// Returns the connection index of a connected terminal, or -1.
        /// </summary>
        Int32 GetDeviceID(UInt32 MachineId);
        Boolean IsTerminalAlive(UInt32 MachineId);
        Int32 IsUserExistsById(String userId, Int32 DevID);
    }
}
