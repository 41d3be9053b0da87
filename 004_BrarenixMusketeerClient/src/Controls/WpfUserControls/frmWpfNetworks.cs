using System.Windows.Controls;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// The networks' WPF grid window (frmMain.frmWpf while the networks node is shown): the
    /// networks grid (WpfNetworkGrid) with Insert, Edit, Delete, the reader types and the modem
    /// status; the network status wrapper updates the networks it shows through NetworkDataManager.
    /// </summary>
    public class frmWpfNetworks : frmWpfContainer
    {
        // Held as objects, as frmWpfContainer's items, so the window's type loads without WPF.
        private object miReaderType;
        private object miModemStatus;

        private MenuItem _miReaderType
        {
            get { return (MenuItem)(miReaderType ?? (miReaderType = new MenuItem { Name = "miReaderType", Header = StringsNG.strReaderTypes })); }
        }

        private MenuItem _miModemStatus
        {
            get { return (MenuItem)(miModemStatus ?? (miModemStatus = new MenuItem { Name = "miModemStatus", Header = Strings.strModemStatus })); }
        }

        public frmWpfNetworks(WpfNetworkGrid wpfGrid) : base(wpfGrid)
        {
            Name = "frmWpfNetworks";
            _wpfGridElementHost.WpfContentGridContainer.GridContent = wpfGrid;
            _wpfGridElementHost.WpfContentGridContainer.SetPage();
        }

        private WpfNetworkGrid Grid
        {
            get { return (WpfNetworkGrid)_wpfGridElementHost.WpfContentGridContainer.GridContent; }
        }

        public override void UnRegisterEvents()
        {
            base.UnRegisterEvents();
            _miReaderType.Click -= Grid.ReaderType_Click;
            _miModemStatus.Click -= Grid.ModemStatus_Click;
        }

        public override void SetToolBarItems()
        {
            ClearToolBarItems(_wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip);
            base.SetToolBarItems();
            InsertEditItems();
            _miReaderType.Click += Grid.ReaderType_Click;
            _miModemStatus.Click += Grid.ModemStatus_Click;
            _wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip.Items.Add(_miReaderType);
            _wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip.Items.Add(_miModemStatus);
            HandleToolbarButtons(Grid);
        }
    }
}
