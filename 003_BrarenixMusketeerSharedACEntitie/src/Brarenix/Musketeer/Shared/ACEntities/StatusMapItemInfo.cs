/*
 * Places one entity (EntityID, of kind eType) on the status map StatusMapID and stores how to draw
 * it: position, icon size, angle, colour as an int and font as raw bytes. Alarm, Antipassback and
 * Status each hold a ShowOnMapStatus, and ByMonitor is a separate flag.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class StatusMapItemInfo : BaseEntityInfo
    {
        [DataMember]
        public ShowOnMapStatus Alarm { get; set; }
        [DataMember]
        public ShowOnMapStatus Antipassback { get; set; }
        [DataMember]
        public bool ByMonitor { get; set; }
        [DataMember]
        public int EntityID { get; set; }
        [DataMember]
        public int IconSize { get; set; }
        /// <summary>
        /// System.Drawing.Point is a struct, so an item whose location was never set sits at (0,
        /// 0).
        /// </summary>
        [DataMember]
        public Point Location { get; set; }
        [DataMember]
        public ShowOnMapStatus Status { get; set; }
        [DataMember]
        public int StatusMapID { get; set; }
        [DataMember]
        public eEntityType eType { get; set; }
        [DataMember]
        public int iAngle { get; set; }
        [DataMember]
        public int iColor { get; set; }
        [DataMember]
        public byte[] tFont { get; set; }
    }
}
