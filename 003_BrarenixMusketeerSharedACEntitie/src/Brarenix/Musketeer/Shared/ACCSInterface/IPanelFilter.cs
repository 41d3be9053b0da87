using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by PanelFilterDB.
    /// </summary>
    public interface IPanelFilter
    {
        PanelFilterInfo[] GetFilterByIdPanel(int idPanel);
        PanelFilterInfo[] InsertFilterArray(PanelFilterInfo[] panelFilter, int panelID);
        void DeleteFilterByPanel(int idPanel);
    }
}
