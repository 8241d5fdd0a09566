namespace PrileTix
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// The new row of a grid bound to a data view, under Mono. Mono's grid adds a row to the list
    /// as soon as the current cell enters its new row, and then loses that row, doubles it or
    /// leaves it empty when the cell leaves. Here, as in .NET, the row is added when the user
    /// begins to edit the new row, kept once a value is pushed into it, and dropped when the cell
    /// leaves the new row before that. After Escape in any row the grid keeps the keyboard.
    /// </summary>
    internal static class MonoGridNewRow
    {
        private static readonly FieldInfo newRowEditing = typeof(DataGridView).GetField("new_row_editing", BindingFlags.Instance | BindingFlags.NonPublic);

        public static void Attach(DataGridView grid)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                return;
            }
            BindingSource source = (BindingSource)grid.DataSource;
            grid.RowEnter += (sender, e) =>
            {
                if (e.RowIndex == grid.NewRowIndex)
                {
                    // Mono adds no row on entering the new row while it takes it for edited.
                    newRowEditing.SetValue(grid, true);
                    // Moving the binding source's position can have taken the cell off the new row.
                    if (grid.CurrentCell.RowIndex != e.RowIndex)
                    {
                        grid.CurrentCell = grid[e.ColumnIndex, e.RowIndex];
                    }
                }
            };
            grid.CellBeginEdit += (sender, e) =>
            {
                if (e.RowIndex == grid.NewRowIndex && grid.Rows[e.RowIndex].DataBoundItem == null)
                {
                    Silently(source, () => ((IBindingList)source.List).AddNew());
                }
            };
            grid.CellValueChanged += (sender, e) =>
            {
                DataRowView view = e.RowIndex < 0 ? null : grid.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (view != null && view.IsNew)
                {
                    Silently(source, view.EndEdit);
                    // The grid shows the row in its sorted place, if the filter keeps it, once it
                    // has left the cell.
                    grid.BeginInvoke((Action)(() =>
                    {
                        int column = grid.CurrentCell.ColumnIndex;
                        source.ResetBindings(false);
                        int index = source.IndexOf(view);
                        if (index >= 0)
                        {
                            grid.CurrentCell = grid[column, index];
                        }
                    }));
                }
            };
            // Escape hides the editing control and, unlike an ended edit, leaves no control with
            // the keyboard focus, so the keys that follow would be lost.
            grid.ControlRemoved += (sender, e) =>
            {
                if (!grid.FindForm().ContainsFocus)
                {
                    grid.Focus();
                }
            };
            grid.RowLeave += (sender, e) =>
            {
                DataRowView view = grid.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (e.RowIndex == grid.NewRowIndex && view != null && view.IsNew)
                {
                    Silently(source, view.CancelEdit);
                }
            };
        }

        /// <summary>
        /// Changes the list without telling the grid, which Mono's grid cannot follow while the
        /// current cell moves.
        /// </summary>
        private static void Silently(BindingSource source, Action change)
        {
            source.RaiseListChangedEvents = false;
            try
            {
                change();
            }
            finally
            {
                source.RaiseListChangedEvents = true;
            }
        }
    }
}
