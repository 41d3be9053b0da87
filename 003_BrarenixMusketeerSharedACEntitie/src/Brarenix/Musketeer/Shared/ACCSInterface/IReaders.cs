/*
 * Declares reader queries and updates as ReaderInfo. Readers can be listed, counted, looked up by
 * panel, id, format, slot or access group, and updated. The contract also covers antipass flags
 * and two checks on a long id.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by ReaderDB.
    /// </summary>
    public interface IReaders
    {
        /// <summary>
        /// The fully qualified name and the short ReaderInfo used below resolve to the same type
        /// through the using directive.
        /// </summary>
        Brarenix.Musketeer.Shared.ACEntities.ReaderInfo[] GetReaders();
        int GetReadersNum();
        Brarenix.Musketeer.Shared.ACEntities.ReaderInfo[] GetReadersByPanel(int idPanel);
        Brarenix.Musketeer.Shared.ACEntities.ReaderInfo GetReaderById(int idReader);
        ReaderInfo[] GetReadersByReaderFormat(int rdrFormatId);
        ReaderInfo GetReaderBySlot(byte wReader, int idPanel);
        void UpdateReader(ReaderInfo reader);
        /// <summary>
        /// Sets the antipass flag for one reader slot on a panel. The next method sets it for a
        /// whole panel from a bool array.
        /// </summary>
        void UpdateDoorAntipassEnabled(Int32 wReader, Int32 idPanel, Boolean bAntipassEnabled);
        void UpdateDoorsAntipassEnabled(int idPanel, bool[] bAntipassEnabled);
        void UpdateReadersByReaderFormat(int rdrFormatId);
        ReaderInfo[] GetReadersFreeByAcc(int idAccGrp);
        AccessGroupReadersInfo GetAllReadersAndAccessGroups(int IdAccGrp);
        /// <summary>
        /// HasAntipass returns a bool. HasAlarmsOrAntipass returns a byte, so callers receive a
        /// byte rather than a plain yes or no.
        /// </summary>
        bool HasAntipass(long id);
        byte HasAlarmsOrAntipass(long id);
    }
}
