/*
 * Server calls on status maps and their items. Maps are read all at once, by id, or by parent id,
 * and some of these reads also take an operator id. Items are read, inserted and deleted by map
 * id.
 */
using System;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by StatusMapsDB.
    /// </summary>
    public interface IStatusMap
    {
        StatusMapInfo[] GetStatusMaps();
        StatusMapInfo GetStatusMap(int mapID);
        StatusMapInfo GetStatusMapByOperId(int mapID, int operID);
        byte[] GetStatusMapBackroundImage(int mapID);
        StatusMapInfo[] GetStatusMapsByMapParentID(int parentID);
        StatusMapInfo[] GetStatusMapsByMapParentIDByOperId(int parentID, int operID);
        StatusMapInfo GetStatusMapsByID(int intMapID);
        StatusMapItemInfo[] GetStatusMapItemByStatusMapID(int StatusMapID);
        StatusMapItemInfo[] GetStatusMapItemRecursive(int StatusMapID);
        Dictionary<int, eInOutStatus> GetStatusMapStatuses(int StatusMapID);
        int InsertStatusMap(StatusMapInfo map);
        int InsertStatusMapItem(StatusMapItemInfo mapitem);
        /// <summary>
        /// The batch insert takes the map id apart from the items and returns an item array, while
        /// the single insert returns only an int.
        /// </summary>
        StatusMapItemInfo[] InsertStatusMapItems(StatusMapItemInfo[] mapitems, int mapID);
        void UpdateStatusMap(StatusMapInfo map);
        void DeleteStatusMap(StatusMapInfo map);
        void DeleteStatusMapItemsByStatusMapID(int StatusMapID);
    }
}
