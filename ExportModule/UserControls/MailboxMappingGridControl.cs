/*
 * Shows a grid that pairs each source mailbox (a file path and mailbox name taken from a hashtable
 * of Settings.MailBoxReaderMap values) with a destination Exchange or Office 365 account, and
 * checks each pairing. Rows live in the shared DataTable Settings.GeneralSettings.m_dtMailboxInfo,
 * whose column layout getEmptyDataTable sets from the export settings and to which the grid is
 * bound. The constructors and loadGrid fill that table through AddRowToDataGridView, either
 * directly on the UI thread or from a BackgroundWorker that marshals back to it while a progress
 * dialog runs. After a user edit, and for every row loaded in CSV mode, the end-edit handler
 * stores per-row credentials in Settings.GeneralSettings.m_dictMbName_O365Object, validates
 * through a presenter on the thread pool while blocking, paints the Validate cell and fonts, and
 * raises ExportBtnVisible1. Password cells keep the typed text in the cell Tag and show bullets in
 * the Value.
 */
#region Imports

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using TORTEZA.Writer.SysWriterCommon;
using ExportModule.Properties;

#endregion Imports

namespace ExportModule.UserControls
{
    /// <summary>
    /// Columns are addressed by index throughout: 0 file path, 1 source mailbox name, 2 destination
    /// account, then either 3 Validate (impersonation on) or 3 password and 4 Validate
    /// (impersonation off), followed by the hidden ReaderId_MailboxId and, for LIVE EXCHANGE, User
    /// SMTP Address. Any change to the column order in getEmptyDataTable has to be matched in every
    /// handler below.
    /// </summary>
    public class MailboxMappingGridControl : UserControl
    {
        #region variable decleration

        /// <summary>
        /// Static, so all instances share one logger, and each constructor replaces it with a new
        /// one under the same name.
        /// </summary>
        public static Logger.ExceptionLogger m_objLogFile;
        /// <summary>
        /// Signature of the export-button event; the flag carries the outcome of the last row
        /// validation.
        /// </summary>
        public delegate void ExportBtnVisible(Boolean p_blDisable);
        /// <summary>
        /// Raised directly by SetValidatingImageToGrid and by the end-edit handler, so a subscriber
        /// must be attached before any row is validated.
        /// </summary>
        public  event ExportBtnVisible ExportBtnVisible1;
        /// <summary>
        /// Destination credentials supplied by the caller. In CSV mode AddRowToDataGridView looks
        /// rows up by the upper-cased key FILEPATH,MAILBOXNAME. Its Count, together with
        /// m_strExchUseCSV, decides whether loading goes through the background worker.
        /// </summary>
        private Dictionary<string, UserCredentials> m_dictSorMailboxDestMailbox = new Dictionary<string, UserCredentials>();
        /// <summary>
        /// Exchange credentials taken from settings. The end-edit handler also uses this field as
        /// scratch space for a new per-row credential and sets it back to null afterwards; Init
        /// reloads it from settings.
        /// </summary>
        private ExchangeUserCredentials m_objExchUserCredentials = null;
        /// <summary>
        /// Office 365 counterpart of m_objExchUserCredentials, with the same scratch use and reset
        /// to null in the end-edit handler.
        /// </summary>
        private ExchangeUserCredentials m_objO365UserCredentials = null;
        private DataColumn dt = null;
        /// <summary>
        /// Created by the first validateMailbox call and then reused by the first two overloads,
        /// which only change SamAccountName on it. The overload taking credentials replaces it, so
        /// later calls reuse that row's presenter.
        /// </summary>
        private ExportModule.Presenter.UserValidationControlPresenter f_objUserValidationControlPresenter = null;
        /// <summary>
        /// Signalled by the worker's DoWork once Init returns, and waited on only by the first
        /// constructor. Because it is auto-reset, each Set releases one wait.
        /// </summary>
        private AutoResetEvent m_objResetEvent=new AutoResetEvent(false);
        private System.ComponentModel.BackgroundWorker ValidateBakGrndWorkr;
        /// <summary>
        /// Progress dialog shown during background loading. It is assigned either on the separate
        /// dialog thread in InitProgressView or in loadGrid, and CloseProgressWindow waits until it
        /// is non-null before closing it.
        /// </summary>
        private ProgressView progress = null;

        Dictionary<string, string> m_dictMailboxToExchMailbox = null;
        Dictionary<string, string> m_dictMailboxNames_FilePath=null;
        Dictionary<string, string> m_dictFolderID_MailBoxName = null;
        /// <summary>
        /// Maps keys to Settings.MailBoxReaderMap values, and each value becomes one grid row. A
        /// Hashtable enumerates in hash order rather than insertion order, so rows do not appear in
        /// the order the entries were added.
        /// </summary>
        System.Collections.Hashtable m_MailboxNameHashMap = new Hashtable()  ;

        /// <summary>
        /// Result of the most recent validation. It reaches SetValidatingImageToGrid through this
        /// field rather than a parameter, so it must be set before that call, and it is reset to
        /// false after each use.
        /// </summary>
        bool f_bIsValidMailbox = false; 
        /// <summary>
        /// Exchange server and directory addresses, copied from settings by the second and third
        /// constructors. The end-edit handler stamps them onto every per-row Exchange credential it
        /// builds.
        /// </summary>
        string m_strServerIP = "", m_strActivDirIP = "";
        /// <summary>
        /// Exchange version, copied together with the addresses and stamped onto per-row
        /// credentials the same way.
        /// </summary>
        ExchangeVersion m_strExchangVersion;

        private System.ComponentModel.IContainer components = null;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel1;
        internal GalneVan.Tools.SysDataGridView.SysDataGridView sysDataGridMailbox;

        #endregion

        #region constructor

        /// <summary>
        /// Loads rows in the background while a progress dialog runs on its own thread, and blocks
        /// the calling thread until DoWork signals m_objResetEvent. When called from the worker
        /// thread, Init posts itself with BeginInvoke and returns, so the signal arrives once that
        /// post is queued. The rows are added later, when the creating thread's message loop runs
        /// the posted call.
        /// </summary>
        public MailboxMappingGridControl(Dictionary<string, UserCredentials> p_lstMailboxToExport)
        {
            m_dictSorMailboxDestMailbox = p_lstMailboxToExport;
            m_objLogFile = new Logger.ExceptionLogger("MailboxMappingGridControl");
            InitializeComponent();
            InitBgWrker();
            // Forces the window handle to exist before the control is shown, so InvokeRequired and
            // BeginInvoke in Init work when called from the worker thread.
            CreateHandle();
            // ShowDialog runs its own message loop on this thread, so the dialog belongs to that
            // thread and CloseProgressWindow later closes it through Invoke.
            Thread dsipLoadingThread = new Thread(new ThreadStart(InitProgressView));
            dsipLoadingThread.Start();
            while (ValidateBakGrndWorkr.IsBusy) ;
            ValidateBakGrndWorkr.RunWorkerAsync();
            
            // Holds the constructor until DoWork has returned from Init and set the event.
            m_objResetEvent.WaitOne();
        }

        /// <summary>
        /// Builds the column schema of the shared mailbox table. Example layout for an Exchange
        /// export with m_strSelectedExportType LIVE EXCHANGE and impersonation off: File Path 0,
        /// Selected Mailbox Name 1, Exchange Mailbox Name 2, Account Password 3, Validate 4,
        /// ReaderId_MailboxId 5, User SMTP Address 6. With impersonation on there is no password
        /// column, so Validate moves to 3. Any exception is swallowed and the table is returned
        /// with the columns added so far.
        /// </summary>
        internal DataTable getEmptyDataTable()
        {
            DataTable dt = new DataTable();
            try
            {
                // Both source columns are read-only, so users can edit only the destination
                // account and, where present, the password.
                DataColumn dtcol=   dt.Columns.Add("File Path", typeof(string));
                dtcol.ReadOnly = true;
                dtcol=  dt.Columns.Add("Selected Mailbox Name", typeof(string));
                dtcol.ReadOnly = true;
                // The header of column 2 follows the export-type string, while the password column
                // below follows ExportOptionView.ExpAs; the two settings are read separately.
                switch (Settings.GeneralSettings.m_strSelectedExportType)
                {
                    case "LIVE EXCHANGE":
                        dt.Columns.Add("Exchange Mailbox Name", typeof(string));
                        break;
                    default:
                        dt.Columns.Add("Office 365 Account Name", typeof(string));
                        break;
                }
                // A password column exists only when impersonation is off for the chosen target,
                // because each row then supplies its own account password for its credential.
                if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                {
                    if (Settings.GeneralSettings.m_useImpersonationExch == false)
                        dt.Columns.Add("Account Password", typeof(string));
                }
                else if (ExportOptionView.ExpAs == Settings.ExportAs.Office365)
                {
                    if (Settings.GeneralSettings.m_UseImpersonationO365 == false)
                        dt.Columns.Add("Account Password", typeof(string));
                }
                // Holds the unknown, loading, valid or invalid image for the row.
                dtcol= dt.Columns.Add("Validate", typeof(System.Drawing.Image));
                // Carries Reader_MailboxID for each row. The Hidden extended property marks it,
                // and AddRowToDataGridView also hides the grid column by name.
                dtcol = new DataColumn("ReaderId_MailboxId", typeof(string));
                dtcol.ExtendedProperties.Add("Hidden", true);
                dt.Columns.Add(dtcol);
                // Added only for LIVE EXCHANGE. AddRowToDataGridView hides this column under the
                // same string test, so the two checks must stay aligned or the lookup by name
                // there finds no column.
                if (Settings.GeneralSettings.m_strSelectedExportType == "LIVE EXCHANGE")
                {
                    dtcol = new DataColumn("User SMTP Address", typeof(string));
                    dtcol.ExtendedProperties.Add("Hidden", true);
                    dt.Columns.Add(dtcol);
                }
            }
            catch (Exception)
            {
            }
            return dt;
        }

