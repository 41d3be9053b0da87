/*
 * Declares queries on outputs as InOutInfo: all outputs, by type and panel, by panel, by long id,
 * a description string, and a single update.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by OutputDB.
    /// </summary>
    public interface IOutput
    {
        InOutInfo[] GetOutputs();
        /// <summary>
        /// Takes an array of eInOutType, so one call can ask for several output types on a panel.
        /// </summary>
        InOutInfo[] GetOutputsByType(eInOutType[] eType, int idPanel);
        InOutInfo[] GetOutputsByPanel(int idPanel);
        InOutInfo GetOutputById(long id);
        string GetOutputDescById(int idOutput, int idPanel);
        void UpdateOutput(InOutInfo output);
    }
}
