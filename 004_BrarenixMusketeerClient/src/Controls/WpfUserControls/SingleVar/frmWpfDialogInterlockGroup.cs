using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Brarenix.Musketeer.Client.Controls.WpfUserControls.Base;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls.SingleVar
{
    /// <summary>
    /// The interlock group dialog of a network: the group's description and which of the
    /// network's doors it locks together. Save hands a new group (with the free ID) to the grid's
    /// InsertEntity, an edited one (the selected row's) to its EditEntity.
    /// </summary>
    public class frmWpfDialogInterlockGroup : WpfDialogView
    {
        private readonly bool _isEdit;
        private readonly DataGridBase _grid;
        private readonly InterlockGroupInfo _group;
        private readonly TextBox _txtDesc = new TextBox { MinWidth = 220 };
        private readonly StackPanel _doors = new StackPanel();

        public frmWpfDialogInterlockGroup(bool isEdit, int freeId, int networkId, DataGridBase grid)
        {
            _isEdit = isEdit;
            _grid = grid;
            // Editing works on the grid's selected row; a new group gets the free ID and starts
            // with no doors.
            _group = isEdit
                ? (InterlockGroupInfo)(BaseEntityInfo)(grid._dg.SelectedItem as BaseEntityInfoEx)
                : new InterlockGroupInfo { ID = freeId, NetworkID = networkId, InterlockGroupDoors = new InterlockGroupDoorInfo[0] };
            _txtDesc.Text = _group.tDesc;
            // A group whose door list is null shows every door unchecked.
            var chosen = (_group.InterlockGroupDoors ?? new InterlockGroupDoorInfo[0]).Select(d => d.DoorID).ToList();
            foreach (DoorInfo door in frmServerRequest.Doors_GetDoorsByNetwork(networkId) ?? new DoorInfo[0])
                _doors.Children.Add(new CheckBox { Content = door.tDesc, Tag = door, IsChecked = chosen.Contains(door.ID) });
            var panel = new StackPanel();
            panel.Children.Add(new Label { Content = Strings.strDescription });
            panel.Children.Add(_txtDesc);
            panel.Children.Add(new Label { Content = Strings.strDoors });
            panel.Children.Add(new ScrollViewer { Content = _doors, MaxHeight = 300 });
            Content = panel;
        }

        public override bool Save()
        {
            // A blank or whitespace-only description makes Save return false and leaves the group
            // unchanged.
            if (string.IsNullOrWhiteSpace(_txtDesc.Text))
            {
                MessageBox.Show(Strings.strDescription + " " + ErrorMessagesStrings.strCantbeEmpty);
                return false;
            }
            _group.tDesc = _txtDesc.Text;
            // The door list is rebuilt from the checked boxes, replacing the old one; each entry
            // carries this group's ID.
            _group.InterlockGroupDoors = _doors.Children.OfType<CheckBox>().Where(c => c.IsChecked == true)
                .Select(c => new InterlockGroupDoorInfo { InterlockGroupID = _group.ID, DoorID = ((DoorInfo)c.Tag).ID })
                .ToArray();
            if (_isEdit)
            {
                // EditEntity works on SelectedEntity, so it is set to this group first.
                _grid.SelectedEntity = _group;
                _grid.EditEntity();
            }
            else
            {
                // InsertEntity takes the new row from _newEntity.
                _grid._newEntity = _group;
                _grid.InsertEntity();
            }
            return true;
        }
    }
}
