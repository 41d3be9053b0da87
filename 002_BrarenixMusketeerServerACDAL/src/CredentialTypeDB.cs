/*
 * Maps CredentialTypeInfo entities to and from database rows by overriding BaseDB's
 * FillWithDataReader and FillToHashTable. The constructor binds the CredentialTypeNames singleton
 * as names and registers this instance for CredentialTypeInfo through AddDal. The two overrides
 * use the same column names, including the lowercase isDefault.
 */
using Brarenix.Musketeer.Shared.ACCSInterface;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Collections;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class CredentialTypeDB : BaseDB<CredentialTypeDB>, ICredentialType
    {
    
        public CredentialTypeDB()
        {
            names = CredentialTypeNames.Instance;
            names.AddDal(typeof(CredentialTypeInfo), this);
        }

        #region Fill



        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            CredentialTypeInfo info = new CredentialTypeInfo();
            info.ID = GetDataReaderItemGeneric<int>(dr, CredentialTypeNames.Instance.GetIdName(), 0, true);
            // MainType's default argument is a single space, while SubType's is an empty string.
            info.MainType = GetDataReaderItemGeneric<string>(dr, "MainType", " ", true);
            info.SubType = GetDataReaderItemGeneric<string>(dr, "SubType", "", true);
            info.IsReadOnly = GetDataReaderItemGeneric<bool>(dr, "IsReadOnly", false, true);
            info.IsDefault = GetDataReaderItemGeneric<bool>(dr, "isDefault", false, true); 

            return info;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            // The cast throws InvalidCastException for any entity that is not a
            // CredentialTypeInfo.
            CredentialTypeInfo ctinf = (CredentialTypeInfo)info;
            Hashtable hash = new Hashtable(); 
            AddObj2Hash(hash, CredentialTypeNames.Instance.GetIdName(), ctinf.ID);
            AddObj2Hash(hash, "MainType", ctinf.MainType);
            AddObj2Hash(hash, "SubType", ctinf.SubType);
            AddObj2Hash(hash, "IsReadOnly", ctinf.IsReadOnly);
            AddObj2Hash(hash, "isDefault", ctinf.IsDefault);
            return hash;
        }

        #endregion 
    }
}
