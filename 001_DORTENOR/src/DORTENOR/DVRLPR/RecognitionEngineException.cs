namespace DORTENOR.DVRLPR
{
	/// <summary>An ANPR engine failure, with the engine's text for the log and one for the user.</summary>
	public class RecognitionEngineException : MessageException
	{
		public RecognitionEngineException(string neutralMessage, string localizedMessage)
			: base(neutralMessage, localizedMessage)
		{
		}
	}
}