        /// <summary>
        /// Prepares the shared table and the credentials, then fills the grid. With CSV mode on and
        /// destination entries present, loading runs on the background worker with a progress
        /// dialog and this constructor returns without waiting. Otherwise rows are added directly
        /// with the placeholder destination and the grid is made editable.
        /// </summary>
        public MailboxMappingGridControl(Dictionary<string, UserCredentials> m_dictMailboxToExchMailbox, Dictionary<string, string> m_dictMailboxNames_FilePath, Dictionary<string, string> p_FolderID_MailBoxName)
        {
            m_dictSorMailboxDestMailbox = m_dictMailboxToExchMailbox;
            m_objLogFile = new Logger.ExceptionLogger("MailboxMappingGridControl");
            m_dictFolderID_MailBoxName = p_FolderID_MailBoxName;
            // Rows come from the reader map kept in settings, not from a parameter.
            m_MailboxNameHashMap = Settings.GeneralSettings.m_mailboxName_ReaderID_MapHash;
            // Resetting the shared table before InitializeComponent and AddRowToDataGridView gives
            // it the schema that matches the current settings; the grid later binds to this same
            // object.
            Settings.GeneralSettings.m_dtMailboxInfo = getEmptyDataTable();
            this.m_dictMailboxNames_FilePath = m_dictMailboxNames_FilePath;
            InitializeComponent();

            // Server addresses and version are captured only for Exchange; the Office 365 path
            // keeps just the credentials object.
            if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
            {
                m_objExchUserCredentials = Settings.GeneralSettings.m_objExchangeUserCredentials;
                m_strActivDirIP = Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeActDirIP;
                m_strServerIP = Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeServerIP;
                m_strExchangVersion = Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeVersion;
            }
            else
            m_objO365UserCredentials = Settings.GeneralSettings.m_objO365UserCredentials;

            // Background loading is used only in CSV mode, and only when the caller supplied at
            // least one destination entry.
            if (m_dictSorMailboxDestMailbox.Count != 0 && Settings.GeneralSettings.m_strExchUseCSV == true)
            {
                InitBgWrker();
                Thread dsipLoadingThread = new Thread(new ThreadStart(InitProgressView));
                dsipLoadingThread.Start();
                // The handle must exist before the worker runs Init, which marshals back to this
                // control with BeginInvoke.
                CreateHandle();
                ValidateBakGrndWorkr.RunWorkerAsync();
            }

            else
            {
                // Called on the creating thread, so InvokeRequired is false and the rows are added
                // synchronously.
                AddRowToDataGridView();
                // The designer makes the grid read-only, so editing is switched on only after the
                // rows exist.
                sysDataGridMailbox.ReadOnly = false;
            }
        }

