/*
 * Marked serializable, this bundles three settable values for handlers: the command answered, the
 * acknowledgement result and the id of the responding panel.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// An HLX panel acknowledging a command.
    /// </summary>
    [Serializable]
    public class HlxCommandResponseEventArgs : EventArgs
    {
        public eHlxCommands Command { get; set; }
        public eHlxAcknowledgeResponse Acknowledge { get; set; }
        public int PanelId { get; set; }
    }
}
