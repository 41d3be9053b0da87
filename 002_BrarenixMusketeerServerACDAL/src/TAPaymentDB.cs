/*
 * Reads and writes time-attendance payment rows in table tblTAPayment. FillPaymentWithDataReader
 * maps a row to a TAPaymentInfo, and FillPaymentToHashTable maps one back to column/value pairs
 * for the INSERT and UPDATE expressions built by the BaseDB helpers. Each public query builds a
 * filter string with FilterBuilder, joins extra terms with And through FilterBuilderConcat, and
 * hands it to the private GetPayments or GetPayment. Each database method opens its own named
 * connection and frees it in a finally block, so the connection is released even when the command
 * throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class TAPaymentDB : BaseDB<TAPaymentDB>, ITAPayment
    {
        #region const

        /// <summary>
        /// Passed to GetID as the third argument when GetFreeID picks a new IdPayment.
        /// </summary>
        private const int MAX_PAYMENT = 10000000;

        #endregion	
        #region Private Methods

        /// <summary>
        /// This fills the TAPaymentInfo from a DB data reader
        /// </summary>
        /// <param name="dr">The DB data reader</param>
        /// <returns>A TAPaymentInfo</returns>
        private static TAPaymentInfo FillPaymentWithDataReader(IDataReader dr)
        {
            TAPaymentInfo _pay = new TAPaymentInfo();

            // The third argument to each GetDataReaderItem call is the fallback value for that
            // column, and the result is cast straight to the field's type.
            _pay.ID = (int)GetDataReaderItem(dr, "IdPayment", 0, true);
            _pay.IdSchedule = (int)GetDataReaderItem(dr, "IdSchedule", 0, true);
            // The column is unboxed as byte before the enum cast, so the fallback is also written
            // as a byte; a plain int literal would not unbox to byte.
            _pay.eLevel = (eTAHourLevel)(byte)GetDataReaderItem(dr, "eLevel", (byte)1, true);
            _pay.bHours = (bool)GetDataReaderItem(dr, "bHours", false, true);
            _pay.dtWorkingHours = (DateTime)GetDataReaderItem(dr, "dtWorkingHours", DateTime.Now.AddHours(1), true);
            // The time fallbacks come from DateTime.Now, with start one minute and end two minutes
            // ahead, so defaulted start and end keep start before end.
            _pay.dtStartTime = (DateTime)GetDataReaderItem(dr, "dtStartTime", DateTime.Now.AddMinutes(1), true);
            _pay.dtEndTime = (DateTime)GetDataReaderItem(dr, "dtEndTime", DateTime.Now.AddMinutes(2), true);
            _pay.dtNeedMinimum = (DateTime)GetDataReaderItem(dr, "dtNeedMinimum", DateTime.Now, true);
            _pay.iHoursValue = (int)GetDataReaderItem(dr, "iHoursValue", 100, true);
            _pay.bAutoIn = (bool)GetDataReaderItem(dr, "bAutoIn", false, true);
            _pay.dtAutoIn = (DateTime)GetDataReaderItem(dr, "dtAutoIn", DateTime.Now, true);
            _pay.bMinStart = (bool)GetDataReaderItem(dr, "bMinStart", false, true);
            _pay.dtMinStart = (DateTime)GetDataReaderItem(dr, "dtMinStart", DateTime.Now, true);
            _pay.bMaxStart = (bool)GetDataReaderItem(dr, "bMaxStart", false, true);
            _pay.dtMaxStart = (DateTime)GetDataReaderItem(dr, "dtMaxStart", DateTime.Now, true);
            _pay.bAutoOut = (bool)GetDataReaderItem(dr, "bAutoOut", false, true);
            _pay.dtAutoOut = (DateTime)GetDataReaderItem(dr, "dtAutoOut", DateTime.Now, true);
            _pay.bMinEnd = (bool)GetDataReaderItem(dr, "bMinEnd", false, true);
            _pay.dtMinEnd = (DateTime)GetDataReaderItem(dr, "dtMinEnd", DateTime.Now, true);

            return _pay;
        }

        /// <summary>
        /// Keys match the column names read in FillPaymentWithDataReader. IdPayment is included, so
        /// an UPDATE also writes the ID column back with its current value.
        /// </summary>
        private static Hashtable FillPaymentToHashTable(TAPaymentInfo pay)
        {
            Hashtable ht = new Hashtable();

            AddObj2Hash(ht, "IdPayment", pay.ID);
            AddObj2Hash(ht, "IdSchedule", pay.IdSchedule);
            AddObj2Hash(ht, "bHours", pay.bHours);
            AddObj2Hash(ht, "dtWorkingHours", pay.dtWorkingHours);
            AddObj2Hash(ht, "dtStartTime", pay.dtStartTime);
            AddObj2Hash(ht, "dtEndTime", pay.dtEndTime);
            AddObj2Hash(ht, "dtNeedMinimum", pay.dtNeedMinimum);
            AddObj2Hash(ht, "iHoursValue", pay.iHoursValue);
            AddObj2Hash(ht, "bAutoIn", pay.bAutoIn);
            AddObj2Hash(ht, "dtAutoIn", pay.dtAutoIn);
            AddObj2Hash(ht, "bMinStart", pay.bMinStart);
            AddObj2Hash(ht, "dtMinStart", pay.dtMinStart);
            AddObj2Hash(ht, "bMaxStart", pay.bMaxStart);
            AddObj2Hash(ht, "dtMaxStart", pay.dtMaxStart);
            AddObj2Hash(ht, "bAutoOut", pay.bAutoOut);
            AddObj2Hash(ht, "dtAutoOut", pay.dtAutoOut);
            AddObj2Hash(ht, "bMinEnd", pay.bMinEnd);
            AddObj2Hash(ht, "dtMinEnd", pay.dtMinEnd);
            AddObj2Hash(ht, "eLevel", pay.eLevel);

            return ht;
        }

        /// <summary>
        /// An empty filter string selects the whole table, as GetPayments() does. When no rows
        /// match, the result is an empty array.
        /// </summary>
        private TAPaymentInfo[] GetPayments(string flt)
        {
            List<TAPaymentInfo> _arrPay = new List<TAPaymentInfo>();

            IDataReader odr = null;
            IDbConnection conn = CreateConnection("GetPayments");

            string _strSelect = CreateSELECTExpr("tblTAPayment", flt);
            IDbCommand _selectCommand = CreateCommand(_strSelect, conn);

            try
            {
                odr = _selectCommand.ExecuteReader();

                while (odr.Read())
                {
                    _arrPay.Add(FillPaymentWithDataReader(odr));
                } // while

            }
            finally
            {
                // The reader is closed before the connection is freed, because the reader holds
                // that connection open. odr stays null if ExecuteReader throws, hence the check.
                if (odr != null) odr.Close();
                FreeConnection(conn);
            }
            return _arrPay.ToArray();
        }

        /// <summary>
        /// Only the first matching row is read. When nothing matches, the caller gets a new, empty
        /// TAPaymentInfo, never null, so an ID of 0 is the way to spot a miss.
        /// </summary>
        private TAPaymentInfo GetPayment(string flt)
        {
            IDbConnection conn = CreateConnection("GetPayment");
            string _strSelect = CreateSELECTExpr("tblTAPayment", flt);
            IDbCommand _selectCommand = CreateCommand(_strSelect, conn);
            
            TAPaymentInfo _pay = new TAPaymentInfo();
            IDataReader odr = null;
            try
            {
                odr = _selectCommand.ExecuteReader();

                if (odr.Read())
                    _pay = FillPaymentWithDataReader(odr);
            }
            finally
            {
                if (odr != null) odr.Close();
                FreeConnection(conn);
            }
            return _pay;
        }
        #endregion

        /// <summary>
        /// lastInterface is not used; both overloads give the same ID.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }
        public int GetFreeID()
        {
            return GetID("tblTAPayment", "IdPayment", MAX_PAYMENT, "", false);
        }

        public TAPaymentInfo[] GetPayments()
        {
            return GetPayments("");
        }

        public TAPaymentInfo GetPaymentById(int IdPayment)
        {
            string _flt = FilterBuilder("IdPayment", IdPayment, OperatorsEnum.Equal);
            return GetPayment(_flt);
        }

        public TAPaymentInfo GetPaymentBySchedule(int IdSchedule, eTAHourLevel eLevel)
        {
            string _flt = FilterBuilder("IdSchedule", IdSchedule, OperatorsEnum.Equal);
            // The payment must belong to the schedule and also have the given level. GetPayment
            // returns only the first row if several match.
            _flt = FilterBuilderConcat(_flt, "eLevel", eLevel, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            return GetPayment(_flt);
        }

        public TAPaymentInfo[] GetPaymentsBySchedule(int IdSchedule)
        {
            string _flt = FilterBuilder("IdSchedule", IdSchedule, OperatorsEnum.Equal);
            return GetPayments(_flt);
        }

        internal IEnumerable<TAPaymentInfo> GetPaymentByMinStart()
        {
            // Selects payments that have bMinStart set and are at the RegularHours level.
            string _flt = FilterBuilder("bMinStart", true, OperatorsEnum.Equal);
            _flt = FilterBuilderConcat(_flt, "eLevel", eTAHourLevel.RegularHours, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            return GetPayments(_flt);
        }

        internal IEnumerable<TAPaymentInfo> GetPaymentByMaxHours()
        {
            string _flt = FilterBuilder("bHours", true, OperatorsEnum.Equal);
            return GetPayments(_flt);
        }

        internal TAPaymentInfo[] GetPaymentByMinHours()
        {
            // new DateTime(1, 1, 1) is DateTime.MinValue, so the filter keeps rows whose
            // dtNeedMinimum is set to any later value.
            DateTime _dt = new DateTime(1, 1, 1);
            string _flt = FilterBuilder("dtNeedMinimum", _dt, OperatorsEnum.GreaterThan);
            return GetPayments(_flt);
        }

        public int InsertPayment(TAPaymentInfo pay)
        {
            IDbConnection conn = CreateConnection("InsertPayment");
            // The new ID is written into pay before the hashtable is built, so the INSERT carries
            // it in IdPayment.
            pay.ID = GetFreeID();

            string _expInsert = CreateINSERTExpr("tblTAPayment", FillPaymentToHashTable(pay), true);

            try
            {
                int _res = CreateCommand(_expInsert, conn).ExecuteNonQuery();
                // Returns the new ID when at least one row was inserted and 0 otherwise. An
                // exception from the command propagates after the connection is freed.
                if (_res > 0) return pay.ID;
            }
            finally
            {
                FreeConnection(conn);
            }
            return 0; // Error
        }

        public void UpdatePayment(TAPaymentInfo Payment)
        {
            IDbConnection conn = CreateConnection("UpdatePayment");

            // The row is matched by IdPayment, which the hashtable also sets to the same value.
            string _where = FilterBuilder("IdPayment", Payment.ID, OperatorsEnum.Equal);
            string _strInsert = CreateUPDATEExpr("tblTAPayment", _where, FillPaymentToHashTable(Payment));
            try
            {
                CreateCommand(_strInsert, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Despite the name, this filters on IdSchedule, so it deletes every payment of that
        /// schedule in one statement, not a single payment.
        /// </summary>
        public void DeletePayment(int IdSchedule)
        {
            IDbConnection conn = CreateConnection("DeletePayment");
            string _where = FilterBuilder("IdSchedule", IdSchedule, OperatorsEnum.Equal);
            try
            {
                string _strDelete = CreateDELETEExpr("tblTAPayment", _where);
                CreateCommand(_strDelete, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }
    }
}
