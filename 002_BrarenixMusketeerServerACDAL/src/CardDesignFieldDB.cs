/*
 * Reads, writes and deletes rows of the tblCardDesignField table and maps each row to a
 * CardDesignFieldInfo and back. FillDepWithDataReader turns a reader row into an entity, filling a
 * fallback value for each column. FillDepToHashTable turns an entity into column/value pairs that
 * the base class's INSERT and UPDATE builders take. Most public methods open a connection with
 * CreateConnection, build SQL text through base-class helpers, run it, and release the connection
 * in a finally block. Inserts, updates and deletes call RaiseEntityChanged after their command
 * runs; the delete methods first load the affected rows so the event carries their values.
 */
using System.Data;
using System.Drawing;
using System.Data.OleDb;
using System.Collections;
using Brarenix.Musketeer.Shared;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    #region CardDesignField

    /// <summary>
    /// Data access for card design fields
    /// </summary>
    public sealed class CardDesignFieldDB : BaseDB<CardDesignFieldDB>, ICardDesignField
    {

        #region Private methods

        /// <summary>
        /// Build object
        /// </summary>
        static CardDesignFieldInfo FillDepWithDataReader(IDataReader dr)
        {
            // Each column goes through GetDataReaderItem with a fallback, and the cast after it
            // expects the column to hold exactly that type (int, double, byte, bool, string,
            // byte[]). The enums are read as bytes and then cast. A color whose alpha byte falls
            // back gets 255, so it is opaque; its red, green and blue fall back to 0, which gives
            // opaque black. The sub type is read from the column wSubType. imgBytes falls back to
            // null, so callers must allow for a null picture.
            CardDesignFieldInfo entity = new CardDesignFieldInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdCardDesignField", 0),
                IdCardDesignClub = (int)GetDataReaderItem(dr, "IdCardDesignClub", 0),
                dTop = (double)GetDataReaderItem(dr, "dTop", 0.0),
                dLeft = (double)GetDataReaderItem(dr, "dLeft", 0.0),
                dWidth = (double)GetDataReaderItem(dr, "dWidth", 0.0),
                dHeight = (double)GetDataReaderItem(dr, "dHeight", 0.0),
                eAlignment = (eCardDesignAlignment)(byte)GetDataReaderItem(dr, "eAlignment", (byte)0),
                eType = (eCardDesignType)(byte)GetDataReaderItem(dr, "eType", (byte)0),
                bBorder = (bool)GetDataReaderItem(dr, "bBorder", false),
                tFontName = (string)GetDataReaderItem(dr, "tFontName", string.Empty),
                dFontSize = (double)GetDataReaderItem(dr, "dFontSize", 0.0),
                bFontBold = (bool)GetDataReaderItem(dr, "bFontBold", false),
                bFontItalic = (bool)GetDataReaderItem(dr, "bFontItalic", false),
                bFontUnderline = (bool)GetDataReaderItem(dr, "bFontUnderline", false),
                bFontStrikeout = (bool)GetDataReaderItem(dr, "bFontStrikeout", false),
                cBackgroundColor = Color.FromArgb(
                (byte)GetDataReaderItem(dr, "bBackgroundColorA", (byte)255),
                (byte)GetDataReaderItem(dr, "bBackgroundColorR", (byte)0),
                (byte)GetDataReaderItem(dr, "bBackgroundColorG", (byte)0),
                (byte)GetDataReaderItem(dr, "bBackgroundColorB", (byte)0)),
                cForegroundColor = Color.FromArgb(
                (byte)GetDataReaderItem(dr, "bForegroundColorA", (byte)255),
                (byte)GetDataReaderItem(dr, "bForegroundColorR", (byte)0),
                (byte)GetDataReaderItem(dr, "bForegroundColorG", (byte)0),
                (byte)GetDataReaderItem(dr, "bForegroundColorB", (byte)0)),
                eSubType = (eCardDesignSubType)(byte)GetDataReaderItem(dr, "wSubType", (byte)0),
                tStaticfield = (string)GetDataReaderItem(dr, "tStaticfield", string.Empty),
                imgBytes = (byte[])GetDataReaderItem(dr, "imgPicture", null),
                tFieldName= (string)GetDataReaderItem(dr, "tFieldName", string.Empty)
            };
            return entity;
        }

        /// <summary>
        /// fill hashtable for commands creation
        /// </summary>
        static System.Collections.Hashtable FillDepToHashTable(CardDesignFieldInfo dep)
        {
            // The keys are the same column names that FillDepWithDataReader reads, so an entity
            // written here reads back with the same values. A key added or renamed here must be
            // matched there.
            Hashtable hash = new Hashtable();
            // The ID is included, so an UPDATE built from this hashtable also writes the key
            // column, with the value it is filtered on.
            AddObj2Hash(hash, "IdCardDesignField", dep.ID);
            AddObj2Hash(hash, "IdCardDesignClub", dep.IdCardDesignClub);
            AddObj2Hash(hash, "dTop", dep.dTop);
            AddObj2Hash(hash, "dLeft", dep.dLeft);
            AddObj2Hash(hash, "dWidth", dep.dWidth);
            AddObj2Hash(hash, "dHeight", dep.dHeight);
            AddObj2Hash(hash, "eAlignment", dep.eAlignment);
            AddObj2Hash(hash, "eType", dep.eType);
            AddObj2Hash(hash, "bBorder", dep.bBorder);
            AddObj2Hash(hash, "tFontName", dep.tFontName);
            AddObj2Hash(hash, "dFontSize", dep.dFontSize);
            AddObj2Hash(hash, "bFontBold", dep.bFontBold);
            AddObj2Hash(hash, "bFontItalic", dep.bFontItalic);
            AddObj2Hash(hash, "bFontUnderline", dep.bFontUnderline);
            AddObj2Hash(hash, "bFontStrikeout", dep.bFontStrikeout);
            // Each Color is split into four byte components, one column per component. These
            // mirror the four bytes that Color.FromArgb puts back together when the row is read.
            AddObj2Hash(hash, "bBackgroundColorA", dep.cBackgroundColor.A);
            AddObj2Hash(hash, "bBackgroundColorR", dep.cBackgroundColor.R);
            AddObj2Hash(hash, "bBackgroundColorG", dep.cBackgroundColor.G);
            AddObj2Hash(hash, "bBackgroundColorB", dep.cBackgroundColor.B);
            AddObj2Hash(hash, "bForegroundColorA", dep.cForegroundColor.A);
            AddObj2Hash(hash, "bForegroundColorR", dep.cForegroundColor.R);
            AddObj2Hash(hash, "bForegroundColorG", dep.cForegroundColor.G);
            AddObj2Hash(hash, "bForegroundColorB", dep.cForegroundColor.B);
            AddObj2Hash(hash, "wSubType", dep.eSubType);
            AddObj2Hash(hash, "tStaticfield", dep.tStaticfield);
            // Only arrays longer than one byte are converted. A null, empty or one-byte array
            // stores null in imgPicture. ImageConverter.ConvertFrom turns the bytes into an Image
            // object, so the hashtable holds an Image for this column, not the raw bytes.
            if (dep.imgBytes != null && dep.imgBytes.Length > 1)
            {
                var converter = new ImageConverter();
                AddObj2Hash(hash, "imgPicture",converter.ConvertFrom(dep.imgBytes));
            }
            else
                AddObj2Hash(hash, "imgPicture", null);

            AddObj2Hash(hash, "tFieldName", dep.tFieldName);

            return hash;
        }

        #endregion

        #region CardDesignField Public methods

        /// <summary>
        /// The lastInterface argument is not used; this overload just calls the parameterless
        /// GetFreeID.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return this.GetFreeID();
        }

        public int GetFreeID()
        {
            // Asks the base class for the next free value of IdCardDesignField in
            // tblCardDesignField. The third argument is passed on unchanged.
            return GetID("tblCardDesignField", "IdCardDesignField", 100000);
        }

        /// <summary>
        /// Returns every field whose IdCardDesignClub equals designID, with no ORDER BY, so row
        /// order depends on the database. If nothing matches, it returns an empty array.
        /// </summary>
        internal CardDesignFieldInfo[] GetCardDesignFieldsByDesignID(int designID)
        {
            List<CardDesignFieldInfo> depsList = new List<CardDesignFieldInfo>();
            IDataReader dr = null;

            var con = CreateConnection("GetCardDesignFieldsByDesignID");
            string filter = FilterBuilder("IdCardDesignClub", designID, OperatorsEnum.Equal);
            string cmdString = CreateSELECTExpr("tblCardDesignField", filter);
            var cmd = CreateCommand(cmdString, con);
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                    depsList.Add(FillDepWithDataReader(dr));
            }
            finally
            {
                // The reader is closed before the connection is released, and this happens even
                // when ExecuteReader or a row mapping throws.
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }
            return depsList.ToArray();
        }


        /// <summary>
        /// Get all CardDesignFields ordered by ID
        /// <returns>CardDesignField objects</returns>
        /// </summary>
        public CardDesignFieldInfo[] GetCardDesignField()
        {
            List<CardDesignFieldInfo> depsList = new List<CardDesignFieldInfo>();
            IDataReader dr = null;

            var con = CreateConnection("GetCardDesignField");
            string cmdString = CreateSELECTExpr("tblCardDesignField");
            // The ORDER BY is appended to the SELECT text, so the fields come back sorted by ID,
            // ascending.
            cmdString += " ORDER BY IdCardDesignField";
            var cmd = CreateCommand(cmdString, con);
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                    depsList.Add(FillDepWithDataReader(dr));
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }
            return depsList.ToArray();
        }

        public bool GetCardDesignsExist()
        {
            var con = CreateConnection("GetCardDesignsExist");
            // An empty filter makes the count cover the whole table.
            string cmdString = CreateSELECTCOUNTExpr("tblCardDesignField", "");
            var cmd = CreateCommand(cmdString, con);
            try
            {
                // A null scalar counts as 0. The (int) cast requires the provider to return a
                // boxed Int32. For example, a count of 3 gives true and a count of 0 gives false.
                return (int)(cmd.ExecuteScalar()??0) > 0;
            }
            finally
            {
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Get CardDesignField by ID
        /// </summary>
        /// <param name="IdDep">CardDesignField ID</param>
        /// <returns>CardDesignField object</returns>
        public CardDesignFieldInfo GetCardDesignFieldById(int IdDep)
        {
            var con = CreateConnection("GetCardDesignFieldById");
            string filter = FilterBuilder("IdCardDesignField", IdDep, OperatorsEnum.Equal);
            string cmdString = CreateSELECTExpr("tblCardDesignField", filter);
            var cmd = CreateCommand(cmdString, con);
            // If no row matches, the caller gets this freshly constructed object instead of null.
            // Callers must check its fields, not compare it with null.
            CardDesignFieldInfo dep = new CardDesignFieldInfo();

            IDataReader dr = null;

            try
            {
                dr = cmd.ExecuteReader();
                // Only the first matching row is used; any further rows are ignored.
                if (dr.Read())
                    dep = FillDepWithDataReader(dr);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }

            return dep;

        }

        /// <summary>
        /// Insert CardDesignField 
        /// </summary>
        /// <param name="dep">CardDesignField to be inserted</param>
        /// <returns>Serial number </returns>
        public int InsertCardDesignField(CardDesignFieldInfo dep)
        {
            // The new ID is written onto the caller's object before the insert runs. The object
            // keeps that ID even if the insert returns 0.
            dep.ID = GetFreeID();
            return InsertCardDesignFieldWithID(dep);

        }

        /// <summary>
        /// Build the insert command and fire it
        /// </summary>
        /// <param name="dep">The CardDesignFieldInfo object</param>
        /// <returns>Return serial number, 0 if nothing was inserted</returns>
        private int InsertCardDesignFieldWithID(CardDesignFieldInfo dep)
        {
            var con = CreateConnection("InsertCardDesignFieldWithID");
            // The entity is turned into column/value pairs, and the INSERT is built from them; the
            // last argument is passed on unchanged.
            string cmdString = CreateINSERTExpr("tblCardDesignField", FillDepToHashTable(dep), true);

            try
            {
                // The insert counts as done only when at least one row was affected. Only then is
                // the Insert event raised and the ID returned; otherwise the result is 0 and no
                // event is raised.
                if (CreateCommand(cmdString, con).ExecuteNonQuery() > 0)
                {
                    RaiseEntityChanged(dep, EntityAction.Insert);
                    return dep.ID; 
                }
                else
                    return 0;
            }
            finally
            {
                FreeConnection(con);
            }

        }



        /// <summary>
        /// Insert CardDesignField using the given connection
        /// </summary>
        /// <param name="dep">CardDesignField to be inserted</param>
        /// <param name="con">Open connection</param>
        internal void InsertCardDesignField(CardDesignFieldInfo dep,IDbConnection con)
        {

            // Uses the caller's connection and never frees it, so the caller owns the connection.
            // dep.ID must already be set, because no GetFreeID call happens here.
            string cmdString = CreateINSERTExpr("tblCardDesignField", FillDepToHashTable(dep), true);

            CreateCommand(cmdString, con).ExecuteNonQuery();
            // The Insert event is raised whatever the affected-row count was; only an exception
            // from ExecuteNonQuery stops it.
            RaiseEntityChanged(dep, EntityAction.Insert);
        }


        /// <summary>
        /// Update an existing CardDesignField.
        /// Make sure the serial number in INFO is defined
        /// </summary>
        /// <param name="dep">CardDesignFieldInfo object, must have serial number</param>
        /// <returns>None</returns>
        public void UpdateCardDesignField(CardDesignFieldInfo dep)
        {
            var con = CreateConnection("UpdateCardDesignField");
            // The row is found by dep.ID. If no row has that ID, nothing changes but the Update
            // event is still raised.
            string filter = FilterBuilder("IdCardDesignField", dep.ID, OperatorsEnum.Equal);
            string cmdString = CreateUPDATEExpr("tblCardDesignField", filter, FillDepToHashTable(dep));

            try
            {
                CreateCommand(cmdString, con).ExecuteNonQuery();
                RaiseEntityChanged(dep, EntityAction.Update);
            }
            finally
            {
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Delete CardDesignFieldInfo by supplied index term
        /// </summary>
        /// <param name="depinfoID">CardDesignFieldInfo index value</param>
        public void DeleteCardDesignField(int depinfoID)
        {
            var con = CreateConnection("DeleteCardDesignField");
            string filter = FilterBuilder("IdCardDesignField", depinfoID, OperatorsEnum.Equal);
            try
            {
                // The row is loaded before it is deleted so the Delete event can carry its values.
                // GetCardDesignFieldById opens and frees a second connection while con is held. If
                // the ID is not found, the event gets the empty object that method returns.
                CardDesignFieldInfo dep = GetCardDesignFieldById(depinfoID);
                var cmdString = CreateDELETEExpr("tblCardDesignField", filter);
                CreateCommand(cmdString, con).ExecuteNonQuery();
                RaiseEntityChanged(dep, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(con);
            }

        }

        /// <summary>
        /// Deletes every field of one design in a single DELETE filtered on IdCardDesignClub.
        /// </summary>
        internal void DeleteCardDesignFieldByDesignID(int desID)
        {
            var con = CreateConnection("DeleteCardDesignFieldByDesignID");
            string filter = FilterBuilder("IdCardDesignClub", desID, OperatorsEnum.Equal);
            try
            {
                // The fields are read before the DELETE so that the single Delete event can pass
                // all of them as one array. An empty array is passed when the design had no
                // fields.
                CardDesignFieldInfo[] deps = GetCardDesignFieldsByDesignID(desID);
                var cmdString = CreateDELETEExpr("tblCardDesignField", filter);
                CreateCommand(cmdString, con).ExecuteNonQuery();
                RaiseEntityChanged(deps, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(con);
            }

        }


        #endregion

    }

    #endregion
}
