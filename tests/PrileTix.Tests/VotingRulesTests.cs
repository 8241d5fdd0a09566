/*
 * Checks CheckQuorum against hand-built result arrays. Rows hold not voted (0), yes (1), no (2)
 * and abstain (3), and columns hold heads (0) and the share weights (1 to shareCount). Count sums
 * each column over all four rows to give the totals passed alongside. Each test sets the topic's
 * Majority as a uint, then reads the pass result and the required and toReach out values. Two more
 * tests cover the quota read from a topic and the display names of the majority choices.
 */
namespace PrileTix.Tests
{
    using System.Linq;
    using Xunit;

    /// <summary>
    /// Majorities, quorum and recorded votes, on the sample session: 6 listed heads, 800 COS.
    /// </summary>
    public class VotingRulesTests
    {
        /// <summary>
        /// Each row gives the majority, the not voted, yes, no and abstain heads, the two
        /// abstention flags and the expected outcome. For example, the second row has 3 yes, 2 no
        /// and 1 abstaining of 6 heads, with abstentions included, and must fail.
        /// </summary>
        [Theory]
        [InlineData(Majority.Simple, 0, 2, 2, 2, false, false, false)]
        [InlineData(Majority.Simple, 0, 3, 2, 1, false, true, false)]
        [InlineData(Majority.Simple, 2, 3, 1, 0, true, true, false)]
        [InlineData(Majority.SimpleAttending, 2, 3, 1, 0, false, false, false)]
        [InlineData(Majority.SimpleAttending, 1, 4, 1, 0, false, false, true)]
        [InlineData(Majority.Absolute, 0, 4, 1, 0, false, false, true)]
        [InlineData(Majority.Absolute, 0, 3, 1, 0, false, false, false)]
        [InlineData(Majority.QualifiedYesNo, 0, 4, 2, 0, false, false, false)]
        [InlineData(Majority.QualifiedAll, 0, 5, 0, 0, false, false, true)]
        [InlineData(Majority.QualifiedAll, 0, 4, 0, 0, false, false, false)]
        [InlineData(Majority.DoubleQualified, 0, 5, 1, 0, false, false, true)]
        [InlineData(Majority.DoubleQualified, 0, 4, 2, 0, false, false, false)]
        [InlineData(Majority.Unanimous, 2, 4, 0, 0, false, false, true)]
        [InlineData(Majority.Unanimous, 0, 4, 1, 0, false, false, false)]
        [InlineData(Majority.Collective, 0, 6, 0, 0, false, false, true)]
        [InlineData(Majority.Collective, 0, 5, 0, 0, false, false, false)]
        public void MajorityIsJudgedByHeads(Majority majority, int notVoted, int yes, int no, int abstain,
            bool notVotedAbstains, bool abstainIncluded, bool passes)
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            DataSet4Elections.TopicsRow topic = dataSet.Topics.FindByID(2);
            // The Majority column stores the enum as a uint.
            topic["Majority"] = (uint)majority;
            decimal[,] result = Result(notVoted, yes, no, abstain);

            bool passed = dataSet.CheckQuorum(topic, BallotMode.Heads, result, Count(result), notVotedAbstains, abstainIncluded,
                out decimal required, out decimal toReach);

            Assert.Equal(passes, passed);
            // Every row has at least one vote cast, so required must never carry the -1 that marks
            // an empty base.
            Assert.NotEqual(-1, required);
        }

        [Fact]
        public void DoubleQualifiedNeedsWeightAndHeads()
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            DataSet4Elections.TopicsRow topic = dataSet.Topics.FindByID(3);
            topic["Majority"] = (uint)Majority.DoubleQualified;
            // By heads, 5 yes against 1 no, so the weight column decides the outcome.
            decimal[,] result = Result(0, 5, 1, 0);
            result[1, 1] = 390;
            result[2, 1] = 410;

            Assert.False(dataSet.CheckQuorum(topic, BallotMode.Shares1, result, Count(result), false, false, out decimal required, out decimal toReach));
            // The weight base is all 800 COS of the sample.
            Assert.Equal(800, toReach);

            // Swapping the weights to 410 yes and 390 no turns the same heads into a pass.
            result[1, 1] = 410;
            result[2, 1] = 390;
            Assert.True(dataSet.CheckQuorum(topic, BallotMode.Shares1, result, Count(result), false, false, out required, out toReach));
        }

        [Fact]
        public void QuotaComesFromTheTopicBeforeTheMeeting()
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            DataSet4Elections.TopicsRow topic = dataSet.Topics.FindByID(3);
            // Compared to 6 decimal places, so 0.6667 must match exactly there.
            Assert.Equal(0.6667, dataSet.GetCultureSpecificQuota(topic), 6);

            // With a 50 percent quorum, 3 yes of 6 heads meets the required 3.
            topic["Quorum"] = 50.0;
            decimal[,] result = Result(0, 3, 3, 0);
            Assert.True(dataSet.CheckQuorum(topic, BallotMode.Heads, result, Count(result), false, false, out decimal required, out decimal toReach));
            Assert.Equal(3, required);
        }

        [Fact]
        public void EmptyBaseCannotBeJudged()
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            // All 6 heads did not vote, which leaves nothing to judge, and required comes back as
            // -1.
            decimal[,] result = Result(6, 0, 0, 0);

            Assert.False(dataSet.CheckQuorum(dataSet.Topics.FindByID(2), BallotMode.Heads, result, Count(result), false, false,
                out decimal required, out decimal toReach));
            Assert.Equal(-1, required);
        }

        [Fact]
        public void SimpleMajorityIsNamedWithAbstentionsWhenIncluded()
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            Assert.Equal("Simple majority", dataSet.MajorityItems.Single(m => m.majority == Majority.Simple).DisplayName);
            // Passing true renames Simple to include abstentions, while the collection still holds
            // 8 items.
            dataSet.UpdateMajorityCollection(true);
            Assert.Equal("Simple majority with abstentions", dataSet.MajorityItems.Single(m => m.majority == Majority.Simple).DisplayName);
            Assert.Equal(8, dataSet.MajorityItems.Count);
        }

        private static decimal[,] Result(int notVoted, int yes, int no, int abstain)
        {
            // Weight columns are left at zero, so only heads count unless a test fills them.
            decimal[,] result = new decimal[4, DataSet4Elections.shareCount + 1];
            result[0, 0] = notVoted;
            result[1, 0] = yes;
            result[2, 0] = no;
            result[3, 0] = abstain;
            return result;
        }

        private static decimal[] Count(decimal[,] result)
        {
            decimal[] count = new decimal[DataSet4Elections.shareCount + 1];
            // Sums all four rows per column, so Result(0, 5, 1, 0) gives 6 in column 0.
            for (int m = 0; m < count.Length; m++)
            {
                for (int v = 0; v < 4; v++)
                {
                    count[m] += result[v, m];
                }
            }
            return count;
        }
    }
}
