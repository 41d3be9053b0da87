using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Global Antipassback Temporary info object
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class GlobalAntipUserSlotInfo : BaseEntityInfo
    {
        #region Constructor
        /// <summary>
        /// Parameterless constructor 
        /// </summary>
        public GlobalAntipUserSlotInfo()
			: base()
        {
            //initalize to now
            this.Created = DateTime.Now;
        }

        /// <summary>
        /// Overloaded constructor 
        /// </summary>
        /// <param name="panelidhard">Panel hardware Id</param>
        /// <param name="netid">Network Id</param>
        /// <param name="readernum">Reader number</param>
        /// <param name="userslot">User slot</param>
        /// <param name="blocked">Block Flags</param>
        public GlobalAntipUserSlotInfo(int panelidhard, int netid, int readernum, int userslot, int blocked)
            : this()
        {
            // The chained parameterless constructor has already set Created.
            this.PanelIdHardware = panelidhard;
            this.NetworkId = netid;
            this.ReaderNum = readernum;
            this.UserSlot = userslot;
            this.Blocked = blocked;
        }
        #endregion

        #region members
        /// <summary>
        /// Panel id
        /// </summary>
        [DataMember]
        public int PanelIdHardware { get; set; }

        /// <summary>
        /// Network Id
        /// </summary>
        [DataMember]
        public int NetworkId { get; set; }

        /// <summary>
        /// Reader number
        /// </summary>
        [DataMember]
        public int ReaderNum { get; set; }

        /// <summary>
        /// Topup UserSlot
        /// </summary>
        [DataMember]
        public int UserSlot { get; set; }

        /// <summary>
        ///  Block enumber or Unblock
        /// </summary>
        [DataMember]
        public int Blocked { get; set; }

        /// <summary>
        /// Time created
        /// </summary>
        [DataMember]
        public DateTime Created { get; set; }
        #endregion

        /// <summary>
        /// Useful fot debugging
        /// </summary>
        /// <returns>formatted string</returns>
        public string ToString()
        {
            return "{"+
                this.PanelIdHardware.ToString()+" "+
                this.NetworkId.ToString()+" "+
                this.ReaderNum.ToString()+" "+
                this.UserSlot.ToString()+" "+
                (this.Blocked == 2 ? "enter" : "exit")+" "+
                this.Created.ToShortTimeString()+
                "}";
        }
    }
}
