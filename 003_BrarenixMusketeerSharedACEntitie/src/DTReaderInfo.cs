/*
 * Describes a reader as a serializable entity with feedback flags, a location and an active flag
 * that starts true. Its hexadecimal id is always worked out from ID.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DTReaderInfo : BaseEntityInfo
    {
        public static readonly int IdLength = 8; // Reader own HEX length

        #region DataMember Properties
        [DataMember]
        public bool bBuzzer { get; set; }

        [DataMember]
        public bool bLED { get; set; }

        [DataMember]
		public bool bVibration { get; set; }

        [DataMember]
		public bool bDuration { get; set; }

        [DataMember]
        public string tLocation { get; set; }

        private string tHex = null;
        [DataMember]
        public string tIdHEX
        {
            get
            {
                // Built from ID padded to IdLength (8) by Validation.IntToHEX; the value set below
                // goes into tHex, which this getter never reads.
                return Validation.IntToHEX(ID, IdLength);
            }
            set
            {
                this.tHex = value;
            }
        }
        #endregion
        public DTReaderInfo()
        {

        }

        private bool _bIsActive = true;
        [DataMember]
        public bool IsActive
        {
            get { return _bIsActive; }
            set
            {
                _bIsActive = value;
            }
        }
    }
}
