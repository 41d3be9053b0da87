// Reads and writes of any entity type for the client's Common_ requests, handed to the data layer's
// generic operations (any layer serves them: BaseDB finds E's table and makes its layer on need).
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server
{
    public partial class ServerDB : ICommonEntities
    {
        private static DaCameraDB Generic { get { return DaCameraDB.Instance; } }

        E ICommonEntities.GetEntityById<E>(int id) => Generic.GetEntityById<E>(id);
        E[] ICommonEntities.GetEntitys<E>() => Generic.GetEntitys<E>();
        E[] ICommonEntities.GetEntitiesByOtherEntityId<E, Other>(int otherId) => Generic.GetEntitiesByOtherEntityId<E, Other>(otherId);
        int ICommonEntities.GetEntityCount<E>() => Generic.GetEntityCount<E>();
        int ICommonEntities.GetFreeID<E>() => Generic.GetFreeID<E>();
        int ICommonEntities.InsertReturnId<E>(E entity) => Generic.InsertReturnId(entity);
        E ICommonEntities.InsertReturnEntity<E>(E entity) => Generic.InsertReturnEntity(entity);
        void ICommonEntities.UpdateEntity<E>(E entity) => Generic.UpdateEntity(entity);
        void ICommonEntities.DeleteEntity<E>(int id) => Generic.DeleteEntity<E>(id);
        void ICommonEntities.DeleteChildEntities<Parent, Child>(int parentId) => Generic.DeleteChildEntities<Parent, Child>(parentId);
    }
}
