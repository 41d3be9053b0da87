/*
 * Maps rows of tblBioTerminal, joined with the reader description from tblReader, to TerminalInfo
 * objects and back, and runs the terminal queries and writes on top of the BaseDB helpers. Reads
 * go through GetTerminals or GetTerminalByFilter, whose shared SELECT feeds each row to
 * FillTerminalWithDataReader; the ID, ACReaderId, MachineId and MAC lookups only build a WHERE
 * fragment for GetTerminalByFilter. Inserts and full updates serialize the object through
 * FillTerminalToHashTable, which leaves out IdTerminal and ACReaderId, so the database assigns the
 * key and the reader link is written only by UpdateTerminalACReader or
 * ResetInvalidTerminalACReaders. Each method opens and disposes its own connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Bio.Data;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// This class represents calass that contains functions 
    /// responsible for all BioTerminal DataBase access 
    /// </summary>
    public sealed class BioTerminalDB : BaseDB<BioTerminalDB>
    {
        /// <summary>
        /// Reads the current row of an already positioned reader into a TerminalInfo without
        /// advancing it. Each column goes through GetDataReaderItem with a fallback value as its
        /// third argument. Enum columns are unboxed as int and then cast, so those columns must
        /// hold a 32-bit integer. The row must also carry the tDescReader column that this class's
        /// joined SELECT supplies.
        /// </summary>
        public TerminalInfo FillTerminalWithDataReader(IDataReader dr)
        {
            // MachineId is unboxed as int and converted to uint outside a checked context, so a
            // stored -1 becomes 4294967295 instead of throwing.
            var terminal = new TerminalInfo()
            {
                ID = (int)GetDataReaderItem(dr, "IdTerminal", 0),
                Description = (string)GetDataReaderItem(dr, "Description", string.Empty),
                Type = (TerminalFamily)(int)GetDataReaderItem(dr, "FamilyType", TerminalFamily.NGT),
                Status = (TerminalStatus)(int)GetDataReaderItem(dr, "Status", TerminalStatus.Undefined),
                WiegandType = (WiegandType)(int)GetDataReaderItem(dr, "WiegandType", WiegandType.Wiegand26),
                MACAddress = (string)GetDataReaderItem(dr, "MAC", string.Empty),
                FirmwareVersion = (string)GetDataReaderItem(dr, "FirmwareVersion", string.Empty),
                TerminalModel = (ModelType)(int)GetDataReaderItem(dr, "ModelType", ModelType.Net1),
                IsEnabled = (bool)GetDataReaderItem(dr, "IsEnabled", false),
                MachineID = (uint)(int)GetDataReaderItem(dr, "MachineId", 0),
                Snapshot = (bool)GetDataReaderItem(dr, "Snapshot", false),
                CardFormat = (CardFormat)(int)GetDataReaderItem(dr, "CardFormat", CardFormat.Standard),
                Precision = (FingerprintPrecision)(int)GetDataReaderItem(dr, "Precision", FingerprintPrecision.Normal),
                LFDLevel = (LfdMode)(int)GetDataReaderItem(dr, "LFD", LfdMode.Off),
            };
            // NetInfo and ACReaderInfo are created here even when their columns are empty, so
            // objects built by this method can be passed to FillTerminalToHashTable without a null
            // check.
            terminal.NetInfo = new BioNetworkInfo()
            {
                IPAddress = (string)GetDataReaderItem(dr, "IPAddress", string.Empty),
                Port = (int)GetDataReaderItem(dr, "Port", 0)
            };
            // tDescReader comes from the LEFT JOIN, so it is null for a terminal whose ACReaderId
            // has no matching tblReader row, and the empty-string fallback given here applies.
            terminal.ACReaderInfo = new ACReaderInfo()
            {
                ReaderID = (int)GetDataReaderItem(dr, "ACReaderId", 0),
                Description = (string)GetDataReaderItem(dr, "tDescReader", string.Empty)
            };
            return terminal;
        }

        /// <summary>
        /// Terminal HashTable for DB access
        /// </summary>
        /// <param name="info"></param>
        /// <returns>Hashtable with the terminal fields</returns>
        public Hashtable FillTerminalToHashTable(TerminalInfo info)
        {
            // Keys are tblBioTerminal column names that feed CreateINSERTExpr and
            // CreateUPDATEExpr. IdTerminal is absent, so inserts let the database assign it and
            // updates never rewrite the key. ACReaderId is absent, so a full update keeps the
            // existing reader link.
            var hash = new Hashtable();
            AddObj2Hash(hash, "Description", info.Description);
            AddObj2Hash(hash, "FamilyType", info.Type);
            AddObj2Hash(hash, "Status", info.Status);
            AddObj2Hash(hash, "WiegandType", info.WiegandType);
            AddObj2Hash(hash, "MAC", info.MACAddress);
            AddObj2Hash(hash, "FirmwareVersion", info.FirmwareVersion);
            AddObj2Hash(hash, "ModelType", info.TerminalModel);
            AddObj2Hash(hash, "IsEnabled", info.IsEnabled);
            // NetInfo must be non-null here; a TerminalInfo built without it throws
            // NullReferenceException.
            AddObj2Hash(hash, "IPAddress", info.NetInfo.IPAddress);
            AddObj2Hash(hash, "Port", info.NetInfo.Port);
            AddObj2Hash(hash, "MachineId", info.MachineID);
            AddObj2Hash(hash, "Snapshot", info.Snapshot);
            AddObj2Hash(hash, "CardFormat", info.CardFormat);
            AddObj2Hash(hash, "Precision", info.Precision);
            AddObj2Hash(hash, "LFD", info.LFDLevel);
            return hash;
        }

        /// <summary>
        /// This function extracts the Terminals List from DataBase
        /// </summary>
        /// <returns>Array of TerminalInfo from Database</returns>
        public TerminalInfo[] GetTerminals()
        {
            // The LEFT JOIN keeps terminals that have no matching reader. With no ORDER BY, the
            // array follows whatever order the database returns.
            const string selectExpr = "SELECT bio.*, rdr.tDescReader FROM tblBioTerminal bio LEFT JOIN tblReader rdr ON bio.ACReaderId = rdr.IdReader";
            List<TerminalInfo> terminals = new List<TerminalInfo>();
            using (IDbConnection dbConnection = CreateConnection("GetTerminals"))
            {
                using (IDbCommand dbCommand = CreateCommand(selectExpr, dbConnection))
                {
                    using (IDataReader dr = dbCommand.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var terminal = FillTerminalWithDataReader(dr);
                            terminals.Add(terminal);
                        }
                    }
                }
            }
            // An empty table yields an empty array, never null.
            return terminals.ToArray();
        }

        /// <summary>
        /// This function extracts the TerminalInfo instance
        /// by its ID field from DataBase
        /// </summary>
        /// <param name="terminalId"> Terminal Id - primary key</param>
        /// <returns>TerminalInfo with corresponding Id if exists</returns>
        public TerminalInfo GetTerminalByID(int terminalId)
        {
            // The integer is concatenated straight into the filter, for example 15 gives the
            // condition IdTerminal=15.
            return GetTerminalByFilter("IdTerminal=" + terminalId);
        }

        public TerminalInfo GetTerminalByACReaderID(int id)
        {
            // Returns a single terminal even if several share the reader id, because
            // GetTerminalByFilter selects TOP 1.
            return GetTerminalByFilter("ACReaderId=" + id);
        }

        /// <summary>
        /// This function extracts the Terminal instance by its MachineId field from DataBase
        /// </summary>
        /// <param name="MachineId"></param>
        /// <returns>Terminal info</returns>
        public TerminalInfo GetTerminalByMachineId(int MachineId)
        {
            return GetTerminalByFilter("MachineId=" + MachineId);
        }

        /// <summary>
        /// This function extracts the Terminal instance by its MAC Address field from DataBase
        /// </summary>
        /// <param name="macAddress">Terminal MAC Address</param>
        public TerminalInfo GetTerminalByMacAddress(string macAddress)
        {
            // A null address becomes an empty string, and each single quote is doubled so the
            // value stays one SQL string literal, for example ab'c becomes MAC='ab''c'.
            return GetTerminalByFilter("MAC='" + (macAddress ?? string.Empty).Replace("'", "''") + "'");
        }

        /// <summary>
        /// Appends the caller's fragment as raw SQL after WHERE. A null or whitespace filter omits
        /// the WHERE and returns the first row of the whole join. With no ORDER BY, the database
        /// decides which row TOP 1 picks among several matches. Returns null when nothing matches.
        /// </summary>
        public TerminalInfo GetTerminalByFilter(string flt)
        {
            string selectExpr = "SELECT TOP 1 bio.*, rdr.tDescReader FROM tblBioTerminal bio LEFT JOIN tblReader rdr ON bio.ACReaderId = rdr.IdReader";
            TerminalInfo terminal = null;
            using (IDbConnection dbConnection = CreateConnection("GetTerminalByFilter"))
            {
                using (IDbCommand dbCommand = CreateCommand(selectExpr, dbConnection))
                {
                    if (!string.IsNullOrWhiteSpace(flt))
                    {
                        dbCommand.CommandText += " WHERE " + flt;
                    }
                    using (IDataReader dr = dbCommand.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            terminal = FillTerminalWithDataReader(dr);
                        }
                    }
                }
            }
            return terminal;
        }

        /// <summary>
        /// COUNT returns one row, so the ?? 0 only guards a null scalar. The unbox to int requires
        /// the provider to return Int32 for COUNT.
        /// </summary>
        internal int GetTerminalsCount()
        {
            const string queryExpr = "SELECT COUNT(IdTerminal) FROM tblBioTerminal";
            using (IDbConnection dbConnection = CreateConnection("GetTerminalsCount"))
            {
                using (IDbCommand dbCommand = CreateCommand(queryExpr, dbConnection))
                {
                    return (int)(dbCommand.ExecuteScalar() ?? 0);
                }
            }
        }

        /// <summary>
        /// This function inserts the new Terminal to DataBase
        /// </summary>
        /// <param name="info">Terminal to insert</param>
        /// <returns>The inserted terminal with its new ID</returns>
        public TerminalInfo InsertTerminal(TerminalInfo info)
        {
            using (IDbConnection dbConnection = CreateConnection("InsertTerminal"))
            {
                using (IDbCommand dbCommand = dbConnection.CreateCommand())
                {
                    // The INSERT and the identity SELECT run as one batch on one command.
                    // SCOPE_IDENTITY therefore returns the key generated by this insert, and
                    // ExecuteScalar reads it as the first column of the result.
                    dbCommand.CommandText = BaseDB.CreateINSERTExpr("tblBioTerminal", FillTerminalToHashTable(info));
                    dbCommand.CommandText += " SELECT Convert(int, SCOPE_IDENTITY()) AS IdTerminal";
                    // The passed object is changed in place and also returned, so the caller's own
                    // reference carries the new ID.
                    info.ID = (int)dbCommand.ExecuteScalar(); 
                }
            }
            return info;
        }

        /// <summary>
        /// This function Updates existing Terminal in DataBase
        /// </summary>
        /// <param name="info">Terminal to update</param>
        /// <returns>True if update is happened, else if not</returns>
        public bool UpdateTerminal(TerminalInfo info)
        {
            using (IDbConnection dbConnection = CreateConnection("UpdateTerminal"))
            {
                using (IDbCommand dbCommand = dbConnection.CreateCommand())
                {
                    // info.ID selects the row; an ID that matches nothing makes the method return
                    // false rather than throw.
                    string flt = "IdTerminal=" + info.ID;
                    dbCommand.CommandText = BaseDB.CreateUPDATEExpr("tblBioTerminal", flt, FillTerminalToHashTable(info));
                    return dbCommand.ExecuteNonQuery() > 0;
                }
            }
        }

        /// <summary>
        /// Changes only ACReaderId, the one column that full updates leave alone. Returns true when
        /// at least one row matched terminalId.
        /// </summary>
        public bool UpdateTerminalACReader(int terminalId, int readerId)
        {
            using (IDbConnection dbConnection = CreateConnection("UpdateTerminalACReader"))
            {
                using (IDbCommand dbCommand = dbConnection.CreateCommand())
                {
                    string filter = "IdTerminal=" + terminalId;
                    dbCommand.CommandText = BaseDB.CreateUPDATEExpr("tblBioTerminal", filter, 
                        "ACReaderId=" + readerId);
                    return dbCommand.ExecuteNonQuery() > 0;
                }
            }
        }

        /// <summary>
        /// Only positive ACReaderId values are checked, so rows already at 0 are not rewritten. The
        /// affected row count is discarded.
        /// </summary>
        internal void ResetInvalidTerminalACReaders()
        {
            // Initializing the ACReaderId with zero in case this AC Reader is removed
            using (IDbConnection dbConnection = CreateConnection("ResetInvalidTerminalACReaders"))
            {
                using (IDbCommand dbCommand = dbConnection.CreateCommand())
                {
                    dbCommand.CommandText = "UPDATE tblBioTerminal SET ACReaderId=0 WHERE ACReaderId > 0 AND ACReaderId NOT IN (SELECT IdReader FROM tblReader)";
                    dbCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// This function deletes the Terminal instance by its ID field from DataBase
        /// </summary>
        /// <param name="terminalId">Terminal ID</param>
        public bool DeleteTerminalByID(int terminalId)
        {
            // The filter is a column-and-operator prefix that DeleteTerminalByFilter completes
            // with the id, so 12 gives IdTerminal=12.
            const string filter = "IdTerminal=";
            return DeleteTerminalByFilter(filter, terminalId);
        }

        /// <summary>
        /// Removes every terminal linked to the reader, not just the first, since the DELETE has no
        /// row limit.
        /// </summary>
        public bool DeleteTerminalByACReaderID(int id)
        {
            const string filter = "ACReaderId=";
            return DeleteTerminalByFilter(filter, id);
        }


        /// <summary>
        /// This function deletes the terminal instance from DataBase
        /// by the filter expression
        /// </summary>
        /// <param name="filter">Field filter expression</param>
        /// <param name="id">Terminal Id</param>
        /// <returns>True if delete is done, else if not</returns>
        public bool DeleteTerminalByFilter(string filter, int id)
        {
            using (IDbConnection dbConnection = CreateConnection("DeleteTerminalByFilter"))
            {
                using (IDbCommand dbCommand = dbConnection.CreateCommand())
                {
                    // filter and id are joined with no separator, so filter must end with its
                    // comparison operator.
                    dbCommand.CommandText = CreateDELETEExpr("tblBioTerminal", filter + id);
                    return dbCommand.ExecuteNonQuery() > 0;
                }
            }
        }

        /// <summary>
        /// Writes the status as its integer value, matching the int cast FillTerminalWithDataReader
        /// uses when reading it back.
        /// </summary>
        public bool UpdateTerminalStatus(int terminalId, TerminalStatus status)
        {
            using (IDbConnection dbConnection = CreateConnection("UpdateTerminalStatus"))
            {
                using (IDbCommand dbCommand = CreateCommand("", dbConnection))
                {
                    string filter = "IdTerminal=" + terminalId;
                    dbCommand.CommandText = BaseDB.CreateUPDATEExpr("tblBioTerminal", filter, "Status=" + (int)status);
                    return dbCommand.ExecuteNonQuery() > 0;
                }
            }
        }
    }
}
