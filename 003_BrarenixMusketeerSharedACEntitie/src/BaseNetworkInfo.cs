/*
 * Shared network record for the panel model: an endpoint as four IP octets plus a port, the panels
 * on the network, daylight settings, site and type. New instances start with dtConnected at the
 * NOT_CONNECTED sentinel. Clone deep-copies the daylight object and each panel.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public abstract class BaseNetworkInfo : BaseEntityInfo
    {
        #region Data members

        /// <summary>
        /// The date for not connected network
        /// </summary>
        public static readonly DateTime NOT_CONNECTED = new DateTime(2000, 1, 1);

        #endregion

        #region Constructors

        protected BaseNetworkInfo()
            : base()
        {
            // dtConnected keeps the NOT_CONNECTED value until a connection time is stored.
            dtConnected = NOT_CONNECTED;
        }

        #endregion

        #region Public properties

        [DataMember]
        public virtual bool Is825 { get { return false; } protected set { value = false;} }

        [DataMember]
        public DateTime dtConnected {get;set;}

        [DataMember]
        public int iPort { get; set; }

        [DataMember]
        public byte wIp1 { get; set; }

        [DataMember]
        public byte wIp2 { get; set; }

       [DataMember]
        public byte wIp3 { get; set; }

        [DataMember]
        public byte wIp4 { get; set; }

        [DataMember]
        public BasePanelInfo[] Panels { get; set; }

        [DataMember]
        public NetworksDaylightInfo NetworkDaylight { get; set; }

        [DataMember]
        public int SiteID { get; set; }

        [DataMember]
        public eNetworkType wType { get; set; }

        [DataMember]
        public byte wRemoteLan { get; set; }

        #endregion

        public string IPAddress()
        {
            return wIp1.ToString() + "." + wIp2.ToString() + "." + wIp3.ToString() + "." + wIp4.ToString();
        }

        #region Protected properties

        /// <summary>
        /// Always reports TCP here; the protected setter discards its value.
        /// </summary>
        [DataMember]
        public virtual bool IsTCP { get { return true; } protected set { value = false; } }

        [DataMember]
        public eAcNetType eAcNetType { get; protected set; }

        #endregion

        #region Overloaded methods

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns></returns>
        public override Object Clone()
        {
            // After base.Clone, only NetworkDaylight and Panels are replaced with their own
            // clones; a null member stays null.
            BaseNetworkInfo clone = (BaseNetworkInfo)base.Clone();
            if (NetworkDaylight != null)
                clone.NetworkDaylight = (NetworksDaylightInfo)NetworkDaylight.Clone();
            if (Panels != null)
                clone.Panels = Panels.Select(ent => (BasePanelInfo)ent.Clone()).ToArray();

            return clone;
        }

        #endregion

    }
}
