/*
 * Process-wide holder for the current IServerDB: a single static instance reached through Current.
 * SetDBContext swaps the context and GetDBContext reads it, both under the same lock, and
 * GetDBContext returns null until SetDBContext has been called.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Reporting.Data;
using Brarenix.Reporting.Data.DAL;
using Brarenix.Reporting.DataContracts;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class ServerDBProvider
    {
        private static readonly ServerDBProvider instance = new ServerDBProvider();

        public static ServerDBProvider Current
        {
            get { return instance; }
        }

        private IServerDB ServerDB { get; set; }

        private readonly object objLock = new object();

        private ServerDBProvider()
        {
        }

        public void SetDBContext(IServerDB db)
        {
            lock (objLock)
            {
                ServerDB = db;
            }
        }

        public IServerDB GetDBContext()
        {
            IServerDB currentDB = null;
            lock (objLock)
            {
                currentDB = ServerDB;
            }

            return currentDB;
        }
    }
}
