namespace PrileTix
{
    partial class FormMembers
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMembers));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridMembers = new System.Windows.Forms.DataGridView();
            this.bindingSourceMembers = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet = new PrileTix.DataSet4Elections();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.comboBoxNames = new System.Windows.Forms.ComboBox();
            this.bindingSourceMembersCombo = new System.Windows.Forms.BindingSource(this.components);
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemClearProxies = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemRegisterAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemUnregisterAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemAttendanceList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAttendanceOverview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDeleteSignatures = new System.Windows.Forms.ToolStripMenuItem();
            this.textBoxAdministrator = new System.Windows.Forms.TextBox();
            this.labelAdministrator = new System.Windows.Forms.Label();
            this.dataGridTotals = new System.Windows.Forms.DataGridView();
            this.labelProxies = new System.Windows.Forms.Label();
            this.dataGridProxyVotes = new System.Windows.Forms.DataGridView();
            this.columnTopicID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnTopicName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnTopicDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnProxyVote = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.bindingSourceProxyVotes = new System.Windows.Forms.BindingSource(this.components);
            this.labelSearch = new System.Windows.Forms.Label();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.labelBoard = new System.Windows.Forms.Label();
            this.textBoxBoard = new System.Windows.Forms.TextBox();
            this.buttonSignBoard = new System.Windows.Forms.Button();
            this.buttonSignAdministrator = new System.Windows.Forms.Button();
            this.columnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnTag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnHeads = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnProxyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnSeat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnSign = new System.Windows.Forms.DataGridViewButtonColumn();
            this.columnAttending = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnShares1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares35 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares36 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares37 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares38 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares39 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShares40 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnProxy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMembers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridTotals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridProxyVotes)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridMembers
            // 
            this.dataGridMembers.AllowUserToResizeRows = false;
            this.dataGridMembers.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridMembers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridMembers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridMembers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnID,
            this.columnName,
            this.columnTag,
            this.columnHeads,
            this.columnGroup,
            this.columnProxyName,
            this.columnSeat,
            this.columnSign,
            this.columnAttending,
            this.columnShares1,
            this.columnShares2,
            this.columnShares3,
            this.columnShares4,
            this.columnShares5,
            this.columnShares6,
            this.columnShares7,
            this.columnShares8,
            this.columnShares9,
            this.columnShares10,
            this.columnShares11,
            this.columnShares12,
            this.columnShares13,
            this.columnShares14,
            this.columnShares15,
            this.columnShares16,
            this.columnShares17,
            this.columnShares18,
            this.columnShares19,
            this.columnShares20,
            this.columnShares21,
            this.columnShares22,
            this.columnShares23,
            this.columnShares24,
            this.columnShares25,
            this.columnShares26,
            this.columnShares27,
            this.columnShares28,
            this.columnShares29,
            this.columnShares30,
            this.columnShares31,
            this.columnShares32,
            this.columnShares33,
            this.columnShares34,
            this.columnShares35,
            this.columnShares36,
            this.columnShares37,
            this.columnShares38,
            this.columnShares39,
            this.columnShares40,
            this.columnProxy});
            this.dataGridMembers.DataSource = this.bindingSourceMembers;
            resources.ApplyResources(this.dataGridMembers, "dataGridMembers");
            this.dataGridMembers.Name = "dataGridMembers";
            this.dataGridMembers.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridMembers_CellClick);
            this.dataGridMembers.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridMembers_CellDoubleClick);
            this.dataGridMembers.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridMembers_CellEnter);
            this.dataGridMembers.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridMembers_CellMouseDown);
            this.dataGridMembers.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridMembers_CellPainting);
            this.dataGridMembers.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridMembers_CellValidating);
            this.dataGridMembers.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridMembers_DataError);
            this.dataGridMembers.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridMembers_RowEnter);
            this.dataGridMembers.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridMembers_Scroll);
            // 
            // bindingSourceMembers
            // 
            this.bindingSourceMembers.DataMember = "Members";
            this.bindingSourceMembers.DataSource = this.dataSet;
            this.bindingSourceMembers.Filter = "ID > 0";
            this.bindingSourceMembers.Sort = "Name";
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "DataSet4Elections";
            this.dataSet.Locale = new System.Globalization.CultureInfo("de-DE");
            this.dataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // comboBoxNames
            // 
            this.comboBoxNames.DataSource = this.bindingSourceMembersCombo;
            this.comboBoxNames.DisplayMember = "Name";
            this.comboBoxNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxNames, "comboBoxNames");
            this.comboBoxNames.Name = "comboBoxNames";
            this.comboBoxNames.ValueMember = "ID";
            this.comboBoxNames.SelectedIndexChanged += new System.EventHandler(this.comboBoxNames_SelectedIndexChanged);
            this.comboBoxNames.Leave += new System.EventHandler(this.comboBoxNames_Leave);
            // 
            // bindingSourceMembersCombo
            // 
            this.bindingSourceMembersCombo.DataMember = "Members";
            this.bindingSourceMembersCombo.DataSource = this.dataSet;
            this.bindingSourceMembersCombo.Sort = "Name";
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEdit});
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Name = "menuStrip";
            // 
            // menuItemEdit
            // 
            this.menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemImport,
            this.menuItemClearProxies,
            this.toolStripSeparator1,
            this.menuItemRegisterAll,
            this.menuItemUnregisterAll,
            this.toolStripSeparator2,
            this.menuItemAttendanceList,
            this.menuItemAttendanceOverview,
            this.menuItemDeleteSignatures});
            this.menuItemEdit.Name = "menuItemEdit";
            resources.ApplyResources(this.menuItemEdit, "menuItemEdit");
            this.menuItemEdit.Click += new System.EventHandler(this.menuItemEdit_Click);
            // 
            // menuItemImport
            // 
            this.menuItemImport.Name = "menuItemImport";
            resources.ApplyResources(this.menuItemImport, "menuItemImport");
            this.menuItemImport.Click += new System.EventHandler(this.menuItemImport_Click);
            // 
            // menuItemClearProxies
            // 
            this.menuItemClearProxies.Name = "menuItemClearProxies";
            resources.ApplyResources(this.menuItemClearProxies, "menuItemClearProxies");
            this.menuItemClearProxies.Click += new System.EventHandler(this.menuItemClearProxies_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuItemRegisterAll
            // 
            this.menuItemRegisterAll.Name = "menuItemRegisterAll";
            resources.ApplyResources(this.menuItemRegisterAll, "menuItemRegisterAll");
            this.menuItemRegisterAll.Click += new System.EventHandler(this.menuItemRegisterAll_Click);
            // 
            // menuItemUnregisterAll
            // 
            this.menuItemUnregisterAll.Name = "menuItemUnregisterAll";
            resources.ApplyResources(this.menuItemUnregisterAll, "menuItemUnregisterAll");
            this.menuItemUnregisterAll.Click += new System.EventHandler(this.menuItemUnregisterAll_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // menuItemAttendanceList
            // 
            this.menuItemAttendanceList.Name = "menuItemAttendanceList";
            resources.ApplyResources(this.menuItemAttendanceList, "menuItemAttendanceList");
            this.menuItemAttendanceList.Click += new System.EventHandler(this.menuItemAttendanceList_Click);
            // 
            // menuItemAttendanceOverview
            // 
            this.menuItemAttendanceOverview.Name = "menuItemAttendanceOverview";
            resources.ApplyResources(this.menuItemAttendanceOverview, "menuItemAttendanceOverview");
            this.menuItemAttendanceOverview.Click += new System.EventHandler(this.menuItemAttendanceOverview_Click);
            // 
            // menuItemDeleteSignatures
            // 
            this.menuItemDeleteSignatures.Name = "menuItemDeleteSignatures";
            resources.ApplyResources(this.menuItemDeleteSignatures, "menuItemDeleteSignatures");
            this.menuItemDeleteSignatures.Click += new System.EventHandler(this.menuItemDeleteSignatures_Click);
            // 
            // textBoxAdministrator
            // 
            resources.ApplyResources(this.textBoxAdministrator, "textBoxAdministrator");
            this.textBoxAdministrator.Name = "textBoxAdministrator";
            this.textBoxAdministrator.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAdministrator_Validating);
            // 
            // labelAdministrator
            // 
            resources.ApplyResources(this.labelAdministrator, "labelAdministrator");
            this.labelAdministrator.Name = "labelAdministrator";
            // 
            // dataGridTotals
            // 
            this.dataGridTotals.AllowUserToAddRows = false;
            this.dataGridTotals.AllowUserToDeleteRows = false;
            this.dataGridTotals.AllowUserToResizeColumns = false;
            this.dataGridTotals.AllowUserToResizeRows = false;
            this.dataGridTotals.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridTotals.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridTotals.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridTotals.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.dataGridTotals.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridTotals.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridTotals, "dataGridTotals");
            this.dataGridTotals.Name = "dataGridTotals";
            this.dataGridTotals.ReadOnly = true;
            this.dataGridTotals.RowHeadersVisible = false;
            this.dataGridTotals.TabStop = false;
            // 
            // labelProxies
            // 
            resources.ApplyResources(this.labelProxies, "labelProxies");
            this.labelProxies.Name = "labelProxies";
            // 
            // dataGridProxyVotes
            // 
            this.dataGridProxyVotes.AllowUserToAddRows = false;
            this.dataGridProxyVotes.AllowUserToDeleteRows = false;
            this.dataGridProxyVotes.AutoGenerateColumns = false;
            this.dataGridProxyVotes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridProxyVotes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnTopicID,
            this.columnTopicName,
            this.columnTopicDescription,
            this.columnProxyVote});
            this.dataGridProxyVotes.DataSource = this.bindingSourceProxyVotes;
            resources.ApplyResources(this.dataGridProxyVotes, "dataGridProxyVotes");
            this.dataGridProxyVotes.Name = "dataGridProxyVotes";
            this.dataGridProxyVotes.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridProxyVotes_DataError);
            this.dataGridProxyVotes.Enter += new System.EventHandler(this.dataGridProxyVotes_Enter);
            // 
            // columnTopicID
            // 
            this.columnTopicID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnTopicID.DataPropertyName = "TopID";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnTopicID.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.columnTopicID, "columnTopicID");
            this.columnTopicID.Name = "columnTopicID";
            this.columnTopicID.ReadOnly = true;
            this.columnTopicID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnTopicName
            // 
            this.columnTopicName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnTopicName.FillWeight = 60F;
            resources.ApplyResources(this.columnTopicName, "columnTopicName");
            this.columnTopicName.Name = "columnTopicName";
            this.columnTopicName.ReadOnly = true;
            this.columnTopicName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnTopicDescription
            // 
            this.columnTopicDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.columnTopicDescription, "columnTopicDescription");
            this.columnTopicDescription.Name = "columnTopicDescription";
            this.columnTopicDescription.ReadOnly = true;
            this.columnTopicDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnProxyVote
            // 
            this.columnProxyVote.DataPropertyName = "Vote";
            resources.ApplyResources(this.columnProxyVote, "columnProxyVote");
            this.columnProxyVote.Name = "columnProxyVote";
            this.columnProxyVote.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // bindingSourceProxyVotes
            // 
            this.bindingSourceProxyVotes.DataMember = "ProxyVotes";
            this.bindingSourceProxyVotes.DataSource = this.dataSet;
            this.bindingSourceProxyVotes.Sort = "TopID";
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
            // labelBoard
            // 
            resources.ApplyResources(this.labelBoard, "labelBoard");
            this.labelBoard.Name = "labelBoard";
            // 
            // textBoxBoard
            // 
            resources.ApplyResources(this.textBoxBoard, "textBoxBoard");
            this.textBoxBoard.Name = "textBoxBoard";
            this.textBoxBoard.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxBoard_Validating);
            // 
            // buttonSignBoard
            // 
            this.buttonSignBoard.Image = global::PrileTix.Properties.Resources.Pen;
            resources.ApplyResources(this.buttonSignBoard, "buttonSignBoard");
            this.buttonSignBoard.Name = "buttonSignBoard";
            this.buttonSignBoard.UseVisualStyleBackColor = true;
            this.buttonSignBoard.Click += new System.EventHandler(this.buttonSignBoard_Click);
            // 
            // buttonSignAdministrator
            // 
            this.buttonSignAdministrator.Image = global::PrileTix.Properties.Resources.Pen;
            resources.ApplyResources(this.buttonSignAdministrator, "buttonSignAdministrator");
            this.buttonSignAdministrator.Name = "buttonSignAdministrator";
            this.buttonSignAdministrator.UseVisualStyleBackColor = true;
            this.buttonSignAdministrator.Click += new System.EventHandler(this.buttonSignAdministrator_Click);
            // 
            // columnID
            // 
            this.columnID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnID.DataPropertyName = "ID";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnID.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.columnID, "columnID");
            this.columnID.Name = "columnID";
            // 
            // columnName
            // 
            this.columnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnName.DataPropertyName = "Name";
            resources.ApplyResources(this.columnName, "columnName");
            this.columnName.Name = "columnName";
            // 
            // columnTag
            // 
            this.columnTag.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnTag.DataPropertyName = "Tag";
            resources.ApplyResources(this.columnTag, "columnTag");
            this.columnTag.Name = "columnTag";
            // 
            // columnHeads
            // 
            this.columnHeads.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.columnHeads.DataPropertyName = "Heads";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnHeads.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.columnHeads, "columnHeads");
            this.columnHeads.Name = "columnHeads";
            // 
            // columnGroup
            // 
            this.columnGroup.DataPropertyName = "GroupID";
            resources.ApplyResources(this.columnGroup, "columnGroup");
            this.columnGroup.Name = "columnGroup";
            // 
            // columnProxyName
            // 
            this.columnProxyName.DataPropertyName = "ProxyName";
            resources.ApplyResources(this.columnProxyName, "columnProxyName");
            this.columnProxyName.Name = "columnProxyName";
            this.columnProxyName.ReadOnly = true;
            // 
            // columnSeat
            // 
            this.columnSeat.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnSeat.DataPropertyName = "Seat";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnSeat.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.columnSeat, "columnSeat");
            this.columnSeat.Name = "columnSeat";
            // 
            // columnSign
            // 
            this.columnSign.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.columnSign, "columnSign");
            this.columnSign.Name = "columnSign";
            this.columnSign.Text = "Sign";
            // 
            // columnAttending
            // 
            this.columnAttending.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.columnAttending.DataPropertyName = "Attending";
            resources.ApplyResources(this.columnAttending, "columnAttending");
            this.columnAttending.Name = "columnAttending";
            this.columnAttending.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // columnShares1
            // 
            this.columnShares1.DataPropertyName = "Shares1";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares1.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.columnShares1, "columnShares1");
            this.columnShares1.Name = "columnShares1";
            // 
            // columnShares2
            // 
            this.columnShares2.DataPropertyName = "Shares2";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares2.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.columnShares2, "columnShares2");
            this.columnShares2.Name = "columnShares2";
            // 
            // columnShares3
            // 
            this.columnShares3.DataPropertyName = "Shares3";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares3.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.columnShares3, "columnShares3");
            this.columnShares3.Name = "columnShares3";
            // 
            // columnShares4
            // 
            this.columnShares4.DataPropertyName = "Shares4";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares4.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.columnShares4, "columnShares4");
            this.columnShares4.Name = "columnShares4";
            // 
            // columnShares5
            // 
            this.columnShares5.DataPropertyName = "Shares5";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares5.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.columnShares5, "columnShares5");
            this.columnShares5.Name = "columnShares5";
            // 
            // columnShares6
            // 
            this.columnShares6.DataPropertyName = "Shares6";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares6.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.columnShares6, "columnShares6");
            this.columnShares6.Name = "columnShares6";
            // 
            // columnShares7
            // 
            this.columnShares7.DataPropertyName = "Shares7";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares7.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.columnShares7, "columnShares7");
            this.columnShares7.Name = "columnShares7";
            // 
            // columnShares8
            // 
            this.columnShares8.DataPropertyName = "Shares8";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares8.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this.columnShares8, "columnShares8");
            this.columnShares8.Name = "columnShares8";
            // 
            // columnShares9
            // 
            this.columnShares9.DataPropertyName = "Shares9";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares9.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(this.columnShares9, "columnShares9");
            this.columnShares9.Name = "columnShares9";
            // 
            // columnShares10
            // 
            this.columnShares10.DataPropertyName = "Shares10";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares10.DefaultCellStyle = dataGridViewCellStyle16;
            resources.ApplyResources(this.columnShares10, "columnShares10");
            this.columnShares10.Name = "columnShares10";
            // 
            // columnShares11
            // 
            this.columnShares11.DataPropertyName = "Shares11";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares11.DefaultCellStyle = dataGridViewCellStyle17;
            resources.ApplyResources(this.columnShares11, "columnShares11");
            this.columnShares11.Name = "columnShares11";
            // 
            // columnShares12
            // 
            this.columnShares12.DataPropertyName = "Shares12";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares12.DefaultCellStyle = dataGridViewCellStyle18;
            resources.ApplyResources(this.columnShares12, "columnShares12");
            this.columnShares12.Name = "columnShares12";
            // 
            // columnShares13
            // 
            this.columnShares13.DataPropertyName = "Shares13";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares13.DefaultCellStyle = dataGridViewCellStyle19;
            resources.ApplyResources(this.columnShares13, "columnShares13");
            this.columnShares13.Name = "columnShares13";
            // 
            // columnShares14
            // 
            this.columnShares14.DataPropertyName = "Shares14";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares14.DefaultCellStyle = dataGridViewCellStyle20;
            resources.ApplyResources(this.columnShares14, "columnShares14");
            this.columnShares14.Name = "columnShares14";
            // 
            // columnShares15
            // 
            this.columnShares15.DataPropertyName = "Shares15";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares15.DefaultCellStyle = dataGridViewCellStyle21;
            resources.ApplyResources(this.columnShares15, "columnShares15");
            this.columnShares15.Name = "columnShares15";
            // 
            // columnShares16
            // 
            this.columnShares16.DataPropertyName = "Shares16";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares16.DefaultCellStyle = dataGridViewCellStyle22;
            resources.ApplyResources(this.columnShares16, "columnShares16");
            this.columnShares16.Name = "columnShares16";
            // 
            // columnShares17
            // 
            this.columnShares17.DataPropertyName = "Shares17";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares17.DefaultCellStyle = dataGridViewCellStyle23;
            resources.ApplyResources(this.columnShares17, "columnShares17");
            this.columnShares17.Name = "columnShares17";
            // 
            // columnShares18
            // 
            this.columnShares18.DataPropertyName = "Shares18";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares18.DefaultCellStyle = dataGridViewCellStyle24;
            resources.ApplyResources(this.columnShares18, "columnShares18");
            this.columnShares18.Name = "columnShares18";
            // 
            // columnShares19
            // 
            this.columnShares19.DataPropertyName = "Shares19";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares19.DefaultCellStyle = dataGridViewCellStyle25;
            resources.ApplyResources(this.columnShares19, "columnShares19");
            this.columnShares19.Name = "columnShares19";
            // 
            // columnShares20
            // 
            this.columnShares20.DataPropertyName = "Shares20";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares20.DefaultCellStyle = dataGridViewCellStyle26;
            resources.ApplyResources(this.columnShares20, "columnShares20");
            this.columnShares20.Name = "columnShares20";
            // 
            // columnShares21
            // 
            this.columnShares21.DataPropertyName = "Shares21";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares21.DefaultCellStyle = dataGridViewCellStyle27;
            resources.ApplyResources(this.columnShares21, "columnShares21");
            this.columnShares21.Name = "columnShares21";
            // 
            // columnShares22
            // 
            this.columnShares22.DataPropertyName = "Shares22";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares22.DefaultCellStyle = dataGridViewCellStyle28;
            resources.ApplyResources(this.columnShares22, "columnShares22");
            this.columnShares22.Name = "columnShares22";
            // 
            // columnShares23
            // 
            this.columnShares23.DataPropertyName = "Shares23";
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares23.DefaultCellStyle = dataGridViewCellStyle29;
            resources.ApplyResources(this.columnShares23, "columnShares23");
            this.columnShares23.Name = "columnShares23";
            // 
            // columnShares24
            // 
            this.columnShares24.DataPropertyName = "Shares24";
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares24.DefaultCellStyle = dataGridViewCellStyle30;
            resources.ApplyResources(this.columnShares24, "columnShares24");
            this.columnShares24.Name = "columnShares24";
            // 
            // columnShares25
            // 
            this.columnShares25.DataPropertyName = "Shares25";
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares25.DefaultCellStyle = dataGridViewCellStyle31;
            resources.ApplyResources(this.columnShares25, "columnShares25");
            this.columnShares25.Name = "columnShares25";
            // 
            // columnShares26
            // 
            this.columnShares26.DataPropertyName = "Shares26";
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares26.DefaultCellStyle = dataGridViewCellStyle32;
            resources.ApplyResources(this.columnShares26, "columnShares26");
            this.columnShares26.Name = "columnShares26";
            // 
            // columnShares27
            // 
            this.columnShares27.DataPropertyName = "Shares27";
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares27.DefaultCellStyle = dataGridViewCellStyle33;
            resources.ApplyResources(this.columnShares27, "columnShares27");
            this.columnShares27.Name = "columnShares27";
            // 
            // columnShares28
            // 
            this.columnShares28.DataPropertyName = "Shares28";
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares28.DefaultCellStyle = dataGridViewCellStyle34;
            resources.ApplyResources(this.columnShares28, "columnShares28");
            this.columnShares28.Name = "columnShares28";
            // 
            // columnShares29
            // 
            this.columnShares29.DataPropertyName = "Shares29";
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares29.DefaultCellStyle = dataGridViewCellStyle35;
            resources.ApplyResources(this.columnShares29, "columnShares29");
            this.columnShares29.Name = "columnShares29";
            // 
            // columnShares30
            // 
            this.columnShares30.DataPropertyName = "Shares30";
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares30.DefaultCellStyle = dataGridViewCellStyle36;
            resources.ApplyResources(this.columnShares30, "columnShares30");
            this.columnShares30.Name = "columnShares30";
            // 
            // columnShares31
            // 
            this.columnShares31.DataPropertyName = "Shares31";
            dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares31.DefaultCellStyle = dataGridViewCellStyle37;
            resources.ApplyResources(this.columnShares31, "columnShares31");
            this.columnShares31.Name = "columnShares31";
            // 
            // columnShares32
            // 
            this.columnShares32.DataPropertyName = "Shares32";
            dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares32.DefaultCellStyle = dataGridViewCellStyle38;
            resources.ApplyResources(this.columnShares32, "columnShares32");
            this.columnShares32.Name = "columnShares32";
            // 
            // columnShares33
            // 
            this.columnShares33.DataPropertyName = "Shares33";
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares33.DefaultCellStyle = dataGridViewCellStyle39;
            resources.ApplyResources(this.columnShares33, "columnShares33");
            this.columnShares33.Name = "columnShares33";
            // 
            // columnShares34
            // 
            this.columnShares34.DataPropertyName = "Shares34";
            dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares34.DefaultCellStyle = dataGridViewCellStyle40;
            resources.ApplyResources(this.columnShares34, "columnShares34");
            this.columnShares34.Name = "columnShares34";
            // 
            // columnShares35
            // 
            this.columnShares35.DataPropertyName = "Shares35";
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares35.DefaultCellStyle = dataGridViewCellStyle41;
            resources.ApplyResources(this.columnShares35, "columnShares35");
            this.columnShares35.Name = "columnShares35";
            // 
            // columnShares36
            // 
            this.columnShares36.DataPropertyName = "Shares36";
            dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares36.DefaultCellStyle = dataGridViewCellStyle42;
            resources.ApplyResources(this.columnShares36, "columnShares36");
            this.columnShares36.Name = "columnShares36";
            // 
            // columnShares37
            // 
            this.columnShares37.DataPropertyName = "Shares37";
            dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares37.DefaultCellStyle = dataGridViewCellStyle43;
            resources.ApplyResources(this.columnShares37, "columnShares37");
            this.columnShares37.Name = "columnShares37";
            // 
            // columnShares38
            // 
            this.columnShares38.DataPropertyName = "Shares38";
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares38.DefaultCellStyle = dataGridViewCellStyle44;
            resources.ApplyResources(this.columnShares38, "columnShares38");
            this.columnShares38.Name = "columnShares38";
            // 
            // columnShares39
            // 
            this.columnShares39.DataPropertyName = "Shares39";
            dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares39.DefaultCellStyle = dataGridViewCellStyle45;
            resources.ApplyResources(this.columnShares39, "columnShares39");
            this.columnShares39.Name = "columnShares39";
            // 
            // columnShares40
            // 
            this.columnShares40.DataPropertyName = "Shares40";
            dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnShares40.DefaultCellStyle = dataGridViewCellStyle46;
            resources.ApplyResources(this.columnShares40, "columnShares40");
            this.columnShares40.Name = "columnShares40";
            // 
            // columnProxy
            // 
            this.columnProxy.DataPropertyName = "Proxy";
            resources.ApplyResources(this.columnProxy, "columnProxy");
            this.columnProxy.Name = "columnProxy";
            // 
            // FormMembers
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.buttonSignBoard);
            this.Controls.Add(this.buttonSignAdministrator);
            this.Controls.Add(this.dataGridTotals);
            this.Controls.Add(this.textBoxSearch);
            this.Controls.Add(this.textBoxBoard);
            this.Controls.Add(this.textBoxAdministrator);
            this.Controls.Add(this.labelSearch);
            this.Controls.Add(this.labelBoard);
            this.Controls.Add(this.labelAdministrator);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.labelProxies);
            this.Controls.Add(this.dataGridProxyVotes);
            this.Controls.Add(this.comboBoxNames);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.dataGridMembers);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMembers";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMembers_Closing);
            this.Load += new System.EventHandler(this.FormMembers_Load);
            this.Resize += new System.EventHandler(this.FormMembers_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMembers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridTotals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridProxyVotes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridMembers;
        private System.Windows.Forms.BindingSource bindingSourceMembers;
        private DataSet4Elections dataSet;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ComboBox comboBoxNames;
        private System.Windows.Forms.BindingSource bindingSourceMembersCombo;
        private System.Windows.Forms.BindingSource bindingSourceProxyVotes;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem menuItemImport;
        private System.Windows.Forms.ToolStripMenuItem menuItemClearProxies;
        private System.Windows.Forms.ToolStripMenuItem menuItemRegisterAll;
        private System.Windows.Forms.ToolStripMenuItem menuItemUnregisterAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.TextBox textBoxAdministrator;
        private System.Windows.Forms.Label labelAdministrator;
        private System.Windows.Forms.DataGridView dataGridTotals;
        private System.Windows.Forms.Label labelProxies;
        private System.Windows.Forms.DataGridView dataGridProxyVotes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuItemAttendanceList;
        private System.Windows.Forms.ToolStripMenuItem menuItemDeleteSignatures;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnTopicID;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnTopicName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnTopicDescription;
        private System.Windows.Forms.DataGridViewComboBoxColumn columnProxyVote;
        private System.Windows.Forms.Label labelSearch;
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.Label labelBoard;
        private System.Windows.Forms.TextBox textBoxBoard;
        private System.Windows.Forms.Button buttonSignBoard;
        private System.Windows.Forms.Button buttonSignAdministrator;
        private System.Windows.Forms.ToolStripMenuItem menuItemAttendanceOverview;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnID;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnTag;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnHeads;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnProxyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnSeat;
        private System.Windows.Forms.DataGridViewButtonColumn columnSign;
        private System.Windows.Forms.DataGridViewCheckBoxColumn columnAttending;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares1;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares2;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares3;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares4;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares5;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares6;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares7;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares8;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares9;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares10;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares11;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares12;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares13;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares14;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares15;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares16;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares17;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares18;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares19;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares20;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares21;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares22;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares23;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares24;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares25;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares26;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares27;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares28;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares29;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares30;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares31;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares32;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares33;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares34;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares35;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares36;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares37;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares38;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares39;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShares40;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnProxy;
    }
}
