/*
 * Lets grid cells hold DateTime values that are edited in place with a picker. The column supplies
 * the cell template and the picker format, and the cell sets up the grid's editing control from
 * that format and its own value. The editing control then reports changes back so the grid commits
 * them.
 */
using System;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client.RILControlsEx
{
    /// <summary>
    /// A grid column whose cells hold a time and are edited with a DateTimePicker. With Format
    /// Custom the picker shows the column's cell style format (e.g. HH:mm).
    /// </summary>
    public class DateTimePickerColumn : DataGridViewColumn
    {
        public DateTimePickerColumn() : base(new DateTimePickerCell())
        {
        }

        public DateTimePickerFormat Format { get; set; } = DateTimePickerFormat.Short;

        /// <summary>
        /// The base clone makes a new column of this type but copies only the base properties, so
        /// Format is copied here; otherwise copies would revert to Short.
        /// </summary>
        public override object Clone()
        {
            DateTimePickerColumn column = (DateTimePickerColumn)base.Clone();
            column.Format = Format;
            return column;
        }
    }

    public class DateTimePickerCell : DataGridViewTextBoxCell
    {
        public override Type EditType => typeof(DateTimePickerEditingControl);

        public override Type ValueType => typeof(DateTime);

        public override object DefaultNewRowValue => DateTime.Now;

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Under Mono the text box cell's would put its own text box in the grid's editing control.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The grid builds its editing control from EditType, so the control is this picker
            // type.
            DateTimePickerEditingControl picker = (DateTimePickerEditingControl)DataGridView.EditingControl;
            DateTimePickerColumn column = OwningColumn as DateTimePickerColumn;
            picker.Format = column != null ? column.Format : DateTimePickerFormat.Short;
            if (picker.Format == DateTimePickerFormat.Custom)
            {
                // For Custom, the picker takes its format from the cell style (e.g. HH:mm), and
                // up-down arrows replace the drop-down calendar.
                picker.CustomFormat = dataGridViewCellStyle.Format;
                picker.ShowUpDown = true;
            }
            object value = Value;
            // A null or non-date value shows the current time instead.
            picker.Value = value is DateTime ? (DateTime)value : DateTime.Now;
        }
    }

    internal class DateTimePickerEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue
        {
            // With no custom format, the empty format string gives the culture's general pattern;
            // with HH:mm, a value at 14:05 gives "14:05". A value that is not a string, or that
            // does not parse, leaves the picker unchanged.
            get { return Value.ToString(CustomFormat ?? string.Empty); }
            set { DateTime dt; if (value is string && DateTime.TryParse((string)value, out dt)) Value = dt; }
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public Cursor EditingPanelCursor => base.Cursor;

        public bool RepositionEditingControlOnValueChange => false;

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Arrow, Home, End and page keys stay with the picker so it can move between and
            // change its fields; other keys go to the grid only when the grid wants them.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left: case Keys.Up: case Keys.Down: case Keys.Right:
                case Keys.Home: case Keys.End: case Keys.PageDown: case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            EditingControlValueChanged = true;
            // Marks the current cell dirty so the grid commits the new value; the notice is
            // skipped while no grid is set.
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
