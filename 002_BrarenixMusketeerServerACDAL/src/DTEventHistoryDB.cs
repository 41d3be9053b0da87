/*
 * Converts DTEventHistoryInfo entities, each with wallet, tag, reader and guard ids plus an event
 * name and a read timestamp, between reader rows and column-keyed Hashtables. The constructor
 * binds the DTEventHistoryNames singleton and registers this instance for DTEventHistoryInfo with
 * AddDal.
 */
using System;
using System.Collections;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Data;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class DTEventHistoryDB : BaseDB<DTEventHistoryDB>, IDTHistoryOperatorActions
    {

        public DTEventHistoryDB()
        {
            names = DTEventHistoryNames.Instance;
            names.AddDal(typeof(DTEventHistoryInfo), this);
        }


        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            DTEventHistoryInfo dtehinf = new DTEventHistoryInfo ();
            // The id column name comes from names.GetIdName(), while FillToHashTable asks
            // DTEventHistoryNames.Instance directly. Both refer to the same object, because the
            // constructor assigns that singleton to names.
            dtehinf.ID = GetDataReaderItemGeneric<int>(dr, names.GetIdName(), 0, true);
            dtehinf.IdDTWallet = GetDataReaderItemGeneric<int>(dr, "IdDTWallet" , 0, true);
            dtehinf.IdDTTag = GetDataReaderItemGeneric<int>(dr, "IdDTTag", 0, true);
            dtehinf.IdDTReader = GetDataReaderItemGeneric<int>(dr, "IdDTReader", 0, true);
            dtehinf.EventName = GetDataReaderItemGeneric<string>(dr, "EventName", string.Empty, true);
            dtehinf.IdDTGuard = GetDataReaderItemGeneric<int>(dr, "IdDTGuard", 0, true);
            // The default argument is DateTime.MinValue rather than a real time.
            dtehinf.dtReadTimeStamp = GetDataReaderItemGeneric<DateTime>(dr, "dtReadTimeStamp", DateTime.MinValue, true);
 
            return dtehinf;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            DTEventHistoryInfo dtehinfo = (DTEventHistoryInfo)info;
            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, DTEventHistoryNames.Instance.GetIdName(), dtehinfo.ID);

            AddObj2Hash(hash, "IdDTWallet", dtehinfo.IdDTWallet);
            AddObj2Hash(hash, "IdDTTag", dtehinfo.IdDTTag);
            AddObj2Hash(hash, "IdDTReader", dtehinfo.IdDTReader);
            AddObj2Hash(hash, "EventName", dtehinfo.EventName);
            AddObj2Hash(hash, "IdDTGuard", dtehinfo.IdDTGuard);
            AddObj2Hash(hash, "dtReadTimeStamp", dtehinfo.dtReadTimeStamp);
            return hash;
        }
    }
}
