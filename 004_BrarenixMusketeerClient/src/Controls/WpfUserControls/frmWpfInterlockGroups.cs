namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// The WPF grid window of a network's interlock groups (WpfInterlockGroupsGrid), with Insert,
    /// Edit and Delete.
    /// </summary>
    public class frmWpfInterlockGroups : frmWpfContainer
    {
        public frmWpfInterlockGroups(WpfInterlockGroupsGrid wpfGrid) : base(wpfGrid)
        {
            Name = "frmWpfInterlockGroups";
            _wpfGridElementHost.WpfContentGridContainer.GridContent = wpfGrid;
            _wpfGridElementHost.WpfContentGridContainer.SetPage();
        }

        public override void SetToolBarItems()
        {
            ClearToolBarItems(_wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip);
            base.SetToolBarItems();
            InsertEditItems();
            HandleToolbarButtons(_wpfGridElementHost.WpfContentGridContainer.GridContent as DataGridBase);
        }
    }
}
