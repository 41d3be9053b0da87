/*
 * P/Invoke declarations for the network 8000 series SDK: a message-type enum, Pack = 1 structures
 * that mirror the native records byte for byte, and the exported functions, all with Cdecl. Every
 * function except CChex_Init and CChex_Start takes the handle that CChex_Start returns, and
 * CChex_Stop ends it. The per-terminal calls take a connection index (DevIdx), which
 * CChex_Find_DevIdx_By_MachineId yields for a machine id. Reply structures are marshaled out of
 * the buffer CChex_Update fills, chosen by the message type it reports. Request structures go into
 * the calls by ref.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Brarenix.Bio.NetworkSDK8000
{
    /// <summary>
    /// Declarations of the native SDK of the network 8000 series terminals. Requests return at
    /// once (negative on failure); the terminal's replies come back as events that CChex_Update
    /// hands out one at a time: its MsgType, the connection index and the reply structure.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static class Bio8000SDK
    {
        /// <summary>
        /// Base name of the native library; Mono finds libBio8000Sdk.so beside the assembly.
        /// </summary>
        public const String DllName = "Bio8000Sdk";

        /// <summary>
        /// Codes CChex_Update writes into its Type array. They run from 1 to 20 without gaps, so
        /// casting any other value yields an unnamed member.
        /// </summary>
        public enum MsgType
        {
            CCHEX_RET_DEV_LOGIN_TYPE = 1,
            CCHEX_RET_DEV_LOGOUT_TYPE = 2,
            CCHEX_RET_CLINECT_CONNECT_FAIL_TYPE = 3,
            CCHEX_RET_DEV_STATUS_TYPE = 4,
            CCHEX_RET_RECORD_INFO_TYPE = 5,
            CCHEX_RET_DEL_RECORD_OR_FLAG_INFO_TYPE = 6,
            CCHEX_RET_GET_SPECIAL_STATUS_TYPE = 7,
            CCHEX_RET_UDP_SEARCH_DEV_TYPE = 8,
            CCHEX_RET_UDP_SET_DEV_CONFIG_TYPE = 9,
            CCHEX_RET_ULEMPLOYEE2_INFO_TYPE = 10,
            CCHEX_RET_ULFINGERPRT_TYPE = 11,
            CCHEX_RET_DEL_PERSON_INFO_TYPE = 12,
            CCHEX_RET_GET_ONE_EMPLOYEE_INFO_TYPE = 13,
            CCHEX_RET_ADD_FINGERPRINT_ONLINE_TYPE = 14,
            CCHEX_RET_SET_BASIC_CFG_TYPE = 15,
            CCHEX_RET_SET_BASIC_CFG2_TYPE = 16,
            CCHEX_RET_SETTIME_TYPE = 17,
            CCHEX_RET_INIT_SYSTEM_TYPE = 18,
            CCHEX_RET_INIT_USER_AREA_TYPE = 19,
            CCHEX_RET_REBOOT_TYPE = 20,
        }

        #region Structures

        /// <summary>
        /// 25 bytes with Pack = 1 (4+4+6+4+4+2+1), embedded inline in the search and set-config
        /// structures, so every field after it sits 25 bytes on. Port is split high byte first, so
        /// 4660 (0x1234) is stored as {0x12, 0x34}.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_NETCFG_INFO_STRU
        {
            /// <summary>
            /// Four bytes per IPv4 value, as in IpMask, GwAddr and ServAddr; MacAddr holds the six
            /// bytes of a MAC address.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public Byte[] IpAddr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public Byte[] IpMask;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public Byte[] MacAddr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public Byte[] GwAddr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public Byte[] ServAddr;
            /// <summary>High byte first.</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public Byte[] Port;
            public Byte NetMode;
        }

        /// <summary>
        /// Reply common to most requests: Result 0 is success.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_RET_COMMON_STRU
        {
            /// <summary>
            /// MachineId comes first and Result second. The delete-employee and fingerprint replies
            /// open with the same 8-byte prefix.
            /// </summary>
            public UInt32 MachineId;
            public Int32 Result;
        }

        /// <summary>
        /// Byte for byte the same 8 bytes as CCHEX_RET_COMMON_STRU, as are CCHEX_RET_REBOOT_STRU
        /// and CCHEX_RET_DEL_RECORD_STRU. A buffer marshaled as any of them gives the same
        /// MachineId and Result.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_RET_GET_BASIC_CFG_STRU
        {
            public UInt32 MachineId;
            public Int32 Result;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_RET_REBOOT_STRU
        {
            public UInt32 MachineId;
            public Int32 Result;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_RET_DEL_RECORD_STRU
        {
            public UInt32 MachineId;
            public Int32 Result;
        }

        /// <summary>
        /// 13 bytes: the 8-byte MachineId and Result, then a 5-byte EmployeeId. Every structure
        /// here that carries an EmployeeId uses that same 5-byte width.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_RET_DEL_EMPLOYEE_INFO_STRU
        {
            public UInt32 MachineId;
            public Int32 Result;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public Byte[] EmployeeId;
        }

        /// <summary>
        /// Addr is the terminal's address as "ip:port".
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_RET_DEV_LOGIN_STRU
        {
            /// <summary>
            /// Unlike the replies above, the login and logout records begin with DevIdx rather than
            /// MachineId, tying the connection index to the machine id. They are 32 bytes in all.
            /// </summary>
            public Int32 DevIdx;
            public UInt32 MachineId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)] public Byte[] Addr;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_RET_DEV_LOGOUT_STRU
        {
            public Int32 DevIdx;
            public UInt32 MachineId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)] public Byte[] Addr;
        }

        /// <summary>
        /// 16 bytes: the machine id followed by three unsigned counters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_RET_DEV_STATUS_STRU
        {
            public UInt32 MachineId;
            public UInt32 EmployeeNum;
            public UInt32 FingerPrtNum;
            public UInt32 RecordNum;
        }

        /// <summary>
        /// Five bytes in all: with Pack = 1, nothing pads the trailing status byte out to 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_RET_GET_SPECIAL_STATUS_STRU
        {
            public UInt32 MachineId;
            public Byte status;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_RET_RECORD_INFO_STRU
        {
            public UInt32 MachineId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public Byte[] EmployeeId;
        }

        /// <summary>
        /// A fingerprint template: fp_len bytes of Data.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_RET_DLFINGERPRT_STRU
        {
            public UInt32 MachineId;
            public Int32 Result;
            /// <summary>
            /// Data always spans 2048 bytes whatever the template size; only its first fp_len bytes
            /// hold the template.
            /// </summary>
            public UInt32 fp_len;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2048)] public Byte[] Data;
        }

        /// <summary>
        /// A user record; sent by CChex_ModifyPersonInfo and returned with TotalCnt, the number of
        /// matching users, by CChex_GetOnePersonInfo.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_RET_PERSON_INFO_STRU
        {
            /// <summary>
            /// 96 bytes with Pack = 1: 4+4+5+64+4+1+4+1+1+1+4+1+1+1.
            /// </summary>
            public UInt32 MachineId;
            public Int32 TotalCnt;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public Byte[] EmployeeId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public Byte[] EmployeeName;
            /// <summary>
            /// The password is signed here but unsigned in CCHEX_SET_BASIC_CFG_INFO_STRU;
            /// password_len is sent beside it as a separate byte.
            /// </summary>
            public Int32 password;
            public Byte password_len;
            public UInt32 card_id;
            public Byte DepartmentId;
            public Byte GroupId;
            public Byte Mode;
            public UInt32 Fp_Status;
            public Byte Special;
            public Byte Rserved1;
            public Byte Rserved2;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_GET_ONE_EMPLOYEE_INFO_STRU
        {
            /// <summary>
            /// Five bytes: just the EmployeeId that CChex_GetOnePersonInfo asks about.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public Byte[] EmployeeId;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_DEL_PERSON_INFO_STRU
        {
            /// <summary>
            /// Six bytes: the EmployeeId followed by one operation byte.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public Byte[] EmployeeId;
            public Byte operation;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_ADD_FINGERPRINT_ONLINE_STRU_EXT_INF
        {
            /// <summary>
            /// Six bytes: the EmployeeId followed by one BackupNum byte.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public Byte[] EmployeeId;
            public Byte BackupNum;
        }

        /// <summary>
        /// Fields left at 0xFF are not changed on the terminal.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_SET_BASIC_CFG_INFO_STRU
        {
            /// <summary>
            /// 13 bytes: a 4-byte password followed by nine one-byte settings.
            /// </summary>
            public UInt32 password;
            public Byte pwd_len;
            public Byte delay_for_sleep;
            public Byte volume;
            public Byte language;
            public Byte date_format;
            public Byte time_format;
            public Byte machine_status;
            public Byte modify_language;
            public Byte reserved;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_GET_BASIC_CFG_INFO2_STRU_EXT_INF
        {
            /// <summary>
            /// 13 one-byte settings, 13 bytes in all, sent by ref through
            /// CChex_SetBasicConfigInfo2.
            /// </summary>
            public Byte compare_level;
            public Byte wiegand_range;
            public Byte wiegand_type;
            public Byte work_code;
            public Byte real_time_send;
            public Byte auto_update;
            public Byte bell_lock;
            public Byte lock_delay;
            public Byte record_over_alarm;
            public Byte re_attendance_delay;
            public Byte door_sensor_alarm;
            public Byte bell_delay;
            public Byte correct_time;
        }

        /// <summary>
        /// The basic part of a search answer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_UDP_SEARCH_STRU
        {
            /// <summary>
            /// 66 bytes: 4+4+1+16+16 plus the 25-byte network block. Here Result comes before
            /// MachineId.
            /// </summary>
            public Int32 Result;
            public UInt32 MachineId;
            public Byte DevHardwareType;
            /// <summary>
            /// DevType and Version are 16-byte fixed text fields.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public Byte[] DevType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public Byte[] Version;
            public CCHEX_NETCFG_INFO_STRU DevNetInfo;
        }

        /// <summary>
        /// A search answer of a terminal with DNS and URL settings (hardware type 167).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_UDP_SEARCH_WITH_DNS_STRU
        {
            /// <summary>
            /// 66 + 4 + 100 = 170 bytes.
            /// </summary>
            public CCHEX_UDP_SEARCH_STRU BasicSearch;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public Byte[] Dns;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)] public Byte[] Url;
        }

        /// <summary>
        /// One entry of the search answer; the same size as CCHEX_UDP_SEARCH_WITH_DNS_STRU.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_UDP_SEARCH_STRU_EXT_INF
        {
            public Int32 Result;
            public UInt32 MachineId;
            public Byte DevHardwareType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public Byte[] DevType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public Byte[] Version;
            public CCHEX_NETCFG_INFO_STRU DevNetInfo;
            /// <summary>
            /// 104 = 4 + 100 bytes, the Dns and Url of CCHEX_UDP_SEARCH_WITH_DNS_STRU. An entry can
            /// therefore be re-marshaled as that type, whose BasicSearch covers the first 66 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)] public Byte[] ExtInfo;
        }

        /// <summary>
        /// The search answer: DevNum entries of dev_net_info.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_UDP_SEARCH_ALL_STRU_EXT_INF
        {
            /// <summary>
            /// Only the first DevNum of the 64 entries are answers.
            /// </summary>
            public Int32 DevNum;
            /// <summary>
            /// 64 fixed entries of 170 bytes make 10880 bytes, or 10884 with DevNum. This is the
            /// largest structure declared here, so a CChex_Update buffer of 10884 bytes fits any of
            /// them.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public CCHEX_UDP_SEARCH_STRU_EXT_INF[] dev_net_info;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CCHEX_UDP_SET_DEV_CONFIG_STRU_EXT_INF
        {
            /// <summary>
            /// 161 bytes: 25 network bytes, then 3 Padding bytes that put Reserved at offset 28,
            /// then 4+12+12+1+4+100.
            /// </summary>
            public CCHEX_NETCFG_INFO_STRU DevNetInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public Byte[] Padding;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public Byte[] Reserved;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public Byte[] DevUserName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public Byte[] DevPassWord;
            public Byte DevHardwareType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public Byte[] Dns;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)] public Byte[] Url;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Takes no handle and returns nothing; besides CChex_Start, it is the only function that
        /// needs no handle.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CChex_Init();

        /// <summary>
        /// Returns the SDK handle, IntPtr.Zero on failure.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CChex_Start();

        /// <summary>
        /// Ends the SDK instance behind the handle that CChex_Start returned.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CChex_Stop(IntPtr CchexHandle);

        /// <summary>
        /// Three integer flags for the SDK as a whole: the call takes the handle but no DevIdx.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CChex_SetSdkConfig(IntPtr CchexHandle, Int32 SetRecordflag, Int32 SetLogFile, Int32 SetDebugFlag);

        /// <summary>
        /// Takes the next event: 0 when there is none, a negative value when Buff is too small,
        /// else the size written to Buff.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CChex_Update(IntPtr CchexHandle, Int32[] DevIdx, Int32[] Type, IntPtr Buff, Int32 Len);

        /// <summary>
        /// Ip is the address as text bytes; the login (or the connect failure) comes as an event.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CCHex_ClientConnect(IntPtr CchexHandle, Byte[] Ip, Int32 Port);

        /// <summary>
        /// Takes the connection index, not the machine id; CChex_Find_DevIdx_By_MachineId turns the
        /// one into the other.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CCHex_ClientDisconnect(IntPtr CchexHandle, Int32 DevIdx);

        /// <summary>
        /// Maps a machine id to the connection index that every per-terminal call takes as DevIdx.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CChex_Find_DevIdx_By_MachineId(IntPtr CchexHandle, UInt32 MachineId);

        /// <summary>
        /// Sends the search; the answer comes later through CChex_Update as a
        /// CCHEX_UDP_SEARCH_ALL_STRU_EXT_INF.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CCHex_Udp_Search_Dev(IntPtr CchexHandle);

        /// <summary>
        /// Takes no DevIdx, unlike the calls below; the 161-byte structure goes by reference.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CCHex_Udp_Set_Dev_Config(IntPtr CchexHandle, ref CCHEX_UDP_SET_DEV_CONFIG_STRU_EXT_INF Config);

        /// <summary>
        /// Reboot, system init and user-area init each take only the handle and a connection index.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CChex_RebootDevice(IntPtr CchexHandle, Int32 DevIdx);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CChex_InitSystem(IntPtr CchexHandle, Int32 DevIdx);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CChex_InitUserArea(IntPtr CchexHandle, Int32 DevIdx);

        /// <summary>
        /// The date and time go as six separate Int32 values rather than a packed timestamp.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CChex_SetTime(IntPtr CchexHandle, Int32 DevIdx, Int32 Year, Int32 Month, Int32 Day, Int32 Hour, Int32 Min, Int32 Sec);

        /// <summary>
        /// The 13-byte structure goes by ref and is marshaled into native memory for the call.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CChex_SetBasicConfigInfo(IntPtr CchexHandle, Int32 DevIdx, ref CCHEX_SET_BASIC_CFG_INFO_STRU Config);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CChex_SetBasicConfigInfo2(IntPtr CchexHandle, Int32 DevIdx, ref CCHEX_GET_BASIC_CFG_INFO2_STRU_EXT_INF Config);

        /// <summary>
        /// Asks for one user by its 5-byte EmployeeId. The record comes back as a
        /// CCHEX_RET_PERSON_INFO_STRU with TotalCnt.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CChex_GetOnePersonInfo(IntPtr CchexHandle, Int32 DevIdx, ref CCHEX_GET_ONE_EMPLOYEE_INFO_STRU Person);

        /// <summary>
        /// Person is passed by ref as one 96-byte record, with PersonNum as a single byte.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CChex_ModifyPersonInfo(IntPtr CchexHandle, Int32 DevIdx, ref CCHEX_RET_PERSON_INFO_STRU Person, Byte PersonNum);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CChex_DeletePersonInfo(IntPtr CchexHandle, Int32 DevIdx, ref CCHEX_DEL_PERSON_INFO_STRU Person);

        /// <summary>
        /// Here EmployeeId is a plain byte array rather than a structure. FingerData goes with
        /// DataLen, the number of its bytes to send.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CChex_UploadFingerPrint(IntPtr CchexHandle, Int32 DevIdx, Byte[] EmployeeId, Byte FingerIdx, Byte[] FingerData, Int32 DataLen);

        /// <summary>
        /// The 6-byte parameter goes by ref. FingerIdx in CChex_UploadFingerPrint and BackupNum
        /// here are both single bytes.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 CCHex_AddFingerprintOnline(IntPtr CchexHandle, Int32 DevIdx, ref CCHEX_ADD_FINGERPRINT_ONLINE_STRU_EXT_INF Param);

        #endregion
    }
}
