/*
 * Result codes carried in an acknowledgement: 0x00 for success, 0x01 to 0x0C for named refusals
 * and errors, and 0xFF for a general failure. Casting any byte from 0x0D to 0xFE gives an unnamed
 * value.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eHlxAcknowledgeResponse
    {
        [EnumMember]
        CompletedSuccessfully = 0x00,
        [EnumMember]
        AuthCodeFailed = 0x01,
        [EnumMember]
        InvalidData = 0x02,  
        [EnumMember]
        InvalidMode = 0x03,   
        [EnumMember]
        ArmMode = 0x04,
        [EnumMember]
        CmsProcess = 0x05,       
        [EnumMember]
        PhoneProcess = 0x06,
        [EnumMember]
        UserProgramMode = 0x07,
        [EnumMember]
        NoAC = 0x08,
        [EnumMember]
        LowBattery = 0x09,    
        [EnumMember]
        WriteToFlashFail = 0x0A,   
        [EnumMember]
        IllegalCode = 0x0B,    
        [EnumMember]
        ChecsumError = 0x0C,
        [EnumMember]
        GeneralFailure = 0xFF,
        /// <summary>
        /// SUCCESS is only a second name for 0x00. It compares equal to CompletedSuccessfully, and
        /// ToString may return either name.
        /// </summary>
        SUCCESS = CompletedSuccessfully,
    }
}
