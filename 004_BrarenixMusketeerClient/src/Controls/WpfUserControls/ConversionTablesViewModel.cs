/*
 * Lists conversion tables fetched from the server and runs the add, edit, delete and print
 * commands on them. Add and Edit open a ConversionTablePropertiesView with its own view model as a
 * modal dialog, and only if the dialog reports OK do they send the edited LPConversionTableInfo to
 * the server. Edit and Delete then reload the whole list, while Add appends the table the server
 * returns. Printing relies on the grid view handed over through SetDataGrid, and OnLoaded must run
 * before Delete can show its in-use message.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Brarenix.Reporting.UI;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using Brarenix.Musketeer.Client.Controls.WpfUserControls;
using DevExpress.Xpf.Grid;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using DevExpress.Xpf.Printing;
using Messages = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    [POCOViewModel]
    public class ConversionTablesViewModel
    {
        #region Services

        /// <summary>
        /// Static, so all instances share it, set from the last OnLoaded.
        /// </summary>
        private static IDispatcherService DispatcherService { get; set; }

        private static IMessageBoxService MessageBoxService { get; set; } 

        #endregion

        #region Properties

        public TableView DataTableView { get; private set; }

        public virtual ObservableCollection<LPConversionTableInfo> Tables { get; set; } = new ObservableCollection<LPConversionTableInfo>();

        public virtual LPConversionTableInfo SelectedConversionTable { get; set; }

        public virtual bool IsBusy { get; set; }

        #endregion

        #region Local Methods

        /// <summary>
        /// Loads synchronously from the server during construction, so the list is filled before
        /// the window binds to it.
        /// </summary>
        public ConversionTablesViewModel()
        {
            LoadConversionTables();
        }

        private void LoadConversionTables()
        {
            try
            {
                // Clearing first makes each call a full replace; if the request throws, the error
                // is logged and the list stays empty or partly filled.
                Tables.Clear();
                LPConversionTableInfo[] tables = frmServerRequest.LPConversionTables_GetConversionTables();

                foreach (LPConversionTableInfo table in tables)
                {
                    this.Tables.Add(table);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        #endregion

        #region Public Methods

        public void SetDataGrid(TableView dataTableView)
        {
            this.DataTableView = dataTableView;
        }

        #endregion

        #region Factory

        public static ConversionTablesViewModel Create()
        {
            return ViewModelSource.Create(() => new ConversionTablesViewModel());
        }

        #endregion

        #region LifeCycle

        private void InitPOCOServices()
        {
            DispatcherService = this.GetService<IDispatcherService>();
            MessageBoxService = this.GetService<IMessageBoxService>();
        }

        public void OnLoaded()
        {
            InitPOCOServices();
        }
        #endregion

        #region Commands

        #region OpenDoor

        public void OpenDoor()
        {
            ManualOpenDoors.OpenDoors();
        }

        public bool CanOpenDoor()
        {
            return true;
        }



        #endregion

        #region PrintData

        public void PrintData()
        {
            // Needs SetDataGrid to have been called, which CanPrintData checks.
            PrintableControlLink printLink = new PrintableControlLink(this.DataTableView);
            PrintHelper.ShowRibbonPrintPreview(null, printLink, "Conversion Tables");
        }

        public bool CanPrintData()
        {
            return this.DataTableView != null;
        }

        #endregion



        public void Add()
        {
            // Open editor dialog
            ConversionTablePropertiesView view = new ConversionTablePropertiesView();

            // New conversion
            LPConversionTableInfo newTable = new LPConversionTableInfo { NumberOfBits = 1,IsEditable = true};
            // The new table starts with ID 0, which tells the dialog to show no rows, and with one
            // bit, the lowest value its range allows.
            ConversionTablePropertiesViewModel viewModel = ConversionTablePropertiesViewModel.Create(newTable);
           
            view.DataContext = viewModel; 
            // ShowDialog blocks until the dialog's Save or Cancel closes it.
            view.ShowDialog();

            if (viewModel.DialogResult != DialogResult.OK)
                return;

            // Save new Tables and refresh
            LPConversionTableInfo addedTable = frmServerRequest.LPConversionTables_InsertLPConversionTable(viewModel.ConversionTableProperties);
            // A null reply leaves the list unchanged.
            if (addedTable != null)
            {
                Tables.Add(addedTable);
            }
        }

        public void Edit()
        {
            // Open editor dialog
            ConversionTablePropertiesView view = new ConversionTablePropertiesView();
            // The selected object itself is passed in, so a successful Save changes it in place
            // before the server update.
            ConversionTablePropertiesViewModel viewModel = ConversionTablePropertiesViewModel.Create(SelectedConversionTable);

            view.DataContext = viewModel;
            view.ShowDialog();

            if (viewModel.DialogResult != DialogResult.OK) 
                return;

            // Save new Tables and refresh
            frmServerRequest.LPConversionTables_UpdateLPConversionTable(viewModel.ConversionTableProperties);
            // Reloading replaces the locally edited object with the list as the server returns it.
            LoadConversionTables();
        }

        public bool CanEdit()
        {
            return this.SelectedConversionTable != null;
        }

        public void Delete()
        {
            // A table still used by credentials (count above 0) is not deleted; the user gets a
            // message naming it instead.
            int inUse = frmServerRequest.LPConversionTables_GetLPCredentialsCountByConversionTableID(SelectedConversionTable.ID);
            if (inUse > 0)
            {
                string msg = string.Format(Messages.strDeleteConversiontableMessage, SelectedConversionTable.tDesc);
                MessageBoxService.ShowMessage(msg, Messages.strDeleteConversiontable);
                return;
            }

            frmServerRequest.LPConversionTables_DeleteLPConversionTableByID(SelectedConversionTable.ID);
            LoadConversionTables();
        }

        public bool CanDelete()
        {
            // For example, a table with ID 1, or any non-editable table, cannot be deleted; with
            // nothing selected the comparison is false.
            return SelectedConversionTable?.ID > 1 && SelectedConversionTable.IsEditable;// not default
        }

        #endregion
    }
}
