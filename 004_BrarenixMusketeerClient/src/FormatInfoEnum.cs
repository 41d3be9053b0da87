namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Reader formats (IDs of the reader format table) that a UHF card can be written in and read
    /// as.
    /// </summary>
    public enum FormatInfoEnum
    {
        Weigand35Bit = 3,
        Internal34Bit = 7
    }

    /// <summary>
    /// Status of a card read from the UHF reader.
    /// </summary>
    public enum SiteStatusEnum
    {
        /// <summary>
        /// Issued to a user (an active card).
        /// </summary>
        UserIssue = 1
    }
}
