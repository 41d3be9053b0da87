/*
 * Requires implementing classes to expose a readable and writable LprServerInfo property.
 */
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    internal interface IModule
    {
        LPRServerInfo LprServerInfo { get; set; }
    }
}
