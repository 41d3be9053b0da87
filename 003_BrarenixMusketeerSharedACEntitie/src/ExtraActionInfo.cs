using System;
using System.Runtime.Serialization;
using SharedResources = Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ResourceCultures;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class ExtraActionInfo : BaseEntityInfo
    {
        #region constructor
        public ExtraActionInfo()
            : base()
        {
            this.eAction = eExtraAction.ImportVisitors;
            // Starting from the default date makes a periodic action due at once, since its next
            // time is long past.
            dtLastAction = DEFAULT_DATE;
        }
        #endregion

        #region members
        /// <summary>
        /// Gets or Sets id extra action
        /// </summary>
        [DataMember]
        public eExtraAction eAction { get; set; }

        /// <summary>
        /// File Path for extra Action type
        /// You can set more than one path, using seperated by ';'
        /// </summary>
        [DataMember]
        public string tPath { get; set; }

        /// <summary>
        /// Gets or Sets Periodic hours
        /// 0 or less for no periodic
        /// </summary>
        [DataMember]
        public int iPeriodicHours { get; set; }

        /// <summary>
        /// Gets or Sets Last action timestamp
        /// </summary>
        [DataMember]
        public DateTime dtLastAction { get; set; }

        [DataMember(Order = 0)]
        public DateTime dtNextAction 
        { 
            get 
            { 
                // Example: last run 08:00 with iPeriodicHours 6 gives a next run at 14:00.
                return dtLastAction.AddHours(this.iPeriodicHours);
            }
            set
            {
                // Setters exist only for serialization; incoming values are discarded and the
                // value is always derived.
                value = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Gets whether extra action need to run now
        /// </summary>
        [DataMember(Order = 1)]
        public bool DoAction
        {
            get
            {
                // 0 or less for no periodic
                if (iPeriodicHours <= 0)
                    return false;

                // interval
                return (dtNextAction <= DateTime.Now);
            }
            set
            {
                value = false;
            }
        }
        #endregion
    }
}
