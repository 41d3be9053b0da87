/*
 * An access area record that nests its readers, its child areas and its parking groups as arrays
 * and points upward through IdParent.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class AccAreaInfo : BaseEntityInfo
    {
        [DataMember]
        public AccAreaReaderInfo[] AreaReaders { get; set; }
        /// <summary>
        /// Child areas are full AccAreaInfo objects, so a tree of areas serializes recursively;
        /// this class does not keep IdParent and ChildAreas in step, and no constructor fills any
        /// array, so every array stays null until it is set.
        /// </summary>
        [DataMember]
        public AccAreaInfo[] ChildAreas { get; set; }
        [DataMember]
        public int IdLevel { get; set; }
        [DataMember]
        public int IdParent { get; set; }
        [DataMember]
        public bool IsParking { get; set; }
        [DataMember]
        public UserGroupCarParkingInfo[] UserGroupCarParkings { get; set; }
        [DataMember]
        public bool bCarParkingByGroup { get; set; }
        /// <summary>
        /// Current and maximum parking counts are plain ints, and this class does not relate one to
        /// the other.
        /// </summary>
        [DataMember]
        public int iCarParkingCurrCounter { get; set; }
        [DataMember]
        public int iCarParkingMaxCounter { get; set; }
        [DataMember]
        public string tDescAccessArea { get; set; }
        [DataMember]
        public string tDescCarParking { get; set; }
    }
}
