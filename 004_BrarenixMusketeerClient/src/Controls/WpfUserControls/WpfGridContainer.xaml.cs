using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Reporting.UI;
using Image = System.Windows.Controls.Image;
using UserControl = System.Windows.Controls.UserControl;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// Interaction logic for WpfGridContainer.xaml
    /// </summary>
    public partial class WpfGridContainer : UserControl,IDisposable
    {
        /// <summary>
        /// Private data.
        /// </summary>
        #region private data

        private DataGridBase _iDG;
        public XPathHelper xPathHelper;

        #endregion


        /// <summary>
        /// Public data.
        /// </summary>
        #region Public Properties

        /// <summary>
        /// Selected Grid Toolbar menu item.
        /// </summary>
        public RoutedCommand changedIndex { get; set; }

        /// <summary>
        /// Contains the Grid Toolbar Menu Handler.
        /// </summary>
        public Menu ToolBarMenuStrip
        {
            get { return ToolBarMenu; }
            set { ToolBarMenu = value; }
        }

        #endregion Public Properties

        /// <summary>
        /// Ctor ==> this constructor will initializes the grid component events.
        /// </summary>
        public WpfGridContainer()
        {
            InitializeComponent();
            InitPager();
            // PresentationSource exists only once the control is in a visual tree, so this runs on
            // Loaded. Software rendering applies to the whole hosting window.
            Loaded += (a, b) =>
            {
                var source = PresentationSource.FromVisual(this);
                HwndTarget target = source.CompositionTarget as HwndTarget;
                if (target != null)
                {
                    target.RenderMode = RenderMode.SoftwareOnly;
                }

            };
  
        }

        /// <summary>
        /// Assigns the pager's page index change handler.
        /// </summary>
        public virtual void InitPager()
        {
            // Called from the constructor, so an override runs before the derived class's
            // constructor body.
            try
            {
                gridPager.ExecuteChangeIndexAction = OnChangeIndexHandler;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        /// <summary>
        /// Applies the current pager's state.
        /// </summary>
        public void OnChangeIndexHandler()
        {
            try
            {
                SetPage();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        /// <summary>
        /// Sets current gridpane index.
        /// </summary>
        public void SetPage()
        {
            // PageIndex starts at 1. With PageSize 20 and 45 items, page 3 gives start 40, and end
            // 60 is clipped to 45, showing 5 items. A start past the end, or a page of 0, makes
            // GetRange throw. The exception is logged and the grid keeps its previous rows.
            try
            {

                //get page selected from combo box
                int pageIndex = gridPager.PageIndex;
                //get number of item per page from combo box
                int noItemsPerPage = gridPager.PageSize;
                //calculate start item index 
                int startIndex = (pageIndex - 1) * noItemsPerPage;
                //calculate end item index 
                int endIndex = startIndex + noItemsPerPage;
                // get slice from list
                if (_iDG != null && _iDG._baseEntityInfos != null && _iDG._baseEntityInfos.Length > 0)
                {
                    try
                    {
                        // Reset in finally, even when slicing fails.
                        frmMain.isEditing = true;


                        endIndex = (endIndex > _iDG._baseEntityInfos.Length) ? _iDG._baseEntityInfos.Length : endIndex;
                        var ItemCount = endIndex - startIndex;
                        ObservableCollection<BaseEntityInfo> listItem = new ObservableCollection<BaseEntityInfo>(_iDG._baseEntityInfos.ToList().GetRange(startIndex, ItemCount));
                        // The old collection is emptied before the new one replaces it, so
                        // anything still holding the old instance sees it empty.
                        _iDG.EntityCollection.Clear();
                        // Each entity of the page is wrapped in its own BaseEntityInfoEx.
                        _iDG.EntityCollection= new ObservableCollection<BaseEntityInfoEx>(listItem.Select(info => new BaseEntityInfoEx(info)));
                      
                    }
                    catch (Exception ex)
                    {
                        RILCommonDebug.ErrorLog(ex);
                    }
                    finally
                    {
                        frmMain.isEditing = false;
                    }
                }

            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }


        /// <summary>
        /// Copies a GDI+ bitmap into a frozen WPF image through an in-memory PNG. Returns null on
        /// any failure, including a null bitmap, so callers must handle null.
        /// </summary>
        public static BitmapImage ToWpfBitmap(System.Drawing.Bitmap bitmap)
        {
            var memory = new MemoryStream();
            try
            {
                bitmap.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
                memory.Position = 0;

                var bitmapimage = new BitmapImage();
                bitmapimage.BeginInit();
                // OnLoad reads the whole stream during EndInit, which is what allows the stream to
                // be disposed in finally.
                bitmapimage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapimage.StreamSource = memory;
                bitmapimage.EndInit();
                // Freezing makes the image usable from threads other than the one that created it.
                bitmapimage.Freeze();

                return bitmapimage;
            }
            catch
            {
                return null;
            }
            finally
            {
                memory.Dispose();
            }
        }
        /// <summary>
        /// A handler for the `Add` command click event.
        /// </summary>
        /// <param name="sender">An object that initiates the event.</param>
        /// <param name="e">Custom arguments of the event.</param>
        public void GridAdd_Click(object sender, RoutedEventArgs e)
        {
            // With no grid assigned the call throws and is only logged. The toolbar is refreshed
            // after the action so button states match the grid's new contents.
            try
            {
                frmMain.isEditing = true;
                _iDG.Add();
                _iDG._frmWpfContainer.HandleToolbarButtons(_iDG);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            finally
            {
                frmMain.isEditing = false;
            }
        }

        /// <summary>
        /// A handler for the `Delete` command click event.
        /// </summary>
        /// <param name="sender">An object that initiates the event.</param>
        /// <param name="e">Custom arguments of the event.</param>
        public void GridDelete_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as Add: the flag is reset in finally and the toolbar is refreshed after
            // the delete.
            try
            {
                frmMain.isEditing = true;
                _iDG.Delete();
                _iDG._frmWpfContainer.HandleToolbarButtons(_iDG);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            finally
            {
                frmMain.isEditing = false;
            }
        }

        /// <summary>
        /// A handler for the `Edit` command click event.
        /// </summary>
        /// <param name="sender">An object that initiates the event.</param>
        /// <param name="e">Custom arguments of the event.</param>
        public void GridEdit_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as Add: the flag is reset in finally and the toolbar is refreshed after
            // the edit.
            try
            {
                frmMain.isEditing = true;
                _iDG.Edit();
                _iDG._frmWpfContainer.HandleToolbarButtons(_iDG);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            finally
            {
                frmMain.isEditing = false;
            }
        }
        /// <summary>
        /// Null is ignored. A new value replaces the previous grid in the dock panel. A value that
        /// is not a DataGridBase is shown, but paging, toolbar actions and selection count then
        /// find no grid.
        /// </summary>
        public UIElement GridContent
        {
            get
            {
                return _iDG;
            }
            set
            {
                if (value != null)
                {
                    dpContent.Children.Remove(_iDG);
                    DockPanel.SetDock(value, Dock.Bottom);
                    dpContent.Children.Add(value);
                    _iDG = value as DataGridBase;
                }
            }
        }

        /// <summary>
        /// Counts zero when no grid is assigned. Assigned values are ignored.
        /// </summary>
        public int GridSelectedItems
        {
            get
            {
                if (_iDG != null && _iDG._dg != null)
                    return _iDG._dg.SelectedItems.Count;
                return 0;
            }
            set
            {
               
            }
        }

        /// <summary>
        /// The pager is bound only when the control loads, so grid content assigned after that is
        /// not picked up.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            gridPager.DataContext = _iDG;
        }

        public void Dispose()
        {
            // Clearing the menu runs on the UI thread, so Dispose can be called from another
            // thread. The call blocks until the items are cleared.
            Dispatcher.Invoke(new Action(() => 
            {
                ToolBarMenuStrip.Items.Clear();
            }
            
            ));
        }
    }
}
