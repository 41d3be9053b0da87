/*
 * Declares ReaderFormatRuleInfo storage: rules for a reader format id, one rule by id, insert,
 * update and delete.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by ReaderFormatRulesDB.
    /// </summary>
    public interface IReaderFormatRules
    {
        ReaderFormatRuleInfo[] GetReaderFormatRuleByReaderFormatId(int id);
        ReaderFormatRuleInfo GetReaderFormatRuleByID(int ID);
        int InsertReaderFormatRule(ReaderFormatRuleInfo info);
        void UpdateReaderFormatRule(ReaderFormatRuleInfo info);
        /// <summary>
        /// The int argument is named for a reader format id, the same key used by the first lookup,
        /// not the rule ID used by GetReaderFormatRuleByID.
        /// </summary>
        void DeleteReaderFormatRule(int iReaderFormatId);
    }
}
