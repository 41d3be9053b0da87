/*
 * Holds message settings: keypad and voice mute flags, a house name limited to 16 characters, and
 * five custom descriptions, with defaults from the constructor. FieldDescription labels each
 * custom description by its position, and Clone separates the list from the original's.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class HlxMessageInfo : BaseEntityInfo
    {
        #region Fields

        private string strHouseName;

        #endregion Fields


        #region Properties

        [DataMember]
        public bool bPanelKeypadMute { get; set; }

        [DataMember]
        public bool bVoiceMute { get; set; }

        [DataMember(Order = 0)]
        public string HouseName
        {
            get { return strHouseName; }

            set {
                    // A name longer than 16 characters throws ArgumentException and leaves the old
                    // name in place. Exactly 16 characters is accepted, and the default
                    // "HOMELOGIX" has 9.
                    if (value.Length > 16)
                        throw new ArgumentException("Too long value of HouseName (" + value + ")");
                    strHouseName = value;
                }
        }

        /// <summary>
        /// The setter is private, so callers edit the entries of the list rather than replace the
        /// list itself.
        /// </summary>
        [DataMember]
        public List<String> CustomDescription { get; private set; }

        #endregion Properties

        #region Constructors

        public HlxMessageInfo()
        {
            bPanelKeypadMute = false;
            bVoiceMute = true;
            HouseName = "HOMELOGIX";
            CustomDescription = new List<String>(new string[] { "CUSTOM #1", "CUSTOM #2", "CUSTOM #3", "CUSTOM #4", "CUSTOM #5"});
        }

        #endregion Constructors

        #region public methods
   
        public override string FieldDescription(string field, int ind)
        {
            switch (field)
            {
                // The index is zero-based, so ind 0 gives the custom description label followed by
                // " 1".
                case "CustomDescription" : return Strings.strCustomDescription + " " + (ind + 1);
                case "HouseName": return Strings.strHouse_name;
                case "bPanelKeypadMute": return Strings.strPanelKeypadMute;
                case "bVoiceMute": return Strings.strVoiceMute;
            }
            return base.FieldDescription(field, ind);
        }

        public override object Clone()
        {
            var ret = (HlxMessageInfo) base.Clone();
            // The clone is given its own copy of the list, so a change to an entry in one object
            // does not show in the other.
            ret.CustomDescription = CustomDescription == null ? null : new List<String>(CustomDescription);
            return ret;
        }
        #endregion
    }
}
