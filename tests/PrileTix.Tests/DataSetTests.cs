namespace PrileTix.Tests
{
    using System;
    using System.Linq;
    using Xunit;

    /// <summary>
    /// The session data as the forms use it: files, seat and ID checks, proxies, totals, topics.
    /// </summary>
    public class DataSetTests
    {
        [Fact]
        public void SavedSessionOpensWithMembersTopicsProxiesAndMeta()
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            dataSet.Meta[0]["Chairman"] = "Zoe Winter";
            dataSet.ProxyVotes.First(v => v.MemberID == 5 && v.TopID == 2)["Vote"] = 2u;
            string path = System.IO.Path.ChangeExtension(dataSet.FilePath, ".copy.osf");
            dataSet.Save(path);

            DataSet4Elections opened = new DataSet4Elections();
            opened.Open(path);

            Assert.Equal(path, opened.FilePath);
            Assert.Equal(new[] { "Anna Keller", "Bruno Meier", "Clara Rossi", "David Frei", "Eva Huber", "Franz Weber" },
                opened.Members.Where(m => m.ID > 0).OrderBy(m => m.ID).Select(m => m.Name));
            Assert.Equal(4, opened.Topics.Count);
            Assert.Equal(3, opened.PollOptions.Count(o => o.TopID == 4));
            Assert.Equal(1, opened.Members.FindByID(5).Proxy);
            Assert.Equal("Anna Keller (1)", opened.Members.FindByID(5).ProxyName);
            Assert.Equal(2u, opened.GetProxyVote(5, 2, false));
            Assert.Equal("Zoe Winter", opened.Meta[0].Chairman);
            Assert.Equal("COS", opened.GetWeightNameFromTemplate(BallotMode.Shares1));
            Assert.Equal("N2", opened.GetWeightPrecisionFromTemplate(BallotMode.Shares1));
        }

        [Theory]
        [InlineData("", 2, 0u, null)]
        [InlineData("7", 2, 7u, null)]
        [InlineData("1", 1, 1u, null)]
        [InlineData("abc", 2, 0u, "'abc' is not a valid number.")]
        [InlineData("1000", 2, 0u, "The seat must be a number from 1 to 999.")]
        [InlineData("1", 2, 0u, "Seat 1 is already taken by Anna Keller.")]
        public void SeatIsAcceptedOrRefused(string seat, int memberID, uint expected, string message)
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            if (message == null)
            {
                Assert.Equal(expected, dataSet.ValidateSeat(seat, memberID));
            }
            else
            {
                Assert.Equal(message, Assert.Throws<ArgumentException>(() => dataSet.ValidateSeat(seat, memberID)).Message);
            }
        }

        [Theory]
        [InlineData("10", 1, 10, null)]
        [InlineData("1", 1, 1, null)]
        [InlineData("2", 1, 0, "The number 2 is already taken.")]
        [InlineData("0", 1, 0, "'0' is not a valid number.")]
        public void MemberIDIsAcceptedOrRefused(string text, int oldID, int expected, string message)
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            if (message == null)
            {
                Assert.Equal(expected, dataSet.ValidateMemberID(text, oldID));
            }
            else
            {
                Assert.Equal(message, Assert.Throws<ArgumentException>(() => dataSet.ValidateMemberID(text, oldID)).Message);
            }
        }

        [Fact]
        public void ProxyChainLeadsToTheVoterAndACircleIsRefused()
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            dataSet.AssignProxy(1, 6);
            Assert.Equal(6, dataSet.GetAuthorizedMember(5).ID);
            Assert.Equal(6, dataSet.GetAuthorizedMember(6).ID);

            dataSet.AssignProxy(6, 5);
            Assert.Null(dataSet.GetAuthorizedMember(5));

            dataSet.DeleteProxies(5);
            Assert.Equal(0, dataSet.Members.FindByID(6).Proxy);
            Assert.Equal(6, dataSet.GetAuthorizedMember(5).ID);
        }

        [Fact]
        public void TotalsFollowRegistrationAndProxies()
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            System.Data.DataTable totals = dataSet.DataTableTotals;
            Assert.Equal("Heads", totals.Columns[1].Caption);
            Assert.Equal("COS", totals.Columns[2].Caption);
            Assert.Equal(new object[] { "Listed", "6", "800.00" }, totals.Rows[0].ItemArray);
            Assert.Equal(new object[] { "Represented", "0", "0.00" }, totals.Rows[1].ItemArray);

            dataSet.Members.FindByID(1).Attending = true;
            Assert.Equal(new object[] { "Represented", "2", "200.50" }, totals.Rows[1].ItemArray);
            Assert.Equal("33.33 %", totals.Rows[2][1]);

            dataSet.DeleteAllProxies();
            Assert.Equal(new object[] { "Represented", "1", "120.50" }, totals.Rows[1].ItemArray);

            dataSet.RegisterAllMembers(true);
            Assert.Equal("5", totals.Rows[1][1]);
        }

        [Fact]
        public void InsertedTopicMovesTheTopicsAfterIt()
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            int id = dataSet.InsertTopic(2, true);

            Assert.Equal(3, id);
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, dataSet.Topics.Select(t => t.ID).OrderBy(i => i));
            Assert.Equal(dataSet.Topics.FindByID(2).Name, dataSet.Topics.FindByID(3).Name);
            Assert.Equal("3. Roof renovation", dataSet.Topics.FindByID(4).Name);
            Assert.Equal(3, dataSet.PollOptions.Count(o => o.TopID == 5));
            Assert.True(dataSet.ProxyVotes.Any(v => v.TopID == 5));

            dataSet.ValidateProxies();
            Assert.Equal(5, dataSet.ProxyVotes.Count(v => v.MemberID == 5));
        }
    }
}
