/*
 * Declares OperatorInfo storage: listing, lookup by id, a password check that returns an
 * OperatorInfo, and insert, update and delete.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by OperatorsDB.
    /// </summary>
    public interface IOperator
    {
        OperatorInfo[] GetOperators();
        OperatorInfo GetOperatorById(Int32 IdOper);
        OperatorInfo CheckPassword(string strPassword, int id);
        int InsertOperator(OperatorInfo oper);
        /// <summary>
        /// The extra Boolean pas is passed alongside the OperatorInfo on each update.
        /// </summary>
        void UpdateOperator(OperatorInfo oper, Boolean pas);
        void DeleteOperator(Int32 operID);
    }
}
