using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Reads and writes of any entity type E by its table and id column (the data layer's
    /// generic operations): what the client's Common_ requests call.
    /// </summary>
    public interface ICommonEntities
    {
        E GetEntityById<E>(int id) where E : BaseEntityInfo;
        E[] GetEntitys<E>() where E : BaseEntityInfo;
        E[] GetEntitiesByOtherEntityId<E, Other>(int otherId) where E : BaseEntityInfo where Other : BaseEntityInfo;
        int GetEntityCount<E>() where E : BaseEntityInfo;
        int GetFreeID<E>() where E : BaseEntityInfo;
        int InsertReturnId<E>(E entity) where E : BaseEntityInfo;
        E InsertReturnEntity<E>(E entity) where E : BaseEntityInfo;
        void UpdateEntity<E>(E entity) where E : BaseEntityInfo;
        void DeleteEntity<E>(int id) where E : BaseEntityInfo;
        void DeleteChildEntities<Parent, Child>(int parentId) where Parent : BaseEntityInfo where Child : BaseEntityInfo;
    }
}
