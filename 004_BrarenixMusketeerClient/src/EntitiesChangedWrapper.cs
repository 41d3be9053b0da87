/*
 * Reacts to entity-change notifications from MessageHandler by updating the main form's in-memory
 * collections, its tree view and its open child forms. The singleton instance subscribes on first
 * access to Instance and unsubscribes in Dispose. Each notification is moved onto the main form's
 * thread and handled under a lock. Handling switches on the entity type and, inside that, on the
 * insert, update or delete action. Vallafen servers, their cameras and reader access are kept in
 * dictionaries on the main form. Other types trigger tree reloads, grid refreshes or form closing,
 * and any exception is logged rather than passed on.
 */
namespace Brarenix.Musketeer.Client
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Brarenix.Musketeer.Shared.ACEntities;

    using Brarenix.Musketeer.Shared.ACEntities;
    using Brarenix.Musketeer.Shared.CommonHelpers;
    using Brarenix.Musketeer.Shared.RILShared;
    using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
    using Brarenix.Musketeer.Shared.SharedResources;

    public sealed class EntitiesChangedWrapper : EventWrapper
    {
        /// <summary>
        /// Thread most recently started to add a Vallafen server; it is joined right after Start,
        /// so the handler never returns while one is still running.
        /// </summary>
        private Thread trdMta;

        /// <summary>
        /// Null until Instance is first read; creating the instance is what subscribes its handler
        /// to MessageHandler.
        /// </summary>
        private static EntitiesChangedWrapper inst;

        /// <summary>
        /// When true, Panel changes do not re-click the selected tree node; other Panel handling,
        /// such as collapsing nodes on delete, still runs.
        /// </summary>
        public static bool IgnorePanelUpdate { get; set; }

        public static EntitiesChangedWrapper Instance
        {
            get { return inst ?? (inst = new EntitiesChangedWrapper()); }
        }

        /// <summary>
        /// Serializes the body of Handler per instance; the body only runs on the main form's
        /// thread, and a re-entrant call on that same thread is not blocked by the lock.
        /// </summary>
        private readonly object objLock = new object();

        /// <summary>Constructor</summary>
        private EntitiesChangedWrapper()
        {
            // Subscribing here ties reception to the singleton: nothing is received until Instance
            // is first read.
            MessageHandler.Instance.EntitiesChanged += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            // After base cleanup the handler is removed, so MessageHandler stops calling this
            // instance.
            MessageHandler.Instance.EntitiesChanged -= Handler;
        }

        /// <summary>
        /// Rebuilds the networks level of the tree and the panels of the selected network while
        /// keeping the user's place. GetEntities recreates tree nodes, so the old selected node
        /// cannot be reused; its FullPath is saved first and used to find the network node and then
        /// the exact node again.
        /// </summary>
        private static void UpdateNetworks()
        {
            // If no node (or root node) is currently selected, do nothing.
            if (Program.frmMainObj.tvwMain.SelectedNode == null) return;

            // Remember currently selected node (root) full path
            var tFullPath = Program.frmMainObj.tvwMain.SelectedNode.FullPath;

            // Update main tree networks (also this will automatically trigger subnodes update on user select), 
            // otherwise panels are not loaded for the newly loaded network.
            BaseNode oNode = new NetworksNode();
            oNode.GetEntities();

            // Get new root node by path
            var curRootNode = MainGuiHelper.GetNetworkNodeByPath(Program.frmMainObj.tvwMain.Nodes, tFullPath);

            // GetNetworkNodeByPath returns null when the saved path no longer leads to a network;
            // then panels are not reloaded and currentNode is left as it was.
            if (curRootNode != null)
            {
                // Reload the panels of the network
                oNode = new PanelsNode(curRootNode.Index);
                // The panels node is built from the network node's Index, so this must run after
                // the network lookup and before the second path lookup.
                oNode.GetEntities();

                // Since tree node collection has updated, this must find and select the current node.
                curRootNode = MainGuiHelper.GetNodeByPath(Program.frmMainObj.tvwMain.Nodes, tFullPath);
                if (curRootNode != null)
                {
                    // Only frmMain.currentNode is set here; tvwMain.SelectedNode is not assigned.
                    frmMain.currentNode = curRootNode;

                    // This will expand all the parent nodes.
                    while ((curRootNode = curRootNode.Parent) != null)
                    {
                        curRootNode.Expand();
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for every EntitiesChanged notification. base.Handler runs before the Active
        /// check, and a call from another thread re-invokes the whole method on the main thread, so
        /// base.Handler runs once on each thread for such a call.
        /// </summary>
        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (!Active) return;

            // See if we are comming from a different thread (from Robot) and use the main thread
            if (Program.frmMainObj.InvokeRequired)
            {
                // Invoke is synchronous: the calling thread waits until the pass on the main
                // thread has finished.
                Program.frmMainObj.Invoke(new EventHandlerDelegate(Handler), sndr, e);
            }
            else
            {
                lock (objLock)
                {
                    try
                    {

                        // A direct cast: args of another type throw InvalidCastException, which
                        // the catch below logs.
                        var args = (EntitiesChangedEventArgs)e;
                        switch (args.Type)
                        {
                            case EntityType.CameraVallaFen:

                                // Each camera goes to the server object keyed by its
                                // ServerVallafenId. A server id missing from VallafenServers makes
                                // the indexer throw, and the remaining cameras in entArr are then
                                // not handled.
                                foreach (CameraVallaFenInfo cvInfo in args.entArr)
                                {
                                    switch (args.Action)
                                    {
                                        case EntityAction.DELETE:
                                            Program.frmMainObj.VallafenServers[cvInfo.ServerVallafenId].DeleteCameraInfo(cvInfo.ID);
                                            break;
                                        case EntityAction.INSERT:
                                            Program.frmMainObj.VallafenServers[cvInfo.ServerVallafenId].InsertCameraInfo(cvInfo);
                                            break;
                                        case EntityAction.UPDATE:
                                            Program.frmMainObj.VallafenServers[cvInfo.ServerVallafenId].UpdateCameraInfo(cvInfo);
                                            break;
                                    }
                                }

                                break;

                            case EntityType.ServerVallafen:

                                foreach (VallaFenServerInfo svInfo in args.entArr)
                                {
                                    switch (args.Action)
                                    {
                                        case EntityAction.DELETE:
                                            // Delete disposes the server object before removing
                                            // its entry; an unknown id is ignored.
                                            if (Program.frmMainObj.VallafenServers.ContainsKey(svInfo.ID))
                                            {
                                                Program.frmMainObj.VallafenServers[svInfo.ID].Dispose();
                                                Program.frmMainObj.VallafenServers.Remove(svInfo.ID);
                                            }
                                            break;
                                        case EntityAction.INSERT:
                                            // An id already present skips the insert; otherwise
                                            // AddServer runs on a separate thread set to STA.
                                            if ((!Program.frmMainObj.VallafenServers.ContainsKey(svInfo.ID)))
                                            {
                                                // Create a new Thread 
                                                trdMta = new Thread(AddServer);

                                                // Set ApartmentState of Thread to STA 
                                                trdMta.SetApartmentState(ApartmentState.STA);

                                                // Start thread execution 

                                                trdMta.Start(svInfo);

                                                // Waits for the thread currently executing to finish. 
                                                trdMta.Join();
                                            }
                                            // The new STA thread is joined at once, so the UI
                                            // thread blocks until AddVallafenServer finishes and the
                                            // next entity is handled only afterwards.
                                            break;
                                        case EntityAction.UPDATE:
                                            if (Program.frmMainObj.VallafenServers.ContainsKey(svInfo.ID))
                                            {
                                                // Update replaces only the Info of an existing
                                                // server; an unknown id is not added.
                                                Program.frmMainObj.VallafenServers[svInfo.ID].Info = svInfo;
                                            }
                                            break;
                                    }
                                    // The server list form is repopulated after every server
                                    // entity, whatever the action.
                                    if (Program.frmMainObj.ServerVallafenListForm != null)
                                    {
                                        if (Program.frmMainObj.ServerVallafenListForm.InvokeRequired)
                                        {
                                            Program.frmMainObj.ServerVallafenListForm.Invoke(new VoidDelegate(Program.frmMainObj.ServerVallafenListForm.PopulateServerList));
                                        }
                                        else
                                        {
                                            Program.frmMainObj.ServerVallafenListForm.PopulateServerList();
                                        }
                                    }
                                    // Only insert and delete change which servers exist, so only
                                    // these refresh the camera list button.
                                    if (args.Action != EntityAction.UPDATE)
                                        Program.frmMainObj.fEvents.ShowCameraListButton();
                                }
                                break;
                            case EntityType.ReaderAccess:
                                // Insert and update act only on entArr[0], keyed by ReaderId:
                                // insert leaves an existing entry untouched, while update replaces
                                // the entry or adds it when missing. Delete walks every entity in
                                // entArr.
                                switch (args.Action)
                                {
                                    case EntityAction.INSERT:
                                        if (!Program.frmMainObj.ReaderAccess.ContainsKey(((ReaderAccessInfo)args.entArr[0]).ReaderId))
                                        {
                                            Program.frmMainObj.ReaderAccess.Add(((ReaderAccessInfo)args.entArr[0]).ReaderId, (ReaderAccessInfo)args.entArr[0]);
                                        }
                                        break;
                                    case EntityAction.UPDATE:
                                        if (Program.frmMainObj.ReaderAccess.ContainsKey(((ReaderAccessInfo)args.entArr[0]).ReaderId))
                                        {
                                            Program.frmMainObj.ReaderAccess[((ReaderAccessInfo)args.entArr[0]).ReaderId] = (ReaderAccessInfo)args.entArr[0];
                                        }
                                        else
                                        {
                                            Program.frmMainObj.ReaderAccess.Add(((ReaderAccessInfo)args.entArr[0]).ReaderId, (ReaderAccessInfo)args.entArr[0]);
                                        }
                                        break;
                                    case EntityAction.DELETE:
                                        foreach (ReaderAccessInfo rad in args.entArr)
                                        {
                                            if (Program.frmMainObj.ReaderAccess.ContainsKey(rad.ReaderId))
                                            {
                                                Program.frmMainObj.ReaderAccess.Remove(rad.ReaderId);
                                            }
                                        }
                                        break;
                                }
                                break;
                            // These types, and any type not listed, need no client-side action
                            // here.
                            case EntityType.BasePanel:
                            case EntityType.GroupLink:
                            default:
                                break;
                            case EntityType.AccessArea:
                            case EntityType.ControlCenter:
                            case EntityType.Lock:
                            case EntityType.OutputGroup:
                                // An AccessArea update also refreshes the car parking view in the
                                // events form.
                                if (args.Type == EntityType.AccessArea && args.Action == EntityAction.UPDATE)
                                {
                                    CarParkingButton();
                                }
                                // The car park count form is updated only when exactly one entity
                                // arrived; for example, an update carrying two access areas skips
                                // CarParking.
                                if (args.entArr.Length == 1)
                                    CarParking(args.entArr[0]);
                                break;
                            case EntityType.Network:
                            case EntityType.SubNetwork:

                                // The networks level is reloaded only when its node is expanded; a
                                // collapsed node is not reloaded here.
                                if (MainTree.networksNode.IsExpanded)
                                {
                                    BaseNode oNode = new NetworksNode();
                                    oNode.GetEntities();
                                }
                                break;

                            case EntityType.Panel:
                                if (Program.frmMainObj.tvwMain.SelectedNode != null && !IgnorePanelUpdate)
                                {
                                    var prevPath = Program.frmMainObj.tvwMain.SelectedNode.FullPath;
                                    // For a critical panel change the selected node is clicked
                                    // again to reload its view. It is looked up again by its saved
                                    // path, and when that path is gone the first root node is
                                    // clicked instead.
                                    if (args.Critical)
                                    {
                                        var currentNode = MainGuiHelper.GetNodeByPath(Program.frmMainObj.tvwMain.Nodes, prevPath) ?? Program.frmMainObj.tvwMain.Nodes[0];
                                        Program.frmMainObj.tvwMain_NodeMouseClick(currentNode, new TreeNodeMouseClickEventArgs(currentNode, MouseButtons.Left, 1, currentNode.Bounds.X, currentNode.Bounds.Y));
                                    }
                                }
                                // On panel delete, the Groups, CarParkings and GlobalAntipassbacks
                                // nodes directly under the first root node are collapsed; only
                                // nodes tagged with a CompositeObject are checked.
                                if (args.Action == EntityAction.DELETE)
                                {
                                    foreach (TreeNode node in Program.frmMainObj.tvwMain.Nodes[0].Nodes.Cast<TreeNode>().Where(nod => nod.Tag is CompositeObject))
                                    {
                                        switch (((CompositeObject)node.Tag).ObjectType)
                                        {
                                            case "Groups":
                                            case "CarParkings":
                                            case "GlobalAntipassbacks":
                                                node.Collapse();
                                                break;
                                        }
                                    }
                                }
                                break;
                            case EntityType.Map:
                                // On map delete, the id of entArr[0] is filtered out of the
                                // operator's VisibleMaps.
                                if (args.Action == EntityAction.DELETE)
                                {
                                    if (Program.curOperator.VisibleMaps.Any(map => map != args.entArr[0].ID))
                                        Program.curOperator.VisibleMaps = Program.curOperator.VisibleMaps.Where(map => map != args.entArr[0].ID).ToArray();
                                }
                                break;
                            case EntityType.NetworkHierarchyMap:
                                // On hierarchy map delete, the id of entArr[0] is filtered out of
                                // the operator's VisibleNetworks.
                                if (args.Action == EntityAction.DELETE)
                                {
                                    if (Program.curOperator.VisibleNetworks.Any(net => net != args.entArr[0].ID))
                                        Program.curOperator.VisibleNetworks = Program.curOperator.VisibleNetworks.Where(net => net != args.entArr[0].ID).ToArray();
                                }
                                break;
                            case EntityType.User:
                            case EntityType.AccessGroup:
                            case EntityType.Card:
                                break;
                            // Reader falls through to Keypad, so both reload the reader formats.
                            case EntityType.Reader:

                            case EntityType.Keypad:
                                Program.frmMainObj.ReaderFormatGet();
                                break;
                            case EntityType.LinksPanel:

                                // frmOutputGroupClose.Close is called with the entity's ID only
                                // for an update that has both bGlobalOutputManual and
                                // bGlobalOutputManualClosed set.
                                if (args.Action == EntityAction.UPDATE)
                                {
                                    if (
                                     ((LinksPanelInfo)args.entArr[0]).bGlobalOutputManual
                                     && ((LinksPanelInfo)args.entArr[0]).bGlobalOutputManualClosed)
                                        frmOutputGroupClose.Close(args.entArr[0].ID);
                                }
                                break;

                            case EntityType.RunInfo:

                                RunInfo runInfo = (RunInfo)args.entArr[0];
                                // Nothing happens unless the TimeKeeper flag changes; for example,
                                // a RunInfo with bTimeKeeper true while Program.TimeKeeper is
                                // already true is ignored. The new value is stored first, and only
                                // a change to true refreshes grids and closes forms.
                                if (runInfo.bTimeKeeper != Program.TimeKeeper)
                                {
                                    Program.TimeKeeper = runInfo.bTimeKeeper;
                                    if (runInfo.bTimeKeeper)
                                    {
                                        // Get the current selected endsystem to refresh the grid view                        
                                        if (frmMain.frm is frmVisitorsGrid || frmMain.frm is frmDepartmentsUsersGrid || frmMain.frm is frmCardsGrid)
                                        {
                                            // When the visitors, departments-users or cards grid
                                            // is showing, the tree is collapsed and a left click
                                            // on the first root node is simulated, with this
                                            // wrapper as sender, so that view reloads.
                                            Program.frmMainObj.tvwMain.CollapseAll();
                                            Program.frmMainObj.tvwMain_NodeMouseClick(this, new TreeNodeMouseClickEventArgs(Program.frmMainObj.tvwMain.Nodes[0], MouseButtons.Left, 1, 1, 1));

                                        }
                                        // Every open instance of the listed child form types is
                                        // closed; forms of other types stay open.
                                        foreach (var key in frmMain.ChildForms)
                                        {
                                            switch (key.Key)
                                            {
                                                case "frmAddFromList":
                                                case "frmAddUsersAndCard":
                                                case "frmBarCodeParameters":
                                                case "frmCardAutomation":
                                                case "frmCardDeletion":
                                                case "frmCardDesign":
                                                case "frmCardListUser":
                                                case "frmCPR25":
                                                case "frmMd08":
                                                case "frmPrintCardDesign":
                                                case "frmPropertiesForm":
                                                case "frmStaticFieldEditForm":
                                                case "frmUser":
                                                case "frmAntipassbackForgive":
                                                case "frmAutoOpen":
                                                case "frmSelectCamera":
                                                case "frmUserCounterPanels":
                                                case "frmUserFilter":
                                                case "frmUserLocation":
                                                case "frmUserPopup":
                                                    foreach (var frm in frmMain.ChildForms[key.Key])
                                                    {
                                                        frm.Close();
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }

                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the handling above is logged and not rethrown to the
                        // caller of Handler.
                        RILCommonDebug.ErrorLog(ex, true);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes car parking in the events form, calling itself again through Invoke when
        /// called off that form's thread.
        /// </summary>
        private static void CarParkingButton()
        {
            if (Program.frmMainObj.fEvents.InvokeRequired)
            {
                Program.frmMainObj.fEvents.Invoke(new VoidDelegate(CarParkingButton));
            }
            else
            {
                Program.frmMainObj.fEvents.RefreshCarParking();
            }
        }

        /// <summary>
        /// Pushes one changed entity to the car park count form when it is open, using only the
        /// first open instance. An AccAreaInfo always replaces the form's access area. A
        /// UserGroupCarParkingInfo is applied only when the form already holds one with the same
        /// iAccessAreaId. Null and other types are ignored.
        /// </summary>
        private static void CarParking(BaseEntityInfo baseEntityInfo)
        {
            try
            {
                if (frmMain.childForms.ContainsKey("frmCarParkCount"))
                {
                    var frm = (frmCarParkCount)frmMain.childForms["frmCarParkCount"][0];
                    if (frm.InvokeRequired)
                    {
                        // Re-enters CarParking on the form's thread and returns, so the updates
                        // below run only there.
                        frm.Invoke(new BaseEntityInfoDelegate(CarParking), baseEntityInfo);
                        return;
                    }
                    if (baseEntityInfo != null)
                    {
                        if (baseEntityInfo is AccAreaInfo)
                        {
                            frm.SetAccessArea((AccAreaInfo)baseEntityInfo);
                        }
                        else if (baseEntityInfo is UserGroupCarParkingInfo)
                        {
                            if (frm.GetUserGroupCarParking() != null)
                            {
                                if (frm.GetUserGroupCarParking().iAccessAreaId == ((UserGroupCarParkingInfo)baseEntityInfo).iAccessAreaId)
                                    frm.SetUserGroupCarParking((UserGroupCarParkingInfo)baseEntityInfo);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        /// <summary>
        /// Thread entry point; the argument is always the VallaFenServerInfo passed to Start.
        /// </summary>
        private static void AddServer(object server)
        {
            Program.frmMainObj.AddVallafenServer((VallaFenServerInfo)server);
        }

        /// <summary>
        /// Shows a message box on the main form's thread, re-invoking itself there when needed;
        /// failures are logged.
        /// </summary>
        protected static void ShowMessage(string tMsg)
        {
            try
            {
                if (Program.frmMainObj.InvokeRequired)
                {
                    Program.frmMainObj.Invoke(new StringDelegate(ShowMessage), tMsg);
                }
                else
                {
                    MessageBox.Show(tMsg);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }


    }
}
