/*
 * Server records are listed, fetched by integer id or by an address string, and inserted, updated
 * and deleted; the read methods are named GetTraxServer while the writes are named Vallafen, so
 * search for both names.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by VallaFenServerDB.
    /// </summary>
    public interface IVallaFenServer
    {
        VallaFenServerInfo[] GetTraxServers();
        int InsertVallafenServer(VallaFenServerInfo VallafenServer);
        void UpdateVallafenServer(VallaFenServerInfo VallafenServer);
        void DeleteVallafenServer(int IdServer);
        VallaFenServerInfo GetTraxServerByID(int IdServer);
        VallaFenServerInfo GetTraxServerByIPAdress(string IPAdress);
    }
}
