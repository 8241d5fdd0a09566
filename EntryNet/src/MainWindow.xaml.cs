/*
 * Runs the main window of a member registration client: it connects to an XML-RPC server, loads a
 * column template and the member list into a typed DataSet, and shows them in a grid the operator
 * can search. Start or a timer tick calls InitializeMembersGrid first, which sets the column
 * headers and total labels, then GetMembers, which loads all rows and the totals. Later ticks only
 * re-read the visible rows, the proxy rows and the totals. If the totals' captions no longer match
 * the labels, the whole grid is reloaded. Arrival and departure go through RegisterMember, with a
 * signature that may come back from the DataSet's HasSigned event.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Data;
using System.Threading;
using System.IO;
using System.Windows.Media.Imaging;
using Nwc.XmlRpc;
using log4net;
using PrileTix;

namespace EntryNet
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// A single logger shared by every window instance; the UI thread is named in the
        /// constructor so its entries can be told apart.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(MainWindow));

        /// <summary>
        /// The DispatcherTimer ticks on the UI thread, so its handler can touch controls and make
        /// its blocking server calls directly.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer timer;
        /// <summary>
        /// Holds the template and member tables; the grid binds to Members.DefaultView, so changing
        /// its RowFilter changes what the grid lists.
        /// </summary>
        private DataSet4Elections dataSet;
        /// <summary>
        /// Set by the ScrollChanged handler and used as row indices into the default view when
        /// RefreshVisibleRows picks which rows to refresh.
        /// </summary>
        private int verticalOffset;
        /// <summary>
        /// Zero until a scroll event reports a viewport; RefreshVisibleRows does nothing while it
        /// stays zero.
        /// </summary>
        private int viewPortHeight;
        /// <summary>
        /// True between Start and Stop; the Closing handler uses it to decide whether to stop
        /// first.
        /// </summary>
        private bool running;
        /// <summary>
        /// Cleared whenever a server call fails or the template is re-read; the timer then fetches
        /// the template again instead of refreshing rows.
        /// </summary>
        private bool gridInitialized;
        /// <summary>
        /// Gates the timer: it is only true after a template load succeeded, and Reload clears it
        /// while it runs.
        /// </summary>
        private bool refreshEnabled;
        private bool canRegister;
        /// <summary>
        /// Set once the operator types in the seat box, so periodic refreshes don't overwrite the
        /// typed seat; each selection change clears it.
        /// </summary>
        private bool userEntryMode;
        /// <summary>
        /// The last accepted seat text: either empty or an unsigned number below 1000, as enforced
        /// by textBoxSeat_TextChanged.
        /// </summary>
        private string seat;
        private DataSet4Elections.MembersRow selectedMemberRow;
        private readonly string defaultRowFilter = "ID > 0 AND (Proxy = 0 OR Proxy = " + DataSet4Elections.deviceProxyId + ")"; // Voting and Universal proxies

        /// <summary>
        /// Empty text means no seat, which is 0; the field only ever holds text that parsed as an
        /// unsigned number below 1000, so int.Parse gets valid digits, e.g. "12" gives 12.
        /// </summary>
        private int Seat { get { return String.IsNullOrEmpty(seat) ? 0 : int.Parse(seat); } }
        /// <summary>
        /// Signing needs a selected member and a nonzero seat.
        /// </summary>
        private bool CanSign { get { return (selectedMemberRow != null && Seat != 0); } }
        public bool CanRegister 
        { 
            get { return canRegister; }
            // Setting the value also enables or disables the registration panel, so every
            // assignment has a visible effect.
            private set
            {
                canRegister = value;
                panelRegister.IsEnabled = canRegister;
            }
        }

        public MainWindow()
        {
            // Names the UI thread so log lines show which thread wrote them.
            Thread.CurrentThread.Name = "UI";
            InitializeComponent();

            log.Info(String.Empty);
            log.Info(">>>>>>>> Starting " + ApplicationAttributes.ProductName 
                + " " + ApplicationAttributes.Version.ToString() + " <<<<<<<<");

            timer = new System.Windows.Threading.DispatcherTimer();
            timer.Tick += new EventHandler(timer_Tick);
            // RefreshRate is read as whole seconds.
            timer.Interval = new TimeSpan(0, 0, Properties.Settings.Default.RefreshRate);
            // WPF formats bound values as en-US unless Language is set, so this applies the
            // current culture to dates and numbers in the grid.
            Language = System.Windows.Markup.XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentCulture.Name);
            dataSet = new DataSet4Elections();

            // ApplyDefaultSort sorts the view by the table's primary key.
            dataSet.Members.DefaultView.ApplyDefaultSort = true;
            dataSet.Members.DefaultView.RowFilter = defaultRowFilter;
            dataGridMembers.ItemsSource = dataSet.Members.DefaultView;

            // The handler queues the registration through the dispatcher, so the event may be
            // raised from any thread.
            dataSet.HasSigned += new EventHandler<SigningEventArgs>(dataSet_HasSigned);

            // We only want signing gui if a driver was found
            if (!File.Exists(DataSet4Elections.signerPath))
            {
                // Hides the sign button when the signer file is missing, and shrinks the window by
                // the space it would take.
                buttonSign.Visibility = Visibility.Collapsed;
                this.MinHeight -= 45;
                this.Height = this.MinHeight;
            }
        }

        /// <summary>
        /// refreshEnabled only becomes true if the template loaded; while it stays false, timer
        /// ticks do nothing. The window still switches to the running state and the timer starts
        /// either way.
        /// </summary>
        private void Start()
        {
            log.Info("Start connection. Server URL: " + Properties.Settings.Default.ServerUrl); 
            if (InitializeMembersGrid())
            {
                refreshEnabled = true;
                GetMembers();
            }
            textBoxServer.IsEnabled = false;
            buttonConnect.Content = Application.Current.FindResource("Stop");
            running = true;
            timer.Start();
        }

        /// <summary>
        /// Empties the Members table so the grid is blank; the template and column headers stay
        /// until the next InitializeMembersGrid.
        /// </summary>
        private void Stop()
        {
            textBoxServer.IsEnabled = true;
            buttonConnect.Content = Application.Current.FindResource("Start");
            textBlockMessage.Text = Application.Current.FindResource("Disconnected") as string;
            running = false;
            refreshEnabled = false;
            dataSet.Members.Clear();
            timer.Stop();
            log.Info("Stopped connection.");
        }

        /// <summary>
        /// Called when the server's totals no longer match the loaded template. Refresh is disabled
        /// while the template and rows are reloaded, and the return value says whether the reload
        /// worked.
        /// </summary>
        private bool Reload()
        {
            log.Info("Reload members.");
            refreshEnabled = false;
            if (InitializeMembersGrid())
            {
                refreshEnabled = true;
                GetMembers();
            }
            return refreshEnabled;
        }

        /// <summary>
        /// Fetches the column template and applies it to the grid. Template cell i gives the header
        /// of grid column i; a DBNull cell hides that column. This depends on the grid columns
        /// being in the same order as the template table's columns.
        /// </summary>
        private bool InitializeMembersGrid()
        {
            log.Debug("Initialize members grid");
            // Cleared first, so every early return reports failure.
            gridInitialized = false;
            // Resets the filter so the rows about to be read are not hidden by an old search.
            ClearSearch();

            XmlRpcRequest request = new XmlRpcRequest();
            request.MethodName = "OwnARS.GetMembersTemplate";
            XmlRpcResponse response;
            try
            {
                response = request.Send(Properties.Settings.Default.ServerUrl);
            }
            catch (Exception ex)
            {
                log.Warn("Failed to initialize members grid. " + ex.Message);
                textBlockMessage.Text = Application.Current.FindResource("NoServerResponse") as string;
                return gridInitialized;
            }
            // A server fault returns false without a message or log entry.
            if (response.IsFault)
            {
                return gridInitialized;
            }

            // The server returns the DataSet XML as a string; it is encoded as UTF-8 bytes so
            // ReadXml can read it from a stream.
            string xmlData = response.Value as string;
            byte[] data = Encoding.UTF8.GetBytes(xmlData);
            MemoryStream stream = new MemoryStream(data);

            // Clears every table, members included, before the new template is read.
            dataSet.Clear();
            dataSet.ReadXml(stream);

            // All columns start hidden; only those with a template header are shown again below.
            foreach (DataGridColumn column in dataGridMembers.Columns)
            {
                column.Visibility = Visibility.Collapsed;
            }

            // An empty template gets one row of DBNull values, so Rows[0] exists and every column
            // stays hidden.
            if (dataSet.MembersTemplate.Rows.Count == 0)
            {
                dataSet.MembersTemplate.Rows.Add();
            }

            object[] colValues = dataSet.MembersTemplate.Rows[0].ItemArray;
            for (int i = 0; i < dataGridMembers.Columns.Count; i++)
            {
                if (colValues[i] != DBNull.Value)
                {
                    DataGridColumn column = dataGridMembers.Columns[i];
                    string colHeader = (string)colValues[i];
                    // From the Shares1 column onward, only the text before the first comma is
                    // shown as the header, e.g. "X,Y" becomes "X".
                    if (i >= dataSet.Members.Shares1Column.Ordinal)
                    {
                        colHeader = colHeader.Split(',')[0];
                    }
                    column.Header = colHeader;
                    column.Visibility = Visibility.Visible;
                }
            }

            textBlockSeat.Text = columnSeat.Header as string + ":";
            
            // These labels keep the headers the template gave; ValidateAndRefreshTotals compares
            // them with the totals captions to notice a changed template.
            labelHeads.Content = columnHeads.Header;
            labelShares1.Content = (columnShares1.Visibility == Visibility.Visible ? columnShares1.Header : null);
            labelShares2.Content = (columnShares2.Visibility == Visibility.Visible ? columnShares2.Header : null);
            labelShares3.Content = (columnShares3.Visibility == Visibility.Visible ? columnShares3.Header : null);
            // The listed and attending figures are blanked until the next totals arrive.
            labelListedShares1.Content = labelListedShares2.Content = labelListedShares3.Content =
                labelAttendingShares1.Content = labelAttendingShares2.Content = labelAttendingShares3.Content = null;

            gridInitialized = true;
            return gridInitialized;
        }

        /// <summary>
        /// Replaces the member rows with the full list from the server, refreshes the totals and
        /// enables registration. It returns the row count, or -1 on failure.
        /// </summary>
        private int GetMembers()
        {
            log.Debug("GetMembers");
            XmlRpcRequest request = new XmlRpcRequest();
            request.MethodName = "OwnARS.GetMembers";
            XmlRpcResponse response;
            try
            {
                response = request.Send(Properties.Settings.Default.ServerUrl);
            }
            catch (Exception ex)
            {
                log.Warn("Failed to get members. " + ex.Message);
                textBlockMessage.Text = Application.Current.FindResource("NoServerResponse") as string;
                // A network failure drops the template state, so the next tick starts again with
                // InitializeMembersGrid.
                gridInitialized = false;
                CanRegister = false;
                return -1;
            }
            if (response.IsFault)
            {
                return -1;
            }

            string xmlData = response.Value as string;
            byte[] data = Encoding.UTF8.GetBytes(xmlData);
            MemoryStream stream = new MemoryStream(data);

            // Only Members is cleared, so the template read earlier is kept.
            dataSet.Members.Clear();
            dataSet.ReadXml(stream);

            ValidateAndRefreshTotals();
            CanRegister = true;

            return dataSet.Members.Count;
        }

        /// <summary>
        /// Asks the server for the rows that match a filter expression and returns how many it
        /// copied into the local table.
        /// </summary>
        private int GetSelMembers(string filter)
        {
            log.Debug("GetSelMembers");
            XmlRpcRequest request = new XmlRpcRequest();
            request.MethodName = "OwnARS.GetSelMembers";
            request.Params.Add(filter);
            XmlRpcResponse response;
            try
            {
                response = request.Send(Properties.Settings.Default.ServerUrl);
            }
            catch (Exception ex)
            {
                log.Warn("Failed to get members. " + ex.Message);
                textBlockMessage.Text = Application.Current.FindResource("NoServerResponse") as string;
                gridInitialized = false;
                return -1;
            }
            if (response.IsFault)
            {
                return -1;
            }

            string xmlData = response.Value as string;
            byte[] data = Encoding.UTF8.GetBytes(xmlData);
            MemoryStream stream = new MemoryStream(data);

            // Clone copies the schema without data, so the reply is read apart from the local
            // rows.
            DataSet4Elections received = (DataSet4Elections)dataSet.Clone();
            received.ReadXml(stream);
            int rows = 0;
            foreach (DataSet4Elections.MembersRow row in received.Members.Select())
            {
                // Each received row overwrites the local row with the same ID in place. The row
                // objects stay the same, so selectedMemberRow and the grid's current item remain
                // attached to them.
                DataSet4Elections.MembersRow localRow = dataSet.Members.FindByID(row.ID);
                localRow.ItemArray = row.ItemArray;
                rows++;
            }
            return rows;
        }

        /// <summary>
        /// Returns the totals table, or null on failure. As read by ValidateAndRefreshTotals, row 0
        /// holds the listed figures and row 1 the attending ones; column 1 is heads, columns 2 to 4
        /// are the three share columns, and the column captions carry the headers.
        /// </summary>
        private DataTable GetMemberTotals()
        {
            log.Debug("GetMemberTotals");
            XmlRpcRequest request = new XmlRpcRequest();
            request.MethodName = "OwnARS.GetMemberTotals";
            XmlRpcResponse response;
            try
            {
                response = request.Send(Properties.Settings.Default.ServerUrl);
            }
            catch (Exception ex)
            {
                log.Warn("Failed to get member totals. " + ex.Message);
                textBlockMessage.Text = Application.Current.FindResource("NoServerResponse") as string;
                gridInitialized = false;
                return null;
            }
            if (response.IsFault)
            {
                return null;
            }

            string xmlData = response.Value as string;
            byte[] data = Encoding.UTF8.GetBytes(xmlData);
            MemoryStream stream = new MemoryStream(data);

            DataTable totals = new DataTable("Totals");
            totals.ReadXml(stream);
            return totals;
        }

        /// <summary>
        /// Records arrival when attending is true and departure when it is false. The signature may
        /// be null. Returns true only when the server answers Succeeded. msgBox decides whether a
        /// failure is also shown to the user.
        /// </summary>
        private bool RegisterMember(int ID, int seat, bool attending, byte[] signature, bool msgBox)
        {
            // Parameters are positional: member ID, seat, attending flag, then the signature,
            // which may be null.
            XmlRpcRequest request = new XmlRpcRequest();
            request.MethodName = "OwnARS.RegisterMember";
            request.Params.Clear();
            request.Params.Add(ID);
            request.Params.Add(seat);
            request.Params.Add(attending);
            request.Params.Add(signature);
            XmlRpcResponse response;
            try
            {
                response = request.Send(Properties.Settings.Default.ServerUrl);
            }
            catch (Exception ex)
            {
                if (msgBox)
                {
                    MessageBox.Show(ex.Message, Application.Current.FindResource("RegistrationError") as string, 
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                log.Warn("Failed to register member. " + ex.Message);
                return false;
            }
            if (response.IsFault)
            {
                return false;
            }

            // The server answers with a DataSetError code; only Succeeded counts as a
            // registration.
            DataSetError error = (DataSetError)response.Value;
            string reason;
            switch (error)
            {
                // The seat and ID messages take the rejected value as their format argument.
                case DataSetError.SeatIsTaken: reason = String.Format(Application.Current.FindResource("SeatIsTaken") as string, seat); break;
                case DataSetError.InvalidSeat: reason = String.Format(Application.Current.FindResource("InvalidSeat") as string, seat); break;
                case DataSetError.UnknownMemberID: reason = String.Format(Application.Current.FindResource("UnknownMember") as string, ID); break;
                case DataSetError.Succeeded: return true;
                default: reason = Application.Current.FindResource("UnknownError") as string; break;
            }
            if (msgBox)
            {
                MessageBox.Show(reason, Application.Current.FindResource("RegistrationError") as string, 
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            log.Warn("Failed to register member " + ID + ": " + error.ToString());
            return false;
        }

        /// <summary>
        /// Refreshes the rows in view and the totals, then redraws the detail panel for the
        /// selected member from the updated row.
        /// </summary>
        private void RefreshPeriodically()
        {
            RefreshVisibleRows();
            if (dataGridMembers.SelectedIndex >= 0)
            {
                DataRowView refreshRow = dataGridMembers.SelectedItem as DataRowView;
                DataSet4Elections.MembersRow membersRow = refreshRow.Row as DataSet4Elections.MembersRow;
                if (membersRow != null)
                {
                    ViewMemberStatus(membersRow);
                }
            }
        }

        private void RefreshRow(DataSet4Elections.MembersRow row)
        {
            log.Debug("RefreshRow");
            // Fetches just this member. Registration is enabled only if the server returned the
            // row.
            int rows = GetSelMembers("ID = " + row.ID);
            CanRegister = (rows > 0);
            ValidateAndRefreshTotals();
        }

        /// <summary>
        /// Builds an "ID in (...)" filter from the view rows in view plus every member whose Proxy
        /// is nonzero, and refreshes only those. For example, offset 10 and height 20 take view
        /// rows 10 to 30; the +1 covers a partly visible last row. Math.Min caps the end at the
        /// view count, so a view of 25 rows stops at row 24.
        /// </summary>
        private void RefreshVisibleRows()
        {
            if (viewPortHeight == 0)
            {
                return;
            }
            int bottomRow = Math.Min(dataSet.Members.DefaultView.Count, verticalOffset + viewPortHeight + 1);
            StringBuilder filter = new StringBuilder("ID in (");
            for (int i = verticalOffset; i < bottomRow; i++)
            {
                // Column 0 of the view row is used as the member ID.
                filter.Append(dataSet.Members.DefaultView[i][0]);
                filter.Append(",");
            }
            // Proxy members are added whether or not they are in view.
            filter.Append(String.Join(",", (from mr in dataSet.Members
                                           where mr.Proxy != 0
                                           select mr.ID).ToArray()));
            filter.Append(")");
            int rows = GetSelMembers(filter.ToString());
            log.Debug("Refreshed " + rows + " rows: " + filter);
            CanRegister = (rows > 0);
            ValidateAndRefreshTotals();
        }

        /// <summary>
        /// Shows the latest totals. If the heads caption or the caption of any visible share column
        /// differs from its label, or the table has too few columns, the template has changed; it
        /// then calls Reload and returns that result instead. For example, with Shares2 visible and
        /// only three total columns, the grid reloads.
        /// </summary>
        private bool ValidateAndRefreshTotals()
        {
            DataTable totals = GetMemberTotals();
            if (totals == null)
            {
                return false;
            }

            if ((string)labelHeads.Content != totals.Columns[1].Caption)
            {
                return Reload();
            }
            labelListed.Content = totals.Rows[0][1];
            labelAttending.Content = totals.Rows[1][1];

            if (columnShares1.Visibility == Visibility.Visible)
            {
                if (totals.Columns.Count < 3 || (string)labelShares1.Content != totals.Columns[2].Caption)
                {
                    return Reload();
                }
                labelListedShares1.Content = totals.Rows[0][2];
                labelAttendingShares1.Content = totals.Rows[1][2];
            }
            if (columnShares2.Visibility == Visibility.Visible)
            {
                if (totals.Columns.Count < 4 || (string)labelShares2.Content != totals.Columns[3].Caption)
                {
                    return Reload();
                }
                labelListedShares2.Content = totals.Rows[0][3];
                labelAttendingShares2.Content = totals.Rows[1][3];
            }
            if (columnShares3.Visibility == Visibility.Visible)
            {
                if (totals.Columns.Count < 5 || (string)labelShares3.Content != totals.Columns[4].Caption)
                {
                    return Reload();
                }
                labelListedShares3.Content = totals.Rows[0][4];
                labelAttendingShares3.Content = totals.Rows[1][4];
            }

            log.Debug("Refreshed totals");
            // On success the message line shows the time of the last refresh.
            textBlockMessage.Text = DateTime.Now.ToLongTimeString();
            return true;
        }

        /// <summary>
        /// Fills the detail panel. A member who is not attending gets a green, enabled Enter
        /// button; an attending member gets an enabled Clear button instead.
        /// </summary>
        private void ViewMemberStatus(DataSet4Elections.MembersRow row)
        {
            textBlockID.Text = string.Format("{0} {1}", columnID.Header, row.ID);
            textBlockName.Text = row.Name;
            bool attending = row.Attending;
            if (!userEntryMode)
            {
                // Updates both the box and the seat field from the stored seat, unless the
                // operator is typing. A null or non-positive seat shows as empty.
                textBoxSeat.Text = seat = (row.IsSeatNull() || row.Seat <= 0 ? String.Empty : row.Seat.ToString());
            }
            textBlockStatus.Text = Application.Current.FindResource("Entitled") as string;
            panelMember.Visibility = Visibility.Visible;
            buttonEnter.Background = (attending ? SystemColors.ControlBrush : Brushes.Green);
            buttonEnter.IsEnabled = !attending;
            buttonEnter.Focusable = true;
            buttonClear.IsEnabled = attending;
            buttonSign.IsEnabled = CanSign;
            // The signature image comes from selectedMemberRow.
            if (!selectedMemberRow.IsSignatureNull())
            {
                using (MemoryStream ms = new MemoryStream(selectedMemberRow.Signature))
                {
                    BitmapImage bmpImage = new BitmapImage();
                    bmpImage.BeginInit();
                    bmpImage.StreamSource = ms;
                    // OnLoad decodes the whole stream during EndInit, so the MemoryStream can be
                    // disposed when the using block ends; Freeze makes the bitmap read-only.
                    bmpImage.CacheOption = BitmapCacheOption.OnLoad;
                    bmpImage.EndInit();
                    bmpImage.Freeze();

                    imageSignature.Source = bmpImage;
                }
            }
            else
            {
                imageSignature.Source = null;
            }
        }

        /// <summary>
        /// Called by the Enter button with no signature, and through the dispatcher after signing.
        /// On success the buttons switch to the attending state at once, without waiting for a
        /// refresh.
        /// </summary>
        private void Register(byte[] signature)
        {
            if (selectedMemberRow != null)
            {
                if (RegisterMember(selectedMemberRow.ID, Seat, true, signature, true))
                {
                    buttonEnter.Background = SystemColors.ControlBrush;
                    buttonEnter.IsEnabled = false;
                    buttonClear.IsEnabled = true;
                    ValidateAndRefreshTotals();
                }
                // The search is cleared whether or not registration succeeded, ready for the next
                // member.
                ClearSearch();
            }
        }

        private void Unregister()
        {
            if (selectedMemberRow != null)
            {
                // With CheckOutSeat set, seat 0 is sent on departure; otherwise the current seat
                // goes with it.
                if (RegisterMember(selectedMemberRow.ID,
                                   Properties.Settings.Default.CheckOutSeat ? 0 : Seat, // keep seat if preferred
                                   false, null, true))
                {
                    buttonEnter.Background = Brushes.Green;
                    buttonEnter.IsEnabled = true;
                    buttonClear.IsEnabled = false;
                    ValidateAndRefreshTotals();
                }
                ClearSearch();
            }
        }

        /// <summary>
        /// Sets the grid filter from the search text, always combined with the default filter. Text
        /// that parses as a date matches DOB exactly, written as yyyy-MM-dd. An unsigned number
        /// matches Name or Tag as a substring, or ID or Seat exactly, e.g. "42" finds ID 42, seat
        /// 42 or a name containing 42. Any other text matches only Name or Tag.
        /// </summary>
        private void Search()
        {
            string filterValue = textBoxSearch.Text;
            if (!string.IsNullOrEmpty(filterValue))
            {
                try
                {
                    DateTime dt;
                    if (DateTime.TryParse(filterValue, out dt))
                    {
                        filterValue = dt.ToString("yyyy-MM-dd");
                        dataSet.Members.DefaultView.RowFilter =
                            "(DOB = '" + filterValue + "') AND " + defaultRowFilter;
                    }
                    else
                    {
                        uint n;
                        if (uint.TryParse(filterValue, out n))
                        {
                            dataSet.Members.DefaultView.RowFilter =
                                "(Name LIKE '%" + filterValue + "%'" +
                                " OR Tag Like '%" + filterValue + "%'" +
                                " OR ID = " + n +
                                " OR Seat = " + n + ") AND " + defaultRowFilter;
                        }
                        else
                        {
                            // Single quotes are doubled for the DataView string literal, e.g.
                            // O'Neil becomes O''Neil.
                            string escapedValue = filterValue.Replace("'", "''");
                            dataSet.Members.DefaultView.RowFilter =
                                "(Name LIKE '%" + escapedValue + "%'" +
                                " OR Tag Like '%" + escapedValue + "%') AND " + defaultRowFilter;
                        }
                    }
                }
                catch (EvaluateException ex)
                {
                    log.Error(ex.Message);
                    ClearSearch();
                }
            }
            else
            {
                dataSet.Members.DefaultView.RowFilter = defaultRowFilter;
            }
            log.Debug("Row filter: " + dataSet.Members.DefaultView.RowFilter);
            // A single match is selected automatically, which raises SelectionChanged and shows
            // that member.
            if (dataSet.Members.DefaultView.Count == 1)
            {
                dataGridMembers.SelectedItem = dataSet.Members.DefaultView[0];
            }
            if (dataGridMembers.SelectedItem != null)
            {
                dataGridMembers.ScrollIntoView(dataGridMembers.SelectedItem);
            }
        }

        /// <summary>
        /// Empties and focuses the search box for the next entry, and restores the default filter
        /// while keeping the selected row in view.
        /// </summary>
        private void ClearSearch()
        {
            textBoxSearch.Clear();
            textBoxSearch.Focus();
            dataSet.Members.DefaultView.RowFilter = defaultRowFilter;
            if (dataGridMembers.SelectedItem != null)
            {
                dataGridMembers.ScrollIntoView( dataGridMembers.SelectedItem );
            }
        }

        #region EventHandlers

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            buttonConnect.Content = Application.Current.FindResource("Start");
            textBlockMessage.Text = Application.Current.FindResource("Disconnected") as string;
            // With AutoStart set, the window connects as soon as it loads.
            if (Properties.Settings.Default.AutoStart)
            {
                Start();
            }
        }

        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (running)
            {
                Stop();
            }
            // Settings are saved on every close, whether or not a connection was running.
            Properties.Settings.Default.Save();
            log.Info("Closed application.");
        }

        /// <summary>
        /// After a failed call has cleared gridInitialized, a tick first reloads the template and
        /// the full list; otherwise it only refreshes the rows in view.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (refreshEnabled)
            {
                if (!gridInitialized)
                {
                    if (InitializeMembersGrid())
                    {
                        GetMembers();
                    }
                }
                else
                {
                    RefreshPeriodically();
                }
            }
        }

        private void dataGridMembers_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            verticalOffset = (int)e.VerticalOffset;
            viewPortHeight = (int)e.ViewportHeight;
            // The first visible ID is looked up only for the log line, and only when a viewport
            // exists.
            int firstID = viewPortHeight > 0 ? (int)dataSet.Members.DefaultView[verticalOffset][0] : 0;
            log.Debug("ScrollChanged top=" + verticalOffset + ", count=" + viewPortHeight + ", id=" + firstID);
        }

        private void dataGridMembers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A new selection always shows the stored seat again, discarding any typed value.
            userEntryMode = false;
            if (e.AddedItems.Count == 1)
            {
                DataRowView refreshRow = e.AddedItems[0] as DataRowView;
                selectedMemberRow = refreshRow.Row as DataSet4Elections.MembersRow;
                if (selectedMemberRow != null)
                {
                    // The row is re-read from the server before the panel is drawn, so the panel
                    // shows current data.
                    RefreshRow(selectedMemberRow);
                    ViewMemberStatus(selectedMemberRow);
                    textBoxSeat.IsEnabled = true;
                }
            }
            else
            {
                // Zero or several selected items empty the detail panel and disable every member
                // action.
                selectedMemberRow = null;
                panelMember.Visibility = Visibility.Collapsed;
                buttonEnter.IsEnabled = false;
                buttonClear.IsEnabled = false;
                buttonSign.IsEnabled = false;
                textBoxSeat.IsEnabled = false;
                textBoxSeat.Text = String.Empty;
                imageSignature.Source = null;
            }
            // Re-evaluated in both branches, since the seat may have changed in ViewMemberStatus.
            buttonSign.IsEnabled = CanSign;
            log.Debug(String.Format("Selected row: {0}", (selectedMemberRow != null ? selectedMemberRow.ID.ToString() : "null")));
        }

        private void textBoxSearch_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Search();
            }
        }

        private void textBoxSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void textBoxSeat_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Any key in the seat box counts as manual entry, so periodic refreshes stop
            // overwriting the box.
            userEntryMode = true;
        }

        /// <summary>
        /// Accepts empty text or an unsigned number below 1000. Anything else puts back the last
        /// accepted seat and moves the caret to the end; e.g. typing a fourth digit after "123" or
        /// entering "abc" restores "123". Putting text back raises this handler again with valid
        /// text.
        /// </summary>
        private void textBoxSeat_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxSeat.Text))
            {
                seat = string.Empty;
            }
            else
            {
                uint n;
                if (uint.TryParse(textBoxSeat.Text, out n) && n < 1000)
                {
                    seat = textBoxSeat.Text.Trim();
                }
                else
                {
                    textBoxSeat.Text = seat;
                    textBoxSeat.Select(textBoxSeat.Text.Length, 0);
                }
            }
            buttonSign.IsEnabled = CanSign;
        }

        private void buttonConnect_Click(object sender, RoutedEventArgs e)
        {
            // The server text is trimmed before either branch runs.
            textBoxServer.Text = textBoxServer.Text.Trim();
            if (running)
            {
                Stop();
            }
            else
            {
                Start();
            }
        }

        private void buttonSearch_Click(object sender, RoutedEventArgs e)
        {
            Search();
        }

        private void buttonEnter_Click(object sender, RoutedEventArgs e)
        {
            Register(null);
        }

        private void buttonClear_Click(object sender, RoutedEventArgs e)
        {
            Unregister();
        }

        /// <summary>
        /// Starts the signing through the DataSet; the signature arrives later through the
        /// HasSigned event.
        /// </summary>
        private void buttonSign_Click(object sender, RoutedEventArgs e)
        {
            if (selectedMemberRow != null)
            {
                dataSet.SignIn(selectedMemberRow.ID, true);
            }
        }

        /// <summary>
        /// Matches Register, so it can be queued through Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void RegisterDelegate(byte[] signature);
        void dataSet_HasSigned(object sender, SigningEventArgs e)
        {
            // BeginInvoke only queues the registration on the UI thread, so this handler returns
            // before the member is registered.
            this.Dispatcher.BeginInvoke(new RegisterDelegate(Register), e.Signature);
        }

        private void menuItemAbout_Click(object sender, RoutedEventArgs e)
        {
            AboutWindow aboutWindow = new AboutWindow();
            aboutWindow.Owner = this;
            // Shown modally, with this window as its owner.
            aboutWindow.ShowDialog();
        }
        #endregion

    }
}
