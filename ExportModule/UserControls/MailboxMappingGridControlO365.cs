/*
 * Builds a grid that pairs each source file with a destination mailbox, using two dictionaries
 * passed in by the caller and a table shared through Settings.GeneralSettings.m_dtMailboxInfo. The
 * constructor creates the table's columns, and when there are mappings and the CSV option is set
 * it fills the table on a BackgroundWorker. The worker's DoWork hands the fill back to the grid's
 * thread through Init. While that runs, a progress dialog is shown modally on a thread of its own.
 * RunWorkerCompleted waits until that dialog has appeared and then closes it on its own thread
 * through Exit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Logger;
using System.Threading;
using TORTEZA.Writer.SysWriterCommon;
using ExportModule.Presenter;
using GalneVan.Tools.SysDataGridView;
using System.Runtime.CompilerServices;
using System.Dynamic;

namespace ExportModule.UserControls
{
    public class MailboxMappingGridControlO365 : UserControl
    {
        /// <summary>
        /// Static, so each new instance replaces the logger that all instances share.
        /// </summary>
        public static Logger.ExceptionLogger m_objLogFile;
        private Dictionary<string, string> m_dictSorMailboxDestMailbox = new Dictionary<string, string>();
        private ExchangeUserCredentials m_objExchUserCredentials = null;
        private ExchangeUserCredentials m_objO365UserCredentials = null;
        private DataColumn dt = null;
        private UserValidationControlPresenter f_objUserValidationControlPresenter = null;
        /// <summary>
        /// Signalled once Init returns inside DoWork.
        /// </summary>
        private AutoResetEvent m_objResetEvent = null;
        /// <summary>
        /// Starts unset and is set once, when the progress dialog is shown or fails to open.
        /// RunWorkerCompleted waits on it so that Exit never runs before the dialog exists.
        /// </summary>
        private ManualResetEvent m_objProgressShown = new ManualResetEvent(false);
        private BackgroundWorker ValidateBakGrndWorkr;
        private ProgressView progress = null;
        private Dictionary<string, string> m_dictMailboxToExchMailbox = null;
        private Dictionary<string, string> m_dictMailboxNames_FilePath = null;
        /// <summary>
        /// Parameterless delegate used to re-run the fill methods on the grid's own thread through
        /// Invoke.
        /// </summary>
        private delegate void m_AddRowToDataGridView();
        private bool f_bIsValidMailbox = false;
        private System.ComponentModel.IContainer components = null;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel1;
        private GalneVan.Tools.SysDataGridView.SysDataGridView sysDataGridMailbox;

        /// <summary>
        /// The table is built before any rows are added, because both fill methods write cells by
        /// column index into Settings.GeneralSettings.m_dtMailboxInfo.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MailboxMappingGridControlO365(Dictionary<string, string> m_dictMailboxToExchMailbox,
            Dictionary<string, string> m_dictMailboxNames_FilePath)
        {
            m_objLogFile = new Logger.ExceptionLogger("MailboxMappingGridControlO365");
            InitializeComponent();
            try
            {
                this.m_dictSorMailboxDestMailbox = m_dictMailboxToExchMailbox;
                Settings.GeneralSettings.m_dtMailboxInfo = GetEmptyDataTable();
                this.m_dictMailboxNames_FilePath = m_dictMailboxNames_FilePath;

                m_objO365UserCredentials = Settings.GeneralSettings.m_objO365UserCredentials;

                // An empty mapping, or a cleared CSV flag, leaves the grid empty with no worker
                // and no dialog.
                if (m_dictSorMailboxDestMailbox.Count != 0)
                {
                    if (Settings.GeneralSettings.m_strExchUseCSV == true)
                    {
                        InitBgWrker();
                        // The dialog thread starts before the worker, so the dialog can show while
                        // the grid fills. The completion handler copes with either finishing first
                        // because it waits on m_objProgressShown.
                        ThreadStart thdLoadMailboxes = new ThreadStart(InitProgressView);
                        Thread thdLoadProgress = new Thread(thdLoadMailboxes);
                        thdLoadProgress.Start();
                        ValidateBakGrndWorkr.RunWorkerAsync();
                    }
                }
            }
            catch (Exception e) { m_objLogFile.LogError("MailboxMappingGridControlO365", "MailboxMappingGridControlO365", e);}
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void InitBgWrker()
        {
            // A new AutoResetEvent is made on every call, but the worker and its three handlers
            // are attached only the first time.
            m_objResetEvent = new AutoResetEvent(false);
            try
            {
                if (this.ValidateBakGrndWorkr == null)
                {
                    
                    this.ValidateBakGrndWorkr = new System.ComponentModel.BackgroundWorker();
                    this.ValidateBakGrndWorkr.WorkerReportsProgress = true;
                    this.ValidateBakGrndWorkr.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ValidateBakGrndWorkr_DoWork);
                    this.ValidateBakGrndWorkr.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ValidateBakGrndWorkr_RunWorkerCompleted);
                    this.ValidateBakGrndWorkr.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ValidateBakGrndWorkr_ProgressChanged);
                }

            }
            catch (Exception e) { m_objLogFile.LogError("MailboxMappingGridControlO365", "InitBgWrker", e); }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ValidateBakGrndWorkr_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ValidateBakGrndWorkr_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // BackgroundWorker raises this handler on the context it captured when RunWorkerAsync
            // was called. The handler blocks until the dialog has been shown, then marshals Exit
            // to the dialog's thread, because that thread owns the form.
            MethodInvoker ExitProgressView = new MethodInvoker(Exit);
            m_objProgressShown.WaitOne();
            if (progress != null && progress.IsHandleCreated)
                progress.Invoke(ExitProgressView);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ValidateBakGrndWorkr_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Init();
            m_objResetEvent.Set();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void Init()
        {
            try
            {
                // DoWork runs on a pool thread, so Init calls itself again on the grid's thread.
                // Invoke is synchronous, so the worker completes only after the grid has been
                // filled.
                if (sysDataGridMailbox.InvokeRequired)
                {
                    sysDataGridMailbox.Invoke(new m_AddRowToDataGridView(Init));
                    return;
                }
                m_objO365UserCredentials = Settings.GeneralSettings.m_objO365UserCredentials;
                AddRowToDataGridView();                
                // The designer creates the grid read-only, and editing is allowed only after the
                // rows are in place.
                this.sysDataGridMailbox.ReadOnly = false;
            }
            catch (Exception e) { m_objLogFile.LogError("MailboxMappingGridControlO365", "Init", e); }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void AddRowToDataGridView(string f_FileName)
        {
            string f_Mailbox = null;
            string f_Name = null;
            DataRow row = Settings.GeneralSettings.m_dtMailboxInfo.NewRow();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            string p_strExportAs = Settings.GeneralSettings.m_strSelectedExportType.ToLower();
            if (sysDataGridMailbox.InvokeRequired == false)
            {
                m_dictSorMailboxDestMailbox.TryGetValue(f_FileName, out f_Mailbox);

                f_bIsValidMailbox = false;
                f_bIsValidMailbox = validateMailbox(f_Mailbox, p_strExportAs);

                Font font = new Font("Segoe UI", 8.25f);
                cellStyle.Font = new Font(font, FontStyle.Strikeout);

                m_dictMailboxNames_FilePath.TryGetValue(f_FileName, out f_Name);
                // Column 0 gets the value stored for the key in m_dictMailboxNames_FilePath and is
                // left blank when that value is null or empty; column 1 gets the key itself.
                if (!string.IsNullOrEmpty(f_Name))
                {
                    row[0] = f_Name;
                }
                row[1] = f_FileName;
                row[2] = f_Mailbox;
                if (f_bIsValidMailbox == true)
                {
                    row[3] = ExportModule.Properties.Resources.valid;
                }
                else
                {
                    row[3] = ExportModule.Properties.Resources.Invalid;
                }
                Settings.GeneralSettings.m_dtMailboxInfo.Rows.Add(row);
                sysDataGridMailbox.DataSource = Settings.GeneralSettings.m_dtMailboxInfo;
            }
            else
            {
                sysDataGridMailbox.Invoke(new m_AddRowToDataGridView(this.AddRowToDataGridView), new object[] { f_Mailbox });
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool validateMailbox(string f_Mailbox, string p_strExportAs)
        {
            ValidateUserParam objValidateUserParam = new ValidateUserParam();
            try
            {
                if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                {
                    if (f_objUserValidationControlPresenter == null)
                    {
                        m_objExchUserCredentials.SamAccountName = f_Mailbox;
                        f_objUserValidationControlPresenter = new UserValidationControlPresenter(m_objExchUserCredentials, ExportOptionView.ExpAs);
                    }
                    else
                    {
                        this.f_objUserValidationControlPresenter.m_objExchangeUserCredentials.SamAccountName = f_Mailbox;
                    }
                }
                else
                {
                    if (f_objUserValidationControlPresenter == null)
                    {
                        m_objO365UserCredentials.SamAccountName = f_Mailbox;
                        f_objUserValidationControlPresenter = new UserValidationControlPresenter(m_objO365UserCredentials, ExportOptionView.ExpAs);
                    }
                    else
                    {
                        this.f_objUserValidationControlPresenter.m_objO365UserCredentials.SamAccountName = f_Mailbox;
                    }
                }


                // Reset so that a failed validation or a caught exception returns false.
                objValidateUserParam.m_blResult = false;
                objValidateUserParam.m_objDone = new ManualResetEvent(false);
                ThreadPool.QueueUserWorkItem(f_objUserValidationControlPresenter.ValidateUser, objValidateUserParam);
                // Waits with no timeout, so the caller stays blocked until ValidateUser sets
                // m_objDone.
                objValidateUserParam.m_objDone.WaitOne();
            }
            catch (Exception)
            {
            }
            return objValidateUserParam.m_blResult;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void AddRowToDataGridView()
        {
            string f_Mailbox = null;
            this.sysDataGridMailbox.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.sysDataGridMailbox_CellFormatting);
            string f_Name = null;
            DataRow row = null;
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            try
            {
                //reseting DataTable 
                Settings.GeneralSettings.m_dtMailboxInfo.Clear();
                if (sysDataGridMailbox.InvokeRequired == false)
                {
                    Font font = new Font("Segoe UI", 8.25f);
                    cellStyle.Font = new Font(font, FontStyle.Strikeout);
                    foreach (var element in m_dictMailboxNames_FilePath.Keys)
                    {
                        row = Settings.GeneralSettings.m_dtMailboxInfo.NewRow();
                        m_dictMailboxNames_FilePath.TryGetValue(element, out f_Name);
                        if (!string.IsNullOrEmpty(f_Name))
                        {
                            row[0] = f_Name;
                        }
                        row[1] = element;

                        // With the CSV option, the destination comes from the mapping; otherwise
                        // the cell gets a prompt text for the user to overwrite.
                        if (Settings.GeneralSettings.m_strExchUseCSV == true)
                        {
                            m_dictSorMailboxDestMailbox.TryGetValue(element, out f_Mailbox);
                            row[2] = f_Mailbox;
                        }
                        else
                            row[2] = "<Enter mailbox name here>";

                        // The status image's column index depends on the table's layout. For
                        // example, without impersonation the password column sits at index 3,
                        // which pushes Validate to index 4; with impersonation Validate is at
                        // index 3.
                        if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                            row[3] = ExportModule.Properties.Resources.Invalid;
                        else if (ExportOptionView.ExpAs == Settings.ExportAs.Office365)
                        {
                            if (Settings.GeneralSettings.m_UseImpersonationO365 == true)
                                row[3] = ExportModule.Properties.Resources.Invalid;
                            else
                                row[4] = ExportModule.Properties.Resources.Invalid;
                        }
                        Settings.GeneralSettings.m_dtMailboxInfo.Rows.Add(row);
                        sysDataGridMailbox.DataSource = Settings.GeneralSettings.m_dtMailboxInfo;
                    }
                    
                }
                else
                {
                    sysDataGridMailbox.Invoke(new m_AddRowToDataGridView(this.AddRowToDataGridView));
                }
            }
            catch (Exception)
            {
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void sysDataGridMailbox_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {

            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void InitProgressView()
        {
            try
            {
                progress = new ProgressView();
                progress.eStopValidationBtnClicked += new ProgressView.StopValidationBtnClicked(StopValidationBtnClick);
                progress.Shown += delegate { m_objProgressShown.Set(); };
                progress.BringToFront();
                progress.ShowDialog();
            }
            catch (Exception e)
            {
                m_objLogFile.LogError("MailboxMappingGridControlO365", "InitProgressView", e);
                // Setting the event here keeps RunWorkerCompleted from waiting forever when the
                // dialog cannot be created.
                m_objProgressShown.Set();
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void StopValidationBtnClick(string p_FilePath)
        {
            Settings.Constant.m_boolStopValidation = true;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal DataTable GetEmptyDataTable()
        {
            DataTable dtMailboxInfo = new DataTable();
            try
            {
                DataColumn dt1 = dtMailboxInfo.Columns.Add("File_Path", typeof(string));
                dt1.ReadOnly = true;
                dt1 = dtMailboxInfo.Columns.Add("Selected Mailbox Name", typeof(string));
                dt1.ReadOnly = true;

                dtMailboxInfo.Columns.Add("Office 365 Account Name", typeof(string));

                if (Settings.GeneralSettings.m_UseImpersonationO365 == false)
                    dtMailboxInfo.Columns.Add("Account Password", typeof(TextBox2));
                dt1 = dtMailboxInfo.Columns.Add("Validate", typeof(Image));
            }
            catch (Exception e)
            {
                m_objLogFile.LogError("MailboxMappingGridControlO365", "getEmptyDataTable", e);
            }
            return dtMailboxInfo;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void sysDataGridMailbox_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {

            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void sysDataGridMailbox_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid starts read-only and does not let users add, delete or resize rows. Editing
        /// begins on a keystroke, and one full row is selected at a time.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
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
            this.sysPanel1.PanelBorderColor = default(GalneVan.Tools.SysPanel.SysPanel.MyEnum);
            this.sysPanel1.Size = new System.Drawing.Size(736, 403);
            this.sysPanel1.TabIndex = 1;
            // 
            // sysDataGridMailbox
            // 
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
            this.sysDataGridMailbox.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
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
            this.sysDataGridMailbox.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.sysDataGridMailbox_CellEndEdit);
            this.sysDataGridMailbox.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.sysDataGridMailbox_CellPainting);
            // 
            // MailboxMappingGridControlO365
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sysPanel1);
            this.Name = "MailboxMappingGridControlO365";
            this.Size = new System.Drawing.Size(736, 403);
            this.sysPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridMailbox)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Must run on the dialog's thread. Clearing the field makes repeated calls do nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void Exit()
        {
            if (progress != null)
            {
                progress.Close();
                progress.Dispose();
                progress = null;
            }
        }
    }
}
