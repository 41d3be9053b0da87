/*
 * Rule codes for a reader data format, each equal to the ASCII code of the capital letter its name
 * starts with, so 0x45 is 'E' for E_even_parity and 0x4E is 'N'. The values are sparse, so only
 * these eleven codes have names.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eRuleTypeRederFormat : int
    {
        [EnumMember]
        E_even_parity = 0x45,

        [EnumMember]
        O_odd_parity = 0x4F,

        [EnumMember]
        S_checksum = 0x53,

        [EnumMember]
        X_checkxor = 0x58,

        [EnumMember]
        D_id_data = 0x44,

        [EnumMember]
        B_bcd_data = 0x42,

        [EnumMember]
        F_facility_code_data = 0x46,

        [EnumMember]
        W_where_for_checksum_checkxor = 0x57,

        [EnumMember]
        R_all_bytes_of_data_reversed = 0x52,

        [EnumMember]
        Z_data_reverse_bit = 0x5A,

        [EnumMember]
        N_data_reverse_nibbel = 0x4E,
    }
}
