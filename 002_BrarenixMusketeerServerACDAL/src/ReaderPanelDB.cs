/*
 * Maps rows of the reader-panel link table, each tying one reader on one panel to a reader group,
 * to and from ReaderPanelInfo for the generic BaseDB helpers, and deletes links by panel.
 */
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class ReaderPanelDB : BaseDB<ReaderPanelDB>, IReaderPanel, IACComm
    {
        /// <summary>
        /// Sets names to the ReaderPanelNames singleton and registers this instance under the
        /// ReaderPanelInfo type.
        /// </summary>
        public ReaderPanelDB()
        {
            names = ReaderPanelNames.Instance;
            names.AddDal(typeof(ReaderPanelInfo), this);
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            var net = new ReaderPanelInfo();
            net.ID = GetDataReaderItemGeneric<int>(dr, ReaderPanelNames.Instance.GetIdName(), 0, true);
            net.IdPanel = GetDataReaderItemGeneric<int>(dr, "IdPanel", 0, true);
            net.IdReader = GetDataReaderItemGeneric<int>(dr, "IdReader", 0, true);
            net.IdReaderGroup = GetDataReaderItemGeneric<int>(dr, "IdReaderGroup", 0, true);
            return net;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            var readpan = (ReaderPanelInfo)info;
            var hash = new Hashtable();
            // The ID column is included along with the group, reader and panel IDs.
            AddObj2Hash(hash, ReaderPanelNames.Instance.GetIdName(), readpan.ID);
            AddObj2Hash(hash, "IdReaderGroup", readpan.IdReaderGroup);
            AddObj2Hash(hash, "IdReader", readpan.IdReader);
            AddObj2Hash(hash, "IdPanel", readpan.IdPanel);
            return hash;
        }

        /// <summary>
        /// Deletes every link row whose IdPanel matches, whatever group it belongs to;
        /// ReaderGroupDB queues the panel downloads afterwards.
        /// </summary>
        internal void DeleteReaderPanelByPanel(int idpan)
        {
            using (var conn = CreateConnection("DeleteReaderPanelByPanel"))
            {
                var flt = FilterBuilder("IdPanel", idpan, OperatorsEnum.Equal);
                var cinfo = CreateDELETEExpr(ReaderPanelNames.Instance.GetTableName(), flt);
                CreateCommand(cinfo, conn).ExecuteNonQuery();
            }
        }
    }
}
