/*
 * Declares the same set of operations for HLXReaderRemoteActivationInfo records, keyed by reader
 * instead of door. It has array lookups by HLX id and by reader id, single and batch insert,
 * update, and deletes by reader id, record id or HLX id.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HLXReaderRemoteActivationDB.
    /// </summary>
    public interface IHLXReaderRemoteActivation
    {
        HLXReaderRemoteActivationInfo[] GetHLXReaderRemoteActivationInfoByHLX(int id);
        HLXReaderRemoteActivationInfo[] GetHLXReaderRemoteActivationInfoLinkByReader(int id);
        /// <summary>
        /// Returns the inserted record. The batch form below is void, so a caller that needs the
        /// stored result of each record must use this call.
        /// </summary>
        HLXReaderRemoteActivationInfo InsertHLXReaderRemoteActivationInfo(HLXReaderRemoteActivationInfo info);
        void InsertHLXReaderRemoteActivationInfos(HLXReaderRemoteActivationInfo[] infos);
        void UpdateHLXReaderRemoteActivationInfo(HLXReaderRemoteActivationInfo info);
        void DeleteHLXReaderRemoteActivationInfoReaderId(int id);
        void DeleteHLXReaderRemoteActivationInfoById(int id);
        void DeleteHLXReaderRemoteActivationInfoHLXId(int id);
    }
}
