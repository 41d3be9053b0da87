using System;
using System.Collections.ObjectModel;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// The PanelDataManager is a singleton class.
    /// It is used to to raise data changes event for relevant forms subscribers (frmNetworks, frmPanels).
    /// The `_objLockPanels` lock enables data safety during grid updates and add / edit / delete changes execution.
    /// When form's grid is created,  `_gridExist` flag is raised and it enables execution of events.
    /// In this way, data updates and user changes are handled independently.
    /// For instance, switching between tabs in `MDIParents`, forces `_gridExist` with `false`.
    /// </summary>
    public class PanelDataManager : BaseDataManager
    {
        #region Data members
        /// <summary>
        /// An instance of PanelDataManager.
        /// </summary>
        private static PanelDataManager _panelDataManager;
        /// <summary>
        /// Guards subscriptions, the grid flag and collection assignment.
        /// </summary>
        private readonly object _objLockPanels = new object();
        private ObservableCollection<BaseEntityInfo> _networksCollection;
        private bool _isGridExist = false;
        #endregion

        #region Events
        /// <summary>
        /// An instance of EventHandler.
        /// </summary>
        private event EventHandler<EntitiesEventArgs> _panelsChanged;
        /// <summary>
        /// A wrapper for the `_panelsChanged` EventHandler.
        /// </summary>
        public event EventHandler<EntitiesEventArgs> PanelsChanged
        {
            // A handler that is already subscribed is not added again, so repeated subscription by
            // a form does not cause duplicate notifications.
            add
            {
                lock (_objLockPanels)
                {
                    if (_panelsChanged == null ||
                        !_panelsChanged.GetInvocationList().Contains(value))
                    {
                        _panelsChanged += value;
                    }
                }
            }
            remove { _panelsChanged -= value; }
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
                lock (_objLockPanels)
                {
                    tempVar = _isGridExist;
                }
                return tempVar;
            }
            set
            {
                lock (_objLockPanels)
                {
                    _isGridExist = value;
                }
            }
        }

        /// <summary>
        /// The collection of panels, which are displayed on the form grid.
        /// </summary>
        public ObservableCollection<BaseEntityInfo> NetworksCollection
        {
            get { return _networksCollection; }
            set
            {
                lock (_objLockPanels)
                {
                    _networksCollection = value;
                }
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor, initializes a new instance of the PanelDataManager.cs class.
        /// </summary>
        private PanelDataManager()
        {
        }
        #endregion

        #region Interface

        /// <summary>
        /// Gets an instance of PanelDataManager class.
        /// </summary>
        public static PanelDataManager Instance
        {
            get
            {
                if (_panelDataManager == null)
                    _panelDataManager = new PanelDataManager();
                return _panelDataManager;
            }
        }
        /// <summary>
        /// Notifies panels subscribers about collection changes.
        /// </summary>
        /// <param name="panels">The panels's collection.</param>
        public void HandleChangesInPanels(BaseEntityInfo[] panels)
        {
            try
            {
                // Nothing is raised for a null or empty array.
                if (panels == null || panels.Length == 0) return;
                // Reading the delegate once keeps a concurrent unsubscribe from turning it null
                // between the check and the call.
                var panelsChanged = _panelsChanged;
                if (panelsChanged != null)
                {
                    // While no grid exists, panel changes are discarded, not kept for later. A new
                    // grid has to load its own data.
                    if (IsGridExist)
                        panelsChanged(null, new EntitiesEventArgs(panels));
                }
            }
            catch (Exception ex)
            {
                // Subscriber exceptions are logged and swallowed. Handlers after the failing one
                // do not run for this batch.
                RILCommonDebug.ErrorLog(ex);
            }
        }
        #endregion
    }
}
