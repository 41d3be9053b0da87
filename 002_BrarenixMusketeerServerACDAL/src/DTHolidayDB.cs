/*
 * Persists holiday entries and checks whether a holiday ID is free. The constructor registers this
 * object with DTHolidayNames for DTHolidayInfo. The two fill methods map the ID, the bEvery flag,
 * the description and the date between reader rows and hashtables, with the description stored
 * under the tDescHoliday column.
 */
using System;
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class DTHolidayDB : BaseDB<DTHolidayDB>, IDTHoliday
    {
        public DTHolidayDB()
        {
            names = DTHolidayNames.Instance;
            names.AddDal(typeof(DTHolidayInfo), this);
        }

        /// <summary>
        /// Counts the rows whose ID column equals Id and returns true only when that count is zero;
        /// a null scalar is treated as zero, so it also counts as unique.
        /// </summary>
        public bool IsIdUnique(int Id)
        {
            IDbConnection conn = CreateConnection("IsIdUnique");

            string filter = FilterBuilder(names.GetIdName(), Id, OperatorsEnum.Equal);

            string txtSQL = CreateSELECTCOUNTExpr(names.GetTableName(), filter);
            try
            {
                return (((Int32?)CreateCommand(txtSQL, conn).ExecuteScalar()) ?? 0) == 0;
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            var info = new DTHolidayInfo();
            info.ID = GetDataReaderItemGeneric(dr, names.GetIdName(), 0);
            info.bEvery = GetDataReaderItemGeneric(dr, "bEvery", true);
            info.tDesc = GetDataReaderItemGeneric(dr, "tDescHoliday", "");
            // new DateTime() is DateTime.MinValue, which serves as the fallback date.
            info.dtDate = GetDataReaderItemGeneric(dr, "dtDate", new DateTime());

            return info;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            var dtHolidayInfo = (DTHolidayInfo)info;
            var hash = new Hashtable();

            AddObj2Hash(hash, DTHolidayNames.Instance.GetIdName(), dtHolidayInfo.ID);
            AddObj2Hash(hash, "bEvery", dtHolidayInfo.bEvery);
            AddObj2Hash(hash, "tDescHoliday", dtHolidayInfo.tDesc);
            AddObj2Hash(hash, "dtDate", dtHolidayInfo.dtDate);

            return hash;
        }
    }
}
