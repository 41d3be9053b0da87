/*
 * Category codes 0 to 25, each declared with an explicit value and EnumMember, so every member
 * takes part in the data contract under its own name.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Codes 17 to 19 are unassigned. Members after VallafenCamera carry explicit values, so deleting
    /// one does not shift the others.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eEvents
    {
        /// <summary>
        /// None at 0 is what a new or unset field of this type holds.
        /// </summary>
        [EnumMember] None = 0,
        [EnumMember] Events = 1,
        [EnumMember] Networks = 2,
        [EnumMember] TimeZones = 3,
        [EnumMember] AccessGroups = 4,
        [EnumMember] Cards = 5,
        [EnumMember] Users = 6,
        [EnumMember] Holidays = 7,
        [EnumMember] Operators = 8,
        [EnumMember] Reports = 9,
        [EnumMember] Database = 10,
        [EnumMember] Firmware = 11,
        [EnumMember] GlobalAntipassback = 12,
        [EnumMember] AccessArea = 13,
        [EnumMember] StatusMap = 14,
        [EnumMember] General = 15,
        [EnumMember] VallafenCamera = 16,
        [EnumMember] AlarmHandle = 20,
        [EnumMember] AntipassHandle = 21,
        [EnumMember] Biometrics = 22,
        [EnumMember] Fingerprint = 23,
        [EnumMember] Terminal = 24,
        [EnumMember] Face = 25
    }
}
