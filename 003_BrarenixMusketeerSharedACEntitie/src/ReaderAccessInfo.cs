/*
 * Holds the access pop-up and logging settings of one reader for one PC, given by ReaderId and
 * tPCName. It has flags for granted, denied, recorded and logged events, a pop-up enable flag, and
 * two close-by-timer flags, each paired with a close time.
 */
using System.Runtime.Serialization;
using System;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract, Serializable()]
    public sealed class ReaderAccessInfo : BaseEntityInfo
    {
        /// <summary>
        /// Both close times start ten seconds after DEFAULT_DATE, while both close-by-timer flags
        /// keep their default of false.
        /// </summary>
        public ReaderAccessInfo()
        {
            dtPopupTimeClose = DEFAULT_DATE.AddSeconds(10);
            dtAccessTimeClose = DEFAULT_DATE.AddSeconds(10);
        }
        [DataMember]
        public bool bGranted { get; set; }
        [DataMember]
        public bool bDenied { get; set; }
        [DataMember]
        public bool bRecorded { get; set; }
        [DataMember]
        public bool bLogged { get; set; }
        [DataMember]
        public bool bCloseAccessByTimer { get; set; }
        [DataMember]
        public DateTime dtAccessTimeClose { get; set; }
        [DataMember]
        public bool bClosePopupByTimer { get; set; }
        [DataMember]
        public DateTime dtPopupTimeClose { get; set; }
        [DataMember]
        public bool bPopupEnabled { get; set; }
        [DataMember]
        public int ReaderId { get; set; }
        [DataMember]
        public string tPCName { get; set; }
    }
}
