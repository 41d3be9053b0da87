using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Alarm as carried between parts: the panel event, the PCs that handle it and an optional
    /// remark.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class AlarmInfo : BaseEntityInfo
    {
        /// <summary>
        /// //Popup Recived for this event?
        /// </summary>
        [NonSerialized]
        private object _PopupHandler;

        #region Entities

        [DataMember]
        public EventPanelInfo EventInfo { get; set; }
        [DataMember]
        public LinkAlarmPCInfo[] HandlersArray { get; set; }
        /// <summary>
        /// What right now this handler is doing, for example the camer ID that is playing or video recording is stop start
        /// Empty means that the handler is actify to alarm
        ///  Custom means that we delegate for some other ??? coponent the responisblity
        /// </summary>
        [DataMember]
        public Object PopupHandler { get { return _PopupHandler; } set { _PopupHandler = value; } }
        [DataMember]
        public AlarmRemarkInfo RemarkInfo { get; set; }

        #endregion Entities

        /// <summary>
        /// Copies the event and each handler so the clone can be changed alone. The popup handler
        /// is cleared because it belongs to this in-memory instance only, and RemarkInfo is left as
        /// base.Clone gives it.
        /// </summary>
        public override Object Clone()
        {

            AlarmInfo clone = (AlarmInfo)base.Clone();
            if (EventInfo!=null)
                clone.EventInfo = (EventPanelInfo)EventInfo.Clone();
            if (HandlersArray != null)
                clone.HandlersArray = HandlersArray.Select(ent => (LinkAlarmPCInfo)ent.Clone()).ToArray();
            clone.PopupHandler = null;
            return clone;
        }
    }
}
