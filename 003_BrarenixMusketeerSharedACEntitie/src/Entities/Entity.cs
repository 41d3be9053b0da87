/*
 * Declares an interface for receiving const data and an abstract base with an integer ID.
 */
using System.Runtime;

namespace Brarenix.Musketeer.Shared.ACEntities.Entities
{
    public interface IConstData
    {
        void SetConstData(IConstData constData);
    }

    public abstract class ADataEntity
    {
        public abstract int ID { get; set; } 
    }
}
