/*
 * Window for conversion table properties, themed Office2010Silver. Once its grid loads, it hands
 * the grid's table view to the ConversionTablesViewModel in its DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using DevExpress.Xpf.Grid;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
	/// <summary>
	/// Interaction logic for ConversionTablePropertiesView.xaml
	/// </summary>
	public partial class ConversionTablePropertiesView : Window
	{
		public ConversionTablePropertiesView()
		{
			InitializeComponent();
			ThemeManager.SetTheme(this, Theme.Office2010Silver);
		}

		private void GrdData_Loaded(object sender, RoutedEventArgs e)
		{
			ConversionTablesViewModel conversionTablesViewModel_lcl = DataContext as ConversionTablesViewModel;
			// Does nothing if the DataContext is some other type. If grdData.View is not a
			// TableView, null is passed.
			if (conversionTablesViewModel_lcl == null)
				return;

			conversionTablesViewModel_lcl.SetDataGrid(grdData.View as TableView);
		}
	}
}
