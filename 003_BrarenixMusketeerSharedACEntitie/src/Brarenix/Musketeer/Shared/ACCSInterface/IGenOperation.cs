using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Marks a storage class that the entity-name map holds by entity type (BaseNames.AddDal); no call goes through it.
    /// </summary>
    public interface IGenOperation
    {
    }
}
