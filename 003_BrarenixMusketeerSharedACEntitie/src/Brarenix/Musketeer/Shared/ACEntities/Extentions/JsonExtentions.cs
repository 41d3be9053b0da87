using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Brarenix.Musketeer.Shared.ACEntities.Extentions
{
    /// <summary>
    /// JSON text of the data contract entities, as stored in user settings.
    /// </summary>
    public static class JsonExtentions
    {
        public static string ToJson<T>(this T obj)
        {
            var serializer = new DataContractJsonSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, obj);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Null or blank text, or text that does not parse, gives default(T).
        /// </summary>
        public static T FromJson<T>(this string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return default(T);
            try
            {
                var serializer = new DataContractJsonSerializer(typeof(T));
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
                {
                    return (T)serializer.ReadObject(stream);
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                return default(T);
            }
        }
    }
}
