/*
 * Treats two BaseEntityInfo objects as equal when their ID values match, so hashed collections
 * look up or deduplicate entities by ID alone.
 */
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Collections.Concurrent;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client.Forms
{
    public sealed class BaseEntityComparer : IEqualityComparer<BaseEntityInfo>
    {
        public bool Equals(BaseEntityInfo x, BaseEntityInfo y) 
        {
            return x.ID == y.ID;
        }

        public int GetHashCode(BaseEntityInfo obj)
        {
            return obj.ID.GetHashCode();
        }
    }
}
