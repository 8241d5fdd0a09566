/*
 * Lets the user edit the topics of an election dataset in a grid bound to its Topics table, with a
 * second grid for the poll options of the selected topic bound to PollOptions. Entering a topic
 * row filters the options grid by that topic's ID and decides whether options can be added or
 * deleted. Topics can also be inserted, duplicated or imported from text or CSV files. The CSV
 * parsers look values up in the combo-column data sources, which the constructor and Load set up,
 * so importing relies on the form having loaded. On closing, Cancel rolls back every change in the
 * dataset, and TopicIndex hands the selected position back to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;

namespace PrileTix
{
	public partial class FormTopics : Form
	{
		/// <summary>
		/// Item for the voting-type combo column, where the grid shows DisplayName and stores the
		/// enum as an int through Value.
		/// </summary>
		private class VotingTypeItem
		{
			public VotingType votingType { get; private set; }
			public int Value
			{
				get { return (int)votingType; }
			}
			public string DisplayName { get; private set; }
			public VotingTypeItem(VotingType votingType, string displayName)
			{
				this.votingType = votingType;
				DisplayName = displayName;
			}
		}

		/// <summary>
		/// Item for the ballot-mode combo column, where Mode is the int value the grid stores and
		/// DisplayName is the text shown and matched during CSV import.
		/// </summary>
		private class BallotItem
		{
			private BallotMode mode;
			public int Mode
			{
				get { return (int)mode; }
			}
			private string displayName;
			public string DisplayName
			{
				get { return displayName; }
				set { displayName = value; }
			}
			public BallotItem(BallotMode mode, string displayName)
			{
				this.mode = mode;
				this.displayName = displayName;
			}
		}

		/// <summary>
		/// Open-dialog filter with three entries, of which CSV comes first and is therefore the
		/// default.
		/// </summary>
		private readonly string filterFiles = Properties.Resources.CsvFiles + " (*.csv)|*.csv|"
			+ Properties.Resources.TextFiles + " (*.txt)|*.txt|" + Properties.Resources.AllFiles + " (*.*)|*.*";


		/// <summary>
		/// Wires the combo columns before the dataset replaces the designer's instance, then
		/// rebinds both binding sources to the caller's dataset so that edits land in the shared
		/// data. Ballot-mode items are filled later, in Load.
		/// </summary>
		public FormTopics(DataSet4Elections dataSet)
		{
			InitializeComponent();
			columnVotingType.DataSource = new VotingTypeItem[]
			{
				new VotingTypeItem(VotingType.YesNoAbstain, Properties.Resources.YesNoAbstain),
				new VotingTypeItem(VotingType.AttendanceCheck, Properties.Resources.AttendanceCheck),
				new VotingTypeItem(VotingType.OpinionPoll, Properties.Resources.OpinionPoll)
			};
			columnVotingType.DisplayMember = "DisplayName";
			columnVotingType.ValueMember = "Value";
			columnMajority.DataSource = dataSet.MajorityItems;
			columnMajority.DisplayMember = "DisplayName";
			columnMajority.ValueMember = "Value";
			columnBallotMode.DisplayMember = "DisplayName";
			columnBallotMode.ValueMember = "Mode";
			this.dataSet = dataSet;
			bindingSourceTopics.DataSource = dataSet;
			bindingSourceOptions.DataSource = dataSet;
			// Attaches helpers from MonoGridNewRow and MonoGridListColumns to the grids; their
			// behaviour is defined outside this class.
			MonoGridNewRow.Attach(dataGridTopics);
			MonoGridNewRow.Attach(dataGridPollOptions);
			MonoGridListColumns.Attach(dataGridTopics);
			Height = 640;
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}


		/// <summary>
		/// Builds the ballot-mode choices. Heads is always first, then it walks Count - 1 enum
		/// values starting at Shares1 and keeps only those whose weight name from the dataset
		/// template is non-empty. If Count is 4, for example, it checks Shares1 and the two values
		/// after it.
		/// </summary>
		private void InitializeGrid()
		{
			List<BallotItem> voteModes = new List<BallotItem>();
			voteModes.Add(new BallotItem(BallotMode.Heads, dataSet.HeadsName));
			BallotMode mode = BallotMode.Shares1;
			for (int k = 1; k < (int)BallotMode.Count; k++)
			{
				string weightName = dataSet.GetWeightNameFromTemplate(mode);
				if (!string.IsNullOrEmpty(weightName))
				{
					voteModes.Add(new BallotItem(mode, weightName));
				}
				mode++;
			}
			columnBallotMode.DataSource = voteModes.ToArray();
		}


		/// <summary>
		/// Plain-text import: every line that is non-empty after trimming becomes one new topic,
		/// with the text in the third column and the others left null.
		/// </summary>
		private void ImportTopics(string fileName)
		{
			string[] lines;
			try
			{
				// Encoding.Default is the system's ANSI code page on .NET Framework, so UTF-8
				// files without a matching code page may show wrong characters.
				lines = File.ReadAllLines(fileName, Encoding.Default);
			}
			catch (Exception exc)
			{
				MessageBox.Show(string.Format(Properties.Resources.ImportAgendaError, exc.Message),
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Discards any pending grid edit before rows are added. When no real row is current,
			// the current cell is cleared and the ID seed is reset through the dataset.
			bindingSourceTopics.CancelEdit();
			if (dataGridTopics.CurrentRow == null || dataGridTopics.CurrentRow.IsNewRow)
			{
				dataGridTopics.CurrentCell = null;
				dataSet.ResetTopicsSeed();
			}
			int count = 0;
			foreach (string s in lines)
			{
				string line = s.Trim(); // ignore leading and trailling withespace
				if (line.Length > 0)
				{
					dataSet.Topics.Rows.Add(new object[] { null, null, line });
					++count;
				}
			}
			string msg = (count == 1) ? Properties.Resources.ImportLine1 : string.Format(Properties.Resources.ImportLines, count);
			MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}


		/// <summary>
		/// CSV import: the first line is a header and is skipped. Each following line is mapped by
		/// position onto the Topics columns, and parsed values go into an item array that is added
		/// as one row. Lines that fail to parse or to add are counted by line number and reported
		/// together.
		/// </summary>
		private void ImportTopicsCSV(string fileName)
		{
			using (TextFieldParser parser = new TextFieldParser(fileName, Encoding.Default))
			{
				// Fields are split on the current culture's list separator, for example ';' under
				// de-DE and ',' under en-US.
				parser.SetDelimiters(new string[] { Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator });
				parser.HasFieldsEnclosedInQuotes = true;
				parser.TrimWhiteSpace = true; // Remove leading and trailing whitespace from fields
				if (parser.EndOfData) return;
				bindingSourceTopics.CancelEdit();
				if (dataGridTopics.CurrentRow == null || dataGridTopics.CurrentRow.IsNewRow)
				{
					dataGridTopics.CurrentCell = null;
					dataSet.ResetTopicsSeed();
				}

				// Skip header line
				string[] fields = parser.ReadFields();
				// A header with fewer than two fields ends the import silently, with no message
				// shown.
				if (fields.Length < 2) return; // Topic without text

				// Columns at or beyond lastOrdinal are ignored. The limit is the Quorum column's
				// ordinal, or the Result column's ordinal for an Italian locale, and never more
				// than the header's field count.
				int lastOrdinal = Math.Min(fields.Length, dataSet.Topics.QuorumColumn.Ordinal);
				if (dataSet.Locale.TwoLetterISOLanguageName == "it")
					lastOrdinal = Math.Min(fields.Length, dataSet.Topics.ResultColumn.Ordinal);
				int count = 0; // successfull
				int lineNumber = 1; // Header
				List<int> skipped = new List<int>(); // Error or exception
				while (!parser.EndOfData)
				{
					fields = parser.ReadFields();
					lineNumber++;
					object[] itemArray = new object[dataSet.Topics.Columns.Count];
					bool error = false;
					// Reset for each line. The quorum field is kept only if a majority field
					// earlier on the same line parsed as QualifiedYesNo, which relies on the
					// Majority column coming before Quorum.
					Majority majority = Majority.Simple;
					for (int k = 0; k < fields.Length; k++)
					{
						if (k >= lastOrdinal) break;

						string s = fields[k];
						// Empty fields leave null in the item array, so the row gets the column's
						// default handling when it is added.
						if (s.Length == 0) continue;

						if (k == dataSet.Topics.VotingTypeColumn.Ordinal)
						{
							try
							{
								// Single throws InvalidOperationException when the display name
								// matches no item, or more than one.
								itemArray[k] = ParseVotingType(s);
							}
							catch (InvalidOperationException)
							{
								error = true;
								break;
							}
						}
						else if (k == dataSet.Topics.AnonymousColumn.Ordinal)
						{
							try
							{
								// Only FormatException is caught here; an OverflowException from a
								// huge number reaches the caller's catch and ends the whole
								// import, while rows already added stay.
								itemArray[k] = int.Parse(s);
							}
							catch (FormatException)
							{
								error = true;
								break;
							}
						}
						else if (k == dataSet.Topics.BallotModeColumn.Ordinal)
						{
							try
							{
								itemArray[k] = ParseBallotMode(s);
							}
							catch (InvalidOperationException)
							{
								error = true;
								break;
							}
						}
						else if (k == dataSet.Topics.MajorityColumn.Ordinal)
						{
							try
							{
								itemArray[k] = ParseMajority(s);
								// The parsed value is boxed as uint, so it is unboxed as uint
								// before the cast to Majority.
								majority = (Majority)(uint)itemArray[k];
							}
							catch (InvalidOperationException)
							{
								error = true;
								break;
							}
						}
						else if (k == dataSet.Topics.QuorumColumn.Ordinal)
						{
							// For any other majority the quorum text is dropped without being
							// checked.
							if (majority == Majority.QualifiedYesNo)
							{
								try
								{
									itemArray[k] = ParseQuorum(s);
								}
								catch (FormatException)
								{
									error = true;
									break;
								}
							}
							else // Ignore quorum
							{
								continue;
							}
						}
						else if (k == dataSet.Topics.TextColumn.Ordinal || k == dataSet.Topics.CommentColumn.Ordinal)
						{
							// normalize chritical characters
							itemArray[k] = s.Replace("\r", string.Empty).Replace("\n", Environment.NewLine);
						}
						else
						{
							itemArray[k] = s;
						}
					}

					if (!error)
					{
						try
						{
							// Rows.Add can throw, for example on a constraint violation; such a
							// line is recorded as skipped instead of stopping the import.
							dataSet.Topics.Rows.Add(itemArray);
							count++;
						}
						catch (Exception)
						{
							skipped.Add(lineNumber);
						}
					}
					else
						skipped.Add(lineNumber);
				}

				string msg = (count == 1) ? Properties.Resources.ImportLine1 : string.Format(Properties.Resources.ImportLines, count);
				if (skipped.Count > 0)
				{
					// Joins the skipped line numbers and swaps the last comma for the localized
					// And word: for "3, 5, 7", pos is 4, removing the comma gives "3, 5 7", and
					// the insert gives "3, 5 and 7".
					string lines = string.Join(", ", skipped.ToArray());
					if (skipped.Count > 1)
					{
						int pos = lines.LastIndexOf(", ");
						if (pos >= 0)
						{
							lines = lines.Remove(pos, 1).Insert(pos, " " + Properties.Resources.And);
						}
						msg += "\n" + string.Format(Properties.Resources.ImportLinesError, lines);
					}
					else
					{
						msg += "\n" + string.Format(Properties.Resources.ImportLine1Error, lines);
					}
				}

				MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			} // using
		}


		/// <summary>
		/// Index of the selected topic. It is read in Load to preselect a row and written in
		/// Closing after sorting by ID.
		/// </summary>
		public int TopicIndex { get; set; }


		private static readonly log4net.ILog log = log4net.LogManager.GetLogger("FormTopics");


		/// <summary>
		/// Lets the dataset insert a new topic, or a copy when copy is true, relative to the
		/// current topic's ID, then selects the new row by its returned ID. Nothing happens when
		/// there is no current row.
		/// </summary>
		private void InsertTopic(bool copy)
		{
			DataRowView rowView = bindingSourceTopics.Current as DataRowView;
			if (rowView != null)
			{
				DataSet4Elections.TopicsRow currentTopic = rowView.Row as DataSet4Elections.TopicsRow;
				int newID = dataSet.InsertTopic(currentTopic.ID, copy);
				bindingSourceTopics.Position = bindingSourceTopics.Find("ID", newID);
			}
		}


		private void FormTopics_Load(object sender, EventArgs e)
		{
			InitializeGrid();
			// Rows.Count includes the new-row placeholder, so with 3 topics only indexes 0 to 2
			// are selected.
			if (TopicIndex < dataGridTopics.Rows.Count - 1)
			{
				dataGridTopics.CurrentCell = dataGridTopics.Rows[TopicIndex].Cells[0];
			}
			if (dataSet.Topics.Count == 0)
			{
				dataSet.ResetTopicsSeed();
			}
		}


		private void FormTopics_Closing(object sender, FormClosingEventArgs e)
		{
			// Cancel rejects all changes in the whole dataset, not only in topics; OK calls the
			// dataset's proxy validation.
			if (DialogResult == DialogResult.Cancel)
			{
				dataSet.RejectChanges();
			}
			else if (DialogResult == DialogResult.OK)
			{
				dataSet.ValidateProxies();
			}
			// Prepare for Main form
			DataRowView rowView = bindingSourceTopics.Current as DataRowView;
			if (rowView != null)
			{
				DataSet4Elections.TopicsRow currentTopic = rowView.Row as DataSet4Elections.TopicsRow;
				// Sorting by ID first makes TopicIndex the ID-ordered position of the current
				// topic. Find returns -1 if the ID is not in the view.
				dataGridTopics.Sort(columnID, ListSortDirection.Ascending);
				TopicIndex = bindingSourceTopics.Find("ID", currentTopic.ID);
			}
		}


		/// <summary>
		/// Maps a localized voting-type name to its int value; it throws InvalidOperationException
		/// when there is no unique match.
		/// </summary>
		private int ParseVotingType(string value)
		{
			VotingTypeItem[] vtItems = columnVotingType.DataSource as VotingTypeItem[];
			VotingTypeItem vt = vtItems.Single(vt1 => vt1.DisplayName == value);
			return vt.Value;
		}


		/// <summary>
		/// Needs InitializeGrid to have filled the column's DataSource, otherwise biItems is null.
		/// </summary>
		private int ParseBallotMode(string value)
		{
			BallotItem[] biItems = columnBallotMode.DataSource as BallotItem[];
			BallotItem bi = biItems.Single(bi1 => bi1.DisplayName == value);
			return bi.Mode;
		}


		private uint ParseMajority(string value)
		{
			MajorityItem mItem = dataSet.MajorityItems.Single(mi => mi.DisplayName == value);
			return mItem.Value;
		}


		/// <summary>
		/// Accepts only unsigned decimals in the current culture with surrounding spaces, inclusive
		/// from 0 to 100. "50.5" gives 50.5, while "-5" fails to parse, stays -1 and throws.
		/// </summary>
		private double ParseQuorum(string value)
		{
			double quorum = -1;
			try
			{
				quorum = double.Parse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowDecimalPoint);
			}
			catch (FormatException)
			{ } // Handle in next if block
			if (quorum < 0 || quorum > 100)
			{
				throw new FormatException(string.Format(Properties.Resources.InvalidKeypadNumbers, 0, 100));
			}
			return quorum;
		}


		/// <summary>
		/// When visible is null the visibility is kept and only the layout is redone. The options
		/// grid takes 40% of the form width, at least 200 px (a width of 800 gives 320), and is
		/// right-aligned with the topics grid. The topic text box shrinks to leave a 6 px gap.
		/// </summary>
		private void UpdatePollOptionsView(bool? visible)
		{
			log.Debug("UpdatePollOptions " + visible);
			if (visible != null)
			{
				dataGridPollOptions.Visible = labelPollOptions.Visible = visible.Value;
			}
			if (dataGridPollOptions.Visible)
			{
				const int space = 6;
				int right = dataGridTopics.Left + dataGridTopics.Width;
				dataGridPollOptions.Width = Math.Max(Width * 4 / 10, 200);
				dataGridPollOptions.Left = labelPollOptions.Left = right - dataGridPollOptions.Width;
				textBoxTopicText.Width = dataGridPollOptions.Left - space - textBoxTopicText.Left;
			}
			else
			{
				textBoxTopicText.Width = dataGridTopics.Width;
			}
		}


		private void dataGridTopics_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			log.Debug("dataGridTopics_RowEnter " + e.ColumnIndex + "," + e.RowIndex);

			DataGridViewRow row = dataGridTopics.Rows[e.RowIndex];
			// The placeholder row has no ID, so 0 is used for its filter.
			int topID = (row.IsNewRow) ? 0 : (int)row.Cells[columnID.Index].Value;
			bindingSourceOptions.Filter = "TopID = " + topID;

			bool lockedOptions = false;
			DataRowView rowView = row.DataBoundItem as DataRowView;
			if (rowView != null)
			{
				DataSet4Elections.TopicsRow topics = rowView.Row as DataSet4Elections.TopicsRow;
				// A topic that already has a result locks its voting type and its option list.
				lockedOptions = !topics.IsResultNull();
			}
			row.Cells[columnVotingType.Index].ReadOnly = lockedOptions;

			bool isOpinionPoll = !row.IsNewRow && (int)row.Cells[columnVotingType.Index].Value == (int)VotingType.OpinionPoll;
			UpdatePollOptionsView(isOpinionPoll);
			if (isOpinionPoll)
			{
				// Adding is turned off first so that the count check below does not include a
				// placeholder row.
				dataGridPollOptions.AllowUserToAddRows = false; // changed on last edit
				if (!lockedOptions && dataGridPollOptions.Rows.Count < dataSet.maxPollOptions)
				{
					dataGridPollOptions.AllowUserToAddRows = true;
				}
				dataGridPollOptions.AllowUserToDeleteRows = !lockedOptions;
			}
		}


		/// <summary>
		/// Shows the tooltip of the majority item whose uint value matches the cell.
		/// </summary>
		private void dataGridTopics_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
		{
			if (e.ColumnIndex == columnMajority.Index && e.RowIndex >= 0)
			{
				object value = dataGridTopics[e.ColumnIndex, e.RowIndex].Value;
				if (value != null)
				{
					IEnumerable<MajorityItem> items = columnMajority.DataSource as IEnumerable<MajorityItem>;
					MajorityItem item = items.Single(mi => mi.Value == (uint)value);
					e.ToolTipText = item.TooltipText;
				}
			}
		}


		private void dataGridTopics_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			log.Debug("dataGridTopics_CellValidating '" + e.FormattedValue + "' " + e.ColumnIndex + "," + e.RowIndex);
			if (e.ColumnIndex == columnQuorum.Index)
			{
				// An empty quorum is allowed. An invalid one shows a message, keeps focus on the
				// cell and reverts the row edit.
				string quorum = Convert.ToString(e.FormattedValue);
				if (!string.IsNullOrEmpty(quorum))
				{
					try
					{
						ParseQuorum(quorum);
					}
					catch (FormatException exc)
					{
						MessageBox.Show(exc.Message, Properties.Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						bindingSourceTopics.CancelEdit();
					}
				}
			}
		}


		/// <summary>
		/// Re-applies the options view and filter after a row is committed, which covers a new
		/// topic that has only just received its ID. Cell 0 is the ID column.
		/// </summary>
		private void dataGridTopics_RowValidated(object sender, DataGridViewCellEventArgs e)
		{
			object topID = dataGridTopics.CurrentRow.Cells[0].Value;
			log.Debug("dataGridTopics_RowValidated " + e.ColumnIndex + "," + e.RowIndex + " ID=" + topID);

			if (topID != null)
			{
				UpdatePollOptionsView((int)dataGridTopics.CurrentRow.Cells[columnVotingType.Index].Value == (int)VotingType.OpinionPoll);
				bindingSourceOptions.Filter = "TopID = " + topID;
			}
		}


		/// <summary>
		/// Rewrites the data error text, replacing the data column name that follows the localized
		/// Column word up to the next apostrophe with the grid header of the column named "column"
		/// plus that name.
		/// </summary>
		private void dataGridTopics_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			string msg = e.Exception.Message;
			int pos = msg.IndexOf(Properties.Resources.Column);
			if (pos >= 0)
			{
				string name = msg.Substring(pos + 8);
				name = name.Substring(0, name.IndexOf('\''));
				DataGridViewColumn column = dataGridTopics.Columns["column" + name];
				msg = msg.Replace("'" + name, "'" + column.HeaderText);
			}
			MessageBox.Show(msg, Properties.Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}


		private void dataGridPollOptions_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// New row detection when choices added in sequence.
			log.Debug("dataGridPollOptions_CellValidating " + e.ColumnIndex + "," + e.RowIndex);
			// Once text is typed into an option row that has no TopID yet, the row is tied to the
			// current topic and given a position of one less than the grid's row count.
			if (e.ColumnIndex == columnOptionText.Index && e.FormattedValue.ToString().Length > 0)
			{
				DataGridViewRow row = dataGridPollOptions.Rows[e.RowIndex];
				// Mono gives the new row's cells no value, .NET gives them DBNull.
				if (Convert.ToString(row.Cells[columnOptionsTopID.Index].Value).Length == 0)
				{
					row.Cells[columnOptionsTopID.Index].Value = dataGridTopics.CurrentRow.Cells[columnID.Index].Value;
					row.Cells[columnOptionPosition.Index].Value = dataGridPollOptions.Rows.Count - 1;
				}
			}
		}


		private void dataGridPollOptions_RowValidated(object sender, DataGridViewCellEventArgs e)
		{
			// Only after last row edit because NewRowAllowed disables alsoon existing rows.
			log.Debug("dataGridPollOptions_RowValidated " + e.ColumnIndex + "," + e.RowIndex);
			// Adding stops only once the row at index maxPollOptions - 1 has been committed.
			if (e.RowIndex == dataSet.maxPollOptions - 1)
			{
				dataGridPollOptions.AllowUserToAddRows = false;
			}
		}


		private void dataGridPollOptions_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
		{
			log.Debug("dataGridPollOptions_UserDeletedRow");
			// After a delete, the dataset revalidates the current topic's options, and adding is
			// allowed again because the list is below its limit.
			DataRowView rowView = dataGridTopics.CurrentRow.DataBoundItem as DataRowView;
			if (rowView != null)
			{
				DataSet4Elections.TopicsRow topics = rowView.Row as DataSet4Elections.TopicsRow;
				dataSet.ValidatePollOptions(topics);
			}
			dataGridPollOptions.AllowUserToAddRows = true;
		}


		private void dataGridPollOptions_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Only informative message. No exception thrown.
			log.Debug("dataGridPollOptions_DataError " + e.ColumnIndex + "," + e.RowIndex + ". " + e.Exception.Message);
		}


		/// <summary>
		/// Lays out the form from its size. The grids and comment box span the width minus margins,
		/// and the buttons and search box align right. The topics grid gets at most 8 rows or half
		/// of the free height; for example, with 400 px free and 22 px rows it gets 176, and of the
		/// remaining 224 the topic text and options get 134 and the comment 90.
		/// </summary>
		private void FormTopics_Resize(object sender, EventArgs e)
		{
			const int space = 8;
			const int spaceButton = 6;
			const int bottom = 70; // buttonOK
			const int spaceText = 6;

			dataGridTopics.Width = textBoxComment.Width = Width - dataGridTopics.Left * 2 - space * 2;
			UpdatePollOptionsView(null);
			int right = dataGridTopics.Left + dataGridTopics.Width;
			buttonCancel.Left = right - buttonCancel.Width;
			buttonOK.Left = buttonCancel.Left - buttonOK.Width - spaceButton;
			textBoxSearch.Left = right - textBoxSearch.Width;
			labelSearch.Left = textBoxSearch.Left - labelSearch.Width - spaceButton;

			buttonOK.Top = buttonCancel.Top = Height - bottom;
			int textHeight = buttonOK.Top - dataGridTopics.Top - labelTopicText.Height - labelComment.Height - 4 * spaceText - 10;
			dataGridTopics.Height = Math.Min(dataGridTopics.RowTemplate.Height * 8, textHeight / 2);

			textHeight -= dataGridTopics.Height;
			textBoxTopicText.Height = dataGridPollOptions.Height = textHeight * 3 / 5;
			textBoxComment.Height = textHeight - textBoxTopicText.Height;

			textBoxComment.Top = buttonOK.Top - textBoxComment.Height - spaceText;
			labelComment.Top = textBoxComment.Top - spaceText - 10; // Strange adjustment: Label controls are misplaced.
			textBoxTopicText.Top = dataGridPollOptions.Top = labelComment.Top - textBoxTopicText.Height - spaceText;
			labelTopicText.Top = labelPollOptions.Top = textBoxTopicText.Top - spaceText - 10;
		}


		/// <summary>
		/// Escapes text for a DataColumn LIKE pattern: '[', ']', '*' and '%' are wrapped in
		/// brackets and a quote is doubled, so "50%" becomes "50[%]" and "O'Neil" becomes
		/// "O''Neil".
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			StringBuilder escaped = new StringBuilder();
			foreach (char c in value)
			{
				if (c == '[' || c == ']' || c == '*' || c == '%') escaped.Append('[').Append(c).Append(']');
				else if (c == '\'') escaped.Append("''");
				else escaped.Append(c);
			}
			return escaped.ToString();
		}


		private void textBoxSearch_TextChanged(object sender, EventArgs e)
		{
			string search = textBoxSearch.Text;
			if (search.Length > 0)
			{
				string escaped = EscapeLikeValue(search);
				// Matches the text anywhere in Name or Description. Digits-only input such as "12"
				// also adds "OR ID = 12".
				string filter = "Name LIKE '%" + escaped + "%' OR Description LIKE '%" + escaped + "%'";
				uint top;
				if (uint.TryParse(textBoxSearch.Text, out top))
				{
					filter += " OR ID = " + top;
				}
				bindingSourceTopics.Filter = filter;
			}
			else
			{
				bindingSourceTopics.Filter = null;
			}
		}


		private void menuItemEdit_DropDownOpening(object sender, EventArgs e)
		{
			bool enabled = false;
			DataRowView rowView = bindingSourceTopics.Current as DataRowView;
			if (rowView != null)
			{
				// Insert and duplicate need an existing topic, because InsertTopic uses its ID.
				enabled = !rowView.IsNew; // can modify data
			}
			menuItemInsert.Enabled = menuItemDuplicate.Enabled = enabled;
		}


		private void menuItemImport_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlgOpen = new OpenFileDialog();
			dlgOpen.Title = Properties.Resources.ImportAgenda;
			dlgOpen.Filter = filterFiles;
			dlgOpen.CheckFileExists = true;
			if (dlgOpen.ShowDialog() == DialogResult.OK)
			{
				// The extension check ignores case. CSV errors thrown from the parser are caught
				// here, while the plain-text import reports its own read errors.
				if (Path.GetExtension(dlgOpen.FileName).Equals(".csv", StringComparison.CurrentCultureIgnoreCase))
				{
					try
					{
						ImportTopicsCSV(dlgOpen.FileName);
					}
					catch (Exception exc)
					{
						string msg = string.Format(Properties.Resources.ImportAgendaError, exc.Message);
						MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					ImportTopics(dlgOpen.FileName);
				}
			}
		}


		private void menuItemInsert_Click(object sender, EventArgs e)
		{
			InsertTopic(false);
		}


		private void menuItemDuplicate_Click(object sender, EventArgs e)
		{
			InsertTopic(true);
		}
	}
}
