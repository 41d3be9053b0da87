using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.Constants;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class VehicleDB : BaseDB<VehicleDB>, IVehicle
    {
        private const int MAX_Vehicle = 10000000;

        public VehicleInfo[] GetVehicles()
        {
            return GetVehicles(null);
        }

        public VehicleInfo GetVehicleById(int vhicle)
        {
            string flt = FilterBuilder(ACTableProperties.VehicleFields.Vehicle, vhicle, OperatorsEnum.Equal);
            return GetVehicle(flt);
        }
        public int GetVehiclesByVehicleAccessGroup(int id)
        {
            IDbConnection conn = CreateConnection("GetVehiclesByVehicleAccessGroup");
            string filterGroup = FilterBuilder(ACTableProperties.VehicleFields.AccessGroup, id, OperatorsEnum.Equal);
            string expr = CreateSELECTCOUNTExpr(ACTableProperties.VehicleTableName, filterGroup);
            IDbCommand cmd = CreateCommand(expr, conn);
            try
            {
                int ret = (int)(cmd.ExecuteScalar() ?? 0);
                return ret;
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        public VehicleInfo GetVehicleByPlateNumber(string plate)
        {
            IDbConnection conn = CreateConnection("GetVehicleByPlateNumber");
            string filterGroup = FilterBuilder(ACTableProperties.VehicleFields.Plate, plate, OperatorsEnum.Equal);
            string expr = CreateSELECTExpr(ACTableProperties.VehicleTableName, filterGroup);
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
            IDbConnection conn = CreateConnection("GetIfVehicleInType");
            string filterLevelType = FilterBuilder(ACTableProperties.VehicleFields.VehicleType, id, OperatorsEnum.Equal);
            string expr = CreateSELECTCOUNTExpr(ACTableProperties.VehicleTableName, filterLevelType);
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

        public VehicleInfo[] GetVehicleByType(int id)
        {
            IDbConnection conn = CreateConnection("GetVehicleByType");
            string filterVehicle = FilterBuilder(ACTableProperties.VehicleFields.VehicleType, id, OperatorsEnum.Equal);
            string expr = CreateSELECTExpr(ACTableProperties.VehicleTableName, filterVehicle);
            IDbCommand cmd = CreateCommand(expr, conn);
            List<VehicleInfo> vehicles = new List<VehicleInfo>();
            IDataReader dr = null;

            Dictionary<int, string> vehicleTypes = BaseDB<VehiclTypeDB>.Instance.GetVehicleType().ToDictionary(k => k.ID, v => v.tDesc);
            Dictionary<int, string> vehicleAccessGroups = BaseDB<VehicleAccessGroupDB>.Instance.GetVehicleAccessGroup().ToDictionary(k => k.ID, v => v.tDesc);
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    VehicleInfo info = FillVehicleWithDataReader(dr);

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

        private VehicleInfo GetVehicle(string flt)
        {
            IDbConnection conn = CreateConnection("GetVehicle");
            string expr = CreateSELECTExpr(ACTableProperties.VehicleTableName, flt);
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

        public int InsertVehicle(VehicleInfo p_Info)
        {
            p_Info.ID = GetFreeID();
            return InsertVehicleWithID(p_Info);
        }

        internal int InsertVehicleWithID(VehicleInfo p_Info)
        {
            IDbConnection conn = CreateConnection("InsertVehicleWithID");
            string expr = CreateINSERTExpr(ACTableProperties.VehicleTableName, FillVehicleToHashTable(p_Info), true);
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
        private static System.Collections.Hashtable FillVehicleToHashTable(VehicleInfo p_Info)
        {
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            AddObj2Hash(ht, ACTableProperties.VehicleFields.Vehicle, p_Info.ID);
            AddObj2Hash(ht, ACTableProperties.VehicleFields.Plate, p_Info.VehiclePlateInfo);
            AddObj2Hash(ht, ACTableProperties.VehicleFields.Maker, p_Info.VehicleMakerInfo);
            AddObj2Hash(ht, ACTableProperties.VehicleFields.Model, p_Info.VehicleModelInfo);
            AddObj2Hash(ht, ACTableProperties.VehicleFields.Color, p_Info.VehicleColorInfo);
            AddObj2Hash(ht, ACTableProperties.VehicleFields.AccessGroup, p_Info.AccessGroup);
            AddObj2Hash(ht, ACTableProperties.VehicleFields.Year, p_Info.Year);
            AddObj2Hash(ht, ACTableProperties.VehicleFields.VehicleType, p_Info.VehicleTypeId);
            AddObj2Hash(ht, ACTableProperties.VehicleFields.Employee, p_Info.UserId);
            return ht;
        }

        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            return GetID(ACTableProperties.VehicleTableName, ACTableProperties.VehicleFields.Vehicle, MAX_Vehicle);
        }
        public int GetFreeIDSecond()
        {
            return GetID(ACTableProperties.VehicleTableName, ACTableProperties.VehicleFields.Vehicle, MAX_Vehicle, "", true);
        }

        public void UpdateVehicle(VehicleInfo info)
        {
            IDbConnection conn = CreateConnection("UpdateVehicle");
            string flt = FilterBuilder(ACTableProperties.VehicleFields.Vehicle, info.ID, OperatorsEnum.Equal);
            string expr = CreateUPDATEExpr(ACTableProperties.VehicleTableName, flt, FillVehicleToHashTable(info));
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
            VehicleInfo vehicleToRemove = GetVehicleById(p_id);
            IDbConnection conn = CreateConnection("DeleteVehicle");
            string flt = FilterBuilder(ACTableProperties.VehicleFields.Vehicle, p_id, OperatorsEnum.Equal);
            string expr = CreateDELETEExpr(ACTableProperties.VehicleTableName, flt);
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

        internal VehicleInfo[] GetVehicles(string flt)
        {
            IDbConnection conn = CreateConnection("GetVehicles");
            string expr = CreateSELECTExpr(ACTableProperties.VehicleTableName, "", flt, "ID", 0);
            IDbCommand cmd = CreateCommand(expr, conn);
            List<VehicleInfo> vehicles = new List<VehicleInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    VehicleInfo info = null;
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
        private static VehicleInfo FillVehicleWithDataReader(IDataReader dr)
        {
            VehicleInfo info = new VehicleInfo
                                   {
                                       ID = GetDataReaderItemGeneric(dr, ACTableProperties.VehicleFields.Vehicle, 0),
                                       VehiclePlateInfo =
                                           GetDataReaderItemGeneric(dr, ACTableProperties.VehicleFields.Plate,
                                                                    string.Empty),
                                       VehicleMakerInfo =
                                           GetDataReaderItemGeneric(dr, ACTableProperties.VehicleFields.Maker,
                                                                    string.Empty),
                                       VehicleModelInfo =
                                           GetDataReaderItemGeneric(dr, ACTableProperties.VehicleFields.Model,
                                                                    string.Empty),
                                       VehicleColorInfo =
                                           GetDataReaderItemGeneric(dr, ACTableProperties.VehicleFields.Color,
                                                                    string.Empty),
                                       AccessGroup = GetDataReaderItemGeneric(dr, ACTableProperties.VehicleFields.AccessGroup, 0),
                                       Year= GetDataReaderItemGeneric(dr, ACTableProperties.VehicleFields.Year, 0),
                                       VehicleTypeId= GetDataReaderItemGeneric(dr, ACTableProperties.VehicleFields.VehicleType, 0),
                                       UserId= GetDataReaderItemGeneric(dr, ACTableProperties.VehicleFields.Employee, 0),
                                   };
            if (info.UserId > 0)
                info.tUserFullName = BaseDB<EmployeesDB>.Instance.GetEmployeeByNumber(info.UserId).tDesc;
            
            return info;
        }
    }
}
