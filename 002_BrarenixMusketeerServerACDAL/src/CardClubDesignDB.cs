/*
 * Stores card designs in tblCardDesign, including their colour as four ARGB byte columns and an
 * optional picture, and keeps their field rows in CardDesignFieldDB in step. Each read attaches
 * the design's fields through CardDesignFieldDB.Instance.GetCardDesignFieldsByDesignID. The public
 * insert also saves the fields, update deletes and re-inserts them, and delete removes them. IDs
 * come from GetFreeID before the insert, and inserts, updates and deletes raise a change
 * notification through RaiseEntityChanged. Each public method opens and frees its own connection,
 * while the internal insert works on one the caller passes in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// This class represents class that contains functions 
    /// responsible for all CardClubDesign DataBase access 
    /// </summary>
    public sealed class CardClubDesignDB : BaseDB<CardClubDesignDB>, ICardClubDesign
    {
        /// <summary>
        /// Limit passed to GetID when choosing a free design ID: 10000000 here, against
        /// int.MaxValue for card automations.
        /// </summary>
        private const int MAX_CardClubDesigns = 10000000;

        /// <summary>
        /// This function converts DataReader instance to CardDesignInfo instance
        /// </summary>
        /// <param name="dr">DataReader instance</param>
        /// <returns>CardDesignInfo</returns>
        private static CardClubDesignInfo FillDepWithDataReader(IDataReader dr)
        {
            // Color.FromArgb takes alpha first, so the four byte columns map to A, R, G, B in that
            // order. If all four are missing, the fallbacks give opaque black (255, 0, 0, 0). Each
            // colour column and each enum column is unboxed as a single byte; the enum values are
            // then widened to int before the cast.
            var dep = new CardClubDesignInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdCardDesign", 0),
                tDesc = (string)GetDataReaderItem(dr, "tDescCardDesign", string.Empty),
                eScale = (eCardDesignScale)(int)(byte)GetDataReaderItem(dr, "eScale", eCardDesignScale.Inches),
                eOrientation = (eCardDesignOrientation)(int)(byte)GetDataReaderItem(dr, "eOrientation", eCardDesignOrientation.Portrait),
                eSize = (eCardDesignSize)(int)(byte)GetDataReaderItem(dr, "eSize", eCardDesignSize.IDCard),
                eBackgroud = (eCardDesignBackgroud)(int)(byte)GetDataReaderItem(dr, "eBackgroud", eCardDesignBackgroud.BackgroudImage),
                dWidth = (double)GetDataReaderItem(dr, "dWidth", (double)0),
                dHeight = (double)GetDataReaderItem(dr, "dHeight", (double)0),
                cColor = Color.FromArgb((byte)GetDataReaderItem(dr, "bColorA", (byte)255), (byte)GetDataReaderItem(dr, "bColorR", (byte)0), (byte)GetDataReaderItem(dr, "bColorG", (byte)0), (byte)GetDataReaderItem(dr, "bColorB", (byte)0)),
                imgBytes = (byte[])GetDataReaderItem(dr, "imgPicture", null)
            };
            return dep;
        }

        /// <summary>
        /// This function converts CardDesignInfo instance to DBUtils.Hashtable instance
        /// </summary>
        /// <param name="dep">CardDesignInfo instance</param>
        /// <returns>DBUtils.Hashtable instance</returns>
        private static Hashtable FillDepToHashTable(CardClubDesignInfo dep)
        {
            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, "IdCardDesign", dep.ID);
            AddObj2Hash(hash, "tDescCardDesign", dep.tDesc);
            AddObj2Hash(hash, "eScale", dep.eScale);
            AddObj2Hash(hash, "eOrientation", dep.eOrientation);
            AddObj2Hash(hash, "eSize", dep.eSize);
            AddObj2Hash(hash, "eBackgroud", dep.eBackgroud);
            AddObj2Hash(hash, "dWidth", dep.dWidth);
            AddObj2Hash(hash, "dHeight", dep.dHeight);
            AddObj2Hash(hash, "bColorA", dep.cColor.A);
            AddObj2Hash(hash, "bColorR", dep.cColor.R);
            AddObj2Hash(hash, "bColorG", dep.cColor.G);
            AddObj2Hash(hash, "bColorB", dep.cColor.B);
            // The array is viewed through ICollection<byte> only to read Count. Two or more bytes
            // are decoded by ImageConverter into an Image object, and that object is stored. A
            // null, empty or one-byte array stores null, so saving such a design clears its
            // picture.
            ICollection<byte> coll = dep.imgBytes;
            if (coll != null && coll.Count > 1)
            {
                ImageConverter convert = new ImageConverter();
                AddObj2Hash(hash, "imgPicture", convert.ConvertFrom(coll));
            }
            else
            {
                AddObj2Hash(hash, "imgPicture", null);
            }
            return hash;
        }

        /// <summary>
        /// Ignores its argument and delegates to the parameterless overload.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            return GetID("tblCardDesign", "IdCardDesign", MAX_CardClubDesigns);
        }


        /// <summary>
        /// This function extracts the CardClubDesign List from data base
        /// </summary>
        /// <returns>Array of CardClubDesignInfo</returns>
        public CardClubDesignInfo[] GetCardClubDesign()
        {
            List<CardClubDesignInfo> cards = new List<CardClubDesignInfo>();
            IDataReader dr = null;
            IDbConnection dbConnection = CreateConnection("GetCardClubDesign");
            string queryExpr = CreateSELECTExpr("tblCardDesign");
            // Ordering by IdCardDesign makes the array come back sorted by ID.
            queryExpr += " ORDER BY IdCardDesign";
            IDbCommand dbCommand = CreateCommand(queryExpr, dbConnection);

            try
            {
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    CardClubDesignInfo dp = FillDepWithDataReader(dr);
                    // Each design costs one extra field query, made while this reader is still
                    // open.
                    dp.cardDesignFieldInfos = CardDesignFieldDB.Instance.GetCardDesignFieldsByDesignID(dp.ID);
                    cards.Add(dp);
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
            return cards.ToArray();
        }

        public bool GetCardClubDesignsExist()
        {
            IDbConnection dbConnection = CreateConnection("GetCardClubDesignsExist");
            string queryExpr = CreateSELECTCOUNTExpr("tblCardDesign", "");
            IDbCommand dbCommand = CreateCommand(queryExpr, dbConnection);

            try
            {
                // An empty filter counts every row. A null scalar is treated as 0, so the result
                // is false for an empty table.
                return (int)(dbCommand.ExecuteScalar() ?? 0) > 0;
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }


        /// <summary>
        /// This function extracts the CardClubDesign instance
        /// by its ID field from DataBase
        /// </summary>
        /// <param name="IdDep"> CardClubDesign Id - primary key</param>
        /// <returns>CardClubDesign with corresponding Id if exists</returns>
        public CardClubDesignInfo GetCardClubDesignById(int IdDep)
        {
            IDbConnection dbConnection = CreateConnection("GetCardClubDesignById");
            string fltr = FilterBuilder("IdCardDesign", IdDep, OperatorsEnum.Equal);
            string queryExpr = CreateSELECTExpr("tblCardDesign", fltr);
            IDbCommand dbCommand = CreateCommand(queryExpr, dbConnection);
            // Starts as an empty object, so a missing ID returns a blank CardClubDesignInfo, not
            // null; callers cannot test for null to detect absence.
            CardClubDesignInfo dep = new CardClubDesignInfo();
            IDataReader dr = null;
            try
            {
                dr = dbCommand.ExecuteReader();
                if (dr.Read())
                {
                    dep = FillDepWithDataReader(dr);
                    dep.cardDesignFieldInfos = CardDesignFieldDB.Instance.GetCardDesignFieldsByDesignID(dep.ID);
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
            return dep;
        }

        /// <summary>
        /// This function inserts the new CardClubDesign to DataBase
        /// </summary>
        /// <param name="dep">CardClubDesign to insert</param>
        /// <returns>The new ID if inserted, 0 if not</returns>
        public int InsertCardClubDesign(CardClubDesignInfo dep)
        {
            // GetFreeID runs before the insert on its own connection and writes the chosen ID into
            // dep.
            dep.ID = GetFreeID();
            int id = InsertCardClubDesignWithID(dep);
            // Each field is linked to the id returned by the insert and saved through
            // CardDesignFieldDB. A null cardDesignFieldInfos skips this step.
            if (dep.cardDesignFieldInfos != null)
            {
                foreach (CardDesignFieldInfo item in dep.cardDesignFieldInfos)
                {
                    item.IdCardDesignClub = id;
                    CardDesignFieldDB.Instance.InsertCardDesignField(item);
                }
            }
            return id;
        }

        private int InsertCardClubDesignWithID(CardClubDesignInfo dep)
        {
            IDbConnection dbConnection = CreateConnection("InsertCardClubDesignWithID");
            string expr = CreateINSERTExpr("tblCardDesign", FillDepToHashTable(dep));

            try
            {
                IDbCommand dbCommand = CreateCommand(expr, dbConnection);

                // The change event is raised only when the INSERT reports an affected row.
                // Otherwise the method returns 0 and raises nothing.
                if (dbCommand.ExecuteNonQuery() > 0)
                {
                    RaiseEntityChanged(dep, EntityAction.Insert, false);
                    return dep.ID;
                }
                return 0;
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// Uses dep.ID as given, raises the insert event whatever the row count, and writes no
        /// field rows. The caller supplies the ID and handles any fields.
        /// </summary>
        internal void InsertCardClubDesign(CardClubDesignInfo dep, IDbConnection con)
        {
            // Writes to tblCardDesign on a connection the caller supplies and does not free,
            // the same table the public insert uses.
            string expr = CreateINSERTExpr("tblCardDesign", FillDepToHashTable(dep));
            CreateCommand(expr, con).ExecuteNonQuery();
            RaiseEntityChanged(dep, EntityAction.Insert, false);
        }

        /// <summary>
        /// This function Updates existing CardClubDesign in DataBase
        /// </summary>
        /// <param name="dep">CardClubDesign to update</param>
        public void UpdateCardClubDesign(CardClubDesignInfo dep)
        {
            IDbConnection dbConnection = CreateConnection("UpdateCardClubDesign");

            string fltr = FilterBuilder("IdCardDesign", dep.ID, OperatorsEnum.Equal);
            string expr = CreateUPDATEExpr("tblCardDesign", fltr, FillDepToHashTable(dep));
            try
            {
                // Fields are replaced as a whole: all existing rows for the design are deleted,
                // then the current list is re-inserted, so a null list leaves the design with
                // none. The update event is raised only after both steps complete.
                CreateCommand(expr, dbConnection).ExecuteNonQuery();

                CardDesignFieldDB.Instance.DeleteCardDesignFieldByDesignID(dep.ID);
                if (dep.cardDesignFieldInfos != null)
                {
                    foreach (CardDesignFieldInfo item in dep.cardDesignFieldInfos)
                    {
                        item.IdCardDesignClub = dep.ID;
                        CardDesignFieldDB.Instance.InsertCardDesignField(item);
                    }
                }
                RaiseEntityChanged(dep, EntityAction.Update, false);
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// This function deletes the CardClubDesign instance from DataBase
        /// by the CardClubDesign ID field
        /// </summary>
        /// <param name="depinfoID">CardClubDesign ID</param>
        public void DeleteCardClubDesign(int depinfoID)
        {
            IDbConnection dbConnection = CreateConnection("DeleteCardClubDesign");
            // The design is loaded before deleting so the event carries its data.
            // GetCardClubDesignById uses its own connection, and for an unknown ID it returns an
            // empty object, which the event still receives.
            CardClubDesignInfo dep = GetCardClubDesignById(depinfoID);

            string fltr = FilterBuilder("IdCardDesign", depinfoID, OperatorsEnum.Equal);
            try
            {
                string expr = CreateDELETEExpr("tblCardDesign", fltr);
                // The design row goes first, then its field rows. If this DELETE throws, the field
                // deletion and the event are skipped.
                CreateCommand(expr, dbConnection).ExecuteNonQuery();

                CardDesignFieldDB.Instance.DeleteCardDesignFieldByDesignID(depinfoID);
                RaiseEntityChanged(dep, EntityAction.Delete, false);
            }
            finally
            {
                FreeConnection(dbConnection);
            }
        }
    }
}
