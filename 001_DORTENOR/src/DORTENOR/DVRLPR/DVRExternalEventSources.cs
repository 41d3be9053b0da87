/*
 * Routes external events to DVRServerWrapper instances looked up by server title, with the map
 * guarded by locking on this instance. Adding a server under a title that is already present
 * replaces the earlier one.
 */
using System;
using System.Collections.Generic;

namespace DORTENOR.DVRLPR
{
    public class DVRExternalEventSources
    {
        // caller is responsible for holding lock: lock (this){
        private Dictionary<string, DVRServerWrapper> _serverMap = new Dictionary<string, DVRServerWrapper>();
        // }

        public void AddServer(DVRServerWrapper server)
        {
            lock (this) { _serverMap[server.Title] = server; }
        }

        public void RemoveServer(string serverTitle)
        {
            lock (this) { _serverMap.Remove(serverTitle); }
        }

        public void OnExternalEvent(string serverTitle, string eventString, string cameraTitle,
            int? triggerId, DateTime eventTime)
        {
            // The wrapper is fetched under the lock but called outside it; events for an unknown
            // title are dropped.
            DVRServerWrapper server = null;
            lock (this)
            {
                if (_serverMap.ContainsKey(serverTitle))
                    server = _serverMap[serverTitle];
            }
            if (server != null)
                server.OnExternalEvent(eventString, cameraTitle,
                    triggerId, eventTime);
        }
    }
}
