/*
 * Compresses and decompresses strings with GZip, and starts the Windows Forms application.
 * Compress encodes text as UTF-8, gzips it and puts a 4-byte length header in front before
 * base64-encoding it. Decompress reads that header to size its output buffer. Main applies the
 * culture saved in settings, then uses a named mutex so only one instance runs FormMain. The
 * interface and enums describe member registration results and voting options.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using PrileTix.Properties;
using log4net;

namespace PrileTix
{
  /// <summary>
  /// Facilitates string compression and decompression
  /// </summary>
  static class StringCompressor
  {
    /// <summary>
    /// Returns the compressed text encoded with base64, and containing 
    /// a 4-byte size-header that is used by Decompress
    /// </summary>
    public static string Compress(string text)
    {
      byte[] inData = Encoding.UTF8.GetBytes(text);
      var outStream = new MemoryStream();
      // leaveOpen is true, so outStream stays readable after zip is disposed; disposing zip is
      // what flushes the final gzip bytes, which is why the read comes after this block.
      using (var zip = new GZipStream(outStream, CompressionMode.Compress, true))
        zip.Write(inData, 0, inData.Length);
      outStream.Position = 0;
      var compressed = new byte[outStream.Length];
      outStream.Read(compressed, 0, compressed.Length);

      var combined = new byte[compressed.Length + 4];
      Buffer.BlockCopy(compressed, 0, combined, 4, compressed.Length);
      // The header holds the UTF-8 byte count, not the character count, in the platform's byte
      // order; for "héllo" it is 6, since é takes two bytes.
      Buffer.BlockCopy(BitConverter.GetBytes(inData.Length), 0, combined, 0, 4);
      return Convert.ToBase64String(combined);
    }

    /// <summary>
    /// Returns the decompressed content of compressedText, assuming compressedText 
    /// confirms with the compression-pattern used by Compress
    /// </summary>
    public static string Decompress(string compressedText)
    {
      byte[] gZipCompressed = Convert.FromBase64String(compressedText);
      using (MemoryStream sourceStream = new MemoryStream())
      {
        // Output length comes only from the header, so text that was not made by Compress can give
        // a wrong-sized buffer.
        int knownSize = BitConverter.ToInt32(gZipCompressed, 0);
        sourceStream.Write(gZipCompressed, 4, gZipCompressed.Length - 4);
        byte[] buffer = new byte[knownSize];
        sourceStream.Position = 0;
        using (GZipStream gZipStream = new GZipStream(sourceStream, CompressionMode.Decompress))
        {
          int offset = 0;
          int read;
          // GZipStream.Read may return fewer bytes than asked for, so the loop continues until the
          // buffer is full or the stream ends.
          while (offset < buffer.Length && (read = gZipStream.Read(buffer, offset, buffer.Length - offset)) > 0)
            offset += read;
        }
        return Encoding.UTF8.GetString(buffer);
      }
    }
  }

  static class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      // Names shorter than two characters, such as an empty setting, are skipped and the thread
      // keeps its default culture.
      if (Settings.Default.Culture.Length >= 2)
      {
        try
        {
          Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = new CultureInfo(Settings.Default.Culture);
        }
        catch (CultureNotFoundException)
        {
          // An unknown culture name is cleared, so later checks of this setting treat it as unset.
          Settings.Default.Culture = string.Empty;
        }
      }
      bool run;
      // run is true only when this call created the mutex; a second instance gets false and shows
      // a message instead of a window.
      using (Mutex mtx = new Mutex(true, ApplicationAttributes.ProductName, out run))
      {
        if (run)
        {
          Application.EnableVisualStyles();
          Application.SetCompatibleTextRenderingDefault(false);
          Application.Run(new FormMain());
        }
        else
          MessageBox.Show(Resources.ApplicationRunning, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
    }
  }

  public interface IDataSet
  {
    string GetMembers();
    string GetSelMembers(string filter);
    int RegisterMember(int ID, int seat, int block, bool attending);

  }

  public enum DataSetError
  {
    Succeeded = 0,
    UnknownMemberID = -1,
    InvalidSeat = -2,
    SeatIsTaken = -3,
  }

  public enum VotingType
  {
    YesNoAbstain = 0,
    AttendanceCheck = 1,
    OpinionPoll = 2
  }
  public enum BallotMode
  {
    Heads = 0,
    Shares1 = 1,
    Shares2 = 2,
    Shares3 = 3,
    Shares4 = 4,
    Shares5 = 5,
    Shares6 = 6,
    Shares7 = 7,
    Shares8 = 8,
    Shares9 = 9,
    Shares10 = 10,
    Shares11 = 11,
    Shares12 = 12,
    Shares13 = 13,
    Shares14 = 14,
    Shares15 = 15,
    Shares16 = 16,
    Shares17 = 17,
    Shares18 = 18,
    Shares19 = 19,
    Shares20 = 20,
    Shares21 = 21,
    Shares22 = 22,
    Shares23 = 23,
    Shares24 = 24,
    Shares25 = 25,
    Shares26 = 26,
    Shares27 = 27,
    Shares28 = 28,
    Shares29 = 29,
    Shares30 = 30,
    Shares31 = 31,
    Shares32 = 32,
    Shares33 = 33,
    Shares34 = 34,
    Shares35 = 35,
    Shares36 = 36,
    Shares37 = 37,
    Shares38 = 38,
    Shares39 = 39,
    Shares40 = 40,
    /// <summary>
    /// Count is one past the last mode, giving 41 modes: Heads plus Shares1 through Shares40.
    /// </summary>
    Count = 41
  }
  public enum Majority
  {
    Simple = 0,
    QualifiedAll = 1,
    DoubleQualified = 2,
    Unanimous = 3,
    Collective = 4,
    QualifiedYesNo = 5,
    SimpleAttending = 6,
    Absolute = 7,
    /// <summary>
    /// Default has the same value as Simple (0), so the two compare equal.
    /// </summary>
    Default = 0,
  }
}
