/*
 * Converts plate code entities to and from database rows. The constructor stores the shared
 * PlateCodeNames instance in names and registers this object as the data-access layer for
 * PlateCodeInfo. The two overrides build a column-to-value Hashtable from an entity and rebuild an
 * entity from the current data-reader row.
 */
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class PlateCodeDB : BaseDB<PlateCodeDB>, IPlateCode
    {
        public PlateCodeDB()
            : base()        
        {
            names = PlateCodeNames.Instance;
            names.AddDal(typeof(PlateCodeInfo), this);
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            PlateCodeInfo plateCode = (PlateCodeInfo)info;
            Hashtable hsh = new Hashtable();

            // The key column name comes from PlateCodeNames both when writing and when reading, so
            // both directions use the same column.
            AddObj2Hash(hsh, PlateCodeNames.Instance.GetIdName(), plateCode.ID);
            AddObj2Hash(hsh, "plateCode", plateCode.PlateCode);
            AddObj2Hash(hsh, "expression", plateCode.RegularExpression);
            return hsh;
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            PlateCodeInfo plateCode = new PlateCodeInfo();
            plateCode.ID = GetDataReaderItemGeneric<int>(dr, PlateCodeNames.Instance.GetIdName(), 0, true);
            plateCode.PlateCode = GetDataReaderItemGeneric<string>(dr, "plateCode", string.Empty, true);
            plateCode.RegularExpression = GetDataReaderItemGeneric<string>(dr, "expression", string.Empty, true);            

            return plateCode;
        }
    }
}
