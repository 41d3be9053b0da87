using System;
using System.Collections.ObjectModel;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// The NetworkDataManager is a singleton class.
    /// It is used to to raise data changes event for relevant forms subscribers (frmNetworks, frmPanels).
    /// The `_objLockNetworks` lock enables data safety during grid updates and add / edit / delete changes execution.
    /// When form's grid is created,  `_gridExist` flag is raised and it enables execution of events.
    /// In this way, data updates and user changes are handled independently.
    /// For instance, switching between tabs in `MDIParents`, forces `_gridExist` with `false`.
    /// </summary>
    public class NetworkDataManager : BaseDataManager
    {
        #region Data members
        /// <summary>
        /// An instance of NetworkDataManager.
        /// </summary>
        private static NetworkDataManager _networkDataManager;
        /// <summary>
        /// One lock guards the subscriber list, the grid flag and collection assignment.
        /// </summary>
        private readonly object _objLockNetworks = new object();
        private ObservableCollection<BaseEntityInfo> _networksCollection;
        #endregion

        #region Events
        /// <summary>
        /// An instance of EventHandler.
        /// </summary>
        public event EventHandler<EntitiesEventArgs> _networksChanged;

        /// <summary>
        /// A wrapper for the `_networksChanged` EventHandler.
        /// </summary>
        public event EventHandler<EntitiesEventArgs> NetworksChanged
        {
            // Adding a handler that is already subscribed is ignored, so a form that subscribes
            // again still gets each change only once.
            add
            {
                lock (_objLockNetworks)
                {
                    if (_networksChanged == null ||
                        !_networksChanged.GetInvocationList().Contains(value))
                    {
                        _networksChanged += value;
                    }
                }
            }
            remove { _networksChanged -= value; }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Status flag. Shows that form's grid is existing.
        /// This flag runs, when grid is created and shows that all events are raised.
        /// </summary>
        public bool IsGridExist
        {
            get
            {
                bool tempVar;
                lock (_objLockNetworks)
                {
                    tempVar = _gridExist;
                }
                return tempVar;
            }
            set
            {
                lock (_objLockNetworks)
                {
                    _gridExist = value;
                }
            }
        }

        /// <summary>
        /// The collection of networks, which are displayed on the form grid.
        /// </summary>
        public ObservableCollection<BaseEntityInfo> NetworksCollection
        {
            get { return _networksCollection; }
            set
            {
                lock (_objLockNetworks)
                {
                    _networksCollection = value;
                }
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor, initializes a new instance of the NetworkDataManager.cs class.
        /// </summary>
        private NetworkDataManager()
        {
        }
        #endregion

        #region Interface

        /// <summary>
        /// Gets an instance of NetworkDataManager class.
        /// </summary>
        public static NetworkDataManager Instance
        {
            get
            {
                if (_networkDataManager == null)
                    _networkDataManager = new NetworkDataManager();
                return _networkDataManager;
            }
        }

        /// <summary>
        /// Notifies networks subscribers about collection changes.
        /// </summary>
        /// <param name="networks">The networks's collection.</param>
        public void HandleChangesInNetworks(BaseEntityInfo[] networks)
        {
            try
            {
                // A null or empty batch raises nothing.
                if (networks == null || networks.Length == 0) return;
                // The handler is copied to a local, so an unsubscribe between the null check and
                // the call cannot leave it null.
                var networksChanged = _networksChanged;
                if (networksChanged != null)
                {
                    // Changes that arrive while no grid exists are dropped, not queued. The form
                    // must reload its data when its grid is created again.
                    if (IsGridExist)
                        networksChanged(null, new EntitiesEventArgs(networks));
                }
            }
            catch (Exception ex)
            {
                // An exception from a subscriber is logged and never reaches the caller. Handlers
                // later in the invocation list are skipped for that batch.
                RILCommonDebug.ErrorLog(ex);
            }
        }
        #endregion
    }
}
