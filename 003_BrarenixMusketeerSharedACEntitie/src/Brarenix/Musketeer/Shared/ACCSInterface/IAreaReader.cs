/*
 * Declares the operations that IACCSService inherits for AccAreaReaderInfo, the readers tied to an
 * access area. Reads are done by area id, or by level and area, and the writes are a bulk insert
 * and a delete by area.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by AccAreaReaderDB.
    /// </summary>
    public interface IAreaReader
    {
        AccAreaReaderInfo[] GetAreaReaderReqursiveByAreaID(int IdAccessArea);
        AccAreaReaderInfo[] GetAreaReaderByIdAccessArea(int IdAccessArea);
        AccAreaReaderInfo[] GetAvailableEnterByLevel(int IdLevel, int IdAccessArea);
        AccAreaReaderInfo[] GetAvailableExitByLevel(int IdLevel, int IdAccessArea);
        /// <summary>
        /// Returns an array of arrays in one call, where the two calls above each return a single
        /// array.
        /// </summary>
        AccAreaReaderInfo[][] GetAvailableEnterAndExitByLevel(int IdLevel, int IdAccessArea);
        /// <summary>
        /// Has the same signature and return shape as the call above, without the Available prefix.
        /// </summary>
        AccAreaReaderInfo[][] GetEnterAndExitByLevel(int IdLevel, int IdAccessArea);
        AccAreaReaderInfo[] GetSelectedEnterByAreaId(int IdAccessArea);
        AccAreaReaderInfo[] GetSelectedExitByAreaId(int IdAccessArea);
        bool IsMoveToAvaiable(AccAreaReaderInfo info);
        /// <summary>
        /// The area id comes as its own argument, apart from the array of readers.
        /// </summary>
        void InsertAreaReaders(AccAreaReaderInfo[] arr, int IdAccessArea);
        void DeleteAreaReaderByAreaID(int IdAccessArea);
    }
}
