using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>The entities that changed on the server, as the data managers hand them to the grids.</summary>
    public class EntitiesEventArgs : EventArgs
    {
        public readonly BaseEntityInfo[] _entities;

        public EntitiesEventArgs(BaseEntityInfo[] entities)
        {
            _entities = entities;
        }
    }
}
