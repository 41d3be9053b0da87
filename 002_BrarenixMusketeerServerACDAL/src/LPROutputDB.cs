/*
 * Handles the LPR output rows in tblLPROutputs, each linking an LPR camera to a panel output slot.
 * Reads go through GetLPROutputs, which maps each row and fills its description by looking up the
 * camera in CameraVallaFenDB while the reader is still open. Inserts take a batch of outputs and
 * run one INSERT per item on a single shared connection. Deletes by camera or by panel build an
 * equality filter and share DeleteLPROutput, and no entity-change events are raised.
 */
namespace Brarenix.Musketeer.Server.ACDAL
{
    using Brarenix.Musketeer.Shared.ACCSInterface;
    using Brarenix.Musketeer.Shared.ACEntities;

    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public sealed class LPROutputDB : BaseDB<LPROutputDB>, ILPROutput
    {
        #region static methods

        private static LPROutputInfo FillLPROutputWithDataReader(IDataReader dr)
        {
            var opt = new LPROutputInfo
            {
                PanelId = (int)GetDataReaderItem(dr, "PanelId", 0),
                wOtputSlot = (byte)GetDataReaderItem(dr, "wOtputSlot", (byte)0),
                LPRCameraId = (int)GetDataReaderItem(dr, "LPRCameraId", 0),
                ID = (int)(long)GetDataReaderItem(dr, "IdLPROutput", 0L)
            };

            return opt;
        }

        /// <summary>
        /// IdLPROutput is not written, so inserts leave the ID column out of the values they
        /// supply.
        /// </summary>
        private static Hashtable FillLPROutputToHashTable(LPROutputInfo LPROutput)
        {
            var hashTableToFill = new Hashtable();

            AddObj2Hash(hashTableToFill, "LPRCameraId", LPROutput.LPRCameraId);
            AddObj2Hash(hashTableToFill, "PanelId", LPROutput.PanelId);
            AddObj2Hash(hashTableToFill, "wOtputSlot", LPROutput.wOtputSlot);

            return hashTableToFill;
        }

        #endregion

        #region package

        private LPROutputInfo[] GetLPROutputs(string flt)
        {
            IDbConnection conn = CreateConnection("GetLPROutputs");

            string filter = CreateSELECTExpr("tblLPROutputs", "", flt, "wOtputSlot", 0);

            IDbCommand cmd = CreateCommand(filter, conn);

            var result = new List<LPROutputInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    var LPROutput = FillLPROutputWithDataReader(dr);
                    // A camera ID of 0 or less means no camera, so the description stays empty.
                    // Otherwise each row costs one more query to the camera DAL, made while this
                    // reader is open.
                    LPROutput.tDesc = LPROutput.LPRCameraId > 0
                        ? BaseDB<CameraVallaFenDB>.Instance.GetCameraVallaFenById(LPROutput.LPRCameraId).tDesc
                        : "";
                    result.Add(LPROutput);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                FreeConnection(conn);
            }

            return result.ToArray();
        }

        public LPROutputInfo[] GetLPROutputByLPRCameraId(int LPRCameraId)
        {
            var flt = FilterBuilder("LPRCameraId", LPRCameraId, OperatorsEnum.Equal);
            return GetLPROutputs(flt);
        }

        #endregion

        #region Modification

        /// <summary>
        /// Every INSERT runs on one connection, one statement at a time. An empty array executes
        /// nothing, and a null array throws.
        /// </summary>
        public void InsertLPROutput(LPROutputInfo[] LPROutput)
        {
            IDbConnection conn = CreateConnection("InsertLPROutput");

            try
            {
                // Select is lazy, so each INSERT string is built only when the loop below reaches
                // it.
                var insertCommands = LPROutput.Select(lpro => CreateINSERTExpr("tblLPROutputs", FillLPROutputToHashTable(lpro), true));

                foreach (var QueryText in insertCommands)
                {
                    CreateCommand(QueryText, conn).ExecuteNonQuery();
                }
            }
            finally
            {
                FreeConnection(conn);
            }
        }


        public void DeleteLPROutputbyCameraId(int LPRCameraId)
        {
            string flt = FilterBuilder("LPRCameraId", LPRCameraId, OperatorsEnum.Equal);
            DeleteLPROutput(flt);
        }

        public void DeleteLPROutputByPanelId(int PanelId)
        {
            string flt = FilterBuilder("PanelId", PanelId, OperatorsEnum.Equal);
            DeleteLPROutput(flt);
        }


        /// <summary>
        /// Internal so other DAL classes can delete with their own filters; both public deletes
        /// here go through it.
        /// </summary>
        internal void DeleteLPROutput(string flt)
        {
            IDbConnection conn = CreateConnection("DeleteLPROutput");
            string QueryText = CreateDELETEExpr("tblLPROutputs", flt);

            try
            {
                CreateCommand(QueryText, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        #endregion
    }
}
