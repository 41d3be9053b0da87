namespace Brarenix.Musketeer.Client.Resources
{
    /// <summary>
    /// The shared strings under the client's own Resources namespace, where the client's files
    /// name them (Resources.Strings, Resources.ErrorMessagesStrings beside Resources.NewImages).
    /// </summary>
    public class Strings : Brarenix.Musketeer.Shared.SharedResources.Resources.Strings
    {
    }

    public class ErrorMessagesStrings : Brarenix.Musketeer.Shared.SharedResources.Resources.ErrorMessagesStrings
    {
    }
}
