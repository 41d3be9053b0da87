/*
 * Declares reads and writes of CardClubDesignInfo, reached through IACCSService.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by CardClubDesignDB.
    /// </summary>
    public interface ICardClubDesign
    {
        CardClubDesignInfo[] GetCardClubDesign();
        bool GetCardClubDesignsExist();
        /// <summary>
        /// The parameters are named IdDep, dep and depinfoID, yet they carry CardClubDesignInfo ids
        /// and entities.
        /// </summary>
        CardClubDesignInfo GetCardClubDesignById(int IdDep);
        int InsertCardClubDesign(CardClubDesignInfo dep);
        void UpdateCardClubDesign(CardClubDesignInfo dep);
        void DeleteCardClubDesign(int depinfoID);
    }
}
