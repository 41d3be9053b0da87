/*
 * Exception whose constructor sets a settable Message property, which hides the base Message, to
 * the resource text for no available ID.
 */
using System;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public class NoAvailableIdException : Exception
    {
        public NoAvailableIdException()
        {
            Message = ErrorMessagesStrings.errNoAvailableId;
        }

        public new string Message { get; set; }
    }
}
