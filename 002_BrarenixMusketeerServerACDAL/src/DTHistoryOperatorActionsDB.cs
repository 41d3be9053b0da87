/*
 * Converts operator-action history records between reader rows and column-keyed hashtables for the
 * BaseDB persistence layer. FillWithDataReader reads the ID, action, timestamp and operator ID.
 * FillToHashTable writes back only the time, operator and action columns, so the ID never appears
 * in the hashtable it returns.
 */
using System;
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class DTHistoryOperatorActionsDB : BaseDB<DTHistoryOperatorActionsDB>, IDTHistoryOperatorActions
    {
        public DTHistoryOperatorActionsDB()
        {
            names = DTHistoryOperatorActionsNames.Instance;
            names.AddDal(typeof(DTHistoryOperatorActionsInfo), this);
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            var info = new DTHistoryOperatorActionsInfo();
            info.ID = GetDataReaderItemGeneric(dr, names.GetIdName(), 0);
            info.Action = GetDataReaderItemGeneric(dr, "IdDTOperatorAction", default(DTOperatorActions));
            // The fallback passed here is DateTime.Now, so the default depends on when the row is
            // read rather than being a fixed date.
            info.ActionTime = GetDataReaderItemGeneric(dr, "dtOperatorActionTime", DateTime.Now);
            info.OperatorID = GetDataReaderItemGeneric(dr, "IdDTOperator", 0);

            return info;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            var dtHistoryOperatorActionInfo = (DTHistoryOperatorActionsInfo)info;
            var hash = new Hashtable();

            AddObj2Hash(hash, "dtOperatorActionTime", dtHistoryOperatorActionInfo.ActionTime);
            AddObj2Hash(hash, "IdDTOperator", dtHistoryOperatorActionInfo.OperatorID);
            AddObj2Hash(hash, "IdDTOperatorAction", dtHistoryOperatorActionInfo.Action);
            return hash;
        }
    }
}
