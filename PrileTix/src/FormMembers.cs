/*
 * Edits the member list of a DataSet4Elections in a modal dialog. Members are shown in a grid
 * bound through a binding source whose filter "ID > 0" hides placeholder rows, can be imported
 * from a CSV file, get proxies through a name picker laid over the ProxyName cell, and can be
 * signed in from a sign column or two manager buttons. Load adds two placeholder members (ID 0 and
 * the device proxy ID) so the picker can offer them, and an OK close removes them again before the
 * data set's validation methods run. A Cancel close rejects every change and refills the member
 * template from the header row saved on Load if the template is then empty. The cellClicked flag
 * is shared by the mouse-down, cell-enter and cell-click handlers to decide whether a click opens
 * the picker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;

namespace PrileTix
{
    public partial class FormMembers : Form
    {
        /// <summary>
        /// Data column name used for sorting reports. The grid column names carry a six-letter
        /// "column" prefix that is cut off here, so "columnName" becomes "Name", and a descending
        /// sort gives "Name DESC". Until the user sorts the grid, the binding source's sort is used.
        /// </summary>
        public string Sort
        {
            get
            {
                if (dataGridMembers.SortedColumn == null)
                {
                    return bindingSourceMembers.Sort;
                }
                // Every grid column name starts with "column", so cutting six characters yields
                // the bound data column name, e.g. "columnSeat" gives "Seat".
                string sort = dataGridMembers.SortedColumn.Name.Substring(6);
                if (dataGridMembers.SortOrder == SortOrder.Descending)
                {
                    sort += " DESC";
                }
                return sort;
            }
        }

        /// <summary>
        /// Shared logger; every handler writes a debug line to it, so tracing the dialog's event
        /// order needs debug logging enabled.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("FormMembers");

        private const float sigImgWidth = 60f;
        private const float sigImgHeight = 33.75f;
        /// <summary>
        /// Three states: null after a mouse-down, true once CellEnter has run after that
        /// mouse-down, false after a click was handled. If CellEnter runs between the mouse-down
        /// and the click, the flag is true and that click only moves to the cell; a click on the
        /// cell that is already current leaves it null and opens the proxy picker.
        /// </summary>
        private bool? cellClicked;
        /// <summary>
        /// Copy of the template header row taken on Load; the closing handler puts it back when
        /// Cancel leaves the template table with no rows.
        /// </summary>
        private object[] headerData;
        /// <summary>
        /// File dialog filter in the "label|pattern|label|pattern" form, offering *.csv first and
        /// *.* second.
        /// </summary>
        private readonly string csvFiles = Properties.Resources.CsvFiles + " (*.csv)|*.csv|" + Properties.Resources.AllFiles + " (*.*)|*.*";

        /// <summary>
        /// The dialog edits the caller's data set directly; the designer-created dataSet field and
        /// all three binding sources are pointed at it here, so edits go straight into the caller's
        /// tables until Cancel rejects them.
        /// </summary>
        public FormMembers(DataSet4Elections dataSet)
        {
            InitializeComponent();

            // Hide administrator and board when the user cannot manage.
            labelAdministrator.Visible = textBoxAdministrator.Visible =
                labelBoard.Visible = textBoxBoard.Visible = Properties.Settings.Default.AllowManager;

            // Choices for the proxy-vote combo column; the uint values 0 to 4 are what gets stored
            // in the ProxyVotes "Vote" column, and the display names come from resources.
            Vote[] votes = new Vote[5] {
                new Vote { DisplayName = Properties.Resources.Delegated, Value = 0u },
                new Vote { DisplayName = Properties.Resources.Yes, Value = 1u },
                new Vote { DisplayName = Properties.Resources.No, Value = 2u },
                new Vote { DisplayName = Properties.Resources.Abstain, Value = 3u },
                new Vote { DisplayName = Properties.Resources.Exclusion, Value = 4u }
            };
            columnProxyVote.DataSource = votes;
            columnProxyVote.DisplayMember = "DisplayName";
            columnProxyVote.ValueMember = "Value";

            // Replaces the data set instance the designer created, so every later use of dataSet
            // refers to the caller's object.
            this.dataSet = dataSet;
            bindingSourceMembers.DataSource = dataSet;
            bindingSourceMembersCombo.DataSource = dataSet;
            bindingSourceProxyVotes.DataSource = dataSet;
            MonoGridNewRow.Attach(dataGridMembers);
            MonoGridListColumns.Attach(dataGridProxyVotes);
            // The sign buttons depend on data-set state, so they are refreshed whenever the data
            // set raises ManagerChanged.
            dataSet.ManagerChanged += dataSet_ManagerChanged;

            // The totals grid is sized to show every totals row without scrolling, plus one row
            // height of room: with 3 totals rows, a 23-pixel header and 22-pixel rows, the height
            // is 23 + 22 × 4 = 111.
            int numTotalsRows = dataSet.DataTableTotals.Rows.Count + 1;
            dataGridTotals.Height = dataGridTotals.ColumnHeadersHeight +
                dataGridTotals.RowTemplate.Height * numTotalsRows;
            dataGridTotals.DataSource = dataSet.DataTableTotals;

            // Keeps the first totals column in place while the other columns scroll sideways.
            dataGridTotals.Columns[0].Frozen = true;

            // Setting Height raises Resize, which lays out all controls from this height.
            Height = 720;
        }

        /// <summary>
        /// Rebuilds the grids from the member template's header row. It is called on Load and again
        /// after an import has replaced the template, so it first hides every member column and
        /// then shows only those the template names.
        /// </summary>
        private void InitializeGrids()
        {
            log.Debug("Initializes grids");
            foreach (DataGridViewColumn column in dataGridMembers.Columns)
            {
                column.Visible = false;
            }
            DataColumnCollection templateColumns = dataSet.MembersTemplate.Columns;
            object[] headerColumns = dataSet.MembersTemplate.Rows[0].ItemArray;
            // Only template columns before the Originator column are considered; that column and
            // all after it stay hidden.
            for (int iTemplateColumn = dataSet.MembersTemplate.OriginatorColumn.Ordinal,
                    i = 0; i < iTemplateColumn; ++i)
            {
                // A null header cell means the template does not use that column, so it stays
                // hidden.
                if (headerColumns[i] != DBNull.Value)
                {
                    string columnName = "column" + templateColumns[i].ColumnName;
                    try
                    {
                        // Columns[name] returns null for a name the grid lacks, so the next line
                        // throws NullReferenceException, which the catch turns into a skip.
                        DataGridViewColumn memberColumn = dataGridMembers.Columns[columnName];
                        // The header text is the part of the template header before the first
                        // separator character.
                        memberColumn.HeaderText = ((string)headerColumns[i]).Split(DataSet4Elections.separator)[0];
                        memberColumn.Visible = true;
                        
                    }
                    catch (NullReferenceException)
                    {
                        // Ignore columns the grid does not have.
                        continue;
                    }
                }
            }


            // Initialize signature columns

            if (System.IO.File.Exists(DataSet4Elections.signerPath))
            {
                // The sign column and the delete-signatures menu item are shown only when the
                // signer file exists; the two seat sign buttons also need AllowManager.
                columnSign.Visible = true;
                menuItemDeleteSignatures.Visible = true;
                buttonSignAdministrator.Visible = buttonSignBoard.Visible = Properties.Settings.Default.AllowManager;
            }


            // Totals columns after the first are right-aligned numbers; none is sortable, so the
            // rows keep their data-table order.
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            foreach (DataGridViewColumn column in dataGridTotals.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                if (column.Index > 0)
                {
                    column.DefaultCellStyle = cellStyle;
                }
            }

            // The totals grid builds its columns from DataTableTotals, so index i in both
            // collections is the same column, and each header takes that column's caption.
            for (int i = 0; i < dataGridTotals.Columns.Count; ++i)
            {
                dataGridTotals.Columns[i].HeaderText = dataSet.DataTableTotals.Columns[i].Caption;
            }

            // The proxy name column is shown even though the template loop above cannot turn it
            // on.
            columnProxyName.Visible = true;

            // Fills the two seat boxes from the data set; their Validating handlers write edits
            // back.
            textBoxAdministrator.Text = dataSet.AdministratorSeat;
            textBoxBoard.Text = dataSet.BoardSeat;
            // Mono widens the Fill columns anew on a layout, not when columns are shown.
            dataGridMembers.PerformLayout();
        }

        /// <summary>
        /// Reads a CSV file whose first line becomes the member template and whose later lines
        /// become members. Fields are split on the current culture's list separator (";" under
        /// de-DE, "," under en-US), may be quoted and are trimmed.
        /// </summary>
        private void ImportMembers(string fileName)
        {
            using (TextFieldParser parser = new TextFieldParser(fileName, System.Text.Encoding.Default))
            {
                parser.SetDelimiters(Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator);
                parser.HasFieldsEnclosedInQuotes = true;
                parser.TrimWhiteSpace = true;

                // An empty file returns before anything in the data set is touched.
                if (parser.EndOfData)
                {
                    return;
                }

                // Read header row

                bindingSourceMembers.CancelEdit();
                // When no row or only the new-row placeholder is current, the current cell is
                // cleared and the member ID seed is reset before rows are added.
                if (dataGridMembers.CurrentRow == null || dataGridMembers.CurrentRow.IsNewRow)
                {
                    dataGridMembers.CurrentCell = null;
                    dataSet.ResetMembersSeed();
                }

                string[] fields = parser.ReadFields();
                // A header with fewer than two fields ends the import here, before the template is
                // replaced.
                if (fields.Length < 2)
                {
                    return;
                }

                // One slot per template column; empty header fields stay null, which
                // InitializeGrids reads as "column not used", and header fields past the
                // template's width are dropped.
                object[] headerFields = new object[dataSet.MembersTemplate.Columns.Count];
                // numCols also caps member rows below, so a member field is read only where the
                // header had a field.
                int numCols = Math.Min(headerFields.Length, fields.Length);
                for (int i = 0; i < numCols; ++i)
                {
                    string value = fields[i];
                    if (value.Length > 0)
                    {
                        headerFields[i] = value;
                    }
                }


                // The template is replaced and totals and grids are rebuilt from it before any
                // member row is read.
                dataSet.MembersTemplate.Clear();
                dataSet.MembersTemplate.Rows.Add(headerFields);
                dataSet.CreateTotals();
                InitializeGrids();

                // Read member rows

                int importedLines = 0;
                int scanLine = 1;
                List<int> errors = new List<int>();

                while (!parser.EndOfData)
                {
                    fields = parser.ReadFields();
                    ++scanLine;
                    // Sized to the Members table, so unread columns stay null and take the table's
                    // defaults.
                    object[] memberFields = new object[dataSet.Members.Columns.Count];
                    bool errorLine = false;
                    for (int i = 0; i < fields.Length; ++i)
                    {
                        if (i >= numCols)
                        {
                            // Additional columns are ignored.
                            break;
                        }
                        string value = fields[i];
                        if (value.Length > 0)
                        {
                            // Fields at or after the Shares1 column are parsed as numbers; fields
                            // before it are kept as text.
                            if (i >= dataSet.Members.Shares1Column.Ordinal)
                            {
                                // Attempt to parse shares.

                                try
                                {
                                    // Parsed with the current culture and without sign or exponent
                                    // styles: under de-DE "1.234,5" gives 1234.5, while "-5" or
                                    // "1e3" fails and rejects the whole line.
                                    memberFields[i] = double.Parse(
                                        value,
                                        System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite |
                                            System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands);
                                    continue;
                                }
                                catch (Exception)
                                {
                                    // One bad number rejects the entire line; fields already
                                    // parsed for it are discarded.
                                    errorLine = true;
                                    break;
                                }
                            }
                            else
                            {
                                memberFields[i] = value;
                            }
                        }
                    }

                    if (!errorLine)
                    {
                        try
                        {
                            // Anything ImportMember throws for a line (for example a constraint
                            // failure) is caught, and that line number is recorded as an error.
                            dataSet.ImportMember(memberFields);
                            ++importedLines;
                        }
                        catch (Exception)
                        {
                            errors.Add(scanLine);
                        }
                    }
                    else
                    {
                        errors.Add(scanLine);
                    }
                }

                // Totals are recalculated once after all rows, not per row.
                dataSet.UpdateTotals();

                string importMessage = (importedLines == 1 ? Properties.Resources.ImportLine1 : string.Format(Properties.Resources.ImportLines, importedLines));
                if (errors.Count > 0)
                {
                    string errorItems = string.Join(", ", errors.ToArray());
                    if (errors.Count > 1)
                    {
                        // Replaces the last comma with the localized "and": for errors 3, 7 and 9,
                        // "3, 7, 9" becomes "3, 7" + " " + And + " 9".
                        int lastComma = errorItems.LastIndexOf(", ");
                        if (lastComma >= 0)
                        {
                            errorItems = errorItems.Remove(lastComma, 1).Insert(lastComma, " " + Properties.Resources.And);
                        }
                        importMessage += "\n" + string.Format(Properties.Resources.ImportLinesError, errorItems);
                    }
                    else
                    {
                        importMessage += "\n" + string.Format(Properties.Resources.ImportLine1Error, errorItems);
                    }
                }
                // The summary is shown even when no line was imported.
                MessageBox.Show(importMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Places the name picker exactly over a proxy cell and preselects that member's current
        /// proxy.
        /// </summary>
        private void ShowProxyComboBox(int rowIndex, int columnIndex)
        {
            log.Debug("Show Proxy combo box " + rowIndex);
            // The picker is placed over the cell by adding up the widths of the visible columns to
            // its left, from the first one shown on, less the part of that one scrolled out of view.
            // Its height is taken from the row height.
            int x = dataGridMembers.Left + dataGridMembers.RowHeadersWidth - dataGridMembers.FirstDisplayedScrollingColumnHiddenWidth;
            // Example: a 12-pixel grid left edge, a 41-pixel row header, nothing scrolled off, and
            // visible ID (40) and Name (150) columns before the target give x = 12 + 41 + 40 + 150
            // = 243.
            for (int c = dataGridMembers.FirstDisplayedScrollingColumnIndex; c < columnIndex; ++c)
            {
                if (dataGridMembers.Columns[c].Visible)
                {
                    x += dataGridMembers.Columns[c].Width;
                }
            }
            comboBoxNames.Left = x;

            int y = dataGridMembers.Top + dataGridMembers.ColumnHeadersHeight;
            // One row height is added per row between the first displayed row and the target row;
            // row resizing is turned off in the designer, so all rows share the row template
            // height.
            for (int r = 0; r < rowIndex - dataGridMembers.FirstDisplayedScrollingRowIndex; ++r)
            {
                y += dataGridMembers.Rows[r].Height;
            }
            // The extra pixel keeps the picker inside the cell's top border line.
            comboBoxNames.Top = y + 1;

            comboBoxNames.Width = dataGridMembers.Columns[columnIndex].Width;
            comboBoxNames.Height = dataGridMembers.Rows[rowIndex].Height;

            int memberID = (int)dataGridMembers.CurrentRow.Cells[columnID.Name].Value;
            // The picker's binding source has no "ID > 0" filter, so it lists the placeholder rows
            // added on Load; only the member being edited is left out.
            bindingSourceMembersCombo.Filter = "ID <> " + memberID.ToString();
            // Selection is set while the picker is still hidden, so its SelectedIndexChanged
            // handler returns early and no proxy is assigned by this preselection.
            comboBoxNames.SelectedValue = dataGridMembers.Rows[rowIndex].Cells[columnProxy.Index].Value;
            comboBoxNames.Visible = true;
        }

        /// <summary>
        /// Shows the proxy votes of one member. For member 12 with topics 3 and 5 of another voting
        /// type, the filter is "MemberID = 12 AND TopID &lt;&gt; 3 AND TopID &lt;&gt; 5".
        /// </summary>
        private void FillProxyVotesGrid(int memberID)
        {
            log.Debug("FillProxyVotesGrid " + memberID);
            string filter = "MemberID = " + memberID;
            // Proxy votes are shown for yes/no/abstain topics only.
            foreach (DataSet4Elections.TopicsRow topic in dataSet.Topics.Select("VotingType <> " + (int)VotingType.YesNoAbstain))
            {
                filter += " AND TopID <> " + topic.ID;
            }
            bindingSourceProxyVotes.Filter = filter;

            // Topic name and description have no data binding, so they are copied from the Topics
            // table into each visible row after every refilter.
            foreach (DataGridViewRow row in dataGridProxyVotes.Rows)
            {
                int topicID = (int)row.Cells[columnTopicID.Index].Value;
                DataSet4Elections.TopicsRow topic = dataSet.Topics.FindByID(topicID);
                row.Cells[columnTopicName.Index].Value = topic.Name;
                row.Cells[columnTopicDescription.Index].Value = topic.Description;
            }
        }

        /// <summary>
        /// Does nothing when CanSign refuses the member. When CanSign returns signature data, that
        /// data is shown in a FormSignature dialog and the member is signed in only if the dialog
        /// returns OK; without data, the member is signed in directly.
        /// </summary>
        private void Sign(int memberID)
        {
            byte[] data;
            if (dataSet.CanSign(memberID, out data))
            {
                DialogResult dialogResult = DialogResult.OK;
                if (data != null)
                {
                    using (var formSignature = new FormSignature(data, this))
                    {
                        dialogResult = formSignature.ShowDialog();
                    }
                }
                if (dialogResult == DialogResult.OK)
                {
                    dataSet.SignIn(memberID, false);
                }
            }
        }

        /// <summary>
        /// Applies to the two seat buttons the same rule the sign column uses when painting:
        /// disabled with no image when CanSign refuses, the pen image when there is no signature
        /// data, and the signed image when there is.
        /// </summary>
        private void UpdateSignButtons()
        {
            log.Debug("Updating sign buttons.");
            byte[] data;
            if (dataSet.CanSign(dataSet.administratorId, out data))
            {
                buttonSignAdministrator.Enabled = true;
                buttonSignAdministrator.Image = data == null ? Properties.Resources.Pen : Properties.Resources.Signed;
            }
            else
            {
                buttonSignAdministrator.Enabled = false; 
                buttonSignAdministrator.Image = null;
            }
            if (dataSet.CanSign(dataSet.boardId, out data))
            {
                buttonSignBoard.Enabled = true;
                buttonSignBoard.Image = data == null ? Properties.Resources.Pen : Properties.Resources.Signed;
            }
            else
            {
                buttonSignBoard.Enabled = false;
                buttonSignBoard.Image = null;
            }
        }

        /// <summary>
        /// Makes user text literal inside a LIKE filter expression: the wildcards * and % and the
        /// brackets are wrapped in brackets, and a single quote is doubled, so "O'Brien 50%"
        /// becomes "O''Brien 50[%]".
        /// </summary>
        private static string EscapeFilterText(string text)
        {
            var builder = new System.Text.StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    builder.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    builder.Append("''");
                }
                else
                {
                    builder.Append(c);
                }
            }
            return builder.ToString();
        }

        #region Event Handlers

        /// <summary>
        /// Order matters here: the grids are built and the header row is saved before the
        /// placeholder members are added.
        /// </summary>
        private void FormMembers_Load(object sender, EventArgs e)
        {
            log.Debug("FormMembers_Load");
            InitializeGrids();
            headerData = dataSet.MembersTemplate.Rows[0].ItemArray;
            // With no members, the ID seed is reset before the placeholder rows are added.
            if (dataSet.Members.Count == 0)
            {
                dataSet.ResetMembersSeed();
            }
            // Add the placeholder entries for the proxy combo box
            dataSet.updating = true;
            try
            {
                // Adds ID 0 with the "no proxy" label so the picker can clear a proxy; the
                // ConstraintException raised when the row already exists is ignored.
                dataSet.Members.Rows.Add(0, Properties.Resources.NoProxy);
            }
            catch (ConstraintException) { }
            try
            {
                // Adds the device proxy entry in the same way; both rows are added while the data
                // set's updating flag is set.
                dataSet.Members.Rows.Add(DataSet4Elections.deviceProxyId, Properties.Resources.DeviceProxy);
            }
            catch (ConstraintException) { }
            dataSet.updating = false;
            // The picker must be drawn above the members grid it overlays.
            comboBoxNames.BringToFront();

            // Both attendance reports are enabled only when the data set has a file path.
            menuItemAttendanceList.Enabled = menuItemAttendanceOverview.Enabled = !string.IsNullOrEmpty(dataSet.FilePath);
            UpdateSignButtons();
        }

        /// <summary>
        /// Only Cancel and OK are handled; the form has no control box, so it closes through those
        /// buttons.
        /// </summary>
        private void FormMembers_Closing(object sender, FormClosingEventArgs e)
        {
            log.Debug("FormMembers_Closing " + DialogResult);
            comboBoxNames.Visible = false;
            if (DialogResult == DialogResult.Cancel)
            {
                bindingSourceMembers.CancelEdit();
                // RejectChanges also removes the placeholder rows added on Load, because they are
                // still unaccepted additions.
                dataSet.RejectChanges();
                // An import cleared the template and then added a row; RejectChanges removes that
                // added row but does not bring back the cleared one, so the saved header is
                // re-added, accepted and the totals are rebuilt.
                if (dataSet.MembersTemplate.Rows.Count == 0)
                {
                    log.Debug("Restoring member template");
                    dataSet.MembersTemplate.Rows.Add(headerData);
                    dataSet.MembersTemplate.AcceptChanges();
                    dataSet.CreateTotals();
                }
            }
            else if (DialogResult == DialogResult.OK)
            {
                dataSet.updating = true;
                // The placeholder rows are removed before validation so they never stay in the
                // saved members.
                dataSet.Members.Rows.Remove(dataSet.Members.FindByID(0));
                dataSet.Members.Rows.Remove(dataSet.Members.FindByID(DataSet4Elections.deviceProxyId));
                dataSet.updating = false;
                dataSet.ValidateAttending();
                dataSet.ValidateTopics();
                dataSet.ValidateDeviceProxies();
            }
        }

        /// <summary>
        /// Fits the grids and buttons into the new size; the members grid gets the height the
        /// totals grid, the label and the proxy votes grid leave over.
        /// </summary>
        private void FormMembers_Resize(object sender, EventArgs e)
        {
            log.Debug("FormMembers_Resize " + Width + "," + Height);
            const int space = 8;
            const int spaceButton = 6;
            const int bottom = 73; // buttonOK
            const int spaceGrid = 6;

            // The picker's position is taken from cell geometry, which a resize changes, so it is
            // hidden.
            comboBoxNames.Visible = false;

            dataGridMembers.Width = dataGridTotals.Width = dataGridProxyVotes.Width = Width - dataGridMembers.Left * 2 - space * 2;
            int right = dataGridMembers.Left + dataGridMembers.Width;

            buttonCancel.Left = right - buttonCancel.Width;
            buttonOK.Left = buttonCancel.Left - buttonOK.Width - spaceButton;
            textBoxSearch.Left = right - textBoxSearch.Width;
            labelSearch.Left = textBoxSearch.Left - labelSearch.Width - spaceButton;

            // With Height 720 and bottom 73, the OK, Cancel and sign buttons sit at y = 647.
            buttonOK.Top = buttonCancel.Top = buttonSignAdministrator.Top = buttonSignBoard.Top = Height - bottom;

            labelAdministrator.Top = labelBoard.Top = buttonOK.Top + 5;
            textBoxAdministrator.Top = textBoxBoard.Top = labelAdministrator.Top - 3;

            int dataHeight = buttonOK.Top - dataGridMembers.Top - dataGridTotals.Height - labelProxies.Height - 3 * spaceGrid - 10 - 11;
            // The proxy votes grid is at most eight row heights tall and never more than half of
            // the shared height.
            dataGridProxyVotes.Height = Math.Min(dataGridProxyVotes.RowTemplate.Height * 8, dataHeight / 2);
            dataGridMembers.Height = dataHeight - dataGridProxyVotes.Height;

            dataGridProxyVotes.Top = buttonOK.Top - dataGridProxyVotes.Height - spaceGrid;
            labelProxies.Top = dataGridProxyVotes.Top - spaceGrid - 10;
            dataGridTotals.Top = labelProxies.Top - dataGridTotals.Height - spaceGrid - 11;
        }

        private void dataGridMembers_Scroll(object sender, ScrollEventArgs e)
        {
            log.Debug("dataGridMembers_Scroll");
            // Scrolling moves the cell under the picker, so the picker is hidden.
            comboBoxNames.Visible = false;
        }

        private void dataGridMembers_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            log.Debug("dataGridMembers_RowEnter " + e.ColumnIndex + "," + e.RowIndex);
            // The last grid row is the new-row placeholder and has no ID yet, so it uses member ID
            // 0, which the grid never shows.
            int memberID = e.RowIndex + 1 < dataGridMembers.RowCount ? (int)dataGridMembers[columnID.Index, e.RowIndex].Value : 0;
            FillProxyVotesGrid(memberID);
        }

        private void dataGridMembers_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only real member rows in the sign column get custom painting; the new row and
            // members that CanSign refuses keep the default button look.
            if (e.ColumnIndex == columnSign.Index && e.RowIndex >= 0 && e.RowIndex < dataGridMembers.RowCount - 1)
            {
                var memberID = (int)dataGridMembers[columnID.Index, e.RowIndex].Value;
                log.Debug("dataGridMembers_CellPainting " + memberID);
                byte[] data;
                if (dataSet.CanSign(memberID, out data))
                {
                    var image = data == null ? Properties.Resources.Pen : Properties.Resources.Signed;
                    // The cell is painted in full first and then the image is centered on it: a
                    // 60-pixel cell with a 16-pixel image puts the image 22 pixels from the left
                    // edge.
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                    e.Graphics.DrawImage(image,
                        new Rectangle(e.CellBounds.X + (e.CellBounds.Width - image.Width) / 2,
                            e.CellBounds.Y + (e.CellBounds.Height - image.Height) / 2, image.Width, image.Height));
                    e.Handled = true;
                }
            }
        }

        private void dataGridMembers_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Debug("dataGridMembers_CellMouseDown " + e.ColumnIndex + "," + e.RowIndex);
            // Starts the click sequence; see cellClicked.
            cellClicked = null;
        }

        private void dataGridMembers_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            log.Debug("dataGridMembers_CellEnter " + e.ColumnIndex + "," + e.RowIndex);
            comboBoxNames.Visible = false;
            if (cellClicked == null)
            {
                // A cell entered by keyboard or in code after a click stays false; only entry that
                // follows a mouse-down sets true.
                cellClicked = true; // cell never got a mouse event
            }
        }

        private void dataGridMembers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            log.Debug("dataGridMembers_CellClick " + e.ColumnIndex + "," + e.RowIndex);

            // RowCount - 1 excludes the new-row placeholder, which has no member ID.
            if (e.RowIndex >= 0 && e.RowIndex < dataGridMembers.RowCount - 1)
            {
                if (e.ColumnIndex == columnProxyName.Index)
                {
                    // A single click opens the picker only on a cell that was already current.
                    if (cellClicked == null || !cellClicked.Value)
                    {
                        ShowProxyComboBox(e.RowIndex, e.ColumnIndex);
                    }
                }
                else if (e.ColumnIndex == columnSign.Index)
                {
                    var memberID = (int)dataGridMembers[columnID.Index, e.RowIndex].Value;
                    Sign(memberID);
                }
            }
            // The flag is left false after each click; only the next mouse-down returns it to
            // null.
            cellClicked = false;
        }

        private void dataGridMembers_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            log.Debug("dataGridMembers_CellDoubleClick " + e.ColumnIndex + "," + e.RowIndex);
            // A double click opens the picker whether or not the cell was already current.
            if (e.RowIndex >= 0 && e.RowIndex + 1 < dataGridMembers.RowCount && e.ColumnIndex == columnProxyName.Index)
            {
                ShowProxyComboBox(e.RowIndex, e.ColumnIndex);
            }
        }

        private void dataGridMembers_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            log.Debug("dataGridMembers_CellValidating " + e.FormattedValue + " " + e.ColumnIndex + "," + e.RowIndex);
            // ValidateMemberID either returns the new ID or throws; on a throw the message is
            // shown, the cell keeps focus and the row edit is undone.
            if (e.ColumnIndex == columnID.Index)
            {
                var oldID = (int)dataGridMembers[columnID.Index, e.RowIndex].Value;
                int newID;
                try
                {
                    newID = dataSet.ValidateMemberID(Convert.ToString(e.FormattedValue), oldID);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Properties.Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    bindingSourceMembers.CancelEdit();
                    return;
                }
                // Renaming a member who is a proxy for others needs confirmation; OK deletes those
                // proxy assignments, Cancel keeps the old ID.
                if (newID != oldID && dataSet.IsProxy(oldID))
                {
                    if (MessageBox.Show(Properties.Resources.PromptID, Properties.Resources.Input, MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        dataSet.DeleteProxies(oldID);
                        return;
                    }
                    e.Cancel = true;
                    bindingSourceMembers.CancelEdit();
                    return;
                }
            }
            else if (e.ColumnIndex == columnSeat.Index)
            {
                try {
                    // ValidateSeat signals a bad seat by throwing, which keeps focus in the cell
                    // and undoes the row edit.
                    dataSet.ValidateSeat(Convert.ToString(e.FormattedValue), (int)dataGridMembers[columnID.Index, e.RowIndex].Value);
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message, Properties.Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    bindingSourceMembers.CancelEdit();
                }
            }
        }

        /// <summary>
        /// Replaces the data column name in the error message with the grid's header text before
        /// showing it.
        /// </summary>
        private void dataGridMembers_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            log.Debug("dataGridMembers_DataError " + e.ColumnIndex + "," + e.RowIndex + ". " + e.Exception.Message);
            string message = e.Exception.Message;
            int i = message.IndexOf(Properties.Resources.Column);
            if (i >= 0)
            {
                // Starts eight characters after the position of the localized marker text and
                // reads up to the next single quote as the data column name.
                string columnName = message.Substring(i + 8);
                columnName = columnName.Substring(0, columnName.IndexOf('\''));
                var column = dataGridMembers.Columns["column" + columnName];
                message = message.Replace("'" + columnName, "'" + column.HeaderText);
            }
            MessageBox.Show(message, Properties.Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Assigns the chosen member as proxy of the current row.
        /// </summary>
        private void comboBoxNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also fires during data binding and for the hidden preselection in ShowProxyComboBox;
            // those cases must not assign a proxy.
            if (comboBoxNames.DataSource == null || !comboBoxNames.Visible)
            {
                return;
            }
            log.Debug("comboBoxNames_SelectedIndexChanged");
            int proxyID = (int)comboBoxNames.SelectedValue;
            // The choice is refused with a circular-proxy warning when this lookup returns null or
            // returns the member being edited.
            var firstProxy = dataSet.GetAuthorizedMember(proxyID, null);

            if (firstProxy == null || firstProxy.ID ==  (int)dataGridMembers.CurrentRow.Cells[columnID.Index].Value)
            {
                MessageBox.Show(string.Format(Properties.Resources.CircularProxy, comboBoxNames.Text),
                    Properties.Resources.Proxy, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            int currentID = (int)dataGridMembers.CurrentRow.Cells["columnID"].Value;
            dataSet.AssignProxy(currentID, proxyID);
            // The proxy votes shown below depend on the proxy, so they are refreshed.
            FillProxyVotesGrid(currentID);
        }

        private void comboBoxNames_Leave(object sender, EventArgs e)
        {
            log.Debug("comboBoxNames_Leave");
            // The picker is only meant to be visible while it has focus.
            comboBoxNames.Visible = false;
        }

        private void dataGridProxyVotes_Enter(object sender, EventArgs e)
        {
            log.Debug("dataGridProxyVotes_Enter");
            comboBoxNames.Visible = false;
        }

        /// <summary>
        /// A throwing setter rejects the seat and keeps focus in the box; the sign buttons are
        /// refreshed only after the seat is accepted.
        /// </summary>
        private void textBoxAdministrator_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            log.Debug("textBoxAdministrator_Validating");
            try
            {
                dataSet.AdministratorSeat = textBoxAdministrator.Text;
                UpdateSignButtons();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Same rule as the administrator seat box, applied to the board seat.
        /// </summary>
        private void textBoxBoard_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            log.Debug("textBoxBoard_Validating");
            try
            {
                dataSet.BoardSeat = textBoxBoard.Text;
                UpdateSignButtons();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Filters members by name, tag or proxy name containing the text; for text that parses as
        /// an unsigned number, such as "12", the filter also matches ID = 12 or Seat = 12.
        /// </summary>
        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            string text = textBoxSearch.Text;
            if (text.Length > 0)
            {
                string pattern = EscapeFilterText(text);
                string filter =
                    "Name LIKE '%" + pattern + "%' OR " +
                    "Tag LIKE '%" + pattern + "%' OR " +
                    "ProxyName LIKE '%" + pattern + "%'";
                uint value;
                if (UInt32.TryParse(textBoxSearch.Text, out value))
                {
                    filter += " OR ID = " + value + " OR Seat = " + value;
                }
                // "ID > 0" is kept in front so the placeholder rows stay hidden while searching.
                bindingSourceMembers.Filter = "ID > 0 AND (" + filter + ")";
            }
            else
            {
                bindingSourceMembers.Filter = "ID > 0";
            }
        }


        #region Menu item event handlers

        private void menuItemEdit_Click(object sender, EventArgs e)
        {
            comboBoxNames.Visible = false;
        }

        private void menuItemImport_Click(object sender, EventArgs e)
        {
            // ImportMembers may already have replaced the template before it fails; any exception
            // is reported with the localized import error text.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = Properties.Resources.ImportOwners;
                dialog.Filter = csvFiles;
                dialog.CheckFileExists = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        ImportMembers(dialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format(Properties.Resources.ImportOwnersError, ex.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void menuItemClearProxies_Click(object sender, EventArgs e)
        {
            // All proxies are deleted only after Yes.
            if (MessageBox.Show(Properties.Resources.PromptDeleteProxies, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                dataSet.DeleteAllProxies();
            }
        }

        /// <summary>
        /// The true/false argument marks all members as registered or unregistered.
        /// </summary>
        private void menuItemRegisterAll_Click(object sender, EventArgs e)
        {
            dataSet.RegisterAllMembers(true);
        }

        private void menuItemUnregisterAll_Click(object sender, EventArgs e)
        {
            dataSet.RegisterAllMembers(false);
        }

        private void menuItemAttendanceList_Click(object sender, EventArgs e)
        {
            try
            {
                PdfReport report = new PdfReport(dataSet);
                // The Sort property passes the grid's current sort, so the PDF lists members in
                // the order the grid shows.
                var path = report.CreateAttendanceList(Sort);
                // The created file is handed to the operating system to open; report errors appear
                // as a warning box.
                Process.Start(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void menuItemAttendanceOverview_Click(object sender, EventArgs e)
        {
            try
            {
                PdfReport report = new PdfReport(dataSet);
                // Same as the list, but without a sort order.
                var path = report.CreateAttendanceOverview();
                Process.Start(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void menuItemDeleteSignatures_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.PromptDeleteSignature, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                dataSet.DeleteAllSignatures();
                // The sign column is painted from signature data, so it has to be redrawn; the
                // seat buttons are updated too.
                dataGridMembers.Invalidate();
                UpdateSignButtons();
            }
        }

        private void buttonSignAdministrator_Click(object sender, System.EventArgs e)
        {
            // Signs the member with the administrator ID the data set holds.
            Sign(dataSet.administratorId);
        }

        private void buttonSignBoard_Click(object sender, System.EventArgs e)
        {
            // Signs the member with the board ID the data set holds.
            Sign(dataSet.boardId);
        }

        private void dataSet_ManagerChanged(object sender, EventArgs e)
        {
            // The event may be raised off the UI thread; Invoke runs the update on the form's
            // thread and waits for it.
            if (InvokeRequired)
            {
                Invoke((Action)(() =>
                {
                    UpdateSignButtons();
                }));
            }
            else
            {
                UpdateSignButtons();
            }
        }

        #endregion
        /// <summary>
        /// Handling DataError at all keeps DataGridView from showing its default error dialog;
        /// errors in the proxy votes grid are not reported.
        /// </summary>
        private void dataGridProxyVotes_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        #endregion Event Handlers

        /// <summary>
        /// Item type for the proxy-vote combo column: Value is the stored ValueMember and
        /// DisplayName is the shown DisplayMember.
        /// </summary>
        private class Vote
        {
            public uint Value { get; set; }
            public string DisplayName { get; set; }
        }
    }
}
