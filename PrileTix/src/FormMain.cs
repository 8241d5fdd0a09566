using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VoteCollector;
using VoteCollector.Devices;

namespace PrileTix {

	public class FormMain : Form {

		/// <summary>
		/// These delegate types let the methods called by the XML-RPC server re-enter themselves on
		/// the UI thread through Control.Invoke. Each signature must match the method it wraps, or
		/// the Invoke call fails at run time.
		/// </summary>
		public delegate string GetMembersDelegate();
		public delegate string GetMembersTemplateDelegate();
		public delegate string GetMembersTotalsDelegate();
		public delegate string GetSelMembersDelegate(string filter);
		public delegate int RegisterMemberDelegate(Int32 ID, Int32 seat, Boolean attending, Byte[] signature);

		/// <summary>
		/// Identifier handed to the VoteCollector constructor together with the service address;
		/// its meaning is defined by that library.
		/// </summary>
		const UInt32 PRODUCT_ID = 80;

		/// <summary>
		/// Caps how many grids sit side by side. It also bounds the width and margin tables in
		/// LoadMembersGrids, which have exactly six entries. More grids than this are split into
		/// panes that Ctrl-T cycles through.
		/// </summary>
		const Int32 maxGridsPerView = 6;
		/// <summary>
		/// Number of timer1 ticks without mouse movement before the buttons and cursor are hidden.
		/// timer1 gets no interval here, so it runs at the Windows Forms default of 100 ms, which
		/// gives about five seconds.
		/// </summary>
		const Int32 timeout = 50;

		/// <summary>
		/// Rows per grid. It starts at 17 and is recomputed in Form_Load from the free height
		/// divided by the 30-pixel row template. LoadMembersGrids uses it to cut the sorted member
		/// list into grids.
		/// </summary>
		Int32 linesPerGrid = 17;

		/// <summary>
		/// Serializes the countdown decrement and the automatic stop in timerVoting_Tick.
		/// </summary>
		Object countDownLock = new Object();

		static readonly log4net.ILog log = log4net.LogManager.GetLogger("FormMain");

		/// <summary>
		/// The two prompts are rebuilt whenever the keypad base connects or disconnects, because
		/// the keys to press depend on the device.
		/// </summary>
		String promptCheckAttendance;
		String promptVoting;

		/// <summary>
		/// Set only when the connected device name matches one of two known prefixes. It shows the
		/// key-layout combo box in the setup form and allows the two-abstain key remapping.
		/// </summary>
		Boolean keyMapEnabled;
		/// <summary>
		/// Copied to and from formSetup. Together with keyMapEnabled it swaps keypad keys 2 and 3
		/// in Yes/No/Abstain votes, so 3 means No and 2 means Abstain.
		/// </summary>
		Boolean twoAbstains;

		DataSet4Elections dataSet;

		/// <summary>
		/// Index 0 (blue) marks 'has voted' for secret ballots and polls. Indexes 1–3 (green, red,
		/// gold) colour open Yes, No and Abstain votes. voteCellStyle is parallel, so a vote value
		/// indexes it directly.
		/// </summary>
		Color[] voteColor;
		DataGridViewCellStyle[] voteCellStyle;

		FormSetup formSetup;
		FormMembers formMembers;
		FormTopics formTopics;

		/// <summary>
		/// Created once in the constructor and reused for every topic. Grids past gridCount are
		/// only hidden, never removed.
		/// </summary>
		MembersGridView[] membersGrids;

		/// <summary>
		/// gridCount is the number of filled grids, gridsPerView the number shown at once,
		/// gridPaneCount how many such views exist, and visibleGridPane the one on screen.
		/// ClearMembersGrids resets all four together.
		/// </summary>
		Int32 gridCount;
		Int32 gridsPerView;
		Int32 gridPaneCount;
		Int32 visibleGridPane;

		/// <summary>
		/// Position of the current topic in the Topics table sorted by ID, not the topic's ID
		/// itself.
		/// </summary>
		Int32 topicIndex;

		DataSet4Elections.TopicsRow currentTopicRow;

		Int32 timerTicks;

		/// <summary>
		/// Last seen cursor position. MouseMove events that report no real movement do not reveal
		/// the buttons again.
		/// </summary>
		Point mousePos;

		public VoteCollector.VoteCollector vc;

		/// <summary>
		/// Keypad number range set by Connect and passed to every PrepareVoting call.
		/// </summary>
		Int32 minKeypad;
		Int32 maxKeypad;

		/// <summary>
		/// Connection status text and LED colour, mirrored into the setup form and the on-screen
		/// oval. A red baseColor keeps TryEnableVoting from enabling Start.
		/// </summary>
		String baseStatus;
		Color baseColor;

		/// <summary>
		/// True between a successful StartPolling and StopPolling. While it holds, topic
		/// navigation, the members and topics dialogs, and UpdateButtonPreviousNext do nothing.
		/// </summary>
		Boolean isPolling;
		/// <summary>
		/// Set when PrepareVoting returns -9. After a lost connection comes back, it keeps the LED
		/// from turning green and re-appends the licence notice.
		/// </summary>
		Boolean noLicense;

		/// <summary>
		/// Keyed by member ID. One entry exists per listed member, with its keypad, proxy keypad,
		/// current vote and grid position. Because Voter is a struct, every change must be written
		/// back through the indexer.
		/// </summary>
		Dictionary<Int32, Voter> voters;

		enum PollingSource { Keypads, Keyboard, random }

		PollingSource pollingSource;

		/// <summary>
		/// delegateCount counts listed members, headCount sums their Heads, and voteCount counts
		/// members whose vote arrived. After a stored result is loaded, voteCount instead holds the
		/// heads that voted.
		/// </summary>
		Int32 delegateCount;
		UInt32 headCount;
		Int32 voteCount;

		/// <summary>
		/// Simulated keypad for keyboard voting. Each digit key votes for it and advances it,
		/// wrapping from KeypadMax back to 1; 'r' resets it to 1.
		/// </summary>
		Int32 keypadID;

		/// <summary>
		/// Raised when voting stops, when a stored result is shown, and at load. ClearVotes
		/// performs its full reset of labels, bars and grid cells only while this is set, and then
		/// lowers it.
		/// </summary>
		Boolean mustClear;
		Boolean showingResult;

		/// <summary>
		/// Normally the topic's ballot mode. Ctrl-G/Ctrl-W toggle it to Heads and back, and
		/// QualifiedYesNo results are shown in Heads; ClearVotes restores it.
		/// </summary>
		BallotMode currentBallotMode;

		/// <summary>
		/// Sum of the current ballot mode's share column over the listed members. It stays 0 in
		/// Heads mode.
		/// </summary>
		Double currentWeight;

		/// <summary>
		/// result[vote, column] holds totals per vote value, with row 0 for 'not voted'. Column 0
		/// counts heads and column i the i-th share column. weightCount[column] is the same total
		/// over all listed voters.
		/// </summary>
		Decimal[,] result;
		Decimal[] weightCount;

		/// <summary>
		/// Set by LoadMembersGrids when the listed members alone cannot reach the topic's required
		/// attendance. It shows labelPrinciple with the insufficient-attendance notice.
		/// </summary>
		Boolean cannotMeetQuorum;

		public Boolean ShowingResult {
			get { return this.showingResult; }
		}		

		/// <summary>
		/// Seconds left in the voting countdown; timerVoting ticks once per second.
		/// </summary>
		Int32 countDownTime;

		/// <summary>
		/// Created only when the configured port lies in 1024–65535. This form is registered on it,
		/// so its public methods answer remote calls.
		/// </summary>
		Nwc.XmlRpc.XmlRpcServer rpcServer;

		private Boolean IsYesNoAbstain {
			get {
				return (this.currentTopicRow != null && this.currentTopicRow.VotingType == (Int32)VotingType.YesNoAbstain);
			}
		}

		/// <summary>
		/// Also true when no topic is loaded, so an empty agenda behaves like a roll call, while
		/// IsYesNoAbstain and IsOpinionPoll are both false then.
		/// </summary>
		private Boolean IsAttendanceCheck {
			get {
				return (this.currentTopicRow == null || this.currentTopicRow.VotingType == (Int32)VotingType.AttendanceCheck);
			}
		}

		private Boolean IsOpinionPoll {
			get {
				return (this.currentTopicRow != null && this.currentTopicRow.VotingType == (Int32)VotingType.OpinionPoll);
			}
		}

		/// <summary>
		/// Disconnects the keypad base on every Dispose call, including finalizer-style calls with
		/// disposing false, after the designer components are released.
		/// </summary>
		protected override void Dispose(Boolean disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}

