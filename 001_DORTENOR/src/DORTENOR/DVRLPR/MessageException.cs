/*
 * Exception whose Message holds the localized text, while ToString returns only NeutralMessage
 * instead of type, message and stack trace.
 */
using System;

namespace DORTENOR.DVRLPR
{
	public class MessageException : Exception
	{
		public string NeutralMessage;

		public MessageException(string neutralMessage, string localizedMessage)
			: base(localizedMessage)
		{
			NeutralMessage = neutralMessage;
		}

        public override string ToString()
        {
            return NeutralMessage;
        }
	}
}
