namespace PrileTix
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// The list columns of a grid, under Mono. Mono's list cell shows the stored value instead of
    /// its display name, parses a picked display name as the value itself and opens its list on
    /// the first entry. Here, as in .NET, the cell shows the display name, stores the value member
    /// of the picked entry and opens its list on the stored value.
    /// </summary>
    internal static class MonoGridListColumns
    {
        public static void Attach(DataGridView grid)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                return;
            }
            foreach (DataGridViewColumn column in grid.Columns)
            {
                DataGridViewComboBoxColumn list = column as DataGridViewComboBoxColumn;
                if (list != null)
                {
                    list.CellTemplate = new ListCell { DataSource = list.DataSource, DisplayMember = list.DisplayMember, ValueMember = list.ValueMember };
                }
            }
        }

        private class ListCell : DataGridViewComboBoxCell
        {
            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                // The column's list can come after its cells, as the ballot modes do.
                DataSource = ((DataGridViewComboBoxColumn)OwningColumn).DataSource;
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                ((ComboBox)DataGridView.EditingControl).Text = (string)initialFormattedValue;
            }

            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                return Find(DisplayMember, formattedValue, ValueMember) ?? base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }

            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                return Find(ValueMember, value, DisplayMember) ?? base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }

            /// <summary>
            /// The member of the list's entry whose other member holds the key, or null.
            /// </summary>
            private object Find(string keyMember, object key, string member)
            {
                foreach (object item in (IEnumerable)((DataGridViewComboBoxColumn)OwningColumn).DataSource ?? new object[0])
                {
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                    if (Equals(properties[keyMember].GetValue(item), key))
                    {
                        return properties[member].GetValue(item);
                    }
                }
                return null;
            }
        }
    }
}
