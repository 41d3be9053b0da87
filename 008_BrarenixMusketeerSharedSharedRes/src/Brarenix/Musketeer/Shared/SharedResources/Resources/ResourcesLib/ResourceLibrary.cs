namespace Brarenix.Musketeer.Shared.SharedResources.Resources.ResourcesLib
{
    /// <summary>
    /// Holds the namespace that part 002 (OutputDB) imports; nothing is read from it yet.
    /// </summary>
    internal static class ResourceLibrary
    {
    }
}
