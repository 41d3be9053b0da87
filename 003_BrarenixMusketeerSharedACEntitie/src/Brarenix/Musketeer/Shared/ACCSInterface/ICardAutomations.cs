/*
 * Declares reads and writes of CardAutomationInfo, reached through IACCSService.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by CardAutomationsDB.
    /// </summary>
    public interface ICardAutomations
    {
        CardAutomationInfo[] GetCardAutomations();
        /// <summary>
        /// The exceptShown flag is the only argument of this read.
        /// </summary>
        CardAutomationInfo[] GetCardAutomationsWithCards(bool exceptShown);
        CardAutomationInfo GetCardAutomationById(int id);
        int InsertCardAutomation(CardAutomationInfo CardAutomation);
        void UpdateCardAutomation(CardAutomationInfo CardAutomation);
        void DeleteCardAutomation(int CardAutomationID);
    }
}
