namespace Brarenix.Musketeer.Shared.SharedResources.Properties
{
    /// <summary>
    /// The settings class of this assembly. Part 003 imports this namespace; nothing reads a
    /// setting from it yet.
    /// </summary>
    internal sealed class Settings
    {
    }
}
