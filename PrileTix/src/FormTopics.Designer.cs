namespace PrileTix
{
	partial class FormTopics
	{
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTopics));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGridTopics = new System.Windows.Forms.DataGridView();
			this.columnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnVotingType = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.columnAttendanceQueck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.columnAnonymous = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.columnBallotMode = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.columnMajority = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.columnQuorum = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bindingSourceTopics = new System.Windows.Forms.BindingSource(this.components);
			this.dataSet = new DataSet4Elections();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemDuplicate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemImport = new System.Windows.Forms.ToolStripMenuItem();
			this.labelSearch = new System.Windows.Forms.Label();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.textBoxTopicText = new System.Windows.Forms.TextBox();
			this.labelTopicText = new System.Windows.Forms.Label();
			this.dataGridPollOptions = new System.Windows.Forms.DataGridView();
			this.columnOptionPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnOptionText = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnOptionsTopID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bindingSourceOptions = new System.Windows.Forms.BindingSource(this.components);
			this.labelPollOptions = new System.Windows.Forms.Label();
			this.iDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.textBoxComment = new System.Windows.Forms.TextBox();
			this.labelComment = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dataGridTopics)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
			this.menuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridPollOptions)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridTopics
			// 
			resources.ApplyResources(this.dataGridTopics, "dataGridTopics");
			this.dataGridTopics.AllowUserToResizeRows = false;
			this.dataGridTopics.AutoGenerateColumns = false;
			this.dataGridTopics.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridTopics.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.columnID,
			this.columnName,
			this.columnDescription,
			this.columnVotingType,
			this.columnAttendanceQueck,
			this.columnAnonymous,
			this.columnBallotMode,
			this.columnMajority,
			this.columnQuorum});
			this.dataGridTopics.DataSource = this.bindingSourceTopics;
			this.dataGridTopics.Name = "dataGridTopics";
			this.dataGridTopics.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dataGridTopics_CellToolTipTextNeeded);
			this.dataGridTopics.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridTopics_CellValidating);
			this.dataGridTopics.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridTopics_DataError);
			this.dataGridTopics.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridTopics_RowEnter);
			this.dataGridTopics.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridTopics_RowValidated);
			// 
			// columnID
			// 
			this.columnID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.columnID.DataPropertyName = "ID";
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.columnID.DefaultCellStyle = dataGridViewCellStyle1;
			this.columnID.Frozen = true;
			resources.ApplyResources(this.columnID, "columnID");
			this.columnID.Name = "columnID";
			// 
			// columnName
			// 
			this.columnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.columnName.DataPropertyName = "Name";
			this.columnName.FillWeight = 57.82609F;
			resources.ApplyResources(this.columnName, "columnName");
			this.columnName.Name = "columnName";
			this.columnName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// columnDescription
			// 
			this.columnDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.columnDescription.DataPropertyName = "Description";
			this.columnDescription.FillWeight = 96.37682F;
			resources.ApplyResources(this.columnDescription, "columnDescription");
			this.columnDescription.Name = "columnDescription";
			// 
			// columnVotingType
			// 
			this.columnVotingType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.columnVotingType.DataPropertyName = "VotingType";
			resources.ApplyResources(this.columnVotingType, "columnVotingType");
			this.columnVotingType.Name = "columnVotingType";
			this.columnVotingType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.columnVotingType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// columnAttendanceQueck
			// 
			this.columnAttendanceQueck.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			this.columnAttendanceQueck.DataPropertyName = "AttendanceCheck";
			resources.ApplyResources(this.columnAttendanceQueck, "columnAttendanceQueck");
			this.columnAttendanceQueck.Name = "columnAttendanceQueck";
			this.columnAttendanceQueck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// columnAnonymous
			// 
			this.columnAnonymous.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			this.columnAnonymous.DataPropertyName = "Anonymous";
			resources.ApplyResources(this.columnAnonymous, "columnAnonymous");
			this.columnAnonymous.Name = "columnAnonymous";
			this.columnAnonymous.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// columnBallotMode
			// 
			this.columnBallotMode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.columnBallotMode.DataPropertyName = "BallotMode";
			this.columnBallotMode.FillWeight = 55.7971F;
			resources.ApplyResources(this.columnBallotMode, "columnBallotMode");
			this.columnBallotMode.Name = "columnBallotMode";
			this.columnBallotMode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.columnBallotMode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// columnMajority
			// 
			this.columnMajority.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.columnMajority.DataPropertyName = "Majority";
			resources.ApplyResources(this.columnMajority, "columnMajority");
			this.columnMajority.Name = "columnMajority";
			this.columnMajority.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.columnMajority.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// columnQuorum
			// 
			this.columnQuorum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			this.columnQuorum.DataPropertyName = "Quorum";
			resources.ApplyResources(this.columnQuorum, "columnQuorum");
			this.columnQuorum.Name = "columnQuorum";
			// 
			// bindingSourceTopics
			// 
			this.bindingSourceTopics.DataMember = "Topics";
			this.bindingSourceTopics.DataSource = this.dataSet;
			this.bindingSourceTopics.Sort = "ID";
			// 
			// dataSet
			// 
			this.dataSet.DataSetName = "DataSet4Elections";
			this.dataSet.Locale = new System.Globalization.CultureInfo("de-DE");
			this.dataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// menuStrip
			// 
			resources.ApplyResources(this.menuStrip, "menuStrip");
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemEdit});
			this.menuStrip.Name = "menuStrip";
			// 
			// menuItemEdit
			// 
			resources.ApplyResources(this.menuItemEdit, "menuItemEdit");
			this.menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemInsert,
			this.menuItemDuplicate,
			this.toolStripSeparator1,
			this.menuItemImport});
			this.menuItemEdit.Name = "menuItemEdit";
			this.menuItemEdit.DropDownOpening += new System.EventHandler(this.menuItemEdit_DropDownOpening);
			// 
			// menuItemInsert
			// 
			resources.ApplyResources(this.menuItemInsert, "menuItemInsert");
			this.menuItemInsert.Name = "menuItemInsert";
			this.menuItemInsert.Click += new System.EventHandler(this.menuItemInsert_Click);
			// 
			// menuItemDuplicate
			// 
			resources.ApplyResources(this.menuItemDuplicate, "menuItemDuplicate");
			this.menuItemDuplicate.Name = "menuItemDuplicate";
			this.menuItemDuplicate.Click += new System.EventHandler(this.menuItemDuplicate_Click);
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// menuItemImport
			// 
			resources.ApplyResources(this.menuItemImport, "menuItemImport");
			this.menuItemImport.Name = "menuItemImport";
			this.menuItemImport.Click += new System.EventHandler(this.menuItemImport_Click);
			// 
			// labelSearch
			// 
			resources.ApplyResources(this.labelSearch, "labelSearch");
			this.labelSearch.Name = "labelSearch";
			// 
			// textBoxSearch
			// 
			resources.ApplyResources(this.textBoxSearch, "textBoxSearch");
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
			// 
			// textBoxTopicText
			// 
			this.textBoxTopicText.AcceptsReturn = true;
			resources.ApplyResources(this.textBoxTopicText, "textBoxTopicText");
			this.textBoxTopicText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceTopics, "Text", true));
			this.textBoxTopicText.Name = "textBoxTopicText";
			// 
			// labelTopicText
			// 
			resources.ApplyResources(this.labelTopicText, "labelTopicText");
			this.labelTopicText.Name = "labelTopicText";
			// 
			// dataGridPollOptions
			// 
			resources.ApplyResources(this.dataGridPollOptions, "dataGridPollOptions");
			this.dataGridPollOptions.AllowUserToResizeRows = false;
			this.dataGridPollOptions.AutoGenerateColumns = false;
			this.dataGridPollOptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridPollOptions.ColumnHeadersVisible = false;
			this.dataGridPollOptions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.columnOptionPosition,
			this.columnOptionText,
			this.columnOptionsTopID});
			this.dataGridPollOptions.DataSource = this.bindingSourceOptions;
			this.dataGridPollOptions.Name = "dataGridPollOptions";
			this.dataGridPollOptions.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridPollOptions_CellValidating);
			this.dataGridPollOptions.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridPollOptions_DataError);
			this.dataGridPollOptions.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridPollOptions_RowValidated);
			this.dataGridPollOptions.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridPollOptions_UserDeletedRow);
			// 
			// columnOptionPosition
			// 
			this.columnOptionPosition.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.columnOptionPosition.DataPropertyName = "Position";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.columnOptionPosition.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.columnOptionPosition, "columnOptionPosition");
			this.columnOptionPosition.Name = "columnOptionPosition";
			this.columnOptionPosition.ReadOnly = true;
			// 
			// columnOptionText
			// 
			this.columnOptionText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.columnOptionText.DataPropertyName = "Text";
			resources.ApplyResources(this.columnOptionText, "columnOptionText");
			this.columnOptionText.Name = "columnOptionText";
			// 
			// columnOptionsTopID
			// 
			this.columnOptionsTopID.DataPropertyName = "TopID";
			resources.ApplyResources(this.columnOptionsTopID, "columnOptionsTopID");
			this.columnOptionsTopID.Name = "columnOptionsTopID";
			this.columnOptionsTopID.ReadOnly = true;
			this.columnOptionsTopID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// bindingSourceOptions
			// 
			this.bindingSourceOptions.DataMember = "PollOptions";
			this.bindingSourceOptions.DataSource = this.dataSet;
			this.bindingSourceOptions.Sort = "Position";
			// 
			// labelPollOptions
			// 
			resources.ApplyResources(this.labelPollOptions, "labelPollOptions");
			this.labelPollOptions.Name = "labelPollOptions";
			// 
			// iDDataGridViewTextBoxColumn
			// 
			this.iDDataGridViewTextBoxColumn.DataPropertyName = "ID";
			resources.ApplyResources(this.iDDataGridViewTextBoxColumn, "iDDataGridViewTextBoxColumn");
			this.iDDataGridViewTextBoxColumn.Name = "iDDataGridViewTextBoxColumn";
			// 
			// nameDataGridViewTextBoxColumn
			// 
			this.nameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
			resources.ApplyResources(this.nameDataGridViewTextBoxColumn, "nameDataGridViewTextBoxColumn");
			this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
			// 
			// textBoxComment
			// 
			this.textBoxComment.AcceptsReturn = true;
			resources.ApplyResources(this.textBoxComment, "textBoxComment");
			this.textBoxComment.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceTopics, "Comment", true));
			this.textBoxComment.Name = "textBoxComment";
			// 
			// labelComment
			// 
			resources.ApplyResources(this.labelComment, "labelComment");
			this.labelComment.Name = "labelComment";
			// 
			// FormTopics
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.dataGridPollOptions);
			this.Controls.Add(this.labelPollOptions);
			this.Controls.Add(this.labelComment);
			this.Controls.Add(this.labelTopicText);
			this.Controls.Add(this.textBoxComment);
			this.Controls.Add(this.textBoxTopicText);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxSearch);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.dataGridTopics);
			this.Controls.Add(this.labelSearch);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormTopics";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTopics_Closing);
			this.Load += new System.EventHandler(this.FormTopics_Load);
			this.Resize += new System.EventHandler(this.FormTopics_Resize);
			((System.ComponentModel.ISupportInitialize)(this.dataGridTopics)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridPollOptions)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.DataGridView dataGridTopics;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.BindingSource bindingSourceTopics;
		private DataSet4Elections dataSet;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem menuItemEdit;
		private System.Windows.Forms.ToolStripMenuItem menuItemImport;
		private System.Windows.Forms.ToolStripMenuItem menuItemInsert;
		private System.Windows.Forms.ToolStripMenuItem menuItemDuplicate;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.TextBox textBoxTopicText;
		private System.Windows.Forms.Label labelTopicText;
		private System.Windows.Forms.DataGridView dataGridPollOptions;
		private System.Windows.Forms.DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
		private System.Windows.Forms.BindingSource bindingSourceOptions;
		private System.Windows.Forms.Label labelPollOptions;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnOptionPosition;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnOptionText;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnOptionsTopID;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnID;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnDescription;
		private System.Windows.Forms.DataGridViewComboBoxColumn columnVotingType;
		private System.Windows.Forms.DataGridViewCheckBoxColumn columnAttendanceQueck;
		private System.Windows.Forms.DataGridViewCheckBoxColumn columnAnonymous;
		private System.Windows.Forms.DataGridViewComboBoxColumn columnBallotMode;
		private System.Windows.Forms.DataGridViewComboBoxColumn columnMajority;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnQuorum;
		private System.Windows.Forms.TextBox textBoxComment;
		private System.Windows.Forms.Label labelComment;
	}
}
