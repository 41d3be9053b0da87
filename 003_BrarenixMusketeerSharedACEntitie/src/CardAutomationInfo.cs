using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// An entity used for defining all relevant data required by an Assosiated card automation functionality
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class CardAutomationInfo : BaseEntityInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CardAutomationInfo()
        {
            // Default check interval is 60; the unit is not fixed here.
            iPeriod = 60;
        }

        /// <summary>
        /// A times interval for checking the database cards for changes
        /// </summary>
        [DataMember]
        public int iPeriod { get; set; }

        /// <summary>
        /// <see cref="eAutomationOption"/>
        /// </summary>
        [DataMember]
        public eAutomationOption eAutomationOption { get; set; }

        /// <summary>
        /// The email addresses to send notifications
        /// </summary>
        [DataMember]
        public string tEmailTo { get; set; }

        /// <summary>
        /// Automation operator associated with this automation
        /// </summary>
        [DataMember]
        public string tSignature { get; set; }

        /// <summary>
        /// A List of card groups to scan
        /// </summary>
        [DataMember]
        public CardInfo[] Cards { get; set; }
    };
}
