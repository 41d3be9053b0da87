/*
 * Sealed ScreenObject subclass adding nothing beyond its base behaviour.
 */
using Brarenix.Musketeer.Shared.VallafenLib;

namespace Brarenix.Musketeer.Client
{
    public sealed class HidebleScreenObject : ScreenObject
    {
        public HidebleScreenObject()
        {
        }
    }
}
