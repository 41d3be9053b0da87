using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The options window's module: the licence plate recognition server's settings, read from
    /// the server when made.
    /// </summary>
    internal sealed class MainOptionModule : IModule
    {
        public LPRServerInfo LprServerInfo { get; set; } = frmServerRequest.LprServer_GetLprServer();
    }
}
