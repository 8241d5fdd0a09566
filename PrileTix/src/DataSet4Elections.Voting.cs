/*
 * Turns the Majority values into displayable items, limits and stores each member's votes per
 * topic, and judges whether a yes/no/abstain result passes. CreateMajorityCollection must run
 * before UpdateMajorityCollection, which iterates MajorityItems and fails while that list is still
 * null. CheckQuorum chains GetCultureSpecificMajority, GetCultureSpecificQuota and
 * GetTotalListedShares. The qualified quorums are read from Meta[0], the first meeting row. Votes
 * live in the Votes table, keyed by topic and member, and ClearVotes empties them together with
 * the topic's stored result columns.
 */
namespace PrileTix
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using PrileTix.Properties;

    /// <summary>
    /// A majority as the topics grid and the result show it.
    /// </summary>
    public class MajorityItem
    {
        public MajorityItem(Majority majority)
        {
            this.majority = majority;
        }

        public readonly Majority majority;

        /// <summary>
        /// Exposes the enum's numeric value as uint.
        /// </summary>
        public uint Value
        {
            get { return (uint)majority; }
        }

        public string DisplayName { get; set; }

        public string TooltipText { get; set; }
    }

    /// <summary>
    /// The voting rules of a session: majorities, quorum and the recorded votes.
    /// </summary>
    public partial class DataSet4Elections
    {
        /// <summary>
        /// The majorities a topic can require, in the order of their values.
        /// </summary>
        public List<MajorityItem> MajorityItems { get; private set; }

        public void CreateMajorityCollection()
        {
            // Distinct drops duplicates that enum aliases with equal values would produce.
            // Enum.GetValues returns the values sorted by their unsigned magnitude. Names and
            // tooltips start in the variant without abstentions.
            MajorityItems = Enum.GetValues(typeof(Majority)).Cast<Majority>().Distinct().Select(m => new MajorityItem(m)).ToList();
            UpdateMajorityCollection(false);
        }

        /// <summary>
        /// Sets the names and tooltips; Simple counts abstentions while abstainIncluded is set.
        /// </summary>
        public void UpdateMajorityCollection(bool abstainIncluded)
        {
            // more is the prefix for strict majorities. reach is a format string whose {0} takes
            // the quorum percent, so a quorum of 67 gives "… >= 67 % …".
            string more = Resources.Yes + " > 50 % " + Resources.Of + " ";
            string reach = Resources.Yes + " >= {0} % " + Resources.Of + " ";
            foreach (MajorityItem item in MajorityItems)
            {
                // A Majority value without a case keeps its earlier DisplayName and TooltipText,
                // which are null after CreateMajorityCollection.
                switch (item.majority)
                {
                    case Majority.Simple:
                        item.DisplayName = abstainIncluded ? Resources.SimpleWithAbstain : Resources.Simple;
                        item.TooltipText = more + Resources.CastedVotes + (abstainIncluded ? string.Empty : " (" + Resources.Yes + ", " + Resources.No + ")");
                        break;
                    case Majority.SimpleAttending:
                        item.DisplayName = Resources.Simple + " (" + Resources.AttendingVotes + ")";
                        item.TooltipText = more + Resources.AttendingVotes;
                        break;
                    case Majority.Absolute:
                        item.DisplayName = Resources.Absolute;
                        item.TooltipText = more + Resources.AllVotes;
                        break;
                    case Majority.QualifiedYesNo:
                        item.DisplayName = Resources.QualifiedYesNo;
                        // Falls back to 0 while Meta has no row, so the tooltip can still be
                        // built.
                        item.TooltipText = string.Format(reach, Meta.Count > 0 ? Meta[0].Quorum : 0) + Resources.CastedVotes + " (" + Resources.Yes + ", " + Resources.No + ")";
                        break;
                    case Majority.QualifiedAll:
                        item.DisplayName = Resources.QualifiedAll;
                        item.TooltipText = string.Format(reach, Meta.Count > 0 ? Meta[0].QuorumAll : 0) + Resources.AllVotes;
                        break;
                    case Majority.DoubleQualified:
                        item.DisplayName = Resources.DoubleQualified;
                        // Uses the same locale switch as HeadsShareOfDoubleQualified: 50 under
                        // de-CH, else 75.
                        item.TooltipText = Resources.Yes + " > " + (Locale.Name == "de-CH" ? "50" : "75") + " % " + Resources.Of + " " + Resources.Heads
                            + ", " + more + Resources.AllVotes;
                        break;
                    case Majority.Unanimous:
                        item.DisplayName = Resources.Unanimous;
                        item.TooltipText = Resources.Yes + " = 100 % " + Resources.Of + " " + Resources.CastedVotes;
                        break;
                    case Majority.Collective:
                        item.DisplayName = Resources.Collective;
                        item.TooltipText = Resources.Yes + " = 100 % " + Resources.Of + " " + Resources.AllVotes;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the highest valid vote: 3 for yes/no/abstain, 1 for an attendance check or no
        /// topic, else the number of the topic's poll options.
        /// </summary>
        public int GetMaxVote(TopicsRow topic)
        {
            if (topic == null || topic.VotingType == (int)VotingType.AttendanceCheck)
            {
                return 1;
            }
            if (topic.VotingType == (int)VotingType.YesNoAbstain)
            {
                return 3;
            }
            // Rows marked Deleted are skipped because reading their columns through the typed row
            // throws. Options of other topics don't count.
            return PollOptions.Count(r => r.RowState != DataRowState.Deleted && r.TopID == topic.ID);
        }

        public string GetPollOption(TopicsRow topic, int position)
        {
            // Returns an empty string when no live option has that position.
            PollOptionsRow option = PollOptions.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.TopID == topic.ID && r.Position == position);
            return option == null ? string.Empty : option.Text;
        }

        /// <summary>
        /// Records the member's vote on the topic, replacing an earlier one.
        /// </summary>
        public void AddVote(TopicsRow topic, MembersRow member, int vote)
        {
            // The filter string is built from the numeric IDs. DataTable.Select returns only
            // current rows, so rows deleted earlier are not deleted again. This keeps at most one
            // live vote per member and topic.
            foreach (DataRow row in Votes.Select("TopID = " + topic.ID + " AND MemberID = " + member.ID))
            {
                row.Delete();
            }
            // The values go in by column order: topic ID, member ID, vote.
            Votes.Rows.Add(topic.ID, member.ID, vote);
        }

        /// <summary>
        /// Removes the topic's recorded votes and its stored result.
        /// </summary>
        public void ClearVotes(TopicsRow topic)
        {
            foreach (DataRow row in Votes.Select("TopID = " + topic.ID))
            {
                row.Delete();
            }
            // Also nulls the weight count and resolution, so no stored outcome outlives the
            // deleted votes.
            topic["Result"] = DBNull.Value;
            topic["WeightCount"] = DBNull.Value;
            topic["ResolutionID"] = DBNull.Value;
        }

        public Majority GetCultureSpecificMajority(TopicsRow topic, BallotMode ballotMode)
        {
            // Returns the topic's stored majority; ballotMode does not enter.
            return (Majority)topic.Majority;
        }

        /// <summary>
        /// Returns the share of the base that yes must reach, as a fraction: the topic's quorum,
        /// else the meeting's quorum for its majority; 0 where none applies.
        /// </summary>
        public double GetCultureSpecificQuota(TopicsRow topic)
        {
            if (!topic.IsQuorumNull())
            {
                // The topic's own quorum takes precedence over the meeting's values.
                return topic.Quorum / 100;
            }
            switch ((Majority)topic.Majority)
            {
                case Majority.QualifiedYesNo:
                    // The meeting quorum is a percent, so 67 becomes 0.67.
                    return (double)Meta[0].Quorum / 100;
                case Majority.QualifiedAll:
                    return (double)Meta[0].QuorumAll / 100;
                default:
                    // For the other majorities the 0 goes unused, except that CheckQuorum maps a 0
                    // quota of a qualified majority to -1.
                    return 0;
            }
        }

        /// <summary>
        /// Judges a yes/no/abstain result. result[v, m] holds the votes v (0 not voted, 1 yes,
        /// 2 no, 3 abstain) in heads (m = 0) or weight m. majorityToReach is the base of the
        /// majority and majorityRequired what yes must reach, -1 where nothing can be judged.
        /// </summary>
        public bool CheckQuorum(TopicsRow topic, BallotMode ballotMode, decimal[,] result, decimal[] weightCount,
            bool notVotedAbstains, bool abstainIncluded, out decimal majorityRequired, out decimal majorityToReach)
        {
            // The enum value doubles as the column of result, with Heads as column 0.
            int m = (int)ballotMode;
            decimal yes = result[1, m];
            decimal no = result[2, m];
            // With notVotedAbstains set, members who did not vote count as abstaining.
            decimal abstain = result[3, m] + (notVotedAbstains ? result[0, m] : 0);
            double totalWeight;
            // listedHeads counts the heads of listed members. listed is the total of the ballot
            // mode's weight, equal to the heads for Heads.
            decimal listedHeads = GetTotalListedShares(ballotMode, out totalWeight);
            decimal listed = (decimal)totalWeight;

            Majority majority = GetCultureSpecificMajority(topic, ballotMode);
            decimal quota = (decimal)GetCultureSpecificQuota(topic);
            // With more set, yes must exceed majorityRequired; otherwise reaching it is enough.
            bool more = true;
            switch (majority)
            {
                case Majority.Simple:
                    // For example, yes 30, no 20 and abstain 10 with abstainIncluded give a base
                    // of 60 and a requirement of 30. Yes at 30 does not exceed 30 and fails.
                    // Without abstentions the base is 50 and the requirement 25, so the same vote
                    // passes.
                    majorityToReach = yes + no + (abstainIncluded ? abstain : 0);
                    majorityRequired = majorityToReach / 2;
                    break;
                case Majority.SimpleAttending:
                    majorityToReach = weightCount[m];
                    majorityRequired = majorityToReach / 2;
                    break;
                case Majority.QualifiedYesNo:
                    majorityToReach = yes + no;
                    // A quota of 0 yields -1, which ends the check below. With quota 0.67, yes 40
                    // and no 20, the base is 60 and the requirement 40.2, so yes fails.
                    majorityRequired = quota > 0 ? majorityToReach * quota : -1;
                    more = false;
                    break;
                case Majority.QualifiedAll:
                    majorityToReach = listed;
                    majorityRequired = quota > 0 ? majorityToReach * quota : -1;
                    more = false;
                    break;
                case Majority.Unanimous:
                    majorityToReach = yes + no;
                    majorityRequired = majorityToReach;
                    more = false;
                    break;
                case Majority.Collective:
                    majorityToReach = listed;
                    majorityRequired = majorityToReach;
                    more = false;
                    break;
                case Majority.DoubleQualified:
                    majorityToReach = listed;
                    // Under Heads the requirement is the locale share of listed heads; under a
                    // weight it is half the listed weight.
                    majorityRequired = ballotMode == BallotMode.Heads ? listedHeads * HeadsShareOfDoubleQualified : listed / 2;
                    break;
                default:
                    majorityToReach = listed;
                    majorityRequired = majorityToReach / 2;
                    break;
            }

            // An empty base or a missing quota reports -1 and fails.
            if (majorityToReach <= 0 || majorityRequired < 0)
            {
                majorityRequired = -1;
                return false;
            }
            bool passed = more ? yes > majorityRequired : yes >= majorityRequired;
            if (majority == Majority.DoubleQualified)
            {
                // Yes must also win in heads, column 0, whatever the ballot mode. With 100 listed
                // heads outside de-CH, more than 75 yes heads are needed.
                passed = passed && result[1, 0] > listedHeads * HeadsShareOfDoubleQualified;
            }
            return passed;
        }

        /// <summary>
        /// The share of all listed heads that yes must exceed for DoubleQualified.
        /// </summary>
        private decimal HeadsShareOfDoubleQualified
        {
            get { return Locale.Name == "de-CH" ? 0.5m : 0.75m; }
        }
    }
}
