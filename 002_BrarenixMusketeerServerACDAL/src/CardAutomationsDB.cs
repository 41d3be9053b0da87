/*
 * Reads and writes tblCardAutomation rows as CardAutomationInfo objects and keeps the related
 * shown-card records in CardsDB in step. Reads pass each row through
 * FillCardAutomationWithDataReader. Writes serialize through FillCardAutomationToHashTable, which
 * includes the key because IDs are chosen in code by GetFreeID, not by the database. Each method
 * opens a connection with CreateConnection and releases it with FreeConnection in a finally block,
 * closing any reader first. Updates and deletes then call
 * CardsDB.Instance.DeleteCardShownByAutomation for the same automation ID.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// This class represents class that contains functions 
    /// reponsible for all CardAutomation BD access 
    /// </summary>
    public sealed class CardAutomationsDB : BaseDB<CardAutomationsDB>, ICardAutomations
    {
        /// <summary>
        /// This function converts DataReader instance to CardAutomationInfo instance
        /// </summary>
        /// <param name="dr">DataReader instance</param>
        /// <returns>CardAutomationInfo</returns>
        private static CardAutomationInfo FillCardAutomationWithDataReader(IDataReader dr)
        {
            // eAutomationOption is unboxed as a byte and widened to int before the enum cast, so
            // that column must hold a single-byte value. A missing ID falls back to int.MinValue
            // and a missing iPeriod to 60.
            var cardAutomation = new CardAutomationInfo()
            {
                ID = (int)GetDataReaderItem(dr, "IdCardAutomationNum", int.MinValue),
                tDesc = (string)GetDataReaderItem(dr, "tDescCardAutomation", string.Empty),
                iPeriod = (int)GetDataReaderItem(dr, "iPeriod", 60),
                eAutomationOption = (eAutomationOption)(int)(byte)GetDataReaderItem(dr, "eAutomationOption", eAutomationOption.None),
                tEmailTo = (string)GetDataReaderItem(dr, "tEmailTo", string.Empty),
                tSignature = (string)GetDataReaderItem(dr, "tSignature", string.Empty),
            };
            return cardAutomation;
        }

        /// <summary>
        /// This function conerts CardAutomationInfo instance to Hashtable
        /// </summary>
        /// <param name="net">CardAutomationInfo instance</param>
        /// <returns>hashtable</returns>
        private static Hashtable FillCardAutomationToHashTable(CardAutomationInfo net)
        {
            // The key IdCardAutomationNum is part of the hash, so it is written on insert and
            // rewritten with its own value on update.
            var hash = new Hashtable();
            AddObj2Hash(hash, "IdCardAutomationNum", net.ID);
            AddObj2Hash(hash, "tDescCardAutomation", net.tDesc);
            AddObj2Hash(hash, "iPeriod", net.iPeriod);
            AddObj2Hash(hash, "eAutomationOption", net.eAutomationOption);
            AddObj2Hash(hash, "tSignature", net.tSignature);
            AddObj2Hash(hash, "tEmailTo", net.tEmailTo);
            return hash;
        }

        /// <summary>
        /// This function extracts the CardAutomation List 
        /// from data base
        /// </summary>
        /// <returns>Array of CardAutomationInfo</returns>
        public CardAutomationInfo[] GetCardAutomations()
        {
            IDbConnection dbConnection = CreateConnection("GetCardAutomations");
            string queryExpr = CreateSELECTExpr("tblCardAutomation");
            IDbCommand dbCommand = CreateCommand(queryExpr, dbConnection);
            List<CardAutomationInfo> cardAutomations = new List<CardAutomationInfo>();
            IDataReader dr = null;
            try
            {
                // If ExecuteReader throws, dr stays null, and the finally block still frees the
                // connection without touching the reader.
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    cardAutomations.Add(FillCardAutomationWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(dbConnection);
            }
            return cardAutomations.ToArray();
        }

        /// <summary>
        /// This function extracts the CardAutomation with Cards List 
        /// from data base
        /// </summary>
        /// <returns>Array of CardAutomationInfo with Cards</returns>
        public CardAutomationInfo[] GetCardAutomationsWithCards(bool exceptShown)
        {
            IDbConnection dbConnection = CreateConnection("GetCardAutomationsWithCards");
            string queryExpr = CreateSELECTExpr("tblCardAutomation");
            IDbCommand dbCommand = CreateCommand(queryExpr, dbConnection);
            List<CardAutomationInfo> cardAutomations = new List<CardAutomationInfo>();
            IDataReader dr = null;
            try
            {
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    // Cards are fetched through CardsDB once per automation while this reader is
                    // still open, so n automations cost n further queries. exceptShown is passed
                    // through unchanged.
                    CardAutomationInfo ci = FillCardAutomationWithDataReader(dr);
                    ci.Cards = CardsDB.Instance.GetCardsByAutomation(ci, exceptShown);
                    cardAutomations.Add(ci);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(dbConnection);
            }
            return cardAutomations.ToArray();
        }


        /// <summary>
        /// This function extracts the CardAutomation instance
        /// by its ID field from DataBase
        /// </summary>
        /// <param name="id"> CardAutomation Id - primary key</param>
        /// <returns>CardAutomation with corresponding Id if exists</returns>
        public CardAutomationInfo GetCardAutomationById(int id)
        {
            IDbConnection dbConnection = CreateConnection("GetCardAutomationById");
            string fltr = FilterBuilder("IdCardAutomationNum", id, OperatorsEnum.Equal);
            string queryExpr = CreateSELECTExpr("tblCardAutomation", fltr);
            IDbCommand dbCommand = CreateCommand(queryExpr, dbConnection);
            IDataReader dr = null;
            try
            {
                dr = dbCommand.ExecuteReader();
                // Returning inside try still runs the finally block, so the reader is closed and
                // the connection freed before the caller gets the result. No matching row gives
                // null.
                if (dr.Read())
                {
                    return FillCardAutomationWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(dbConnection);
            }
            return null;
        }

        /// <summary>
        /// The LastInterfaces argument is ignored; both overloads return the same ID.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            // Passes int.MaxValue to GetID as the limit, where CardClubDesignDB passes 10000000 to
            // the same helper.
            return GetID("tblCardAutomation", "IdCardAutomationNum", int.MaxValue);
        }

        /// <summary>
        /// This function inserts the new CardAutomation to DataBase
        /// </summary>
        /// <param name="CardAutomation">CardAutomation to insert</param>
        /// <returns>The new ID if inserted, -1 if not</returns>
        public int InsertCardAutomation(CardAutomationInfo CardAutomation)
        {
            IDbConnection dbConnection = CreateConnection("InsertCardAutomation");

            // The ID is chosen by a separate query before the INSERT and written into the caller's
            // object. The object keeps that ID even when the insert affects no rows and -1 is
            // returned.
            CardAutomation.ID = GetFreeID();
            string expr = CreateINSERTExpr("tblCardAutomation", FillCardAutomationToHashTable(CardAutomation));

            try
            {
                IDbCommand dbCommand = CreateCommand(expr, dbConnection);

                if (dbCommand.ExecuteNonQuery() > 0)
                {
                    return CardAutomation.ID;
                }
                return -1;
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// This function Updates existing CardAutomation in DataBase
        /// </summary>
        /// <param name="CardAutomation">CardAutomation to update</param>
        public void UpdateCardAutomation(CardAutomationInfo CardAutomation)
        {
            IDbConnection dbConnection = CreateConnection("UpdateCardAutomation");

            string fltr = FilterBuilder("IdCardAutomationNum", CardAutomation.ID, OperatorsEnum.Equal);
            string expr = CreateUPDATEExpr("tblCardAutomation", fltr, FillCardAutomationToHashTable(CardAutomation));
            try
            {
                // Shown-card records are cleared only after the UPDATE returns; if the UPDATE
                // throws, they stay as they were. The update's row count is not checked, so an ID
                // with no row still clears shown records for that ID.
                CreateCommand(expr, dbConnection).ExecuteNonQuery();
                CardsDB.Instance.DeleteCardShownByAutomation(CardAutomation.ID);
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// This function deletes the CardAutomation instance from DataBase
        /// by the CardAutomation ID field
        /// </summary>
        /// <param name="CardAutomationID">CardAutomation ID</param>
        public void DeleteCardAutomation(int CardAutomationID)
        {
            IDbConnection dbConnection = CreateConnection("DeleteCardAutomation");

            string fltr = FilterBuilder("IdCardAutomationNum", CardAutomationID, OperatorsEnum.Equal);
            string expr = CreateDELETEExpr("tblCardAutomation", fltr);
            try
            {
                CreateCommand(expr, dbConnection).ExecuteNonQuery();
                // Same order as the update: the automation row goes first, then its shown-card
                // records in CardsDB. A missing ID deletes nothing here but still reaches CardsDB.
                CardsDB.Instance.DeleteCardShownByAutomation(CardAutomationID);
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }
    }
}
