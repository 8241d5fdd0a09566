/*
 * Builds PDF reports from the sample session with PdfReport, then reads the written files back
 * with iTextSharp and searches them for expected strings. Text joins each page's raw content
 * stream decoded as code page 1252, so the checks match strings as the report draws them, not text
 * laid out by an extractor. PageTotal reads the page total from the form templates on the first
 * page, so the footer's total can be compared with the real page count.
 */
namespace PrileTix.Tests
{
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using iTextSharp.text.pdf;
    using Xunit;

    /// <summary>
    /// The PDF reports, read back from the files they write.
    /// </summary>
    public class ReportTests
    {
        [Fact]
        public void AttendanceListShowsMembersSeatsAndSignatures()
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            dataSet.Members.FindByID(1).Signature = File.ReadAllBytes(Signature());

            // CreateAttendanceList returns the path of the PDF it wrote, and every later check
            // reads that file.
            string path = new PdfReport(dataSet).CreateAttendanceList("Name");

            string text = Text(path);
            Assert.Contains("Attendance list", text);
            Assert.Contains("Anna Keller", text);
            Assert.Contains("Franz Weber", text);
            Assert.Contains("Heads: 6, COS: 800.00", text);
            // Images are separate objects outside the page content, so this searches the whole
            // file for the /Image name.
            Assert.Contains("/Image", Encoding.GetEncoding(1252).GetString(File.ReadAllBytes(path)));
            // PageTotal returns the digits as a string, so the real page count is turned into a
            // string to compare.
            Assert.Equal(new PdfReader(path).NumberOfPages.ToString(), PageTotal(path));

            // The share label in the totals line follows the first template row. A new PdfReport
            // is built after the change, so the second list shows the renamed column.
            dataSet.MembersTemplate[0]["Shares1"] = "Share,2";
            Assert.Contains("Heads: 6, Share: 800", Text(new PdfReport(dataSet).CreateAttendanceList("Name")));
        }

        [Fact]
        public void AttendanceOverviewShowsTheTotals()
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            // With every member registered, the overview has represented totals to print.
            dataSet.RegisterAllMembers(true);

            string text = Text(new PdfReport(dataSet).CreateAttendanceOverview());

            Assert.Contains("Attendance overview", text);
            Assert.Contains("Represented", text);
            Assert.Contains("800.00", text);
        }

        [Fact]
        public void MinutesShowTheMeetingTheResultsAndTheSigners()
        {
            DataSet4Elections dataSet = Helpers.OpenSample();
            DataSet4Elections.TopicsRow topic = dataSet.Topics.FindByID(2);
            // Row 1 counts yes votes and row 2 counts no votes, and column 0 holds heads. Here
            // that is 4 yes and 2 no.
            decimal[,] result = new decimal[4, DataSet4Elections.shareCount + 1];
            result[1, 0] = 4;
            result[2, 0] = 2;
            // The topic keeps its result as compressed JSON, so the array is stored the same way.
            topic.Result = StringCompressor.Compress(Newtonsoft.Json.JsonConvert.SerializeObject(result));
            topic.WeightCount = StringCompressor.Compress(Newtonsoft.Json.JsonConvert.SerializeObject(new decimal[DataSet4Elections.shareCount + 1]));
            topic.ResolutionID = 12;
            dataSet.Topics.FindByID(3)["Comment"] = "Postponed.";

            string path = new PdfReport(dataSet).CreateMinutes(false, false);

            // The minutes are written beside the session file, with its extension changed to .pdf.
            Assert.Equal(Path.ChangeExtension(dataSet.FilePath, ".pdf"), path);
            string text = Text(path);
            Assert.Contains("Seeblick Owners' Association, Seestrasse 12, 8000 Lakeside", text);
            Assert.Contains("Approval of the accounts 2026", text);
            Assert.Contains("The required majority was reached.", text);
            Assert.Contains("The motion is accepted.", text);
            Assert.Contains("Postponed.", text);
            Assert.Contains("Anna Keller", text);
            Assert.DoesNotContain("Facade colour", text);
        }

        /// <summary>
        /// Runs the signer program with the quoted output path, so a temp path with spaces stays
        /// one argument. It waits for the program to exit because the caller reads the file
        /// straight away.
        /// </summary>
        private static string Signature()
        {
            string path = Path.Combine(Path.GetTempPath(), "PrileTixTests", "signature.png");
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(DataSet4Elections.signerPath, "\"" + path + "\"") { UseShellExecute = false }).WaitForExit();
            return path;
        }

        /// <summary>
        /// The page total of the footers, drawn into the template that every page shows.
        /// </summary>
        private static string PageTotal(string path)
        {
            // The XObject dictionary of page 1's resources lists the form templates that the page
            // draws.
            PdfDictionary forms = new PdfReader(path).GetPageN(1).GetAsDict(PdfName.Resources).GetAsDict(PdfName.Xobject);
            // Decodes each template's stream and takes the digits of a string drawn with Tj, so
            // "(3) Tj" gives "3". Single throws unless exactly one template holds such a number.
            return forms.Keys.Select(name => Encoding.GetEncoding(1252).GetString(PdfReader.GetStreamBytes((PrStream)forms.GetAsStream(name))))
                .Select(content => Regex.Match(content, @"\((\d+)\) ?Tj").Groups[1].Value).Single(total => total.Length > 0);
        }

        /// <summary>
        /// The text drawn on the pages, from their decompressed content.
        /// </summary>
        private static string Text(string path)
        {
            PdfReader reader = new PdfReader(path);
            StringBuilder text = new StringBuilder();
            for (int page = 1; page <= reader.NumberOfPages; page++)
            {
                // GetPageContent gives the content stream bytes, where literal strings appear in
                // parentheses. Text drawn as hex strings or in another encoding would not match
                // the checks.
                text.Append(Encoding.GetEncoding(1252).GetString(reader.GetPageContent(page)));
            }
            return text.ToString();
        }
    }
}
