/*
 * Describes an operator account: a password, a permission level for each of eleven areas, a
 * Limited flag with lists of visible network, map and site IDs, and an auto-logout timeout. The
 * constructor gives a new operator read access in every area but AxTime. Clone copies the three
 * visibility arrays, so a cloned operator's lists can be edited without changing the original's.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract, Serializable()]
    public sealed class OperatorInfo : BaseEntityInfo
    {
        /// <summary>
        /// Ten areas start at Read and AxTime starts at None. The visibility arrays start empty
        /// rather than null, and Limited keeps its default of false.
        /// </summary>
        public OperatorInfo()
        {
            Visitors = eOperatorAuthorized.Read;
            Reports = eOperatorAuthorized.Read;
            Operators = eOperatorAuthorized.Read;
            Config = eOperatorAuthorized.Read;
            Networks = eOperatorAuthorized.Read;
            Events = eOperatorAuthorized.Read;
            Users = eOperatorAuthorized.Read;
            Groups = eOperatorAuthorized.Read;
            Timing = eOperatorAuthorized.Read;
            GlobalStatusMaps = eOperatorAuthorized.Read;
            AxTime = eOperatorAuthorized.None;
            Password = string.Empty;
            VisibleNetworks = new int[] { };
            VisibleMaps = new int[] { };
            VisibleSites = new int[] { };
            AutoLogoutTimeoutInMinutes = 0;
        }

        /// <summary>
        /// The operator ID treated as the administrator. Because it is a compile-time constant, its
        /// value is copied into any code that uses it.
        /// </summary>
        public const int ADMINISTRATOR_ID = 1;
        #region Operator Permissions
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public eOperatorAuthorized Events { get; set; }
        [DataMember]
        public eOperatorAuthorized Networks { get; set; }
        [DataMember]
        public eOperatorAuthorized Config { get; set; }
        [DataMember]
        public eOperatorAuthorized Users { get; set; }
        [DataMember]
        public eOperatorAuthorized Operators { get; set; }
        [DataMember]
        public eOperatorAuthorized Reports { get; set; }
        [DataMember]
        public eOperatorAuthorized Visitors { get; set; }
        [DataMember]
        public eOperatorAuthorized Timing { get; set; }
        [DataMember]
        public eOperatorAuthorized Groups { get; set; }
        [DataMember]
        public eOperatorAuthorized GlobalStatusMaps { get; set; }
        [DataMember]
        public eOperatorAuthorized AxTime { get; set; }
        #endregion
        #region Visibility
        [DataMember]
        public bool Limited { get; set; }
        [DataMember]
        public int[] VisibleNetworks { get; set; }
        [DataMember]
        public int[] VisibleMaps { get; set; }
        [DataMember]
        public int[] VisibleSites { get; set; }
        #endregion

        [DataMember]
        public int AutoLogoutTimeoutInMinutes { get; set; }

        /// <summary>
        /// Starts from the base class copy, then gives the clone its own copy of each non-null
        /// visibility array. The elements are ints, so changing one operator's visible networks,
        /// maps or sites never changes the other's. A null array is left as the base copy has it.
        /// </summary>
        public override object Clone()
        {
            OperatorInfo Clone = (OperatorInfo)base.Clone();
            if (this.VisibleNetworks != null)
                Clone.VisibleNetworks = (int[])this.VisibleNetworks.Clone();

            if (this.VisibleMaps != null)
                Clone.VisibleMaps = (int[])this.VisibleMaps.Clone();

            if (this.VisibleSites != null)
                Clone.VisibleSites = (int[])this.VisibleSites.Clone();

            return Clone;
        }
    }
}
