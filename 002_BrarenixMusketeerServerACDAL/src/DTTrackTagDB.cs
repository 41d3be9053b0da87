/*
 * Converts track-tag rows to DTTrackTagInfo objects and back; DTTrackDB loads them per track and
 * replaces them as a whole set.
 */
using System.Data;
using System.Collections;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class DTTrackTagDB : BaseDB<DTTrackTagDB>, IDTTrackTag
    {
        public DTTrackTagDB()
        {
            names = DTTrackTagNames.Instance;
            names.AddDal(typeof(DTTrackTagInfo), this);
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            DTTrackTagInfo info = new DTTrackTagInfo();
            // ID and DTTrackId are both filled from the same id column, and FillToHashTable writes
            // DTTrackId back under that column name.
            info.DTTrackId = info.ID = GetDataReaderItemGeneric<int>(dr, names.GetIdName(), 0);
            info.IdDTTag = GetDataReaderItemGeneric<int>(dr, "IdDTTag", 0);
            // A missing description falls back to the tag number, so IdDTTag 7 gives "New tag 7".
            info.tDTTagDesc = GetDataReaderItemGeneric<string>(dr, "tDTTagDesc", "New tag " + info.IdDTTag, true);
            info.iInterval = GetDataReaderItemGeneric<int>(dr, "iInterval", 0);
            info.IndexInTrack = GetDataReaderItemGeneric<int>(dr, "IndexInTrack", 0);

            return info;
        }


        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            DTTrackTagInfo trackTagInfo = (DTTrackTagInfo)info;

            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, DTTrackTagNames.Instance.GetIdName(), trackTagInfo.DTTrackId);
            AddObj2Hash(hash, "IdDTTag", trackTagInfo.IdDTTag);
            AddObj2Hash(hash, "iInterval", trackTagInfo.iInterval);
            AddObj2Hash(hash, "IndexInTrack", trackTagInfo.IndexInTrack);
            AddObj2Hash(hash, "tDTTagDesc", trackTagInfo.tDTTagDesc);
            return hash;
        }

    }
}
