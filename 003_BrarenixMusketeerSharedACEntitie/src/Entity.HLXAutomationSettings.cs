/*
 * Lists the HLX automation option values for phone arming, callbacks, message types and dial
 * behaviour, plus eClassEntityHlxAutomationSettings, which names each setting. Several on/off sets
 * write their 0 member second, which does not change the values. The two message type sets start
 * at 1 and have no 0 member.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// The counter values are high, unevenly spaced numbers from 65503 to 65510 and must be kept
    /// exactly as written.
    /// </summary>
    [DataContract]
    public enum eEnumHLXHangUpIfNotAnsweredReapeatCounter
    {
        [EnumMember]
        AllLabel = 65503,
        [EnumMember]
        AllLabelCall = 65504,
        [EnumMember]
        SequentiallyLabelCall = 65506,
        [EnumMember]
        PageFlowLabelCall = 65507,
        [EnumMember]
        PageFlowLabelCall_2 = 65509,
        [EnumMember]
        SequentiallyLabelCall_2 = 65510,
    }

    /// <summary>
    /// Enable is written first but Disable is 0, so an unset field reads as Disable.
    /// </summary>
    [DataContract]
    public enum eEnumHLXArmingDisarmingViaPhone
    {
        [EnumMember]
        Enable = 1,
        [EnumMember]
        Disable = 0,
    }

    /// <summary>
    /// RALBETO and email codes for the same label differ by 1 (for example 65377 and 65378); all other
    /// parts of the code are shared.
    /// </summary>
    [DataContract]
    public enum eEnumHLXMessageEventViaRalbetoEmail
    {
        [EnumMember]
        Disable = 0,
        /// <summary>
        /// Label 4 (65281) is the lowest value and label 3 (65473) the highest, so sorting by value
        /// does not follow the label numbers.
        /// </summary>
        [EnumMember]
        Ralbeto_Label_1_Call = 65377,
        [EnumMember]
        Ralbeto_Label_2_Call = 65409,
        [EnumMember]
        Ralbeto_Label_3_Call = 65473,
        [EnumMember]
        Ralbeto_Label_4_Call = 65281,
        [EnumMember]
        Ralbeto_Label_5_Call = 65345,
        [EnumMember]
        Email_Label_1_Call = 65378,
        [EnumMember]
        Email_Label_2_Call = 65410,
        [EnumMember]
        Email_Label_3_Call = 65474,
        [EnumMember]
        Email_Label_4_Call = 65282,
        [EnumMember]
        Email_Label_5_Call = 65346,
    }

    /// <summary>
    /// The values start at 1, so default(eEnumHLXMessageTypeCode) is 0, which has no name;
    /// eEnumHLXMessageTypePhone is built the same way.
    /// </summary>
    [DataContract]
    public enum eEnumHLXMessageTypeCode
    {
        [EnumMember]
        PlainText = 1,
        [EnumMember]
        Binary = 2,
    }

    [DataContract]
    public enum eEnumHLXMessageTypePhone
    {
        [EnumMember]
        PlainText = 1,
        [EnumMember]
        DTMF = 2,
    }

    [DataContract]
    public enum eEnumHLXAutomationControlViaPhone
    {
        [EnumMember]
        Disable = 0,
        [EnumMember]
        Start = 1,
    }

    /// <summary>
    /// Off is 0 and therefore the default, even though On is written first; eEnumHLXWaitForDialtone
    /// has the same layout.
    /// </summary>
    [DataContract]
    public enum eEnumHLXDoubleRingsRingBack
    {
        [EnumMember]
        On = 1,
        [EnumMember]
        Off = 0,
    }

    [DataContract]
    public enum eEnumHLXVoiceMessages
    {
        [EnumMember]
        IncludeNamesAndFacilityInCallout = 0,
        [EnumMember]
        FacilityAndPrompts = 1,
    }

    [DataContract]
    public enum eEnumHLXWaitForDialtone
    {
        [EnumMember]
        On = 1,
        [EnumMember]
        Off = 0,
    }

    /// <summary>
    /// The setting names are numbered implicitly 0 to 17, with ArmingDisarmingViaPhone first and
    /// WaitForDialtone last. Inserting a name shifts every later number.
    /// </summary>
    [DataContract]
    public enum eClassEntityHlxAutomationSettings
    {
        [EnumMember]
        ArmingDisarmingViaPhone,
        [EnumMember]
        Code,
        [EnumMember]
        DifferentResendingDelayTime,
        [EnumMember]
        DoubleRingsRingBack,
        [EnumMember]
        FireRestoreCall,
        [EnumMember]
        FireRestoreMessage,
        [EnumMember]
        HangUpIfNotAnswered,
        [EnumMember]
        HangUpIfNotAnsweredRepeatCounter,
        [EnumMember]
        MessageEventViaRalbetoEmail,
        [EnumMember]
        MessageTypeCode,
        [EnumMember]
        MessageEventViaRalbetoEmailMessageTypePhone,
        [EnumMember]
        AutomationControlViaPhone,
        [EnumMember]
        PanicCedentialControl,
        [EnumMember]
        PanicMessage,
        [EnumMember]
        RestoreCall,
        [EnumMember]
        RestoreMessage,
        [EnumMember]
        VoiceMessages,
        [EnumMember]
        WaitForDialtone,
    }
}
