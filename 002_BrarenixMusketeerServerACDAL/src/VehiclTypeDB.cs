/*
 * Reads and writes vehicle-type rows, each holding an ID and a description, and raises an
 * entity-changed event after each insert, update or delete. Rows are read through
 * FillDepWithDataReader, and writes build a column-to-value Hashtable in FillTypeToHashTable that
 * the base class turns into a command. Every public method opens its own connection and frees it
 * in a finally block, so a command that throws still releases it. Deleting a type also rewrites
 * the vehicle table, moving vehicles of that type to type 1 before the type row is removed.
 */
using System.Collections;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Data;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class VehiclTypeDB : BaseDB<VehiclTypeDB>, IVehicleType
    {
        /// <summary>
        /// Upper bound handed to GetID, together with the type table and its key column, whenever a
        /// new type ID is taken.
        /// </summary>
        private const int MAX_VehicleTypes = 10000000;

        /// <summary>
        /// Interface form: lastInterface is ignored, so it returns the same value as the overload
        /// without arguments.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            return GetID(VeicleTypeNames.VehicleTYpeTableName, VeicleTypeNames.VehicleTypeId, MAX_VehicleTypes);
        }

        /// <summary>
        /// Returns every row of the type table, in the order the reader yields them; an empty table
        /// gives an empty array rather than null.
        /// </summary>
        public VehicleTypeInfo[] GetVehicleType()
        {
            IDbConnection conn = CreateConnection("GetVehicleType");
            string expr = CreateSELECTExpr(VeicleTypeNames.VehicleTYpeTableName);
            IDbCommand cmd = CreateCommand(expr, conn);
            List<VehicleTypeInfo> depts = new List<VehicleTypeInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    depts.Add(FillDepWithDataReader(dr));
                }
            } finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(conn);
            }
            return depts.ToArray();
        }

        /// <summary>
        /// Only the first matching row is read; when no row has the ID, a freshly constructed
        /// VehicleTypeInfo is returned instead of null.
        /// </summary>
        public VehicleTypeInfo GetVehicleTypeById(int Idytpe)
        {
            IDbConnection conn = CreateConnection("GetVehicleTypeById");
            string flt = FilterBuilder(VeicleTypeNames.VehicleTypeId, Idytpe, OperatorsEnum.Equal);
            string expr = CreateSELECTExpr(VeicleTypeNames.VehicleTYpeTableName, flt);
            IDbCommand cmd = CreateCommand(expr, conn);
            VehicleTypeInfo retType = new VehicleTypeInfo();
            IDataReader dr = null;

            try
            {
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    retType = FillDepWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }
            return retType;
        }

        /// <summary>
        /// Overwrites dep.ID with the value from GetFreeID, so the caller's object carries the new
        /// ID afterwards; the return is that ID, or 0 when no row was written.
        /// </summary>
        public int InsertVehicleType(VehicleTypeInfo dep)
        {
            dep.ID = GetFreeID();
            return InsertVehicleTypeWithID(dep);
        }

        /// <summary>
        /// The Update event is raised once ExecuteNonQuery returns, even if no row had type.ID.
        /// </summary>
        public void UpdateVehicleType(VehicleTypeInfo type)
        {
            IDbConnection conn = CreateConnection("UpdateVehicleType");
            string flt = FilterBuilder(VeicleTypeNames.VehicleTypeId, type.ID, OperatorsEnum.Equal);
            string expr = CreateUPDATEExpr(
                VeicleTypeNames.VehicleTYpeTableName,
                flt,
                FillTypeToHashTable(type));
            try
            {
                CreateCommand(expr, conn).ExecuteNonQuery();
                RaiseEntityChanged(type, EntityAction.Update);
            }
            finally
            {
                FreeConnection(conn);
            }

        }

        public void DeleteVehicleType(int typeID)
        {
            // The type is loaded first so the Delete event can carry its description; this read
            // uses and frees its own connection before the delete connection opens.
            VehicleTypeInfo typeToRemove = GetVehicleTypeById(typeID);
            IDbConnection conn = CreateConnection("DeleteVehicleType");
            string flt = FilterBuilder(VehicleInfoNames.VehicleTypeId, typeID, OperatorsEnum.Equal);
            try
            {
                // Vehicles that reference typeID are set to type 1 before the type row is deleted,
                // so no vehicle row is left pointing at the removed ID; the set clause is passed
                // as raw text rather than as a Hashtable.
                string expr = CreateUPDATEExpr(VehicleInfoNames.VehicleTableName, flt,"VehicleTypeId=1");
                CreateCommand(expr, conn).ExecuteNonQuery();


                // The filter is rebuilt on the type table's key column, because the previous one
                // named the vehicle table's column.
                flt = FilterBuilder(VeicleTypeNames.VehicleTypeId, typeID, OperatorsEnum.Equal);
                
                expr = CreateDELETEExpr(VeicleTypeNames.VehicleTYpeTableName, flt);
                CreateCommand(expr, conn).ExecuteNonQuery();
                RaiseEntityChanged(typeToRemove, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Maps the current reader row, passing 0 and the empty string to GetDataReaderItemGeneric
        /// as fallbacks; LocalizeDescription runs on every row, for lists and single lookups alike.
        /// </summary>
        private static VehicleTypeInfo FillDepWithDataReader(IDataReader dr)
        {
            VehicleTypeInfo info = new VehicleTypeInfo
                                        {
                                            ID = GetDataReaderItemGeneric(dr, VeicleTypeNames.VehicleTypeId, 0),
                                            tDesc = GetDataReaderItemGeneric(dr, VeicleTypeNames.VehicleTypeDes, string.Empty)
                                        };
            info.LocalizeDescription();
            return info;
        }

        /// <summary>
        /// Accepts any BaseEntityInfo because only ID and tDesc are written; the ID column is
        /// included, so an update writes the key back with its current value.
        /// </summary>
        private static Hashtable FillTypeToHashTable(BaseEntityInfo dep)
        {
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            AddObj2Hash(ht, VeicleTypeNames.VehicleTypeId, dep.ID);
            AddObj2Hash(ht, VeicleTypeNames.VehicleTypeDes, dep.tDesc);
            return ht;
        }

        /// <summary>
        /// Expects the ID to be set already; it raises Insert and returns that ID only when at
        /// least one row is affected, otherwise it returns 0 and raises no event.
        /// </summary>
        internal int InsertVehicleTypeWithID(VehicleTypeInfo type)
        {
            IDbConnection conn = CreateConnection("InsertVehicleTypeWithID");
            string expr = CreateINSERTExpr(VeicleTypeNames.VehicleTYpeTableName, FillTypeToHashTable(type), true);
            try
            {
                if (CreateCommand(expr, conn).ExecuteNonQuery() > 0)
                {
                    RaiseEntityChanged(type, EntityAction.Insert);
                    return type.ID;
                }
                return 0;

            }
            finally
            {
                FreeConnection(conn);
            }
        }
    }

}
