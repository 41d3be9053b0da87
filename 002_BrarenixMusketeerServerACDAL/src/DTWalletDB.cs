/*
 * Reads and writes wallet records along with their child tags and event combinations.
 * FillWithDataReader builds a wallet from its row, then runs two more queries: one loads its tags
 * sorted by IndexInWallet, the other loads its event combinations. FillToHashTable maps only the
 * wallet's own columns. UpdateWallet saves the wallet row, then rewrites each tag's row found by
 * WalletID and IndexInWallet. For Digital wallets it then brings the stored event combinations in
 * line with the supplied list, deleting the ones missing from it and inserting the new ones.
 */
using System;
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Collections.Generic;
using System.Linq;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class DTWalletDB : BaseDB<DTWalletDB>, Brarenix.Musketeer.Shared.ACCSInterface.IDTWallet
    {

        #region BaseDB<InstanceType> Implementation

        public DTWalletDB()
        {
            names = DTWalletNames.Instance;
            names.AddDal(typeof(DTWalletInfo), this);
        }
        /// <summary>
        /// FillWithDataReader a new instance with data file DR
        /// </summary>
        /// <param name="dr"></param>
        /// <returns>new instance of wallet with data like DR</returns>
        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            DTWalletInfo oWallet = new DTWalletInfo();
            // The ID is read before the child queries because both of them filter on it.
            oWallet.ID = GetDataReaderItemGeneric<int>(dr, names.GetIdName(), 0);
            oWallet.tDTName = GetDataReaderItemGeneric<string>(dr, "tDTName", string.Empty);
            oWallet.tDTWalletType = GetDataReaderItemGeneric<string>(dr, "tDTWalletType", string.Empty);
            oWallet.tDesc = GetDataReaderItemGeneric<string>(dr, "tDTDesc", string.Empty);
            oWallet.IsActive = GetDataReaderItemGeneric<bool>(dr, "bIsActive", true);
            
            // get wallet tags
            oWallet.WalletTagList = new List<DTTagInfo>();
            DTTagInfo[] tagList = GetEntitysByFieldSorted<DTTagInfo>("WalletID", oWallet.ID.ToString(), "IndexInWallet");
            // Returning here leaves WalletCombinationList unset by this method, so a wallet
            // without tags also gets no combinations loaded.
            if (tagList == null)
            {
                return oWallet;
            }
            foreach (var tag in tagList)
            {
                oWallet.WalletTagList.Add(tag);
            }

            // get wallet DT event combinations 
            oWallet.WalletCombinationList = new List<DTEventCombinationsInfo>();
            // The sort field is the same as the filter field, so every row shares one sort key.
            DTEventCombinationsInfo[] eventCombinationsList = GetEntitysByFieldSorted<DTEventCombinationsInfo>("IdDTWallet", oWallet.ID.ToString(), "IdDTWallet");
            if (eventCombinationsList == null)
            {
                return oWallet;
            }
            foreach (var eventComb in eventCombinationsList)
            {
                oWallet.WalletCombinationList.Add(eventComb);
            }

            return oWallet;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            DTWalletInfo Wallet = (DTWalletInfo)info;
            Hashtable ht = new Hashtable();
            //add primery key
            AddObj2Hash(ht, DTWalletNames.Instance.GetIdName(), Wallet.ID);
            AddObj2Hash(ht, "tDTName", Wallet.tDTName);
            AddObj2Hash(ht, "tDTWalletType", Wallet.tDTWalletType);
            AddObj2Hash(ht, "tDTDesc", Wallet.tDesc);
            AddObj2Hash(ht, "bIsActive", Wallet.IsActive);
               return ht;
        }

        #endregion //BaseDB<InstanceType> Implementation

        #region Implement IDTWallet

        /// <summary>
        /// Update Wallet
        /// </summary>
        /// <param name="wallet"></param>
        /// <returns>number of Tags That Where been Updated, 0= None</returns>
        public int UpdateWallet(DTWalletInfo wallet)
        {
            // This counts tags whose UPDATE affected at least one row.
            int count = 0;
            IDbConnection DBConnection = null;
            try
            {
                
                // A wallet with no tags returns 0 without touching the wallet row or its
                // combinations.
                if (wallet == null || wallet.WalletTagList == null || wallet.WalletTagList.Count < 1)
                {
                    return 0;
                }

                DTTagInfo[] tagList = wallet.WalletTagList.ToArray();

                UpdateEntity<DTWalletInfo>(wallet);

                DBConnection = CreateConnection("UpdateWallet");
                foreach (DTTagInfo tag in tagList)
                {
                    // The comparison is an exact, case-sensitive match against "Digital"; Digital
                    // wallets leave eventName unchanged.
                    bool isDigital = wallet.tDTWalletType == "Digital";
                    string eventNameSql = isDigital ? string.Empty : @", eventName = @eventName";
                    // Example: tag ID 7, WalletID 3, index 2, non-Digital gives "UPDATE
                    // dbo.tblDTTag SET IdDTTag = 7, tDTTagDesc = @tDesc, eventName = @eventName
                    // WHERE (WalletID = 3 AND IndexInWallet = 2 )".
                    string update = @"UPDATE dbo.tblDTTag SET IdDTTag" + 
                                    " = " + tag.ID.ToString() + @", " 
                                    + "tDTTagDesc" + 
                                    " = @tDesc" + eventNameSql + @" WHERE (" 
                                    + "WalletID" + @" = " + tag.WalletID.ToString() + " AND " 
                                    + "IndexInWallet" + @" = " + tag.IndexInWallet.ToString() + @" )";
                    IDbCommand command = CreateCommand(update, DBConnection);
                    // A null tDesc throws here; the catch below turns that into a return of 0.
                    AddTextParameter(command, "@tDesc", tag.tDesc.ToString());
                    if (!isDigital)
                    {
                        AddTextParameter(command, "@eventName", tag.eventName.ToString());
                    }
                    if(command.ExecuteNonQuery() > 0)
                    { count++; }
                }

                // update DT event combinations
                if (wallet.tDTWalletType == "Digital")
                {
                    DTEventCombinationsInfo[] recivedeventCombinationsArray = wallet.WalletCombinationList.ToArray();
                    DTEventCombinationsInfo[] WalletCombinationInfo = GetEntitysByFieldSorted<DTEventCombinationsInfo>("IdDTWallet", wallet.ID.ToString(), "IdDTWallet");
                    // Membership uses DTEventCombinationsInfo's Equals. A null
                    // WalletCombinationList or a null stored array throws, and the catch turns
                    // that into 0.
                    DTEventCombinationsInfo[] cmbToInsert = recivedeventCombinationsArray.Where(e => !WalletCombinationInfo.Contains(e)).ToArray();
                    List<DTEventCombinationsInfo> cmbToDelete = WalletCombinationInfo.Where(ec => !recivedeventCombinationsArray.Contains(ec)).ToList();
                    foreach (DTEventCombinationsInfo cmb in cmbToDelete)
                    {
                        // A failed delete returns 0 straight away, skipping the remaining deletes
                        // and all inserts; tag updates already made are not undone here.
                        if (BaseDB<DTEventCombinationsDB>.Instance.DeleteEventCombinations(cmb) == false)
                        {
                            return 0;
                        }
                    }

                    // Inserts run only after every stale combination has been deleted.
                    InsertEntities(cmbToInsert);
                }
                return count;
            }
            catch (Exception ex)
            {
                // Any exception gives 0, the same result as "no tags updated", so callers cannot
                // tell the two apart.
                return 0;
            }
            finally
            {
                // This runs on every path, including early returns; it receives null when the
                // method exits before the connection is created.
                FreeConnection(DBConnection);
            }

        }

        /// <summary>
        /// The parameter is made through the command's own factory, so it matches the provider; the
        /// value is always passed as a string.
        /// </summary>
        private static void AddTextParameter(IDbCommand command, string name, string value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }

        #endregion // Implement IDTWallet

    }
}
