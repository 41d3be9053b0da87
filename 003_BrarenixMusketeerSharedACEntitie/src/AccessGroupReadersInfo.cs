/*
 * Carries four int-keyed lookup tables in one serializable object: names for access groups,
 * readers and time zones, plus a nested table whose outer int key leads to an inner int-to-int
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [CLSCompliant(false), DataContract, Serializable]
    public class AccessGroupReadersInfo
    {
        [DataMember]
        public Dictionary<int, string> AccessGroupsInfo{ get; set; }
        [DataMember]
        public Dictionary<int, string> ReadersInfo { get; set; }
        [DataMember]
        public Dictionary<int, string> TimeZonesInfo { get; set; }
        [DataMember]
        public Dictionary<int, Dictionary<int,int>> AccessGroupReaderTimeZoneInfo { get; set; }
 
        /// <summary>
        /// Starts every dictionary empty so callers can add entries without null checks.
        /// DataContractSerializer does not run this constructor, so a payload that lacks a member
        /// leaves that property null.
        /// </summary>
        public AccessGroupReadersInfo()
        {
            AccessGroupsInfo = new Dictionary<int, string>();
            ReadersInfo = new Dictionary<int, string>();
            TimeZonesInfo = new Dictionary<int, string>();
            AccessGroupReaderTimeZoneInfo = new Dictionary<int, Dictionary<int, int>>();
        }
    }  
}
