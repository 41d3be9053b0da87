using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities.Entities
{
    /// <summary>
    /// An operator's feedback from the client's feedback form (FeedbackModel.ToFeedbackInfo), sent
    /// by the server to the support address in Recipient.
    /// </summary>
    [Serializable]
    [DataContract]
    public class FeedbackInfo
    {
        /// <summary>
        /// The sender's name.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Company { get; set; }

        /// <summary>
        /// The sender's email address.
        /// </summary>
        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// The message.
        /// </summary>
        [DataMember]
        public string Feedback { get; set; }

        /// <summary>
        /// The support email address of the region (or the saved support contact) chosen.
        /// </summary>
        [DataMember]
        public string Recipient { get; set; }
    }
}
