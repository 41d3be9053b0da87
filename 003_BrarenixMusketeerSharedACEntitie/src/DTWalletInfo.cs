/*
 * Describes a wallet as a named, typed group of tags and event combinations, with an active flag
 * that starts true. Equals matches wallets by ID and by the ordered IDs of their tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ResourceCultures;
using SharedResources = Brarenix.Musketeer.Shared.SharedResources;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DTWalletInfo : BaseEntityInfo
    {
        public static readonly int IdLength = 6;

        #region DataMember Properties
        [DataMember]
        public string tDTName { get; set; }

        [DataMember]
        public string tDTWalletType { get; set; }

        [DataMember]
        public List<DTTagInfo> WalletTagList { get; set; }

        [DataMember]
        public List<DTEventCombinationsInfo> WalletCombinationList { get; set; }
        #endregion

        private string tHex = null;

        public DTWalletInfo()
        {

        }

        public bool Equals(object obj)
        {
            // Objects of another runtime type or with another ID are unequal at once.
            if (obj.GetType() != this.GetType() || ((DTWalletInfo)obj).ID != this.ID)
                return false;

            bool b = true;

            DTWalletInfo o = (DTWalletInfo)obj;

            // Fails when exactly one of the two tag lists is null, or when both exist and their
            // counts differ; for example, 4 tags against 3.
            if ((o == null && this != null) || (o.WalletTagList == null) != (this.WalletTagList == null)
                || (o.WalletTagList != null && ((o.WalletTagList.Count < 1 && this.WalletTagList.Count > 0) ||
                o.WalletTagList.Count != this.WalletTagList.Count)))
                return false;

            // Both lists are null by this point, which counts as equal.
            if (o.WalletTagList == null)
                return b;

            for (int i = 0; i < o.WalletTagList.Count; i++)
            {
                // Only tag IDs are compared, in order, so [1,2] and [2,1] differ;
                // WalletCombinationList and the names are not compared.
                if (o.WalletTagList[i].ID != this.WalletTagList[i].ID)
                {
                    b = false;
                    break;
                }
            }
            return b;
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
