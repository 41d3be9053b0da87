/*
 * Queued download request naming a network, panel, record and AC215 command, with an optional
 * array of record IDs for mass downloads. The full constructor chains to the default one, which
 * stamps the creation time and starts with an empty ID array. The copy constructor and Clone both
 * duplicate that array, so two requests never share one.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class DownloadInfo : BaseEntityInfo
    {
        // Ctor
        public DownloadInfo()
        {
            MassIds = new int[] { };
            dtDate = DateTime.Now;
        }

        public DownloadInfo(int IdNetwork, int IdPanel, AC215Commands eCommand, int IdRecord = 0, int iTemp1 = 0, int iPriority = 0)
            : this()
        {
            this.eCommand = eCommand;
            this.IdPanel = IdPanel;
            this.IdRecord = IdRecord;
            this.IdNetwork = IdNetwork;
            this.iTemp1 = iTemp1;
            this.iPriority = iPriority;
        }

        /// <summary>
        /// Copies every field from dwn without chaining to the default constructor; dwn and its
        /// MassIds must not be null, since the array is cloned directly.
        /// </summary>
        public DownloadInfo(DownloadInfo dwn)
        {
            eCommand = dwn.eCommand;
            IdPanel = dwn.IdPanel;
            IdRecord = dwn.IdRecord;
            IdNetwork = dwn.IdNetwork;
            dtDate = dwn.dtDate;
            iTemp1 = dwn.iTemp1;
            iPriority = dwn.iPriority;
            MassIds = (int[])dwn.MassIds.Clone();
        }

        /// <summary>
        /// Download command
        /// </summary>
        [DataMember]
        public AC215Commands eCommand { get; set; }

        [DataMember]
        public DateTime dtDate { get; set; }

        [DataMember]
        public int IdPanel { get; set; }

        [DataMember]
        public int IdRecord { get; set; }

        [DataMember]
        public int IdNetwork { get; set; }

        [DataMember]
        public int iPriority { get; set; }

        [DataMember]
        public int iTemp1 { get; set; }

        [DataMember]
        public int[] MassIds { get; set; }

        [DataMember]
        public bool IsMassDownload
        {
            get
            {
                // Only the four Mass* commands count as mass downloads; every other command
                // reports false.
                switch (eCommand)
                {
                    case AC215Commands.MassPanelUsers:
                    case AC215Commands.MassPanelArmingUnits:
                    case AC215Commands.MassPanelInputGroups:
                    case AC215Commands.MassPanelAreas:
                        return true;
                    default:
                        return false;
                }
            }
            // The assigned value is discarded, so the flag always follows eCommand.
            set { value = false; }
        }

        /// <summary>
        /// Clone of all properties
        /// </summary>
        public override object Clone()
        {
            DownloadInfo MassDwnClone = (DownloadInfo)base.Clone();
            // A null MassIds is left as the base clone produced it; otherwise the clone gets its
            // own copy of the array, so changing one request's IDs does not change the other's.
            if (MassIds != null)
                MassDwnClone.MassIds = (int[])MassIds.Clone();
            return MassDwnClone;
        }
    }
}
