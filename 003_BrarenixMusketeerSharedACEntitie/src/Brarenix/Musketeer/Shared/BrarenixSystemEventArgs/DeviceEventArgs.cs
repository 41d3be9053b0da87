using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// A panel message: the command it answers, the entities it carries and whether the panel did it.
    /// </summary>
    [Serializable]
    public class DeviceEventArgs : EntityEventArgs
    {
        public DeviceEventArgs(AC215Commands command, BaseEntityInfo[] entities, int id, bool succeed)
            : base(entities, id)
        {
            ACCommand = command;
            Succeed = succeed;
        }

        public AC215Commands ACCommand { get; set; }
        public bool Succeed { get; set; }
    }
}
