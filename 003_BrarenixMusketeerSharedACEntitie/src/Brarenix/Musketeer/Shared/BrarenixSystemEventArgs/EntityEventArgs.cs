using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// One server-side happening about an entity (a panel test, a download, a recording...): the
    /// entities it concerns and the id they are filed under, or what was done to the entity.
    /// </summary>
    [Serializable]
    public class EntityEventArgs : EventArgs
    {
        public EntityEventArgs(BaseEntityInfo entity, int id)
            : this(new[] { entity }, id)
        {
        }

        public EntityEventArgs(BaseEntityInfo[] entities, int id)
        {
            EntityArr = entities ?? new BaseEntityInfo[0];
            ID = id;
        }

        public EntityEventArgs(BaseEntityInfo entity, EntityAction action)
            : this(new[] { entity }, entity == null ? 0 : entity.ID)
        {
            Action = action;
        }

        public BaseEntityInfo[] EntityArr { get; private set; }
        public int ID { get; private set; }
        public EntityAction Action { get; private set; }
    }
}
