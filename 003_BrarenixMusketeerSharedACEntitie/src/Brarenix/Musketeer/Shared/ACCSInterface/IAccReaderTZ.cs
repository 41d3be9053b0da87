/*
 * Declares the reads and writes of AccReaderTZInfo records. IACCSService inherits this interface,
 * so a client calls these operations through the one published service object.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by AccReaderTZDB.
    /// </summary>
    public interface IAccReaderTZ
    {
        AccReaderTZInfo[] GetReadresTZByAcc(int IdAccGrp);
        int InsertAccReaderTZ(AccReaderTZInfo wAccReaderTZ);
        /// <summary>
        /// The mass insert takes an array and returns an array of the same entity type, while the
        /// single insert returns an int.
        /// </summary>
        AccReaderTZInfo[] InsertMassAccReaderTZ(AccReaderTZInfo[] artz);
        void UpdateAccReaderTZ(AccReaderTZInfo wAccReaderTZ);
        void UpdateMassAccReaderTZ(AccReaderTZInfo[] artz);
        void DeleteMassAccReaderTZ(AccReaderTZInfo[] artz);
        void DeleteAccReaderTZByTZ(AccReaderTZInfo wAccReaderTZ);
    }
}
