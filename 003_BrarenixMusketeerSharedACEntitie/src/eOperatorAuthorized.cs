/*
 * Grades an operator's access as None 0, Read 1 or Modify 2; every further member is an alias of
 * one of these three values.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eOperatorAuthorized
    {
        /// <summary>
        /// Because aliases share a value, a switch cannot have case labels for both Modify and,
        /// say, Full, and a comparison with any Modify alias matches every value of 2.
        /// </summary>
        [EnumMember] None = 0,
        [EnumMember] Read = 1,
        [EnumMember] Modify = 2,
        /// <summary>
        /// The rights names of the client screens: every editing right is Modify, the view-only
        /// ones Read.
        /// </summary>
        ALL = Modify,
        AUTH_FULL = Modify,
        AUTH_V = Modify,
        All = Modify,
        Authorized = Modify,
        Edit = Modify,
        EditModify = Modify,
        Enable = Modify,
        Full = Modify,
        Full_control = Modify,
        High = Modify,
        Master = Modify,
        NoNetLvlFullControl = Modify,
        OA_READ_WRITE = Modify,
        READ_WRITE = Modify,
        RW = Modify,
        ReadWrite = Modify,
        Regular = Modify,
        Veritrax = Modify,
        Write = Modify,
        aaReadWrite = Modify,
        eFull = Modify,
        except = Modify,
        rda_Write = Modify,
        system = Modify,
        ReadOnly = Read,
        Single_View = Read,
        NotAuthorized = None,
    }
}
