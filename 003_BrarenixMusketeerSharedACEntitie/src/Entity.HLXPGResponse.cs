/*
 * Holds the PG response value sets and eClassEntityHlxPGResponse, which names six PG response
 * settings with implicit values 0 to 5. The action, PG, active-on and trigger sets repeat the
 * numbers of eHLXPGResponseAction, eHLXPGResponse, eHLXOutputResponseActive and
 * eHLXOutputResponseTrigger. A value cast between each pair therefore keeps its name.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract]
    public enum eEnumHLXPGResponseAction
    {
        [EnumMember]
        TurnInactive = 0,
        [EnumMember]
        GoIDLE = 1,
        [EnumMember]
        Ignore = 2,
        [EnumMember]
        TurnActive = 3,
        [EnumMember]
        TurnOnDelayed = 4,
        [EnumMember]
        TurnOff = 5,
        [EnumMember]
        Disarm = 6,
        [EnumMember]
        Arm = 7,
        [EnumMember]
        Arm_Instant = 8,
    }

    [DataContract]
    public enum eEnumHLXPGResponse
    {
        [EnumMember]
        PG1 = 0,
        [EnumMember]
        PG2 = 2,
        [EnumMember]
        PG3 = 4,
        [EnumMember]
        PG4 = 6,
    }

    [DataContract]
    public enum eHLXOutputActiveOn
    {
        [EnumMember]
        OutputActive = 0,
        [EnumMember]
        OutputInactive = 1
    }
    [DataContract]
    public enum eOutputResponse_TriggerBy
    {
        [EnumMember]
        PG1 = 0,
        [EnumMember]
        PG2 = 8,
        [EnumMember]
        PG3 = 48,
        [EnumMember]
        PG4 = 56,
    }
    /// <summary>
    /// Instantaneous is 0 and TimerAction is 5; a new setting belongs at the end so the others keep
    /// their numbers.
    /// </summary>
    [DataContract]
    public enum eClassEntityHlxPGResponse
    {
        [EnumMember]
        Instantaneous,
        [EnumMember]
        InstantaneousAction,
        [EnumMember]
        ResponseAction,
        [EnumMember]
        ResponseZone,
        [EnumMember]
        Timer,
        [EnumMember]
        TimerAction,
    }
}
