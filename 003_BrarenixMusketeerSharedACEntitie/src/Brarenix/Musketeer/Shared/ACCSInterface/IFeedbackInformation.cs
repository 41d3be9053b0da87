using System;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACEntities.Entities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Feedback information held by the server.
    /// </summary>
    public interface IFeedbackInformation
    {
        /// <summary>
        /// Sends the operator's feedback to its recipient (FeedbackWpfControl).
        /// </summary>
        void SendFeedback(FeedbackInfo info);
    }
}
