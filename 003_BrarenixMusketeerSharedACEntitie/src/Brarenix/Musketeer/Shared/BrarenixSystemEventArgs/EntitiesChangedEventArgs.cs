using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// Entities of one type that the server inserted, updated or deleted. Critical changes must
    /// reach every client; hidden ones are not shown to the user as a change.
    /// </summary>
    [Serializable]
    public class EntitiesChangedEventArgs : EventArgs
    {
        public EntitiesChangedEventArgs(BaseEntityInfo[] ents, EntityType type, EntityAction act, bool critical, bool hidden)
        {
            entArr = ents ?? new BaseEntityInfo[0];
            Type = type;
            Action = act;
            Critical = critical;
            Hidden = hidden;
        }

        public BaseEntityInfo[] entArr { get; private set; }
        public EntityType Type { get; private set; }
        public EntityAction Action { get; private set; }
        public bool Critical { get; private set; }
        public bool Hidden { get; private set; }
    }
}
