/*
 * Two internal enums whose members carry explicit numbers from zero, so their values stay fixed
 * even if the members are reordered.
 */
namespace Brarenix.Musketeer.Server.ACDAL
{
    internal enum RFIDType
    {
        Detector = 0,
        RemoteControl = 1,
        RemoteKeypad = 2,
        Repeater = 3,
        WireSirens = 4
    }

    internal enum TriggerType
    {
        eZone = 0,
        eRemoteControl = 1
    }
}
