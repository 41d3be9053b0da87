/*
 * Forwards each 8000-series terminal call unchanged to the shared Network_Bio8000_SDK instance.
 * The caller supplies the device index, machine ID and data, and the SDK's result is returned as
 * is.
 */
using Brarenix.Bio.Data;
using Brarenix.Bio.Service;
using System;

namespace Brarenix.Bio.Terminal
{
    public class Terminal8000Service : ITerminal8000Service
    {
        /// <summary>
        /// The singleton is read once, when the service is constructed, and kept for the service's
        /// lifetime.
        /// </summary>
        NetworkSDK8000.Network_Bio8000_SDK SDK { get; } = NetworkSDK8000.Network_Bio8000_SDK.Instance;

        public bool DownloadUser(Int32 DevIdx, Int32 userID, Byte[] templateBytes, Int32 templateLength, UInt32 machineID)=> SDK.DownloadUser(DevIdx, userID, templateBytes, templateLength,machineID);
        public bool DeleteUser(Int32 DevID, UInt32 MachineId, String CardID) => SDK.DeleteUser(DevID, MachineId, CardID);
        /// <summary>
        /// Deleting all users and resetting the terminal both map to the same InitUserArea call, so
        /// callers of either get the same device operation.
        /// </summary>
        public bool DeleteAllUsers(Int32 DevID, UInt32 MachineId) => SDK.InitUserArea(DevID,MachineId);
        public bool ResetTerminal(Int32 DevID, UInt32 MachineId) => SDK.InitUserArea(DevID, MachineId);
        public void RestartSDK() => SDK.RestartSDK();
        public bool RebootTerminal(Int32 DevID, UInt32 MachineId) => SDK.RebootDevice(DevID, MachineId);
        public Int32 ConnectToTerminal(String IPAddress, Int32 Port) => SDK.ConnectToTerminal(IPAddress, Port);
        public Boolean DisconnectFromTerminal(Int32 DevID) => SDK.DisconnectFromTerminal(DevID);
        public bool SetBasicConfigInfo1(Int32 DevID, UInt32 MachineId, BasicConfigInfo1 info) => SDK.SetBasicConfiguration(DevID, MachineId, info);
        public bool SetBasicConfigInfo2(Int32 DevID, UInt32 MachineId, BasicConfigInfo2 info) => SDK.SetBasicConfiguration2(DevID, MachineId, info);
        public Boolean SetTime(Int32 DevID, UInt32 MachineId, DateTime dateTime)
        {
            return SDK.SetTime(DevID, MachineId, dateTime);
        }
        /// <summary>
        /// Takes only a machine ID and returns the Int32 device index that the other calls accept
        /// as DevID.
        /// </summary>
        public Int32 GetDeviceID(UInt32 MachineId) => SDK.GetDeviceID(MachineId);
        public Boolean IsTerminalAlive(UInt32 MachineId) => SDK.IsTerminalAlive(MachineId);
        public Int32 IsUserExistsById(String userId, Int32 DevID) => SDK.IsUserExistsById(userId, DevID);

    }
}
