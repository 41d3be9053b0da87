/*
 * Keeps reader groups and their reader-panel links in step with the panels that hold them. The
 * class plugs into the generic entity helpers of BaseDB by registering itself and supplying the
 * row mappers, then uses those helpers to insert, update and delete groups and their
 * ReaderPanelInfo children. Each insert or update also writes a log message through MessagesDB and
 * queues a panel-readers download through DownloadDB for every panel touched, with a range derived
 * from the group ID.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class ReaderGroupDB : BaseDB<ReaderGroupDB>, IReaderGroup, IACComm
    {
        /// <summary>
        /// Sets names to the ReaderGroupNames singleton and registers this instance under the
        /// ReaderGroupInfo type.
        /// </summary>
        public ReaderGroupDB()
        {
            names = ReaderGroupNames.Instance;
            names.AddDal(typeof(ReaderGroupInfo), this);
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            var net = new ReaderGroupInfo();
            net.ID = GetDataReaderItemGeneric<int>(dr, ReaderGroupNames.Instance.GetIdName(), 0, true);
            net.tDesc = GetDataReaderItemGeneric<string>(dr, "tDescReaderGroup", "", true);
            net.iReaderGroupSlot = GetDataReaderItemGeneric<int>(dr, "iReaderGroupSlot", 0, true);
            net.IdNetwork = GetDataReaderItemGeneric<int>(dr, "IdNetwork", 0, true);
            return net;
        }

        /// <summary>
        /// Unlike some other tables here, the hash includes the ID column along with slot, network
        /// and description.
        /// </summary>
        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            var readgrp = (ReaderGroupInfo)info;
            var hash = new Hashtable();
            AddObj2Hash(hash, ReaderGroupNames.Instance.GetIdName(), readgrp.ID);
            AddObj2Hash(hash, "iReaderGroupSlot", readgrp.iReaderGroupSlot);
            AddObj2Hash(hash, "IdNetwork", readgrp.IdNetwork);
            AddObj2Hash(hash, "tDescReaderGroup", readgrp.tDesc);
            return hash;
        }

        public ReaderGroupInfo[] GetReaderGroupByNetwork(int idnet)
        {
            var flt = FilterBuilder("IdNetwork", idnet, OperatorsEnum.Equal);
            var readers = new List<ReaderGroupInfo>();
            using (var conn = CreateConnection("GetReaderGroupByNetwork"))
            {
                // Results are ordered by the description column.
                var expr = CreateSELECTExpr(ReaderGroupNames.Instance.GetTableName(), "", flt, "tDescReaderGroup", 0);
                using (var command = CreateCommand(expr, conn))
                using (var dr = command.ExecuteReader())
                    while (dr.Read()) readers.Add((ReaderGroupInfo)FillWithDataReader(dr));
            }
            return readers.ToArray();
        }

        /// <summary>
        /// Maps a group ID to one of four blocks of 36: 1 to 36 gives 1, 37 to 72 gives 2, 73 to
        /// 108 gives 3, and anything above gives 4; zero or negative IDs give 1. For ID 50 the
        /// range is 2.
        /// </summary>
        private int GetReaderGroupRange(int grpid)
        {
            if (grpid <= 36)
                return 1;
            if (grpid >= 37 && grpid <= 72)
                return 2;
            if (grpid >= 73 && grpid <= 108)
                return 3;
            return 4;
        }

        public int InsertReaderGroup(ReaderGroupInfo readgrp)
        {
            int result = InsertReturnId(readgrp);
            // A result of 0 or less means nothing was inserted, so no children, message or
            // download follow.
            if (result > 0)
            {
                // The new group ID is stamped on every reader-panel link before InsertEntities
                // writes them, so the rows point at this group.
                foreach (ReaderPanelInfo t in readgrp.ReaderPanels)
                {
                    t.IdReaderGroup = result;
                }

                // Messages
                BaseDB<MessagesDB>.Instance.InsertMessageForm(
                    Strings.strInsert,
                    Strings.GetEngByName("strInsert"),
                    Strings.strReaderGroup,
                    Strings.GetEngByName("strReaderGroup"),
                    readgrp.tDesc,
                    readgrp.tDesc,
                    0);

                InsertEntities(readgrp.ReaderPanels);

                // Insert Downloads
                InsertReaderGroupDownload(readgrp.ReaderPanels, readgrp.IdNetwork, GetReaderGroupRange(readgrp.ID));
            }
            return result;
        }

        // Here we listed all panels to which the reader group is related to and 
        // with unique panel ids (A reader group can have many readers related to the same panel) we insert only
        // one download which as part of the download the entire panel readers table is being downloaded to the panel.
        internal void InsertReaderGroupDownload(ReaderPanelInfo[] readpans, int netid, int range)
        {
            // Grouping by IdPanel yields one download per distinct panel: links on panels 3, 3 and
            // 5 queue two downloads.
            var panelsInReaderGroup = readpans.GroupBy(r => r.IdPanel).ToArray();

            foreach (var p in panelsInReaderGroup)
            {
                // We need a specific panel ID to continue so we take the first from the results of the loop above,
                // inorder to, avoid the Iterator that can not be used with method that ends with Complete sign
                BaseDB<DownloadDB>.Instance.
                    InsertDownload(new DownloadInfo(netid, p.First().IdPanel, AC215Commands.Command_DownloadPanelReaders, range));
            }
        }

        /// <summary>
        /// Old links are read before they are deleted so their panels still get a download, which
        /// covers panels that lost every reader of the group; then the new links are inserted and
        /// their panels get a download too, so a panel in both sets is queued twice.
        /// </summary>
        public void UpdtaReaderGroup(ReaderGroupInfo readgrp)
        {
            // Select Old panels
            var rolds = GetEntitiesByOtherEntityId<ReaderPanelInfo, ReaderGroupInfo>(readgrp.ID);
            DeleteChildEntities<ReaderGroupInfo, ReaderPanelInfo>(readgrp.ID);
            InsertReaderGroupDownload(rolds, readgrp.IdNetwork, GetReaderGroupRange(readgrp.ID));
            UpdateEntity(readgrp);
            InsertEntities(readgrp.ReaderPanels);
            // Insert Downloads
            InsertReaderGroupDownload(readgrp.ReaderPanels, readgrp.IdNetwork, GetReaderGroupRange(readgrp.ID));

            // Messages
            BaseDB<MessagesDB>.Instance.InsertMessageForm(
                Strings.strUpdate,
                Strings.GetEngByName("strUpdate"),
                Strings.strReaderGroup,
                Strings.GetEngByName("strReaderGroup"),
                readgrp.tDesc,
                readgrp.tDesc,
                0);
        }

        /// <summary>
        /// Removes each group's links first and then the group row; no downloads or log messages
        /// are written here.
        /// </summary>
        public void DeleteReaderGroupsByNetwork(int idnet)
        {
            var lrg = GetReaderGroupByNetwork(idnet);
            foreach (ReaderGroupInfo r in lrg)
            {
                DeleteChildEntities<ReaderGroupInfo, ReaderPanelInfo>(r.ID);
                DeleteEntity<ReaderGroupInfo>(r.ID);
            }
        }

        public void DeleteReaderGroupsByPanel(int idPan)
        {
            // The panel is loaded only for its network ID.
            var net = BaseDB<PanelsDB>.Instance.GetPanelsById(idPan);
            BaseDB<ReaderPanelDB>.Instance.DeleteReaderPanelByPanel(idPan);
            // The group range is not known per link here, so the readers download is queued for
            // all four ranges 1 to 4.
            for (int i = 1; i <= 4; i++)
                BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(net.IdNetwork, idPan, AC215Commands.Command_DownloadPanelReaders, i));
        }

    }
}
