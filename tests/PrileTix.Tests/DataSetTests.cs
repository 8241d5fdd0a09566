/*
 * Runs DataSet4Elections checks on the sample session, which each test opens through
 * Helpers.OpenSample. The theories expect ValidateSeat and ValidateMemberID either to return a
 * number or to throw an ArgumentException with an exact message. The fact assigns a proxy, follows
 * the chain to the voter and then deletes the proxy again.
 */
namespace PrileTix.Tests
{
    using System;
    using System.Linq;
    using Xunit;

    /// <summary>
    /// The session data as the forms use it: seat and ID checks, proxy chains.
    /// </summary>
    public class DataSetTests
    {
        [Theory]
        [InlineData("", 2, 0u, null)]
        [InlineData("7", 2, 7u, null)]
        [InlineData("1", 1, 1u, null)]
        [InlineData("abc", 2, 0u, "'abc' is not a valid number.")]
        [InlineData("1000", 2, 0u, "The seat must be a number from 1 to 999.")]
        public void SeatIsAcceptedOrRefused(string seat, int memberID, uint expected, string message)
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            // A null message picks the success branch. Otherwise the exception text must match
            // word for word, so rewording a message in DataSet4Elections breaks these rows.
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
        public void ProxyChainLeadsToTheVoter()
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            // Member 5 can resolve to 6 after this call only if the sample has 5 represented by 1,
            // so the lookup must follow the chain to its end rather than stop after one step.
            dataSet.AssignProxy(1, 6);
            Assert.Equal(6, dataSet.GetAuthorizedMember(5).ID);
            Assert.Equal(6, dataSet.GetAuthorizedMember(6).ID);

            // Removing the proxies held by 6 is expected to reset member 1's Proxy to 0 and to
            // make member 5 resolve to 1 again.
            dataSet.DeleteProxies(6);
            Assert.Equal(0, dataSet.Members.FindByID(1).Proxy);
            Assert.Equal(1, dataSet.GetAuthorizedMember(5).ID);
        }
    }
}
