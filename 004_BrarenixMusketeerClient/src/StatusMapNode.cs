/*
 * Builds the status-map tree: root maps become children of the status-map node, and each map's
 * child maps are added beneath it, level by level. GetEntities loads the roots, lets the base
 * class place them, then descends from each root through GetRecursiveEntities. Child lists come
 * from the ChildMaps held under the cached roots when the parent is found there, and otherwise
 * from the server. Limited operators pass their own ID to the server.
 */
namespace Brarenix.Musketeer.Client
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Shared.ACEntities;
    using Shared.CommonHelpers;
    using Shared.RILShared;

    /// <summary>
    /// class for status map node 
    /// </summary>
    public sealed class StatusMapNode : RecursiveNode
    {
        /// <summary>
        /// constructor
        /// </summary>
        public StatusMapNode()
            : base(MainTree.statusMapNode, "StatusMap", "tDesc", 21, 21) { }

        #region Methods

        public override void GetEntities()
        {
            // On the first call baseEntityInfos is null, so GetEntitiesByParent(0) fetches the
            // roots from the server; later calls return the roots already held.
            this.baseEntityInfos = GetEntitiesByParent(0);
            this.SetNode();
            foreach (TreeNode mainNode in this.location.Nodes)
            {
                // The casts require each root's Tag to be a CompositeObject whose Object is a
                // BaseEntityInfo; anything else throws here, outside any catch.
                this.GetRecursiveEntities(((BaseEntityInfo)((CompositeObject)mainNode.Tag).Object).ID, mainNode);
            }
        }

        protected override void GetRecursiveEntities(int parentId, TreeNode treeNode)
        {
            // A failed lookup gives no maps, so this map is left without children.
            var query = GetEntitiesByParent(parentId).Cast<StatusMapInfo>();
            var statusMaps = query.ToArray();

            // Collects each child plus its own ChildMaps, one level deep, as the second array
            // passed to RecursiveSetNode.
            var maps = new List<StatusMapInfo>();

            foreach (var map in statusMaps)
            {
                maps.Add(map);
                if (map.ChildMaps != null)
                {
                    maps.AddRange(map.ChildMaps);
                }
            }

            var allMaps = maps.ToArray();
            for (int i = 0; i < statusMaps.Length; i++)
            {
                this.RecursiveSetNode(treeNode, statusMaps.Cast<BaseEntityInfo>().ToArray(), allMaps.Cast<BaseEntityInfo>().ToArray(), i);
                // Needs treeNode to have a child at index i once RecursiveSetNode returns;
                // recursion stops where a map has no children, so depth follows the map hierarchy.
                this.GetRecursiveEntities(statusMaps[i].ID, treeNode.Nodes[i]);
            }

            // Replaces the node's Tag with its children's array, so after the descent a root's Tag
            // holds its child maps rather than the root itself.
            treeNode.Tag = new CompositeObject(statusMaps, 0, statusMaps.GetType().ToString());
        }

        protected override BaseEntityInfo GetEntityById(int id)
        {
            return Program.curOperator.Limited 
                ? frmServerRequest.StatusMaps_GetStatusMap(id, Program.curOperator.ID) 
                : frmServerRequest.StatusMaps_GetStatusMap(id);
        }

        protected override BaseEntityInfo[] GetEntitiesByParent(int parentId)
        {
            BaseEntityInfo[] results = new StatusMapInfo[0];
            try
            {
                // we get the results by sending proper parameters to ACLib
                // if we have a parent node we return the child nodes, otherwise we return the root nodes (ParentMapID = 0)

                var infosResults = parentId == 0
                    ? baseEntityInfos
                    : GetStatusMapsByParrenId(parentId, baseEntityInfos);

                // Null means the parent was not found under the cached roots, or the roots are not
                // loaded yet, so the server is asked.
                if (infosResults == null)
                {
                    infosResults = Program.curOperator.Limited
                        ? frmServerRequest.StatusMaps_GetStatusMapsByMapParentID(parentId, Program.curOperator.ID)
                        : frmServerRequest.StatusMaps_GetStatusMapsByMapParentID(parentId);
                }

                results = infosResults;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
            // Returns no maps when the lookup throws.
            return results;
        }

        /// <summary>
        /// Get the map, detached from the root node
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="infos"></param>
        /// <returns></returns>
        private static BaseEntityInfo[] GetStatusMapsByParrenId(int parentId, BaseEntityInfo[] infos)
        {
            if (infos != null)
            {
                foreach (var entityInfo in infos)
                {
                    // Cast on a null ChildMaps throws ArgumentNullException; GetEntitiesByParent
                    // catches it and returns an empty result.
                    var childMaps = ((StatusMapInfo)entityInfo).ChildMaps.Cast<BaseEntityInfo>().ToArray();
                    if (entityInfo.ID == parentId)
                    {
                        return childMaps;
                    }
                    // Depth-first search: with root A(1), its child B(2) and B's child C(3),
                    // asking for 3 checks A, then B, then C, and returns C's ChildMaps.
                    var maps = GetStatusMapsByParrenId(parentId, childMaps);
                    if (maps != null)
                    {
                        return maps;
                    }
                }
            }
            return null;
        }

        protected override BaseEntityInfo[] GetAllParentSans(int parentId)
        {
            return GetEntitiesByParent(parentId);
        }

        #endregion
    }
}
