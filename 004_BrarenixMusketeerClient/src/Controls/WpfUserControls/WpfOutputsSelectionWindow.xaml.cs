/*
 * A list-box window that lets the user choose one output from the given entities, using the modal
 * dialog base for its OK/Cancel behaviour. It shows the collection, preselects an optional entity
 * and, once loaded, scrolls to the preselected item and focuses it.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// Interaction logic for WpfOutputsSelectionWindow.xaml
    /// </summary>
    public partial class WpfOutputsSelectionWindow : WpfModalInputDialog
    {
        /// <summary>
        /// base() applies centering and the DataContext; a null collection makes ToList throw
        /// ArgumentNullException.
        /// </summary>
        public WpfOutputsSelectionWindow(BaseEntityInfo[] collection,BaseEntityInfo selectedEntity = null):base()
        {
            InitializeComponent();
            EntityCollection = new ObservableCollection<BaseEntityInfo>(collection.ToList());
            lbCollection.ItemsSource = EntityCollection;
            SelectedEntity = selectedEntity;
            lbCollection.SelectedItem = SelectedEntity;
        }
       
      
        void lbCollection_Loaded(object sender, RoutedEventArgs e)
        {
            // The item's container may not exist yet under virtualization, so it is scrolled into
            // view and looked up again before focusing.
            var lbi  = (ListBoxItem) lbCollection.ItemContainerGenerator.ContainerFromItem(lbCollection.SelectedItem);
            if (lbi == null)
            {
                lbCollection.ScrollIntoView(lbCollection.SelectedItem);
                lbi = (ListBoxItem)lbCollection.ItemContainerGenerator.ContainerFromItem(lbCollection.SelectedItem);
            }
            if(lbi != null)
            {
                lbi.Focus();
            }
            
        }
    }
}
