/*
 * Declares queries on inputs as InOutInfo, plus a single update. Inputs can be looked up by panel,
 * by long id, by door id, or as a description string for an input and panel pair.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by InputDB.
    /// </summary>
    public interface IInput
    {
        InOutInfo[] GetInputs();
        InOutInfo[] GetInputsByPanel(int idPanel);
        InOutInfo GetInputById(long id);
        /// <summary>
        /// Returns bare int values for a panel rather than InOutInfo records.
        /// </summary>
        int[] GetInput425MonitorByPanel(int idPanel);
        string GetInputDescById(int idInput, int idPanel);
        InOutInfo GetInputByDoorId(int doorId);
        void UpdateInput(InOutInfo input);
    }
}
