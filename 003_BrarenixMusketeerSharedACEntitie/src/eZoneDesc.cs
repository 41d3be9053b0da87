/*
 * Names zone descriptions, numbered by declaration order from Attic 0 through Custome5 42; the
 * fixed names run alphabetically, so adding one in its alphabetical place renumbers every later
 * member, including the custom ones.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eZoneDesc
    {
        [EnumMember] Attic,
        [EnumMember] BackDoor,
        [EnumMember] BackYard,
        [EnumMember] Basement,
        [EnumMember] BathRoom,
        [EnumMember] BedRoom,
        [EnumMember] ChildRoom,
        [EnumMember] Closet,
        [EnumMember] Den,
        [EnumMember] DiningRoom,
        [EnumMember] Downstairs,
        [EnumMember] Elevator,
        [EnumMember] Emergency,
        [EnumMember] Fire,
        [EnumMember] FrontYard,
        [EnumMember] Garage,
        [EnumMember] GarageDoor,
        [EnumMember] Gate,
        [EnumMember] GuestBathroom,
        [EnumMember] GuestRoom,
        [EnumMember] Hall,
        [EnumMember] Kitchen,
        [EnumMember] LaundryRoom,
        [EnumMember] Library,
        [EnumMember] LivingRoom,
        [EnumMember] LowerBathroom,
        [EnumMember] MainEnterace,
        [EnumMember] MasterBathroom,
        [EnumMember] MasterBedroom,
        [EnumMember] Office,
        [EnumMember] StorageRoom,
        [EnumMember] Store,
        [EnumMember] UpperBathroom,
        [EnumMember] Upstairs,
        [EnumMember] VehicleDoor,
        [EnumMember] Walkway,
        [EnumMember] WareHouse,
        [EnumMember] YardDoor,
        /// <summary>
        /// The five custom entries take values 38 to 42 and are the last members marked EnumMember.
        /// </summary>
        [EnumMember] Custome1,
        [EnumMember] Custome2,
        [EnumMember] Custome3,
        [EnumMember] Custome4,
        [EnumMember] Custome5,
        /// <summary>
        /// Custom1 to Custom5 are aliases of these values without EnumMember, so a data-contract
        /// serializer writes them as Custome1 to Custome5.
        /// </summary>
        Custom1 = Custome1,
        Custom2 = Custome2,
        Custom3 = Custome3,
        Custom4 = Custome4,
        Custom5 = Custome5,
    }
}
