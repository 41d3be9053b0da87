/*
 * Stores vehicle makers and their models as one row per name-and-model pair, each row with its own
 * ID. Inserting writes one row per model, or a single row with an empty model when the list is
 * empty, and deleting removes every row with the given name. GetManufactorByName rebuilds a maker
 * from its first matching row, then gathers the models of all rows with that name over a second
 * connection. GetManufactorsName returns each distinct name once. No method here raises an
 * entity-changed event.
 */
using System.Collections;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Data;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class VehicleManufatorDB : BaseDB<VehicleManufatorDB>, IVehicleManufactor
    {
        /// <summary>
        /// Bound passed to GetID; because each model occupies its own row, IDs are used up per
        /// model rather than per maker.
        /// </summary>
        private const int Max_Manugactors = 3000;


        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            return GetID(VehileManufactorNames.ManufactorTableName, VehileManufactorNames.ManufactorVehicleId, Max_Manugactors);
        }

        /// <summary>
        /// Names repeat once per model row, so duplicates are dropped with List.Contains while
        /// keeping first-seen order; for example, rows (A,x), (A,y), (B,z) yield [A, B].
        /// </summary>
        public string[] GetManufactorsName()
        {
            IDbConnection dbcon = CreateConnection("GetManufactorsName");
            IDataReader reader = null;
            List<string> manufactos = new List<string>();
            try
            {
                string strCmd = CreateSELECTExpr(VehileManufactorNames.ManufactorTableName);
                IDbCommand dbCmd = CreateCommand(strCmd, dbcon);
                reader = dbCmd.ExecuteReader();
                while (reader.Read())
                {
                    string nameOfManufactor = FillManufactorNameWithDataReader(reader);
                    if (!manufactos.Contains(nameOfManufactor))
                        manufactos.Add(nameOfManufactor);
                }
                return manufactos.ToArray();
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                FreeConnection(dbcon);
            }
        }

        public VehicleManufactorInfo GetManufactorByName(string pName)
        {
            IDbConnection dbcon = CreateConnection("GetManufactorByName");

            string filter = FilterBuilder(VehileManufactorNames.ManufactorVehicleName,
                                         pName, OperatorsEnum.Equal);
            string strCmd = CreateSELECTExpr(VehileManufactorNames.ManufactorTableName, filter);
            IDbCommand dbCmd = CreateCommand(strCmd, dbcon);

            IDataReader reader = null;


            // A second connection lets the model query run while reader is still open on dbcon; it
            // is created even when no maker matches, and it is freed in finally.
            IDbConnection dbcon1 = CreateConnection("GetManufactorByName");

            IDataReader modelReader = null;
            List<string> models = new List<string>();
            try
            {
                reader = dbCmd.ExecuteReader();
                if (reader.Read())
                {
                    // ID and name come from the first matching row only, so the returned ID is
                    // that one row's ID.
                    VehicleManufactorInfo info = FillVehicleManufactorWithDataReader(reader);
                    IDbCommand modelCmd = CreateCommand(
                        CreateSELECTExpr(VehileManufactorNames.ManufactorTableName,
                            VehileManufactorNames.ManufactorVehicleModel,
                            FilterBuilder(VehileManufactorNames.ManufactorVehicleName,
                                            info.ManufactorNameInfo, OperatorsEnum.Equal), "", 0),
                            dbcon1);
                    modelReader = modelCmd.ExecuteReader();
                    // Every row with the name adds its model, including the empty string from a
                    // row inserted without models; duplicates are kept.
                    while (modelReader.Read())
                    {
                        models.Add(FillModelsWithDataReader(modelReader));
                    }
                    info.Models = models;
                    return info;
                }
                // No row named pName gives null, while the finally block still closes both
                // connections.
                return null;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                FreeConnection(dbcon);

                if (modelReader != null)
                    modelReader.Close();
                FreeConnection(dbcon1);

            }


        }

        /// <summary>
        /// Models must not be null, because foreach would throw. pManufactor.ID is overwritten for
        /// each row, so it ends up holding the last row's ID; for example, models [x, y] insert two
        /// rows with two fresh IDs.
        /// </summary>
        public void InsertMaufactor(VehicleManufactorInfo pManufactor)
        {
            IDbConnection dbcon = CreateConnection("InsertMaufactor");
            try
            {
                foreach (string model in pManufactor.Models)
                {
                    pManufactor.ID = GetFreeID();
                    IDbCommand dbCmd = CreateCommand(CreateINSERTExpr(
                        VehileManufactorNames.ManufactorTableName,
                        FillVehicleManufactorToHashTable(pManufactor.ID, pManufactor.ManufactorNameInfo, model), true),
                                                     dbcon);
                    dbCmd.ExecuteNonQuery();
                }
                // An empty model list still stores the maker as one row with an empty model, so
                // its name shows up in GetManufactorsName.
                if (pManufactor.Models.Count == 0)
                {
                    pManufactor.ID = GetFreeID();
                    IDbCommand dbCmd = CreateCommand(CreateINSERTExpr(
                        VehileManufactorNames.ManufactorTableName,
                        FillVehicleManufactorToHashTable(pManufactor.ID, pManufactor.ManufactorNameInfo, string.Empty), true),
                                                     dbcon);
                    dbCmd.ExecuteNonQuery();
                }
            }
            finally
            {
                FreeConnection(dbcon);
            }


        }

        /// <summary>
        /// Deletes every row carrying pName, which removes the maker together with all of its
        /// models.
        /// </summary>
        public void DeleteManufactor(string pName)
        {
            IDbConnection dbcon = CreateConnection("DeleteManufactor");
            try
            {
                string filter = FilterBuilder(VehileManufactorNames.ManufactorVehicleName,
                                         pName, OperatorsEnum.Equal);
                IDbCommand dbCmd = CreateCommand(
                    CreateDELETEExpr(VehileManufactorNames.ManufactorTableName, filter), dbcon);
                dbCmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(dbcon);
            }
        }

        public void UpdateManufactor(VehicleManufactorInfo pManufactor)
        {
            IDbConnection dbcon = CreateConnection("UpdateManufactor");
            // One filter on pManufactor.ID is reused for every model, so the rows with that ID are
            // rewritten once per model in list order and end with the last model's values; an
            // empty list writes the empty model.
            string filter = FilterBuilder(VehileManufactorNames.ManufactorVehicleId,
                                          pManufactor.ID, OperatorsEnum.Equal);
            try
            {
                if (pManufactor.Models.Count > 0)
                {
                    foreach (string model in pManufactor.Models)
                    {
                        UpdateManufactor(pManufactor, filter, model, dbcon);
                    }
                }
                else
                    UpdateManufactor(pManufactor, filter, string.Empty, dbcon);
            }


            finally
            {
                FreeConnection(dbcon);
            }
        }

        /// <summary>
        /// Writes ID, name and model into the rows matched by flt over the caller's connection,
        /// which the caller frees.
        /// </summary>
        private void UpdateManufactor(VehicleManufactorInfo pManufactor, string flt, string model, IDbConnection con)
        {
            string expr = CreateUPDATEExpr(
                VehileManufactorNames.ManufactorTableName,
                flt,
                FillVehicleManufactorToHashTable(pManufactor.ID, pManufactor.ManufactorNameInfo, model));
            CreateCommand(expr, con).ExecuteNonQuery();
        }

        private static Hashtable FillVehicleManufactorToHashTable(int pId, string pName, string pModel)
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, VehileManufactorNames.ManufactorVehicleId, pId);
            AddObj2Hash(ht, VehileManufactorNames.ManufactorVehicleName, pName);
            AddObj2Hash(ht, VehileManufactorNames.ManufactorVehicleModel, pModel);
            return ht;
        }
        /// <summary>
        /// Reads only ID and name; Models is filled afterwards by GetManufactorByName.
        /// </summary>
        private static VehicleManufactorInfo FillVehicleManufactorWithDataReader(IDataReader dr)
        {
            VehicleManufactorInfo info = new VehicleManufactorInfo
            {
                ID = GetDataReaderItemGeneric(dr, VehileManufactorNames.ManufactorVehicleId, 0),
                ManufactorNameInfo = GetDataReaderItemGeneric(dr, VehileManufactorNames.ManufactorVehicleName, string.Empty)

            };
            return info;
        }
        private static string FillManufactorNameWithDataReader(IDataReader dr)
        {
            return GetDataReaderItemGeneric(dr, VehileManufactorNames.ManufactorVehicleName, string.Empty);
        }
        private static string FillModelsWithDataReader(IDataReader dr)
        {
            return GetDataReaderItemGeneric(dr, VehileManufactorNames.ManufactorVehicleModel, string.Empty);
        }
    }
}
