using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Brarenix.Musketeer.Shared.CommonHelpers
{
    /// <summary>
    /// Turns bytes stored in the database (a status map item's font) back into the object.
    /// </summary>
    public static class BinarySerializerHelper
    {
        public static object Deserialize(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                return new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
