/*
 * Converts user rows to DTUserInfo objects and back, and reports whether a user has patrol data.
 * Reading gives every absent column a default and builds the display description from the names.
 * Writing sends only the stored columns, so that description is rebuilt on each read.
 * GetDTUserStatus looks only at patrol data linked to the user.
 */
using System;
using System.Data;
using System.Collections;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class DTUserDB : BaseDB<DTUserDB>, IDTUser
    {
        /// <summary>
        /// Points names at the DTUserNames singleton and registers this instance against
        /// DTUserInfo.
        /// </summary>
        public DTUserDB()
        {
            names = DTUserNames.Instance;
            names.AddDal(typeof(DTUserInfo), this);
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            DTUserInfo info = new DTUserInfo();
            // IdDTUser and ID hold the same key, and FillToHashTable writes ID under the id column
            // name.
            info.IdDTUser = info.ID = GetDataReaderItemGeneric<int>(dr, names.GetIdName(), 0);
            info.tLastName = GetDataReaderItemGeneric<string>(dr, "tLastName", string.Empty);
            info.tFirstName = GetDataReaderItemGeneric<string>(dr, "tFirstName", string.Empty);
            info.tMiddleName = GetDataReaderItemGeneric<string>(dr, "tMiddleName",string.Empty);
            
            info.tCity = GetDataReaderItemGeneric<string>(dr, "tCity", string.Empty);
            info.tCountry = GetDataReaderItemGeneric<string>(dr, "tCountry", string.Empty);
            info.tState = GetDataReaderItemGeneric<string>(dr, "tState", string.Empty);
            info.tZIP = GetDataReaderItemGeneric<string>(dr, "tZIP", string.Empty);
            info.tTel = GetDataReaderItemGeneric<string>(dr, "tTel", string.Empty);
            info.tCar = GetDataReaderItemGeneric<string>(dr, "tCar", string.Empty);
            info.tMobile = GetDataReaderItemGeneric<string>(dr, "tMobile", string.Empty);
            info.tFax = GetDataReaderItemGeneric<string>(dr, "tFax", string.Empty);
            info.tHomeTel = GetDataReaderItemGeneric<string>(dr, "tHomeTel", string.Empty);
            info.tPosition = GetDataReaderItemGeneric<string>(dr, "tPosition", string.Empty);
            info.tNotes = GetDataReaderItemGeneric<string>(dr, "tNotes", string.Empty);
            info.tAddress = GetDataReaderItemGeneric<string>(dr, "tAddress", string.Empty);
            info.tEmail = GetDataReaderItemGeneric<string>(dr, "tEmail", string.Empty);
            // Read through the non-generic GetDataReaderItem and cast, with the current moment as
            // the default, so an absent employment date reads as the time of the read.
            info.dtEmpDate = (DateTime)GetDataReaderItem(dr, "dtEmpDate", DateTime.Now);
            info.tIdentification = GetDataReaderItemGeneric<string>(dr, "tIdentification", string.Empty);
            // The display name is "Last, First", so last "B" and first "A" give "B, A". An empty
            // last name gives just the first name, and the middle name is never used.
            info.tDesc = (info.tLastName == string.Empty) ? info.tFirstName : info.tLastName + ", " + info.tFirstName;

            info.bIsGuard = GetDataReaderItemGeneric<bool>(dr, "bIsGuard", false);
            // Unlike the other flags, activity defaults to true when the column is absent.
            info.IsActive = GetDataReaderItemGeneric<bool>(dr, "bIsActive", true);
            info.IdDTTag = GetDataReaderItemGeneric<int>(dr, "IdDTTag", 0);

            return info;
        }

        /// <summary>
        /// Writes the key plus the stored columns; tDesc and IdDTUser are derived on read and are
        /// not written.
        /// </summary>
        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            DTUserInfo userInfo = (DTUserInfo)info;

            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, DTUserNames.Instance.GetIdName(), userInfo.ID);

            AddObj2Hash(hash, "dtEmpDate", userInfo.dtEmpDate);
            AddObj2Hash(hash, "tAddress", userInfo.tAddress);
            AddObj2Hash(hash, "tCar", userInfo.tCar);
            AddObj2Hash(hash, "tCity", userInfo.tCity);
            AddObj2Hash(hash, "tCountry", userInfo.tCountry);
            AddObj2Hash(hash, "tEmail", userInfo.tEmail);
            AddObj2Hash(hash, "tFax", userInfo.tFax);
            AddObj2Hash(hash, "tFirstName", userInfo.tFirstName);
            AddObj2Hash(hash, "tHomeTel", userInfo.tHomeTel);
            AddObj2Hash(hash, "tIdentification", userInfo.tIdentification);
            AddObj2Hash(hash, "tLastName", userInfo.tLastName);
            AddObj2Hash(hash, "tMiddleName", userInfo.tMiddleName);
            AddObj2Hash(hash, "tMobile", userInfo.tMobile);
            AddObj2Hash(hash, "tNotes", userInfo.tNotes);
            AddObj2Hash(hash, "tPosition", userInfo.tPosition);
            AddObj2Hash(hash, "tState", userInfo.tState);
            AddObj2Hash(hash, "tTel", userInfo.tTel);
            AddObj2Hash(hash, "tZIP", userInfo.tZIP);
            AddObj2Hash(hash, "bIsGuard", userInfo.bIsGuard);
            AddObj2Hash(hash, "bIsActive", userInfo.IsActive);
            AddObj2Hash(hash, "IdDTTag", userInfo.IdDTTag);

            return hash;
        }

        /// <summary>
        /// Any linked patrol data gives InReportMode and none gives InNoMode. Patrolling plans are
        /// not consulted, so this never returns InPlanMode or InBothMode. An exception gives NONE.
        /// </summary>
        public DTEntityStatus GetDTUserStatus(DTUserInfo userInfo)
        {
            try
            {
                DTPatrolDataInfo[] dataReports = GetEntitiesByOtherEntityId<DTPatrolDataInfo, DTUserInfo>(userInfo.ID);
                if (dataReports.Length != 0)
                    return DTEntityStatus.InReportMode;
                if (dataReports.Length == 0)
                    return DTEntityStatus.InNoMode;
                return DTEntityStatus.NONE;
            }
            catch (Exception ex) { return DTEntityStatus.NONE; }
        }
    }
}
