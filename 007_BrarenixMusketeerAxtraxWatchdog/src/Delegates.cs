/*
 * Declares the callback signatures the watchdog uses for events and cross-thread Invoke calls,
 * plus the ServerConnection state enum. TKStatusDelegate, for example, lets
 * UserOptionsPanel.SetTimeKeeperStatus re-run itself on the UI thread with the same status and
 * license arguments.
 */
using System;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.AxtraxWatchdog
{
    public delegate void VoidDelegate();
    public delegate void StringDelegate(String str);
    public delegate void StringArrayDelegate(String[] str);
    /// <summary>
    /// Delegates declared internal can be used only inside this assembly, unlike the public ones
    /// beside them.
    /// </summary>
    internal delegate void DownloadsDelegate(DownloadsStatusInfo[] dwns);
    internal delegate void ServerStatusDelegate(eServerStatus status, eDataBaseAction dbaction);

    /// <summary>
    /// Offline is listed first, so default(ServerConnection) is Offline. Missing: the server
    /// program is not there to be started.
    /// </summary>
    public enum ServerConnection
    {
        Offline,
        OnlineService,
        OnlineConsole,
        Missing
    };
    public delegate void TKStatusDelegate(eTKStatus status, bool license);
    public delegate void WatchdogMessageDelegate(WatchdogMessageEventArgs args);

    public delegate void MessageDelegate(MessageEventArgs msg);

    internal delegate void OperatorDelegate(OperatorInfo[] ops);
    internal delegate void NetworksPanelsDelegate(int[] nets, int[] pnls, int[] hlxs);
    internal delegate void ImportOldDBStatusDelegate(ImportOldDbStep step, int progress, int current, int total);
}
