namespace PrileTix
{
    partial class FormSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetup));
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.comboBoxKeys = new System.Windows.Forms.ComboBox();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.buttonRegister = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxLED = new System.Windows.Forms.TextBox();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.textBoxKeypadHigh = new System.Windows.Forms.TextBox();
            this.textBoxKeypadLow = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxPercent = new System.Windows.Forms.CheckBox();
            this.bindingSourceVoting = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet4Elections = new PrileTix.DataSet4Elections();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.numUpDownQuorumAll = new System.Windows.Forms.NumericUpDown();
            this.bindingSourceMeta = new System.Windows.Forms.BindingSource(this.components);
            this.numUpDownQuorum = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.numUpDownResolution = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxResultFile = new System.Windows.Forms.TextBox();
            this.buttonResultFile = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonSaveAsSession = new System.Windows.Forms.Button();
            this.buttonSaveSession = new System.Windows.Forms.Button();
            this.buttonOpenSession = new System.Windows.Forms.Button();
            this.buttonNewSession = new System.Windows.Forms.Button();
            this.textBoxSession = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxLogoFile = new System.Windows.Forms.TextBox();
            this.buttonLogoDelete = new System.Windows.Forms.Button();
            this.buttonLogoFile = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.checkBoxShowMembers = new System.Windows.Forms.CheckBox();
            this.checkBoxAccessible = new System.Windows.Forms.CheckBox();
            this.checkBoxConnectedLED = new System.Windows.Forms.CheckBox();
            this.checkBoxNotVotedAbstains = new System.Windows.Forms.CheckBox();
            this.checkBoxAbstainIncluded = new System.Windows.Forms.CheckBox();
            this.checkBoxRevisable = new System.Windows.Forms.CheckBox();
            this.checkBoxResultByName = new System.Windows.Forms.CheckBox();
            this.checkBoxTimerStop = new System.Windows.Forms.CheckBox();
            this.checkBoxTimerEnabled = new System.Windows.Forms.CheckBox();
            this.checkBoxQuorum = new System.Windows.Forms.CheckBox();
            this.checkShowBallotMode = new System.Windows.Forms.CheckBox();
            this.checkBoxShowMajority = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxTimerPreset = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.buttonMinutes = new System.Windows.Forms.Button();
            this.dateTimePickerMeetingEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerMeetingStart = new System.Windows.Forms.DateTimePicker();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.buttonSignBoard = new System.Windows.Forms.Button();
            this.buttonSignMember = new System.Windows.Forms.Button();
            this.buttonSignChairman = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxBoard = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxOwner = new System.Windows.Forms.TextBox();
            this.textBoxChairman = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxVenueZip = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxVenueCity = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxVenueAddress = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxVenueName = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxCommunityZip = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxCommunityCity = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxCommunityAddress = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxCommunityName = new System.Windows.Forms.TextBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.textBoxLicenseKey = new System.Windows.Forms.TextBox();
            this.buttonLicense = new System.Windows.Forms.Button();
            this.textBoxLicense = new System.Windows.Forms.TextBox();
            this.labelLicense = new System.Windows.Forms.Label();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelLegal = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelProduct = new System.Windows.Forms.Label();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceVoting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet4Elections)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownQuorumAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMeta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownQuorum)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownResolution)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.comboBoxKeys);
            this.groupBox4.Controls.Add(this.buttonDisconnect);
            this.groupBox4.Controls.Add(this.buttonRegister);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.textBoxLED);
            this.groupBox4.Controls.Add(this.textBoxStatus);
            this.groupBox4.Controls.Add(this.textBoxKeypadHigh);
            this.groupBox4.Controls.Add(this.textBoxKeypadLow);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // comboBoxKeys
            // 
            resources.ApplyResources(this.comboBoxKeys, "comboBoxKeys");
            this.comboBoxKeys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeys.FormattingEnabled = true;
            this.comboBoxKeys.Items.AddRange(new object[] {
            resources.GetString("comboBoxKeys.Items"),
            resources.GetString("comboBoxKeys.Items1")});
            this.comboBoxKeys.Name = "comboBoxKeys";
            // 
            // buttonDisconnect
            // 
            resources.ApplyResources(this.buttonDisconnect, "buttonDisconnect");
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.UseVisualStyleBackColor = true;
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
            // 
            // buttonRegister
            // 
            resources.ApplyResources(this.buttonRegister, "buttonRegister");
            this.buttonRegister.Name = "buttonRegister";
            this.buttonRegister.UseVisualStyleBackColor = true;
            this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxLED
            // 
            resources.ApplyResources(this.textBoxLED, "textBoxLED");
            this.textBoxLED.Name = "textBoxLED";
            this.textBoxLED.ReadOnly = true;
            this.textBoxLED.TabStop = false;
            // 
            // textBoxStatus
            // 
            resources.ApplyResources(this.textBoxStatus, "textBoxStatus");
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.TabStop = false;
            // 
            // textBoxKeypadHigh
            // 
            resources.ApplyResources(this.textBoxKeypadHigh, "textBoxKeypadHigh");
            this.textBoxKeypadHigh.Name = "textBoxKeypadHigh";
            // 
            // textBoxKeypadLow
            // 
            resources.ApplyResources(this.textBoxKeypadLow, "textBoxKeypadLow");
            this.textBoxKeypadLow.Name = "textBoxKeypadLow";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkBoxPercent
            // 
            resources.ApplyResources(this.checkBoxPercent, "checkBoxPercent");
            this.checkBoxPercent.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceVoting, "Percentage", true));
            this.checkBoxPercent.Name = "checkBoxPercent";
            this.checkBoxPercent.UseVisualStyleBackColor = true;
            // 
            // bindingSourceVoting
            // 
            this.bindingSourceVoting.AllowNew = false;
            this.bindingSourceVoting.DataMember = "Voting";
            this.bindingSourceVoting.DataSource = this.dataSet4Elections;
            // 
            // dataSet4Elections
            // 
            this.dataSet4Elections.DataSetName = "DataSet4Elections";
            this.dataSet4Elections.Locale = new System.Globalization.CultureInfo("de-DE");
            this.dataSet4Elections.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.numUpDownQuorumAll);
            this.tabPage1.Controls.Add(this.numUpDownQuorum);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.ToolTipText = global::PrileTix.Properties.Resources.SimpleWithAbstain;
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // numUpDownQuorumAll
            // 
            resources.ApplyResources(this.numUpDownQuorumAll, "numUpDownQuorumAll");
            this.numUpDownQuorumAll.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceMeta, "QuorumAll", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N2"));
            this.numUpDownQuorumAll.DecimalPlaces = 2;
            this.numUpDownQuorumAll.Name = "numUpDownQuorumAll";
            // 
            // bindingSourceMeta
            // 
            this.bindingSourceMeta.AllowNew = false;
            this.bindingSourceMeta.DataMember = "Meta";
            this.bindingSourceMeta.DataSource = this.dataSet4Elections;
            // 
            // numUpDownQuorum
            // 
            resources.ApplyResources(this.numUpDownQuorum, "numUpDownQuorum");
            this.numUpDownQuorum.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceMeta, "Quorum", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N2"));
            this.numUpDownQuorum.DecimalPlaces = 2;
            this.numUpDownQuorum.Name = "numUpDownQuorum";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.numUpDownResolution);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.textBoxResultFile);
            this.groupBox3.Controls.Add(this.buttonResultFile);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // numUpDownResolution
            // 
            resources.ApplyResources(this.numUpDownResolution, "numUpDownResolution");
            this.numUpDownResolution.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::PrileTix.Properties.Settings.Default, "NextResolution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numUpDownResolution.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numUpDownResolution.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownResolution.Name = "numUpDownResolution";
            this.numUpDownResolution.Value = global::PrileTix.Properties.Settings.Default.NextResolution;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxResultFile
            // 
            resources.ApplyResources(this.textBoxResultFile, "textBoxResultFile");
            this.textBoxResultFile.Name = "textBoxResultFile";
            this.textBoxResultFile.ReadOnly = true;
            this.textBoxResultFile.TabStop = false;
            // 
            // buttonResultFile
            // 
            resources.ApplyResources(this.buttonResultFile, "buttonResultFile");
            this.buttonResultFile.Name = "buttonResultFile";
            this.buttonResultFile.UseVisualStyleBackColor = true;
            this.buttonResultFile.Click += new System.EventHandler(this.buttonResultFile_Click);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.buttonSaveAsSession);
            this.groupBox1.Controls.Add(this.buttonSaveSession);
            this.groupBox1.Controls.Add(this.buttonOpenSession);
            this.groupBox1.Controls.Add(this.buttonNewSession);
            this.groupBox1.Controls.Add(this.textBoxSession);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonSaveAsSession
            // 
            resources.ApplyResources(this.buttonSaveAsSession, "buttonSaveAsSession");
            this.buttonSaveAsSession.Name = "buttonSaveAsSession";
            this.buttonSaveAsSession.UseVisualStyleBackColor = true;
            this.buttonSaveAsSession.Click += new System.EventHandler(this.buttonSaveAsSession_Click);
            // 
            // buttonSaveSession
            // 
            resources.ApplyResources(this.buttonSaveSession, "buttonSaveSession");
            this.buttonSaveSession.Name = "buttonSaveSession";
            this.buttonSaveSession.UseVisualStyleBackColor = true;
            this.buttonSaveSession.Click += new System.EventHandler(this.buttonSaveSession_Click);
            // 
            // buttonOpenSession
            // 
            resources.ApplyResources(this.buttonOpenSession, "buttonOpenSession");
            this.buttonOpenSession.Name = "buttonOpenSession";
            this.buttonOpenSession.UseVisualStyleBackColor = true;
            this.buttonOpenSession.Click += new System.EventHandler(this.buttonOpenSession_Click);
            // 
            // buttonNewSession
            // 
            resources.ApplyResources(this.buttonNewSession, "buttonNewSession");
            this.buttonNewSession.Name = "buttonNewSession";
            this.buttonNewSession.UseVisualStyleBackColor = true;
            this.buttonNewSession.Click += new System.EventHandler(this.buttonNewSession_Click);
            // 
            // textBoxSession
            // 
            resources.ApplyResources(this.textBoxSession, "textBoxSession");
            this.textBoxSession.Name = "textBoxSession";
            this.textBoxSession.ReadOnly = true;
            this.textBoxSession.TabStop = false;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.textBoxLogoFile);
            this.groupBox2.Controls.Add(this.buttonLogoDelete);
            this.groupBox2.Controls.Add(this.buttonLogoFile);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // textBoxLogoFile
            // 
            resources.ApplyResources(this.textBoxLogoFile, "textBoxLogoFile");
            this.textBoxLogoFile.Name = "textBoxLogoFile";
            this.textBoxLogoFile.ReadOnly = true;
            this.textBoxLogoFile.TabStop = false;
            // 
            // buttonLogoDelete
            // 
            resources.ApplyResources(this.buttonLogoDelete, "buttonLogoDelete");
            this.buttonLogoDelete.Name = "buttonLogoDelete";
            this.buttonLogoDelete.UseVisualStyleBackColor = true;
            this.buttonLogoDelete.Click += new System.EventHandler(this.buttonLogoDelete_Click);
            // 
            // buttonLogoFile
            // 
            resources.ApplyResources(this.buttonLogoFile, "buttonLogoFile");
            this.buttonLogoFile.Name = "buttonLogoFile";
            this.buttonLogoFile.UseVisualStyleBackColor = true;
            this.buttonLogoFile.Click += new System.EventHandler(this.buttonLogoFile_Click);
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.ToolTipText = global::PrileTix.Properties.Resources.SimpleWithAbstain;
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.checkBoxShowMembers);
            this.groupBox5.Controls.Add(this.checkBoxAccessible);
            this.groupBox5.Controls.Add(this.checkBoxConnectedLED);
            this.groupBox5.Controls.Add(this.checkBoxNotVotedAbstains);
            this.groupBox5.Controls.Add(this.checkBoxAbstainIncluded);
            this.groupBox5.Controls.Add(this.checkBoxRevisable);
            this.groupBox5.Controls.Add(this.checkBoxResultByName);
            this.groupBox5.Controls.Add(this.checkBoxTimerStop);
            this.groupBox5.Controls.Add(this.checkBoxTimerEnabled);
            this.groupBox5.Controls.Add(this.checkBoxQuorum);
            this.groupBox5.Controls.Add(this.checkShowBallotMode);
            this.groupBox5.Controls.Add(this.checkBoxShowMajority);
            this.groupBox5.Controls.Add(this.checkBoxPercent);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.textBoxTimerPreset);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // checkBoxShowMembers
            // 
            resources.ApplyResources(this.checkBoxShowMembers, "checkBoxShowMembers");
            this.checkBoxShowMembers.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceVoting, "ShowMembers", true));
            this.checkBoxShowMembers.Name = "checkBoxShowMembers";
            this.checkBoxShowMembers.UseVisualStyleBackColor = true;
            // 
            // checkBoxAccessible
            // 
            resources.ApplyResources(this.checkBoxAccessible, "checkBoxAccessible");
            this.checkBoxAccessible.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceVoting, "Accessible", true));
            this.checkBoxAccessible.Name = "checkBoxAccessible";
            this.checkBoxAccessible.UseVisualStyleBackColor = true;
            // 
            // checkBoxConnectedLED
            // 
            resources.ApplyResources(this.checkBoxConnectedLED, "checkBoxConnectedLED");
            this.checkBoxConnectedLED.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceVoting, "ConnectedLED", true));
            this.checkBoxConnectedLED.Name = "checkBoxConnectedLED";
            this.checkBoxConnectedLED.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotVotedAbstains
            // 
            resources.ApplyResources(this.checkBoxNotVotedAbstains, "checkBoxNotVotedAbstains");
            this.checkBoxNotVotedAbstains.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceVoting, "NotVotedAbstains", true));
            this.checkBoxNotVotedAbstains.Name = "checkBoxNotVotedAbstains";
            this.checkBoxNotVotedAbstains.UseVisualStyleBackColor = true;
            // 
            // checkBoxAbstainIncluded
            // 
            resources.ApplyResources(this.checkBoxAbstainIncluded, "checkBoxAbstainIncluded");
            this.checkBoxAbstainIncluded.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceVoting, "AbstainIncluded", true));
            this.checkBoxAbstainIncluded.Name = "checkBoxAbstainIncluded";
            this.checkBoxAbstainIncluded.UseVisualStyleBackColor = true;
            // 
            // checkBoxRevisable
            // 
            resources.ApplyResources(this.checkBoxRevisable, "checkBoxRevisable");
            this.checkBoxRevisable.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceVoting, "Revisable", true));
            this.checkBoxRevisable.Name = "checkBoxRevisable";
            this.checkBoxRevisable.UseVisualStyleBackColor = true;
            // 
            // checkBoxResultByName
            // 
            resources.ApplyResources(this.checkBoxResultByName, "checkBoxResultByName");
            this.checkBoxResultByName.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceVoting, "IndividualResults", true));
            this.checkBoxResultByName.Name = "checkBoxResultByName";
            this.checkBoxResultByName.UseVisualStyleBackColor = true;
            // 
            // checkBoxTimerStop
            // 
            resources.ApplyResources(this.checkBoxTimerStop, "checkBoxTimerStop");
            this.checkBoxTimerStop.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceVoting, "TimerAutoStop", true));
            this.checkBoxTimerStop.Name = "checkBoxTimerStop";
            this.checkBoxTimerStop.UseVisualStyleBackColor = true;
            // 
            // checkBoxTimerEnabled
            // 
            resources.ApplyResources(this.checkBoxTimerEnabled, "checkBoxTimerEnabled");
            this.checkBoxTimerEnabled.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceVoting, "TimerEnabled", true));
            this.checkBoxTimerEnabled.Name = "checkBoxTimerEnabled";
            this.checkBoxTimerEnabled.UseVisualStyleBackColor = true;
            this.checkBoxTimerEnabled.CheckedChanged += new System.EventHandler(this.checkBoxTimerEnabled_CheckedChanged);
            // 
            // checkBoxQuorum
            // 
            resources.ApplyResources(this.checkBoxQuorum, "checkBoxQuorum");
            this.checkBoxQuorum.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceVoting, "Quorum", true));
            this.checkBoxQuorum.Name = "checkBoxQuorum";
            this.checkBoxQuorum.UseVisualStyleBackColor = true;
            // 
            // checkShowBallotMode
            // 
            resources.ApplyResources(this.checkShowBallotMode, "checkShowBallotMode");
            this.checkShowBallotMode.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceVoting, "ShowBallotMode", true));
            this.checkShowBallotMode.Name = "checkShowBallotMode";
            this.checkShowBallotMode.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowMajority
            // 
            resources.ApplyResources(this.checkBoxShowMajority, "checkBoxShowMajority");
            this.checkBoxShowMajority.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceVoting, "ShowMajority", true));
            this.checkBoxShowMajority.Name = "checkBoxShowMajority";
            this.checkBoxShowMajority.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // textBoxTimerPreset
            // 
            resources.ApplyResources(this.textBoxTimerPreset, "textBoxTimerPreset");
            this.textBoxTimerPreset.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceVoting, "TimerPreset", true));
            this.textBoxTimerPreset.Name = "textBoxTimerPreset";
            this.textBoxTimerPreset.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxTimerPreset_Validating);
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.buttonMinutes);
            this.tabPage3.Controls.Add(this.dateTimePickerMeetingEnd);
            this.tabPage3.Controls.Add(this.dateTimePickerMeetingStart);
            this.tabPage3.Controls.Add(this.label19);
            this.tabPage3.Controls.Add(this.label18);
            this.tabPage3.Controls.Add(this.groupBox8);
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.ToolTipText = global::PrileTix.Properties.Resources.SimpleWithAbstain;
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // buttonMinutes
            // 
            resources.ApplyResources(this.buttonMinutes, "buttonMinutes");
            this.buttonMinutes.Name = "buttonMinutes";
            this.buttonMinutes.UseVisualStyleBackColor = true;
            this.buttonMinutes.Click += new System.EventHandler(this.buttonMinutes_Click);
            // 
            // dateTimePickerMeetingEnd
            // 
            resources.ApplyResources(this.dateTimePickerMeetingEnd, "dateTimePickerMeetingEnd");
            this.dateTimePickerMeetingEnd.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceMeta, "MeetingEnd", true));
            this.dateTimePickerMeetingEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerMeetingEnd.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerMeetingEnd.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerMeetingEnd.Name = "dateTimePickerMeetingEnd";
            // 
            // dateTimePickerMeetingStart
            // 
            resources.ApplyResources(this.dateTimePickerMeetingStart, "dateTimePickerMeetingStart");
            this.dateTimePickerMeetingStart.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceMeta, "MeetingStart", true));
            this.dateTimePickerMeetingStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerMeetingStart.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerMeetingStart.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerMeetingStart.Name = "dateTimePickerMeetingStart";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // groupBox8
            // 
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Controls.Add(this.buttonSignBoard);
            this.groupBox8.Controls.Add(this.buttonSignMember);
            this.groupBox8.Controls.Add(this.buttonSignChairman);
            this.groupBox8.Controls.Add(this.label20);
            this.groupBox8.Controls.Add(this.label21);
            this.groupBox8.Controls.Add(this.textBoxBoard);
            this.groupBox8.Controls.Add(this.label22);
            this.groupBox8.Controls.Add(this.textBoxOwner);
            this.groupBox8.Controls.Add(this.textBoxChairman);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // buttonSignBoard
            // 
            resources.ApplyResources(this.buttonSignBoard, "buttonSignBoard");
            this.buttonSignBoard.Name = "buttonSignBoard";
            this.buttonSignBoard.UseVisualStyleBackColor = true;
            this.buttonSignBoard.Click += new System.EventHandler(this.buttonSignBoard_Click);
            // 
            // buttonSignMember
            // 
            resources.ApplyResources(this.buttonSignMember, "buttonSignMember");
            this.buttonSignMember.Name = "buttonSignMember";
            this.buttonSignMember.UseVisualStyleBackColor = true;
            this.buttonSignMember.Click += new System.EventHandler(this.buttonSignMember_Click);
            // 
            // buttonSignChairman
            // 
            resources.ApplyResources(this.buttonSignChairman, "buttonSignChairman");
            this.buttonSignChairman.Name = "buttonSignChairman";
            this.buttonSignChairman.UseVisualStyleBackColor = true;
            this.buttonSignChairman.Click += new System.EventHandler(this.buttonSignChairman_Click);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // textBoxBoard
            // 
            resources.ApplyResources(this.textBoxBoard, "textBoxBoard");
            this.textBoxBoard.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMeta, "Board", true));
            this.textBoxBoard.Name = "textBoxBoard";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // textBoxOwner
            // 
            resources.ApplyResources(this.textBoxOwner, "textBoxOwner");
            this.textBoxOwner.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMeta, "Member", true));
            this.textBoxOwner.Name = "textBoxOwner";
            // 
            // textBoxChairman
            // 
            resources.ApplyResources(this.textBoxChairman, "textBoxChairman");
            this.textBoxChairman.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMeta, "Chairman", true));
            this.textBoxChairman.Name = "textBoxChairman";
            // 
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Controls.Add(this.label14);
            this.groupBox7.Controls.Add(this.textBoxVenueZip);
            this.groupBox7.Controls.Add(this.label15);
            this.groupBox7.Controls.Add(this.textBoxVenueCity);
            this.groupBox7.Controls.Add(this.label16);
            this.groupBox7.Controls.Add(this.textBoxVenueAddress);
            this.groupBox7.Controls.Add(this.label17);
            this.groupBox7.Controls.Add(this.textBoxVenueName);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // textBoxVenueZip
            // 
            resources.ApplyResources(this.textBoxVenueZip, "textBoxVenueZip");
            this.textBoxVenueZip.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMeta, "VenueZip", true));
            this.textBoxVenueZip.Name = "textBoxVenueZip";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // textBoxVenueCity
            // 
            resources.ApplyResources(this.textBoxVenueCity, "textBoxVenueCity");
            this.textBoxVenueCity.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMeta, "VenueCity", true));
            this.textBoxVenueCity.Name = "textBoxVenueCity";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // textBoxVenueAddress
            // 
            resources.ApplyResources(this.textBoxVenueAddress, "textBoxVenueAddress");
            this.textBoxVenueAddress.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMeta, "VenueAddress", true));
            this.textBoxVenueAddress.Name = "textBoxVenueAddress";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // textBoxVenueName
            // 
            resources.ApplyResources(this.textBoxVenueName, "textBoxVenueName");
            this.textBoxVenueName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMeta, "VenueName", true));
            this.textBoxVenueName.Name = "textBoxVenueName";
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Controls.Add(this.label10);
            this.groupBox6.Controls.Add(this.textBoxCommunityZip);
            this.groupBox6.Controls.Add(this.label11);
            this.groupBox6.Controls.Add(this.textBoxCommunityCity);
            this.groupBox6.Controls.Add(this.label12);
            this.groupBox6.Controls.Add(this.textBoxCommunityAddress);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Controls.Add(this.textBoxCommunityName);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // textBoxCommunityZip
            // 
            resources.ApplyResources(this.textBoxCommunityZip, "textBoxCommunityZip");
            this.textBoxCommunityZip.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMeta, "CommunityZip", true));
            this.textBoxCommunityZip.Name = "textBoxCommunityZip";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // textBoxCommunityCity
            // 
            resources.ApplyResources(this.textBoxCommunityCity, "textBoxCommunityCity");
            this.textBoxCommunityCity.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMeta, "CommunityCity", true));
            this.textBoxCommunityCity.Name = "textBoxCommunityCity";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // textBoxCommunityAddress
            // 
            resources.ApplyResources(this.textBoxCommunityAddress, "textBoxCommunityAddress");
            this.textBoxCommunityAddress.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMeta, "CommunityAddress", true));
            this.textBoxCommunityAddress.Name = "textBoxCommunityAddress";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // textBoxCommunityName
            // 
            resources.ApplyResources(this.textBoxCommunityName, "textBoxCommunityName");
            this.textBoxCommunityName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMeta, "CommunityName", true));
            this.textBoxCommunityName.Name = "textBoxCommunityName";
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Controls.Add(this.label7);
            this.tabPage4.Controls.Add(this.comboBoxLanguage);
            this.tabPage4.Controls.Add(this.textBoxLicenseKey);
            this.tabPage4.Controls.Add(this.buttonLicense);
            this.tabPage4.Controls.Add(this.textBoxLicense);
            this.tabPage4.Controls.Add(this.labelLicense);
            this.tabPage4.Controls.Add(this.pictureBoxLogo);
            this.tabPage4.Controls.Add(this.labelLegal);
            this.tabPage4.Controls.Add(this.labelVersion);
            this.tabPage4.Controls.Add(this.labelCopyright);
            this.tabPage4.Controls.Add(this.labelProduct);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.ToolTipText = global::PrileTix.Properties.Resources.SimpleWithAbstain;
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // comboBoxLanguage
            // 
            resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
            this.comboBoxLanguage.DisplayMember = "Name";
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.ValueMember = "Code";
            // 
            // textBoxLicenseKey
            // 
            resources.ApplyResources(this.textBoxLicenseKey, "textBoxLicenseKey");
            this.textBoxLicenseKey.Name = "textBoxLicenseKey";
            this.textBoxLicenseKey.TextChanged += new System.EventHandler(this.textBoxLicenseKey_TextChanged);
            // 
            // buttonLicense
            // 
            resources.ApplyResources(this.buttonLicense, "buttonLicense");
            this.buttonLicense.Name = "buttonLicense";
            this.buttonLicense.UseVisualStyleBackColor = true;
            this.buttonLicense.Click += new System.EventHandler(this.buttonLicense_Click);
            // 
            // textBoxLicense
            // 
            resources.ApplyResources(this.textBoxLicense, "textBoxLicense");
            this.textBoxLicense.Name = "textBoxLicense";
            this.textBoxLicense.ReadOnly = true;
            this.textBoxLicense.TabStop = false;
            // 
            // labelLicense
            // 
            resources.ApplyResources(this.labelLicense, "labelLicense");
            this.labelLicense.Name = "labelLicense";
            // 
            // pictureBoxLogo
            // 
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.BackColor = System.Drawing.Color.White;
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.TabStop = false;
            // 
            // labelLegal
            // 
            resources.ApplyResources(this.labelLegal, "labelLegal");
            this.labelLegal.Name = "labelLegal";
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
            // 
            // labelCopyright
            // 
            resources.ApplyResources(this.labelCopyright, "labelCopyright");
            this.labelCopyright.Name = "labelCopyright";
            // 
            // labelProduct
            // 
            resources.ApplyResources(this.labelProduct, "labelProduct");
            this.labelProduct.Name = "labelProduct";
            // 
            // FormSetup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetup";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.Load += new System.EventHandler(this.Form_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceVoting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet4Elections)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownQuorumAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMeta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownQuorum)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownResolution)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxKeypadHigh;
        private System.Windows.Forms.TextBox textBoxKeypadLow;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox checkBoxPercent;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Label labelProduct;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelLegal;
        private System.Windows.Forms.CheckBox checkBoxTimerEnabled;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxTimerPreset;
        private System.Windows.Forms.CheckBox checkBoxTimerStop;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBoxSession;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxLogoFile;
        private System.Windows.Forms.Button buttonLogoDelete;
        private System.Windows.Forms.Button buttonLogoFile;
        private System.Windows.Forms.Button buttonNewSession;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBoxResultFile;
        private System.Windows.Forms.Button buttonResultFile;
        private System.Windows.Forms.CheckBox checkBoxResultByName;
        private System.Windows.Forms.TextBox textBoxLicenseKey;
        private System.Windows.Forms.Button buttonLicense;
        private System.Windows.Forms.TextBox textBoxLicense;
        private System.Windows.Forms.Label labelLicense;
        private System.Windows.Forms.Button buttonSaveAsSession;
        private System.Windows.Forms.Button buttonSaveSession;
        private System.Windows.Forms.Button buttonOpenSession;
        public System.Windows.Forms.TextBox textBoxStatus;
        public System.Windows.Forms.TextBox textBoxLED;
        public System.Windows.Forms.Button buttonRegister;
        private System.Windows.Forms.CheckBox checkBoxRevisable;
        private System.Windows.Forms.CheckBox checkBoxConnectedLED;
        public System.Windows.Forms.Button buttonDisconnect;
        private System.Windows.Forms.CheckBox checkBoxAccessible;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.NumericUpDown numUpDownResolution;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxQuorum;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox comboBoxKeys;
        private System.Windows.Forms.NumericUpDown numUpDownQuorum;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBoxNotVotedAbstains;
        public System.Windows.Forms.CheckBox checkBoxAbstainIncluded;
        private System.Windows.Forms.CheckBox checkBoxShowMembers;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button buttonMinutes;
        private System.Windows.Forms.DateTimePicker dateTimePickerMeetingEnd;
        private System.Windows.Forms.DateTimePicker dateTimePickerMeetingStart;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button buttonSignBoard;
        private System.Windows.Forms.Button buttonSignMember;
        private System.Windows.Forms.Button buttonSignChairman;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBoxBoard;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox textBoxOwner;
        private System.Windows.Forms.TextBox textBoxChairman;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxVenueZip;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxVenueCity;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBoxVenueAddress;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBoxVenueName;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxCommunityZip;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxCommunityCity;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBoxCommunityAddress;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxCommunityName;
        private System.Windows.Forms.NumericUpDown numUpDownQuorumAll;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.BindingSource bindingSourceMeta;
        private DataSet4Elections dataSet4Elections;
        private System.Windows.Forms.BindingSource bindingSourceVoting;
        private System.Windows.Forms.CheckBox checkShowBallotMode;
        private System.Windows.Forms.CheckBox checkBoxShowMajority;
    }
}
