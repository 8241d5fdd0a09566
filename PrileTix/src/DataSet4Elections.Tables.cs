/*
 * Defines the typed tables and rows that the session dataset nests, one table per kind of session
 * data. Every table derives from ElectionTable, whose constructor gets a row factory, so NewRow
 * and Rows.Add always create that table's typed row and the casts in the indexer and FindByID
 * hold. Each table's constructor adds its columns in a fixed order, and Rows.Add with an object
 * array fills them in that order. The row classes read and write their values by column name. A
 * value-type getter throws InvalidCastException on DBNull, so the Is...Null methods are there to
 * be asked first wherever a column has no default. The CreateInstance overrides make Clone and
 * Copy of the dataset produce the same typed tables.
 */
namespace PrileTix
{
    using System;
    using System.Data;

    /// <summary>
    /// The typed tables and rows of a session. Columns are looked up by name, so the tables stay
    /// valid after Clone and Copy.
    /// </summary>
    public partial class DataSet4Elections
    {
        /// <summary>
        /// Base of the typed tables: the row type, its factory and the rows by index.
        /// </summary>
        public abstract class ElectionTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            /// <summary>
            /// Row factory from the derived table; NewRowFromBuilder is its only caller.
            /// </summary>
            private readonly Func<DataRowBuilder, TRow> createRow;

            /// <summary>
            /// TableName is also the name the dataset's Tables["..."] lookups use and the element
            /// name in the session XML.
            /// </summary>
            protected ElectionTable(string name, Func<DataRowBuilder, TRow> createRow)
            {
                TableName = name;
                this.createRow = createRow;
            }

            /// <summary>
            /// Counts every entry of Rows, including rows marked Deleted, which stay in Rows until
            /// AcceptChanges removes them.
            /// </summary>
            public int Count
            {
                get { return Rows.Count; }
            }

            /// <summary>
            /// Returns the row at that position without skipping deleted rows; an index outside 0
            /// to Count - 1 throws.
            /// </summary>
            public TRow this[int index]
            {
                get { return (TRow)Rows[index]; }
            }

            /// <summary>
            /// With a default value, new rows get it and the column refuses DBNull, so the typed
            /// getter never meets DBNull. A boxed false or 0 is not null, so Add("Attending",
            /// typeof(bool), false) still sets both. Without a default the column stays nullable
            /// and new rows hold DBNull.
            /// </summary>
            protected DataColumn Add(string name, Type type, object defaultValue = null)
            {
                DataColumn column = Columns.Add(name, type);
                if (defaultValue != null)
                {
                    column.DefaultValue = defaultValue;
                    column.AllowDBNull = false;
                }
                return column;
            }

            /// <summary>
            /// Makes the only primary key: an int that counts up from 1 for each new row and is
            /// never null. Rows.Find in the FindByID methods searches this key.
            /// </summary>
            protected void AddKey(string name)
            {
                DataColumn column = Add(name, typeof(int));
                column.AutoIncrement = true;
                column.AutoIncrementSeed = 1;
                column.AllowDBNull = false;
                PrimaryKey = new[] { column };
            }