        /// <summary>
        /// Same setup as the previous constructor, except that the reader map is passed in and no
        /// file-path dictionary is kept.
        /// </summary>
        public MailboxMappingGridControl(Hashtable p_mailboxName_ReaderID_MapHash, Dictionary<string, UserCredentials> m_dictMailboxToExchMailbox)
        {
            m_dictSorMailboxDestMailbox = m_dictMailboxToExchMailbox;
            m_objLogFile = new Logger.ExceptionLogger("MailboxMappingGridControl");
            m_MailboxNameHashMap = p_mailboxName_ReaderID_MapHash;
            Settings.GeneralSettings.m_dtMailboxInfo = getEmptyDataTable();
            InitializeComponent();

            if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
            {
                m_objExchUserCredentials = Settings.GeneralSettings.m_objExchangeUserCredentials;
                m_strActivDirIP = Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeActDirIP;
                m_strServerIP = Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeServerIP;
                m_strExchangVersion = Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeVersion;
            }
            else
                m_objO365UserCredentials = Settings.GeneralSettings.m_objO365UserCredentials;

            // In CSV mode with entries nothing is loaded here; loadGrid starts that load and shows
            // the progress dialog modally.
            if (m_dictSorMailboxDestMailbox.Count != 0 && Settings.GeneralSettings.m_strExchUseCSV == true)
            {
            }

            else
            {
                AddRowToDataGridView();

                if (sysDataGridMailbox.Columns.Count > 0)
                {
                    // Turning sorting off keeps the displayed row order equal to the DataTable
                    // order, which AddRowToDataGridView relies on when it addresses rows with a
                    // running counter.
                    foreach (DataGridViewColumn dataGridViewColumn1 in sysDataGridMailbox.Columns)
                    {
                        dataGridViewColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                } 
                sysDataGridMailbox.ReadOnly = false;
                sysDataGridMailbox.Refresh();
            }
        }

        /// <summary>
        /// Load gird if not loded with constructor
        /// </summary>
        public void loadGrid()
        {
            // Runs the background load in CSV mode when destination entries exist, showing the
            // progress dialog modally on the calling thread; ShowDialog returns once
            // RunWorkerCompleted closes the dialog through CloseProgressWindow. In every other
            // case the method does nothing.
            if (m_dictSorMailboxDestMailbox.Count != 0 && Settings.GeneralSettings.m_strExchUseCSV == true)
            {
                // InitBgWrker creates the worker only once, so calling this after a constructor
                // that already created it does not attach the handlers a second time.
                InitBgWrker();
                // progress is assigned before the worker starts, so CloseProgressWindow finds it
                // at once here.
                progress = new ProgressView();
                progress.eStopValidationBtnClicked += new ProgressView.StopValidationBtnClicked(StopValidationBtnClick);
                progress.BringToFront();
                // Started before ShowDialog, because ShowDialog blocks this thread until the
                // dialog closes.
                ValidateBakGrndWorkr.RunWorkerAsync();
                progress.ShowDialog();
            }
        }

        #region Methods

        /// <summary>
        /// creates the final datatable from the datagrid
        /// </summary>
        private void createDataTableFromDataGrid()
        {
            foreach (DataColumn item in sysDataGridMailbox.Columns)
            {
                Settings.GeneralSettings.m_dtMailboxInfo.Columns.Add(item);
            }

            foreach (DataRow item in sysDataGridMailbox.Rows)
            {
                Settings.GeneralSettings.m_dtMailboxInfo.Rows.Add(item);
            }
        }
        /// <summary>
        /// Used to create the thread to call the Progress view
        /// </summary>
        private void InitProgressView()
        {
            // Runs on the thread started by a constructor. The Stop link is wired before
            // ShowDialog, which then blocks this thread until CloseProgressWindow closes the
            // dialog.
            progress = new ProgressView();
            progress.eStopValidationBtnClicked += new ProgressView.StopValidationBtnClicked(StopValidationBtnClick);
            progress.BringToFront();
            progress.ShowDialog();
        }
        /// <summary>
        /// on clicking stop button this method is invoked
        /// </summary>
        /// <param name="str"></param>
        private void StopValidationBtnClick(string str)
        {
            // AddRowToDataGridView reads this flag before each row and stops adding rows once it
            // is set; the flag is only ever set here.
            Settings.Constant.m_boolStopValidation = true;
            // Disabling the link makes the stop request a single action for this dialog.
            progress.sysLnkStop.Enabled = false;
        }

        /// <summary>
        /// Inits the Background worker only if its null
        /// </summary>
        private void InitBgWrker()
        {
            // Creates the worker and attaches its handlers only while the field is null, so
            // repeated calls from the constructors and loadGrid share one worker with one set of
            // handlers.
            if (ValidateBakGrndWorkr == null)
            {
                ValidateBakGrndWorkr = new System.ComponentModel.BackgroundWorker();
                ValidateBakGrndWorkr.WorkerReportsProgress = true;
                ValidateBakGrndWorkr.DoWork += new System.ComponentModel.DoWorkEventHandler(ValidateBakGrndWorkr_DoWork);
                ValidateBakGrndWorkr.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(ValidateBakGrndWorkr_RunWorkerCompleted);
                ValidateBakGrndWorkr.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(ValidateBakGrndWorkr_ProgressChanged);
            }
        }

        private void ValidateBakGrndWorkr_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on a thread-pool thread. When called from here, Init posts itself to the grid's
        /// thread and returns at once, so the event is set, and the worker completes, before the
        /// posted row loading has run.
        /// </summary>
        private void ValidateBakGrndWorkr_DoWork(Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Init();
            m_objResetEvent.Set();
        }

        /// <summary>
        /// Raised when DoWork ends; its only job is to close the progress dialog.
        /// </summary>
        private void ValidateBakGrndWorkr_RunWorkerCompleted(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            CloseProgressWindow();
        }

        /// <summary>
        /// Closes and disposes the progress dialog through Invoke on the thread that owns it, then
        /// clears the field inside the same delegate.
        /// </summary>
        private void CloseProgressWindow()
        {
            MethodInvoker mi = new MethodInvoker(delegate()
            {
                if (progress != null)
                {
                    progress.Close();
                    progress.Dispose();
                    progress = null;
                }
            });
            // The dialog thread may not have assigned progress yet when the worker completes, so
            // this waits in 10 ms steps until it has.
            while (progress == null)
                Thread.Sleep(10);
            progress.Invoke(mi);
        }

        /// <summary>
        /// Fills the grid on the UI thread. When called from another thread it posts itself with
        /// BeginInvoke and returns, so that caller does not wait for the rows. Exceptions are
        /// swallowed, leaving whatever rows were already added.
        /// </summary>
        private void Init()
        {
            try
            {
                if (sysDataGridMailbox.InvokeRequired)
                {
                    sysDataGridMailbox.BeginInvoke(new m_AddRowToDataGridView(Init));
                    return;
                }
                // Reloaded because the end-edit handler leaves both credential fields null after
                // each edit.
                m_objExchUserCredentials = Settings.GeneralSettings.m_objExchangeUserCredentials;
                m_objO365UserCredentials = Settings.GeneralSettings.m_objO365UserCredentials;
                AddRowToDataGridView();
                foreach (DataGridViewColumn dataGridViewColumn1 in sysDataGridMailbox.Columns)
                {
                    dataGridViewColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                sysDataGridMailbox.ReadOnly = false;
                sysDataGridMailbox.Refresh();
                // Reloads the current cell's editor from the newly bound value.
                sysDataGridMailbox.RefreshEdit();
            }
            catch (Exception)
            {
            }
        }

        private void AddRowToDataGridView(string f_FileName)
        {
            string l_strMailboxName = null;
            UserCredentials f_objExchCredentials = null;
            string l_strAccFilePath = null;
            DataRow dr = Settings.GeneralSettings.m_dtMailboxInfo.NewRow();
            Type objType = null;
            DataGridViewCellStyle objDataGridViewCellStyle = new DataGridViewCellStyle();
            string l_strExportAs = Settings.GeneralSettings.m_strSelectedExportType.ToLower();
            try
            {
                if (sysDataGridMailbox.InvokeRequired == false)
                {
                    m_dictSorMailboxDestMailbox.TryGetValue(f_FileName, out f_objExchCredentials);
                    l_strMailboxName = f_objExchCredentials.UserName;

                    f_bIsValidMailbox = false;
                    f_bIsValidMailbox = validateMailbox(l_strMailboxName, l_strExportAs);

                    Font newFont = new Font("Segoe UI", 8.25f);
                    objDataGridViewCellStyle.Font = new Font(newFont, FontStyle.Strikeout);
                    m_dictMailboxNames_FilePath.TryGetValue(f_FileName, out l_strAccFilePath);
                    if (!string.IsNullOrEmpty(l_strAccFilePath))
                    {
                        dr[0] = l_strAccFilePath;
                    }
                    dr[1] = f_FileName;
                    dr[2] = l_strMailboxName;
                    if (f_bIsValidMailbox)
                    {
                        dr[3] = Resources.valid;
                    }
                    else
                    {
                        dr[3] = Resources.Invalid;
                    }
                    Settings.GeneralSettings.m_dtMailboxInfo.Rows.Add(dr);
                    sysDataGridMailbox.DataSource = Settings.GeneralSettings.m_dtMailboxInfo;
                }
                else
                {
                    sysDataGridMailbox.Invoke(new m_AddRowToDataGridView(AddRowToDataGridView), l_strMailboxName);
                }

                sysDataGridMailbox_CellEndEdit(sysDataGridMailbox, new DataGridViewCellEventArgs(2, 0));
            }
            catch (Exception ex)
            {
                m_objLogFile.LogDebug("MailboxMappingGridControl", " AddRowToDataGridView", ex);
            }

        }

        /// <summary>
        /// Rebuilds the rows of the shared table from m_MailboxNameHashMap, one row per entry, and
        /// binds the grid to it. In CSV mode the destination and, where the column exists, the
        /// password come from m_dictSorMailboxDestMailbox, and each row is validated at once
        /// through the end-edit handler. Otherwise the destination holds a placeholder for the user
        /// to replace. When called off the UI thread, the method runs itself there synchronously
        /// through Invoke.
        /// </summary>
        private void AddRowToDataGridView()
        {
            string l_strMailboxName = null;
            string l_strAccPassWord = null;
            UserCredentials f_objExchCredentials = null;
            // Index of the row just added, used to address it in the grid during CSV validation;
            // it assumes grid rows appear in table order.
            int counter = 0;
          
            Type objType = null;
            DataRow dr = null;
            DataGridViewCellStyle objDataGridViewCellStyle = new DataGridViewCellStyle();

            try
            {
                // Clear removes rows only, so the schema from getEmptyDataTable stays in place.
                Settings.GeneralSettings.m_dtMailboxInfo.Clear();
                if (sysDataGridMailbox.InvokeRequired == false)
                {
                    Font newFont = new Font("Segoe UI", 8.25f);
                    objDataGridViewCellStyle.Font = new Font(newFont, FontStyle.Strikeout);
                    foreach (System.Collections.DictionaryEntry item in m_MailboxNameHashMap)
                    {
                        // Checked before each entry so that the Stop link on the progress dialog
                        // ends loading; rows already added stay in the table.
                        if (Settings.Constant.m_boolStopValidation)
                        {
                            break;
                        }

                        Settings.MailBoxReaderMap dataType = (Settings.MailBoxReaderMap)item.Value;
                        dr = Settings.GeneralSettings.m_dtMailboxInfo.NewRow();
                        dr[0] = dataType.FilePath;
                        dr[1] = dataType.MailboxName;
                        // In non-CSV mode the placeholder starts with <Enter, which the end-edit
                        // handlers test for so that rows without a real destination get no
                        // credential.
                        if (Settings.GeneralSettings.m_strExchUseCSV)
                        {
                            // The key is the file path and mailbox name, upper-cased and joined by
                            // a comma: D:\pst\a.pst and Sales give D:\PST\A.PST,SALES. With no
                            // match, the destination cell stays DBNull and the row is still added.
                            m_dictSorMailboxDestMailbox.TryGetValue(dataType.FilePath.ToUpper()+","+ dataType.MailboxName.ToUpper(), out f_objExchCredentials);
                            if (f_objExchCredentials != null)
                            {
                                l_strMailboxName = f_objExchCredentials.UserName;
                                dr[2] = l_strMailboxName;
                                if (dr.Table.Columns.Contains("Account Password"))
                                    dr["Account Password"] = f_objExchCredentials.UserPass;
                            }
                        }
                        else dr[2] = "<Enter mailbox name here>";

                        // Unknown goes in the Validate column, which is index 3 with impersonation
                        // and index 4 without, matching getEmptyDataTable.
                        if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                        {
                            if (Settings.GeneralSettings.m_useImpersonationExch)
                                dr[3] = Resources.Unknown;
                            else
                                dr[4] = Resources.Unknown;
                        }
                        else if (ExportOptionView.ExpAs == Settings.ExportAs.Office365)
                        {
                            if (Settings.GeneralSettings.m_UseImpersonationO365)
                                dr[3] = Resources.Unknown;
                            else
                                dr[4] = Resources.Unknown;
                        }
                        sysDataGridMailbox.Refresh();
                        dr["ReaderId_MailboxId"] = dataType.Reader_MailboxID;
                        Settings.GeneralSettings.m_dtMailboxInfo.Rows.Add(dr);
                        // Rebinding on every row means the grid has its columns from the first row
                        // on, so the hidden columns can be hidden by name straight away.
                        sysDataGridMailbox.DataSource = Settings.GeneralSettings.m_dtMailboxInfo;
                        sysDataGridMailbox.Columns["ReaderId_MailboxId"].Visible = false;
                        if (Settings.GeneralSettings.m_strSelectedExportType=="LIVE EXCHANGE")
                        sysDataGridMailbox.Columns["User SMTP Address"].Visible = false;
                        // Office 365 CSV rows are validated as an edit of column 3. With
                        // impersonation that is the Validate column, and SetValidatingImageToGrid
                        // writes the image to column 3 directly. Without impersonation it is the
                        // password column, whose value the handler moves into the Tag and masks.
                        if (ExportOptionView.ExpAs == Settings.ExportAs.Office365 && Settings.GeneralSettings.m_strExchUseCSV == true)
                        {
                            sysDataGridMailbox_CellEndEdit(sysDataGridMailbox, new DataGridViewCellEventArgs(3, counter));
                            counter++;
                        }
                        else if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE && Settings.GeneralSettings.m_strExchUseCSV == true)
                        {
                            // Exchange CSV rows are validated as an edit of column 2, the
                            // destination name, after that cell is made the current cell.
                            sysDataGridMailbox.CurrentCell = sysDataGridMailbox[2, counter];
                            sysDataGridMailbox_CellEndEdit(sysDataGridMailbox, new DataGridViewCellEventArgs(sysDataGridMailbox.Columns[2].Index, counter));
                          object   tag = sysDataGridMailbox[3, 0].Tag;
                            counter++;
                        }

                    }

                }
                else
                {
                    // Invoke waits until the UI thread has run the call, so a caller off the UI
                    // thread finds the rows added when it returns.
                    sysDataGridMailbox.Invoke(new m_AddRowToDataGridView(AddRowToDataGridView));
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogDebug("MailboxMappingGridControl", " AddRowToDataGridView", ex);
            }
        }

      
        /// <summary>
        /// Parameterless delegate used to marshal Init and AddRowToDataGridView onto the grid's
        /// thread.
        /// </summary>
        delegate void m_AddRowToDataGridView();

        private void sysDataGridMailbox_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// Used to validate the Mail whether exists or not
        /// </summary>
        /// <param name="f_Mailbox"></param>
        /// <param name="p_strExportAs"></param>
        /// <returns></returns>
        private bool validateMailbox(string f_Mailbox, string p_strExportAs)
        {

            // Checks one destination mailbox by name with the shared credentials. The presenter is
            // built from the current credentials on the first call and later reused with only
            // SamAccountName changed. ValidateUser is queued on the thread pool, and this thread
            // blocks on m_objDone before reading m_blResult from the same parameter object. Called
            // from the end-edit handler, it therefore holds the UI thread for the whole check, and
            // exceptions are swallowed without logging.
            ValidateUserParam objUserValidate = new ValidateUserParam();
            try
            {
                if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                {
                    if (f_objUserValidationControlPresenter == null)
                    {
                        // SamAccountName is set before the presenter is constructed, so the
                        // presenter starts out with the name to check.
                        m_objExchUserCredentials.SamAccountName = f_Mailbox;
                        f_objUserValidationControlPresenter = new ExportModule.Presenter.UserValidationControlPresenter(m_objExchUserCredentials, ExportOptionView.ExpAs);
                    }
                    else
                    {
                        f_objUserValidationControlPresenter.m_objExchangeUserCredentials.SamAccountName = f_Mailbox;
                    }

                }
                else
                {
                    if (f_objUserValidationControlPresenter == null)
                    {
                        m_objO365UserCredentials.SamAccountName = f_Mailbox;
                        f_objUserValidationControlPresenter = new ExportModule.Presenter.UserValidationControlPresenter(m_objO365UserCredentials, ExportOptionView.ExpAs);
                    }
                    else
                    {
                        f_objUserValidationControlPresenter.m_objO365UserCredentials.SamAccountName = f_Mailbox;
                    }
                }

                objUserValidate.m_blResult = false;
                objUserValidate.m_objDone = new System.Threading.ManualResetEvent(false);
                // WaitOne has no timeout, so the calling thread waits for as long as the pooled
                // check takes to signal m_objDone.
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(f_objUserValidationControlPresenter.ValidateUser), objUserValidate);
                objUserValidate.m_objDone.WaitOne();
            }
            catch (Exception objExp)
            {

            }
            return Convert.ToBoolean(objUserValidate.m_blResult);
        }

        /// <summary>
        /// Overloaded, use when trying to validate and also use rolw number for working
        /// </summary>
        /// <param name="f_Mailbox"></param>
        /// <param name="p_strExportAs"></param>
        /// <param name="p_intRowIndex"></param>
        /// <returns></returns>
        private bool validateMailbox(string f_Mailbox, string p_strExportAs,int p_intRowIndex)
        {

            // Works like the overload above, except that the row index travels to the presenter in
            // m_RowIndex and exceptions are logged; the end-edit handler uses it for Exchange with
            // impersonation.
            ValidateUserParam objUserValidate = new ValidateUserParam();
            try
            {
                if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                {
                    if (f_objUserValidationControlPresenter == null)
                    {
                        m_objExchUserCredentials.SamAccountName = f_Mailbox;
                        f_objUserValidationControlPresenter = new ExportModule.Presenter.UserValidationControlPresenter(m_objExchUserCredentials, ExportOptionView.ExpAs);
                    }
                    else
                    {
                        f_objUserValidationControlPresenter.m_objExchangeUserCredentials.SamAccountName = f_Mailbox;
                    }

                }
                else
                {
                    if (f_objUserValidationControlPresenter == null)
                    {
                        m_objO365UserCredentials.SamAccountName = f_Mailbox;
                        f_objUserValidationControlPresenter = new ExportModule.Presenter.UserValidationControlPresenter(m_objO365UserCredentials, ExportOptionView.ExpAs);
                    }
                    else
                    {
                        f_objUserValidationControlPresenter.m_objO365UserCredentials.SamAccountName = f_Mailbox;
                    }
                }

                objUserValidate.m_blResult = false;
                objUserValidate.m_objDone = new System.Threading.ManualResetEvent(false);
                objUserValidate.m_RowIndex = p_intRowIndex;
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(f_objUserValidationControlPresenter.ValidateUser), objUserValidate);
                objUserValidate.m_objDone.WaitOne();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogDebug("MailboxMappingGridControl", " validateMailbox", ex);
            }
            return Convert.ToBoolean(objUserValidate.m_blResult);
        }
        private bool validateMailbox(string f_DestinationMailbox, string p_strExportAs, ExchangeUserCredentials p_O365UserCredentials)
        {
            // Checks a destination using that row's own credentials. A new presenter is built on
            // every call and stored in the shared field, so a later call to the first two
            // overloads reuses this presenter instead of creating one.
            ValidateUserParam objUserValidate = new ValidateUserParam();
            try
            {
                f_objUserValidationControlPresenter = new ExportModule.Presenter.UserValidationControlPresenter(p_O365UserCredentials, ExportOptionView.ExpAs);
                // SamAccountName is set on whichever credential member matches
                // ExportOptionView.ExpAs.
                if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                    f_objUserValidationControlPresenter.m_objExchangeUserCredentials.SamAccountName = f_DestinationMailbox;
                else
                    f_objUserValidationControlPresenter.m_objO365UserCredentials.SamAccountName = f_DestinationMailbox;

                objUserValidate.m_blResult = false;
                objUserValidate.m_objDone = new System.Threading.ManualResetEvent(false);
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(f_objUserValidationControlPresenter.ValidateUser), objUserValidate);
                objUserValidate.m_objDone.WaitOne();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogDebug("MailboxMappingGridControl", " validateMailbox", ex);
            }
            return Convert.ToBoolean(objUserValidate.m_blResult);

        }

     
        #endregion
        #region Events

