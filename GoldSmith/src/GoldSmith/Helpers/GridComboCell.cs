using System.Collections;
using System.ComponentModel;

namespace GoldSmith.Helpers
{
    /// <summary>
    /// A grid combo cell that shows the DisplayMember of the list item whose ValueMember is the cell's value,
    /// and takes back the ValueMember of the item picked, as .NET's cell does; Mono's cell shows and parses the
    /// raw value, and leaves the list of cells made before the column's DataSource was set to the column.
    /// </summary>
    public class GridComboCell : DataGridViewComboBoxCell
    {
        /// <summary>The cell holding the list: this one, or its column's template when it has none of its own.</summary>
        private DataGridViewComboBoxCell List =>
            DataSource == null && OwningColumn is DataGridViewComboBoxColumn column && column.CellTemplate is DataGridViewComboBoxCell template ? template : this;

        /// <summary>
        /// An empty member stands for the item itself. A member name the item has no property for
        /// gives null.
        /// </summary>
        private static object? Member(object item, string member) =>
            string.IsNullOrEmpty(member) ? item : TypeDescriptor.GetProperties(item)[member]?.GetValue(item);

        /// <summary>
        /// Values are compared as text, so a stored int 5 matches a list value "5", and the first
        /// match wins. A null value never matches. Items is used when DataSource is not enumerable.
        /// </summary>
        private static object? Find(DataGridViewComboBoxCell list, string member, object? value) =>
            value == null ? null : ((list.DataSource as IEnumerable) ?? list.Items).Cast<object>()
                .FirstOrDefault(item => Equals(Convert.ToString(Member(item, member)), Convert.ToString(value)));

        /// <summary>
        /// Turns the old cells of every combo column of the form's grids into GridComboCells, and has each grid
        /// take the keys when it is clicked, as .NET's grid does.
        /// </summary>
        public static void Apply(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                // Recursing first means grids inside panels and tab pages are reached too.
                Apply(control);
                if (!(control is DataGridView grid))
                    continue;
                grid.MouseDown += (s, e) => grid.Focus(); // Mono leaves the keys with the button clicked before
                // Columns whose template is already a GridComboCell are skipped, so calling this
                // again converts nothing twice.
                foreach (var column in grid.Columns.OfType<DataGridViewComboBoxColumn>().Where(c => !(c.CellTemplate is GridComboCell)))
                {
                    // The template is replaced before the rows, so rows added later are made from
                    // it.
                    column.CellTemplate = From((DataGridViewComboBoxCell)column.CellTemplate);
                    foreach (DataGridViewRow row in grid.Rows)
                        if (row.Cells[column.Index] is DataGridViewComboBoxCell old && !(old is GridComboCell))
                        {
                            // Only existing rows keep their value; a template has no value to
                            // carry.
                            row.Cells[column.Index] = From(old, keepValue: true);
                            if (row.Cells.Count > grid.Columns.Count) // Mono's indexer inserts the cell
                                row.Cells.RemoveAt(column.Index + 1);
                        }
                }
            }
        }

        private static GridComboCell From(DataGridViewComboBoxCell old, bool keepValue = false)
        {
            var cell = new GridComboCell
            {
                DataSource = old.DataSource, DisplayMember = old.DisplayMember, ValueMember = old.ValueMember,
                DisplayStyle = old.DisplayStyle, DisplayStyleForCurrentCellOnly = old.DisplayStyleForCurrentCellOnly,
                FlatStyle = old.FlatStyle, DropDownWidth = old.DropDownWidth, MaxDropDownItems = old.MaxDropDownItems,
                Sorted = old.Sorted, AutoComplete = old.AutoComplete, ReadOnly = old.ReadOnly, ValueType = old.ValueType,
            };
            if (old.HasStyle)
                cell.Style = old.Style;
            // With a DataSource the list comes from it, so only a cell without one needs its Items
            // copied.
            if (old.DataSource == null)
                cell.Items.AddRange(old.Items.Cast<object>().ToArray());
            if (keepValue)
                cell.Value = old.Value;
            return cell;
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            var list = List;
            // The value is looked up by ValueMember and shown as the item's DisplayMember text.
            // With no matching item, the base formatting shows the raw value.
            var item = Find(list, list.ValueMember, value);
            return item != null
                ? Convert.ToString(Member(item, list.DisplayMember)) ?? ""
                : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            var list = List;
            // This is the reverse lookup: the shown text is matched against DisplayMember, and the
            // item's ValueMember is stored.
            var item = Find(list, list.DisplayMember, formattedValue);
            return item != null
                ? Member(item, list.ValueMember)!
                : base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        /// <summary>Lists the display texts in the drop-down, the cell's value selected.</summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            var list = List;
            if (list.DataSource == null || !(DataGridView.EditingControl is ComboBox combo))
                return;
            // A BindingContext of its own keeps the drop-down's position from following other
            // controls bound to the same list.
            combo.BindingContext = new BindingContext();
            combo.DataSource = list.DataSource;
            combo.ValueMember = list.ValueMember;
            combo.DisplayMember = list.DisplayMember;
            // Text that is not in the list gives -1, which leaves nothing selected.
            combo.SelectedIndex = combo.FindStringExact(Convert.ToString(initialFormattedValue));
        }

        /// <summary>Raises CellValueChanged only for a value that differs, as .NET does (Mono compares the boxes).</summary>
        protected override bool SetValue(int rowIndex, object value) =>
            Equals(GetValue(rowIndex), value) || base.SetValue(rowIndex, value);
    }
}
