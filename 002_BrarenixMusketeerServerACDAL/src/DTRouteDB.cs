/*
 * Maps route rows to DTRouteInfo and back to a Hashtable keyed by column name. Reading a row also
 * loads the route's full track entity.
 */
using System;
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class DTRouteDB : BaseDB<DTRouteDB>, IDTRoute
    {
        public DTRouteDB()
        {
            // Set the names.
            names = DTRouteNames.Instance;
            // Set the Type <-> DAL relationship
            names.AddDal(typeof(DTRouteInfo), this);
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            DTRouteInfo Rti = new DTRouteInfo();
            Rti.ID = GetDataReaderItemGeneric<int>(dr, names.GetIdName(), 0);
            // A track holding only the id is created first and then replaced by the result of
            // GetEntityById. So every route row read costs one more track lookup.
            Rti.Track = new DTTrackInfo();
            Rti.Track.ID = GetDataReaderItemGeneric<int>(dr, "DTTrackId", 0);
            Rti.Track = GetEntityById<DTTrackInfo>(Rti.Track.ID);    
            Rti.tDesc = GetDataReaderItemGeneric<string>(dr, "tDTRouteDesc", string.Empty);
            Rti.dtPatrolDate = GetDataReaderItemGeneric<DateTime>(dr, "dtPatrolDate", new DateTime());

            return Rti;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            DTRouteInfo Rti = (DTRouteInfo)info;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            AddObj2Hash(ht, DTRouteNames.Instance.GetIdName(), Rti.ID);
            // Only the track id is stored, under DTTrackId. Track must be non-null when this runs.
            AddObj2Hash(ht, "DTTrackId", Rti.Track.ID);
            AddObj2Hash(ht, "tDTRouteDesc", Rti.tDesc);
            AddObj2Hash(ht, "dtPatrolDate", Rti.dtPatrolDate);

            return ht;
        }


    }
}
