namespace PrileTix
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using PrileTix.Properties;

    /// <summary>
    /// The data of a session (.osf file): members and their template, topics with poll options and
    /// proxy votes, the meeting data and the voting settings.
    /// </summary>
    [DesignerCategory("code")]
    public partial class DataSet4Elections : DataSet
    {
        /// <summary>
        /// Number of weight columns Shares1 to Shares40.
        /// </summary>
        public const int shareCount = 40;

        /// <summary>
        /// Proxy value of a member whose keypad another person votes with.
        /// </summary>
        public const int deviceProxyId = -99;

        /// <summary>
        /// Members whose vote another member holds, without a keypad of their own.
        /// </summary>
        public const string devicelessProxyFilter = "(Proxy <> 0 AND Proxy <> -99)";

        /// <summary>
        /// Members whose keypad another person votes with.
        /// </summary>
        public const string deviceProxyFilter = "Proxy = -99";

        /// <summary>
        /// Separates the parts of a template caption: name, then decimals of a weight.
        /// </summary>
        public const char separator = ',';

        /// <summary>
        /// The signature pad driver; signing is offered only where it exists.
        /// </summary>
        public static readonly string signerPath = Path.Combine(Path.GetDirectoryName(typeof(DataSet4Elections).Assembly.Location), "Signer.exe");

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("DataSet4Elections");

        /// <summary>
        /// Members rows that hold the seats of the administrator and the board.
        /// </summary>
        public readonly int administratorId = -1;
        public readonly int boardId = -2;

        /// <summary>
        /// The main window shows five poll options.
        /// </summary>
        public readonly int maxPollOptions = 5;

        /// <summary>
        /// While set, member changes do not update the totals.
        /// </summary>
        public bool updating;

        public DataSet4Elections()
        {
            DataSetName = "DataSet4Elections";
            Tables.Add(new MembersDataTable());
            Tables.Add(new MembersTemplateDataTable());
            Tables.Add(new TopicsDataTable());
            Tables.Add(new PollOptionsDataTable());
            Tables.Add(new ProxyVotesDataTable());
            Tables.Add(new VotesDataTable());
            Tables.Add(new MetaDataTable());
            Tables.Add(new VotingDataTable());
            DataTableTotals = new DataTable("Totals");
            FilePath = string.Empty;

            Members.RowChanged += Members_Changed;
            Members.RowDeleted += Members_Changed;
        }

        public event EventHandler<SigningEventArgs> HasSigned;

        public event EventHandler MetaSigningChanged;

        public event EventHandler ManagerChanged;

        public MembersDataTable Members
        {
            get { return (MembersDataTable)Tables["Members"]; }
        }

        public MembersTemplateDataTable MembersTemplate
        {
            get { return (MembersTemplateDataTable)Tables["MembersTemplate"]; }
        }

        public TopicsDataTable Topics
        {
            get { return (TopicsDataTable)Tables["Topics"]; }
        }

        public PollOptionsDataTable PollOptions
        {
            get { return (PollOptionsDataTable)Tables["PollOptions"]; }
        }

        public ProxyVotesDataTable ProxyVotes
        {
            get { return (ProxyVotesDataTable)Tables["ProxyVotes"]; }
        }

        public VotesDataTable Votes
        {
            get { return (VotesDataTable)Tables["Votes"]; }
        }

        public MetaDataTable Meta
        {
            get { return (MetaDataTable)Tables["Meta"]; }
        }

        public VotingDataTable Voting
        {
            get { return (VotingDataTable)Tables["Voting"]; }
        }

        public VotingRow VotingSettings
        {
            get { return Voting[0]; }
        }

        /// <summary>
        /// Listed and represented heads and weights: column 0 the row labels, column 1 the heads,
        /// then one column per weight of the template. Rows: listed, represented, percent.
        /// </summary>
        public DataTable DataTableTotals { get; private set; }

        /// <summary>
        /// The session file, empty for a new session.
        /// </summary>
        public string FilePath { get; private set; }

        #region Session files

        public void New()
        {
            updating = true;
            try
            {
                Clear();
                AddDefaultRows();
                AcceptChanges();
                FilePath = string.Empty;
            }
            finally
            {
                updating = false;
            }
            ResetMembersSeed();
            ResetTopicsSeed();
            CreateTotals();
        }

        public void Open(string path)
        {
            updating = true;
            try
            {
                Clear();
                ReadXml(path, XmlReadMode.IgnoreSchema);
                AddDefaultRows();
                AcceptChanges();
                FilePath = path;
            }
            catch (Exception)
            {
                updating = false;
                New();
                throw;
            }
            finally
            {
                updating = false;
            }
            ResetMembersSeed();
            ResetTopicsSeed();
            CreateTotals();
        }

        public void Save(string path)
        {
            WriteXml(path, XmlWriteMode.WriteSchema);
            AcceptChanges();
            FilePath = path;
        }

        /// <summary>
        /// Writes the committed state to the session file, leaving out the pending edits of an
        /// open dialog.
        /// </summary>
        public void SaveCommitted()
        {
            if (string.IsNullOrEmpty(FilePath))
            {
                return;
            }
            DataSet committed = Copy();
            committed.RejectChanges();
            committed.WriteXml(FilePath, XmlWriteMode.WriteSchema);
        }

        private void AddDefaultRows()
        {
            LocalizeMembersTemplate();
            if (Meta.Count == 0)
            {
                Meta.Rows.Add(Meta.NewRow());
            }
            // The setup dialog's date pickers cannot show an empty date.
            foreach (string column in new[] { "MeetingStart", "MeetingEnd" })
            {
                if (Meta[0].IsNull(column))
                {
                    Meta[0][column] = DateTime.Today;
                }
            }
            if (Voting.Count == 0)
            {
                Voting.Rows.Add(Voting.NewRow());
            }
            if (Members.FindByID(administratorId) == null)
            {
                Members.Rows.Add(administratorId, Resources.Administrator, null, 0u);
            }
            if (Members.FindByID(boardId) == null)
            {
                Members.Rows.Add(boardId, Resources.Board, null, 0u);
            }
        }

        #endregion

        #region Template and weights

        /// <summary>
        /// Gives a session without a template the default captions in the user's language.
        /// </summary>
        public void LocalizeMembersTemplate()
        {
            if (MembersTemplate.Count > 0)
            {
                return;
            }
            DataRow template = MembersTemplate.NewRow();
            template["ID"] = Resources.ID;
            template["Name"] = Resources.Name;
            template["Heads"] = Resources.Heads;
            template["Seat"] = Resources.Seat;
            template["Attending"] = Resources.Attending;
            template["Shares1"] = Resources.COSField;
            MembersTemplate.Rows.Add(template);
        }

        public string HeadsName
        {
            get
            {
                string caption = GetTemplateCaption("Heads");
                return caption == null ? Resources.Heads : caption.Split(separator)[0];
            }
        }

        /// <summary>
        /// Returns the weight's name from the template, null where the template has none.
        /// </summary>
        public string GetWeightNameFromTemplate(BallotMode mode)
        {
            if (mode == BallotMode.Heads)
            {
                return HeadsName;
            }
            string caption = GetTemplateCaption(mode.ToString());
            return caption == null ? null : caption.Split(separator)[0];
        }

        /// <summary>
        /// Returns the number format of the weight: "N" with the decimals the template's caption
        /// gives after the separator.
        /// </summary>
        public string GetWeightPrecisionFromTemplate(BallotMode mode)
        {
            if (mode == BallotMode.Heads)
            {
                return "N0";
            }
            string caption = GetTemplateCaption(mode.ToString());
            string[] parts = caption == null ? new string[0] : caption.Split(separator);
            int decimals;
            if (parts.Length > 1 && int.TryParse(parts[1].Trim(), out decimals))
            {
                return "N" + decimals;
            }
            return "N2";
        }

        /// <summary>
        /// Returns the heads of all listed members; totalWeight is the total of the ballot mode,
        /// the heads again for Heads.
        /// </summary>
        public int GetTotalListedShares(BallotMode mode, out double totalWeight)
        {
            int heads = 0;
            totalWeight = 0;
            foreach (MembersRow row in ListedMembers)
            {
                heads += (int)row.Heads;
                if (mode != BallotMode.Heads && !row.IsNull(mode.ToString()))
                {
                    totalWeight += (double)row[mode.ToString()];
                }
            }
            if (mode == BallotMode.Heads)
            {
                totalWeight = heads;
            }
            return heads;
        }

        private IEnumerable<MembersRow> ListedMembers
        {
            get { return Members.Where(r => r.RowState != DataRowState.Deleted && r.ID > 0); }
        }

        private string GetTemplateCaption(string column)
        {
            if (MembersTemplate.Count == 0 || MembersTemplate[0].IsNull(column))
            {
                return null;
            }
            return (string)MembersTemplate[0][column];
        }

        #endregion

        #region Totals

        /// <summary>
        /// Builds the totals' columns from the template, then fills them.
        /// </summary>
        public void CreateTotals()
        {
            DataTableTotals.Rows.Clear();
            DataTableTotals.Columns.Clear();
            DataTableTotals.Columns.Add("Name", typeof(string)).Caption = string.Empty;
            DataTableTotals.Columns.Add("Heads", typeof(string)).Caption = GetTemplateCaption("Heads") ?? HeadsName;
            for (BallotMode mode = BallotMode.Shares1; mode <= BallotMode.Shares40; mode++)
            {
                string name = GetWeightNameFromTemplate(mode);
                if (name != null)
                {
                    DataTableTotals.Columns.Add(mode.ToString(), typeof(string)).Caption = name;
                }
            }
            DataTableTotals.Rows.Add(Resources.Listed);
            DataTableTotals.Rows.Add(Resources.Represented);
            DataTableTotals.Rows.Add("%");
            UpdateTotals();
        }

        public void UpdateTotals()
        {
            if (DataTableTotals.Rows.Count < 3)
            {
                return;
            }
            List<MembersRow> members = ListedMembers.ToList();
            HashSet<MembersRow> present = new HashSet<MembersRow>(members.Where(IsRepresented));
            for (int i = 1; i < DataTableTotals.Columns.Count; i++)
            {
                string column = DataTableTotals.Columns[i].ColumnName;
                string format = i == 1 ? "N0" : GetWeightPrecisionFromTemplate((BallotMode)Enum.Parse(typeof(BallotMode), column));
                decimal listed = 0, represented = 0;
                foreach (MembersRow row in members)
                {
                    decimal value = row.IsNull(column) ? 0 : Convert.ToDecimal(row[column]);
                    listed += value;
                    if (present.Contains(row))
                    {
                        represented += value;
                    }
                }
                DataTableTotals.Rows[0][i] = listed.ToString(format);
                DataTableTotals.Rows[1][i] = represented.ToString(format);
                DataTableTotals.Rows[2][i] = (listed > 0 ? represented * 100 / listed : 0).ToString("N2") + " %";
            }
        }

        /// <summary>
        /// A member is represented when present or when a present member holds its vote.
        /// </summary>
        private bool IsRepresented(MembersRow row)
        {
            if (row.Attending)
            {
                return true;
            }
            MembersRow authorized = HasDevicelessProxy(row) ? GetAuthorizedMember(row.ID) : null;
            return authorized != null && authorized.Attending;
        }

        private void Members_Changed(object sender, DataRowChangeEventArgs e)
        {
            if (!updating)
            {
                UpdateTotals();
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Returns the seat, 0 for none, or throws with the reason the seat is refused.
        /// </summary>
        public uint ValidateSeat(string seat, int memberID)
        {
            string text = seat.Trim();
            if (text.Length == 0)
            {
                return 0;
            }
            uint value;
            if (!uint.TryParse(text, out value))
            {
                throw new ArgumentException(string.Format(Resources.InvalidNumber, text));
            }
            if (value == 0)
            {
                return 0;
            }
            if (value > 999)
            {
                throw new ArgumentException(string.Format(Resources.InvalidKeypadNumber, 1, 999));
            }
            MembersRow holder = Members.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.ID != memberID && !r.IsSeatNull() && r.Seat == value);
            if (holder != null)
            {
                throw new ArgumentException(string.Format(Resources.DuplicatedKeypad, value, holder.Name));
            }
            return value;
        }

        /// <summary>
        /// Returns the new ID of a member, or throws when it is no positive number or taken.
        /// </summary>
        public int ValidateMemberID(string text, int oldID)
        {
            int id;
            if (!int.TryParse(text.Trim(), out id) || id <= 0)
            {
                throw new ArgumentException(string.Format(Resources.InvalidNumber, text));
            }
            if (id != oldID && Members.FindByID(id) != null)
            {
                throw new ArgumentException(string.Format(Resources.NumberTaken, id));
            }
            return id;
        }

        /// <summary>
        /// Adds a member from the fields of an imported line, in the order of the columns.
        /// </summary>
        public void ImportMember(object[] fields)
        {
            bool wasUpdating = updating;
            updating = true;
            try
            {
                Members.Rows.Add(fields);
            }
            finally
            {
                updating = wasUpdating;
            }
        }

        public void ResetMembersSeed()
        {
            ResetSeed(Members.IDColumn, Members.Where(r => r.RowState != DataRowState.Deleted).Select(r => r.ID));
        }

        public void ResetTopicsSeed()
        {
            ResetSeed(Topics.Columns["ID"], Topics.Where(r => r.RowState != DataRowState.Deleted).Select(r => r.ID));
        }

        private static void ResetSeed(DataColumn column, IEnumerable<int> ids)
        {
            column.AutoIncrementStep = -1;
            column.AutoIncrementSeed = -1;
            column.AutoIncrementStep = 1;
            column.AutoIncrementSeed = ids.Where(id => id > 0).DefaultIfEmpty(0).Max() + 1;
        }

        public void RegisterAllMembers(bool register)
        {
            updating = true;
            foreach (MembersRow row in ListedMembers)
            {
                row.Attending = register && !row.IsSeatNull() && row.Seat > 0;
            }
            updating = false;
            UpdateTotals();
        }

        /// <summary>
        /// Members without a seat cannot be attending.
        /// </summary>
        public void ValidateAttending()
        {
            foreach (MembersRow row in ListedMembers.Where(r => r.Attending && (r.IsSeatNull() || r.Seat == 0)))
            {
                row.Attending = false;
            }
        }

        public string AdministratorSeat
        {
            get { return GetManagerSeat(administratorId); }
            set { SetManagerSeat(administratorId, value); }
        }

        public string BoardSeat
        {
            get { return GetManagerSeat(boardId); }
            set { SetManagerSeat(boardId, value); }
        }

        private string GetManagerSeat(int id)
        {
            MembersRow row = Members.FindByID(id);
            return row == null || row.IsSeatNull() ? string.Empty : row.Seat.ToString();
        }

        /// <summary>
        /// A manager with a seat is present and votes for the members who gave it their proxy.
        /// </summary>
        private void SetManagerSeat(int id, string seat)
        {
            uint value = ValidateSeat(seat, id);
            MembersRow row = Members.FindByID(id);
            if (value == 0)
            {
                row.SetSeatNull();
            }
            else
            {
                row.Seat = value;
            }
            row.Attending = value != 0;
        }

        #endregion

        #region Proxies

        /// <summary>
        /// True when another member holds the member's vote and the member has no keypad.
        /// </summary>
        public bool HasDevicelessProxy(MembersRow row)
        {
            return row.Proxy != 0 && row.Proxy != deviceProxyId;
        }

        /// <summary>
        /// Follows the proxies from the member to the member who votes; null on a circle.
        /// </summary>
        public MembersRow GetAuthorizedMember(int id, List<int> visited = null)
        {
            MembersRow row = Members.FindByID(id);
            if (row == null || !HasDevicelessProxy(row))
            {
                return row;
            }
            visited = visited ?? new List<int>();
            if (visited.Contains(id))
            {
                return null;
            }
            visited.Add(id);
            return GetAuthorizedMember(row.Proxy, visited);
        }

        public bool IsProxy(int id)
        {
            return Members.Any(r => r.RowState != DataRowState.Deleted && r.Proxy == id);
        }

        /// <summary>
        /// Gives the member's vote to the proxy; 0 takes the proxy away.
        /// </summary>
        public void AssignProxy(int memberID, int proxyID)
        {
            MembersRow row = Members.FindByID(memberID);
            MembersRow proxy = Members.FindByID(proxyID);
            row.Proxy = proxyID;
            row.ProxyName = proxyID == 0 || proxy == null ? null : proxy.Name + " (" + proxyID + ")";
            ValidateProxies();
        }

        /// <summary>
        /// Takes away the proxies the member holds.
        /// </summary>
        public void DeleteProxies(int id)
        {
            foreach (MembersRow row in Members.Where(r => r.RowState != DataRowState.Deleted && r.Proxy == id).ToList())
            {
                AssignProxy(row.ID, 0);
            }
        }

        public void DeleteAllProxies()
        {
            updating = true;
            foreach (MembersRow row in Members.Where(r => r.RowState != DataRowState.Deleted && r.Proxy != 0))
            {
                row.Proxy = 0;
                row.ProxyName = null;
            }
            updating = false;
            ValidateProxies();
            UpdateTotals();
        }

        /// <summary>
        /// Keeps one proxy vote per topic for each member whose vote another member holds.
        /// </summary>
        public void ValidateProxies()
        {
            HashSet<int> proxied = new HashSet<int>(Members.Where(r => r.RowState != DataRowState.Deleted && HasDevicelessProxy(r)).Select(r => r.ID));
            HashSet<int> topics = new HashSet<int>(Topics.Where(r => r.RowState != DataRowState.Deleted).Select(r => r.ID));
            foreach (ProxyVotesRow vote in ProxyVotes.Where(r => r.RowState != DataRowState.Deleted).ToList())
            {
                if (!proxied.Contains(vote.MemberID) || !topics.Contains(vote.TopID))
                {
                    vote.Delete();
                }
            }
            foreach (int member in proxied)
            {
                foreach (int topic in topics)
                {
                    if (FindProxyVote(member, topic) == null)
                    {
                        ProxyVotes.Rows.Add(member, topic, 0u);
                    }
                }
            }
        }

        /// <summary>
        /// A member with a device proxy needs the seat of that device.
        /// </summary>
        public void ValidateDeviceProxies()
        {
            foreach (MembersRow row in ListedMembers.Where(r => r.Proxy == deviceProxyId && (r.IsSeatNull() || r.Seat == 0)).ToList())
            {
                AssignProxy(row.ID, 0);
            }
        }

        /// <summary>
        /// Returns the proxy vote of the member on the topic: 0 delegated, 1 yes, 2 no, 3 abstain,
        /// 4 exclusion. With chain set, a delegated vote follows the proxy's own proxy vote.
        /// </summary>
        public uint GetProxyVote(int memberID, int topicID, bool chain)
        {
            List<int> visited = new List<int>();
            while (true)
            {
                ProxyVotesRow row = FindProxyVote(memberID, topicID);
                uint vote = row == null ? 0u : row.Vote;
                MembersRow member = Members.FindByID(memberID);
                if (vote != 0 || !chain || member == null || !HasDevicelessProxy(member) || visited.Contains(memberID))
                {
                    return vote;
                }
                visited.Add(memberID);
                memberID = member.Proxy;
            }
        }

        private ProxyVotesRow FindProxyVote(int memberID, int topicID)
        {
            return ProxyVotes.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.MemberID == memberID && r.TopID == topicID);
        }

        #endregion

        #region Topics

        /// <summary>
        /// Inserts an empty topic, or a copy of the topic, after the topic; the IDs after it move
        /// up by one. Returns the new topic's ID.
        /// </summary>
        public int InsertTopic(int id, bool copy)
        {
            foreach (TopicsRow topic in Topics.Where(r => r.RowState != DataRowState.Deleted && r.ID > id).OrderByDescending(r => r.ID).ToList())
            {
                int oldID = topic.ID;
                topic.ID = oldID + 1;
                foreach (DataTable table in new DataTable[] { PollOptions, ProxyVotes, Votes })
                {
                    foreach (DataRow row in table.Select("TopID = " + oldID))
                    {
                        row["TopID"] = oldID + 1;
                    }
                }
            }
            TopicsRow source = Topics.FindByID(id);
            TopicsRow inserted = (TopicsRow)Topics.NewRow();
            if (copy)
            {
                foreach (string column in new[] { "Name", "Description", "VotingType", "AttendanceCheck", "Anonymous", "BallotMode", "Majority", "Text", "Comment", "Quorum" })
                {
                    inserted[column] = source[column];
                }
                foreach (PollOptionsRow option in PollOptions.Select("TopID = " + id))
                {
                    PollOptions.Rows.Add(id + 1, option.Position, option.Text);
                }
            }
            inserted.ID = id + 1;
            Topics.Rows.Add(inserted);
            // NewRow drew an ID from the seed that the inserted topic does not use.
            ResetTopicsSeed();
            return inserted.ID;
        }

        /// <summary>
        /// Numbers the topic's poll options 1, 2, ... in their order.
        /// </summary>
        public void ValidatePollOptions(TopicsRow topic)
        {
            int position = 1;
            foreach (PollOptionsRow option in PollOptions.Select("TopID = " + topic.ID, "Position"))
            {
                option.Position = position++;
            }
        }

        /// <summary>
        /// A topic voting with a weight the template no longer has votes by heads.
        /// </summary>
        public void ValidateTopics()
        {
            foreach (TopicsRow topic in Topics.Where(r => r.RowState != DataRowState.Deleted && r.BallotMode != (int)BallotMode.Heads))
            {
                if (topic.BallotMode > shareCount || GetWeightNameFromTemplate((BallotMode)topic.BallotMode) == null)
                {
                    topic.BallotMode = (int)BallotMode.Heads;
                }
            }
        }

        #endregion

        #region Signing

        /// <summary>
        /// True when the member can sign: the signer exists and the member holds a seat. data is
        /// the member's signature, null if not signed yet.
        /// </summary>
        public bool CanSign(int memberID, out byte[] data)
        {
            data = null;
            MembersRow row = Members.FindByID(memberID);
            if (!File.Exists(signerPath) || row == null || row.IsSeatNull() || row.Seat == 0)
            {
                return false;
            }
            data = row.Signature;
            return true;
        }

        /// <summary>
        /// Lets the member sign. The signature is stored with the member or, with handOn, handed
        /// on through HasSigned.
        /// </summary>
        public void SignIn(int memberID, bool handOn)
        {
            RunSigner(signature =>
            {
                if (handOn)
                {
                    return () => HasSigned?.Invoke(this, new SigningEventArgs(signature));
                }
                Members.FindByID(memberID).Signature = signature;
                return memberID == administratorId || memberID == boardId ? () => ManagerChanged?.Invoke(this, EventArgs.Empty) : (Action)null;
            });
        }

        /// <summary>
        /// Lets the chairman, the member or the board sign the minutes.
        /// </summary>
        public void SignIn(string who)
        {
            RunSigner(signature =>
            {
                Meta[0]["Signature" + who] = signature;
                return () => MetaSigningChanged?.Invoke(this, EventArgs.Empty);
            });
        }

        public void DeleteAllSignatures()
        {
            foreach (MembersRow row in Members.Where(r => r.RowState != DataRowState.Deleted && !r.IsSignatureNull()))
            {
                row.Signature = null;
            }
        }

        /// <summary>
        /// Runs the signer on its own thread. The signature is stored on the caller's thread and
        /// the event that store returns is raised from the signer's thread.
        /// </summary>
        private void RunSigner(Func<byte[], Action> store)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            Thread thread = new Thread(() =>
            {
                byte[] signature = CaptureSignature();
                if (signature == null)
                {
                    return;
                }
                Action raise = null;
                if (context != null)
                {
                    context.Send(_ => raise = store(signature), null);
                }
                else
                {
                    raise = store(signature);
                }
                raise?.Invoke();
            });
            thread.IsBackground = true;
            thread.Name = "Signer";
            thread.Start();
        }

        private static byte[] CaptureSignature()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".png");
            try
            {
                ProcessStartInfo start = new ProcessStartInfo(signerPath, "\"" + file + "\"");
                start.UseShellExecute = false;
                start.CreateNoWindow = true;
                using (Process signer = Process.Start(start))
                {
                    signer.WaitForExit();
                }
                if (!File.Exists(file))
                {
                    return null;
                }
                byte[] signature = File.ReadAllBytes(file);
                File.Delete(file);
                return signature;
            }
            catch (Exception ex)
            {
                log.Error("Signing failed. " + ex.Message);
                return null;
            }
        }

        #endregion
    }

    public class SigningEventArgs : EventArgs
    {
        public SigningEventArgs(byte[] signature)
        {
            Signature = signature;
        }

        public byte[] Signature { get; private set; }
    }
}
