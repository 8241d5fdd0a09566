/*
 * Builds three A4 PDF reports from an election data set: an attendance list with one row per
 * member, an attendance overview that splits a totals table into column groups, and meeting
 * minutes with per-topic voting results and signature lines. Each public method collects its data
 * from the shared data set and writes a file next to the data set's file, replacing any existing
 * one, then returns the file's path. All three share PlaceLogo, which puts a configured logo in
 * the top right corner, and a nested page-event helper that stamps page footers; the helper fills
 * the total page count into a shared template when the document closes. An IOException while
 * writing is rethrown as a general Exception whose localized message names the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileTix.Properties;
using Newtonsoft.Json;
using log4net;
using Font = iTextSharp.text.Font;
using Image = iTextSharp.text.Image;
using Rectangle = iTextSharp.text.Rectangle;

namespace PrileTix
{
  /// <summary>
  /// Turns the contents of one DataSet4Elections into PDF files; it holds no state besides that
  /// data set.
  /// </summary>
  public class PdfReport
  {
    #region Public

    /// <summary>
    /// The data set is read again on every report call, so a report reflects the data at the time
    /// it is created.
    /// </summary>
    public PdfReport( DataSet4Elections dataSet )
    {
      this.dataSet = dataSet;
    }

    /// <summary>
    /// The sort argument is passed as the sort expression of DataTable.Select over members with ID
    /// &gt; 0. The member table is built completely in memory first, and the file is opened only
    /// after that.
    /// </summary>
    public string CreateAttendanceList( string sort )
    {
      // Row 0 of the members template supplies the column captions and decides whether tags or
      // numeric IDs are shown, so the template must have at least one row.
      DataSet4Elections.MembersTemplateRow mtr = dataSet.MembersTemplate.Rows[0] as DataSet4Elections.MembersTemplateRow;

      // Find the weight field that holds the COS
      string cosName = null;
      string cosTitle = null;
      string cosPrec = null;

      // Heads stays the mode only when no weight column is found. The summary totals further down
      // are then requested in heads mode.
      BallotMode cosMode = BallotMode.Heads;
      // Scans the weight slots Shares1 to Shares40 in enum order, and the first slot whose
      // template name equals the COSField resource wins. For example, a match on Shares3 sets
      // cosName to "Shares3", which is also the member column read below.
      for( BallotMode bm = BallotMode.Shares1; bm <= BallotMode.Shares40; bm++ )
      {
        // cosTitle is overwritten on every pass, so after a loop without a match it still holds
        // the last slot's name until the fallback below replaces it.
        cosTitle = dataSet.GetWeightNameFromTemplate( bm );
        if( cosTitle == Resources.COSField )
        {
          cosName = bm.ToString();
          cosPrec = dataSet.GetWeightPrecisionFromTemplate( bm );
          cosMode = bm;
          break;
        }
      }

      // The default Cosname is Shares1
      if( cosName == null )
      {
        // In the fallback cosPrec stays null, and double.ToString(null) then uses general
        // formatting.
        cosTitle = dataSet.GetWeightNameFromTemplate( BallotMode.Shares1 );
        if( cosTitle != null )
        {
          cosName = BallotMode.Shares1.ToString();
          cosMode = BallotMode.Shares1;
        }
      }

      // There are six columns: ID, name, seat, COS, proxy and signature. Without a COS field the
      // fourth width is 0, which hides the column while every row still adds six cells. The widths
      // are relative: 1.4+2.8+1+0+2.8+1.5 = 9.5 parts without COS, and 10 parts with it.
      float[] widths;
      if( cosName == null )
      {
        widths = new float[] { 1.4f, 2.8f, 1.0f, 0, 2.8f, 1.5f };
      }
      else
      {
        widths = new[] { 1.4f, 2.3f, 1.0f, 1.5f, 2.3f, 1.5f };
      }

      PdfPTable table = new PdfPTable( widths );
      table.WidthPercentage = 100;
      table.DefaultCell.Padding = 4f;
      table.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
      // AddCell copies DefaultCell when it creates a text cell, so the alignment is changed before
      // each cell that needs a different one.
      table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
      table.DefaultCell.SetLeading( 0, 1.3f );

      Font fnt = FontFactory.GetFont( FontFactory.HELVETICA, 9, Font.BOLD );

      // The header shows the Tag caption when the template defines a tag, and the ID caption
      // otherwise.
      table.AddCell( new Phrase( mtr.IsTagNull() ? mtr.ID : mtr.Tag, fnt ) );

      table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
      table.AddCell( new Phrase( mtr.Name, fnt ) );

      table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
      table.AddCell( new Phrase( mtr.Seat, fnt ) );
      table.AddCell( new Phrase( cosTitle, fnt ) );

      table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
      table.AddCell( new Phrase( Resources.Proxy, fnt ) );

      table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
      table.AddCell( new Phrase( Resources.Signature, fnt ) );

      // The first row is repeated at the top of every page the table spans.
      table.HeaderRows = 1;

      fnt = FontFactory.GetFont( FontFactory.HELVETICA, 9 );
      foreach( DataRow dr in dataSet.Members.Select( "ID > 0", sort ) )
      {
        DataSet4Elections.MembersRow row = (DataSet4Elections.MembersRow)dr;

        double cosValue = 0;
        if( cosName != null )
        {
          // The cast unboxes, so the column must hold a double. A null value counts as 0 for the
          // skip test below but prints as blank.
          cosValue = row.IsNull( cosName ) ? 0 : (double)row[cosName];
        }

        // Skip proxy-only members
        if( Settings.Default.ExcludeProxiesFromSignatureReport
        && row.Heads == 0
        && cosValue == 0 )
        {
          // With the setting on, a member with no heads and no COS value is left out. When there
          // is no COS field, cosValue stays 0, so heads alone decide.
          continue;
        }

        // ID (Tag), Name, Seats, and COS
        table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
        // Without a template tag the numeric ID is printed. With a template tag, a member lacking
        // a tag gets a blank cell rather than an ID.
        string str = mtr.IsTagNull() ? row.ID.ToString() : row.IsTagNull() ? string.Empty : row.Tag;
        table.AddCell( new Phrase( str, fnt ) );

        table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
        table.AddCell( new Phrase( row.Name, fnt ) );

        table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
        str = row.IsSeatNull() ? string.Empty : row.Seat.ToString();
        table.AddCell( new Phrase( str, fnt ) );

        // COS
        str = cosName == null || row.IsNull( cosName ) ? string.Empty : cosValue.ToString( cosPrec );
        table.AddCell( new Phrase( str, fnt ) );

        table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
        str = string.Empty;
        if( !row.IsProxyNameNull() )
        {
          // Cuts a trailing parenthesised suffix and the character before it. For example, "A
          // Member (12)" has '(' at index 9, so Substring(0, 8) gives "A Member". When '(' is
          // missing or at index 0 or 1, the full name is kept.
          int nameEndIndex = row.ProxyName.LastIndexOf( '(' );
          str = nameEndIndex > 1 ? row.ProxyName.Substring( 0, nameEndIndex - 1 ) : row.ProxyName;
        }
        table.AddCell( new Phrase( str, fnt ) );

        // Signature
        DataSet4Elections.MembersRow rowAuth = dataSet.GetAuthorizedMember( row.ID, null );
        if( rowAuth != null && !rowAuth.IsSignatureNull() )
        {
          Image img = Image.GetInstance( rowAuth.Signature );
          // The true argument scales the image into the cell, and FixedHeight 30 caps the row
          // height the image can take.
          PdfPCell cell = new PdfPCell( img, true );
          cell.FixedHeight = 30;
          cell.Padding = 1;
          cell.HorizontalAlignment = Element.ALIGN_CENTER;
          table.AddCell( cell );
        }
        else
        {
          table.AddCell( string.Empty );
        }
      }

      // The file goes in the data set's folder under a fixed resource name. FileMode.Create below
      // truncates an existing file.
      string attendanceListPdf = Path.Combine( Path.GetDirectoryName( dataSet.FilePath ), Resources.AttendanceListPdf );

      // Create the PDF
      try
      {
        using( FileStream fs = new FileStream( attendanceListPdf, FileMode.Create ) )
        {
          // The margins are in points: 72 (one inch) left and right, 36 top and bottom.
          Document doc = new Document( PageSize.A4, 72, 72, 36, 36 );
          PdfWriter writer = PdfWriter.GetInstance( doc, fs );
          // The page event is attached before Open so its OnOpenDocument can prepare the footer
          // font and the page-count template.
          writer.PageEvent = new PageEventHelper();

          doc.Open();

          // Title
          string title = Path.GetFileNameWithoutExtension( dataSet.FilePath );
          string subtitle = Resources.AttendanceListSubtitle;

          Font titleFont = FontFactory.GetFont( FontFactory.HELVETICA, 11, Font.BOLD );
          Paragraph p = new Paragraph( title, titleFont );
          doc.Add( p );

          p = new Paragraph( subtitle, titleFont );
          p.SpacingAfter = 20;
          doc.Add( p );

          // The logo is placed after the titles. The space it may use is the top margin plus 2.5
          // times the subtitle's leading.
          PlaceLogo( doc, 2.5f * p.Leading );

          // The table
          doc.Add( table );

          // Summary
          double totalShares;
          // The totals come from the data set, not from the table rows above. heads are returned
          // directly, and the weighted total is returned through the out parameter for cosMode.
          int totalHeads = dataSet.GetTotalListedShares( cosMode, out totalShares );
          string summary = dataSet.HeadsName + ": " + totalHeads.ToString( "N0" );
          if( cosName != null )
          {
            summary += ", " + cosTitle + ": " + totalShares.ToString( cosPrec );
          }

          p = new Paragraph( summary, fnt );
          p.SpacingBefore = 10;
          doc.Add( p );

          // Closing the document writes the last page and fires OnCloseDocument, which fills in
          // the total page count. This must happen before the using block disposes the stream.
          doc.Close();
          writer.Close();
        }
      }
      catch( IOException )
      {
        // Only IOException is translated, for example when the target file is open in another
        // program. Its details are dropped, and other exceptions pass through unchanged.
        throw new Exception( string.Format( Resources.CreateReportError, Path.GetFileName( attendanceListPdf ) ) );
      }

      return attendanceListPdf;
    }

    /// <summary>
    /// Column 0 of the totals table holds the row labels. The remaining columns are split into
    /// groups of up to five, and each group becomes its own table that repeats the label column.
    /// For example, 12 columns give 11 data columns, which become tables of 5, 5 and 1 columns.
    /// </summary>
    public string CreateAttendanceOverview()
    {
      // PDF Layout
      const float FirstColumnW = 1.5f;
      const float OtherColumnW = 1.0f;
      const int MaxOtherCol = 5;

      DataTable dt = dataSet.DataTableTotals;

      // Create a table for each set of columns
      List<PdfPTable> tables = new List<PdfPTable>();

      int col = 1;
      while( col < dt.Columns.Count )
      {
        // The last group takes whatever is left, so a loop step never advances past the column
        // count.
        int otherCols = Math.Min( dt.Columns.Count - col, MaxOtherCol );

        // Create the array with default column widths
        float[] widths = new float[otherCols + 1];
        widths[0] = FirstColumnW;
        for( int i = 1; i <= otherCols; i++ )
        {
          widths[i] = OtherColumnW;
        }

        // Create the main table
        PdfPTable table = new PdfPTable( widths );
        table.HorizontalAlignment = Element.ALIGN_LEFT;
        // The width is scaled to the number of columns so that column widths line up across
        // tables. A full group spans 1.5+5 = 6.5 parts (100%), while a group of one column gets
        // 2.5/6.5, about 38.5%.
        table.WidthPercentage = 100 * (FirstColumnW + otherCols * OtherColumnW) / (FirstColumnW + MaxOtherCol * OtherColumnW);

        table.DefaultCell.Padding = 4f;
        table.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
        table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
        table.DefaultCell.SetLeading( 0, 1.3f );

        table.SpacingAfter = 10;

        // Make a header row
        Font fnt = FontFactory.GetFont( FontFactory.HELVETICA, 9, Font.BOLD );

        table.AddCell( string.Empty );
        for( int i = 0; i < otherCols; i++ )
        {
          // The header row starts with an empty cell above the label column and then shows each
          // column's Caption.
          table.AddCell( new Phrase( dt.Columns[col + i].Caption, fnt ) );
        }
        table.HeaderRows = 1;

        // Add a table row for every data row
        fnt = FontFactory.GetFont( FontFactory.HELVETICA, 9 );

        for( int row = 0; row < dt.Rows.Count; row++ )
        {
          table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
          // Every cell is cast to string, so the totals table must contain string values. A DBNull
          // or numeric value makes the cast throw.
          table.AddCell( new Phrase( (string)dt.Rows[row][0], fnt ) );
          table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
          for( int i = 0; i < otherCols; i++ )
          {
            table.AddCell( new Phrase( (string)dt.Rows[row][col + i], fnt ) );
          }
        }

        // Add the table to list
        tables.Add( table );

        // Next set of columns
        col += otherCols;
      }

      string attendanceOverviewPdf = Path.Combine( Path.GetDirectoryName( dataSet.FilePath ), Resources.AttendanceOverviewPdf );

      // Create the Attendance Overview PDF
      try
      {
        using( FileStream fs = new FileStream( attendanceOverviewPdf, FileMode.Create ) )
        {
          Document doc = new Document( PageSize.A4, 72, 72, 36, 36 );

          // Page numbering
          PdfWriter writer = PdfWriter.GetInstance( doc, fs );
          writer.PageEvent = new PageEventHelper();

          doc.Open();

          // Title
          string title = Path.GetFileNameWithoutExtension( dataSet.FilePath );
          // The subtitle carries the current date and time in the culture's short "g" format. The
          // attendance list has no such timestamp.
          string subtitle = Resources.AttendanceOverviewSubtitle + " - " + DateTime.Now.ToString( "g" );

          Font titleFont = FontFactory.GetFont( FontFactory.HELVETICA, 11, Font.BOLD );
          Paragraph p = new Paragraph( title, titleFont );
          doc.Add( p );

          p = new Paragraph( subtitle, titleFont );
          p.SpacingAfter = 20;
          doc.Add( p );

          PlaceLogo( doc, 2.5f * p.Leading );

          // The tables
          foreach( PdfPTable tab in tables )
          {
            doc.Add( tab );
          }

          doc.Close();
          writer.Close();
        }
      }
      catch( IOException )
      {
        throw new Exception( string.Format( Resources.CreateReportError, Path.GetFileName( attendanceOverviewPdf ) ) );
      }

      return attendanceOverviewPdf;
    }

    /// <summary>
    /// notVotedAbstains counts members who did not vote (result row 0) as abstaining, both in the
    /// tables and in the quorum check. abstainIncluded is only passed on to CheckQuorum. The output
    /// file has the data set's name with a .pdf extension.
    /// </summary>
    public string CreateMinutes( bool notVotedAbstains, bool abstainIncluded )
    {
      Font titleFont = FontFactory.GetFont( FontFactory.HELVETICA, 11, Font.BOLD );
      Font labelFont = FontFactory.GetFont( FontFactory.HELVETICA, 9, Font.BOLD );
      Font textFont = FontFactory.GetFont( FontFactory.HELVETICA, 9 );

      string path = Path.ChangeExtension( dataSet.FilePath, "pdf" );

      // Create the PDF
      try
      {
        using( FileStream fs = new FileStream( path, FileMode.Create ) )
        {
          Document doc = new Document( PageSize.A4, 72, 72, 36, 36 );

          // Numbering
          PdfWriter writer = PdfWriter.GetInstance( doc, fs );
          writer.PageEvent = new PageEventHelper();

          doc.Open();

          // Community
          DataSet4Elections.MetaRow row = dataSet.Meta.Rows[0] as DataSet4Elections.MetaRow;

          string text = string.Format( "{0}\r\n{1}", Resources.OwnersMeeting,
            FormatAddress( row.CommunityName, row.CommunityAddress, row.CommunityCity, row.CommunityZip ) );

          // Collapses a doubled separator that an empty address part leaves inside the combined
          // text.
          Paragraph p = new Paragraph( text.Replace( ", ,", "," ), titleFont );
          p.SpacingAfter = 5;
          doc.Add( p );

          PlaceLogo( doc, 2.5f * p.Leading );

          // Venue
          text = string.Format( "{0}: {1}\r\n{2}: {3}\r\n{4}: {5}\r\n{6}: {7}",
            Resources.Venue,
            FormatAddress( row.VenueName, row.VenueAddress, row.VenueCity, row.VenueZip ),
            Resources.Chairman, row.Chairman,
            Resources.StartOfMeeting, row.IsMeetingStartNull() ? string.Empty : row.MeetingStart.ToString( "g" ),
            Resources.EndOfMeeting, row.IsMeetingEndNull() ? string.Empty : row.MeetingEnd.ToString( "g" ) );

          p = new Paragraph( text.Replace( ", ,", "," ), textFont );
          doc.Add( p );

          // Topics
          foreach( DataRow r in dataSet.Topics.Select() )
          {
            DataSet4Elections.TopicsRow topRow = (DataSet4Elections.TopicsRow)r;
            VotingType votingType = (VotingType)topRow.VotingType;

            string comment = topRow.Comment.Trim();
            float commentPadding = 0;

            // A topic appears only if it has a stored result or a non-blank comment. Topics with
            // neither are left out entirely.
            if( !topRow.IsResultNull() || comment.Length != 0 )
            {
              // Name and description
              text = topRow.Name + Environment.NewLine + topRow.Description.Replace( "\\n", Environment.NewLine );

              p = new Paragraph( text.Trim(), titleFont );
              p.SpacingBefore = 15;
              p.SpacingAfter = 10;
              doc.Add( p );

              if( !topRow.IsResultNull() )
              {
                // Specifics
                string voteMode;
                switch( votingType )
                {
                  case VotingType.YesNoAbstain:
                    // Only yes/no/abstain votes are described as open or secret. Types not listed
                    // get an empty mode text.
                    voteMode = (topRow.Anonymous ? Resources.SecretVote : Resources.OpenVote);
                    break;
                  case VotingType.AttendanceCheck:
                    voteMode = Resources.AttendanceCheck;
                    break;
                  case VotingType.OpinionPoll:
                    voteMode = Resources.OpinionPoll;
                    break;
                  default:
                    voteMode = string.Empty;
                    break;
                }

                text = string.Format( "{0} {1}\r\n{2}: {3}",
                  Resources.ResolutionID, topRow.IsResolutionIDNull() ? "-" : topRow.ResolutionID.ToString( "N0" ),
                  Resources.Mode, voteMode );

                // Majority
                if( votingType == VotingType.YesNoAbstain )
                {
                  // Single throws when no majority item, or more than one, has this topic's
                  // Majority value.
                  MajorityItem mi = dataSet.MajorityItems.Single( mit => mit.Value == topRow.Majority );

                  // The quota percentage is appended only for the two qualified majority kinds.
                  string quota = (mi.majority == Majority.QualifiedAll || mi.majority == Majority.QualifiedYesNo)
                    ? " (" + (dataSet.GetCultureSpecificQuota( topRow ) * 100) + " %)" : string.Empty;

                  text += Environment.NewLine + string.Format( "{0}: {1}", Resources.Majority, mi.DisplayName + quota );
                  if( notVotedAbstains )
                  {
                    text += Environment.NewLine + Resources.NotVotingAbstains;
                  }
                }
                p = new Paragraph( text, textFont );
                p.SpacingAfter = 5;
                doc.Add( p );
              }

              // Topic
              text = topRow.Text.Trim();
              if( text.Length > 0 )
              {
                p = new Paragraph( Resources.Resolution + ":", labelFont );
                p.SpacingAfter = 5;
                doc.Add( p );

                p = new Paragraph( text, textFont );
                p.IndentationLeft = 20;
                p.SpacingAfter = 10;
                doc.Add( p );
              }

              if( !topRow.IsResultNull() )
              {
                // Result
                BallotMode mode = (BallotMode)topRow.BallotMode;
                // The numeric ballot mode is used as the column index into the result matrix.
                // Column 0 is shown under the heads caption when showAll adds the heads column.
                int ballotMode = topRow.BallotMode;
                // showAll adds a heads column next to the weighted column. It applies only to
                // weighted ballots that are attendance checks or double qualified.
                bool showAll = mode != BallotMode.Heads && (votingType == VotingType.AttendanceCheck || topRow.Majority == (uint)Majority.DoubleQualified);

                // The number format for weighted values comes from the template's precision for
                // this mode.
                string decFormat = dataSet.GetWeightPrecisionFromTemplate( mode );

                int totalHeads = dataSet.GetTotalListedShares( mode, out double shares );
                decimal totalShares = Convert.ToDecimal( shares );

                decimal[,] table = null;
                decimal[] weightCount = null;
                try
                {
                  // Result and WeightCount are stored compressed and hold JSON. If either fails to
                  // read, the error is logged, a notice is printed, and continue skips the rest of
                  // this topic, including its comment.
                  table = JsonConvert.DeserializeObject<decimal[,]>( StringCompressor.Decompress( topRow.Result ) );
                  weightCount = JsonConvert.DeserializeObject<decimal[]>( StringCompressor.Decompress( topRow.WeightCount ) );
                }
                catch( Exception ex )
                {
                  log.Error( "Failed to read saved result. " + ex.Message );
                  p = new Paragraph( Resources.ReadResultError, labelFont );
                  doc.Add( p );
                  continue;
                }

                bool passed = false;
                if( votingType == VotingType.YesNoAbstain )
                {
                  // Result rows for this vote type are 0 = not voted, 1 = yes, 2 = no and 3 =
                  // abstain. A quorumShares of -1 means the quorum could not be calculated, and
                  // then no pass/fail line is printed.
                  passed = dataSet.CheckQuorum( topRow, mode, table, weightCount, notVotedAbstains, abstainIncluded,
                    out decimal quorumShares, out decimal votesShares );

                  if( showAll && quorumShares != -1 ) // -1: failed to calc quorum
                  {
                    // With a double majority the weighted check must pass first, and only then is
                    // the heads check run. passed ends true only if both pass, and the out values
                    // then come from the heads check.
                    if( passed )
                    {
                      passed = dataSet.CheckQuorum( topRow, BallotMode.Heads, table, weightCount, notVotedAbstains, abstainIncluded,
                        out quorumShares, out votesShares );
                    }
                  }

                  if( quorumShares != -1 ) // -1: failed to calc quorum
                  {
                    text = passed ? Resources.MajorityPassed : Resources.MajorityFailed;
                    p = new Paragraph( text, textFont );
                    doc.Add( p );
                  }
                }

                // Result table
                float[] widths;
                // showAll adds a heads column, giving three equal columns at 75% width. An opinion
                // poll widens the label column for option texts. Otherwise two columns fill 50%.
                if( showAll )
                {
                  widths = new float[] { 25f, 25f, 25f };
                }
                else
                {
                  widths = votingType == VotingType.OpinionPoll ? new float[] { 50f, 25f } : new float[] { 25f, 25f };
                }

                PdfPTable pdfTable = new PdfPTable( widths );
                pdfTable.HorizontalAlignment = Element.ALIGN_LEFT;
                pdfTable.WidthPercentage = (showAll || votingType == VotingType.OpinionPoll) ? 75 : 50;

                pdfTable.DefaultCell.Padding = 4f;
                pdfTable.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
                pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdfTable.DefaultCell.SetLeading( 0, 1.3f );

                pdfTable.SpacingBefore = 10;
                pdfTable.SpacingAfter = 10;

                // Avoid column header to be separated from result table
                pdfTable.KeepTogether = true;

                // Top row
                pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdfTable.AddCell( new Phrase( Resources.BallotMode, labelFont ) );
                pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                if( showAll )
                {
                  pdfTable.AddCell( new Phrase( dataSet.HeadsName, textFont ) );
                }

                text = (mode == BallotMode.Heads) ? dataSet.HeadsName : dataSet.GetWeightNameFromTemplate( mode );
                pdfTable.AddCell( new Phrase( text, textFont ) );

                pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdfTable.AddCell( new Phrase( Resources.AllVotes, labelFont ) );

                pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                if( showAll )
                {
                  pdfTable.AddCell( new Phrase( totalHeads.ToString( "N0" ), textFont ) );
                }
                pdfTable.AddCell( new Phrase( totalShares.ToString( decFormat ), textFont ) );

                pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdfTable.AddCell( new Phrase( Resources.AttendingVotes, labelFont ) );

                pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                decimal headsSum = 0;
                if( showAll )
                {
                  if( votingType == VotingType.AttendanceCheck )
                  {
                    // For an attendance check, row 1 holds those present. Otherwise all rows are
                    // summed, including row 0 (not voted), so the total covers everyone listed in
                    // the result.
                    headsSum = table[1, 0];
                  }
                  else
                  {
                    for( int idx = 0; idx < table.GetLength( 0 ); idx++ )
                    {
                      headsSum += table[idx, 0];
                    }
                  }
                  pdfTable.AddCell( new Phrase( headsSum.ToString( "N0" ), textFont ) );
                }

                decimal sharesSum = 0;
                if( votingType == VotingType.AttendanceCheck )
                {
                  sharesSum = table[1, ballotMode];
                }
                else
                {
                  for( int idx = 0; idx < table.GetLength( 0 ); idx++ )
                  {
                    sharesSum += table[idx, ballotMode];
                  }
                }
                pdfTable.AddCell( new Phrase( sharesSum.ToString( decFormat ), textFont ) );

                switch( votingType )
                {
                  case VotingType.YesNoAbstain:
                    pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    pdfTable.AddCell( new Phrase( Resources.Yes, labelFont ) );
                    pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    if( showAll )
                    {
                      pdfTable.AddCell( new Phrase( table[1, 0].ToString( "N0" ), textFont ) );
                    }
                    pdfTable.AddCell( new Phrase( table[1, ballotMode].ToString( decFormat ), textFont ) );

                    pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    pdfTable.AddCell( new Phrase( Resources.No, labelFont ) );
                    pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    if( showAll )
                    {
                      pdfTable.AddCell( new Phrase( table[2, 0].ToString( "N0" ), textFont ) );
                    }
                    pdfTable.AddCell( new Phrase( table[2, ballotMode].ToString( decFormat ), textFont ) );

                    pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    pdfTable.AddCell( new Phrase( Resources.Abstain, labelFont ) );
                    pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    if( showAll )
                    {
                      decimal abstain = table[3, 0];
                      if( notVotedAbstains )
                      {
                        // Non-voters are added to the abstain figures only when notVotedAbstains
                        // is set, matching what CheckQuorum was told.
                        abstain += table[0, 0];
                      }
                      pdfTable.AddCell( new Phrase( abstain.ToString( "N0" ), textFont ) );
                    }
                    decimal abstainShares = table[3, ballotMode];
                    if( notVotedAbstains )
                    {
                      abstainShares += table[0, ballotMode];
                    }
                    pdfTable.AddCell( new Phrase( abstainShares.ToString( decFormat ), textFont ) );
                    break;

                  case VotingType.AttendanceCheck:
                    pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    pdfTable.AddCell( new Phrase( "%", labelFont ) );
                    pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    if( showAll )
                    {
                      // The percentage is rounded to two places, so 30 present out of 40 heads
                      // gives 75.00 %. A zero total prints 0 instead of dividing by zero.
                      decimal value = totalHeads > 0 ? Math.Round( headsSum / Convert.ToDecimal( totalHeads ) * 100, 2 ) : 0;
                      pdfTable.AddCell( new Phrase( value.ToString( "N2" ) + " %", textFont ) );
                    }
                    // The weighted value is computed the same way: 600 of 1000 shares prints 60.00
                    // %.
                    decimal sharesPercent = totalShares > 0 ? Math.Round( sharesSum / totalShares * 100, 2 ) : 0;
                    pdfTable.AddCell( new Phrase( sharesPercent.ToString( "N2" ) + " %", textFont ) );
                    break;

                  case VotingType.OpinionPoll:
                    // Options are ordered by Position, so result row idx matches option idx-1. Row
                    // 0 is skipped, and there must be at least as many options as result rows
                    // minus one.
                    DataRow[] options = dataSet.PollOptions.Select( "TopID = " + topRow.ID, "Position" );
                    for( int idx = 1; idx < table.GetLength( 0 ); idx++ )
                    {
                      DataSet4Elections.PollOptionsRow option = options[idx - 1] as DataSet4Elections.PollOptionsRow;

                      pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                      pdfTable.AddCell( new Phrase( idx + " - " + option.Text, labelFont ) );
                      pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                      if( showAll )
                      {
                        pdfTable.AddCell( new Phrase( table[idx, 0].ToString( "N0" ), textFont ) );
                      }
                      pdfTable.AddCell( new Phrase( table[idx, ballotMode].ToString( decFormat ), textFont ) );
                    }
                    break;
                }

                // Add the table to the document
                doc.Add( pdfTable );

                if( votingType == VotingType.YesNoAbstain )
                {
                  p = new Paragraph( passed ? Resources.MotionAccepted : Resources.MotionDefeated, labelFont );
                  doc.Add( p );
                  // Adds space above the comment label only when an accepted/defeated line was
                  // printed just before it.
                  commentPadding = 10;
                }
              }

              if( comment.Length > 0 )
              {
                p = new Paragraph( Resources.Comments + ":", labelFont );
                p.SpacingAfter = 5;
                p.SpacingBefore = commentPadding;
                doc.Add( p );

                p = new Paragraph( comment, textFont );
                p.IndentationLeft = 20;
                doc.Add( p );
              }
            }
          }

          // Table for signature lines
          PdfPTable signTable = new PdfPTable( new float[] { 1, 1, 1 } );
          signTable.HorizontalAlignment = Element.ALIGN_LEFT;
          signTable.WidthPercentage = 100;

          signTable.DefaultCell.Padding = 4f;
          signTable.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
          signTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
          signTable.DefaultCell.SetLeading( 0, 1.3f );
          signTable.DefaultCell.Border = Rectangle.NO_BORDER;

          signTable.SpacingBefore = 20f;
          signTable.KeepTogether = true;

          // Negative padding lets each signature image extend left and downward toward the caption
          // below it.
          const float leftPad = -10;
          const float bottomPad = -10;

          if( !row.IsSignatureChairmanNull() )
          {
            Image img = Image.GetInstance( row.SignatureChairman );
            PdfPCell cell = new PdfPCell( img, true );
            cell.FixedHeight = 60;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.PaddingLeft = leftPad;
            cell.PaddingBottom = bottomPad;
            signTable.AddCell( cell );
          }
          else
          {
            signTable.AddCell( string.Empty );
          }

          if( !row.IsSignatureMemberNull() )
          {
            Image img = Image.GetInstance( row.SignatureMember );
            PdfPCell cell = new PdfPCell( img, true );
            cell.FixedHeight = 60;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.PaddingLeft = leftPad;
            cell.PaddingBottom = bottomPad;
            signTable.AddCell( cell );
          }
          else
          {
            signTable.AddCell( string.Empty );
          }

          if( !row.IsSignatureBoardNull() )
          {
            Image img = Image.GetInstance( row.SignatureBoard );
            PdfPCell cell = new PdfPCell( img, true );
            cell.FixedHeight = 60;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.PaddingLeft = leftPad;
            cell.PaddingBottom = bottomPad;
            signTable.AddCell( cell );
          }
          else
          {
            signTable.AddCell( string.Empty );
          }

          // The name is printed first and the role in parentheses on the next line, since argument
          // 1 is the name and argument 0 is the role.
          const string format = "{1}\r\n({0})";
          signTable.AddCell( new Phrase( string.Format( format, Resources.Chairman, row.Chairman ), textFont ) );
          signTable.AddCell( new Phrase( string.Format( format, Resources.CoOwner, row.Member ), textFont ) );
          signTable.AddCell( new Phrase( string.Format( format, Resources.Board, row.Board ), textFont ) );
          signTable.AddCell( string.Empty );

          doc.Add( signTable );

          doc.Close();
          writer.Close();
        }
      }
      catch( IOException )
      {
        throw new Exception( string.Format( Resources.CreateReportError, Path.GetFileName( path ) ) );
      }

      return path;
    }

    #endregion

    #region Privates

    // Logs an error if the logo could not be retrieved
    private void PlaceLogo( Document doc, float height )
    {
      string filenameLogo = Settings.Default.LogoFileName;
      if( filenameLogo.Length > 0 )
      {
        try
        {
          // Bitmap images have issues with transparency
          MemoryStream bmp = new MemoryStream();
          // The file is loaded with System.Drawing and saved again as BMP into memory, so any
          // format that Bitmap can read is passed to iText as BMP bytes.
          using( System.Drawing.Image imgLogo = new Bitmap( filenameLogo ) )
          {
            imgLogo.Save( bmp, ImageFormat.Bmp );
          }
          Image logo = Image.GetInstance( bmp.ToArray() );

          // The logo is scaled to at most 100 points wide and 80% of the band height, aligned to
          // the right margin, with its bottom edge at the band's lower edge. For example, a band
          // of 66 points on an A4 page about 842 points high gives y ≈ 776 and a maximum height of
          // 52.8.
          float topHeight = doc.TopMargin + height;
          logo.ScaleToFit( 100, topHeight * 0.8f );
          float x = doc.PageSize.Width - doc.RightMargin - logo.ScaledWidth;
          float y = doc.PageSize.Height - topHeight;
          logo.SetAbsolutePosition( x, y );

          doc.Add( logo );
        }
        catch( Exception )
        {
          log.Error( string.Format( "Failed to generate bitmap for '{0}'.", filenameLogo ) );
        }
      }
    }

    /// <summary>
    /// Fills the AddressFormat resource with the name, address, city and zip, then removes what
    /// empty parts leave behind. For example, "Name, , City" becomes "Name, City", and leading or
    /// trailing commas and spaces are trimmed, so all-empty parts give an empty string.
    /// </summary>
    private string FormatAddress( string name, string addr, string city, string zip )
    {
      string ret = string.Format( Resources.AddressFormat, name, addr, city, zip );
      return ret.Replace( ", ,", "," ).Trim( ',', ' ' );
    }

    /// <summary>
    /// Writes a footer on every page. The page number is drawn directly, and the total count is
    /// drawn into one shared template whose content is written once the document closes.
    /// </summary>
    private class PageEventHelper : PdfPageEventHelper
    {
      // the BaseFont we use to produce the header and footer
      BaseFont bf;

      // A TextAlign PdfContentBytes so we only have to initialize that once
      PdfContentByte cb;

      // A template that will hold the total number of pages
      PdfTemplate template;

      public override void OnOpenDocument( PdfWriter writer, Document document )
      {
        // Uses the built-in Helvetica with Cp1252 encoding, not embedded. These objects are
        // created once per document and reused by every page event.
        bf = BaseFont.CreateFont( FontFactory.HELVETICA, "Cp1252", false );
        cb = writer.DirectContent;
        // The 50x50 template is the placeholder that every footer references before the final page
        // count is known.
        template = cb.CreateTemplate( 50, 50 );
      }

      // The page number written in on every page in the format: ‘Page X of Y’
      public override void OnEndPage( PdfWriter writer, Document document )
      {
        base.OnEndPage( writer, document );

        // The Page resource is formatted with the current page number only. The total is added to
        // the right of it through the template.
        string sPageN = string.Format( Resources.Page, writer.PageNumber );

        // GetRight and GetBottom measure inward from the page edges. With the 72/36 margins used
        // here, the text ends 77 points from the right edge and sits 11 points above the bottom.
        float pageNRight = document.PageSize.GetRight( document.RightMargin + 5 );
        float pageNBottom = document.PageSize.GetBottom( document.BottomMargin - 25 );

        // The RGB components are on a 0–255 scale, so this sets a mid grey.
        cb.SetRgbColorFill( 100, 100, 100 );
        cb.BeginText();
        cb.SetFontAndSize( bf, 9 );
        cb.ShowTextAligned( PdfContentByte.ALIGN_RIGHT, sPageN, pageNRight, pageNBottom, 0 );
        cb.EndText();

        // The template starts where the right-aligned page text ends, so the count appears
        // directly after it.
        cb.AddTemplate( template, pageNRight, pageNBottom );
      }

      // At the end of the document we print the total amount of pages
      public override void OnCloseDocument( PdfWriter writer, Document document )
      {
        base.OnCloseDocument( writer, document );

        // The count is drawn at the template's own origin, which every page positioned at its
        // footer point.
        template.BeginText();
        template.SetFontAndSize( bf, 9 );
        template.SetTextMatrix( 0, 0 );
        // At close, PageNumber is one past the last page, and the last page fills every page's
        // placeholder at once.
        template.ShowText( ( writer.PageNumber - 1 ).ToString() );
        template.EndText();
      }
    }

    /// <summary>
    /// The data source shared by all report methods. It is set once in the constructor.
    /// </summary>
    private readonly DataSet4Elections dataSet;

    /// <summary>
    /// A logger for failures that are reported without stopping the report, such as a missing logo
    /// or an unreadable saved result.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger( "PdfReport" );

    #endregion
  }
}
