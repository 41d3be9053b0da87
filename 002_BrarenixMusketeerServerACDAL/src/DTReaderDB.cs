/*
 * Maps reader rows to DTReaderInfo and back to a Hashtable keyed by column name, and reports a
 * reader's status from whether any patrol data refers to it. The constructor registers this
 * instance as the DAL for DTReaderInfo, so generic BaseDB lookups for that type use these
 * mappings.
 */
using System;
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL {
    public class DTReaderDB : BaseDB<DTReaderDB>, IDTReader {
        public DTReaderDB() {
            // Set the names.
            names = DTReaderNames.Instance;
            // Set the Type <-> DAL relationship
            names.AddDal(typeof(DTReaderInfo), this);
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr) {
            DTReaderInfo dti = new DTReaderInfo();
            dti.ID = GetDataReaderItemGeneric<int>(dr, names.GetIdName(), 0);
            dti.bBuzzer = GetDataReaderItemGeneric<bool>(dr, "bBuzzer", false);
            dti.bDuration = GetDataReaderItemGeneric<bool>(dr, "bDuration", false);
            dti.bLED = GetDataReaderItemGeneric<bool>(dr, "bLED", false);
            dti.bVibration = GetDataReaderItemGeneric<bool>(dr, "bVibration", false);
            dti.tLocation = GetDataReaderItemGeneric<string>(dr, "tLocation", string.Empty);
            // The description is read from tDTReaderDesc and is written back under the same key.
            dti.tDesc = GetDataReaderItemGeneric<string>(dr, "tDTReaderDesc", string.Empty);

            // A row without bIsActive is treated as active.
            dti.IsActive = GetDataReaderItemGeneric<bool>(dr, "bIsActive", true);

            return dti;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info) {
            DTReaderInfo dti = (DTReaderInfo)info;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            AddObj2Hash(ht, DTReaderNames.Instance.GetIdName(), dti.ID);
            AddObj2Hash(ht, "bBuzzer", dti.bBuzzer);
            AddObj2Hash(ht, "bDuration", dti.bDuration);
            AddObj2Hash(ht, "bLED", dti.bLED);
            AddObj2Hash(ht, "bVibration", dti.bVibration);
            AddObj2Hash(ht, "tDTReaderDesc", dti.tDesc);
            AddObj2Hash(ht, "tLocation", dti.tLocation);
            AddObj2Hash(ht, "bIsActive", dti.IsActive);


            return ht;
        }

        /// <summary>
        /// Returns InReportMode when at least one patrol data entity refers to the reader's ID, and
        /// InNoMode when none does. Any exception during the lookup gives NONE.
        /// </summary>
        public DTEntityStatus GetDTReaderStatus(DTReaderInfo readerInfo)
        {
            try
            {
                DTPatrolDataInfo[] patrolAsArray = GetEntitiesByOtherEntityId<DTPatrolDataInfo, DTReaderInfo>(readerInfo.ID);

                if(patrolAsArray.Length != 0) return DTEntityStatus.InReportMode;
                if (patrolAsArray.Length == 0) return DTEntityStatus.InNoMode;          

                else
                    return DTEntityStatus.NONE;
            }

            catch (Exception)
            {                
                return DTEntityStatus.NONE;
            }
        }


    }
}
