/*
 * Numeric limits stored as enum values, read by casting a member to int. Several members share a
 * value; TimeZone, AntipassGroup, InputOutputGroup and VehicleAccessGroup are all 128. Because of
 * this, ToString or Enum.GetName on such a value cannot tell which limit was meant.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;


    [DataContract]
    [Serializable]
    public enum eMaxValue
    {
        [EnumMember]
        DefaultMAX = 10000000,
        [EnumMember]
        AccessGroupUnouthorized = 1000000,
        [EnumMember]
        VisitorDepartment = 10000,
        [EnumMember]
        TimeZone = 128,
        [EnumMember]
        TimeZone215 = 32,
        [EnumMember]
        TimeZone825 = 256,
        [EnumMember]
        Holliday = 64,
        [EnumMember]
        AntipassGroup = 128,
        [EnumMember]
        InputOutputGroup = 128,
        [EnumMember]
        VehicleAccessGroup = 128,
        [EnumMember]
        PanelsInNetwork = 32,
        [EnumMember]
        PanelsInNetwork825 = 16,
        [EnumMember]
        Networks = 1024,
        /// <summary>
        /// LinksPanel at 100000000 is the largest value and still fits in an int, whose maximum is
        /// about 2.1 billion.
        /// </summary>
        [EnumMember]
        LinksPanel = 100000000,
        /// <summary>
        /// Limits that depend on the panel model are separate members; for example, the user card
        /// limit is 100000 for AC825, 30000 for AC225 and 5000 for AC215. InputOutputGroup825 at
        /// 2176 is likewise separate from InputOutputGroup at 128.
        /// </summary>
        [EnumMember]
        UsersCardsAC825 = 100000,
        [EnumMember]
        UsersCardsAC225 = 30000,

        [EnumMember]
        UsersCardsAC215 = 5000,
        [EnumMember]
        EventNumberAC215 = 5000,
        [EnumMember]
        EventNumberAC225 = 20000,
        [EnumMember]
        EventNumberAC825 = 500000,
        [EnumMember]
        AccessGroupUnouthorizedOld = 32001,
        [EnumMember]
        InputOutputGroup825 = 2176,
        [EnumMember]
        InOutGroupsInDownload = 5,
        [EnumMember]
        UserCountMax = 1000,

        [EnumMember]
        InterlockGroup = 64,
        [EnumMember]
        InterlockGroupInDownload = 4,
        [EnumMember]
        DoorsInInterlockGroup = 5,
        [EnumMember]
        CarParkingGroupOldpanel = 127,
        [EnumMember]
        CarParkingGroupAC825 = 255,
        [EnumMember]
        DualAuthenticationReadersInNetwork = 30,
        [EnumMember]
        IpAddressMDN32 = 249
    }
}
