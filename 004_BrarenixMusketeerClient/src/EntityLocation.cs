using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Where each entity of a grid stood when its tree node was made: the grid's rows can be
    /// sorted and the entities moved, while the node of an entity keeps its first index.
    /// </summary>
    public class EntityLocation
    {
        private readonly Dictionary<BaseEntityInfo, int> initLocations = new Dictionary<BaseEntityInfo, int>();

        public EntityLocation()
        {
        }

        /// <summary>
        /// The entities' present positions taken as their first.
        /// </summary>
        public EntityLocation(BaseEntityInfo[] infos)
        {
            SetCurrentLocation(infos);
        }

        /// <summary>
        /// Records that the entity's node stands at index.
        /// </summary>
        public void AddInitLocation(int index, BaseEntityInfo entity, BaseEntityInfo[] infos)
        {
            if (entity != null)
                initLocations[entity] = index;
        }

        /// <summary>
        /// Takes the entities' present positions as their nodes' (after the tree was changed to
        /// match them).
        /// </summary>
        public void SetCurrentLocation(BaseEntityInfo[] infos)
        {
            initLocations.Clear();
            if (infos == null)
                return;
            for (int i = 0; i < infos.Length; i++)
            {
                if (infos[i] != null)
                    initLocations[infos[i]] = i;
            }
        }

        /// <summary>
        /// The node index of the entity now at index; an entity never recorded keeps its index.
        /// </summary>
        public int GetInitLocation(int index, BaseEntityInfo[] infos)
        {
            int init;
            if (infos != null && index >= 0 && index < infos.Length && infos[index] != null && initLocations.TryGetValue(infos[index], out init))
                return init;
            return index;
        }
    }
}
