/*
 * Maps the globals entity between database rows and column-keyed hashtables. The constructor sets
 * the column-name provider and registers this object as the data layer for DTGlobalsInfo. BaseDB
 * can then call FillWithDataReader to build entities from reader rows, and FillToHashTable to
 * produce column/value pairs for writes.
 */
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class DTGlobalsDB : BaseDB<DTGlobalsDB>, IDTGlobals
    {
        public DTGlobalsDB()
        {
            // names must be set before FillWithDataReader runs, because that method reads the ID
            // column name from it.
            names = DTGlobalsNames.Instance;
            names.AddDal(typeof(DTGlobalsInfo), this);
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            var info = new DTGlobalsInfo();
            info.ID = GetDataReaderItemGeneric(dr, names.GetIdName(), 1);
            info.iTolerance = GetDataReaderItemGeneric(dr, "iTolerance", 15);

            return info;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            var dtGlobalsInfo = (DTGlobalsInfo)info;
            var hash = new Hashtable();

            AddObj2Hash(hash, DTGlobalsNames.Instance.GetIdName(), dtGlobalsInfo.ID);
            AddObj2Hash(hash, "iTolerance", dtGlobalsInfo.iTolerance);

            return hash;
        }
    }
}
