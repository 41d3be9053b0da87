/*
 * Reads and writes rows of tblVallaFenServer as VallaFenServerInfo objects through the BaseDB
 * helpers. Reads build a SELECT, map each row with FillVallaFenServerWithDataReader, and close the
 * reader and free the connection in finally. Writes turn the object into a column table with
 * FillVallaFenServerToHashTable. Insert, update and delete then log a message through MessagesDB
 * and raise an entity-changed event, and delete also removes the camera associations. The
 * IVallaFenServer members with Trax names are implemented explicitly and forward to the
 * VallaFen-named methods.
 */
using System.Collections.Generic;
using System.Data;
using System.Collections;

using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.SharedResources.Resources;


namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// This class Select, Insert, Update, Delete opertions from/to tblVallaFenServer table.
    /// </summary>
    public sealed class VallaFenServerDB : BaseDB<VallaFenServerDB>, IVallaFenServer
    {

        /// <summary>
        /// tDesc is filled from the tVallaFenIPAdress column, so the description and the IP address
        /// are one stored value; missing columns fall back to 0 or an empty string.
        /// </summary>
        private static VallaFenServerInfo FillVallaFenServerWithDataReader(IDataReader dr)
        {
            VallaFenServerInfo item = new VallaFenServerInfo()
            {
                ID = (int)GetDataReaderItem(dr, "IdServer", 0),
                tDesc = (string)GetDataReaderItem(dr, "tVallaFenIPAdress", string.Empty),
                tVallaFenPassword = (string)GetDataReaderItem(dr, "tVallaFenPassword", string.Empty),
                tVallaFenUserName = (string)GetDataReaderItem(dr, "tVallaFenUserName", string.Empty)

            };
            return item;
        }


        /// <summary>
        /// Column names here must match those read back in FillVallaFenServerWithDataReader, or an
        /// insert or update would write fields that the reader never fills.
        /// </summary>
        private static Hashtable FillVallaFenServerToHashTable(VallaFenServerInfo serv)
        {
            Hashtable tbl = new Hashtable();
            AddObj2Hash(tbl, "IdServer", serv.ID);
            AddObj2Hash(tbl, "tVallaFenIPAdress", serv.tDesc);
            AddObj2Hash(tbl, "tVallaFenPassword", serv.tVallaFenPassword);
            AddObj2Hash(tbl, "tVallaFenUserName", serv.tVallaFenUserName);

            return tbl;
        }

        /// <summary>
        /// Reads the rows returned for an empty filter into an array; when no row comes back, the
        /// result is an empty array, not null.
        /// </summary>
        public VallaFenServerInfo[] GetTraxServers()
        {
            IDbConnection cn = CreateConnection("GetTraxServers");
            string sCMD = CreateSELECTExpr("tblVallaFenServer", "", "", "IdServer", 0);
            IDbCommand cmd = CreateCommand(sCMD, cn);

            List<VallaFenServerInfo> list = new List<VallaFenServerInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    list.Add(FillVallaFenServerWithDataReader(dr));
                }
            }
            finally
            {
                // dr stays null if ExecuteReader throws, so only the connection is freed in that
                // case.
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(cn);
            }

            return list.ToArray();
        }

        private VallaFenServerInfo GetVallaFenServer(string flt)
        {
            IDbConnection cn = CreateConnection("GetVallaFenServer");
            // Only the first row matching the filter is read. When nothing matches, the caller
            // gets a new empty VallaFenServerInfo rather than null, so callers test the ID, not
            // null.
            string sCMD = CreateSELECTExpr("tblVallaFenServer", "TOP 1 *", flt, "IdServer", 0);
            IDbCommand cmd = CreateCommand(sCMD, cn);
            VallaFenServerInfo item = new VallaFenServerInfo();

            IDataReader dr = null;

            try
            {
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    item = FillVallaFenServerWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(cn);
            }
            return item;
        }


        /// <summary>
        /// When no row has this ID, the result is a new empty VallaFenServerInfo from
        /// GetVallaFenServer.
        /// </summary>
        public VallaFenServerInfo GetVallaFenServerByID(int IdServer)
        {
            string flt = FilterBuilder("IdServer", IdServer, OperatorsEnum.Equal);
            return GetVallaFenServer(flt);
        }

        /// <summary>
        /// Explicit interface member; callers that hold the interface reach GetVallaFenServerByID
        /// through it.
        /// </summary>
        VallaFenServerInfo IVallaFenServer.GetTraxServerByID(int IdServer)
        {
            return GetVallaFenServerByID(IdServer);
        }


        public VallaFenServerInfo GetVallaFenServerByIPAdress(string IPAdress)
        {
            string flt = FilterBuilder("tVallaFenIPAdress", IPAdress, OperatorsEnum.Equal);
            return GetVallaFenServer(flt);
        }

        VallaFenServerInfo IVallaFenServer.GetTraxServerByIPAdress(string IPAdress)
        {
            return GetVallaFenServerByIPAdress(IPAdress);
        }

        /// <summary>
        /// lastInterface is not used; the call gives the same result as the overload without
        /// arguments.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            // Asks for the next free IdServer from tblVallaFenServer, passing 100 to GetID.
            return GetID("tblVallaFenServer", "IdServer", 100);
        }

        /// <summary>
        /// Overwrites any ID already on the caller's object with a fresh one, so the caller's
        /// object changes. Returns that ID, or 0 when no row was written.
        /// </summary>
        public int InsertVallafenServer(VallaFenServerInfo VallafenServer)
        {
            VallafenServer.ID = GetFreeID();
            return InsertVallafenServerWithID(VallafenServer);
        }

        /// <summary>
        /// Uses the ID already on the object, unlike InsertVallafenServer.
        /// </summary>
        internal int InsertVallafenServerWithID(VallaFenServerInfo VallafenServer)
        {
            IDbConnection cn = CreateConnection("InsertVallafenServerWithID");
            string sCMD = CreateINSERTExpr("tblVallaFenServer", FillVallaFenServerToHashTable(VallafenServer), false);

            try
            {
                // The log entry and the Insert event happen only when at least one row was
                // written; otherwise the method returns 0 and does neither.
                if (CreateCommand(sCMD, cn).ExecuteNonQuery() > 0)
                {
                    // Log event.
                    MessagesDB.Instance.InsertMessageForm(Strings.strInsert, Strings.GetEngByName("strInsert"),
                                                                  Strings.strVallaFenServer,Strings.GetEngByName("strVallaFenServer"),
                                                                  VallafenServer.tDesc, VallafenServer.tDesc, VallafenServer.ID);

                    RaiseEntityChanged(VallafenServer, EntityAction.Insert);
                    return VallafenServer.ID;
                }
                else return 0;
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        /// <summary>
        /// Matches the row by ID. If no row matches, nothing is logged and no event is raised, and
        /// with no return value the caller cannot tell.
        /// </summary>
        public void UpdateVallafenServer(VallaFenServerInfo VallafenServer)
        {
            IDbConnection cn = CreateConnection("UpdateVallafenServer");
            string flt = FilterBuilder("IdServer", VallafenServer.ID, OperatorsEnum.Equal);
            string sCMD = CreateUPDATEExpr("tblVallaFenServer", flt, FillVallaFenServerToHashTable(VallafenServer));

            try
            {
                if (CreateCommand(sCMD, cn).ExecuteNonQuery() > 0)
                {
                    // Log event.
                    MessagesDB.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"),
                                                                  Strings.strVallaFenServer, Strings.GetEngByName("strVallaFenServer"),
                                                                  VallafenServer.tDesc, VallafenServer.tDesc, VallafenServer.ID);

                    RaiseEntityChanged(VallafenServer, EntityAction.Update);
                }
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        /// <summary>
        /// Unlike insert and update, the log entry, the removal of camera associations and the
        /// Delete event run whatever number of rows the DELETE affected.
        /// </summary>
        public void DeleteVallafenServer(int IdServer)
        {
            // Must run before the DELETE, or the row would be gone and the log and event would
            // lose its description. The lookup opens and frees its own connection first. For an
            // unknown ID it yields an empty item, and that empty item is what gets logged and sent
            // with the event.
            VallaFenServerInfo lObjToDel = GetVallaFenServerByID(IdServer);

            IDbConnection cn = CreateConnection("DeleteVallafenServer");
            string flt = FilterBuilder("IdServer", IdServer, OperatorsEnum.Equal);
            string sCMD = CreateDELETEExpr("tblVallaFenServer", flt);

            try
            {
                // After the row is deleted, CameraVallaFenDB removes the associations that point
                // to this server, all on the same path before the event is raised.
                CreateCommand(sCMD, cn).ExecuteNonQuery();
                
                // Log event.
                MessagesDB.Instance.InsertMessageForm(Strings.strDelete, Strings.GetEngByName("strDelete"),
                                                              Strings.strVallaFenServer, Strings.GetEngByName("strVallaFenServer"),
                                                              lObjToDel.tDesc, lObjToDel.tDesc,IdServer);

                // Delete camera-VallaFen association.
                CameraVallaFenDB.Instance.DeleteCameraVallaFenByVallafenServer(IdServer);

                // Raise event.
                RaiseEntityChanged(lObjToDel, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(cn);
            }
        }
    } 
}
