/*
 * Describes a tag as a serializable entity with a colour, a location, wallet position fields and
 * an active flag that starts true. Its hexadecimal id is always derived from ID.
 */
using System;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ResourceCultures;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DTTagInfo : BaseEntityInfo
    {
        public static readonly int IdLength = 6; // card own HEX length

        #region DataMember Properties

        [DataMember]
        public int iColor { get; set; }

        [DataMember]
        public string tLocation { get; set; }

        private string tHex = null;
        [DataMember]
        public string tIdHEX
        {
            get
            {
                // Formatted from ID with IdLength 6, shorter than a reader's 8.
                return Validation.IntToHEX(ID, IdLength);
            }
            set
            {
                // The value is kept in tHex, which the getter ignores, so a deserialized tIdHEX is
                // replaced by ID's form on the next read.
                tHex = value;
            }
        }
        #endregion
        public DTTagInfo()
        {

        }

        #region Unused DataMember
        [DataMember]
        public int WalletID { get; set; }

        [DataMember]
        public int IndexInWallet { get; set; }

        [DataMember]
        public int DigitalTagID { get; set; }

        [DataMember]
        public DTTagType IdDTTagType { get; set; }

        [DataMember]
        public string eventName { get; set; }
        #endregion

        private bool _bIsActive = true;
        /// <summary>
        /// Starts true for every new tag until set otherwise.
        /// </summary>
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