        /// <summary>
        /// Forwards to _CellBeginEdit, posting it with BeginInvoke when the event is raised off the
        /// grid's thread.
        /// </summary>
        private void sysDataGridMailbox_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (sysDataGridMailbox.InvokeRequired)
                {
                    sysDataGridMailbox.BeginInvoke(new DataGridCellBeginEdit(_CellBeginEdit), e);
                }
                else
                    _CellBeginEdit(e);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogDebug("MailboxMappingGridControl", " sysDataGridMailbox_CellBeginEdit", ex);
            }
        }

        /// <summary>
        /// When a cell has a Tag, its Value is replaced by the Tag before editing starts. For the
        /// password column this swaps the masked bullets back to the typed text, so the user edits
        /// the real value. The grid is disabled while the value is swapped and then enabled again,
        /// and exceptions are ignored.
        /// </summary>
        private void _CellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            try
            {
                sysDataGridMailbox.Enabled = false;
                if (sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Tag != null)
                    sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Value = sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Tag;
                if (sysDataGridMailbox.Enabled==false)
                sysDataGridMailbox.Enabled = true;
            }
            catch (Exception)
            {
            }
        }

     

        /// <summary>
        /// Masks typing in the password column and removes masking in every other column of the
        /// grid.
        /// </summary>
        private void sysDataGridMailbox_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                int intColumnIndex = sysDataGridMailbox.CurrentCell.ColumnIndex;
                // Column 3 is the password column only when impersonation is off; with
                // impersonation on it is the Validate column, and nothing is changed.
                if (intColumnIndex == 3)
                {
                    if ((ExportOptionView.ExpAs == Settings.ExportAs.Office365 && Settings.GeneralSettings.m_UseImpersonationO365 == false))
                    {
                        try
                        {
                            TextBox objTxtEncrypt = e.Control as TextBox;
                            objTxtEncrypt.UseSystemPasswordChar = true;
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.LogDebug("MailboxMappingGridControl", " sysDataGridMailbox_EditingControlShowing", ex);
                        }
                    }
                    else if ((ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE && Settings.GeneralSettings.m_useImpersonationExch == false))
                    {
                        try
                        {
                            TextBox objTxtEncrypt = e.Control as TextBox;
                            objTxtEncrypt.UseSystemPasswordChar = true;
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.LogDebug("MailboxMappingGridControl", " sysDataGridMailbox_EditingControlShowing", ex);
                        }
                    }
                }
                else
                {
                    // The grid reuses the same TextBox editing control from cell to cell, so
                    // masking has to be turned off again here or it would carry over into the name
                    // cells.
                    TextBox objTxtEncrypt = e.Control as TextBox;
                    if (objTxtEncrypt != null)
                    {
                        objTxtEncrypt.UseSystemPasswordChar = false;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogDebug("MailboxMappingGridControl", " sysDataGridMailbox_EditingControlShowing", ex);
            }
        }

        private void dummySysDataGridMailbox_CellEndEdit(DataGridViewCellEventArgs e)
        {
          string l_strMailboxName = "";
            string Impersonation_PSswd = "";
            string strExportAs = "";

            if (sysDataGridMailbox.InvokeRequired)
            {
                sysDataGridMailbox.BeginInvoke(new SysDataGridCellEndEdit(dummySysDataGridMailbox_CellEndEditClicked), e);
            }
            else
            {
                this.dummySysDataGridMailbox_CellEndEditClicked(e);
            }

        }

        private void dummySysDataGridMailbox_CellEndEditClicked(DataGridViewCellEventArgs e)
        {
            string l_strMailboxName = "";
            string Impersonation_PSswd = "";
            string strExportAs = "";
            try
            {
                strExportAs = Settings.GeneralSettings.m_strSelectedExportType.ToLower();

                sysDataGridMailbox.Enabled = false;

                if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                {
                    if (Settings.GeneralSettings.m_useImpersonationExch)
                        l_strMailboxName = sysDataGridMailbox[2, e.RowIndex].Value.ToString();
                    else
                    {
                        sysDataGridMailbox[3, e.RowIndex].Tag = sysDataGridMailbox[3, e.RowIndex].Value;
                        Impersonation_PSswd = sysDataGridMailbox[3, e.RowIndex].Tag.ToString();

                    }
                    try
                    {
                        if (string.IsNullOrEmpty(sysDataGridMailbox[3, e.RowIndex].Tag.ToString()))
                        {
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogDebug("MailboxMappingGridControl", " SysDataGridMailbox_CellEndEditClicked", ex);
                    }
                    if (m_objExchUserCredentials == null || !string.IsNullOrEmpty(Impersonation_PSswd))
                    {
                        try
                        {
                            if (string.IsNullOrEmpty(Impersonation_PSswd))
                                Impersonation_PSswd = sysDataGridMailbox[3, e.RowIndex].Tag.ToString();
                            m_objExchUserCredentials = new ExchangeUserCredentials();
                            string l_strMailboxKey = sysDataGridMailbox[1, e.RowIndex].Value.ToString();
                            if (!string.IsNullOrEmpty(sysDataGridMailbox[2, e.RowIndex].Value.ToString()) && !sysDataGridMailbox[2, e.RowIndex].Value.ToString().Contains("<Enter"))
                            {
                                m_objExchUserCredentials.UserAdmin = new TORTEZA.Writer.SysWriterCommon.Credentials(sysDataGridMailbox[2, e.RowIndex].Value.ToString(), Impersonation_PSswd);
                                m_objExchUserCredentials.ExchangeServerIP = m_strServerIP;
                                m_objExchUserCredentials.ExchangeActDirIP = m_strActivDirIP;
                                m_objExchUserCredentials.ExchangeVersion = m_strExchangVersion;
                                if (!Settings.GeneralSettings.m_dictMbName_O365Object.ContainsKey(l_strMailboxKey))
                                    Settings.GeneralSettings.m_dictMbName_O365Object.Add(l_strMailboxKey, m_objExchUserCredentials);
                                else
                                {
                                    Settings.GeneralSettings.m_dictMbName_O365Object.Remove(l_strMailboxKey);
                                    if (m_objExchUserCredentials != null)
                                        Settings.GeneralSettings.m_dictMbName_O365Object.Add(l_strMailboxKey, m_objExchUserCredentials);
                                }
                            }
                            m_objExchUserCredentials = null;
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.LogDebug("MailboxMappingGridControl", " SysDataGridMailbox_CellEndEditClicked", ex);
                        }
                    }
                }
                else if (ExportOptionView.ExpAs == Settings.ExportAs.Office365)
                {
                    if (Settings.GeneralSettings.m_UseImpersonationO365)
                    {
                        if (e.ColumnIndex == 2)
                            l_strMailboxName = sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Value.ToString();
                    }
                    else
                    {
                        if (e.ColumnIndex == 2)
                            l_strMailboxName = sysDataGridMailbox[2, e.RowIndex].Value.ToString();
                        else
                        {
                            sysDataGridMailbox[3, e.RowIndex].Tag = sysDataGridMailbox[3, e.RowIndex].Value;
                            Impersonation_PSswd = sysDataGridMailbox[3, e.RowIndex].Tag.ToString();
                        }
                        if ((m_objO365UserCredentials == null && !string.IsNullOrEmpty(Impersonation_PSswd)) || !string.IsNullOrEmpty(sysDataGridMailbox[3, e.RowIndex].Tag.ToString()))
                        {
                            if (string.IsNullOrEmpty(Impersonation_PSswd))
                                Impersonation_PSswd = sysDataGridMailbox[3, e.RowIndex].Tag.ToString();
                            m_objO365UserCredentials = new ExchangeUserCredentials();
                            string l_strMailboxKey = sysDataGridMailbox[1, e.RowIndex].Value.ToString();
                            if (!string.IsNullOrEmpty(sysDataGridMailbox[2, e.RowIndex].Value.ToString()) && !sysDataGridMailbox[2, e.RowIndex].Value.ToString().Contains("<Enter"))
                            {
                                m_objO365UserCredentials.UserAdmin = new TORTEZA.Writer.SysWriterCommon.Credentials(sysDataGridMailbox[2, e.RowIndex].Value.ToString(), Impersonation_PSswd);
                                if (!Settings.GeneralSettings.m_dictMbName_O365Object.ContainsKey(l_strMailboxKey))
                                    Settings.GeneralSettings.m_dictMbName_O365Object.Add(l_strMailboxKey, m_objO365UserCredentials);
                                else
                                {
                                    Settings.GeneralSettings.m_dictMbName_O365Object.Remove(l_strMailboxKey);
                                    if (m_objO365UserCredentials != null)
                                        Settings.GeneralSettings.m_dictMbName_O365Object.Add(l_strMailboxKey, m_objO365UserCredentials);
                                }
                            }
                            m_objO365UserCredentials = null;
                        }
                    }
                }
                Font newFont = new Font("Segoe UI", 8.25f);
                if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                {
                    if (Settings.GeneralSettings.m_useImpersonationExch)
                    {

                        f_bIsValidMailbox = false;
                        f_bIsValidMailbox = validateMailbox(l_strMailboxName, strExportAs);
                    }
                    else
                    {
                        ExchangeUserCredentials perUserCredentials = null;
                        object groupObj = null;
                        Settings.GeneralSettings.m_dictMbName_O365Object.TryGetValue(sysDataGridMailbox[1, e.RowIndex].Value.ToString(), out groupObj);
                        if (groupObj != null)
                        {
                            perUserCredentials = (ExchangeUserCredentials)groupObj;
                            f_bIsValidMailbox = false;
                            string pass = sysDataGridMailbox[3, e.RowIndex].Tag.ToString();
                            sysDataGridMailbox[3, e.RowIndex].Value = new string('●', sysDataGridMailbox[3, e.RowIndex].Value.ToString().Length);
                            sysDataGridMailbox[4, e.RowIndex].Value = Resources.loading1;
                            if (!string.IsNullOrEmpty(pass))
                                f_bIsValidMailbox = validateMailbox(sysDataGridMailbox[2, e.RowIndex].Value.ToString(), strExportAs, perUserCredentials);

                            if (Settings.GeneralSettings.m_useImpersonationExch == false)
                            {
                                if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                                {
                                    Settings.GeneralSettings.m_objExchangeUserCredentials.UserAdmin = perUserCredentials.UserAdmin;
                                }
                                else
                                    Settings.GeneralSettings.m_objO365UserCredentials.UserAdmin = perUserCredentials.UserAdmin;
                            }
                        }
                    }
                }
                else
                {
                    if (Settings.GeneralSettings.m_UseImpersonationO365)
                    {
                        f_bIsValidMailbox = false;
                        f_bIsValidMailbox = validateMailbox(l_strMailboxName, strExportAs);
                    }
                    else
                    {
                        ExchangeUserCredentials perUserCredentials = null;
                        object groupObj = null;
                        Settings.GeneralSettings.m_dictMbName_O365Object.TryGetValue(sysDataGridMailbox[1, e.RowIndex].Value.ToString(), out groupObj);
                        if (groupObj != null)
                        {
                            perUserCredentials = (ExchangeUserCredentials)groupObj;
                            f_bIsValidMailbox = false;
                            string pass = sysDataGridMailbox[3, e.RowIndex].Tag.ToString();
                            sysDataGridMailbox[3, e.RowIndex].Value = new string('●', sysDataGridMailbox[3, e.RowIndex].Value.ToString().Length);
                            sysDataGridMailbox[4, e.RowIndex].Value = Resources.loading1;
                            if (!string.IsNullOrEmpty(pass))
                                f_bIsValidMailbox = validateMailbox(sysDataGridMailbox[2, e.RowIndex].Value.ToString(), strExportAs, perUserCredentials);

                            if (Settings.GeneralSettings.m_useImpersonationExch == false)
                            {
                                if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                                {
                                    Settings.GeneralSettings.m_objExchangeUserCredentials.UserAdmin = perUserCredentials.UserAdmin;
                                }
                                else
                                    Settings.GeneralSettings.m_objO365UserCredentials.UserAdmin = perUserCredentials.UserAdmin;
                            }
                        }
                    }
                }
                SetValidatingImageToGrid(e, newFont);
                f_bIsValidMailbox = false;
                Application.DoEvents();
                if (sysDataGridMailbox.Enabled==false)
                sysDataGridMailbox.Enabled = true;
            }

            catch (Exception ex)
            {
                m_objLogFile.LogDebug("MailboxMappingGridControl", " SysDataGridMailbox_CellEndEditClicked", ex);
            }
        }


        /// <summary>
        /// Handles the grid's CellEndEdit and is also called directly by AddRowToDataGridView to
        /// validate CSV rows. Off the grid's thread the work is posted with BeginInvoke, so the
        /// caller does not wait for the result.
        /// </summary>
        private void sysDataGridMailbox_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (sysDataGridMailbox.InvokeRequired)
                {
                    sysDataGridMailbox.BeginInvoke(new DataGridCellEndEdit(SysDataGridMailbox_CellEnd_EditCliecked), e);
                }
                else
                   this.SysDataGridMailbox_CellEnd_EditCliecked(e);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogDebug("MailboxMappingGridControl", " SysDataGridMailbox_CellEndEditClicked", ex);
            }
        }   

        /// <summary>
        /// Turns a finished edit into a validation of the whole row. First it reads the destination
        /// name, or moves the password from Value into Tag, and when a real destination is present
        /// it stores a fresh credential for the row in m_dictMbName_O365Object under the column 1
        /// mailbox name. Then it validates by name when impersonation is on, or with that stored
        /// credential when it is off, paints the result and raises ExportBtnVisible1. The grid
        /// stays disabled meanwhile, and the finally block enables it again.
        /// </summary>
        private void SysDataGridMailbox_CellEnd_EditCliecked(DataGridViewCellEventArgs e)
        {
            string l_strMailboxName="";
            string Impersonation_PSswd = "";
            string strExportAs = "";

            try
            {
                try
                {
                    strExportAs = Settings.GeneralSettings.m_strSelectedExportType.ToLower();

                    sysDataGridMailbox.Enabled = false;

                    if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                    {
                        try
                        {
                            if (Settings.GeneralSettings.m_useImpersonationExch) {
                                // With impersonation the destination name is trimmed and written
                                // back, so the cell shows exactly the name that is checked.
                                l_strMailboxName = sysDataGridMailbox[2, e.RowIndex].Value.ToString().Trim();
                                sysDataGridMailbox[2, e.RowIndex].Value = sysDataGridMailbox[2, e.RowIndex].Value.ToString().Trim();
}
                            else
                            {
                                // Without impersonation the password cell's current value becomes
                                // its Tag, where the real text is kept once the Value is masked.
                                sysDataGridMailbox[3, e.RowIndex].Tag = sysDataGridMailbox[3, e.RowIndex].Value;
                                Impersonation_PSswd = sysDataGridMailbox[3, e.RowIndex].Tag.ToString();

                            }
                            // A credential is registered when the field is null, as it is after
                            // every earlier registration, or when a password was read. With
                            // impersonation, while the field still holds the settings object,
                            // nothing is registered and validation goes by name.
                            if (m_objExchUserCredentials == null || !string.IsNullOrEmpty(Impersonation_PSswd))
                            {
                                // When no password was read in this call, it falls back to the
                                // Tag.
                                if (string.IsNullOrEmpty(Impersonation_PSswd))
                                    Impersonation_PSswd = sysDataGridMailbox[3, e.RowIndex].Tag.ToString();
                                m_objExchUserCredentials = new ExchangeUserCredentials();
                                string l_strMailboxKey = sysDataGridMailbox[1, e.RowIndex].Value.ToString();

                                // A row whose destination is empty or still holds the <Enter
                                // placeholder gets no credential.
                                if (!string.IsNullOrEmpty(sysDataGridMailbox[2, e.RowIndex].Value.ToString()) && !sysDataGridMailbox[2, e.RowIndex].Value.ToString().Contains("<Enter"))
                                {
                                    m_objExchUserCredentials.UserAdmin = new TORTEZA.Writer.SysWriterCommon.Credentials(sysDataGridMailbox[2, e.RowIndex].Value.ToString(), Impersonation_PSswd);
                                    m_objExchUserCredentials.ExchangeServerIP = m_strServerIP;
                                    m_objExchUserCredentials.ExchangeActDirIP = m_strActivDirIP;
                                    m_objExchUserCredentials.ExchangeVersion = m_strExchangVersion;
                                    // Removing and re-adding keeps a single entry per source
                                    // mailbox, so the latest edit replaces any earlier one.
                                    if (!Settings.GeneralSettings.m_dictMbName_O365Object.ContainsKey(l_strMailboxKey))
                                        Settings.GeneralSettings.m_dictMbName_O365Object.Add(l_strMailboxKey, m_objExchUserCredentials);
                                    else
                                    {
                                        Settings.GeneralSettings.m_dictMbName_O365Object.Remove(l_strMailboxKey);
                                        if (m_objExchUserCredentials != null)
                                            Settings.GeneralSettings.m_dictMbName_O365Object.Add(l_strMailboxKey, m_objExchUserCredentials);
                                    }
                                }
                                // Clearing the field keeps the next edit from changing the object
                                // just stored in the dictionary, and it makes the null test above
                                // pass on later edits.
                                m_objExchUserCredentials = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.LogDebug("MailboxMappingGridControl", " SysDataGridMailbox_CellEnd_EditCliecked", ex);
                        }
                    }
                    else if (ExportOptionView.ExpAs == Settings.ExportAs.Office365)
                    {
                        try
                        {
                            if (Settings.GeneralSettings.m_UseImpersonationO365)
                            {
                                l_strMailboxName = sysDataGridMailbox[2, e.RowIndex].Value.ToString();
                            }
                            else
                            {
                                // Without impersonation, an edit of column 2 supplies the
                                // destination name; an edit of any other column is treated as a
                                // password edit, and its text is moved into the Tag.
                                if (e.ColumnIndex == 2)
                                    l_strMailboxName = sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Value.ToString();
                                else
                                {
                                    sysDataGridMailbox[3, e.RowIndex].Tag = sysDataGridMailbox[3, e.RowIndex].Value;
                                    Impersonation_PSswd = sysDataGridMailbox[3, e.RowIndex].Tag.ToString();
                                }
                                // Registration happens when a password was read while the field is
                                // null, or whenever the password cell's Tag holds text. So editing
                                // the destination after a password was entered registers the row
                                // again with the new name.
                                if ((m_objO365UserCredentials == null && !string.IsNullOrEmpty(Impersonation_PSswd)) || sysDataGridMailbox[3, e.RowIndex].Tag!=null && !string.IsNullOrEmpty(sysDataGridMailbox[3, e.RowIndex].Tag.ToString()))
                                {
                                    if (string.IsNullOrEmpty(Impersonation_PSswd))
                                        Impersonation_PSswd = sysDataGridMailbox[3, e.RowIndex].Tag.ToString();
                                    m_objO365UserCredentials = new ExchangeUserCredentials();
                                    string l_strMailboxKey = sysDataGridMailbox[1, e.RowIndex].Value.ToString();
                                    if (!string.IsNullOrEmpty(sysDataGridMailbox[2, e.RowIndex].Value.ToString()) && !sysDataGridMailbox[2, e.RowIndex].Value.ToString().Contains("<Enter"))
                                    {
                                        m_objO365UserCredentials.UserAdmin = new TORTEZA.Writer.SysWriterCommon.Credentials(sysDataGridMailbox[2, e.RowIndex].Value.ToString(), Impersonation_PSswd);
                                        if (!Settings.GeneralSettings.m_dictMbName_O365Object.ContainsKey(l_strMailboxKey))
                                            Settings.GeneralSettings.m_dictMbName_O365Object.Add(l_strMailboxKey, m_objO365UserCredentials);
                                        else
                                        {
                                            Settings.GeneralSettings.m_dictMbName_O365Object.Remove(l_strMailboxKey);
                                            if (m_objO365UserCredentials != null)
                                                Settings.GeneralSettings.m_dictMbName_O365Object.Add(l_strMailboxKey, m_objO365UserCredentials);
                                        }
                                    }
                                    m_objO365UserCredentials = null;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.LogDebug("MailboxMappingGridControl", " SysDataGridMailbox_CellEnd_EditCliecked", ex);
                        }
                    }
                    Font newFont = new Font("Segoe UI", 8.25f);
                    if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                    {
                        if (Settings.GeneralSettings.m_useImpersonationExch)
                        {
                            f_bIsValidMailbox = false;
                           sysDataGridMailbox.Enabled = false;
                            f_bIsValidMailbox = validateMailbox(l_strMailboxName, strExportAs, e.RowIndex);
                           
                        }
                        else
                        {
                            ExchangeUserCredentials perUserCredentials = null; 
                            object groupObj = null;
                            // Per-row credentials are looked up by the column 1 mailbox name. With
                            // no entry, for example while the destination is still the
                            // placeholder, nothing is validated and the result stays false, so the
                            // row is painted invalid.
                            Settings.GeneralSettings.m_dictMbName_O365Object.TryGetValue(sysDataGridMailbox[1, e.RowIndex].Value.ToString(), out groupObj);
                            if(groupObj!=null)
                            {
                                perUserCredentials = (ExchangeUserCredentials)groupObj;
                                f_bIsValidMailbox = false;
                                // The password is read from the Tag, which holds the real text
                                // after the step above.
                                string pass = sysDataGridMailbox[3, e.RowIndex].Tag.ToString();
                                // Shows one bullet per character, so a 7-character password
                                // appears as seven bullets while the text stays in the Tag.
                                sysDataGridMailbox[3, e.RowIndex].Value = new string('●', sysDataGridMailbox[3, e.RowIndex].Value.ToString().Length);
                                // The loading image marks the row as being checked before the
                                // blocking call starts.
                                sysDataGridMailbox[4, e.RowIndex].Value = Resources.loading1;
                                // An empty password skips the check and leaves the row invalid.
                                if (!string.IsNullOrEmpty(pass))
                                    f_bIsValidMailbox = validateMailbox(sysDataGridMailbox[2, e.RowIndex].Value.ToString(), strExportAs, perUserCredentials);

                                // The row's admin credential is copied into the global settings
                                // object, so the last processed row's credential is the one left
                                // there. In this Exchange branch it is copied whether or not
                                // validation succeeded.
                                if (Settings.GeneralSettings.m_useImpersonationExch == false)
                                {
                                    if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                                    {
                                        Settings.GeneralSettings.m_objExchangeUserCredentials.UserAdmin = perUserCredentials.UserAdmin;
                                    }
                                    else
                                        Settings.GeneralSettings.m_objO365UserCredentials.UserAdmin = perUserCredentials.UserAdmin;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Settings.GeneralSettings.m_UseImpersonationO365)
                        {
                            f_bIsValidMailbox = false;
                  
                            // Office 365 with impersonation checks by name, without passing the
                            // row index.
                            f_bIsValidMailbox = validateMailbox(l_strMailboxName, strExportAs);
                           
                        }
                        else
                        {
                            ExchangeUserCredentials perUserCredentials = null;     
                            object groupObj = null;
                            Settings.GeneralSettings.m_dictMbName_O365Object.TryGetValue(sysDataGridMailbox[1, e.RowIndex].Value.ToString(), out groupObj);
                            if (groupObj != null)
                            {
                                perUserCredentials = (ExchangeUserCredentials)groupObj;
                                f_bIsValidMailbox = false;
                                string pass = null;
                                     pass = sysDataGridMailbox[3, e.RowIndex].Tag.ToString();
                                sysDataGridMailbox[3, e.RowIndex].Value = new string('●', sysDataGridMailbox[3, e.RowIndex].Value.ToString().Length);
                                sysDataGridMailbox[4, e.RowIndex].Value = Resources.loading1;
                                if (!string.IsNullOrEmpty(pass))
                                    f_bIsValidMailbox = validateMailbox(sysDataGridMailbox[2, e.RowIndex].Value.ToString(), strExportAs, perUserCredentials);

                                // Unlike the Exchange branch, the credential is copied into
                                // settings here only when the row validated.
                                if (Settings.GeneralSettings.m_useImpersonationExch == false && f_bIsValidMailbox)
                                {
                                    if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                                    {
                                        Settings.GeneralSettings.m_objExchangeUserCredentials.UserAdmin = perUserCredentials.UserAdmin;
                                    }
                                    else
                                        Settings.GeneralSettings.m_objO365UserCredentials.UserAdmin = perUserCredentials.UserAdmin;
                                }
                            }
                        }
                    }
                    // Paints from f_bIsValidMailbox, so this call must come before the field is
                    // reset below.
                    SetValidatingImageToGrid(e, newFont);
                    if (sysDataGridMailbox.Enabled == false)
                        sysDataGridMailbox.Enabled = true;
                    // Receives the same result that SetValidatingImageToGrid may already have
                    // raised for Office 365.
                    ExportBtnVisible1(f_bIsValidMailbox);
                    // Reset so that the next validation starts from invalid.
                    f_bIsValidMailbox = false;
                    sysDataGridMailbox.Refresh();
                }

                catch (Exception ex)
                {

                    m_objLogFile.LogDebug("MailboxMappingGridControl", " SysDataGridMailbox_CellEnd_EditCliecked", ex);
                }
            }
            finally
            {
                // Enables the grid again even when something above threw, so a failed validation
                // does not leave it disabled.
                if (sysDataGridMailbox!=null)
                    if (sysDataGridMailbox.Enabled == false)
                        sysDataGridMailbox.Enabled = true;
            }
        }

        /// <summary>
        /// Paints the outcome held in f_bIsValidMailbox: an underline font and the valid image on
        /// success, a strikeout font and the invalid image otherwise, usually with the Validate
        /// cell's Tag set to matching text. Which cells it touches depends on the layout. With
        /// impersonation the Validate column is 3 and the positions come from e.ColumnIndex;
        /// without it the columns are fixed at 2, 3 and 4. For Office 365 it also raises
        /// ExportBtnVisible1, and errors are logged.
        /// </summary>
        private void SetValidatingImageToGrid(DataGridViewCellEventArgs e,Font newFont)
        {
            try
            {
                if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                {
                    if (Settings.GeneralSettings.m_useImpersonationExch)
                    {
                        if (f_bIsValidMailbox)
                        {
                            try
                            {
                                if (Settings.GeneralSettings.m_useImpersonationExch)
                                {
                                   string strkey= sysDataGridMailbox.Columns[e.ColumnIndex].Name;
                                    // A column named Validate means the call came for column 3, so
                                    // the font goes on the name column to its left and the image
                                    // into the same cell.
                                    if (sysDataGridMailbox.Columns[e.ColumnIndex].Name == "Validate")
                                    {
                                        sysDataGridMailbox[e.ColumnIndex - 1, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Underline);
                                        sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Value = Resources.valid;
                                        sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Tag = "Valid";
                                    }
                                    else
                                    {
                                        // For an edit of the name column 2, the image goes into
                                        // the Validate column 3.
                                        sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Underline);
                                        sysDataGridMailbox[3, e.RowIndex].Value = Resources.valid;
                                        sysDataGridMailbox[3, e.RowIndex].Tag = "Valid";
                                    }
                                    
                                }
                                else
                                {
                                    sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Underline);
                                    sysDataGridMailbox[e.ColumnIndex + 1, e.RowIndex].Value = Resources.valid;
                                    sysDataGridMailbox[e.ColumnIndex + 1, e.RowIndex].Tag = "Valid";
                                }
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.LogDebug("MailboxMappingGridControl", " SetValidatingImageToGrid", ex);
                            }
                        }
                        else
                        {
                            try
                            {
                                if (Settings.GeneralSettings.m_useImpersonationExch)
                                {
                                    string strkey = sysDataGridMailbox.Columns[e.ColumnIndex].Name;
                                    if (sysDataGridMailbox.Columns[e.ColumnIndex].Name == "Validate")
                                    {
                                        sysDataGridMailbox[e.ColumnIndex - 1, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Strikeout);
                                        sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Value = Resources.Invalid;
                                        sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Tag = "Invalid";
                                    }
                                    else
                                    {
                                        sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Strikeout);
                                        sysDataGridMailbox[e.ColumnIndex + 1, e.RowIndex].Value = Resources.Invalid;
                                        sysDataGridMailbox[e.ColumnIndex + 1, e.RowIndex].Tag = "Invalid";
                                    }
                                }
                                else
                                {
                                    sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Strikeout);
                                    sysDataGridMailbox[e.ColumnIndex + 1, e.RowIndex].Value = Resources.Invalid;
                                    sysDataGridMailbox[e.ColumnIndex + 1, e.RowIndex].Tag = "Invalid";
                                }
                                sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Strikeout);
                                sysDataGridMailbox[e.ColumnIndex + 1, e.RowIndex].Value = Resources.Invalid;
                                sysDataGridMailbox[e.ColumnIndex + 1, e.RowIndex].Tag = "Invalid";
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.LogDebug("MailboxMappingGridControl", " SetValidatingImageToGrid", ex);
                            }
                        }
                    }
                    else
                    {
                        // Without impersonation the layout is fixed: name in column 2, password in
                        // 3, Validate in 4.
                        if (f_bIsValidMailbox)
                        {
                            sysDataGridMailbox[4, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Underline);
                            // The Tag is filled from the Value only while it is empty, so a
                            // password already moved there is not overwritten by bullets.
                            if (sysDataGridMailbox[3, e.RowIndex].Tag == null || string.IsNullOrEmpty(sysDataGridMailbox[3, e.RowIndex].Tag.ToString()))
                                sysDataGridMailbox[3, e.RowIndex].Tag = sysDataGridMailbox[3, e.RowIndex].Value;
                            // Masks the password with one bullet per character; the text itself
                            // stays in the Tag.
                            sysDataGridMailbox[3, e.RowIndex].Value =  new string('●', sysDataGridMailbox[3, e.RowIndex].Value.ToString().Length);
                            sysDataGridMailbox[3, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Underline);
                            sysDataGridMailbox[2, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Underline);
                            sysDataGridMailbox[4, e.RowIndex].Value = Resources.valid;
                            sysDataGridMailbox[4, e.RowIndex].Tag = "Valid";
                        }
                        else
                        {
                            sysDataGridMailbox[4, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Strikeout);
                            if (sysDataGridMailbox[3, e.RowIndex].Tag == null || string.IsNullOrEmpty(sysDataGridMailbox[3, e.RowIndex].Tag.ToString()))
                                sysDataGridMailbox[3, e.RowIndex].Tag = sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Value;
                            sysDataGridMailbox[3, e.RowIndex].Value = new string('●', sysDataGridMailbox[3, e.RowIndex].Value.ToString().Length);
                            sysDataGridMailbox[3, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Strikeout);
                            sysDataGridMailbox[2, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Strikeout);
                            sysDataGridMailbox[4, e.RowIndex].Value = Resources.Invalid;
                            sysDataGridMailbox[4, e.RowIndex].Tag = "Invalid";
                        }
                    }
                }
                else
                {
                    if (Settings.GeneralSettings.m_UseImpersonationO365)
                    {
                        if (f_bIsValidMailbox)
                        {
                            // For Office 365 with impersonation the font goes one column to the
                            // left of the event column. For a user edit of column 2 that is the
                            // source name column 1, and the image goes into column 3.
                            sysDataGridMailbox[e.ColumnIndex - 1, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Underline);
                            // In CSV loading the event column is 3, so column plus one would be
                            // the hidden ReaderId_MailboxId column; the image is therefore written
                            // to column 3 directly.
                            if (Settings.GeneralSettings.m_strExchUseCSV == false)
                            {
                                sysDataGridMailbox[e.ColumnIndex + 1, e.RowIndex].Value = Resources.valid;
                                sysDataGridMailbox[e.ColumnIndex + 1, e.RowIndex].Tag = "valid";
                            }
                            else
                            {
                                sysDataGridMailbox[3, e.RowIndex].Value = Resources.valid;
                                sysDataGridMailbox[3, e.RowIndex].Tag = "valid";
                            }
                            // Raises ExportBtnVisible1 with true; the invalid branch below raises
                            // it with false.
                            ExportBtnVisible1(true);
                        }
                        else
                        {
                            sysDataGridMailbox[e.ColumnIndex - 1, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Strikeout);
                            if (Settings.GeneralSettings.m_strExchUseCSV == false)
                            {
                                sysDataGridMailbox[e.ColumnIndex + 1, e.RowIndex].Value = Resources.Invalid;
                                sysDataGridMailbox[e.ColumnIndex + 1, e.RowIndex].Tag = "Invalid";
                            }
                            else
                            {
                                sysDataGridMailbox[3, e.RowIndex].Value = Resources.Invalid;
                                sysDataGridMailbox[3, e.RowIndex].Tag = "Invalid";
                            }
                            ExportBtnVisible1(false);
                        }
                    }
                    else
                    {
                        // Paints like the Exchange case without impersonation and also raises
                        // ExportBtnVisible1, but gives the Validate cell no Tag.
                        if (f_bIsValidMailbox)
                        {
                            sysDataGridMailbox[4, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Underline);
                            if (sysDataGridMailbox[3, e.RowIndex].Tag == null || string.IsNullOrEmpty(sysDataGridMailbox[3, e.RowIndex].Tag.ToString()))
                                sysDataGridMailbox[3, e.RowIndex].Tag = sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Value;
                            sysDataGridMailbox[3, e.RowIndex].Value = new string('●', sysDataGridMailbox[3, e.RowIndex].Value.ToString().Length);
                            sysDataGridMailbox[3, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Underline);
                            sysDataGridMailbox[2, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Underline);
                            sysDataGridMailbox[4, e.RowIndex].Value = Resources.valid;
                            ExportBtnVisible1(true);
                        }
                        else
                        {
                            sysDataGridMailbox[4, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Strikeout);
                            if (sysDataGridMailbox[3, e.RowIndex].Tag == null || string.IsNullOrEmpty(sysDataGridMailbox[3, e.RowIndex].Tag.ToString()))
                                sysDataGridMailbox[3, e.RowIndex].Tag = sysDataGridMailbox[e.ColumnIndex, e.RowIndex].Value;
                            sysDataGridMailbox[3, e.RowIndex].Value = new string('●', sysDataGridMailbox[3, e.RowIndex].Value.ToString().Length);
                            sysDataGridMailbox[3, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Strikeout);
                            sysDataGridMailbox[2, e.RowIndex].Style.Font = new Font(newFont, FontStyle.Strikeout);
                            sysDataGridMailbox[4, e.RowIndex].Value = Resources.Invalid;
                            ExportBtnVisible1(false);

                        }
                    }
                }
            }
            catch(Exception ex)
            {
                m_objLogFile.LogDebug("MailboxMappingGridControl", " SetValidatingImageToGrid", ex);
            }
        }

        #endregion
              
        #endregion

        /// <summary>
        /// Delegate used to post _CellBeginEdit to the grid's thread.
        /// </summary>
        private delegate void DataGridCellBeginEdit(DataGridViewCellCancelEventArgs e);
        /// <summary>
        /// Delegate used to post SysDataGridMailbox_CellEnd_EditCliecked to the grid's thread.
        /// </summary>
        private delegate void DataGridCellEndEdit(DataGridViewCellEventArgs e);
        private delegate void SysDataGridCellEndEdit(DataGridViewCellEventArgs e);

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer's components container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a panel that fills the control holds the grid. The grid starts
        /// read-only, and the constructors switch editing on once rows exist. Users cannot add or
        /// delete rows, editing starts on a keystroke, and selection covers one full row.
        /// CellBeginEdit, CellEndEdit and EditingControlShowing are wired to the handlers above.
        /// AllowSort is on here, while the third constructor and Init make every column
        /// NotSortable.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.sysPanel1 = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysDataGridMailbox = new GalneVan.Tools.SysDataGridView.SysDataGridView();
            this.sysPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridMailbox)).BeginInit();
            this.SuspendLayout();
            // 
            // sysPanel1
            // 
            this.sysPanel1.Controls.Add(this.sysDataGridMailbox);
            this.sysPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel1.DoubleBuffer = false;
            this.sysPanel1.IsCurledEdge = false;
            this.sysPanel1.Location = new System.Drawing.Point(0, 0);
            this.sysPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel1.Movable = false;
            this.sysPanel1.Name = "sysPanel1";
            this.sysPanel1.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.MyEnum.Default;
            this.sysPanel1.Size = new System.Drawing.Size(736, 403);
            this.sysPanel1.TabIndex = 0;
            // 
            // sysDataGridMailbox
            // 
            this.sysDataGridMailbox.AllowSort = true;
            this.sysDataGridMailbox.AllowToolTipText = true;
            this.sysDataGridMailbox.AllowUserToAddRows = false;
            this.sysDataGridMailbox.AllowUserToDeleteRows = false;
            this.sysDataGridMailbox.AllowUserToResizeRows = false;
            this.sysDataGridMailbox.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sysDataGridMailbox.BackgroundColor = System.Drawing.Color.White;
            this.sysDataGridMailbox.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.MidnightBlue;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.sysDataGridMailbox.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.sysDataGridMailbox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.sysDataGridMailbox.DefaultCellStyle = dataGridViewCellStyle2;
            this.sysDataGridMailbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysDataGridMailbox.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.sysDataGridMailbox.EnableHeadersVisualStyles = false;
            this.sysDataGridMailbox.GridColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.sysDataGridMailbox.Location = new System.Drawing.Point(0, 0);
            this.sysDataGridMailbox.Margin = new System.Windows.Forms.Padding(0);
            this.sysDataGridMailbox.MultiSelect = false;
            this.sysDataGridMailbox.Name = "sysDataGridMailbox";
            this.sysDataGridMailbox.PagingSize = 0;
            this.sysDataGridMailbox.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.sysDataGridMailbox.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.sysDataGridMailbox.RowHeadersVisible = false;
            this.sysDataGridMailbox.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sysDataGridMailbox.Size = new System.Drawing.Size(736, 403);
            this.sysDataGridMailbox.TabIndex = 0;
            this.sysDataGridMailbox.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.sysDataGridMailbox_CellBeginEdit);
            this.sysDataGridMailbox.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.sysDataGridMailbox_CellEndEdit);
            this.sysDataGridMailbox.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.sysDataGridMailbox_EditingControlShowing);
            // 
            // MailboxMappingGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sysPanel1);
            this.Name = "MailboxMappingGridControl";
            this.Size = new System.Drawing.Size(736, 403);
            this.sysPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridMailbox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