			Disconnect();

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button buttonStart;
		private System.Windows.Forms.Button buttonStop;
		private System.Windows.Forms.Button buttonClear;
		private System.Windows.Forms.Button buttonSetup;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonPrevious;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelDelegates;
		private System.Windows.Forms.Label labelVotes;
		private System.Windows.Forms.Label labelPrompt;
		private System.Windows.Forms.Label labelDelegateCount;
		private System.Windows.Forms.Label labelVoteCount;
		private System.Windows.Forms.PictureBox pictureBoxLogo;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button buttonMinimize;
		private System.Windows.Forms.Timer timerVoting;
		private System.Windows.Forms.Button buttonMembers;
		private System.Windows.Forms.Button buttonTopics;
		private System.Windows.Forms.Panel panelResult;
		private System.Windows.Forms.Label labelYes;
		private System.Windows.Forms.Label labelNo;
		private System.Windows.Forms.Label labelVotes1;
		private System.Windows.Forms.Label labelVotes2;
		private System.Windows.Forms.Label labelVotes3;
		private System.Windows.Forms.Label labelAbstain;
		private System.Windows.Forms.Label labelBarYellow;
		private System.Windows.Forms.Label labelBarRed;
		private System.Windows.Forms.Label labelBarGreen;
		private System.Windows.Forms.Panel panelGrids;
		private System.Windows.Forms.Label labelCountDown;
		private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
		private Microsoft.VisualBasic.PowerPacks.OvalShape ovalShapeConnected;
		private System.Windows.Forms.Button buttonFirst;
		private System.Windows.Forms.Button buttonLast;
		private System.Windows.Forms.Label labelMajority;
		private System.Windows.Forms.Label labelVotes4;
		private System.Windows.Forms.Label labelNotVoted;
		private System.Windows.Forms.Label labelBarGray;
		private System.Windows.Forms.Label labelQuorum;
		private System.Windows.Forms.Label labelPrinciple;
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.Panel panelOpinionPoll;
		private System.Windows.Forms.Label labelPollVote1;
		private System.Windows.Forms.Label labelPollBar1;
		private System.Windows.Forms.Label labelPollOption1;
		private System.Windows.Forms.Label labelPollVote2;
		private System.Windows.Forms.Label labelPollBar2;
		private System.Windows.Forms.Label labelPollOption2;
		private System.Windows.Forms.Label labelPollVote5;
		private System.Windows.Forms.Label labelPollVote4;
		private System.Windows.Forms.Label labelPollVote3;
		private System.Windows.Forms.Label labelPollBar5;
		private System.Windows.Forms.Label labelPollBar4;
		private System.Windows.Forms.Label labelPollBar3;
		private System.Windows.Forms.Label labelPollOption5;
		private System.Windows.Forms.Label labelPollOption4;
		private System.Windows.Forms.Label labelPollOption3;

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.buttonStart = new System.Windows.Forms.Button();
			this.buttonStop = new System.Windows.Forms.Button();
			this.buttonClear = new System.Windows.Forms.Button();
			this.buttonSetup = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.labelTitle = new System.Windows.Forms.Label();
			this.buttonPrevious = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.labelDelegates = new System.Windows.Forms.Label();
			this.labelVotes = new System.Windows.Forms.Label();
			this.labelPrompt = new System.Windows.Forms.Label();
			this.labelDelegateCount = new System.Windows.Forms.Label();
			this.labelVoteCount = new System.Windows.Forms.Label();
			this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.buttonMinimize = new System.Windows.Forms.Button();
			this.buttonMembers = new System.Windows.Forms.Button();
			this.buttonTopics = new System.Windows.Forms.Button();
			this.buttonFirst = new System.Windows.Forms.Button();
			this.buttonLast = new System.Windows.Forms.Button();
			this.panelResult = new System.Windows.Forms.Panel();
			this.labelYes = new System.Windows.Forms.Label();
			this.labelNo = new System.Windows.Forms.Label();
			this.labelVotes1 = new System.Windows.Forms.Label();
			this.labelVotes2 = new System.Windows.Forms.Label();
			this.labelVotes4 = new System.Windows.Forms.Label();
			this.labelVotes3 = new System.Windows.Forms.Label();
			this.labelQuorum = new System.Windows.Forms.Label();
			this.labelNotVoted = new System.Windows.Forms.Label();
			this.labelBarGray = new System.Windows.Forms.Label();
			this.labelAbstain = new System.Windows.Forms.Label();
			this.labelBarYellow = new System.Windows.Forms.Label();
			this.labelBarRed = new System.Windows.Forms.Label();
			this.labelBarGreen = new System.Windows.Forms.Label();
			this.panelGrids = new System.Windows.Forms.Panel();
			this.labelCountDown = new System.Windows.Forms.Label();
			this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
			this.ovalShapeConnected = new Microsoft.VisualBasic.PowerPacks.OvalShape();
			this.labelMajority = new System.Windows.Forms.Label();
			this.labelPrinciple = new System.Windows.Forms.Label();
			this.labelText = new System.Windows.Forms.Label();
			this.timerVoting = new System.Windows.Forms.Timer(this.components);
			this.panelOpinionPoll = new System.Windows.Forms.Panel();
			this.labelPollOption1 = new System.Windows.Forms.Label();
			this.labelPollBar1 = new System.Windows.Forms.Label();
			this.labelPollVote1 = new System.Windows.Forms.Label();
			this.labelPollOption2 = new System.Windows.Forms.Label();
			this.labelPollBar2 = new System.Windows.Forms.Label();
			this.labelPollVote2 = new System.Windows.Forms.Label();
			this.labelPollVote3 = new System.Windows.Forms.Label();
			this.labelPollBar3 = new System.Windows.Forms.Label();
			this.labelPollOption3 = new System.Windows.Forms.Label();
			this.labelPollOption4 = new System.Windows.Forms.Label();
			this.labelPollBar4 = new System.Windows.Forms.Label();
			this.labelPollVote4 = new System.Windows.Forms.Label();
			this.labelPollOption5 = new System.Windows.Forms.Label();
			this.labelPollBar5 = new System.Windows.Forms.Label();
			this.labelPollVote5 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
			this.panelResult.SuspendLayout();
			this.panelOpinionPoll.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonStart
			// 
			this.buttonStart.BackColor = System.Drawing.SystemColors.Window;
			this.buttonStart.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.buttonStart, "buttonStart");
			this.buttonStart.Name = "buttonStart";
			this.toolTip1.SetToolTip(this.buttonStart, resources.GetString("buttonStart.ToolTip"));
			this.buttonStart.UseVisualStyleBackColor = false;
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			this.buttonStart.Enter += new System.EventHandler(this.button_Enter);
			// 
			// buttonStop
			// 
			this.buttonStop.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.buttonStop, "buttonStop");
			this.buttonStop.Name = "buttonStop";
			this.toolTip1.SetToolTip(this.buttonStop, resources.GetString("buttonStop.ToolTip"));
			this.buttonStop.UseVisualStyleBackColor = false;
			this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
			this.buttonStop.Enter += new System.EventHandler(this.button_Enter);
			// 
			// buttonClear
			// 
			this.buttonClear.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.buttonClear, "buttonClear");
			this.buttonClear.Name = "buttonClear";
			this.toolTip1.SetToolTip(this.buttonClear, resources.GetString("buttonClear.ToolTip"));
			this.buttonClear.UseVisualStyleBackColor = false;
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			this.buttonClear.Enter += new System.EventHandler(this.button_Enter);
			// 
			// buttonSetup
			// 
			this.buttonSetup.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.buttonSetup, "buttonSetup");
			this.buttonSetup.Name = "buttonSetup";
			this.toolTip1.SetToolTip(this.buttonSetup, resources.GetString("buttonSetup.ToolTip"));
			this.buttonSetup.UseVisualStyleBackColor = false;
			this.buttonSetup.Click += new System.EventHandler(this.buttonSetup_Click);
			this.buttonSetup.Enter += new System.EventHandler(this.button_Enter);
			// 
			// buttonClose
			// 
			this.buttonClose.BackColor = System.Drawing.SystemColors.Window;
			this.buttonClose.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.toolTip1.SetToolTip(this.buttonClose, resources.GetString("buttonClose.ToolTip"));
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			this.buttonClose.Enter += new System.EventHandler(this.button_Enter);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// labelTitle
			// 
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.labelTitle.Name = "labelTitle";
			this.toolTip1.SetToolTip(this.labelTitle, resources.GetString("labelTitle.ToolTip"));
			this.labelTitle.DoubleClick += new System.EventHandler(this.labelTitle_DoubleClick);
			this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// buttonPrevious
			// 
			this.buttonPrevious.BackColor = System.Drawing.SystemColors.Window;
			this.buttonPrevious.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
			this.buttonPrevious.Name = "buttonPrevious";
			this.toolTip1.SetToolTip(this.buttonPrevious, resources.GetString("buttonPrevious.ToolTip"));
			this.buttonPrevious.UseVisualStyleBackColor = false;
			this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
			this.buttonPrevious.Enter += new System.EventHandler(this.button_Enter);
			// 
			// buttonNext
			// 
			this.buttonNext.BackColor = System.Drawing.SystemColors.Window;
			this.buttonNext.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.buttonNext, "buttonNext");
			this.buttonNext.Name = "buttonNext";
			this.toolTip1.SetToolTip(this.buttonNext, resources.GetString("buttonNext.ToolTip"));
			this.buttonNext.UseVisualStyleBackColor = false;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			this.buttonNext.Enter += new System.EventHandler(this.button_Enter);
			// 
			// labelDelegates
			// 
			resources.ApplyResources(this.labelDelegates, "labelDelegates");
			this.labelDelegates.Name = "labelDelegates";
			this.labelDelegates.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelVotes
			// 
			resources.ApplyResources(this.labelVotes, "labelVotes");
			this.labelVotes.Name = "labelVotes";
			this.labelVotes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelPrompt
			// 
			resources.ApplyResources(this.labelPrompt, "labelPrompt");
			this.labelPrompt.Name = "labelPrompt";
			this.labelPrompt.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelDelegateCount
			// 
			resources.ApplyResources(this.labelDelegateCount, "labelDelegateCount");
			this.labelDelegateCount.Name = "labelDelegateCount";
			this.labelDelegateCount.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelVoteCount
			// 
			resources.ApplyResources(this.labelVoteCount, "labelVoteCount");
			this.labelVoteCount.Name = "labelVoteCount";
			this.labelVoteCount.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// pictureBoxLogo
			// 
			resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
			this.pictureBoxLogo.Name = "pictureBoxLogo";
			this.pictureBoxLogo.TabStop = false;
			// 
			// buttonMinimize
			// 
			this.buttonMinimize.BackColor = System.Drawing.SystemColors.Window;
			this.buttonMinimize.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonMinimize.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.buttonMinimize, "buttonMinimize");
			this.buttonMinimize.Name = "buttonMinimize";
			this.toolTip1.SetToolTip(this.buttonMinimize, resources.GetString("buttonMinimize.ToolTip"));
			this.buttonMinimize.UseVisualStyleBackColor = false;
			this.buttonMinimize.Click += new System.EventHandler(this.buttonMinimize_Click);
			this.buttonMinimize.Enter += new System.EventHandler(this.button_Enter);
			// 
			// buttonMembers
			// 
			this.buttonMembers.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.buttonMembers, "buttonMembers");
			this.buttonMembers.Name = "buttonMembers";
			this.toolTip1.SetToolTip(this.buttonMembers, resources.GetString("buttonMembers.ToolTip"));
			this.buttonMembers.UseVisualStyleBackColor = false;
			this.buttonMembers.Click += new System.EventHandler(this.buttonMembers_Click);
			this.buttonMembers.Enter += new System.EventHandler(this.button_Enter);
			// 
			// buttonTopics
			// 
			this.buttonTopics.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.buttonTopics, "buttonTopics");
			this.buttonTopics.Name = "buttonTopics";
			this.toolTip1.SetToolTip(this.buttonTopics, resources.GetString("buttonTopics.ToolTip"));
			this.buttonTopics.UseVisualStyleBackColor = false;
			this.buttonTopics.Click += new System.EventHandler(this.buttonTopics_Click);
			this.buttonTopics.Enter += new System.EventHandler(this.button_Enter);
			// 
			// buttonFirst
			// 
			this.buttonFirst.BackColor = System.Drawing.SystemColors.Window;
			this.buttonFirst.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.buttonFirst, "buttonFirst");
			this.buttonFirst.Name = "buttonFirst";
			this.toolTip1.SetToolTip(this.buttonFirst, resources.GetString("buttonFirst.ToolTip"));
			this.buttonFirst.UseVisualStyleBackColor = false;
			this.buttonFirst.Click += new System.EventHandler(this.buttonFirst_Click);
			this.buttonFirst.Enter += new System.EventHandler(this.button_Enter);
			// 
			// buttonLast
			// 
			this.buttonLast.BackColor = System.Drawing.SystemColors.Window;
			this.buttonLast.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.buttonLast, "buttonLast");
			this.buttonLast.Name = "buttonLast";
			this.toolTip1.SetToolTip(this.buttonLast, resources.GetString("buttonLast.ToolTip"));
			this.buttonLast.UseVisualStyleBackColor = false;
			this.buttonLast.Click += new System.EventHandler(this.buttonLast_Click);
			this.buttonLast.Enter += new System.EventHandler(this.button_Enter);
			// 
			// panelResult
			// 
			this.panelResult.Controls.Add(this.labelYes);
			this.panelResult.Controls.Add(this.labelNo);
			this.panelResult.Controls.Add(this.labelVotes1);
			this.panelResult.Controls.Add(this.labelVotes2);
			this.panelResult.Controls.Add(this.labelVotes4);
			this.panelResult.Controls.Add(this.labelVotes3);
			this.panelResult.Controls.Add(this.labelQuorum);
			this.panelResult.Controls.Add(this.labelNotVoted);
			this.panelResult.Controls.Add(this.labelBarGray);
			this.panelResult.Controls.Add(this.labelAbstain);
			this.panelResult.Controls.Add(this.labelBarYellow);
			this.panelResult.Controls.Add(this.labelBarRed);
			this.panelResult.Controls.Add(this.labelBarGreen);
			resources.ApplyResources(this.panelResult, "panelResult");
			this.panelResult.Name = "panelResult";
			this.panelResult.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelYes
			// 
			resources.ApplyResources(this.labelYes, "labelYes");
			this.labelYes.Name = "labelYes";
			this.labelYes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelNo
			// 
			resources.ApplyResources(this.labelNo, "labelNo");
			this.labelNo.Name = "labelNo";
			this.labelNo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelVotes1
			// 
			resources.ApplyResources(this.labelVotes1, "labelVotes1");
			this.labelVotes1.Name = "labelVotes1";
			this.labelVotes1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelVotes2
			// 
			resources.ApplyResources(this.labelVotes2, "labelVotes2");
			this.labelVotes2.Name = "labelVotes2";
			this.labelVotes2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelVotes4
			// 
			resources.ApplyResources(this.labelVotes4, "labelVotes4");
			this.labelVotes4.Name = "labelVotes4";
			this.labelVotes4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelVotes3
			// 
			resources.ApplyResources(this.labelVotes3, "labelVotes3");
			this.labelVotes3.Name = "labelVotes3";
			this.labelVotes3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelQuorum
			// 
			resources.ApplyResources(this.labelQuorum, "labelQuorum");
			this.labelQuorum.Name = "labelQuorum";
			this.labelQuorum.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelNotVoted
			// 
			resources.ApplyResources(this.labelNotVoted, "labelNotVoted");
			this.labelNotVoted.Name = "labelNotVoted";
			this.labelNotVoted.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelBarGray
			// 
			this.labelBarGray.BackColor = System.Drawing.Color.LightGray;
			this.labelBarGray.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.labelBarGray, "labelBarGray");
			this.labelBarGray.Name = "labelBarGray";
			this.labelBarGray.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelAbstain
			// 
			resources.ApplyResources(this.labelAbstain, "labelAbstain");
			this.labelAbstain.Name = "labelAbstain";
			this.labelAbstain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelBarYellow
			// 
			this.labelBarYellow.BackColor = System.Drawing.Color.Gold;
			this.labelBarYellow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.labelBarYellow, "labelBarYellow");
			this.labelBarYellow.Name = "labelBarYellow";
			this.labelBarYellow.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelBarRed
			// 
			this.labelBarRed.BackColor = System.Drawing.Color.Tomato;
			this.labelBarRed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.labelBarRed, "labelBarRed");
			this.labelBarRed.Name = "labelBarRed";
			this.labelBarRed.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelBarGreen
			// 
			this.labelBarGreen.BackColor = System.Drawing.Color.LimeGreen;
			this.labelBarGreen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.labelBarGreen, "labelBarGreen");
			this.labelBarGreen.Name = "labelBarGreen";
			this.labelBarGreen.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// panelGrids
			// 
			resources.ApplyResources(this.panelGrids, "panelGrids");
			this.panelGrids.Name = "panelGrids";
			this.panelGrids.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelCountDown
			// 
			resources.ApplyResources(this.labelCountDown, "labelCountDown");
			this.labelCountDown.Name = "labelCountDown";
			this.labelCountDown.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// shapeContainer1
			// 
			resources.ApplyResources(this.shapeContainer1, "shapeContainer1");
			this.shapeContainer1.Name = "shapeContainer1";
			this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.ovalShapeConnected});
			this.shapeContainer1.TabStop = false;
			// 
			// ovalShapeConnected
			// 
			resources.ApplyResources(this.ovalShapeConnected, "ovalShapeConnected");
			this.ovalShapeConnected.Name = "ovalShapeConnected";
			// 
			// labelMajority
			// 
			resources.ApplyResources(this.labelMajority, "labelMajority");
			this.labelMajority.Name = "labelMajority";
			this.labelMajority.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelPrinciple
			// 
			resources.ApplyResources(this.labelPrinciple, "labelPrinciple");
			this.labelPrinciple.Name = "labelPrinciple";
			this.labelPrinciple.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// labelText
			// 
			this.labelText.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.labelText, "labelText");
			this.labelText.Name = "labelText";
			this.labelText.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			// 
			// timerVoting
			// 
			this.timerVoting.Interval = 1000;
			this.timerVoting.Tick += new System.EventHandler(this.timerVoting_Tick);
			// 
			// panelOpinionPoll
			// 
			this.panelOpinionPoll.Controls.Add(this.labelPollOption1);
			this.panelOpinionPoll.Controls.Add(this.labelPollBar1);
			this.panelOpinionPoll.Controls.Add(this.labelPollVote1);
			this.panelOpinionPoll.Controls.Add(this.labelPollOption2);
			this.panelOpinionPoll.Controls.Add(this.labelPollBar2);
			this.panelOpinionPoll.Controls.Add(this.labelPollVote2);
			this.panelOpinionPoll.Controls.Add(this.labelPollOption3);
			this.panelOpinionPoll.Controls.Add(this.labelPollBar3);
			this.panelOpinionPoll.Controls.Add(this.labelPollVote3);
			this.panelOpinionPoll.Controls.Add(this.labelPollOption4);
			this.panelOpinionPoll.Controls.Add(this.labelPollBar4);
			this.panelOpinionPoll.Controls.Add(this.labelPollVote4);
			this.panelOpinionPoll.Controls.Add(this.labelPollOption5);
			this.panelOpinionPoll.Controls.Add(this.labelPollBar5);
			this.panelOpinionPoll.Controls.Add(this.labelPollVote5);
			resources.ApplyResources(this.panelOpinionPoll, "panelOpinionPoll");
			this.panelOpinionPoll.Name = "panelOpinionPoll";
			// 
			// labelPollOption1
			// 
			resources.ApplyResources(this.labelPollOption1, "labelPollOption1");
			this.labelPollOption1.Name = "labelPollOption1";
			// 
			// labelPollBar1
			// 
			this.labelPollBar1.BackColor = System.Drawing.Color.OliveDrab;
			this.labelPollBar1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.labelPollBar1, "labelPollBar1");
			this.labelPollBar1.Name = "labelPollBar1";
			// 
			// labelPollVote1
			// 
			resources.ApplyResources(this.labelPollVote1, "labelPollVote1");
			this.labelPollVote1.Name = "labelPollVote1";
			// 
			// labelPollOption2
			// 
			resources.ApplyResources(this.labelPollOption2, "labelPollOption2");
			this.labelPollOption2.Name = "labelPollOption2";
			// 
			// labelPollBar2
			// 
			this.labelPollBar2.BackColor = System.Drawing.Color.OliveDrab;
			this.labelPollBar2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.labelPollBar2, "labelPollBar2");
			this.labelPollBar2.Name = "labelPollBar2";
			// 
			// labelPollVote2
			// 
			resources.ApplyResources(this.labelPollVote2, "labelPollVote2");
			this.labelPollVote2.Name = "labelPollVote2";
			// 
			// labelPollVote3
			// 
			resources.ApplyResources(this.labelPollVote3, "labelPollVote3");
			this.labelPollVote3.Name = "labelPollVote3";
			// 
			// labelPollBar3
			// 
			this.labelPollBar3.BackColor = System.Drawing.Color.OliveDrab;
			this.labelPollBar3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.labelPollBar3, "labelPollBar3");
			this.labelPollBar3.Name = "labelPollBar3";
			// 
			// labelPollOption3
			// 
			resources.ApplyResources(this.labelPollOption3, "labelPollOption3");
			this.labelPollOption3.Name = "labelPollOption3";
			// 
			// labelPollOption4
			// 
			resources.ApplyResources(this.labelPollOption4, "labelPollOption4");
			this.labelPollOption4.Name = "labelPollOption4";
			// 
			// labelPollBar4
			// 
			this.labelPollBar4.BackColor = System.Drawing.Color.OliveDrab;
			this.labelPollBar4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.labelPollBar4, "labelPollBar4");
			this.labelPollBar4.Name = "labelPollBar4";
			// 
			// labelPollVote4
			// 
			resources.ApplyResources(this.labelPollVote4, "labelPollVote4");
			this.labelPollVote4.Name = "labelPollVote4";
			// 
			// labelPollOption5
			// 
			resources.ApplyResources(this.labelPollOption5, "labelPollOption5");
			this.labelPollOption5.Name = "labelPollOption5";
			// 
			// labelPollBar5
			// 
			this.labelPollBar5.BackColor = System.Drawing.Color.OliveDrab;
			this.labelPollBar5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.labelPollBar5, "labelPollBar5");
			this.labelPollBar5.Name = "labelPollBar5";
			// 
			// labelPollVote5
			// 
			resources.ApplyResources(this.labelPollVote5, "labelPollVote5");
			this.labelPollVote5.Name = "labelPollVote5";
			// 
			// FormMain
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.labelText);
			this.Controls.Add(this.panelOpinionPoll);
			this.Controls.Add(this.labelPrinciple);
			this.Controls.Add(this.labelMajority);
			this.Controls.Add(this.buttonLast);
			this.Controls.Add(this.buttonFirst);
			this.Controls.Add(this.panelGrids);
			this.Controls.Add(this.panelResult);
			this.Controls.Add(this.pictureBoxLogo);
			this.Controls.Add(this.labelCountDown);
			this.Controls.Add(this.labelPrompt);
			this.Controls.Add(this.labelVotes);
			this.Controls.Add(this.labelVoteCount);
			this.Controls.Add(this.labelDelegateCount);
			this.Controls.Add(this.labelDelegates);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.buttonMinimize);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonSetup);
			this.Controls.Add(this.buttonTopics);
			this.Controls.Add(this.buttonMembers);
			this.Controls.Add(this.buttonClear);
			this.Controls.Add(this.buttonStop);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonPrevious);
			this.Controls.Add(this.buttonStart);
			this.Controls.Add(this.shapeContainer1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "FormMain";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
			this.Load += new System.EventHandler(this.Form_Load);
			this.DoubleClick += new System.EventHandler(this.membersGrid_DoubleClick);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form_KeyPress);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
			this.panelResult.ResumeLayout(false);
			this.panelResult.PerformLayout();
			this.panelOpinionPoll.ResumeLayout(false);
			this.panelOpinionPoll.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Settings are upgraded before anything reads them. The grid pool exists before the
		/// dataset and VoteCollector are configured, and the XML-RPC server is only registered
		/// here; Form_Load starts it. Voting begins with keyboard input until a connection event
		/// switches to keypads.
		/// </summary>
		public FormMain() {

			UpdateSettings();

			InitializeComponent();

			SuspendLayout();
			// Each pooled grid forwards double-clicks to the members dialog and mouse moves to the
			// button reveal, like the form itself.
			this.membersGrids = new MembersGridView[60];
			for (Int32 i = 0; i < membersGrids.Length; i++) {
				MembersGridView grid = new MembersGridView();
				grid.DoubleClick += new EventHandler(membersGrid_DoubleClick);
				grid.MouseMove += new MouseEventHandler(Form_MouseMove);

				membersGrids[i] = grid;
				panelGrids.Controls.Add(grid);
            }
            // Layout is suspended while the 60 grids are added and done once afterwards.
            ResumeLayout(false);
            PerformLayout();

            this.dataSet = new DataSet4Elections();
            dataSet.LocalizeMembersTemplate();
            // The dataset locale follows the UI culture. It is the keypad language below and
            // selects the de-CH quorum rule in LoadMembersGrids.
            dataSet.Locale = System.Threading.Thread.CurrentThread.CurrentUICulture;
            dataSet.CreateMajorityCollection();

            // Order matters: position 0 is the neutral 'voted' colour and 1–3 follow the vote
            // values, because the styles are indexed by vote.
            this.voteColor = new Color[] { Color.CornflowerBlue, Color.LimeGreen, Color.Tomato, Color.Gold };
            this.voteCellStyle = new DataGridViewCellStyle[voteColor.Length];
            for (Int32 i = 0; i < voteColor.Length; i++) {
                DataGridViewCellStyle voteStyle = new DataGridViewCellStyle();
                voteStyle.BackColor = voteColor[i];
                voteCellStyle[i] = voteStyle; 
            }

            this.vc = new VoteCollector.VoteCollector(PRODUCT_ID, "http://localhost:8030/");
            vc.Language = dataSet.Locale.TwoLetterISOLanguageName;
            vc.Power = Properties.Settings.Default.Power;
            vc.Band = Properties.Settings.Default.Band;
            vc.SubmitKey = Properties.Settings.Default.SubmitKey;
            vc.Messaging = Properties.Settings.Default.Messaging;
            vc.Backlight = Properties.Settings.Default.Backlight;
            vc.KeypadMenu = Properties.Settings.Default.KeypadMenu;
            vc.PowerKeyDisabled = Properties.Settings.Default.PowerKeyDisabled;

            // A "-s" command-line argument allows the VoteCollector simulator.
            foreach (String arg in Environment.GetCommandLineArgs()) {
                if (arg == "-s") {
                    vc.AllowSimulator = true;
                }
            }

            this.voters = new Dictionary<Int32, Voter>();

            this.formSetup = new FormSetup(dataSet, this);

            // Keyboard input with keys 1/2/3 is the default until vc_ConnectionStatusChanged
            // reports an active base.
            this.pollingSource = PollingSource.Keyboard;
            this.promptVoting = String.Format(Properties.Resources.PromptKeys, "1", "2", "3");
            this.promptCheckAttendance = String.Format(Properties.Resources.CheckAttendancePrompt, "1");
            
            // Ports outside 1024–65535 leave rpcServer null, and Form_Load then skips starting it.
            Int32 rpcPort = Properties.Settings.Default.RpcPort;
            if ((rpcPort >= 1024) && (rpcPort <= 65535)) {
                this.rpcServer = new Nwc.XmlRpc.XmlRpcServer(rpcPort);
                rpcServer.Add("OwnARS", this);
            }
        }

        /// <summary>
        /// Reads the row count directly, without switching to the UI thread as the other
        /// remote-facing methods do.
        /// </summary>
        public Int32 GetMemberCount() {
            return this.dataSet.Members.Count;
        }
        
        /// <summary>
        /// Called from an XML-RPC thread, it re-invokes itself on the UI thread and returns that
        /// call's string. GetBuffer exposes the whole internal array, which can be longer than the
        /// data, so decoding stops at Length.
        /// </summary>
        public String GetMembers() {
            if (this.InvokeRequired) {
                return (String)this.Invoke(new GetMembersDelegate(GetMembers));
            }

            MemoryStream m = new MemoryStream(1024);
            dataSet.Members.WriteXml(m);
            return System.Text.Encoding.UTF8.GetString(m.GetBuffer(), 0, (Int32)m.Length);
        }

        /// <summary>
        /// DataSet.Clone copies only the schema, so the selected rows are imported into an empty
        /// copy and serialized alone. The filter is a DataTable.Select expression; an invalid one
        /// throws inside Invoke.
        /// </summary>
        public String GetSelMembers(String filter) {
            if (this.InvokeRequired) {
                return (String)this.Invoke(new GetSelMembersDelegate(GetSelMembers), new object[] { filter } );
            }
            
            DataSet4Elections selDataSet = (DataSet4Elections)dataSet.Clone();
            foreach (DataRow row in dataSet.Members.Select(filter)) {
                selDataSet.Members.ImportRow(row);
            }
            MemoryStream m = new MemoryStream(1024);
            selDataSet.Members.WriteXml(m);
            return System.Text.Encoding.UTF8.GetString(m.GetBuffer(), 0, (Int32)m.Length);
        }

        public String GetMembersTemplate() {
            if (this.InvokeRequired) {
                return (String)this.Invoke(new GetMembersTemplateDelegate(GetMembersTemplate));
            }

            MemoryStream m = new MemoryStream(1024);
            dataSet.MembersTemplate.WriteXml(m);
            return System.Text.Encoding.UTF8.GetString(m.GetBuffer(), 0, (Int32)m.Length);
        }

        /// <summary>
        /// WriteSchema is used so the receiver can rebuild the totals table with its column types.
        /// </summary>
        public String GetMemberTotals() {
            if (this.InvokeRequired) {
                return (String)this.Invoke(new GetMembersTotalsDelegate(GetMemberTotals));
            }
            
            MemoryStream m = new MemoryStream(1024);
            dataSet.DataTableTotals.WriteXml(m, XmlWriteMode.WriteSchema);
            return System.Text.Encoding.UTF8.GetString(m.GetBuffer(), 0, (Int32)m.Length);
        }

        /// <summary>
        /// Returns 0 on success, -1 for an unknown member ID, and -2 when the member has a
        /// device-less proxy or its seat is rejected. A seat of 0 unregisters the member, and a
        /// null signature keeps the stored one.
        /// </summary>
        public Int32 RegisterMember(Int32 ID, Int32 seat, Boolean attending, Byte[] signature) {
            if (this.InvokeRequired) {
                return (Int32)this.Invoke(new RegisterMemberDelegate(RegisterMember), new object[] { ID, seat, attending, signature } );
            }

            DataSet4Elections.MembersRow mr = dataSet.Members.FindByID(ID);
            if (mr == null) {
                return -1;
            }

            if (dataSet.HasDevicelessProxy(mr)) {
                return -2;
            }

            UInt32 validSeat;
            try {
                // ValidateSeat takes the seat as text and signals rejection by throwing. Any
                // exception maps to -2, and nothing has been written at that point.
                validSeat = dataSet.ValidateSeat(seat.ToString(), ID);
            } catch (Exception) {
                return -2;
            }

            if (validSeat == 0) {
                mr.SetSeatNull();
                mr.Attending = false;
            } else {
                mr.Seat = validSeat;
                mr.Attending = attending;
                if (signature != null) {
                    mr.Signature = signature;
                }
            }

            // Only this row is committed before the session is saved, so other pending edits keep
            // their state.
            mr.AcceptChanges();
            dataSet.SaveCommitted();
            
            // The grids are rebuilt only when idle, so a registration arriving mid-vote or while a
            // result shows does not disturb the display.
            if (!isPolling && !showingResult) {
                LoadTopic(topicIndex);
            }

            return 0;
        }

        /// <summary>
        /// Must run after a session has loaded and before any LoadTopic, because LoadMembersGrids
        /// reads formMembers.Sort. It starts on the first topic.
        /// </summary>
        public void OnOpenSession() {
            this.formMembers = new FormMembers(dataSet);
            this.formTopics = new FormTopics(dataSet);

            vc.Revisable = dataSet.VotingSettings.Revisable;

            ovalShapeConnected.Visible = dataSet.VotingSettings.ConnectedLED;

            LoadTopic(0);
        }

        private void UpdateSettings() {
            // upgrade settings from previous version if needed
            if (Properties.Settings.Default.UpdateSettings) {
                // Upgrade copies the user settings of an earlier install; clearing the flag and
                // saving makes this happen only once.
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.UpdateSettings = false;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Rebuilds voters and the grids for the current topic and ballot mode. It returns the grid
        /// count, 0 when no member qualifies, or -1 when the members exceed the 60-grid capacity.
        /// It also works out whether the listed weight can meet the topic's quorum and updates the
        /// Start button.
        /// </summary>
        private Int32 LoadMembersGrids() {
            log.Debug("LoadMembersGrids");
            ClearMembersGrids();
            // Counters restart here because every member added below increments them.
            delegateCount = 0;
            headCount = 0;

            // An attendance check lists every seated member and device-less proxies. A vote lists
            // seated members who attend or hold a device proxy, plus device-less proxies.
            String filter = IsAttendanceCheck ? "ID > 0 AND (Seat > 0 OR " + DataSet4Elections.devicelessProxyFilter + ")" : "ID > 0 AND ((Seat > 0 AND (Attending = true OR " + DataSet4Elections.deviceProxyFilter + ")) OR " + DataSet4Elections.devicelessProxyFilter + ")";
            // The ballot mode adds a weight condition. Heads mode requires Heads > 0; a mode with
            // value 2 yields "Shares2 > 0 AND (…)", so the enum values must match the share column
            // numbers.
            filter = (currentBallotMode == BallotMode.Heads) ? "Heads > 0 AND (" + filter + ")" : "Shares" + ((Int32)currentBallotMode).ToString() + " > 0 AND (" + filter + ")";

            log.Debug("Members filter: " + filter);

            DataSet4Elections.MembersRow[] sortedRows = dataSet.Members.Select(filter, formMembers.Sort) as DataSet4Elections.MembersRow[];
            if (sortedRows.Length == 0) {
                return 0;
            }

            // For example, 40 members at 17 lines need 2.35 grids, rounded up to 3 below. The
            // capacity check compares the unrounded value.
            double gridsNeeded = (double)sortedRows.Length / linesPerGrid;
            if (gridsNeeded > membersGrids.Length) {
                MessageBox.Show(String.Format(Properties.Resources.TooManyOwners, membersGrids.Length * linesPerGrid), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return -1;
            }
            
            gridCount = (int)Math.Ceiling(gridsNeeded);

            Int32 grid = 0;
            Int32 row = 0;

            currentWeight = 0;

            foreach (DataSet4Elections.MembersRow memberRow in sortedRows) {
                // A member without a seat gets keypad 0 and cannot vote from a keypad.
                Int32 keypad = memberRow.IsSeatNull() ? 0 : (Int32)memberRow.Seat;

                String key = keypad.ToString();
                Int32 proxy = 0;  // device-less proxy
                // A device-less proxy is listed only when its authorizing member is seated and,
                // for votes, attending or holding a device proxy. It is skipped when its stored
                // proxy vote for this topic is 4 or more.
                if (dataSet.HasDevicelessProxy(memberRow)) {
                    DataSet4Elections.MembersRow authorizedRow = dataSet.GetAuthorizedMember(memberRow.ID);

                    if (authorizedRow == null || authorizedRow.IsSeatNull() || authorizedRow.Seat == 0 || (!IsAttendanceCheck && !authorizedRow.Attending && authorizedRow.Proxy != DataSet4Elections.deviceProxyId) || (currentTopicRow != null && dataSet.GetProxyVote(memberRow.ID, currentTopicRow.ID, true) >= 4)) {
                        continue;
                    }

                    // Proxy rows show the proxy letter instead of a number. Keypad stays 0 and
                    // ProxyKeypad remembers the authorizing seat; LoadTopic decides per topic
                    // whether that seat votes for it.
                    keypad = 0;
                    key = Properties.Resources.ProxyLetter;
                    proxy = (Int32)authorizedRow.Seat;
                }

                log.Debug("Add voter ID=" + memberRow.ID + ", Keypad=" + keypad + ", ProxyKeypad=" + proxy);

                // Grid is stored 1-based and Row 0-based; ReceiveVote and ReceiveProxyVotes
                // subtract 1 from Grid.
                voters[memberRow.ID] = new Voter() { ID = memberRow.ID, Keypad = keypad, ProxyKeypad = proxy, Grid = (grid + 1), Row = row };
                
                delegateCount++;
                headCount += memberRow.Heads;

                if (currentBallotMode != BallotMode.Heads) {
                    // The share column is found by the enum name and read as Double; a null value
                    // in it would fail this cast.
                    currentWeight += (Double)memberRow[currentBallotMode.ToString()];
                }

                Int32 r = membersGrids[grid].Rows.Add(key, memberRow.Name);
                // The Tag keeps the original key text, so ClearVotes can restore the cell after an
                // accessible vote letter replaced it.
                membersGrids[grid].Rows[r].Tag = key;

                // After linesPerGrid rows the next grid starts. The break at the pool end is a
                // guard only, since the capacity check above already returned -1.
                if (++row == linesPerGrid) {
                    row = 0;
                    if (++grid == membersGrids.Length) {
                        break;
                    }
                }
            }

            // Indexed by gridsPerView − 1: the outer margin and the gap between grids shrink as
            // more grids share the screen.
            Int32[] membersGridWidth = { 300, 200, 50, 20, 10, 4 };
            Int32[] gridMargin = { 0, 48, 16, 4, 4, 2 };

            // With 10 grids: panes = ceil(10/6) = 2, and grids per view = ceil(10/2) = 5. Up to 6
            // grids use one pane, and at least 3 widths are reserved so one or two grids are not
            // stretched.
            if (gridCount > maxGridsPerView) {
                gridPaneCount = (Int32)Math.Ceiling(gridCount / ((double)maxGridsPerView));
                gridsPerView = (Int32)Math.Ceiling((double)gridCount / gridPaneCount);
            } else {
                gridPaneCount = 1;
                gridsPerView = Math.Max(3, gridCount);
            }

            Int32 gridWidth = membersGridWidth[gridsPerView - 1];
            Int32 gridMarginW = gridMargin[gridsPerView - 1];
            // For example, a 1920-pixel form with 5 grids per view has margin 10 and gap 4: (1920
            // − 20 − 16) / 5 = 376 pixels per grid, and the name column gets what the number
            // column leaves.
            Int32 dataGridWidth = (this.Width - 2 * gridWidth - (gridsPerView - 1) * gridMarginW) / gridsPerView;
            Int32 dataGridHeight = membersGrids[0].RowTemplate.Height * linesPerGrid;
            Int32 dataGridNameWidth = dataGridWidth - membersGrids[0].Columns[0].Width;

            panelGrids.Height = dataGridHeight;

            membersGrids[0].Left = gridWidth;
            visibleGridPane = 0;

            // Grids in later panes are hidden and take the Left of the grid one pane earlier, so
            // every pane lines up with the first.
            for (Int32 i = 0; i < membersGrids.Length; i++) {
                if (i < gridCount) {
                    membersGrids[i].Visible = true;
                    membersGrids[i].Height = dataGridHeight;
                    membersGrids[i].Width = dataGridWidth;
                    membersGrids[i].Columns[1].Width = dataGridNameWidth;

                    if (i < gridsPerView) {
                        membersGrids[i].Visible = true;
                        // position grids in single view
                        if (i > 0) {
                            membersGrids[i].Left = membersGrids[i - 1].Left + dataGridWidth + gridMarginW;
                        }
                    } else {
                        membersGrids[i].Visible = false;
                        membersGrids[i].Left = membersGrids[i - gridsPerView].Left;
                    }
                }
            }

            labelDelegateCount.Text = delegateCount.ToString();
            labelDelegates.Visible = labelDelegateCount.Visible = true;
            PresetVoteLabels();

            // Checked against listed totals. QualifiedAll needs heads or weight at the quota
            // share. DoubleQualified needs 75% of heads (under de-CH, any head) and more than half
            // the weight. Collective needs everything. A 0.5 quota with 100 listed heads and 49
            // present sets the flag.
            this.cannotMeetQuorum = false;
            if (!this.IsAttendanceCheck) {
                int totalsOrHeads = this.dataSet.GetTotalListedShares((BallotMode)this.currentTopicRow.BallotMode, out double totalWeight);
                double quota;
                switch (this.currentTopicRow.Majority) {
                    case (uint)Majority.QualifiedAll:
                        quota = this.dataSet.GetCultureSpecificQuota(this.currentTopicRow);
                        if (quota > 0) {
                            this.cannotMeetQuorum = (this.currentBallotMode == BallotMode.Heads) ? this.headCount < totalsOrHeads * quota : this.currentWeight < totalWeight * quota;
                        }
                        break;
                    case (uint)Majority.DoubleQualified:
                        this.cannotMeetQuorum = (dataSet.Locale.Name == "de-CH") ? headCount == 0 : this.headCount < totalsOrHeads * 0.75;
                        if (this.currentBallotMode != BallotMode.Heads) {
                            this.cannotMeetQuorum = this.currentWeight <= totalWeight * 0.5 || this.cannotMeetQuorum;
                        }
                        break;
                    case (uint)Majority.Collective:
                        this.cannotMeetQuorum = (this.currentBallotMode == BallotMode.Heads) ? this.headCount < totalsOrHeads : this.currentWeight < totalWeight;
                        break;
                }
            }

            labelPrinciple.Visible = cannotMeetQuorum;
            AutoSizeCountLabels();

            // Start can be enabled only after delegateCount is known.
            TryEnableVoting();
            return gridCount;
        }

        private void LoadTopic(Int32 index) {
            log.Info("Loading topic " + index);
            // Nulling the topic first makes ClearVotes(false) run as in the no-topic state: it
            // shows the text label and, if a reset is due, falls back to Heads.
            currentTopicRow = null;

            ClearVotes(false);

            // A negative index reloads the current topic.
            if (index >= 0) {
                topicIndex = index;
            }

            // With no topics, the members are still listed for an attendance-style view under the
            // product name.
            if (dataSet.Topics.Count == 0) {
                topicIndex = 0;
                currentTopicRow = null;
                labelTitle.Text = Application.ProductName;
                labelText.Text = String.Empty;
                labelMajority.Text = String.Empty;
                toolTip1.SetToolTip(this.labelMajority, String.Empty);
                labelMajority.Visible = false;
                currentBallotMode = BallotMode.Heads;
                LoadMembersGrids();
                UpdateButtonPreviousNext();
                return;
            }

            // Clamps an index that outlived a topic deletion to the last topic.
            if (topicIndex >= dataSet.Topics.Count) {
                topicIndex = dataSet.Topics.Count-1;
            }

            // Topics are addressed by position in ID order, which every navigation method relies
            // on.
            currentTopicRow = dataSet.Topics.OrderBy(r => r.ID).ElementAt(topicIndex);

            String title = currentTopicRow.Name;
            if (title.Length > 0) {
                title += Environment.NewLine;
            }
            // Literal backslash-n sequences in the description become real line breaks.
            title += currentTopicRow.Description.Replace("\\n", Environment.NewLine);

            this.labelTitle.Text = title.TrimEnd();

            this.labelText.Text = currentTopicRow.Text;
            if (IsOpinionPoll) {
                LoadPollOptions();
            }

            UpdateMajorityLabel();

            // Must be set before LoadMembersGrids, whose filter and weight sums depend on it.
            currentBallotMode = (BallotMode)currentTopicRow.BallotMode;

            LoadMembersGrids();

            if (vc.IsDeviceConnected) {
                // Polls ask the keypads for a single digit up to the highest option, at least 1;
                // everything else uses the Yes/No/Abstain profile.
                String votingProfile = IsOpinionPoll ? "SingleDigit-" + Math.Max(dataSet.GetMaxVote(this.currentTopicRow), 1) : "YesNoAbstain";
                vc.PrepareVoting(votingProfile, minKeypad, maxKeypad);
            }

            // A proxy with no stored vote uses its authorizing member's keypad. One with a stored
            // vote gets keypad 0, so live input cannot override it, and ReceiveProxyVotes counts
            // it when voting starts. The list is copied because the dictionary cannot change while
            // being enumerated.
            List<Voter> proxyVoters = new List<Voter>(from v in voters.Values where v.ProxyKeypad > 0 select v);
            for (int i = 0; i < proxyVoters.Count; i++) {
                Voter v = proxyVoters[i];
                v.Vote = (int)dataSet.GetProxyVote(v.ID, currentTopicRow.ID, true);
                v.Keypad = (v.Vote == 0) ? v.ProxyKeypad : 0;
                voters[v.ID] = v;
            }

            // Check for stored result
            if (!currentTopicRow.IsResultNull()) {
                labelText.Visible = false;
                // The stored result is compressed JSON written by CalculateResult. If reading
                // fails, ClearVotes resets result to null, the block below is skipped, and the
                // topic stays open for voting.
                try {
                    result = Newtonsoft.Json.JsonConvert.DeserializeObject<Decimal[,]>(StringCompressor.Decompress(currentTopicRow.Result));
                    weightCount = Newtonsoft.Json.JsonConvert.DeserializeObject<Decimal[]>(StringCompressor.Decompress(currentTopicRow.WeightCount));
                } catch (Exception ex) {
                    log.Error("Failed to read saved result. " + ex.Message);
                    ClearVotes(true);
                }

                if (result != null) {
                    // Sums column 0 from row 1 up, which is the heads that cast a vote; row 0
                    // holds non-voters.
                    voteCount = 0;
                    for (Int32 i = 1; i < result.GetLength(0); i++) {
                        voteCount += (Int32)result[i, 0];
                    }
                    // A stored result locks the topic until Clear; mustClear makes that Clear a
                    // full reset.
                    buttonStart.Enabled = false;
                    buttonClear.Enabled = true;
                    mustClear = true;

                    if (IsAttendanceCheck) {
                        ShowAttendance();
                    } else if (IsOpinionPoll) {
                        ShowPollResult();
                    } else {
                        // QualifiedYesNo results are displayed by heads, as StopVoting does too.
                        if(currentTopicRow.Majority == (uint)Majority.QualifiedYesNo) {
                            currentBallotMode = BallotMode.Heads;
                        }

                        ShowResult();
                    }
                }
            }

            UpdateButtonPreviousNext();
        }

        /// <summary>
        /// An empty name removes the logo. The old image is disposed only after the new one is in
        /// place, so a file that fails to load leaves the old logo showing and returns false.
        /// </summary>
        public Boolean LoadLogo(String filename) {
            try {
                Image previous = pictureBoxLogo.Image;
                if (filename == String.Empty) {
                    pictureBoxLogo.Image = null;
                } else {
                    pictureBoxLogo.Image = new Bitmap(filename);
                }
                if (previous != null) {
                    previous.Dispose();
                }
            } catch (Exception) {
                MessageBox.Show(Properties.Resources.LogoError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        private void ShowButtonsMouse(Boolean visible) {
            // Hides every control button and the cursor together, or shows them together; timer1
            // and Form_MouseMove drive it.
            buttonStart.Visible = buttonStop.Visible = buttonClear.Visible = buttonSetup.Visible = buttonClose.Visible = buttonMinimize.Visible = buttonFirst.Visible = buttonLast.Visible = buttonPrevious.Visible = buttonNext.Visible = buttonTopics.Visible = buttonMembers.Visible = visible;
            if (visible) {
                Cursor.Show();
            } else {
                Cursor.Hide();
            }
        }

        private void UpdateButtonPreviousNext() {
            // Does nothing during polling, so the navigation buttons StartVoting disabled stay
            // disabled.
            if (isPolling) return;
            buttonFirst.Enabled = buttonPrevious.Enabled = topicIndex > 0;
            buttonLast.Enabled = buttonNext.Enabled = topicIndex < dataSet.Topics.Count-1;
        }

        private void FirstTopic() {
            if (topicIndex > 0) {
                LoadTopic(0);
            }
        }

        private void LastTopic() {
            if (topicIndex < dataSet.Topics.Count - 1) {
                LoadTopic(dataSet.Topics.Count - 1);
            }
        }

        private void PreviousTopic() {
            if (topicIndex > 0) {
                LoadTopic(topicIndex-1);
            }
        }

        private void NextTopic() {
            if (topicIndex < dataSet.Topics.Count-1) {
                LoadTopic(topicIndex+1);
            }
        }

        /// <summary>
        /// Leaves the pool empty and hidden and drops all voters, so LoadMembersGrids always starts
        /// from nothing.
        /// </summary>
        private void ClearMembersGrids() {
            foreach (MembersGridView grid in membersGrids) {
                grid.RowCount = 0;
                grid.Visible = false;
            }

            this.gridCount = this.gridsPerView = 0;
            this.gridPaneCount = 0;
            this.visibleGridPane = 0;

            voters.Clear();

            labelDelegates.Visible = labelDelegateCount.Visible = false;
            labelVotes.Visible = labelVoteCount.Visible = false;

            buttonStart.Enabled = false;
        }

        /// <summary>
        /// Shows the next pane, wrapping after the last. With 11 grids at 6 per view, pane 0 shows
        /// grids 0–5 and pane 1 grids 6–10. A single pane makes it a no-op.
        /// </summary>
        private void ToggleDataGridsView() {
            if (gridPaneCount <= 1) {
                return;
            }

            foreach (MembersGridView grid in membersGrids) {
                grid.Visible = false;
            }
            visibleGridPane = ++visibleGridPane % gridPaneCount;

            Int32 startGrid = visibleGridPane * this.gridsPerView;
            Int32 endGrid = Math.Min(this.gridCount, startGrid + gridsPerView);

            for (Int32 i = startGrid; i < endGrid; i++) {
                membersGrids[i].Visible = true;
            }

        }

        /// <summary>
        /// With clearData, stored votes are removed from the dataset, but only when a result
        /// exists. The label, bar and cell reset runs only while mustClear is set, so repeated
        /// calls are cheap.
        /// </summary>
        private void ClearVotes(Boolean clearData = false) {
            panelGrids.Visible = panelOpinionPoll.Visible = false;
            labelText.Visible = !IsOpinionPoll;

            log.Debug("ClearVotes");

            if (clearData && result != null && currentTopicRow != null) {
                dataSet.ClearVotes(currentTopicRow);
                if (IsOpinionPoll) {
                    LoadPollOptions();
                }
            }

            result = null;
            weightCount = null;

            if (!mustClear) {
                return;
            }

            // Undoes the Ctrl-G toggle and the QualifiedYesNo switch to Heads.
            currentBallotMode = currentTopicRow == null ? BallotMode.Heads : (BallotMode)currentTopicRow.BallotMode;

            // Only keypad voters lose their vote. Proxies holding a stored vote (Keypad 0) keep it
            // for ReceiveProxyVotes.
            List<Voter> keypadVoters = new List<Voter>(from v in voters.Values where v.Keypad > 0 select v);
            for (int i = 0; i < keypadVoters.Count; i++) {
                Voter v = keypadVoters[i];
                v.Vote = 0;
                voters[v.ID] = v;
            }

            labelDelegates.Text = Properties.Resources.Owners + ":";
            labelDelegateCount.Text = delegateCount.ToString();
            labelDelegates.Visible = labelDelegateCount.Visible = true;

            labelPrinciple.Text = Properties.Resources.AttendanceInsufficient;
            labelPrinciple.Visible = cannotMeetQuorum;

            PresetVoteLabels();
            AutoSizeCountLabels();

            panelResult.Visible = false;
            labelYes.Visible = labelNo.Visible = labelAbstain.Visible = labelNotVoted.Visible = false;
            labelVotes1.Text = labelVotes2.Text = labelVotes3.Text = labelVotes4.Text = String.Empty;
            labelBarGreen.Width = labelBarRed.Width = labelBarYellow.Width = labelBarGray.Width = 0;
            labelQuorum.Text = String.Empty;
            showingResult = false;
            mustClear = false;

            TryEnableVoting();

            // The grid cells are repainted only if votes were received since the last reset.
            if (voteCount == 0) {
                return;
            }
            voteCount = 0;

            for (Int32 i = 0; i < gridCount; i++) {
                for (Int32 j = 0; j < membersGrids[i].RowCount; j++) {
                    DataGridViewRow row = membersGrids[i].Rows[j];
                    row.Cells[0].Style = null;
                    row.Cells[1].Style = null;
                    // Restores the key text that an accessible vote letter may have replaced.
                    row.Cells[0].Value = (String)row.Tag;
                }
            }
        }

        /// <summary>
        /// Returns true when accepted. A keypad can serve several voters, such as a member plus the
        /// proxies it votes for, and all of them get the vote. Keypads outside 1..KeypadMax or with
        /// no voter are ignored, as are votes above the topic's highest allowed value.
        /// </summary>
        private Boolean ReceiveVote(Int32 keypad, Int32 vote) {
            log.Debug("ReceiveVote keypad=" + keypad + ", vote=" + vote);
            List<Voter> votersOfKeypad = new List<Voter>(from v in voters.Values where v.Keypad == keypad select v);
            if ((keypad < 1) || (keypad > formSetup.KeypadMax) || (votersOfKeypad.Count() == 0)) {
                return false;
            }

            // In a roll call any positive key counts as present, and 0 is rejected below.
            if (IsAttendanceCheck && (vote > 0)) {
                vote = 1;
            }
            if ((vote < 1) || (vote > dataSet.GetMaxVote(currentTopicRow))) {
                return false;
            }

            for (Int32 i = 0; i < votersOfKeypad.Count; i++) {
                Voter v = votersOfKeypad[i];
                DataGridViewRow row = membersGrids[v.Grid - 1].Rows[v.Row];

                // voteCount rises only on a voter's first vote; a revised vote changes only the
                // colour and value.
                if (v.Vote == 0) {
                    // first vote for the member
                    if (currentTopicRow.Anonymous || IsOpinionPoll) {
                        // hide attendance indicator if vote is secret
                        row.Cells[0].Style = voteCellStyle[0];
                        // Secret ballots and polls show only the neutral 'voted' colour, so
                        // choices stay hidden.
                        row.Cells[1].Style = voteCellStyle[0];
                    }
                    // update vote count
                    voteCount++;
                    labelVoteCount.Text = voteCount.ToString();
                }
                v.Vote = vote;
                voters[v.ID] = v;

                // Open votes are coloured by choice. In accessible mode the number cell shows the
                // vote's letter from the YNA resource, indexed by vote − 1.
                if (!currentTopicRow.Anonymous && !IsOpinionPoll) {
                    // update and finish voting indicator
                    row.Cells[0].Style = voteCellStyle[vote];
                    row.Cells[1].Style = voteCellStyle[vote];
                    if (dataSet.VotingSettings.Accessible) {
                        row.Cells[0].Value = Properties.Resources.YNA[vote - 1];
                    }
                }
                // The row is repainted at once because styles set on cells of an unbound grid may
                // not show until redraw.
                membersGrids[v.Grid - 1].InvalidateRow(v.Row);
            }

            return true;
        }

        /// <summary>
        /// Runs once when voting starts. It counts and colours proxies whose vote was stored before
        /// the session, which are voters with keypad 0 and a vote. Secret ballots get the neutral
        /// style.
        /// </summary>
        private void ReceiveProxyVotes() {
            log.Debug("ReceiveProxyVotes");
            foreach (Voter v in from v in voters.Values where v.Keypad == 0 && v.Vote > 0 select v) {
                DataGridViewRow row = membersGrids[v.Grid - 1].Rows[v.Row];

                // update and finish voting indicator
                Int32 vote = currentTopicRow.Anonymous ? 0 : v.Vote;
                row.Cells[0].Style = voteCellStyle[vote];
                row.Cells[1].Style = voteCellStyle[vote];
                if (!currentTopicRow.Anonymous) {
                    if (dataSet.VotingSettings.Accessible) {
                        row.Cells[0].Value = Properties.Resources.YNA[v.Vote - 1];
                    }
                }
                voteCount++;
            }

            labelVoteCount.Text = voteCount.ToString();
        }

        /// <summary>
        /// Tallies every listed voter into result and weightCount and records each vote in the
        /// dataset. In a roll call it copies presence onto the authorizing member. It then stores
        /// the tallies on the topic row and saves the session. A voter with 1 head and 12.5 in the
        /// first share column voting No adds 1 to result[2,0] and 12.5 to result[2,1].
        /// </summary>
        private void CalculateResult() {
            this.result = new Decimal[dataSet.GetMaxVote(currentTopicRow) + 1, DataSet4Elections.shareCount + 1];
            this.weightCount = new Decimal[DataSet4Elections.shareCount + 1];

            // The updating flag brackets the bulk row changes, and UpdateTotals runs once after
            // they finish.
            dataSet.updating = true;

            foreach (Voter v in voters.Values) {
                DataSet4Elections.MembersRow memberRow = dataSet.Members.FindByID(v.ID);
                if (memberRow == null) {
                    log.Error("Member " + v.ID + " not found while calculating result.");
                    continue;
                }

                dataSet.AddVote(currentTopicRow, memberRow, v.Vote);

                if (IsAttendanceCheck) {
                    DataSet4Elections.MembersRow authorizedRow = dataSet.GetAuthorizedMember(memberRow.ID);
                    if (authorizedRow != null) {
                        authorizedRow.Attending = v.Vote > 0;
                    }
                }

                result[v.Vote, 0] += memberRow.Heads;
                weightCount[0] += memberRow.Heads;

                // ballot++ steps the enum to the next share column in step with i, so the share
                // modes must have consecutive values starting at Shares1.
                BallotMode ballot = BallotMode.Shares1;
                for (Int32 i = 1; i < weightCount.Length; i++) {
                    Double shares = memberRow.IsNull(ballot.ToString()) ? 0 : (Double)memberRow[ballot.ToString()];
                    result[v.Vote, i] += (Decimal)shares;
                    weightCount[i] += (Decimal)shares;
                    ballot++;
                }
            }

            dataSet.updating = false;

            if (IsAttendanceCheck) {
                dataSet.ValidateAttending();
            }

            dataSet.UpdateTotals();

            // Stored as compressed JSON on the topic row; LoadTopic restores it when the topic is
            // reopened.
            try {
                currentTopicRow.Result = StringCompressor.Compress(Newtonsoft.Json.JsonConvert.SerializeObject(result));
                currentTopicRow.WeightCount = StringCompressor.Compress(Newtonsoft.Json.JsonConvert.SerializeObject(weightCount));
            } catch (Exception ex) {
                log.Error("Failed to save results. " + ex.Message);
            }
            
            // The topic takes the current resolution number and the setting is incremented for the
            // next result.
            currentTopicRow.ResolutionID = Properties.Settings.Default.NextResolution++;
            formSetup.SaveSession(dataSet.FilePath, false);
        }

        /// <summary>
        /// Row 1 of the tallies means 'present'. Heads are shown against listed heads, and, for a
        /// weighted ballot mode, the present weight against the listed weight. For example, 60
        /// present of 80 listed heads shows 75.00 %. An empty "of" resource drops the total.
        /// </summary>
        private void ShowAttendance() {
            Decimal totalShares;
            Double totalWeights;
            Int32 total = dataSet.GetTotalListedShares((BallotMode)currentTopicRow.BallotMode, out totalWeights);

            panelGrids.Visible = panelOpinionPoll.Visible = labelText.Visible = false;
            
            labelDelegates.Visible = labelDelegateCount.Visible = false;
            labelVotes.Visible = labelVoteCount.Visible = false;

            if (currentBallotMode != BallotMode.Heads) {
                String ballotName = dataSet.GetWeightNameFromTemplate(currentBallotMode);
                String precision = dataSet.GetWeightPrecisionFromTemplate(currentBallotMode);
                Int32 index = (Int32)currentBallotMode;
                totalShares = Convert.ToDecimal(totalWeights);
                Decimal percent = weightCount[index] > 0 ? Math.Round(result[1, index] / totalShares * 100, 2) : 0;
                labelYes.Text = Properties.Resources.Present + " " + ballotName + ": " + result[1, index].ToString(precision);
                if (Properties.Resources.Of.Length > 0) {
                    labelYes.Text += " " + Properties.Resources.Of + " " + totalShares.ToString(precision);
                }
                labelYes.Text += " (" + percent.ToString("N2") + " %)";
                labelYes.Visible = true;
            } else {
                labelYes.Visible = false;
            }

            panelResult.Visible = true;
            totalShares = Convert.ToDecimal(total);
            Decimal p = weightCount[0] > 0 ? Math.Round(result[1, 0] / totalShares * 100, 2) : 0;
            labelNo.Text = Properties.Resources.Present + " " + dataSet.HeadsName + ": " + result[1, 0].ToString("N0");
            if (Properties.Resources.Of.Length > 0) {
                labelNo.Text += " " + Properties.Resources.Of + " " + totalShares.ToString("N0");
            }
            labelNo.Text += " (" + p.ToString("N2") + " %)";
            labelNo.Visible = true;

            showingResult = true;
        }

        /// <summary>
        /// Draws the Yes/No/Abstain outcome as proportional bars. It asks CheckQuorum for the
        /// verdict and for the base that counts as all votes. Which bars, labels and base appear
        /// follows the culture-specific majority rule.
        /// </summary>
        private void ShowResult() {
            Int32 index = (Int32)currentBallotMode;

            panelGrids.Visible = panelOpinionPoll.Visible = labelText.Visible = false;

            String format = dataSet.GetWeightPrecisionFromTemplate(currentBallotMode);
            // With NotVotedAbstains, members who did not vote are added to the abstentions.
            Decimal abstainCount = result[3, index];
            if (dataSet.VotingSettings.NotVotedAbstains) {
                abstainCount += result[0, index];
            }
            // Cast votes count only Yes, No and Abstain; row 0 is left out.
            Decimal castedVotes = result[1, index] + result[2, index] + result[3, index];

            labelVotes.Text = Properties.Resources.CastedVotes + ":";
            labelVoteCount.Text = castedVotes.ToString(format);
            labelVotes.Visible = labelVoteCount.Visible = true;

            labelPrinciple.Text = currentBallotMode == BallotMode.Heads ? dataSet.HeadsName : dataSet.GetWeightNameFromTemplate(currentBallotMode);
            labelPrinciple.Visible = dataSet.VotingSettings.ShowBallotMode;

            Decimal majorityRequired, majorityToReach;

            // majorityRequired of -1 means the rule yields no verdict. majorityToReach is the base
            // the percentages and the not-voted bar are measured against.
            Boolean passed = dataSet.CheckQuorum(this.currentTopicRow, this.currentBallotMode, this.result, this.weightCount, dataSet.VotingSettings.NotVotedAbstains, dataSet.VotingSettings.AbstainIncluded, out majorityRequired, out majorityToReach);

            Majority m = dataSet.GetCultureSpecificMajority(this.currentTopicRow, this.currentBallotMode);

            // These rules compare only Yes and No, so the not-voted bar is hidden; abstentions are
            // hidden too, except under Simple with AbstainIncluded.
            Boolean onlyYesNo = m == Majority.Simple || m == Majority.QualifiedYesNo || m == Majority.Unanimous;

            Boolean showAbstain = (m != Majority.QualifiedYesNo && m != Majority.Unanimous && !(m == Majority.Simple && !dataSet.VotingSettings.AbstainIncluded));

            showingResult = true;

            switch (m) {
                case Majority.Simple:
                case Majority.Unanimous:
                case Majority.QualifiedYesNo:
                    labelDelegates.Text = String.Empty;
                    labelDelegateCount.Text = String.Empty;
                    break;
                case Majority.SimpleAttending:
                    labelDelegates.Text = Properties.Resources.AttendingVotes + ":";
                    labelDelegateCount.Text = majorityToReach.ToString(format);
                    break;
                case Majority.QualifiedAll:
                case Majority.DoubleQualified:
                case Majority.Collective:
                case Majority.Absolute:
                    labelDelegates.Text = Properties.Resources.AllVotes + ":";
                    labelDelegateCount.Text = majorityToReach.ToString(format);
                    break;
                default:
                    labelDelegates.Text = String.Empty;
                    labelDelegateCount.Text = String.Empty;
                    labelVoteCount.Text = majorityToReach.ToString(format);
                    break;
            }
            AutoSizeCountLabels();

            labelYes.Text = Properties.Resources.Yes;
            labelNo.Text = Properties.Resources.No;
            labelAbstain.Text = Properties.Resources.Abstain;
            labelYes.Visible = labelNo.Visible = labelAbstain.Visible = true;

            labelNotVoted.Visible = labelBarGray.Visible = labelVotes4.Visible = !onlyYesNo;

            panelResult.Visible = true;

            // With base 100, 80 cast and 15 silent counted as abstaining, this gives 100 − 80 − 15
            // = 5, so no vote is shown twice.
            Decimal notVotedCount = majorityToReach - castedVotes;   // member's votes not being cast
            if (dataSet.VotingSettings.NotVotedAbstains) {
                notVotedCount -= result[0, index];     // not counting member's missing votes
            }

            // The largest displayed bar sets the scale: Yes 60 and No 30 with a 600-pixel graph
            // give bars of 600 and 300.
            Decimal maximumVote = result[1, index];
            if (result[2, index] > maximumVote) {
                maximumVote = result[2, index];
            }
            if (showAbstain && abstainCount > maximumVote) {
                maximumVote = abstainCount;
            }
            if (!onlyYesNo && notVotedCount > maximumVote) {
                maximumVote = notVotedCount;
            }

            if (maximumVote > 0) {
                // The graph width leaves room for the side margins, the count label and the value
                // text after each bar.
                Int32 graphWidth = panelResult.Width - labelYes.Left * 2 - labelBarGreen.Left - labelDelegateCount.Width - 160;
                labelBarGreen.Width = (Int32)((result[1, index] * graphWidth) / maximumVote);
                labelBarRed.Width = (Int32)((result[2, index] * graphWidth) / maximumVote);
                labelBarYellow.Width = showAbstain ? (Int32)((abstainCount * graphWidth) / maximumVote) : 0;
                labelBarGray.Width = onlyYesNo ? 0 : (Int32)((notVotedCount * graphWidth) / maximumVote);

            } else {
                labelBarGreen.Width = labelBarRed.Width = labelBarYellow.Width = labelBarGray.Width = 0;
            }

            // Each value label sits 6 pixels right of its bar's end.
            Int32 offset = 6;
            labelVotes1.Left = labelBarGreen.Left + labelBarGreen.Width + offset;
            labelVotes2.Left = labelBarRed.Left + labelBarRed.Width + offset;
            labelVotes3.Left = labelBarYellow.Left + labelBarYellow.Width + offset;
            labelVotes4.Left = labelBarGray.Left + labelBarGray.Width + offset;

            labelVotes1.Text = result[1, index].ToString(format);
            labelVotes2.Text = result[2, index].ToString(format);
            labelVotes3.Text = abstainCount.ToString(format);
            labelVotes4.Text = notVotedCount.ToString(format);

            labelQuorum.Text = (majorityRequired == -1) ? String.Empty : passed ? Properties.Resources.MajorityPassed : Properties.Resources.MajorityFailed;


            labelQuorum.Visible = dataSet.VotingSettings.Quorum;
            // Percentages refer to the same base as the not-voted bar, and a zero base shows 0.00
            // %.
            if (dataSet.VotingSettings.Percentage) {
                Decimal percent1 = 0, percent2 = 0, percent3 = 0, percent4 = 0;
                if (majorityToReach > 0) {
                    percent1 = result[1, index] * 100 / majorityToReach;
                    percent2 = result[2, index] * 100 / majorityToReach;
                    percent3 = abstainCount * 100 / majorityToReach;
                    percent4 = notVotedCount * 100 / majorityToReach;
                }

                labelVotes1.Text += " (" + percent1.ToString("N2") + " %)";
                labelVotes2.Text += " (" + percent2.ToString("N2") + " %)";
                if (showAbstain) {
                    labelVotes3.Text += " (" + percent3.ToString("N2") + " %)";
                }
                if (!onlyYesNo) {
                    labelVotes4.Text += " (" + percent4.ToString("N2") + " %)";
                }
            }
        }

        /// <summary>
        /// The poll panel's controls come in triples of option, bar and count, in the order the
        /// designer added them, so n walks one triple per option. Options above the highest allowed
        /// value are hidden, and bars and counts stay hidden until a result exists.
        /// </summary>
        private void LoadPollOptions() {
            log.Debug("LoadPollOptions");
            int n = 0;
            int max = dataSet.GetMaxVote(this.currentTopicRow);

            for (int i = 1; i <= dataSet.maxPollOptions; i++) {
                bool visible = i <= max;
                if (visible) {
                    panelOpinionPoll.Controls[n].Text = String.Format("{0} - {1}", i, dataSet.GetPollOption(this.currentTopicRow, i));
                }
                panelOpinionPoll.Controls[n++].Visible = visible;
                panelOpinionPoll.Controls[n++].Visible = false;
                panelOpinionPoll.Controls[n++].Visible = false;
            }
            panelOpinionPoll.Visible = true;

            labelText.Visible = false;

        }

        /// <summary>
        /// Bars are scaled to the largest option, and percentages refer to the total of all
        /// options; non-voters in row 0 are excluded. Counts of 10 and 5 give a full and a half bar
        /// with 66.67 % and 33.33 %.
        /// </summary>
        private void ShowPollResult() {
            this.panelGrids.Visible = panelResult.Visible = this.labelText.Visible = false;

            Int32 index = (Int32)currentBallotMode;
            String format = dataSet.GetWeightPrecisionFromTemplate(currentBallotMode);
            Decimal max = 0, total = 0;
            Int32 options = result.GetLength(0) - 1;

            for (Int32 i = 1; i <= options; i++) {
                Decimal current = result[i, index];
                max = Math.Max(max, current);
                total += current;
            }

            Int32 graphWidth = panelOpinionPoll.Width - labelPollBar1.Left * 2 - labelVoteCount.Width - 160;

            Int32 n = 0;
            Int32 offset = 6;

            for (Int32 i = 1; i <= options; i++) {

                panelOpinionPoll.Controls[n++].Text = dataSet.GetPollOption(currentTopicRow, i);

                Decimal current = result[i, index];

                Control bar = panelOpinionPoll.Controls[n++];
                bar.Width = max > 0 ? (Int32)((current * graphWidth) / max) : 0;
                bar.Visible = true;

                Control votes = panelOpinionPoll.Controls[n++];
                votes.Left = bar.Left + bar.Width + offset;
                votes.Text = current.ToString(format);
                if (dataSet.VotingSettings.Percentage && total > 0) {
                    Decimal percent = current * 100 / total;
                    votes.Text += " (" + percent.ToString("N2") + " %)";
                }
                votes.Visible = true;
            }
            panelOpinionPoll.Visible = true;

            labelVotes.Text = Properties.Resources.CastedVotes + ":";
            labelVoteCount.Text = total.ToString(format);
            labelVotes.Visible = labelVoteCount.Visible = true;

            labelDelegates.Text = labelDelegateCount.Text = String.Empty;
            AutoSizeCountLabels();

            labelPrinciple.Text = currentBallotMode == BallotMode.Heads ? dataSet.HeadsName : dataSet.GetWeightNameFromTemplate(currentBallotMode);
            labelPrinciple.Visible = dataSet.VotingSettings.ShowBallotMode;

            showingResult = true;
        }

        /// <summary>
        /// Appends a plain-text report for the current topic to the result file. If writing fails,
        /// it retries once with a timestamp inserted before the file extension. If that fails too,
        /// it shows an error and returns false.
        /// </summary>
        private Boolean SaveResult(Boolean backup = false) {
            String filename = formSetup.ResultFileName;
            if (backup) {
                filename = filename.Insert(filename.LastIndexOf('.'), DateTime.Now.ToString("_yyyyMMdd-HHmmss"));
            }

            try {
                // The file opens in append mode, so each topic's report is added below the earlier
                // ones.
                using (StreamWriter sw = new StreamWriter(filename, true, Encoding.Default)) {

                    BallotMode ballotMode = (BallotMode)currentTopicRow.BallotMode;
                    Int32 index = (Int32)ballotMode;

                    String precision = dataSet.GetWeightPrecisionFromTemplate(ballotMode);
                    String weightName = ballotMode == BallotMode.Heads ? dataSet.HeadsName : dataSet.GetWeightNameFromTemplate(ballotMode);

                    Int32 totalsOrHeads = dataSet.GetTotalListedShares(ballotMode, out Double totalWeight);
                    Decimal totalListed = Convert.ToDecimal(totalWeight);
                    String totalListedText = totalListed.ToString(precision);
                    Int32 maxLength = Math.Max(totalListedText.Length, weightName.Length);

                    // A weighted vote under QualifiedYesNo also needs a heads majority, so the
                    // report gets an extra heads column.
                    Boolean showHeads = ballotMode != BallotMode.Heads && currentTopicRow.Majority == (uint)Majority.QualifiedYesNo;

                    sw.WriteLine();

                    // Labels are padded to 11 characters; the topic's continuation lines are
                    // indented 13 spaces to line up under its first value.
                    String format = "{0,-11}: {1}";
                    sw.WriteLine(String.Format(format, Properties.Resources.ID, currentTopicRow.ResolutionID));
                    sw.WriteLine(String.Format(format, Properties.Resources.Date, DateTime.Now.ToString("g")));
                    sw.WriteLine(String.Format(format, Properties.Resources.Topic, labelTitle.Text.Replace("\r\n", "\r\n             ")));

                    if (IsAttendanceCheck) {

                        sw.WriteLine(String.Format(format, Properties.Resources.Mode, Properties.Resources.Registration));

                        String text = labelText.Text.Trim();
                        if (text != String.Empty) {
                            sw.WriteLine();
                            sw.WriteLine(Properties.Resources.Resolution + ":");
                            sw.WriteLine();
                            sw.WriteLine(text);
                        }

                        sw.WriteLine();

                        // DataTableTotals rows 0, 1 and 2 hold listed, represented and percentage
                        // values per ballot-mode column, printed from column 1 on. Column widths
                        // follow their longest value.
                        Int32 modeWidth = Math.Max(Properties.Resources.BallotMode.Length, 16);
                        Int32 listedWidth = dataSet.DataTableTotals.Rows[0].ItemArray.Max(s => s.ToString().Length);
                        Int32 representedWidth = dataSet.DataTableTotals.Rows[1].ItemArray.Max(s => s.ToString().Length);

                        format = "{0,-" + modeWidth + "} | {1," + listedWidth + "} | {2," + representedWidth + "} | {3," + "100,00 %".Length + "}";
                        sw.WriteLine(String.Format(format, Properties.Resources.BallotMode, Properties.Resources.Listed, Properties.Resources.Represented, "%"));

                        for (Int32 column = 1; column < dataSet.DataTableTotals.Columns.Count; column++) {
                            sw.WriteLine(String.Format(format, dataSet.DataTableTotals.Columns[column].Caption, dataSet.DataTableTotals.Rows[0][column], dataSet.DataTableTotals.Rows[1][column], dataSet.DataTableTotals.Rows[2][column]));
                        }

                    } else {

                        if (IsOpinionPoll) {
                            sw.WriteLine(String.Format(format, Properties.Resources.Mode, Properties.Resources.OpinionPoll));
                            foreach (DataSet4Elections.PollOptionsRow row in dataSet.PollOptions.Select("TopID = " + this.currentTopicRow.ID, "Position")) {
                                sw.WriteLine(String.Format("             {0} - {1}", row.Position, row.Text));
                            }
                        } else {
                            sw.WriteLine(String.Format(format, Properties.Resources.Mode, currentTopicRow.Anonymous ? Properties.Resources.SecretVote : Properties.Resources.OpenVote));

                            if (dataSet.VotingSettings.NotVotedAbstains) {
                                sw.WriteLine(String.Format(format, String.Empty, Properties.Resources.NotVotingAbstains));
                            }

                            // Single throws if no majority item, or more than one, matches the
                            // topic.
                            MajorityItem item = dataSet.MajorityItems.Single(mi => mi.Value == currentTopicRow.Majority);
                            // Quota-based rules show their quota in percent, so 0.75 prints as "75
                            // %".
                            String q = (item.majority == Majority.QualifiedAll || item.majority == Majority.QualifiedYesNo) ? " (" + (dataSet.GetCultureSpecificQuota(currentTopicRow) * 100 + " %)") : String.Empty;
                            sw.WriteLine(String.Format(format, Properties.Resources.Majority, item.DisplayName + q));

                        }

                        String resolution = currentTopicRow.Text.Trim();
                        if (resolution.Length > 0) {
                            sw.WriteLine();
                            sw.WriteLine(Properties.Resources.Resolution + ":");
                            sw.WriteLine();
                            sw.WriteLine(resolution);
                        }

                        if (IsYesNoAbstain) {

                            // With the extra heads column, the heads check runs only if the
                            // weighted check passed, and both must pass.
                            Boolean passed = dataSet.CheckQuorum(this.currentTopicRow, ballotMode, this.result, this.weightCount, dataSet.VotingSettings.NotVotedAbstains, dataSet.VotingSettings.AbstainIncluded, out decimal majorityRequired, out decimal majorityToReach);

                            if (showHeads && majorityRequired != -1) {
                                if (passed) {
                                    passed = dataSet.CheckQuorum(this.currentTopicRow, BallotMode.Heads, this.result, this.weightCount, dataSet.VotingSettings.NotVotedAbstains, dataSet.VotingSettings.AbstainIncluded, out majorityRequired, out majorityToReach);
                                }
                            }

                            if (majorityRequired != -1) {
                                sw.WriteLine();
                                sw.WriteLine(passed ? Properties.Resources.MajorityPassed : Properties.Resources.MajorityFailed);
                            }

                        }

                        sw.WriteLine();
                        format = "{0,-" + Properties.Resources.BallotMode.Length + "}:";
                        String format2 = " {0," + maxLength + ":" + precision + "}";
                        String format3 = " {0," + dataSet.HeadsName.Length + ":N0} |";
                        String header = String.Format(format, Properties.Resources.BallotMode);
                        if (showHeads) {
                            header += String.Format(format3, dataSet.HeadsName);
                        }
                        header += String.Format(format2, weightName);
                        sw.WriteLine(header);

                        header = String.Format(format, Properties.Resources.AllVotes);
                        if (showHeads) {
                            header += String.Format(format3, totalsOrHeads);
                        }
                        header += String.Format(format2, totalListed);
                        sw.WriteLine(header);

                        header = String.Format(format, Properties.Resources.AttendingVotes);
                        if (showHeads) {
                            Decimal castedVotesHeads = 0;
                            // Unlike the displayed result, these totals include row 0, so members
                            // present but not voting count as attending.
                            for (int j = 0; j < result.GetLength(0); j++) {
                                castedVotesHeads += result[j, 0];
                            }
                            header += String.Format(format3, castedVotesHeads);
                        }
                        Decimal castedVotes = 0;
                        for (Int32 i = 0; i < result.GetLength(0); i++) {
                            castedVotes += result[i, index];
                        }
                        header += String.Format(format2, castedVotes);
                        sw.WriteLine(header);

                        if (IsYesNoAbstain) {
                            header = String.Format(format, Properties.Resources.Yes);
                            if (showHeads) {
                                header += String.Format(format3, result[1, 0]);
                            }
                            header += String.Format(format2, result[1, index]);
                            sw.WriteLine(header);

                            header = String.Format(format, Properties.Resources.No);
                            if (showHeads) {
                                header += String.Format(format3, result[2, 0]);
                            }
                            header += String.Format(format2, result[2, index]);
                            sw.WriteLine(header);

                            header = String.Format(format, Properties.Resources.Abstain);
                            if (showHeads) {
                                Decimal totAbstains = result[3, 0];
                                if (dataSet.VotingSettings.NotVotedAbstains) {
                                    totAbstains += result[0, 0];
                                }
                                header += String.Format(format3, totAbstains);
                            }
                            // Mirrors ShowResult: non-voters join the abstentions when
                            // NotVotedAbstains is set.
                            Decimal abstains = result[3, index];
                            if (dataSet.VotingSettings.NotVotedAbstains) {
                                abstains += result[0, index];
                            }
                            header += String.Format(format2, abstains);
                            sw.WriteLine(header);

                        } else if (IsOpinionPoll) {
                            for (Int32 i = 1; i < result.GetLength(0); i++) {
                                header = String.Format(format, i) + String.Format(format2, result[i, index]);
                                sw.WriteLine(header);
                            }
                        }
                    }

                    String comments = currentTopicRow.Comment.Trim();
                    if (comments.Length > 0) {
                        sw.WriteLine();
                        sw.WriteLine(Properties.Resources.Comments + ":");
                        sw.WriteLine();
                        sw.WriteLine(comments);
                    }

                    // Lists every voter with the vote, weight and name, once any vote arrived.
                    // Proxies are marked with the proxy letter.
                    if (dataSet.VotingSettings.IndividualResults && voteCount > 0) {
                        String[] answers = { "----", Properties.Resources.Yes, Properties.Resources.No, Properties.Resources.Abstain };
                        format = " | {0," + maxLength + ":" + precision + "}";
                        String format1 = " | {0," + dataSet.HeadsName.Length + ":N0}";

                        sw.WriteLine();
                        sw.WriteLine(Properties.Resources.IndividualVotingBehaviour + ":");
                        sw.WriteLine();
                        DataSet4Elections.MembersTemplateRow t = dataSet.MembersTemplate.Rows[0] as DataSet4Elections.MembersTemplateRow;
                        sw.Write(String.Format("{0,4} | {1,-10}", t.ID, Properties.Resources.Vote));
                        if (showHeads) {
                            sw.Write(String.Format(format1, dataSet.HeadsName));
                        }
                        sw.Write(String.Format(format, weightName));
                        sw.Write(" | " + t.Name);
                        if (!t.IsTagNull()) {
                            sw.Write(" | " + t.Tag);
                        }
                        sw.WriteLine();

                        foreach (Voter v in voters.Values) {
                            DataSet4Elections.MembersRow memberRow = dataSet.Members.FindByID(v.ID);
                            if (memberRow == null) {
                                log.Error("Member " + v.ID + " not found while saving result.");
                                continue;
                            }
                            // Polls print the option number; other votes print an answer word,
                            // with "----" for not voted.
                            sw.Write(String.Format("{0,4} | {1,-10}", memberRow.ID, IsOpinionPoll ? v.Vote.ToString() : answers[v.Vote]));
                            if (ballotMode == BallotMode.Heads) {
                                sw.Write(String.Format(format, memberRow.Heads));
                            } else {
                                if (showHeads) {
                                    sw.Write(String.Format(format1, memberRow.Heads));
                                }
                                Double shares = memberRow.IsNull(ballotMode.ToString()) ? 0 : (Double)memberRow[ballotMode.ToString()];
                                sw.Write(String.Format(format, shares));
                            }
                            sw.Write(" | " + memberRow.Name);
                            if (memberRow.Proxy != 0) {
                                sw.Write(" (" + Properties.Resources.ProxyLetter + ")");
                            }
                            if (!String.IsNullOrEmpty(memberRow.Tag)) {
                                sw.Write(" | " + memberRow.Tag);
                            }
                            sw.WriteLine();
                        }
                    }

                    sw.WriteLine("_____________________________________________________________________________________");

                    log.Info("Saved results to '" + filename + "'.");
                }
            } catch (Exception ex) {
                log.Error("Failed to save results. " + ex.Message);
                if (backup) {
                    MessageBox.Show(String.Format(Properties.Resources.SaveResultError, ex.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // The backup attempt runs with backup true, so it is the last attempt.
                return SaveResult(true);
            }
            return true;
        }

        /// <summary>
        /// Appends one line per voter to a "&lt;session&gt;_Votes.csv" next to the session file,
        /// using the culture's list separator. The header is written only when the file is new. A
        /// failure retries once under a timestamped name.
        /// </summary>
        private void SaveResultsAsCSV(Boolean backup = false) {
            char[] answers = { '-', 'Y', 'N', 'A' };

            String suffix = backup ? DateTime.Now.ToString("_yyyyMMdd-HHmmss") + "_Votes.csv" : "_Votes.csv";
            String filename = Path.Combine(Path.GetDirectoryName(dataSet.FilePath), Path.GetFileNameWithoutExtension(dataSet.FilePath) + suffix);

            Boolean exists = File.Exists(filename);

            try {
                using (StreamWriter sw = new StreamWriter(filename, true, Encoding.Default)) {

                    String separator = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;

                    if (!exists) {
                        sw.WriteLine(String.Format("TopID{0}MemberID{0}Vote", separator));
                    }

                    foreach (Voter v in voters.Values) {
                        sw.WriteLine(String.Format("{1}{0}{2}{0}{3}", separator, currentTopicRow.ID, v.ID, IsOpinionPoll ? v.Vote.ToString() : answers[v.Vote].ToString()));
                    }
                }

                log.Info("Saved csv results to '" + filename + "'.");
            } catch (Exception ex) {
                log.Error("Failed to save csv results. " + ex.Message);
                if (!backup) {
                    SaveResultsAsCSV(true);
                }
            }
        }

        /// <summary>
        /// Only after StartPolling succeeds do the display and buttons switch to voting. If the
        /// keypads are selected but not connected, polling does not start and the roll call's reset
        /// of attendance is all that remains.
        /// </summary>
        private void StartVoting() {
            log.Info("Start voting for topic " + topicIndex);

            ClearVotes();

            // A roll call first marks every member absent, so only members who respond are counted
            // as present.
            if (IsAttendanceCheck) {
                dataSet.updating = true;
                foreach (DataSet4Elections.MembersRow memberRow in dataSet.Members.Select("ID > 0")) {
                    memberRow.Attending = false;
                }
                dataSet.updating = false;
                dataSet.UpdateTotals();
            }

            StartPolling();

            if (isPolling) {
                // ShowMembers chooses between the live grids and the topic text or poll options.
                panelGrids.Visible = dataSet.VotingSettings.ShowMembers;

                if (IsOpinionPoll) {
                    panelOpinionPoll.Visible = !panelGrids.Visible;
                } else {
                    labelText.Visible = !panelGrids.Visible;
                }


                formSetup.buttonRegister.Enabled = formSetup.buttonDisconnect.Enabled = false;
                buttonStart.Enabled = buttonClear.Enabled = false;
                buttonFirst.Enabled = buttonLast.Enabled = buttonPrevious.Enabled = buttonNext.Enabled = false;
                buttonStop.Enabled = true;
                buttonTopics.Enabled = buttonMembers.Enabled = false;
                buttonStop.Select();

                toolTip1.SetToolTip(this.labelTitle, String.Empty);

                foreach (MembersGridView grid in membersGrids) {
                    grid.ShowCellToolTips = false;
                }

                labelVotes.Text = Properties.Resources.VotesReceived + ":";
                labelVoteCount.Text = "0";


                // With the key map active the prompt follows the keys the device sends: 1/3/2 when
                // two abstain keys are used.
                if (keyMapEnabled) {
                    promptVoting = twoAbstains ? String.Format(Properties.Resources.PromptKeys, "1", "3", "2") : String.Format(Properties.Resources.PromptKeys, "1", "2", "3");
                }

                if (IsAttendanceCheck) {
                    labelPrompt.Text = promptCheckAttendance;
                } else if (IsYesNoAbstain) {
                    labelPrompt.Text = promptVoting;
                } else {
                    labelPrompt.Text = Properties.Resources.PromptPolling;
                }
                labelPrompt.Visible = labelVotes.Visible = labelVoteCount.Visible = true;
                AutoSizeCountLabels();

                labelMajority.Visible = false;
                labelPrinciple.Visible = false;

                if (dataSet.VotingSettings.TimerEnabled) {
                    countDownTime = dataSet.VotingSettings.TimerPreset;
                    labelCountDown.Text = countDownTime.ToString();
                    labelCountDown.Visible = true;
                    timerVoting.Start();
                }

                // Runs after the count label is reset to "0", so pre-stored proxy votes are
                // included in the count.
                ReceiveProxyVotes();
            }
        }

        /// <summary>
        /// The order matters: polling stops first so no vote arrives during tallying, and
        /// CalculateResult must run before the result view and both saves, which read result.
        /// </summary>
        private void StopVoting() {
            log.Info("Stop voting");
            StopPolling();

            timerVoting.Stop();
            labelCountDown.Visible = false;
                        
            formSetup.buttonRegister.Enabled = true;
            // Connected is a nullable Boolean, so a connecting state (null) keeps Disconnect
            // disabled.
            formSetup.buttonDisconnect.Enabled = Connected == true;
            buttonClear.Enabled = true;

            UpdateButtonPreviousNext();

            buttonStop.Enabled = false;
            buttonClear.Select();

            mustClear = true;
            
            labelPrompt.Visible = false;


            labelMajority.Visible = dataSet.VotingSettings.ShowMajority && IsYesNoAbstain;

            toolTip1.SetToolTip(this.labelTitle, Properties.Resources.AgendaTooltip);

            foreach (MembersGridView grid in membersGrids) {
                grid.ShowCellToolTips = true;
            }
            buttonTopics.Enabled = buttonMembers.Enabled = true;

            CalculateResult();

            if (IsAttendanceCheck) {
                ShowAttendance();
            } else if (IsOpinionPoll) {
                ShowPollResult();
            } else {
                if (currentTopicRow.Majority == (uint)Majority.QualifiedYesNo) {
                    currentBallotMode = BallotMode.Heads;
                }

                ShowResult();
            }
            SaveResult();
            SaveResultsAsCSV();
        }

        /// <summary>
        /// Applies the new settings at once and redraws a result already on screen; an open vote
        /// keeps its labels.
        /// </summary>
        private void SetupVoting() {
            formSetup.TwoAbstains = twoAbstains;
            if (formSetup.ShowDialog() == DialogResult.OK) {
                vc.Revisable = dataSet.VotingSettings.Revisable;
                ovalShapeConnected.Visible = dataSet.VotingSettings.ConnectedLED;
                twoAbstains = formSetup.TwoAbstains;
                UpdateMajorityLabel();
                if (!isPolling && !showingResult) {
                    PresetVoteLabels();
                }

                if (showingResult) {
                    if (IsYesNoAbstain) {
                        ShowResult();
                    }
                    else if (IsOpinionPoll) {
                        ShowPollResult();
                    }
                }
            }
        }

        /// <summary>
        /// Pauses the hide timer so the buttons stay up while the dialog is open. If saving the
        /// session fails, the edits are rejected. Manual positioning keeps the dialog where the
        /// user left it next time.
        /// </summary>
        private void OpenTopics() {
            if (!isPolling) {
                timer1.Stop();
                if (!buttonStart.Visible) {
                    ShowButtonsMouse(true);
                }
                formTopics.TopicIndex = topicIndex;
                if (formTopics.ShowDialog() == DialogResult.OK) {
                    if (formSetup.SaveSession(dataSet.FilePath, false)) {
                        if (formTopics.TopicIndex >= 0) {
                            LoadTopic(formTopics.TopicIndex);
                        }
                    } else {
                        dataSet.RejectChanges();
                    }
                }
                formTopics.StartPosition = FormStartPosition.Manual;
                timer1.Start();
            }
        }

        /// <summary>
        /// A successful edit reloads the current topic, because member changes alter the grids. If
        /// saving fails, the edits are rejected and an emptied members template gets a blank row
        /// and fresh totals again.
        /// </summary>
        private void OpenMembers() {
            if (!isPolling) {
                timer1.Stop();
                if (!buttonStart.Visible) {
                    ShowButtonsMouse(true);
                }
                if (formMembers.ShowDialog() == DialogResult.OK) {
                    if (formSetup.SaveSession(dataSet.FilePath, false)) {
                        LoadTopic(topicIndex);
                    } else {
                        dataSet.RejectChanges();
                        if (dataSet.MembersTemplate.Rows.Count == 0) {
                            dataSet.MembersTemplate.Rows.Add();
                            dataSet.MembersTemplate.AcceptChanges();
                            dataSet.CreateTotals();
                        }
                    }
                }
                formMembers.StartPosition = FormStartPosition.Manual;
                timer1.Start();
            }
        }

        /// <summary>
        /// The two count labels are measured with AutoSize, then fixed to the wider width (at least
        /// 60). They are right-aligned with the close button's margin, and their captions are
        /// placed to their left.
        /// </summary>
        private void AutoSizeCountLabels() {
            Int32 minWidth = 60;

            Int32 rightMargin = this.Width - buttonClose.Left - buttonClose.Width;

            labelDelegateCount.AutoSize = labelVoteCount.AutoSize = true;
            Int32 w = Math.Max(minWidth, Math.Max(labelDelegateCount.Width, labelVoteCount.Width));
            labelDelegateCount.AutoSize = labelVoteCount.AutoSize = false;
            labelDelegateCount.Width = labelVoteCount.Width = w;

            labelDelegateCount.Left = labelVoteCount.Left = this.Width - w - rightMargin;
            labelDelegates.Left = labelDelegateCount.Left - labelDelegates.Width;
            labelVotes.Left = labelVoteCount.Left - labelVotes.Width;
        }

        /// <summary>
        /// In Heads mode the count shows only when heads differ from the member count, since
        /// otherwise it repeats the member count.
        /// </summary>
        private void PresetVoteLabels() {
            if (currentBallotMode == BallotMode.Heads) {
                labelVotes.Text = dataSet.HeadsName + ":";
                labelVoteCount.Text = headCount.ToString();
                labelVotes.Visible = labelVoteCount.Visible = dataSet.VotingSettings.ShowBallotMode && (headCount != delegateCount);
            } else {
                labelVotes.Text = dataSet.GetWeightNameFromTemplate(currentBallotMode) + ":";
                labelVoteCount.Text = currentWeight.ToString(dataSet.GetWeightPrecisionFromTemplate(currentBallotMode));
                labelVotes.Visible = labelVoteCount.Visible = dataSet.VotingSettings.ShowBallotMode;
            }
        }

        /// <summary>
        /// Start needs listed members and a topic, no result on screen, a base that is not red,
        /// and, for a poll, at least one option.
        /// </summary>
        private void TryEnableVoting() {
            buttonStart.Enabled = (delegateCount > 0) && (currentTopicRow != null) && !this.showingResult && (this.baseColor != Color.Red) && (!IsOpinionPoll || dataSet.GetMaxVote(currentTopicRow) > 0);
            log.Debug("Voting enabled: " + buttonStart.Enabled);
        }

        /// <summary>
        /// The label stays hidden during polling, and afterwards shows only for Yes/No/Abstain
        /// topics with ShowMajority set.
        /// </summary>
        private void UpdateMajorityLabel() {
            if (currentTopicRow != null) {
                MajorityItem mi = dataSet.MajorityItems.SingleOrDefault(m => m.Value == currentTopicRow.Majority);
                if (mi != null) {
                    labelMajority.Text = Properties.Resources.Majority + ": " + mi.DisplayName;
                    toolTip1.SetToolTip(labelMajority, mi.TooltipText);
                }
                if (!isPolling) {
                    labelMajority.Visible = dataSet.VotingSettings.ShowMajority && IsYesNoAbstain;
                }
            }
        }

        /// <summary>
        /// Lays out the maximized form from its real size, with the button row right to left from
        /// the close button. It sizes the grids to the free height, wires the VoteCollector events
        /// and initializes the setup form. The XML-RPC server starts last.
        /// </summary>
        private void Form_Load(Object sender, EventArgs e) {

            // Coordinates for button-row, text labels and count labels
            const Int32 sp = 20, offs = 6;

            var x = this.labelTitle.Left + offs;
            pictureBoxLogo.Left = this.Width - pictureBoxLogo.Width - x;
            labelTitle.Width = pictureBoxLogo.Left - labelTitle.Left;

            

            panelGrids.Left = 0;
            panelGrids.Width = this.Width;

            panelResult.Width = this.Width - panelResult.Left * 2;
            panelResult.Top = (this.Height - panelResult.Height) / 3;

            panelOpinionPoll.Left = panelResult.Left;
            panelOpinionPoll.Width = this.Width - panelOpinionPoll.Left * 2;
            panelOpinionPoll.Top = (this.Height - panelOpinionPoll.Height) / 3;

            this.buttonClose.Left = this.Width - this.buttonClose.Width - x;
            this.buttonMinimize.Left = this.buttonClose.Left - this.buttonMinimize.Width - offs;
            this.buttonSetup.Left = this.buttonMinimize.Left - this.buttonSetup.Width - offs;
            this.buttonMembers.Left = this.buttonSetup.Left - this.buttonMembers.Width - offs;
            this.buttonTopics.Left = this.buttonMembers.Left - this.buttonTopics.Width - offs;
            this.buttonClear.Left = this.buttonTopics.Left - this.buttonClear.Width - offs;
            this.buttonStop.Left = this.buttonClear.Left - this.buttonStop.Width - offs;
            this.buttonStart.Left = this.buttonStop.Left - this.buttonStart.Width - offs;
            this.buttonLast.Left = this.buttonStart.Left - this.buttonLast.Width - offs;
            this.buttonNext.Left = this.buttonLast.Left - this.buttonNext.Width - offs;
            this.buttonPrevious.Left = this.buttonNext.Left - this.buttonPrevious.Width - offs;
            this.buttonFirst.Left = this.buttonPrevious.Left - this.buttonFirst.Width - offs;
            // The button row sits 20 pixels above the bottom of the screen the form is on.
            var top = Screen.FromControl(this).Bounds.Height - this.buttonClose.Height - sp;
            this.buttonStart.Top = this.buttonStop.Top = this.buttonClear.Top = this.buttonSetup.Top = this.buttonClose.Top = this.buttonMinimize.Top = this.buttonFirst.Top = this.buttonLast.Top = this.buttonPrevious.Top = this.buttonNext.Top = this.buttonTopics.Top = this.buttonMembers.Top = top;
            this.buttonStop.Enabled = false;
            this.buttonFirst.Enabled = this.buttonLast.Enabled = this.buttonPrevious.Enabled = this.buttonNext.Enabled = false;

            this.ovalShapeConnected.Top = this.buttonStart.Top;

            AutoSizeCountLabels();

            this.labelVotes.Top = this.labelVoteCount.Top = this.buttonClose.Top - this.labelVoteCount.Height - 24;
            this.labelDelegates.Top = this.labelDelegateCount.Top = this.labelVotes.Top - this.labelDelegates.Height - offs;
            this.labelMajority.Top = this.labelPrompt.Top = this.labelDelegates.Top;
            this.labelMajority.Visible = this.labelPrompt.Visible = false;
            this.labelPrinciple.Top = this.labelCountDown.Top = this.labelVotes.Top;
            this.labelPrinciple.Visible = this.labelCountDown.Visible = false;

            this.labelText.Width = this.Width - this.labelText.Left * 2;
            this.labelText.Height = this.labelDelegates.Top - this.labelText.Top - this.labelDelegates.Height;

            Screen screen = Screen.FromControl(this);
            Int32 sp1 = 12;
            // The setup dialog opens right-aligned above the Setup button; the screen's left edge
            // is added for forms on a secondary monitor.
            this.formSetup.Left = this.buttonSetup.Left + this.buttonSetup.Width - this.formSetup.Width + screen.Bounds.Left;
            this.formSetup.Top = this.buttonSetup.Top - this.formSetup.Height - sp1;

            Int32 panelHeight = (this.labelDelegates.Top - this.panelGrids.Top - sp1);
            Int32 rowHeight = membersGrids[0].RowTemplate.Height;
            // For example, 520 free pixels at 30 per row give 17 rows per grid.
            this.linesPerGrid = panelHeight / rowHeight;
            

            this.vc.ConnectionStatusChanged += new EventHandler<ActiveEventArgs>(vc_ConnectionStatusChanged);
            this.vc.VotingStatusChanged += new EventHandler<ActiveEventArgs>(vc_VotingStatusChanged);
            this.vc.LostConnectionChanged += new EventHandler<LostConnectionEventArgs>(vc_LostConnectionChanged);
            this.vc.KeypadDataReceived += new EventHandler<KeypadDataReceivedEventArgs>(vc_KeypadDataReceived);

            // Set before formSetup.Initialize so the first ClearVotes does its full reset.
            this.mustClear = true;
            formSetup.Initialize();

            this.twoAbstains = formSetup.TwoAbstains;

            this.mousePos = Control.MousePosition;
            Cursor.Hide();

            this.KeyPreview = true;

            if (this.rpcServer != null) {
                this.rpcServer.Start();
            }
        }

        private void Form_Closing(Object sender, FormClosingEventArgs e) {
            // .NET lets the owned setup dialog know that its owner closes; Mono does not.
            if (Type.GetType("Mono.Runtime") != null) {
                // The owned setup form gets an owner-closing event by reflection, and can cancel
                // the close.
                FormClosingEventArgs ownerClosing = new FormClosingEventArgs(CloseReason.FormOwnerClosing, e.Cancel);
                typeof(Form).GetMethod("OnFormClosing", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(formSetup, new Object[] { ownerClosing });
                e.Cancel = ownerClosing.Cancel;
            }
            // The base is closed and the window hidden only when nothing cancelled the close.
            if (!e.Cancel) {
                log.Info("Closing main window.");
                vc.Close();
                Hide();
            }
        }

        private void Form_KeyPress(Object sender, KeyPressEventArgs e) {
            
            // With keyboard input, every key press is a simulated keypad. A digit votes for
            // keypadID and advances it whether or not the vote was accepted: with KeypadMax 3, the
            // keys 1 2 3 1 vote for keypads 1, 2, 3, 1. A non-digit raises the conversion
            // exception and falls through to the shortcuts.
            if (isPolling) {
                e.Handled = true;
                if (pollingSource == PollingSource.Keyboard) {
                    if (e.KeyChar == 'r') {
                        keypadID = 1;
                        return;
                    }
                    try {
                        Int32 vote = Convert.ToInt32(e.KeyChar.ToString());
                        ReceiveVote(keypadID, vote);
                        if (++keypadID > formSetup.KeypadMax) {
                            keypadID = 1;
                        }
                        return;
                    } catch (Exception) {
                        // not a vote, handled as shortcut below
                    }
                }
            }
            
			if (e.KeyChar == 0x16) { // ctrl-V
				if (buttonStart.Enabled) {
					StartVoting();
					return;
				} else if (buttonStop.Enabled) {
					StopVoting();
					return;
				}
			} else if ((e.KeyChar == 0x07) || (e.KeyChar == 0x17)) {  // ctrl-G or ctrl-W
				if (showingResult) {
                    // Switches between Heads and the topic's ballot mode and redraws the result in
                    // the new mode.
                    currentBallotMode = (currentBallotMode == BallotMode.Heads) ? (currentTopicRow == null ? BallotMode.Heads : (BallotMode)currentTopicRow.BallotMode) : BallotMode.Heads;

                    if (IsAttendanceCheck) {
                        ShowAttendance();
                    } else if (IsOpinionPoll) {
                        ShowPollResult();
                    } else {
                        ShowResult();
                    }
					return;
				}
			} else if (e.KeyChar == 0x10) {  // ctrl-P
				// Toggling the percentage display commits the change to the settings row at once.
				dataSet.VotingSettings.Percentage = !dataSet.VotingSettings.Percentage;
                dataSet.VotingSettings.AcceptChanges();
				if (showingResult) {
					if (IsYesNoAbstain) {
						ShowResult();
					} else if (IsOpinionPoll) {
						ShowPollResult();
					}
				}
			} else if (e.KeyChar == 0x03) {  // ctrl-C
				if (buttonClear.Enabled) {
					buttonClear.Select();
					ClearVotes(true);
                    LoadTopic(topicIndex);
					return;
				}
			} else if (e.KeyChar == 0x13) {  // ctrl-S
				if (buttonSetup.Enabled) {
					timer1.Stop();
					if (!buttonStart.Visible) { 
						ShowButtonsMouse(true);
					}
					buttonSetup.Select();
                    SetupVoting();
					timer1.Start();
					return;
				}
			} else if (e.KeyChar == 0x18) { // Ctrl-X
				if (buttonClose.Enabled) {
					timer1.Stop();
					if (!buttonStart.Visible) {
						ShowButtonsMouse(true);
					}
                    Close();
					timer1.Start();
					return;
				}
			} else if (e.KeyChar == 0x06) {  // ctrl-F
				if (buttonFirst.Enabled) {
					buttonFirst.Select();
                    FirstTopic();
					return;
				}
			} else if (e.KeyChar == 0x0c) { // ctrl-L
				if (buttonLast.Enabled) {
					buttonLast.Select();
                    LastTopic();
					return;
				}
			} else if (e.KeyChar == 0x02) { // ctrl-B
				if (buttonPrevious.Enabled) {
					buttonPrevious.Select();
					PreviousTopic();
					return;
				}
			} else if (e.KeyChar == 0x0e) { // ctrl-N
				if (buttonNext.Enabled) {
					buttonNext.Select();
                    NextTopic();
					return;
				}
			} else if (e.KeyChar == 0x14) { // ctrl-T
				ToggleDataGridsView();
				return;
			} else if (e.KeyChar == 0x0f) { // ctrl-O
                // Swaps between the text or poll options and the member grids, never showing the
                // grids over a result.
                if (IsOpinionPoll) {
                    panelOpinionPoll.Visible =  !panelOpinionPoll.Visible;
                    labelText.Visible = !panelOpinionPoll.Visible && showingResult;
                    panelGrids.Visible = !panelOpinionPoll.Visible && !showingResult;
                } else {
                    labelText.Visible = !labelText.Visible;
                    panelGrids.Visible = !labelText.Visible && !panelResult.Visible;
                }
            }

		}
		
		/// <summary>
		/// Any real cursor movement restarts the idle count and brings the hidden buttons back.
		/// </summary>
		private void Form_MouseMove(Object sender, MouseEventArgs e) {
			if (this.mousePos != Control.MousePosition) {
				this.mousePos = Control.MousePosition;
				timerTicks = 0;
				if (!buttonStart.Visible) {
					ShowButtonsMouse(true);
					timer1.Start();
				}
			}
		}

		private void membersGrid_DoubleClick(Object sender, EventArgs e) {
			OpenMembers();
		}

		private void labelTitle_DoubleClick(Object sender, EventArgs e) {
			OpenTopics();
		}

		/// <summary>
		/// After timeout ticks without movement, the buttons and cursor are hidden and the timer
		/// stops until the next movement.
		/// </summary>
		private void timer1_Tick(Object sender, EventArgs e) {
			if (++this.timerTicks == timeout) {
				ShowButtonsMouse(false);
				timer1.Stop();
				timerTicks = 0;
			}
		}

		/// <summary>
		/// At zero the countdown stops. Voting ends automatically only with TimerAutoStop;
		/// otherwise it shows 0 until stopped by hand.
		/// </summary>
		private void timerVoting_Tick(Object sender, EventArgs e) {
			lock (countDownLock) {
				countDownTime--;
				labelCountDown.Text = countDownTime.ToString();
				if (countDownTime == 0) {
					this.timerVoting.Stop();
					if (this.dataSet.VotingSettings.TimerAutoStop) {
						StopVoting();
					}
				}
			}
		}

		private void button_Enter(Object sender, EventArgs e) {
			this.timerTicks = 0;
		}

		private void buttonFirst_Click(Object sender, EventArgs e) {
			FirstTopic();
			timerTicks = 0;
		}

		private void buttonLast_Click(Object sender, EventArgs e) {
			LastTopic();
			timerTicks = 0;
		}

		private void buttonPrevious_Click(Object sender, EventArgs e) {
			PreviousTopic();
			timerTicks = 0;
		}

		private void buttonNext_Click(Object sender, EventArgs e) {
			NextTopic();
			timerTicks = 0;
		}

		private void buttonStart_Click(Object sender, EventArgs e) {
            StartVoting();
			timerTicks = 0;
		}

		private void buttonStop_Click(Object sender, EventArgs e) {
            StopVoting();
			timerTicks = 0;
		}

		/// <summary>
		/// Deletes the stored votes, then reloads the topic so the grids and proxy keypads are
		/// rebuilt.
		/// </summary>
		private void buttonClear_Click(Object sender, EventArgs e) {
			buttonClear.Select();
			ClearVotes(true);
            LoadTopic(topicIndex);
			timerTicks = 0;
		}

		private void buttonTopics_Click(Object sender, EventArgs e) {
			OpenTopics();
		}

		private void buttonMembers_Click(Object sender, EventArgs e) {
			OpenMembers();
		}

		private void buttonSetup_Click(Object sender, EventArgs e) {
			timer1.Stop();
			buttonSetup.Select();
            SetupVoting();
			timer1.Start();
		}

		private void buttonMinimize_Click(Object sender, EventArgs e) {
			WindowState = FormWindowState.Minimized;
		}

		private void buttonClose_Click(Object sender, EventArgs e) {
			timer1.Stop();
            Close();
			timer1.Start();
		}

		/// <summary>
		/// A start of 101 with a count of 50 gives keypads 101–150. An already connected base is
		/// only prepared again with the new range; otherwise AutoConnect runs and the result
		/// arrives through vc_ConnectionStatusChanged.
		/// </summary>
		public void Connect(Int32 keypadStart, Int32 keypadCount) {
			
			this.minKeypad = keypadStart;
			this.maxKeypad = keypadStart + keypadCount - 1;

			if (!this.vc.IsDeviceConnected) {
				this.vc.AutoConnect();
			} else {
				this.vc.PrepareVoting("YesNoAbstain", this.minKeypad, this.maxKeypad);
			}
		}

		/// <summary>
		/// The status turns red before the call, so Start stays disabled until the connection event
		/// reports the new state.
		/// </summary>
		public void Disconnect() {
			if (this.vc.IsDeviceConnected) {
				this.formSetup.textBoxStatus.Text = this.baseStatus = Properties.Resources.Disconnecting;
				this.formSetup.textBoxLED.BackColor = this.baseColor = Color.Red;
				this.vc.Disconnect();
			}
		}

		/// <summary>
		/// Keypads start only if a device is connected; keyboard polling always starts at keypad 1.
		/// In every other case isPolling stays false, which StartVoting checks.
		/// </summary>
		private void StartPolling() {
			if (!this.isPolling) {
				switch (pollingSource) {
					case PollingSource.Keypads:
						if (this.vc.IsDeviceConnected) {
							this.vc.StartVoting();
							this.isPolling = true;
						}
						break;
					case PollingSource.Keyboard:
						this.keypadID = 1;
						this.isPolling = true;
						break;
					default:
						break;
				}
			}
		}

		private void StopPolling() {
			if (this.isPolling) {
				this.vc.StopVoting();
				this.isPolling = false;
			}
		}

        public Boolean? Connected {
			get {
				return this.vc.IsDeviceConnected;
			}
		}

		public String BaseStatus {
			get {
				return this.baseStatus;
			}
		}

		public Color BaseColor {
			get {
				return this.baseColor;
			}
		}
		public Boolean Polling {
			get {
				return this.isPolling;
			}
		}
		
		/// <summary>
		/// The event is handled on the UI thread with BeginInvoke, which needs a window handle, so
		/// events before the form exists are dropped. IsActive true means connected, false
		/// disconnected, and null connecting. PrepareVoting returns 0 or more on success and -9
		/// when the licence is missing.
		/// </summary>
		private void vc_ConnectionStatusChanged(Object sender, ActiveEventArgs e) {
			if (!this.IsHandleCreated) {
				return;
			}
			log.Debug("Connection is active: " + e.IsActive);
			BeginInvoke(new Action(() => {
				this.keyMapEnabled = false;
				if(e.IsActive == true) {
					formSetup.buttonRegister.Enabled = this.formSetup.buttonDisconnect.Enabled = true;
					pollingSource = PollingSource.Keypads;
					baseStatus = String.Format(Properties.Resources.Connected, vc.DeviceName);
                    String votingProfile = IsOpinionPoll ? "SingleDigit-" + Math.Max(dataSet.GetMaxVote(currentTopicRow), 1) : "YesNoAbstain";
                    Int32 rc = vc.PrepareVoting(votingProfile, 
						this.minKeypad, this.maxKeypad);
					if (rc >= 0) {
						noLicense = false;
						baseColor = Color.Green;
						TryEnableVoting();
						// The two known device families keep numeric prompts and get key mapping;
						// any other device uses the generic prompt and asks for the Yes key.
						if (vc.DeviceName.StartsWith("VoteWorks Interact")) {
							keyMapEnabled = true;
							promptCheckAttendance = String.Format(Properties.Resources.CheckAttendancePrompt, "1");
						} else if (vc.DeviceName.StartsWith("Reply Plus")) {
							keyMapEnabled = true;
							promptCheckAttendance = String.Format(Properties.Resources.CheckAttendancePrompt, "1");
						} else {
							this.promptVoting = Properties.Resources.Prompt;
							promptCheckAttendance = String.Format(Properties.Resources.CheckAttendancePrompt, "'" + Properties.Resources.Yes + "'");
						}
					} else if(rc == -9) {
						noLicense = true;
						baseStatus += Properties.Resources.NoLicense;
					}
				} else if (e.IsActive == false) {
					formSetup.buttonRegister.Enabled = true;
					formSetup.buttonDisconnect.Enabled = false;
					pollingSource = PollingSource.Keyboard;
					baseStatus = Properties.Resources.Disconnected;
					baseColor = SystemColors.Control;
					TryEnableVoting();
					this.promptVoting = String.Format(Properties.Resources.PromptKeys, "1", "2", "3");
					promptCheckAttendance = String.Format(Properties.Resources.CheckAttendancePrompt, "1");
				} else {
					buttonStart.Enabled = false;
					formSetup.buttonRegister.Enabled = this.formSetup.buttonDisconnect.Enabled = false;
					baseStatus = Properties.Resources.Connecting;
					baseColor = Color.Red;
				}
				formSetup.comboBoxKeys.Visible = keyMapEnabled;
				formSetup.textBoxStatus.Text = baseStatus;
				formSetup.textBoxLED.BackColor = ovalShapeConnected.BackColor = baseColor;
			}));
		}
		
		private void vc_VotingStatusChanged(Object sender, ActiveEventArgs e) {
			log.Debug("Voting is active: " + e.IsActive);

			// The key-layout combo box can be used only when voting is reported inactive.
			formSetup.comboBoxKeys.Enabled = e.IsActive == false;
		}

		/// <summary>
		/// Only the status text and LED change; polling state is left as it is.
		/// </summary>
		private void vc_LostConnectionChanged(Object sender, LostConnectionEventArgs e) {
			log.Debug("Lost connection is " + e.Value + " for base " + e.TransponderID) ;
			BeginInvoke(new Action(() => {
				if(e.Value) {
					baseStatus = String.Format(Properties.Resources.LostConnection, this.vc.DeviceName);
					baseColor = Color.Red;
				} else {
					baseStatus = String.Format(Properties.Resources.Connected, this.vc.DeviceName);
					if (noLicense) {
						baseStatus += Properties.Resources.NoLicense;
					} else {
						baseColor = Color.Green;
					}
				}
				formSetup.textBoxStatus.Text = baseStatus;
				formSetup.textBoxLED.BackColor = ovalShapeConnected.BackColor = baseColor;
			}));
		}

		/// <summary>
		/// Keypad events count only while polling from keypads. Letter keys Y/N/A become 1/2/3;
		/// with key mapping and two abstains, 2 and 3 are swapped instead. Anything not numeric
		/// after mapping is ignored.
		/// </summary>
		private void vc_KeypadDataReceived(Object sender, KeypadDataReceivedEventArgs e) {
			if (isPolling && (pollingSource == PollingSource.Keypads)) {
				String vote = e.Value;
				Int32 i;
				if (IsYesNoAbstain && keyMapEnabled && twoAbstains) {
					switch (e.Value) {
						case "1": vote = "1"; break;
						case "3": vote = "2"; break;
						case "2": vote = "3"; break;
					}
				} else {
					switch (e.Value) {
						case "Y": vote = "1"; break;
						case "N": vote = "2"; break;
						case "A": vote = "3"; break;
					}
				}
				if (!Int32.TryParse(vote, out i)) {
					return;
				}
				ReceiveVote((Int32)e.KeypadID, i);
			}
		}

        /// <summary>
        /// A read-only two-column grid for key and name, with no headers or row headers. Selection
        /// is undone at once so no highlight hides the vote colours.
        /// </summary>
        internal class MembersGridView : DataGridView {
            private DataGridViewTextBoxColumn columnID;
            private DataGridViewTextBoxColumn columnName;
            
            internal MembersGridView() {
                this.columnID = new DataGridViewTextBoxColumn();
                this.columnName = new DataGridViewTextBoxColumn();
                ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

                this.AllowUserToAddRows = false;
                this.AllowUserToDeleteRows = false;
                this.AllowUserToResizeColumns = false;
                this.AllowUserToResizeRows = false;
                this.BackgroundColor = SystemColors.Window;
                this.BorderStyle = BorderStyle.None;
                this.CellBorderStyle = DataGridViewCellBorderStyle.None;
                this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.ColumnHeadersVisible = false;

                this.Columns.AddRange(this.columnID, this.columnName);
                
                this.DefaultCellStyle.BackColor = Color.Gainsboro;
                this.Location = new Point(50, 0);
                this.MultiSelect = false;
                this.ReadOnly = true;
                this.RowHeadersVisible = false;
                this.RowTemplate.DefaultCellStyle.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
                this.RowTemplate.Height = 30;
                this.RowTemplate.Resizable = DataGridViewTriState.False;
                this.SelectionMode = DataGridViewSelectionMode.CellSelect;
                this.ShowCellToolTips = true;

                this.CellFormatting += new DataGridViewCellFormattingEventHandler(this.MembersGridView_CellFormatting);
                this.CellStateChanged += new DataGridViewCellStateChangedEventHandler(this.MembersGridView_CellStateChanged);

                this.columnID.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.columnID.HeaderText = "No.";
                this.columnID.Name = "columnID";
                this.columnID.Width = 44;

                this.columnName.HeaderText = "Name";
                this.columnName.Name = "columnName";
                this.columnName.Width = 50;

                ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            }

            private void MembersGridView_CellFormatting(Object sender, DataGridViewCellFormattingEventArgs e) {
                (this[e.ColumnIndex, e.RowIndex] as DataGridViewTextBoxCell).ToolTipText = Properties.Resources.TooltipOwners;
            }

            /// <summary>
            /// Any cell that becomes selected is deselected again, so clicks never change its
            /// colour.
            /// </summary>
            private void MembersGridView_CellStateChanged(Object sender, DataGridViewCellStateChangedEventArgs e) {
                if (e.StateChanged == DataGridViewElementStates.Selected) {
                    e.Cell.Selected = false;
                }
            }

            protected override Boolean ShowFocusCues {
                get {
                    return false;
                }
            }
        }

        /// <summary>
        /// A value type: reading it from the voters dictionary gives a copy, so every change must
        /// be written back with voters[v.ID] = v.
        /// </summary>
        private struct Voter {
			internal Int32 ID;
			internal Int32 Keypad;
			internal Int32 ProxyKeypad;
			internal Int32 Vote;
			internal Int32 Grid;
			internal Int32 Row;
		}
	}
}
