/*
 * Loads and saves the color settings held in tblColor. GetColor reads the first row of a TOP 1
 * query and turns it into a ColorInfo through FillColorWithDataReader. UpdateColor flattens a
 * ColorInfo into a column-keyed Hashtable with FillColorToHashTable and writes it to the row whose
 * IdColor is 1. Each System.Drawing.Color is stored as four byte columns, named by a prefix plus
 * A, R, G or B, so the reader and the hashtable builder must use the same column names. Both
 * public methods get a connection from the inherited CreateConnection and release it through
 * FreeConnection in a finally block.
 */
using Brarenix.Musketeer.Shared.ACCSInterface;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Collections;
using System.Drawing;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class ColorDB : BaseDB<ColorDB>, IColor
    {
        /// <summary>
        /// Each (byte) cast unboxes the reader value, so these columns must come back as byte (for
        /// example SQL tinyint), or an InvalidCastException is thrown. The third argument is 255
        /// for alpha and 0 for red, green and blue, which would give opaque black. Color.FromArgb
        /// takes alpha, red, green and blue in that order.
        /// </summary>
        private static ColorInfo FillColorWithDataReader(IDataReader dr)
        {
            ColorInfo colorInfo = new ColorInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdColor", 1, true),
                eUserKnown = (eUserKnownColor)(int)GetDataReaderItem(dr, "eUserKnown", 1, true),
                eAlarmColor = (eAlarmColor)(int)GetDataReaderItem(dr, "eAlarmColor", (int)eAlarmColor.None, true),
                cAlarmColor = System.Drawing.Color.FromArgb((byte)GetDataReaderItem(dr, "wAlarmColorA", (byte)255, true), (byte)GetDataReaderItem(dr, "wAlarmColorR", (byte)0, true), (byte)GetDataReaderItem(dr, "wAlarmColorG", (byte)0, true), (byte)GetDataReaderItem(dr, "wAlarmColorB", (byte)0, true)),
                cNetworkFailedColor = System.Drawing.Color.FromArgb((byte)GetDataReaderItem(dr, "wNetworkFailedColorA", (byte)255, true), (byte)GetDataReaderItem(dr, "wNetworkFailedColorR", (byte)0, true), (byte)GetDataReaderItem(dr, "wNetworkFailedColorG", (byte)0, true), (byte)GetDataReaderItem(dr, "wNetworkFailedColorB", (byte)0, true)),
                cPanelFailedColor = System.Drawing.Color.FromArgb((byte)GetDataReaderItem(dr, "wPanelFailedColorA", (byte)255, true), (byte)GetDataReaderItem(dr, "wPanelFailedColorR", (byte)0, true), (byte)GetDataReaderItem(dr, "wPanelFailedColorG", (byte)0, true), (byte)GetDataReaderItem(dr, "wPanelFailedColorB", (byte)0, true)),
                cUserKnownColor = System.Drawing.Color.FromArgb((byte)GetDataReaderItem(dr, "wUserKnownColorA", (byte)255, true), (byte)GetDataReaderItem(dr, "wUserKnownColorR", (byte)0, true), (byte)GetDataReaderItem(dr, "wUserKnownColorG", (byte)0, true), (byte)GetDataReaderItem(dr, "wUserKnownColorB", (byte)0, true)),
                cUserUnknownColor = System.Drawing.Color.FromArgb((byte)GetDataReaderItem(dr, "wUserUnknownColorA", (byte)255, true), (byte)GetDataReaderItem(dr, "wUserUnknownColorR", (byte)0, true), (byte)GetDataReaderItem(dr, "wUserUnknownColorG", (byte)0, true), (byte)GetDataReaderItem(dr, "wUserUnknownColorB", (byte)0, true)),
            };
            return colorInfo;
        }

        /// <summary>
        /// Keys are column names and values are the ColorInfo fields. The A, B, G, R order of
        /// insertion does not matter, because a Hashtable is looked up by key, not by position.
        /// </summary>
        private static Hashtable FillColorToHashTable(ColorInfo col)
        {
            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, "IdColor", col.ID);
            AddObj2Hash(hash, "eAlarmColor", col.eAlarmColor);
            AddObj2Hash(hash, "eUserKnown", col.eUserKnown);
            AddObj2Hash(hash, "wAlarmColorA", col.cAlarmColor.A);
            AddObj2Hash(hash, "wAlarmColorB", col.cAlarmColor.B);
            AddObj2Hash(hash, "wAlarmColorG", col.cAlarmColor.G);
            AddObj2Hash(hash, "wAlarmColorR", col.cAlarmColor.R);
            AddObj2Hash(hash, "wNetworkFailedColorA", col.cNetworkFailedColor.A);
            AddObj2Hash(hash, "wNetworkFailedColorB", col.cNetworkFailedColor.B);
            AddObj2Hash(hash, "wNetworkFailedColorG", col.cNetworkFailedColor.G);
            AddObj2Hash(hash, "wNetworkFailedColorR", col.cNetworkFailedColor.R);
            AddObj2Hash(hash, "wPanelFailedColorA", col.cPanelFailedColor.A);
            AddObj2Hash(hash, "wPanelFailedColorB", col.cPanelFailedColor.B);
            AddObj2Hash(hash, "wPanelFailedColorG", col.cPanelFailedColor.G);
            AddObj2Hash(hash, "wPanelFailedColorR", col.cPanelFailedColor.R);
            AddObj2Hash(hash, "wUserKnownColorA", col.cUserKnownColor.A);
            AddObj2Hash(hash, "wUserKnownColorB", col.cUserKnownColor.B);
            AddObj2Hash(hash, "wUserKnownColorG", col.cUserKnownColor.G);
            AddObj2Hash(hash, "wUserKnownColorR", col.cUserKnownColor.R);
            AddObj2Hash(hash, "wUserUnknownColorA", col.cUserUnknownColor.A);
            AddObj2Hash(hash, "wUserUnknownColorB", col.cUserUnknownColor.B);
            AddObj2Hash(hash, "wUserUnknownColorG", col.cUserUnknownColor.G);
            AddObj2Hash(hash, "wUserUnknownColorR", col.cUserUnknownColor.R);

            return hash;
        }

        public ColorInfo GetColor()
        {
            IDbConnection con = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string expr = CreateSELECTExpr("tblColor", " TOP 1 *", "", "");
            IDbCommand cmd = CreateCommand(expr, con);
            IDataReader dr = null;

            ColorInfo item = null;
            try
            {
                dr = cmd.ExecuteReader();
                // Only the first row is read. With an empty table, item stays null and null is
                // returned, so callers must check for it.
                if (dr.Read())
                {
                    item = FillColorWithDataReader(dr);
                }
            }
            finally
            {
                // dr stays null if ExecuteReader throws, hence the check before Close.
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }

            return item;
        }

        public void UpdateColor(ColorInfo col)
        {
            IDbConnection con = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            // The row is chosen by the fixed filter IdColor = 1, not by col.ID, so every update
            // targets that one row.
            string strFilter = FilterBuilder("IdColor", 1, OperatorsEnum.Equal);
            string expr = CreateUPDATEExpr("tblColor", strFilter, FillColorToHashTable(col));
            try
            {
                CreateCommand(expr, con).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(con);
            }
        }
    }
}
