using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.CommonHelpers;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Fills combo boxes and grid combo columns with composite strings (text and index).
    /// </summary>
    public static partial class MainGuiHelper
    {
        /// <summary>
        /// Replaces the combo's items by the given ones, firstItem (when given) before them.
        /// </summary>
        public static void CompositeStringsToCombo(ComboBox combo, IEnumerable<CompositeString> items, CompositeString firstItem = null)
        {
            combo.BeginUpdate();
            try
            {
                combo.Items.Clear();
                if (firstItem != null)
                    combo.Items.Add(firstItem);
                if (items != null)
                    combo.Items.AddRange(items.Cast<object>().ToArray());
            }
            finally
            {
                combo.EndUpdate();
            }
        }

        /// <summary>
        /// Gives the grid column the items, firstItem (when given) before them; a cell's value is
        /// the item's index, its text the item's text.
        /// </summary>
        public static void CompositeStringsToComboBoxColumn(DataGridViewComboBoxColumn column, IEnumerable<CompositeString> items, CompositeString firstItem = null)
        {
            if (column == null)
                return;
            column.Items.Clear();
            column.DisplayMember = "StringValue";
            column.ValueMember = "Index";
            if (firstItem != null)
                column.Items.Add(firstItem);
            if (items != null)
                column.Items.AddRange(items.Cast<object>().ToArray());
        }
    }
}
