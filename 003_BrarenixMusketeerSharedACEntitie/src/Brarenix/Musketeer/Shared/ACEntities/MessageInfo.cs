using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class MessageInfo : BaseEntityInfo
    {
        /// <summary>
        /// bIndex values of the biometric entities; the bio event list reads 22 to 25.
        /// </summary>
        public const int INDEX_TERMINAL = 22;
        public const int INDEX_FINGERPRINT = 23;
        public const int INDEX_FACE = 24;
        public const int INDEX_BIOMETRICS = 25;

        public MessageInfo()
        {
            dtDate = DateTime.Now;
            tEvent = string.Empty;
            tEventEng = string.Empty;
            tDetails = string.Empty;
            tDetailsEng = string.Empty;
            tLocation = string.Empty;
            tOperator = string.Empty;
        }

        /// <summary>
        /// A succeeded operator action: the event text is action, entity and description joined by
        /// spaces, in the UI language and in English.
        /// </summary>
        public MessageInfo(string tAction, string tActionEng, string tEntity, string tEntityEng, string tDesc, string tDescEng,
            int IdPanel, string tOperator, int IdOperator, string tLocation)
            : this()
        {
            this.tEvent = tAction + " " + tEntity + " " + tDesc;
            this.tEventEng = tActionEng + " " + tEntityEng + " " + tDescEng;
            this.bSucceed = true;
            this.IdPanel = IdPanel;
            this.tOperator = tOperator ?? string.Empty;
            this.IdOperator = IdOperator;
            this.tLocation = tLocation ?? string.Empty;
            SetIndex(tEntity);
        }

        /// <summary>
        /// Files the message under its entity: the biometric entities (terminal, fingerprint,
        /// face, biometrics, named in the UI language or in English) get 22 to 25, all others 0.
        /// </summary>
        public void SetIndex(string tEntity)
        {
            bIndex = 0;
            if (string.IsNullOrEmpty(tEntity))
                return;
            if (Is(tEntity, "strTerminal") || Is(tEntity, "strTerminals") || Is(tEntity, "strBio_Terminals"))
                bIndex = INDEX_TERMINAL;
            else if (Is(tEntity, "strFingerPrint") || Is(tEntity, "strFingerprints"))
                bIndex = INDEX_FINGERPRINT;
            else if (Is(tEntity, "strFace"))
                bIndex = INDEX_FACE;
            else if (Is(tEntity, "strBiometrics"))
                bIndex = INDEX_BIOMETRICS;
        }

        private static bool Is(string tEntity, string key)
        {
            return tEntity == Strings.ResourceManager.GetString(key, Strings.Culture) || tEntity == Strings.GetEngByName(key);
        }

        [DataMember]
        public int IdOperator { get; set; }
        [DataMember]
        public int IdPanel { get; set; }
        [DataMember]
        public int IdUser { get; set; }
        [DataMember]
        public int bIndex { get; set; }
        [DataMember]
        public bool bSucceed { get; set; }
        [DataMember]
        public DateTime dtDate { get; set; }
        [DataMember]
        public string tDetails { get; set; }
        [DataMember]
        public string tDetailsEng { get; set; }
        [DataMember]
        public string tEvent { get; set; }
        [DataMember]
        public string tEventEng { get; set; }
        [DataMember]
        public string tLocation { get; set; }
        [DataMember]
        public string tOperator { get; set; }
    }
}
