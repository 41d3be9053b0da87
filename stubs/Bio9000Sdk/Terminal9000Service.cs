// Stand-in for the device SDK of the 9000 series biometric terminals, which cannot be had. It
// behaves as the SDK does on a network without 9000 series terminals: no terminal answers, so the
// user count is negative and every setting, load, delete and reset fails.
using System;
using Brarenix.Bio.Data;
using Brarenix.Bio.Service;

namespace Brarenix.Bio.SDK9000
{
    public class Terminal9000Service : ITerminal9000Service
    {
        public Int32 GetUsersCount(String macAddress, Int32 hardType) => -1;
        public Boolean SetTerminalInit(TerminalInfo info) => false;
        public Boolean SetTerminalT29Init(TerminalInfo info) => false;
        public Boolean SetTerminalSensor(TerminalInfo info) => false;
        public Boolean SetTerminalSettings(String macAddress, Int32 hardType, CardFormat cardFormat, WiegandType wiegandType) => false;
        public Boolean SetDisplay(String macAddress, Int32 hardType, Boolean snapshot) => false;
        public ResetResult ResetTerminal(String macAddress, Int32 hardType) => new ResetResult { DeleteUsers = false, DeleteLogs = false };
        public Boolean DownloadUser(String macAddress, Int32 hardType, String cardId, Byte[] fingerprintTemplate, String password, Int32 userType, Boolean hasFace, Int32 faceCount, Int32 faceLength, Byte[] faceTemplate) => false;
        public Boolean DeleteUser(String macAddress, Int32 hardType, String cardId) => false;
    }
}
