/*
 * Code-behind for the conversion tables window. After the grid loads, it hands the grid's table
 * view to the ConversionTablesViewModel set as DataContext, which needs that view for printing.
 */
using System.Windows;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// Interaction logic for ConversionTablesView.xaml
    /// </summary>
    public partial class ConversionTablesView : Window
    {
        public ConversionTablesView()
        {
            InitializeComponent();
            ThemeManager.SetTheme(this, Theme.Office2010Silver); // make same look as DX grid
        }

        private void GrdData_Loaded(object sender, RoutedEventArgs e)
        {
            // Any other DataContext, or none, skips the hand-off, and printing stays disabled.
            var viewModel = this.DataContext as ConversionTablesViewModel;
            viewModel?.SetDataGrid(grdData.View as TableView);
        }
    }
}
