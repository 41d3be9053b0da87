/*
 * Declares reads and writes of CardDesignFieldInfo, reached through IACCSService.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by CardDesignFieldDB.
    /// </summary>
    public interface ICardDesignField
    {
        CardDesignFieldInfo[] GetCardDesignField();
        bool GetCardDesignsExist();
        /// <summary>
        /// As in ICardClubDesign, the parameters here keep the names IdDep, dep and depinfoID.
        /// </summary>
        CardDesignFieldInfo GetCardDesignFieldById(int IdDep);
        int InsertCardDesignField(CardDesignFieldInfo dep);
        void UpdateCardDesignField(CardDesignFieldInfo dep);
        void DeleteCardDesignField(int depinfoID);
    }
}
