/*
 * Shows and maintains the interlock groups of one network in a WPF grid built on DataGridBase. Add
 * and Edit open a group dialog inside a dialog frame and pass this grid to both. InsertEntity and
 * EditEntity send an entity to the server while holding Program.objNetworksLock, reload the
 * network's groups, call SendMessage and resync the grid. Delete asks the user first, removes the
 * selected groups one by one, then reloads and refreshes pages. Errors are logged through
 * RILCommonDebug and not rethrown.
 */
#region U s i n g D i r e c t i v e s
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Client.Controls.WpfUserControls;
using Brarenix.Musketeer.Client.Controls.WpfUserControls.Base;
using Brarenix.Musketeer.Client.Controls.WpfUserControls.SingleVar;
#endregion U s i n g D i r e c t i v e s

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Interaction logic for WpfInterlockGroupsGrid.xaml
    /// </summary>
    public partial class WpfInterlockGroupsGrid : DataGridBase
    {
        #region V a r i a b l e s
        /// <summary>
        /// The Current network
        /// </summary>
        public BaseNetworkInfo CurrentNetwork;
        #endregion V a r i a b l e s

        #region C O N S T R U C T O R
        /// <summary>
        /// Initializes a new instance of the <see cref="WpfInterlockGroupsGrid"/> class.
        /// </summary>
        public WpfInterlockGroupsGrid()
        {
            // This constructor leaves CurrentNetwork null, so Add, Edit, InsertEntity, EditEntity
            // and the reload in Delete throw NullReferenceException, which their catch blocks log,
            // until CurrentNetwork is assigned.
            InitializeComponent();
        } // WpfInterlockGroupsGrid

        /// <summary>
        /// Initializes a new instance of the <see cref="WpfInterlockGroupsGrid"/> class.
        /// </summary>
        /// <param name="interlockGroupsInfo">The interlock groups info.</param>
        /// <param name="network">The network.</param>
        /// <param name="nodeIndex">Index of the node.</param>
        public WpfInterlockGroupsGrid(BaseEntityInfo[] interlockGroupsInfo, BaseNetworkInfo network, int nodeIndex)
        {
            InitializeComponent();
            // These three assignments give the base class and the server calls the data they use:
            // the initial group array, the network whose ID filters every reload, and the node
            // index.
            _baseEntityInfos = interlockGroupsInfo;
            CurrentNetwork = network;
            _nodeIndex = nodeIndex;
            HeaderText = Shared.SharedResources.Resources.Strings.strInterlockGroup;
        } // WpfInterlockGroupsGrid
        #endregion C O N S T R U C T O R

        #region P U B L I C   P R O P E R T I E S
        /// <summary>
        /// The ID of the next interlock group (if the user decides to press "Add").
        /// </summary>
        public override int FreeId
        {
            get
            {
                // Every read of FreeId is a server round trip, and it also overwrites _freeID, so
                // Add and Edit each fetch a fresh ID when they build the dialog.
                _freeID = frmServerRequest.InterlockGroup_GetFreeID();
                return _freeID;
            } // get
        } // FreeID
        #endregion P U B L I C   P R O P E R T I E S

        #region P U B L I C   M E T H O D S
        /// <summary>
        /// Adds new interlock group
        /// </summary>
        public override void Add()
        {
            try
            {
                // Passes false as the first argument where Edit passes true; the rest of the
                // arguments are the same in both.
                frmWpfDialogInterlockGroup frmInterlockGroup = new frmWpfDialogInterlockGroup(false, FreeId, CurrentNetwork.ID, this);
                frmWpfDialogFrame frmAddEditInterlockGroup = new frmWpfDialogFrame(frmInterlockGroup, this);
                frmAddEditInterlockGroup.ShowDialog();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        } // Add

        /// <summary>
        /// Inserts new interlock group to the system
        /// </summary>
        public override void InsertEntity()
        {
            // The wait cursor is cleared in the finally block, so it is reset even when the server
            // call throws.
            Cursor = Cursors.Wait;
            try
            {
                // Holding the shared lock keeps the insert and the reload together against other
                // code that locks the same object.
                lock (Program.objNetworksLock)
                {
                    // The entity returned by the server replaces _newEntity, and its ID is the one
                    // searched for below.
                    _newEntity = frmServerRequest.InterlockGroup_InsertInterlock((InterlockGroupInfo)_newEntity);
                    var gorups = frmServerRequest.InterlockGroup_GetInterlockGroupsByNetwork(CurrentNetwork.ID);
                    SendMessage("insert");

                    _baseEntityInfos = gorups;
                    // Looks up the new group in the reloaded array to select it; for example, if
                    // it is the third element, selectedItem becomes 2, and if it is missing,
                    // selectedItem stays -1.
                    var iGroup = _baseEntityInfos.Where(t => t.ID == _newEntity.ID).FirstOrDefault();
                    var selectedItem = -1;
                    if (iGroup != null)
                        selectedItem = Array.IndexOf(_baseEntityInfos, iGroup);
                    // Passes true here, while EditEntity and Delete pass false.
                    SyncAndArrangeCollection(gorups, "Interlock Groups", true, selectedItem);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
            finally
            {
                Cursor = null;
            }
        } // InsertEntity

        /// <summary>
        /// Edits the current entity.
        /// </summary>
        /// <param name="isCellEdit"><c>true</c> if edit was initiated from the grid-cell, <c>false</c> otherwise.</param>
        public override void EditEntity(bool isCellEdit = false)
        {
            Cursor = Cursors.Wait;
            try
            {
                lock (Program.objNetworksLock)
                {
                    // SelectedEntity is replaced by the object the server returns for the update.
                    SelectedEntity = frmServerRequest.InterlockGroup_UpdateInterlock((InterlockGroupInfo)SelectedEntity);
                    var gorups = frmServerRequest.InterlockGroup_GetInterlockGroupsByNetwork(CurrentNetwork.ID);
                    
                    SendMessage("edit");
                    _baseEntityInfos = gorups;
                    // Reuses the grid's current SelectedIndex, so the same row position stays
                    // selected after the reload.
                    SyncAndArrangeCollection(gorups, "Interlock Groups", false, dgInterlockkGroups.SelectedIndex);
                }

            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
            finally
            {
                Cursor = null;
            }
        } // EditEntity

        /// <summary>
        /// Deletes the selected interlock groups.
        /// </summary>
        /// <returns>The result of refreshing the pages after the delete; <c>false</c> if nothing was deleted or an error occurred.</returns>
        public override bool Delete()
        {
            try
            {
                if (AskIfDelete())
                {
                    bool deletedInterlockGroups = false;
                    // Walks the selection from the last item to the first, so removing a row does
                    // not shift the items not yet visited.
                    for (int i = _dg.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        try
                        {
                            // If the row is not a BaseEntityInfoEx, the as cast yields null, which
                            // is then passed to DeleteValidation.
                            var interlockGroup = (BaseEntityInfo)(_dg.SelectedItems[i] as BaseEntityInfoEx);
                            bool ok = DeleteValidation(interlockGroup);

                            // A group that fails validation is skipped and the loop goes on to the
                            // rest of the selection.
                            if (!ok) continue;
                            frmServerRequest.InterlockGroup_DeleteInterlockGroup((InterlockGroupInfo)interlockGroup);
                            DeleteEntity(interlockGroup);

                            if (!deletedInterlockGroups) deletedInterlockGroups = true;
                        }
                        catch (Exception ex)
                        {
                            // The per-row catch logs one failed delete and still lets the
                            // remaining rows be processed.
                            RILCommonDebug.ErrorLog(ex, true);
                        }
                    }

                    // The reload runs even when nothing was deleted, and it passes -1 as the
                    // selection index.
                    var gorups = frmServerRequest.InterlockGroup_GetInterlockGroupsByNetwork(CurrentNetwork.ID);
                    SyncAndArrangeCollection(gorups, "Interlock Groups", false, -1);
                    // The flag is true only if at least one server delete and local removal
                    // finished without throwing.
                    return RefreshPagesAfterDelete(deletedInterlockGroups);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
            // Reached when the user declines the prompt or the outer block throws.
            return false;
        } // Delete

        /// <summary>
        /// Edit
        /// </summary>
        public override void Edit()
        {
            try
            {
                // Also reads FreeId, which costs one server request, even though this path edits
                // an existing group.
                frmWpfDialogInterlockGroup frmInterlockGroup = new frmWpfDialogInterlockGroup(true, FreeId, CurrentNetwork.ID, this);
                frmWpfDialogFrame frmAddEditInterlockGroup = new frmWpfDialogFrame(frmInterlockGroup, this);
                frmAddEditInterlockGroup.ShowDialog();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        } // Edit
        #endregion P U B L I C   M E T H O D S
    } // WpfInterlockGroupsGrid
} // namespace
