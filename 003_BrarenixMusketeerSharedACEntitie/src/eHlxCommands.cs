/*
 * Command codes grouped by hex range: firmware steps from 0x01, file transfer from 0x14, downloads
 * at 0x40 to 0x4D and most requests at 0x60 to 0x72. Replies sit at 0x80 to 0x83, and uploads and
 * responses at 0xDA to 0xF2. A member with no explicit value takes the previous value plus one, so
 * its place in the list sets its code. A request and its upload differ by 0x80, for example
 * PanelInfoRequest 0x68 and PanelInfoUpload 0xE8.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eHlxCommands
    {
        [EnumMember]
        StartFirmwareUpdate = 0x01,    
        /// <summary>
        /// These four count up from StartFirmwareUpdate to 0x02, 0x03, 0x04 and 0x05, so reordering
        /// these lines changes their codes.
        /// </summary>
        [EnumMember]
        DownloadBlockFirmware,         
        [EnumMember]
        EndFirmwareUpdate,             
        [EnumMember]
        CancelUpdateFirmware,          
        [EnumMember]
        EraseEnded,                    
        [EnumMember]
        ChangeBoudrate = 0x0C,         
        [EnumMember]
        StartDownloadFile = 0x14,      
        [EnumMember]
        DownloadBlockFile,             
        [EnumMember]
        EndDownloadFile,  
        [EnumMember]
        SoundSelectedVoice,
        [EnumMember]
        KeepAliveRequest = 0x1E,
        /// <summary>
        /// 0x40 also carries the alias SET_TIME declared at the end, so ToString may return either
        /// name.
        /// </summary>
        [EnumMember]
        SystemStatusDownload = 0x40,
        [EnumMember]
        SecurityConfigurationDownload, 
        [EnumMember]
        AutomationConfigurationDownload, 
        [EnumMember]
        GlobalCommunicationSettingsDownload, 
        [EnumMember]
        CommunicationNumbersAndCodesDownload,
        /// <summary>
        /// EnrollingDownload is 0x45 and ZoneInformationDownload 0x46 by counting up from 0x40.
        /// 0x47 stays unnamed because PanelInfoDownload restarts at 0x48.
        /// </summary>
        [EnumMember]
        EnrollingDownload,
        [EnumMember]
        ZoneInformationDownload,       
        [EnumMember]
        PanelInfoDownload = 0x48, 
        [EnumMember]
        InstallerCodeDownload,
        [EnumMember]
        AuthorizationCodeDownload,
        [EnumMember]
        MessagesConfigurationDownload,
        [EnumMember]
        MaintenanceConfigurationDownload,
        [EnumMember]
        AutomationKeyOptionDownload,                                
        [EnumMember]
        SystemStatusRemotePcActivation = 0x4F, 
        [EnumMember]
        ResetPanel     = 0x50,              
        [EnumMember]
        GPRSOpenSocket = 0x51,            
        [EnumMember]
        KeepAliveResponce = 0x57,               
        [EnumMember]
        RSSIRequest = 0x5A,
        [EnumMember]
        GPRSSettingsRequest,
        [EnumMember]
        GPRSSettingsDownload,
        [EnumMember]
        SystemStatusRequest = 0x60,                       
        [EnumMember]
        SecurityConfigurationRequest, 
        [EnumMember]
        AutomationConfigurationRequest, 
        [EnumMember]
        GlobalCommunicationSettingsRequest, 
        [EnumMember]
        CommunicationNumbersAndCodesRequest, 
        [EnumMember]
        EnrollingRequest,
        [EnumMember]
        ZoneInformationRequest,        
        [EnumMember]
        EventsLogRequest,      
        [EnumMember]
        PanelInfoRequest,  
        [EnumMember]
        InstallerCodeRequest,
        /// <summary>
        /// RestorePanelToDefaults lands on 0x6A by counting, which is 0x4A + 0x20, yet there is no
        /// request counterpart of AuthorizationCodeDownload. MessagesConfigurationRequest follows
        /// at 0x6B.
        /// </summary>
        [EnumMember]
        RestorePanelToDefaults,
        [EnumMember]
        MessagesConfigurationRequest,
        [EnumMember]
        AutomationKeyOptionRequest = 0x6D,       
        [EnumMember]
        SystemBypassInfoRequest = 0x6F,            
        [EnumMember]
        EventsLogIndexRequest = 0x72,                               
        [EnumMember]
        AcknowledgeWithoutData  = 0x80,        
        [EnumMember]
        StatusResponse = 0x82,
        [EnumMember]
        WrongBlockNumber,
        [EnumMember]
        RSSIUpload = 0xDA,
        [EnumMember]
        GPRSSettingsUpload,      
        [EnumMember]
        SystemStatusUpload = 0xE0,
        [EnumMember]
        SecurityConfigurationUpload,
        [EnumMember]
        AutomationConfigurationUpload,
        [EnumMember]
        GlobalCommunicationSettingsUpload,
        [EnumMember]
        CommunicationNumbersAndCodesUpload,
        [EnumMember]
        EnrollingUpload,
        [EnumMember]
        ZoneInformationUpload,         
        [EnumMember]
        PanelInfoUpload = 0xE8,
        [EnumMember]
        InstallerCodeUpload,       
        [EnumMember]
        MessagesConfigurationUpload = 0xEB,
        /// <summary>
        /// This member is declared out of order but pinned to 0x6C. Without the explicit value it
        /// would count on from 0xEB to 0xEC and share its value with
        /// MaintenanceConfigurationUpload.
        /// </summary>
        [EnumMember]
        MaintenanceConfigurationRequest = 0x6C,
        [EnumMember]
        MaintenanceConfigurationUpload = 0xEC,
        [EnumMember]
        AutomationKeyOptionUpload,
        [EnumMember]
        SystemBypassInfoResponse = 0xEF,
        /// <summary>
        /// EventsLogUpload is pinned to 0xE7, between ZoneInformationUpload 0xE6 and
        /// PanelInfoUpload 0xE8, although it is declared later.
        /// </summary>
        [EnumMember]
        EventsLogUpload = 0xE7,       
        [EnumMember]
        EventsLogIndexUpload= 0xF2,
        [EnumMember]
        UnknownCommand = 0xFF,
        /// <summary>
        /// The two Full values exceed a byte: 0x143 is 0x100 + 0x43 and 0x163 is 0x100 + 0x63. An
        /// unchecked cast to byte turns them into GlobalCommunicationSettingsDownload and
        /// GlobalCommunicationSettingsRequest, and a checked cast throws OverflowException.
        /// </summary>
        [EnumMember]
        FullCommunicationSettingsDownload = 0x143,
        [EnumMember]
        FullCommunicationSettingsRequest = 0x163,
        // Names the client's acknowledgement checks use: the time goes with the system status.
        SET_TIME = SystemStatusDownload, DOWNLOAD_FIRMWARE = DownloadBlockFirmware, UPLOAD_FIRMWARE = StartFirmwareUpdate
    }
}
