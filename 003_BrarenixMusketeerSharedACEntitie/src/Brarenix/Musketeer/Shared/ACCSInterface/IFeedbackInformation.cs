using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Feedback information held by the server.
    /// </summary>
    public interface IFeedbackInformation
    {
    }
}