            /// <summary>
            /// Tells DataTable which row type the table builds.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            /// <summary>
            /// Every row is created by the factory instead of as a plain DataRow, which is what
            /// makes the (TRow) casts safe.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return createRow(builder);
            }
        }

        /// <summary>
        /// Columns in order: ID, Name, Tag, Heads, Seat, Attending, Shares1 to Shares40, Proxy,
        /// ProxyName, GroupID, Signature, DOB.
        /// </summary>
        public class MembersDataTable : ElectionTable<MembersRow>
        {
            public MembersDataTable() : base("Members", b => new MembersRow(b))
            {
                AddKey("ID");
                Add("Name", typeof(string));
                Add("Tag", typeof(string));
                // Heads defaults to 1 and cannot be null, so a new member counts as one head.
                Add("Heads", typeof(uint), 1u);
                // Seat has no default and stays null until set; ask IsSeatNull before reading
                // Seat.
                Add("Seat", typeof(uint));
                Add("Attending", typeof(bool), false);
                // Adds Shares1 up to Shares40, shareCount being 40; all are doubles and nullable.
                for (int i = 1; i <= shareCount; i++)
                {
                    Add("Shares" + i, typeof(double));
                }
                // Proxy defaults to 0 and cannot be null, so a new member gives no proxy and the
                // int getter always has a value.
                Add("Proxy", typeof(int), 0);
                Add("ProxyName", typeof(string));
                Add("GroupID", typeof(int));
                Add("Signature", typeof(byte[]));
                Add("DOB", typeof(DateTime));
            }

            public DataColumn IDColumn
            {
                get { return Columns["ID"]; }
            }

            public DataColumn Shares1Column
            {
                get { return Columns["Shares1"]; }
            }

            /// <summary>
            /// Returns null when no row has that ID.
            /// </summary>
            public MembersRow FindByID(int id)
            {
                return (MembersRow)Rows.Find(id);
            }

            /// <summary>
            /// Clone and Copy call this, so the copy gets a MembersDataTable with these columns
            /// rather than a plain DataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new MembersDataTable();
            }
        }

        public class MembersRow : DataRow
        {
            internal MembersRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Set by the auto-increment key when the row is made, so it is never null.
            /// </summary>
            public int ID
            {
                get { return (int)this["ID"]; }
            }

            /// <summary>
            /// The as cast turns DBNull into null, so an unset text column reads as null.
            /// </summary>
            public string Name
            {
                get { return this["Name"] as string; }
            }

            public string Tag
            {
                get { return this["Tag"] as string; }
            }

            public uint Heads
            {
                get { return (uint)this["Heads"]; }
            }

            /// <summary>
            /// The getter throws when Seat is null. Writing 0 stores the number 0, which IsSeatNull
            /// does not count as null.
            /// </summary>
            public uint Seat
            {
                get { return (uint)this["Seat"]; }
                set { this["Seat"] = value; }
            }

            public bool Attending
            {
                get { return (bool)this["Attending"]; }
                set { this["Attending"] = value; }
            }

            public int Proxy
            {
                get { return (int)this["Proxy"]; }
                set { this["Proxy"] = value; }
            }

            /// <summary>
            /// A null value is stored as DBNull, after which IsProxyNameNull is true and the getter
            /// returns null again.
            /// </summary>
            public string ProxyName
            {
                get { return this["ProxyName"] as string; }
                set { this["ProxyName"] = (object)value ?? DBNull.Value; }
            }

            public byte[] Signature
            {
                get { return this["Signature"] as byte[]; }
                // Null is stored as DBNull, as for ProxyName.
                set { this["Signature"] = (object)value ?? DBNull.Value; }
            }

            public bool IsTagNull()
            {
                return IsNull("Tag");
            }

            public bool IsSeatNull()
            {
                return IsNull("Seat");
            }

            /// <summary>
            /// The only way to clear Seat, since the uint setter cannot take null.
            /// </summary>
            public void SetSeatNull()
            {
                this["Seat"] = DBNull.Value;
            }

            public bool IsProxyNameNull()
            {
                return IsNull("ProxyName");
            }

            public bool IsSignatureNull()
            {
                return IsNull("Signature");
            }
        }

        /// <summary>
        /// Holds captions, not member data: every column is text, named after a Members column,
        /// plus Shares1 to Shares40 and Originator. It has no key, so its rows are read by index.
        /// </summary>
        public class MembersTemplateDataTable : ElectionTable<MembersTemplateRow>
        {
            public MembersTemplateDataTable() : base("MembersTemplate", b => new MembersTemplateRow(b))
            {
                foreach (string name in new[] { "ID", "Name", "Tag", "Heads", "Seat", "Attending" })
                {
                    Add(name, typeof(string));
                }
                for (int i = 1; i <= shareCount; i++)
                {
                    Add("Shares" + i, typeof(string));
                }
                Add("Originator", typeof(string));
            }

            public DataColumn OriginatorColumn
            {
                get { return Columns["Originator"]; }
            }

            /// <summary>
            /// Keeps the typed table in Clone and Copy.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new MembersTemplateDataTable();
            }
        }

        public class MembersTemplateRow : DataRow
        {
            internal MembersTemplateRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// ID and Seat are text here because the template stores their captions, not numbers.
            /// </summary>
            public string ID
            {
                get { return this["ID"] as string; }
            }

            public string Name
            {
                get { return this["Name"] as string; }
            }

            public string Tag
            {
                get { return this["Tag"] as string; }
            }

            public string Seat
            {
                get { return this["Seat"] as string; }
            }

            public bool IsTagNull()
            {
                return IsNull("Tag");
            }
        }

        /// <summary>
        /// Topics keyed by an auto-increment ID; the flags and enum numbers get defaults, while the
        /// results stay null until set.
        /// </summary>
        public class TopicsDataTable : ElectionTable<TopicsRow>
        {
            public TopicsDataTable() : base("Topics", b => new TopicsRow(b))
            {
                AddKey("ID");
                // DefaultValue is set after Add, so Name starts empty yet still accepts DBNull,
                // unlike the columns given their default through Add.
                Add("Name", typeof(string)).DefaultValue = string.Empty;
                Add("Description", typeof(string)).DefaultValue = string.Empty;
                // VotingType, BallotMode and Majority store enum values as numbers, int, int and
                // uint, defaulting to YesNoAbstain, Heads and Simple.
                Add("VotingType", typeof(int), (int)PrileTix.VotingType.YesNoAbstain);
                Add("AttendanceCheck", typeof(bool), false);
                Add("Anonymous", typeof(bool), false);
                Add("BallotMode", typeof(int), (int)PrileTix.BallotMode.Heads);
                Add("Majority", typeof(uint), (uint)PrileTix.Majority.Simple);
                Add("Text", typeof(string)).DefaultValue = string.Empty;
                Add("Comment", typeof(string)).DefaultValue = string.Empty;
                // Quorum, Result, WeightCount and ResolutionID have no default and stay null until
                // set.
                Add("Quorum", typeof(double));
                Add("Result", typeof(string));
                Add("WeightCount", typeof(string));
                Add("ResolutionID", typeof(int));
            }

            public DataColumn VotingTypeColumn
            {
                get { return Columns["VotingType"]; }
            }

            public DataColumn AnonymousColumn
            {
                get { return Columns["Anonymous"]; }
            }

            public DataColumn BallotModeColumn
            {
                get { return Columns["BallotMode"]; }
            }

            public DataColumn MajorityColumn
            {
                get { return Columns["Majority"]; }
            }

            public DataColumn TextColumn
            {
                get { return Columns["Text"]; }
            }

            public DataColumn CommentColumn
            {
                get { return Columns["Comment"]; }
            }

            public DataColumn QuorumColumn
            {
                get { return Columns["Quorum"]; }
            }

            public DataColumn ResultColumn
            {
                get { return Columns["Result"]; }
            }

            /// <summary>
            /// Returns null when no topic has that ID.
            /// </summary>
            public TopicsRow FindByID(int id)
            {
                return (TopicsRow)Rows.Find(id);
            }

            protected override DataTable CreateInstance()
            {
                return new TopicsDataTable();
            }
        }

        public class TopicsRow : DataRow
        {
            internal TopicsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ID
            {
                get { return (int)this["ID"]; }
                // ID is the primary key, so writing a value another row holds throws a
                // ConstraintException.
                set { this["ID"] = value; }
            }

            /// <summary>
            /// The text columns read as empty, never null.
            /// </summary>
            public string Name
            {
                get { return this["Name"] as string ?? string.Empty; }
            }

            public string Description
            {
                get { return this["Description"] as string ?? string.Empty; }
            }

            /// <summary>
            /// Holds the VotingType enum as its number.
            /// </summary>
            public int VotingType
            {
                get { return (int)this["VotingType"]; }
            }

            public bool Anonymous
            {
                get { return (bool)this["Anonymous"]; }
            }

            public int BallotMode
            {
                // Holds the BallotMode enum as its number: Heads or a Shares column.
                get { return (int)this["BallotMode"]; }
                set { this["BallotMode"] = value; }
            }

            public uint Majority
            {
                get { return (uint)this["Majority"]; }
            }

            public string Text
            {
                get { return this["Text"] as string ?? string.Empty; }
            }

            public string Comment
            {
                get { return this["Comment"] as string ?? string.Empty; }
            }

            /// <summary>
            /// Throws when Quorum is null; ask IsQuorumNull first.
            /// </summary>
            public double Quorum
            {
                get { return (double)this["Quorum"]; }
            }

            public string Result
            {
                get { return this["Result"] as string; }
                set { this["Result"] = value; }
            }

            public string WeightCount
            {
                get { return this["WeightCount"] as string; }
                set { this["WeightCount"] = value; }
            }

            /// <summary>
            /// Throws when ResolutionID is null; ask IsResolutionIDNull first.
            /// </summary>
            public int ResolutionID
            {
                get { return (int)this["ResolutionID"]; }
                set { this["ResolutionID"] = value; }
            }

            public bool IsQuorumNull()
            {
                return IsNull("Quorum");
            }

            public bool IsResultNull()
            {
                return IsNull("Result");
            }

            public bool IsResolutionIDNull()
            {
                return IsNull("ResolutionID");
            }
        }

        /// <summary>
        /// Has no primary key: an option belongs to a topic only through TopID, and Position orders
        /// it among that topic's options.
        /// </summary>
        public class PollOptionsDataTable : ElectionTable<PollOptionsRow>
        {
            public PollOptionsDataTable() : base("PollOptions", b => new PollOptionsRow(b))
            {
                Add("TopID", typeof(int));
                Add("Position", typeof(int));
                Add("Text", typeof(string));
            }

            protected override DataTable CreateInstance()
            {
                return new PollOptionsDataTable();
            }
        }

        public class PollOptionsRow : DataRow
        {
            internal PollOptionsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int TopID
            {
                get { return (int)this["TopID"]; }
            }

            public int Position
            {
                get { return (int)this["Position"]; }
                set { this["Position"] = value; }
            }

            public string Text
            {
                // Reads empty rather than null when Text is unset.
                get { return this["Text"] as string ?? string.Empty; }
            }
        }

        /// <summary>
        /// One proxy vote per member and topic, matched by MemberID and TopID; with no key, rows
        /// are found by searching.
        /// </summary>
        public class ProxyVotesDataTable : ElectionTable<ProxyVotesRow>
        {
            public ProxyVotesDataTable() : base("ProxyVotes", b => new ProxyVotesRow(b))
            {
                Add("MemberID", typeof(int));
                Add("TopID", typeof(int));
                // A new vote is 0 and cannot be null, so the uint getter always has a value.
                Add("Vote", typeof(uint), 0u);
            }

            protected override DataTable CreateInstance()
            {
                return new ProxyVotesDataTable();
            }
        }

        public class ProxyVotesRow : DataRow
        {
            internal ProxyVotesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int MemberID
            {
                get { return (int)this["MemberID"]; }
            }

            public int TopID
            {
                get { return (int)this["TopID"]; }
            }

            public uint Vote
            {
                get { return (uint)this["Vote"]; }
            }
        }

        /// <summary>
        /// Each member's vote on a topic, recorded with the result.
        /// </summary>
        public class VotesDataTable : ElectionTable<VotesRow>
        {
            public VotesDataTable() : base("Votes", b => new VotesRow(b))
            {
                Add("TopID", typeof(int));
                Add("MemberID", typeof(int));
                // Vote is a signed int here, unlike the uint Vote of ProxyVotes.
                Add("Vote", typeof(int));
            }

            protected override DataTable CreateInstance()
            {
                return new VotesDataTable();
            }
        }

        /// <summary>
        /// Has no accessors; its columns are read by name through the DataRow indexer.
        /// </summary>
        public class VotesRow : DataRow
        {
            internal VotesRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        /// <summary>
        /// Meeting data: eleven text fields, the start and end, three signatures as byte arrays and
        /// two quorum percentages.
        /// </summary>
        public class MetaDataTable : ElectionTable<MetaRow>
        {
            public MetaDataTable() : base("Meta", b => new MetaRow(b))
            {
                foreach (string name in new[] { "CommunityName", "CommunityAddress", "CommunityCity", "CommunityZip",
                    "VenueName", "VenueAddress", "VenueCity", "VenueZip", "Chairman", "Member", "Board" })
                {
                    Add(name, typeof(string));
                }
                Add("MeetingStart", typeof(DateTime));
                Add("MeetingEnd", typeof(DateTime));
                Add("SignatureChairman", typeof(byte[]));
                Add("SignatureMember", typeof(byte[]));
                Add("SignatureBoard", typeof(byte[]));
                // Both quorums are decimals defaulting to 66.67 and cannot be null, so their
                // getters never throw.
                Add("Quorum", typeof(decimal), 66.67m);
                Add("QuorumAll", typeof(decimal), 66.67m);
            }

            protected override DataTable CreateInstance()
            {
                return new MetaDataTable();
            }
        }

        public class MetaRow : DataRow
        {
            internal MetaRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string CommunityName { get { return this["CommunityName"] as string; } }

            public string CommunityAddress { get { return this["CommunityAddress"] as string; } }

            public string CommunityCity { get { return this["CommunityCity"] as string; } }

            public string CommunityZip { get { return this["CommunityZip"] as string; } }

            public string VenueName { get { return this["VenueName"] as string; } }

            public string VenueAddress { get { return this["VenueAddress"] as string; } }

            public string VenueCity { get { return this["VenueCity"] as string; } }

            public string VenueZip { get { return this["VenueZip"] as string; } }

            public string Chairman { get { return this["Chairman"] as string; } }

            public string Member { get { return this["Member"] as string; } }

            public string Board { get { return this["Board"] as string; } }

            /// <summary>
            /// The date getters throw when the date is null; ask IsMeetingStartNull or
            /// IsMeetingEndNull first.
            /// </summary>
            public DateTime MeetingStart { get { return (DateTime)this["MeetingStart"]; } }

            public DateTime MeetingEnd { get { return (DateTime)this["MeetingEnd"]; } }

            /// <summary>
            /// Signatures read as null when unset.
            /// </summary>
            public byte[] SignatureChairman { get { return this["SignatureChairman"] as byte[]; } }

            public byte[] SignatureMember { get { return this["SignatureMember"] as byte[]; } }

            public byte[] SignatureBoard { get { return this["SignatureBoard"] as byte[]; } }

            public decimal Quorum { get { return (decimal)this["Quorum"]; } }

            public decimal QuorumAll { get { return (decimal)this["QuorumAll"]; } }

            public bool IsMeetingStartNull()
            {
                return IsNull("MeetingStart");
            }

            public bool IsMeetingEndNull()
            {
                return IsNull("MeetingEnd");
            }

            public bool IsSignatureChairmanNull()
            {
                return IsNull("SignatureChairman");
            }

            public bool IsSignatureMemberNull()
            {
                return IsNull("SignatureMember");
            }

            public bool IsSignatureBoardNull()
            {
                return IsNull("SignatureBoard");
            }
        }

        /// <summary>
        /// Every column has a default and refuses DBNull, so a row made by NewRow holds a full set
        /// of settings and every getter below casts without a null check.
        /// </summary>
        public class VotingDataTable : ElectionTable<VotingRow>
        {
            public VotingDataTable() : base("Voting", b => new VotingRow(b))
            {
                Add("ShowMembers", typeof(bool), true);
                Add("Accessible", typeof(bool), false);
                Add("ConnectedLED", typeof(bool), true);
                Add("NotVotedAbstains", typeof(bool), false);
                Add("AbstainIncluded", typeof(bool), false);
                Add("Revisable", typeof(bool), false);
                Add("IndividualResults", typeof(bool), false);
                Add("TimerEnabled", typeof(bool), false);
                Add("TimerAutoStop", typeof(bool), false);
                // Preset of the timer, 60 by default.
                Add("TimerPreset", typeof(int), 60);
                Add("Quorum", typeof(bool), true);
                Add("ShowBallotMode", typeof(bool), true);
                Add("ShowMajority", typeof(bool), true);
                Add("Percentage", typeof(bool), false);
            }

            protected override DataTable CreateInstance()
            {
                return new VotingDataTable();
            }
        }

        /// <summary>
        /// The voting settings of the session, bound in the setup dialog.
        /// </summary>
        public class VotingRow : DataRow
        {
            internal VotingRow(DataRowBuilder builder) : base(builder)
            {
            }

            public bool ShowMembers { get { return (bool)this["ShowMembers"]; } }

            public bool Accessible { get { return (bool)this["Accessible"]; } }

            public bool ConnectedLED { get { return (bool)this["ConnectedLED"]; } }

            public bool NotVotedAbstains { get { return (bool)this["NotVotedAbstains"]; } }

            public bool AbstainIncluded { get { return (bool)this["AbstainIncluded"]; } }

            public bool Revisable { get { return (bool)this["Revisable"]; } }

            public bool IndividualResults { get { return (bool)this["IndividualResults"]; } }

            public bool TimerEnabled { get { return (bool)this["TimerEnabled"]; } }

            public bool TimerAutoStop { get { return (bool)this["TimerAutoStop"]; } }

            public int TimerPreset { get { return (int)this["TimerPreset"]; } }

            public bool Quorum { get { return (bool)this["Quorum"]; } }

            public bool ShowBallotMode { get { return (bool)this["ShowBallotMode"]; } }

            public bool ShowMajority { get { return (bool)this["ShowMajority"]; } }

            /// <summary>
            /// The only setting this row can write; the others are read-only here.
            /// </summary>
            public bool Percentage
            {
                get { return (bool)this["Percentage"]; }
                set { this["Percentage"] = value; }
            }
        }
    }
}
