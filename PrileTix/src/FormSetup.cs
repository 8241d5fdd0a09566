/*
 * Setup dialog that edits the current voting session held in a shared DataSet4Elections, and
 * manages session files, keypad registration, the logo, the license and the signing of minutes.
 * The constructor binds both binding sources to the data set passed in and reads the license
 * through the owner. The owner must be a FormMain, because nearly every action casts Owner to it.
 * Initialize must be called after construction: it loads the logo, restores the last user
 * settings, may auto-connect keypads, and opens or creates the start session. Closing with OK
 * validates the keypad range and commits edits, Cancel rejects them, and when the owner closes,
 * unsaved changes may be saved and user settings are persisted.
 */
namespace PrileTix
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog for setup (sessions, keypad configuration, display options, minutes and license).
    /// </summary>
    public partial class FormSetup : Form
    {
        /// <summary>
        /// Inclusive bounds checked by textBoxTimerPreset_Validating, so 4 or 1000 cancels leaving
        /// the field.
        /// </summary>
        private const int timerPresetMin = 5;
        private const int timerPresetMax = 999;
        /// <summary>
        /// Paths longer than this many characters are passed through ShortenPathName before they
        /// are shown in the read-only path boxes.
        /// </summary>
        private const int maxPathLength = 60;

        /// <summary>
        /// Logger named after the dialog; it is used for the debug trace in UpdateSignButtons.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("FormSetup");

        /// <summary>
        /// Filters use the pipe-separated pairs of display text and pattern expected by
        /// FileDialog.Filter; session files are limited to the .osf extension.
        /// </summary>
        readonly string filterSessionFiles = "OwnARS " +
            Properties.Resources.Sessions + " (*.osf)|*.osf";
        /// <summary>
        /// Lists the common image extensions first and an all-files entry as the second choice.
        /// </summary>
        readonly string filterImageFiles = Properties.Resources.ImageFiles +
            " (*.bmp; *.jpg; *.gif; *.tif; *.png)|*.bmp;*.jpg;*.gif;*.tif;*.png|" +
            Properties.Resources.AllFiles + " (*.*)|*.*";
        readonly string filterTextFiles = Properties.Resources.TextFiles +
            " (*.txt)|*.txt|" + Properties.Resources.AllFiles + " (*.*)|*.*";

        /// <summary>
        /// First keypad number of the registered range. It starts at 1 and is replaced from saved
        /// settings in LoadSettings or from the text box in AcceptUserInput.
        /// </summary>
        private int keypadStart = 1;
        /// <summary>
        /// Number of keypads in the range, so the last one is keypadStart + keypadRegisteredCount -
        /// 1; start 10 with count 5 covers 10 to 14.
        /// </summary>
        private int keypadRegisteredCount;
        /// <summary>
        /// Licensed keypad count, read from the fourth license field in UpdateLicense; it caps the
        /// size of the range in AcceptUserInput and AutoConnect.
        /// </summary>
        private int keypadLicenseCount;
        /// <summary>
        /// Session data shared with the owner; this dialog opens, saves, commits and rejects it,
        /// but it is created by the caller.
        /// </summary>
        private DataSet4Elections dataSet;
        /// <summary>
        /// Full, unshortened path of the loaded logo, so the next logo dialog can start in its
        /// folder; empty when no logo is loaded.
        /// </summary>
        private string logoFileName = string.Empty;
        /// <summary>
        /// Result text file path, made by swapping the session file's extension for .txt; exposed
        /// through ResultFileName.
        /// </summary>
        private string resultFileName = string.Empty;

        /// <summary>
        /// Highest index of the supported keypads.
        /// </summary>
        public readonly int KeypadMax = 999;

        /// <summary>
        /// Owner is set before UpdateLicense runs, because that method casts it to FormMain. The
        /// language list binds Code as the value and Name as the display text, and the empty code
        /// stands for the system language.
        /// </summary>
        public FormSetup(DataSet4Elections dataSet, Form owner)
        {
            this.InitializeComponent();

            this.comboBoxLanguage.DataSource = new Language[]
                {
                    new Language(string.Empty, Properties.Resources.LanguageSystem),
                    new Language("en", Properties.Resources.LanguageEN),
                    new Language("de", Properties.Resources.LanguageDE),
                    new Language("de-CH", Properties.Resources.LanguageDE_CH),
                    new Language("it", Properties.Resources.LanguageIT)
                };

            // The abstain-included option is made visible only for a German locale other than
            // Swiss German; otherwise its visibility stays as set by the designer resources.
            if (dataSet.Locale.TwoLetterISOLanguageName == "de" && dataSet.Locale.Name != "de-CH")
            {
                // german language support and not switzerland
                this.checkBoxAbstainIncluded.Visible = true;
            }

            this.dataSet = dataSet;
            this.Owner = owner;
            // Both binding sources are pointed at the caller's data set instead of the
            // designer-created instance, so the controls edit the Meta and Voting tables of the
            // shared session.
            this.bindingSourceVoting.DataSource = dataSet;
            this.bindingSourceMeta.DataSource = dataSet;

            // Whenever signatures change, the handler refreshes the sign buttons, switching to the
            // UI thread when it is raised on another thread.
            dataSet.MetaSigningChanged += this.dataSet_MetaSigningChanged;

            this.labelProduct.Text = Application.ProductName;
            this.labelVersion.Text = Properties.Resources.Version + " " + Application.ProductVersion;
            // Called without a key, UpdateLicense only reads the current license, which sets
            // keypadLicenseCount and the license text.
            this.UpdateLicense();

            // By default the range covers all licensed keypads; LoadSettings may later replace the
            // count with the saved one.
            this.keypadRegisteredCount = this.keypadLicenseCount; // fill out all licensed keypads per default
        }

        /// <summary>
        /// Gets the resulting result file name of the result dialog.
        /// </summary>
        public string ResultFileName
        {
            get { return this.resultFileName; }
        }

        /// <summary>
        /// Gets or sets value indicating whether the final counting shows two (true)
        /// or one (false) abstain. In the latter case this voting is normally designed
        /// with two voting choices (aye and nay) having the abstain as third option.
        /// </summary>
        public bool TwoAbstains
        {
            get
            {
                // Index 1 means two abstains and index 0 means one; any other index, including -1
                // for no selection, reads as false.
                return this.comboBoxKeys.SelectedIndex == 1;
            }

            set
            {
                this.comboBoxKeys.SelectedIndex = value ? 1 : 0;
            }
        }

        /// <summary>
        /// Sets the initial session.
        /// </summary>
        public void Initialize()
        {
            // Must run after construction, since LoadSettings depends on the owner and on the
            // license count read in the constructor.
            this.LoadSettings();
        }

        /// <summary>
        /// Creates a new session.
        /// </summary>
        public void NewSession()
        {
            // Resets the data set and clears the path displays. Save and minutes stay disabled
            // until the session has been saved to a file.
            this.dataSet.New();
            this.textBoxSession.Text = string.Empty;
            this.buttonSaveSession.Enabled = false;
            this.buttonMinutes.Enabled = false;

            this.resultFileName = string.Empty;
            this.textBoxResultFile.Text = this.resultFileName;

            // Timer controls are refreshed for the reset session's timer flag, and then the owner
            // is told that a session was opened.
            this.UpdateTimerControls();
            ((FormMain)this.Owner).OnOpenSession();
        }

        /// <summary>
        /// Displays the select session dialog, reads the selected session and updates the screen accordingly.
        /// </summary>
        /// <param name="filePath">The file path of the session to open. If null a dialog is shown.</param>
        public void OpenSession(string filePath)
        {
            // A null or empty path shows an open dialog; cancelling it returns before the data set
            // or the display is touched.
            if (string.IsNullOrEmpty(filePath))
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();

                openFileDialog.Title = Properties.Resources.OpenSession;
                openFileDialog.Filter = this.filterSessionFiles;
                openFileDialog.CheckFileExists = true;
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                filePath = openFileDialog.FileName;
            }

            // A read failure only shows a message; the steps below still run and show whatever
            // FilePath the data set holds afterwards.
            try
            {
                this.dataSet.Open(filePath);
            }
            catch (Exception)
            {
                MessageBox.Show(string.Format(Properties.Resources.InvalidFileFormat, Path.GetFileName(filePath)), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.textBoxSession.Text = this.ShortenPathName(this.dataSet.FilePath, maxPathLength);
            // Save and minutes are enabled only when the data set ends up with a file path.
            this.buttonSaveSession.Enabled = this.buttonMinutes.Enabled = !string.IsNullOrEmpty(this.dataSet.FilePath);

            // The result file sits next to the session, so Club.osf gives Club.txt. A null
            // FilePath yields null here, which ShortenPathName shows as an empty box.
            this.resultFileName = Path.ChangeExtension(this.dataSet.FilePath, ".txt");
            this.textBoxResultFile.Text = this.ShortenPathName(this.resultFileName, maxPathLength);

            this.UpdateTimerControls();
            ((FormMain)this.Owner).OnOpenSession();
        }

        /// <summary>
        /// Stores changed sessions.
        /// </summary>
        /// <param name="filePath">The file name of the session.</param>
        /// <param name="showDialog">If true a save dialog will be shown and filePath used as default.</param>
        /// <returns>True if the session has been saved, otherwise false.</returns>
        public bool SaveSession(string filePath, bool showDialog)
        {
            // The dialog appears for Save As and whenever no path is known yet; an existing path
            // presets the folder and the file name.
            if (string.IsNullOrEmpty(filePath) || showDialog)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                if (!string.IsNullOrEmpty(filePath))
                {
                    saveFileDialog.InitialDirectory = Path.GetDirectoryName(filePath);
                    saveFileDialog.FileName = Path.GetFileName(filePath);
                }

                saveFileDialog.Title = Properties.Resources.SaveSessionAs;
                saveFileDialog.Filter = this.filterSessionFiles;
                // Cancelling reports false, so callers such as SaveChanges can abort closing.
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                filePath = saveFileDialog.FileName;
            }

            try
            {
                // The displays, the enabled buttons and the derived result file are updated only
                // after a successful save; any exception is shown with its message and returns
                // false.
                this.dataSet.Save(filePath);
                this.textBoxSession.Text = this.ShortenPathName(this.dataSet.FilePath, maxPathLength);
                this.buttonSaveSession.Enabled = this.buttonMinutes.Enabled = true;

                this.resultFileName = Path.ChangeExtension(this.dataSet.FilePath, ".txt");
                this.textBoxResultFile.Text = this.ShortenPathName(this.resultFileName, maxPathLength);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Properties.Resources.SaveSessionError, ex.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores changed sessions.
        /// </summary>
        /// <returns>True if there are no changes to save or if the changes have been saved, otherwise false.</returns>
        public bool SaveChanges()
        {
            // Asks only when the data set has uncommitted changes. No returns true without saving,
            // Cancel returns false, and Yes returns the outcome of saving to the current path,
            // which shows a dialog when the session has no path yet.
            if (this.dataSet.HasChanges())
            {
                string question = Properties.Resources.SaveChanges;
                DialogResult result = MessageBox.Show(question, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    return false;
                }
                else if (result == DialogResult.Yes)
                {
                    return this.SaveSession(this.dataSet.FilePath, false);
                }
            }

            return true;
        }

        /// <summary>
        /// Load user settings and restore last session
        /// </summary>
        private void LoadSettings()
        {
            // Creates the per-machine application data folder under the company and product name
            // if it is missing, because the default logo is looked up there.
            string appData = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                Application.CompanyName, Application.ProductName);
            if (!Directory.Exists(appData))
            {
                Directory.CreateDirectory(appData);
            }

            string fileName = Properties.Settings.Default.LogoFileName;
            // The setting value %default% stands for the configured default logo inside that
            // folder.
            if (fileName == "%default%")
            {
                fileName = Path.Combine(appData, Properties.Settings.Default.DefaultLogo);
            }

            // The logo is remembered only if the file exists and the owner loads it; the setting
            // then holds the resolved full path instead of the placeholder.
            if (File.Exists(fileName) && ((FormMain)this.Owner).LoadLogo(fileName))
            {
                this.logoFileName = fileName;
                Properties.Settings.Default.LogoFileName = this.logoFileName;
                this.textBoxLogoFile.Text = this.ShortenPathName(fileName, maxPathLength);
            }

            // The last abstain mode and keypad range are restored only when this option is on; a
            // saved count of zero or less keeps the licensed count set by the constructor.
            if (Properties.Settings.Default.LastUserSettingsEnabled)
            {
                this.TwoAbstains = Properties.Settings.Default.TwoAbstains;
                this.keypadStart = Properties.Settings.Default.KeypadStart;
                if (Properties.Settings.Default.KeypadRegisteredCount > 0)
                {
                    this.keypadRegisteredCount = Properties.Settings.Default.KeypadRegisteredCount;
                }

               // AutoConnect runs only in this branch, so keypads are connected at startup only
               // when last user settings are enabled.
               this.AutoConnect();
            }

            // Opens the command-line or last session if one exists and otherwise starts a new one,
            // so the owner receives OnOpenSession in both cases.
            string filePath = this.GetInitialFile();
            if (filePath != null)
            {
                this.OpenSession(filePath);
            }
            else
            {
                this.NewSession();
            }
        }

        /// <summary>
        /// Save user settings.
        /// </summary>
        private void SaveSettings()
        {
            // Persists the session path and the keypad state that GetInitialFile and LoadSettings
            // read on the next start. The logo and culture settings changed elsewhere are written
            // by the same Save call.
            Properties.Settings.Default.SessionFileName = this.dataSet.FilePath;
            Properties.Settings.Default.TwoAbstains = this.TwoAbstains;
            Properties.Settings.Default.KeypadStart = this.keypadStart;
            Properties.Settings.Default.KeypadRegisteredCount = this.keypadRegisteredCount;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Connect to last keypads.
        /// </summary>
        private void AutoConnect()
        {
            // Skips connecting without a message when the restored start is outside 1 to
            // KeypadMax, or the count is negative or above the license. For example, start 0, or a
            // count of 50 with 40 licensed keypads, is skipped. A count of zero passes.
            if (this.keypadStart < 1 || this.keypadStart > KeypadMax ||
                this.keypadRegisteredCount < 0 || this.keypadRegisteredCount > this.keypadLicenseCount)
            {
                return;
            }

            FormMain owner = (FormMain)this.Owner;
            owner.Connect(this.keypadStart, this.keypadRegisteredCount);
        }

        /// <summary>
        /// Confirm parameters.
        /// </summary>
        /// <returns>True if values are correct. Otherwise an error message will be shown.</returns>
        private bool AcceptUserInput()
        {
            // Validates the range typed in the two keypad boxes and stores it only if every check
            // passes. Text that does not convert becomes 0, so it fails the lower-bound check for
            // either box.
            string invalid = Properties.Resources.InvalidKeypad + "\n";

            int from = 0;
            try
            {
                from = Convert.ToInt32(this.textBoxKeypadLow.Text);
            }
            catch (Exception)
            {
            }

            // The low number must lie in 1 to KeypadMax.
            if (from < 1 || from > KeypadMax)
            {
                this.textBoxKeypadLow.Focus();
                MessageBox.Show(invalid + string.Format(Properties.Resources.InvalidKeypadNumbers, 1, KeypadMax), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Highest allowed upper number, used only in the error text: low 990 with 40 licensed
            // keypads gives min(1029, 999) = 999.
            int highest = Math.Min(from + this.keypadLicenseCount - 1, KeypadMax);
            string entryRange = string.Format(Properties.Resources.InvalidKeypadNumbers, this.textBoxKeypadLow.Text, highest);

            int to = 0;
            try
            {
                to = Convert.ToInt32(this.textBoxKeypadHigh.Text);
            }
            catch (Exception)
            {
            }

            // The high checks run in this order, and each one focuses the high box and shows its
            // own message: below low, more keypads than licensed, above KeypadMax.
            if (to < from)
            {
                this.textBoxKeypadHigh.Focus();
                MessageBox.Show(invalid + entryRange, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // With low 10 and 20 licensed keypads, 30 fails here because 30 > 10 + 20 - 1 = 29.
            if (to > from + this.keypadLicenseCount - 1)
            {
                this.textBoxKeypadHigh.Focus();
                string msgLicense = string.Format(Properties.Resources.InvalidKeypadCount, this.keypadLicenseCount) + "\n";
                MessageBox.Show(msgLicense + entryRange, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (to > KeypadMax)
            {
                this.textBoxKeypadHigh.Focus();
                string msgMax = string.Format(Properties.Resources.InvalidKeypadMax, KeypadMax);
                MessageBox.Show(invalid + msgMax, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Low 10 and high 29 store start 10 and count 20.
            this.keypadStart = from;
            this.keypadRegisteredCount = to - from + 1;
            return true;
        }

        /// <summary>
        /// Shorten a long path.
        /// </summary>
        /// <param name="pathName">Given path.</param>
        /// <param name="maxLength">Maximum length of the result.</param>
        /// <returns>Shortened path.</returns>
        private string ShortenPathName(string pathName, int maxLength)
        {
            // Null becomes an empty string and paths within maxLength are returned unchanged.
            // Longer paths have folders replaced by an ellipsis, keeping the root and the file
            // name where possible.
            if (pathName == null)
            {
                return string.Empty;
            }

            if (pathName.Length <= maxLength)
            {
                return pathName;
            }

            // A root longer than three characters, such as a network share root, gets a separator
            // appended, so the split below starts at the first folder.
            string root = Path.GetPathRoot(pathName);
            if (root.Length > 3)
            {
                root += Path.DirectorySeparatorChar;
            }

            // Splits the rest at both separator kinds; count is the index of the last element, the
            // file name.
            string[] elements = pathName.Substring(root.Length).Split(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });
            int count = elements.GetLength(0) - 1;
            // A single element longer than five characters is truncated with a trailing ellipsis.
            // A single short element falls through and is returned unchanged at the end.
            if (elements.GetLength(0) == 1)
            {
                // pathName without separators
                if (elements[0].Length > 5)
                {
                    // use drive and ellipses
                    if (root.Length + 6 >= maxLength)
                    {
                        // When even the root plus six characters does not fit, only the first
                        // three characters of the name are kept after the root.
                        return root + elements[0].Substring(0, 3) + "...";
                    }
                    else
                    {
                        // Otherwise the path is cut to maxLength - 3 characters, so with the
                        // ellipsis it is exactly maxLength long, e.g. 57 + 3 = 60.
                        return pathName.Substring(0, maxLength - 3) + "...";
                    }
                }
            }
            else if (root.Length + 4 + elements[count].Length > maxLength)
            {
                // use drive and filename only
                root += "...\\";
                // Reached when the root, the four-character ellipsis part and the file name exceed
                // maxLength: all folders are dropped, and names shorter than six characters are
                // kept whole.
                int len = elements[count].Length;
                if (len < 6)
                {
                    return root + elements[count];
                }

                // Longer names are cut to fill maxLength including the trailing ellipsis. A root
                // of C:\...\ (7 characters) with maxLength 60 keeps 50 characters, since 7 + 50 +
                // 3 = 60.
                if (root.Length + 6 >= maxLength)
                {
                    len = 3;
                }
                else
                {
                    len = maxLength - root.Length - 3;
                }

                return root + elements[count].Substring(0, len) + "...";
            }
            else if (elements.GetLength(0) == 2)
            {
                // With exactly one folder and a file name that fit, the folder is replaced by the
                // ellipsis.
                return root + "...\\" + elements[1];
            }
            else
            {
                // Otherwise the longest folder, the first one on ties, becomes the centre of the
                // elided part.
                int len = 0;
                int begin = 0;
                for (int i = 0; i < count; i++)
                {
                    if (elements[i].Length > len)
                    {
                        begin = i;
                        len = elements[i].Length;
                    }
                }

                // Estimated length once that folder becomes the ellipsis; begin and end mark the
                // elided folders, with end exclusive.
                int totalLength = pathName.Length - len + 3;
                int end = begin + 1;
                // Widens the elided range one folder to the left, rechecks, and then widens one
                // folder to the right; each step subtracts that folder's length minus one. It
                // stops when the estimate fits or all folders are elided.
                while (totalLength > maxLength)
                {
                    if (begin > 0)
                    {
                        totalLength -= elements[--begin].Length - 1;
                    }

                    if (totalLength <= maxLength)
                    {
                        break;
                    }

                    if (end < count)
                    {
                        totalLength -= elements[end++].Length - 1;
                    }

                    if (begin == 0 && end == count)
                    {
                        break;
                    }
                }

                // Rebuilds the result from the kept leading folders, the ellipsis, the kept
                // trailing folders and the file name, joined with backslashes.
                for (int i = 0; i < begin; i++)
                {
                    root += elements[i] + '\\';
                }

                root += "...\\";

                for (int i = end; i < count; i++)
                {
                    root += elements[i] + '\\';
                }
                return root + elements[count];
            }

            // Reached only for a single short element without separators.
            return pathName;
        }

        /// <summary>
        /// Updates license data.
        /// </summary>
        /// <param name="licenseKey">To use a new license key, leave out to check the existing.</param>
        /// <returns>True if the license key has been accepted, otherwise false.</returns>
        private bool UpdateLicense(string licenseKey = null)
        {
            // A non-empty key is passed to main.vc.SetLicense and its result is kept. The license
            // info is read back in every case, so the display reflects the active license even
            // after a rejected key.
            FormMain main = (FormMain)this.Owner;
            bool result = true;

            if (!string.IsNullOrEmpty(licenseKey))
            {
                result = main.vc.SetLicense(licenseKey);
            }

            string[] info = main.vc.GetLicenseInfo().Split(new[] { ',' });
            // Used only when there are exactly four comma-separated fields: serial number, base
            // number, expiration date and keypad count. An empty base number leaves out its part,
            // and the last field sets keypadLicenseCount.
            if (info.Length == 4)
            {
                this.keypadLicenseCount = int.Parse(info[3]);
                string baseNo = info[1].Length > 0 ? ", Base-No.: " + info[1] : string.Empty;
                this.textBoxLicense.Text = "Serial-No.: " + info[0] + baseNo + "\r\nExpiration Date: " + info[2] + "\r\nKeypads: " + info[3];
            }

            // A rejected key shows a warning and returns false, and buttonLicense_Click then
            // leaves the key text in the box.
            if (!result)
            {
                MessageBox.Show(Properties.Resources.InvalidLicenseKey, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines the session to open on startup.
        /// </summary>
        /// <returns>Name of the previously selected or command line given file. Null if none exists.</returns>
        private string GetInitialFile()
        {
            // The first command-line argument wins if it names an existing file. Otherwise the
            // saved session path is used, but only when last user settings are enabled and the
            // file still exists.
            string fileName;
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length >= 2)
            {
                fileName = args[1];
                if (File.Exists(fileName))
                {
                    return fileName;
                }
            }

            if (Properties.Settings.Default.LastUserSettingsEnabled)
            {
                fileName = Properties.Settings.Default.SessionFileName;
                if (File.Exists(fileName))
                {
                    return fileName;
                }
            }

            return null;
        }

        /// <summary>
        /// Sign session.
        /// </summary>
        /// <param name="who">Role of the person.</param>
        /// <param name="signature">The signature.</param>
        private void Sign(string who, byte[] signature)
        {
            // Without a stored signature the role is signed at once. With one, FormSignature shows
            // it, and only OK leads to SignIn.
            DialogResult accepted = DialogResult.OK;
            if (signature != null)
            {
                using (FormSignature form = new FormSignature(signature, this))
                {
                    accepted = form.ShowDialog();
                }
            }

            // sign when confirmed
            if (accepted == DialogResult.OK)
            {
                this.dataSet.SignIn(who);
            }
        }

        /// <summary>
        /// Updates the transcript button images due to saved signatures or settings.
        /// </summary>
        private void UpdateSignButtons()
        {
            log.Debug("Updating sign buttons.");

            // Uses the first Meta row, so that table must hold one. Each button is enabled only
            // when its person's name is not blank, and it shows the signed image once a signature
            // is stored.
            DataSet4Elections.MetaRow meta = (DataSet4Elections.MetaRow)this.dataSet.Meta.Rows[0];
            this.buttonSignChairman.Enabled = !string.IsNullOrWhiteSpace(meta.Chairman);
            this.buttonSignChairman.Image = meta.IsSignatureChairmanNull() ? Properties.Resources.Pen : Properties.Resources.Signed;
            this.buttonSignMember.Enabled = !string.IsNullOrWhiteSpace(meta.Member);
            this.buttonSignMember.Image = meta.IsSignatureMemberNull() ? Properties.Resources.Pen : Properties.Resources.Signed;
            this.buttonSignBoard.Enabled = !string.IsNullOrWhiteSpace(meta.Board);
            this.buttonSignBoard.Image = meta.IsSignatureBoardNull() ? Properties.Resources.Pen : Properties.Resources.Signed;
        }

        /// <summary>
        /// Updates the dependencies of the timer controls.
        /// </summary>
        private void UpdateTimerControls()
        {
            // Preset and auto-stop can be edited only while the timer is enabled.
            this.textBoxTimerPreset.Enabled = this.checkBoxTimerStop.Enabled = this.checkBoxTimerEnabled.Checked;
        }

        /// <summary>
        /// Show data.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // Fills the range boxes from the stored start and count; start 1 with count 40 shows 1
            // and 40.
            this.textBoxKeypadLow.Text = this.keypadStart.ToString();
            this.textBoxKeypadHigh.Text = Convert.ToString(this.keypadStart + this.keypadRegisteredCount - 1);

            FormMain main = (FormMain)this.Owner;
            // Creating or opening a session and changing revisability are locked while the owner
            // is polling.
            this.buttonNewSession.Enabled = this.buttonOpenSession.Enabled = !main.Polling;
            this.checkBoxRevisable.Enabled = !main.Polling;
            this.textBoxLED.BackColor = main.BaseColor;
            // A status text set by the owner is kept; only an empty box gets the default.
            if (this.textBoxStatus.TextLength == 0)
            {
                this.textBoxStatus.Text = "Keyboard-Mode";
            }

            this.comboBoxLanguage.SelectedValue = Properties.Settings.Default.Culture;
            // Sign buttons appear only when the file at DataSet4Elections.signerPath exists and
            // the matching name box is enabled.
            bool enabled = File.Exists(DataSet4Elections.signerPath);
            this.buttonSignChairman.Visible = this.textBoxChairman.Enabled && enabled;
            this.buttonSignMember.Visible = this.textBoxOwner.Enabled && enabled;
            this.buttonSignBoard.Visible = this.textBoxBoard.Enabled && enabled;
            this.UpdateSignButtons();
        }

        /// <summary>
        /// Save changes before closing.
        /// </summary>
        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
            // On OK, a keypad range that fails validation keeps the form open. Otherwise the
            // majority collection is updated from AbstainIncluded, the Meta and Voting edits are
            // accepted, SaveCommitted runs and the chosen culture code is stored in settings.
            if (this.DialogResult == DialogResult.OK)
            {
                if (!this.AcceptUserInput())
                {
                    e.Cancel = true;
                    return;
                }

                this.dataSet.UpdateMajorityCollection(this.dataSet.VotingSettings.AbstainIncluded);
                this.dataSet.Meta.AcceptChanges();
                this.dataSet.Voting.AcceptChanges();
                this.dataSet.SaveCommitted();
                Properties.Settings.Default.Culture = this.comboBoxLanguage.SelectedValue as string;
            }
            else if (this.DialogResult == DialogResult.Cancel)
            {
                // Cancel ends pending edits in both binding sources before the whole data set
                // rejects its changes.
                this.bindingSourceMeta.CancelEdit();
                this.bindingSourceVoting.CancelEdit();
                this.dataSet.RejectChanges();
            }

            // When the owner is closing, an active poll asks for confirmation, and unsaved changes
            // may then be saved. Refusing or cancelling keeps the form open, and user settings are
            // saved only after both steps pass.
            if (e.CloseReason == CloseReason.FormOwnerClosing)
            {
                if (((FormMain)this.Owner).Polling)
                {
                    DialogResult result = MessageBox.Show(Properties.Resources.PromptExit, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                if (!this.SaveChanges())
                {
                    e.Cancel = true;
                    return;
                }

                this.SaveSettings();
            }
        }

        private void buttonNewSession_Click(object sender, EventArgs e)
        {
            this.NewSession();
        }

        private void buttonOpenSession_Click(object sender, EventArgs e)
        {
            this.OpenSession(null);
        }

        /// <summary>
        /// Saves to the current path without a dialog; this button is enabled only when a path
        /// exists.
        /// </summary>
        private void buttonSaveSession_Click(object sender, EventArgs e)
        {
            this.SaveSession(this.dataSet.FilePath, false);
        }

        private void buttonSaveAsSession_Click(object sender, EventArgs e)
        {
            // Save As always shows the dialog, preset with the current path.
            this.SaveSession(this.dataSet.FilePath, true);
        }

        private void buttonLogoFile_Click(object sender, EventArgs e)
        {
            // The dialog starts at the current logo, and the new path is kept only if the owner
            // loads the image.
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Title = Properties.Resources.SelectLogo;
            openFileDialog.Filter = this.filterImageFiles;
            openFileDialog.CheckFileExists = true;
            if (!string.IsNullOrEmpty(this.logoFileName))
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(this.logoFileName);
                openFileDialog.FileName = Path.GetFileName(this.logoFileName);
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                FormMain form = (FormMain)this.Owner;
                if (form.LoadLogo(openFileDialog.FileName))
                {
                    this.logoFileName = openFileDialog.FileName;
                    Properties.Settings.Default.LogoFileName = this.logoFileName;
                    this.textBoxLogoFile.Text = this.ShortenPathName(openFileDialog.FileName, maxPathLength);
                }
            }
        }

        private void buttonLogoDelete_Click(object sender, EventArgs e)
        {
            FormMain form = (FormMain)this.Owner;
            // Passes an empty name to LoadLogo and clears the stored path, the display and the
            // setting.
            form.LoadLogo(string.Empty);
            this.logoFileName = this.textBoxLogoFile.Text = string.Empty;
            Properties.Settings.Default.LogoFileName = this.logoFileName;
        }

        private void buttonResultFile_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonRegister_Click(object sender, System.EventArgs e)
        {
            // Connects only after the range validates; AcceptUserInput also stores the range, so
            // SaveSettings persists it later.
            if (!this.AcceptUserInput())
            {
                return;
            }

            FormMain owner = (FormMain)this.Owner;
            owner.Connect(this.keypadStart, this.keypadRegisteredCount);
        }

        /// <summary>
        /// The event handler for the disconnect button.
        /// Disconnects the keypads.
        /// </summary>
        /// <param name="sender">
        /// The disconnect button.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            FormMain owner = (FormMain)this.Owner;
            owner.Disconnect();
        }

        /// <summary>
        /// Shows minutes document.
        /// </summary>
        private void buttonMinutes_Click(object sender, EventArgs e)
        {
            try
            {
                // The minutes get the current abstain options and the file is opened with its
                // default shell handler; any failure in creating or opening shows a warning.
                PdfReport pdf = new PdfReport(this.dataSet);
                string fileName = pdf.CreateMinutes(this.dataSet.VotingSettings.NotVotedAbstains, this.dataSet.VotingSettings.AbstainIncluded);
                System.Diagnostics.Process.Start(fileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void buttonSignChairman_Click(object sender, EventArgs e)
        {
            // Each sign button reads its role's signature from the first Meta row and hands it to
            // Sign with the role name.
            DataSet4Elections.MetaRow meta = (DataSet4Elections.MetaRow)this.dataSet.Meta.Rows[0];
            this.Sign("Chairman", meta.SignatureChairman);
        }

        private void buttonSignMember_Click(object sender, EventArgs e)
        {
            DataSet4Elections.MetaRow meta = (DataSet4Elections.MetaRow)this.dataSet.Meta.Rows[0];
            this.Sign("Member", meta.SignatureMember);
        }

        private void buttonSignBoard_Click(object sender, EventArgs e)
        {
            DataSet4Elections.MetaRow meta = (DataSet4Elections.MetaRow)this.dataSet.Meta.Rows[0];
            this.Sign("Board", meta.SignatureBoard);
        }

        private void buttonLicense_Click(object sender, EventArgs e)
        {
            // The key box is cleared only when the new key was accepted.
            if (this.UpdateLicense(this.textBoxLicenseKey.Text))
            {
                this.textBoxLicenseKey.Text = string.Empty;
            }
        }

        private void checkBoxTimerEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateTimerControls();
        }

        private void textBoxTimerPreset_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int preset = 0;
            // Text that does not parse leaves preset at 0, so it fails the range check like any
            // value outside 5 to 999; cancelling validation keeps focus in the box.
            int.TryParse(this.textBoxTimerPreset.Text, out preset);
            if (preset < timerPresetMin || preset > timerPresetMax)
            {
                e.Cancel = true;
                MessageBox.Show(Properties.Resources.InvalidInput + "\n" + string.Format(Properties.Resources.InvalidKeypadNumbers, timerPresetMin, timerPresetMax), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void textBoxLicenseKey_TextChanged(object sender, EventArgs e)
        {
            // The license button is enabled only while there is some key text.
            this.buttonLicense.Enabled = this.textBoxLicenseKey.Text.Length > 0;
        }

        private void dataSet_MetaSigningChanged(object sender, EventArgs e)
        {
            // Invoke blocks the raising thread until the UI thread has refreshed the buttons.
            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() => this.UpdateSignButtons()));
            }
            else
            {
                this.UpdateSignButtons();
            }
        }
    }
}
