/*
 * Reads and writes vehicle rows holding plate, maker, model, color, access group, production year,
 * type and user. Every row read passes through FillVehicleWithDataReader, which fetches the
 * employee through EmployeesDB for rows with a positive UserId, so each such row costs one extra
 * lookup. GetVehicleByType also loads every vehicle type and access group to fill their
 * descriptions in memory. Writes map a VehicleInfo to a Hashtable in FillVehicleToHashTable and
 * raise an entity-changed event. Each method takes its own connection and frees it in a finally
 * block.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class VehicleDB : BaseDB<VehicleDB>, IVehicle
    {
        /// <summary>
        /// Upper bound passed to GetID with the vehicle table and its key column by both GetFreeID
        /// and GetFreeIDSecond.
        /// </summary>
        private const int MAX_Vehicle = 10000000;

        public VehicleInfo[] GetVehicles()
        {
            // Delegates with a null filter; the list is built by GetVehicles(string).
            return GetVehicles(null);
        }

        /// <summary>
        /// A missing ID yields the new empty VehicleInfo from GetVehicle, whereas
        /// GetVehicleByPlateNumber returns null in the same case.
        /// </summary>
        public VehicleInfo GetVehicleById(int vhicle)
        {
            string flt = FilterBuilder(VehicleInfoNames.VehicleIdName, vhicle, OperatorsEnum.Equal);
            return GetVehicle(flt);
        }
        /// <summary>
        /// Returns how many vehicle rows carry this access-group ID, taken from a COUNT query
        /// rather than from a list of vehicles.
        /// </summary>
        public int GetVehiclesByVehicleAccessGroup(int id)
        {
            IDbConnection conn = CreateConnection("GetVehiclesByVehicleAccessGroup");
            string filterGroup = FilterBuilder(VehicleInfoNames.VehicleAccessGroupId, id, OperatorsEnum.Equal);
            string expr = CreateSELECTCOUNTExpr(VehicleInfoNames.VehicleTableName, filterGroup);
            IDbCommand cmd = CreateCommand(expr, conn);
            try
            {
                // The scalar is cast straight to int, and a null result falls back to 0 through
                // ??.
                int ret = (int)(cmd.ExecuteScalar() ?? 0);
                return ret;
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Returns null when no row has the plate; if several rows match, only the first one read
        /// is used.
        /// </summary>
        public VehicleInfo GetVehicleByPlateNumber(string plate)
        {
            IDbConnection conn = CreateConnection("GetVehicleByPlateNumber");
            string filterGroup = FilterBuilder(VehicleInfoNames.VehiclePlate, plate, OperatorsEnum.Equal);
            string expr = CreateSELECTExpr(VehicleInfoNames.VehicleTableName, filterGroup);
            IDbCommand cmd = CreateCommand(expr, conn);
            IDataReader dr = null;
            VehicleInfo retVehicle = null;
            try
            {
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    retVehicle = FillVehicleWithDataReader(dr);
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
            return retVehicle;
        }

        /// <summary>
        /// gets if vehicle is subset of vehicle type
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool GetIfVehicleInType(int id)
        {
            // id is compared with each vehicle's type column, so the result is true as soon as one
            // vehicle row carries that type.
            IDbConnection conn = CreateConnection("GetIfVehicleInType");
            string filterLevelType = FilterBuilder(VehicleInfoNames.VehicleTypeId, id, OperatorsEnum.Equal);
            string expr = CreateSELECTCOUNTExpr(VehicleInfoNames.VehicleTableName, filterLevelType);
            IDbCommand cmd = CreateCommand(expr, conn);
            try
            {
                return (int)(cmd.ExecuteScalar() ?? 0) > 0;
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Returns the vehicles of one type, with tDesc set to the type's description and
        /// tAcceesGroupDescription set to the access group's description.
        /// </summary>
        public VehicleInfo[] GetVehicleByType(int id)
        {
            IDbConnection conn = CreateConnection("GetVehicleByType");
            string filterVehicle = FilterBuilder(VehicleInfoNames.VehicleTypeId, id, OperatorsEnum.Equal);
            string expr = CreateSELECTExpr(VehicleInfoNames.VehicleTableName, filterVehicle);
            IDbCommand cmd = CreateCommand(expr, conn);
            List<VehicleInfo> vehicles = new List<VehicleInfo>();
            IDataReader dr = null;

            // Both lookup tables are loaded in full, each through its own singleton, before this
            // reader opens; ToDictionary throws if two rows share an ID.
            Dictionary<int, string> vehicleTypes = BaseDB<VehiclTypeDB>.Instance.GetVehicleType().ToDictionary(k => k.ID, v => v.tDesc);
            Dictionary<int, string> vehicleAccessGroups = BaseDB<VehicleAccessGroupDB>.Instance.GetVehicleAccessGroup().ToDictionary(k => k.ID, v => v.tDesc);
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    VehicleInfo info = FillVehicleWithDataReader(dr);

                    // An ID with no lookup entry leaves that description as
                    // FillVehicleWithDataReader set it; for example, a vehicle with type 7 and no
                    // type-7 row keeps tDesc unfilled.
                    if (vehicleTypes.ContainsKey(info.VehicleTypeId))
                    {
                        info.tDesc = vehicleTypes[info.VehicleTypeId];
                    }
                    if (vehicleAccessGroups.ContainsKey(info.AccessGroup))
                    {
                        info.tAcceesGroupDescription = vehicleAccessGroups[info.AccessGroup];
                    }

                    vehicles.Add(info);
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
            VehicleInfo[] retVehicle = vehicles.ToArray();
            return retVehicle;
        }

        /// <summary>
        /// Single-row read shared by GetVehicleById; only the first match is used, and a new
        /// VehicleInfo is returned when nothing matches.
        /// </summary>
        private VehicleInfo GetVehicle(string flt)
        {
            IDbConnection conn = CreateConnection("GetVehicle");
            string expr = CreateSELECTExpr(VehicleInfoNames.VehicleTableName, flt);
            IDbCommand cmd = CreateCommand(expr, conn);
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                VehicleInfo retVehicle = dr.Read() ? FillVehicleWithDataReader(dr) : new VehicleInfo();
                return retVehicle;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Replaces any ID the caller set with one from GetFreeID, then inserts; the caller's
        /// object keeps the new ID.
        /// </summary>
        public int InsertVehicle(VehicleInfo p_Info)
        {
            p_Info.ID = GetFreeID();
            return InsertVehicleWithID(p_Info);
        }

        /// <summary>
        /// Returns p_Info.ID and raises Insert only when a row was written; otherwise it returns 0
        /// with no event.
        /// </summary>
        internal int InsertVehicleWithID(VehicleInfo p_Info)
        {
            IDbConnection conn = CreateConnection("InsertVehicleWithID");
            string expr = CreateINSERTExpr(VehicleInfoNames.VehicleTableName, FillVehicleToHashTable(p_Info), true);
            try
            {
                if (CreateCommand(expr, conn).ExecuteNonQuery() > 0)
                {
                    RaiseEntityChanged(p_Info, EntityAction.Insert);
                    return p_Info.ID;
                }
                return 0;

            }
            finally
            {
                FreeConnection(conn);
            }
        }
        /// <summary>
        /// All nine columns, key included, go into the table, and the same map serves insert and
        /// update, so an update replaces every column from the object.
        /// </summary>
        private static System.Collections.Hashtable FillVehicleToHashTable(VehicleInfo p_Info)
        {
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            AddObj2Hash(ht, VehicleInfoNames.VehicleIdName, p_Info.ID);
            AddObj2Hash(ht, VehicleInfoNames.VehiclePlate, p_Info.VehiclePlateInfo);
            AddObj2Hash(ht, VehicleInfoNames.VehicleMaker, p_Info.VehicleMakerInfo);
            AddObj2Hash(ht, VehicleInfoNames.VehicleModel, p_Info.VehicleModelInfo);
            AddObj2Hash(ht, VehicleInfoNames.VehicleColor, p_Info.VehicleColorInfo);
            AddObj2Hash(ht, VehicleInfoNames.VehicleAccessGroupId, p_Info.AccessGroup);
            AddObj2Hash(ht, VehicleInfoNames.VehicleProductionYear, p_Info.Year);
            AddObj2Hash(ht, VehicleInfoNames.VehicleTypeId, p_Info.VehicleTypeId);
            AddObj2Hash(ht, VehicleInfoNames.UserId, p_Info.UserId);
            return ht;
        }

        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            return GetID(VehicleInfoNames.VehicleTableName, VehicleInfoNames.VehicleIdName, MAX_Vehicle);
        }
        /// <summary>
        /// Same table, key column and bound as GetFreeID, with an empty string and true passed as
        /// two extra GetID arguments.
        /// </summary>
        public int GetFreeIDSecond()
        {
            return GetID(VehicleInfoNames.VehicleTableName, VehicleInfoNames.VehicleIdName, MAX_Vehicle, "", true);
        }

        /// <summary>
        /// Every column is rewritten from info, and the Update event fires even if no row has
        /// info.ID.
        /// </summary>
        public void UpdateVehicle(VehicleInfo info)
        {
            IDbConnection conn = CreateConnection("UpdateVehicle");
            string flt = FilterBuilder(VehicleInfoNames.VehicleIdName, info.ID, OperatorsEnum.Equal);
            string expr = CreateUPDATEExpr(VehicleInfoNames.VehicleTableName, flt, FillVehicleToHashTable(info));
            try
            {
                CreateCommand(expr, conn).ExecuteNonQuery();
                RaiseEntityChanged(info, EntityAction.Update);
            }
            finally
            {
                FreeConnection(conn);
            }

        }

        public void DeleteVehicle(int p_id)
        {
            // The vehicle is read before deletion so the Delete event carries its data; if the ID
            // is absent, the event gets the empty VehicleInfo that GetVehicle returns.
            VehicleInfo vehicleToRemove = GetVehicleById(p_id);
            IDbConnection conn = CreateConnection("DeleteVehicle");
            string flt = FilterBuilder(VehicleInfoNames.VehicleIdName, p_id, OperatorsEnum.Equal);
            string expr = CreateDELETEExpr(VehicleInfoNames.VehicleTableName, flt);
            try
            {
                CreateCommand(expr, conn).ExecuteNonQuery();
                RaiseEntityChanged(vehicleToRemove, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// flt may be null when called from GetVehicles(); the other SELECT arguments (empty
        /// string, key column name and 0) are fixed.
        /// </summary>
        internal VehicleInfo[] GetVehicles(string flt)
        {
            IDbConnection conn = CreateConnection("GetVehicles");
            string expr = CreateSELECTExpr(VehicleInfoNames.VehicleTableName, "", flt, VehicleInfoNames.VehicleIdName, 0);
            IDbCommand cmd = CreateCommand(expr, conn);
            List<VehicleInfo> vehicles = new List<VehicleInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    VehicleInfo info = null;
                    // A row reporting no fields adds a null entry, so the returned array can
                    // contain nulls while its length still equals the row count.
                    if (dr.FieldCount != 0)
                    {
                        info = FillVehicleWithDataReader(dr);
                    }
                    vehicles.Add(info);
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
            return vehicles.ToArray();
        }
        /// <summary>
        /// Maps one row: numeric columns fall back to 0 and text columns to the empty string, as
        /// passed to GetDataReaderItemGeneric.
        /// </summary>
        private static VehicleInfo FillVehicleWithDataReader(IDataReader dr)
        {
            VehicleInfo info = new VehicleInfo
                                   {
                                       ID = GetDataReaderItemGeneric(dr, VehicleInfoNames.VehicleIdName, 0),
                                       VehiclePlateInfo =
                                           GetDataReaderItemGeneric(dr, VehicleInfoNames.VehiclePlate,
                                                                    string.Empty),
                                       VehicleMakerInfo =
                                           GetDataReaderItemGeneric(dr, VehicleInfoNames.VehicleMaker,
                                                                    string.Empty),
                                       VehicleModelInfo =
                                           GetDataReaderItemGeneric(dr, VehicleInfoNames.VehicleModel,
                                                                    string.Empty),
                                       VehicleColorInfo =
                                           GetDataReaderItemGeneric(dr, VehicleInfoNames.VehicleColor,
                                                                    string.Empty),
                                       AccessGroup = GetDataReaderItemGeneric(dr, VehicleInfoNames.VehicleAccessGroupId, 0),
                                       Year= GetDataReaderItemGeneric(dr, VehicleInfoNames.VehicleProductionYear, 0),
                                       VehicleTypeId= GetDataReaderItemGeneric(dr, VehicleInfoNames.VehicleTypeId, 0),
                                       UserId= GetDataReaderItemGeneric(dr, VehicleInfoNames.UserId, 0),
                                   };
            // A UserId of 0 or below skips the lookup and leaves tUserFullName unset; a positive
            // one calls EmployeesDB while the caller's reader is still open and reads tDesc from
            // the object returned.
            if (info.UserId > 0)
                info.tUserFullName = BaseDB<EmployeesDB>.Instance.GetEmployeeByNumber(info.UserId).tDesc;
            
            return info;
        }
    }
}
