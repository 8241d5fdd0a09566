/*
 * Starts the main window on a copy of the sample session, with its XML-RPC service on port 18041.
 * It then makes the calls a registration client makes: read the template, the members, a filtered
 * selection and the totals, and register members. Each call is sent from a worker task while the
 * test thread pumps messages through Helpers.PumpUntil, because the main window serves requests on
 * this thread. Answers arrive as XML strings and are read into a DataSet4Elections or a DataTable.
 * A final check reopens the session file to confirm that a registration was saved.
 */
namespace PrileTix.Tests
{
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading.Tasks;
    using System.Xml;
    using Nwc.XmlRpc;
    using Xunit;

    /// <summary>
    /// The registration service, called as EntryNet calls it.
    /// </summary>
    public class ServiceTests
    {
        /// <summary>
        /// Must match the port passed to StartMain, or the calls reach no listener.
        /// </summary>
        private const string Url = "http://localhost:18041/";

        [Fact]
        public void EntryNetReadsMembersAndTotalsAndRegistersAMember()
        {
            // The path of the copied session is kept so it can be reopened at the end.
            string session = Helpers.SampleCopy();
            using (FormMain main = Helpers.StartMain(session, 18041))
            {
                DataSet4Elections desk = new DataSet4Elections();
                desk.ReadXml(Xml(Call("OwnARS.GetMembersTemplate")));
                Assert.Equal("COS,2", desk.MembersTemplate[0]["Shares1"]);

                desk.ReadXml(Xml(Call("OwnARS.GetMembers")));
                // Only members with a positive ID are counted, and the sample lists 6 of them.
                Assert.Equal(6, desk.Members.Count(m => m.ID > 0));
                Assert.Equal(1, desk.Members.FindByID(5).Proxy);

                // Clone copies the schema without rows, so selected holds only what the "ID = 3"
                // filter returns.
                DataSet4Elections selected = (DataSet4Elections)desk.Clone();
                selected.ReadXml(Xml(Call("OwnARS.GetSelMembers", "ID = 3")));
                Assert.Equal("Clara Rossi", selected.Members.Single().Name);

                // A standard client reads the answer in the encoding that it declares.
                Task<byte[]> answer = Task.Run(() => new WebClient().UploadData(Url, Encoding.UTF8.GetBytes(
                    "<?xml version=\"1.0\"?><methodCall><methodName>OwnARS.GetMemberTotals</methodName><params/></methodCall>")));
                // Blocking on the task here would stop this thread from serving the request, so it
                // pumps instead.
                Helpers.PumpUntil(() => answer.IsCompleted);
                XmlDocument document = new XmlDocument();
                document.Load(new MemoryStream(answer.Result));
                Assert.Contains("Listed", document.InnerText);

                DataTable totals = Totals();
                // Column 1 is the heads total and column 2 is the share column named by the
                // template. Cell values are read from XML as strings.
                Assert.Equal("Heads", totals.Columns[1].Caption);
                Assert.Equal("COS", totals.Columns[2].Caption);
                Assert.Equal("0", totals.Rows[1][1]);

                byte[] signature = { 1, 2, 3 };
                // Each RegisterMember result is an integer DataSetError code, compared by casting
                // the enum.
                Assert.Equal((int)DataSetError.Succeeded, Call("OwnARS.RegisterMember", 2, 7, true, signature));
                Assert.Equal((int)DataSetError.UnknownMemberID, Call("OwnARS.RegisterMember", 99, 8, true, null));
                Assert.Equal((int)DataSetError.InvalidSeat, Call("OwnARS.RegisterMember", 3, 1, true, null));

                // Totals are read again after the single successful registration.
                totals = Totals();
                Assert.Equal("1", totals.Rows[1][1]);
                Assert.Equal("95.25", totals.Rows[1][2]);
                DataSet4Elections saved = new DataSet4Elections();
                // A fresh data set opened from the session file shows that the seat and signature
                // were saved, not just held in memory.
                saved.Open(session);
                Assert.Equal(7u, saved.Members.FindByID(2).Seat);
                Assert.Equal(signature, saved.Members.FindByID(2).Signature);
            }
        }

        private static DataTable Totals()
        {
            DataTable totals = new DataTable("Totals");
            totals.ReadXml(Xml(Call("OwnARS.GetMemberTotals")));
            return totals;
        }

        /// <summary>
        /// Fails the test on any XML-RPC fault and returns the raw answer value.
        /// </summary>
        private static object Call(string method, params object[] args)
        {
            XmlRpcResponse response = Send(method, args);
            Assert.False(response.IsFault);
            return response.Value;
        }

        /// <summary>
        /// Sends from another thread while this one, the main window's, handles the call.
        /// </summary>
        private static XmlRpcResponse Send(string method, params object[] args)
        {
            XmlRpcRequest request = new XmlRpcRequest();
            request.MethodName = method;
            foreach (object arg in args)
            {
                request.Params.Add(arg);
            }
            // request.Send blocks, so it runs on a pool thread while PumpUntil keeps this thread
            // serving.
            Task<XmlRpcResponse> call = Task.Run(() => request.Send(Url));
            Helpers.PumpUntil(() => call.IsCompleted);
            return call.Result;
        }

        private static Stream Xml(object value)
        {
            // The cast throws if the answer is not a string.
            return new MemoryStream(Encoding.UTF8.GetBytes((string)value));
        }
    }
}
