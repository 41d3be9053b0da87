using System.Collections.Generic;

namespace Brarenix.Musketeer.Server.ACDAL
{
    internal static class EnumerableExtentions
    {
        /// <summary>
        /// The items in consecutive parts of at most size items, in their order; the last part
        /// holds what is left.
        /// </summary>
        internal static IEnumerable<List<T>> Partition<T>(this IEnumerable<T> items, int size)
        {
            var part = new List<T>(size);
            foreach (T item in items)
            {
                part.Add(item);
                if (part.Count == size)
                {
                    yield return part;
                    part = new List<T>(size);
                }
            }
            if (part.Count > 0)
                yield return part;
        }
    }
}
