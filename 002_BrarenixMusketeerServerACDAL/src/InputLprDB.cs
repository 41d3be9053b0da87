/*
 * Maps LPR input rows in tblLprInputs for the generic base-class CRUD and adds deletes by camera
 * or by panel. The constructor registers this DAL with the InputLprNames registry for
 * InputLprInfo. FillToHashTable and FillWithDataReader are overrides that translate between the
 * entity and the IdInput, LPRCameraId, PanelId and wOtputSlot columns. Both public deletes build
 * one equality filter and pass it to a single private helper, which runs the DELETE on its own
 * connection.
 */
namespace Brarenix.Musketeer.Server.ACDAL
{
    using Brarenix.Musketeer.Shared.ACCSInterface;
    using Brarenix.Musketeer.Shared.ACEntities;
    using System;
    using System.Collections;
    using System.Data;

    public sealed class InputLprDB : BaseDB<InputLprDB>, IInputLpr
    {
        private const int MAX_LPRINPUTS = 100;

        /// <summary>
        /// Constructor for <see cref="InputLprDB"/>
        /// </summary>
        public InputLprDB()
        {
            // Registration happens on every construction, tying the InputLprInfo type to this
            // instance in the shared names object.
            names = InputLprNames.Instance;
            names.AddDal(typeof(InputLprInfo), this);
        }


        /// <summary>
        /// Delete the input with the given LPR camera ID.
        /// </summary>
        /// <param name="LPRCameraId"></param>
        public void DeleteLPRInputbyCameraId(int LPRCameraId)
        {
            string flt = FilterBuilder("LPRCameraId", LPRCameraId, OperatorsEnum.Equal);
            DeleteLPRInput(flt);
        }

        /// <summary>
        /// Delete input by its panel ID
        /// </summary>
        /// <param name="PanelId"></param>
        public void DeleteLPRInputbyByPanelId(int PanelId)
        {
            string flt = FilterBuilder("PanelId", PanelId, OperatorsEnum.Equal);
            DeleteLPRInput(flt);
        }

        protected override int GetMaxEntities()
        {
            // Caps LPR inputs at 100 through the base-class override.
            return MAX_LPRINPUTS;
        }


        /// <summary>
        /// Convert the LPR input to hashtable - used for Inserting and Updating
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            var inputLpr = (InputLprInfo)info;

            var hashTableToFill = new Hashtable();

            // An ID of 0 marks a new entity: a free ID is fetched and written back onto the
            // caller's object before the values are collected, so the insert and the entity agree.
            if (inputLpr.ID == 0)
            {
                    inputLpr.ID = this.GetFreeID<InputLprInfo>();
            }

            AddObj2Hash(hashTableToFill, "IdInput", inputLpr.ID);
            AddObj2Hash(hashTableToFill, "LPRCameraId", inputLpr.LPRCameraId);
            AddObj2Hash(hashTableToFill, "PanelId", inputLpr.PanelId);
            AddObj2Hash(hashTableToFill, "wOtputSlot", inputLpr.wOtputSlot);

            return hashTableToFill;
        }

        #region Standard Translation Functions


        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            var InputLpr = new InputLprInfo();

            InputLpr.ID = GetDataReaderItemGeneric(dr, "IdInput", 0);
            InputLpr.PanelId = GetDataReaderItemGeneric(dr, "PanelId", 0);
            InputLpr.LPRCameraId = GetDataReaderItemGeneric(dr, "LPRCameraId", 0);
            // The (byte) cast on the fallback fixes the generic type to byte, which matches the
            // wOtputSlot property.
            InputLpr.wOtputSlot = GetDataReaderItemGeneric(dr, "wOtputSlot", (byte) 0);
            
            return InputLpr;
        }


        #endregion

        #region Modification Functions



        #region Private delete functions

        /// <summary>
        /// Runs one DELETE with the given filter; a filter that matches nothing is not an error,
        /// and no entity-change event is raised.
        /// </summary>
        private void DeleteLPRInput(string flt)
        {
            IDbConnection conn = CreateConnection("DeleteLPRInput");
            string QueryText = CreateDELETEExpr("tblLprInputs", flt);

            try
            {
                if (CreateCommand(QueryText, conn).ExecuteNonQuery() > 0)
                {
                }
            }
            finally
            {
                FreeConnection(conn);
            }
        }


        #endregion


        #endregion
    }
}
