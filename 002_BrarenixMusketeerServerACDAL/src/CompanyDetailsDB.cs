/*
 * Reads and writes the company-details row of tblCompanyDetails, whose columns hold a name, an
 * address, a picture, font settings, a color and an hours limit for immediate reports.
 * GetCompanyDetails maps the first row of a TOP 1 query to a CompanyDetailsInfo through
 * FillCompanyDetailsWithDataReader. UpdateCompanyDetails converts one back with
 * FillCompanyDetailsToHashTable and updates the row whose IdCompany is 1. The entity's tDesc
 * travels in the tName column in both directions.
 */
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;
using System.Collections;
using System.Data;
using System.Drawing;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class CompanyDetailsDB : BaseDB<CompanyDetailsDB>, ICompanyDetails
    {
        private static CompanyDetailsInfo FillCompanyDetailsWithDataReader(IDataReader dr)
        {
            // fSize is unboxed as double and then narrowed to float, so the column must come back
            // as double (SQL float). The 12.0 default is a double literal for the same reason.
            // PictureImg defaults to an empty array rather than null, which keeps the length check
            // in FillCompanyDetailsToHashTable from meeting null for entities read here.
            CompanyDetailsInfo cmp = new CompanyDetailsInfo 
            { 
                ID = (int)GetDataReaderItem(dr, "IdCompany", 1, true),
                bBold = (bool)GetDataReaderItem(dr, "bBold", false, true),
                bItalic = (bool)GetDataReaderItem(dr, "bItalic", false, true),
                bShow = (bool)GetDataReaderItem(dr, "bShow", true, true),
                fSize = (float)(double)GetDataReaderItem(dr, "fSize", 12.0, true),
                tAddress = (string)GetDataReaderItem(dr, "tAddress", string.Empty, true),
                tDesc = (string)GetDataReaderItem(dr, "tName", string.Empty, true),
                tFontName = (string)GetDataReaderItem(dr, "tFontName", string.Empty, true),
                cColor = System.Drawing.Color.FromArgb((byte)GetDataReaderItem(dr, "wColorA", (byte)255, true), (byte)GetDataReaderItem(dr, "wColorR", (byte)0, true), (byte)GetDataReaderItem(dr, "wColorG", (byte)0, true), (byte)GetDataReaderItem(dr, "wColorB", (byte)0, true)),
                PictureImg = (byte[])GetDataReaderItem(dr, "PictureImg", new byte[0], true),
                iImmediateReportsHoursLimit = (int)GetDataReaderItem(dr, "iImmediateReportsHoursLimit", 24, true)
            };
            
            return cmp;
        }

        private static Hashtable FillCompanyDetailsToHashTable(CompanyDetailsInfo col)
        {
            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, "IdCompany", col.ID);
            AddObj2Hash(hash, "bBold", col.bBold);
            AddObj2Hash(hash, "bItalic", col.bItalic);
            AddObj2Hash(hash, "bShow", col.bShow);
            AddObj2Hash(hash, "fSize", col.fSize);
            AddObj2Hash(hash, "tAddress", col.tAddress);
            AddObj2Hash(hash, "tFontName", col.tFontName);
            AddObj2Hash(hash, "wColorA", col.cColor.A);
            AddObj2Hash(hash, "wColorB", col.cColor.B);
            AddObj2Hash(hash, "wColorG", col.cColor.G);
            AddObj2Hash(hash, "wColorR", col.cColor.R);
            AddObj2Hash(hash, "tName", col.tDesc);

            AddObj2Hash(hash, "iImmediateReportsHoursLimit", col.iImmediateReportsHoursLimit);

            // PictureImg must not be null, since GetLength is called on it. An empty array leaves
            // the PictureImg column out of the hashtable entirely. A non-empty one is added as the
            // Image that ImageConverter builds from the bytes.
            if(col.PictureImg.GetLength(0) > 0)
            {
                ImageConverter ic = new ImageConverter();
                AddObj2Hash(hash, "PictureImg", ic.ConvertFrom(col.PictureImg));
            }


            return hash;
        }

        public CompanyDetailsInfo GetCompanyDetails()
        {
            IDbConnection con = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            CompanyDetailsInfo cmp = null;
            try
            {
                string expr = CreateSELECTExpr("tblCompanyDetails", " TOP 1 *", "", "");
                // The using blocks dispose the reader and then the command before FreeConnection
                // runs in finally. If no row exists, cmp stays null and is returned.
                using (IDbCommand cmd = CreateCommand(expr, con))
                {
                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            cmp = FillCompanyDetailsWithDataReader(dr);
                        }
                    }
                }
            }
            finally
            {
                FreeConnection(con);
            }
            return cmp;
        }

        public void UpdateCompanyDetails(CompanyDetailsInfo col)
        {
            IDbConnection con = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            // The filter is fixed to IdCompany 1, whatever col.ID holds.
            string strFilter = FilterBuilder("IdCompany", 1, OperatorsEnum.Equal);
            string expr = CreateUPDATEExpr("tblCompanyDetails", strFilter, FillCompanyDetailsToHashTable(col));
            try
            {
                using (IDbCommand cmd = CreateCommand(expr, con))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                FreeConnection(con); 
            }
        }
    }
}
