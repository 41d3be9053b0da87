/*
 * Reads and writes extra actions in tblExtraAction; each has a path, an eExtraAction kind, a
 * period in hours and the time it last ran. FillExtraActionWithDataReader turns rows into
 * ExtraActionInfo objects, and FillExtraActionToHashTable turns an object back into column values
 * for an UPDATE or an INSERT. Callers can look an action up by kind with GetExtraAction and pass
 * the result to UpdateExtraAction. That method chooses between update and insert by ID and then
 * raises an entity-changed event.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL {
   public sealed class ExtraActionDB:BaseDB<ExtraActionDB>,IExtraAction {

        static ExtraActionInfo FillExtraActionWithDataReader(IDataReader dr) {
            ExtraActionInfo ExtraAction = new ExtraActionInfo();

            ExtraAction.ID = (int)GetDataReaderItem(dr, "ExtraActionID", 0);
            ExtraAction.tPath = (string)GetDataReaderItem(dr, "tPath", string.Empty);
            ExtraAction.eAction = (eExtraAction)(int)GetDataReaderItem(dr, "eExtraAction", 1);
            ExtraAction.iPeriodicHours = (int)GetDataReaderItem(dr, "iPeriodicHours", 0);
            ExtraAction.dtLastAction = (System.DateTime)GetDataReaderItem(dr, "dtLastAction", ExtraActionInfo.DEFAULT_DATE);
            // LocalizeDescription is called only after every column has been copied into the
            // object.
            ExtraAction.LocalizeDescription();
            return ExtraAction;
        }

        static Hashtable FillExtraActionToHashTable(ExtraActionInfo ExtraAction) {
            Hashtable ht = new Hashtable();

            // ExtraActionID is left out, so an UPDATE never rewrites the key and an INSERT does
            // not supply one.
            AddObj2Hash(ht, "tPath", ExtraAction.tPath);
            AddObj2Hash(ht, "eExtraAction", ExtraAction.eAction);
            AddObj2Hash(ht, "iPeriodicHours", ExtraAction.iPeriodicHours);
            AddObj2Hash(ht, "dtLastAction", ExtraAction.dtLastAction);
            return ht;
        }

        public ExtraActionInfo[] GetExtraActions() {
            IDbConnection conn = CreateConnection("GetExtraActions");
            string stmt = CreateSELECTExpr("tblExtraAction");
            IDbCommand cmd = CreateCommand(stmt, conn);
            List<ExtraActionInfo> ExtraActions = new List<ExtraActionInfo>();

            IDataReader dr = null;
            try {
                dr = cmd.ExecuteReader();
                while (dr.Read()) {
                    ExtraActions.Add(FillExtraActionWithDataReader(dr));
                }
            }
            finally {
                if (dr != null)
                    dr.Close();
                FreeConnection(conn);
            }

            return ExtraActions.ToArray();
        }

        public ExtraActionInfo GetExtraAction(eExtraAction action) {
            IDbConnection conn = CreateConnection("GetExtraAction");
            string condition =FilterBuilder("eExtraAction", action, OperatorsEnum.Equal);
            string stmt = CreateSELECTExpr("tblExtraAction",condition);
            IDbCommand cmd = CreateCommand(stmt, conn);
            IDataReader dr = null;
            try {
                dr = cmd.ExecuteReader();
                // Only the first matching row is used; when none exists, a fresh ExtraActionInfo
                // carrying just the requested kind is returned, so the caller gets an object for
                // that action either way.
                if (dr.Read()) {
                    return FillExtraActionWithDataReader(dr);
                }
                else
                    return new ExtraActionInfo { eAction = action };
            }
            finally {
                if (dr != null)
                    dr.Close();
                FreeConnection(conn);
            }
        }

        public void UpdateExtraAction(ExtraActionInfo ExtraAction)
        {
            IDbConnection conn;
            conn = CreateConnection("UpdateExtraAction");
            string stmt;
            // An ID of 0 marks an action that is not yet stored, such as the placeholder from
            // GetExtraAction while its ID is still 0, and sends it to INSERT; any other ID updates
            // the row with that ExtraActionID.
            if (ExtraAction.ID != 0) {
                string condition = FilterBuilder("ExtraActionID", ExtraAction.ID, OperatorsEnum.Equal);
                stmt = CreateUPDATEExpr("tblExtraAction", condition, FillExtraActionToHashTable(ExtraAction));
            }
            else {
                stmt = CreateINSERTExpr("tblExtraAction", FillExtraActionToHashTable(ExtraAction),true);
            }
            try {
                IDbCommand cmd = CreateCommand(stmt, conn);
                cmd.ExecuteNonQuery();
                // The change is raised as Update for inserts and updates alike, and only after the
                // statement ran without throwing.
                RaiseEntityChanged(ExtraAction, EntityAction.Update);
            }
            finally {
                FreeConnection(conn);
            }
        }

    }
}
