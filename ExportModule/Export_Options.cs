/*
 * Sets up a Windows Forms dialog for choosing export types and options. The class holds the form's
 * state, its designer control references and a list of export types with descriptions.
 * Construction records the demo flag, builds the icon list, creates the designer controls, and
 * collapses the folder-tree column when the tree is not wanted. The export-type grid is built in
 * two steps: LoadExportGridView adds three columns, then LoadAllExportTypesInGridView adds one
 * checked row per entry in m_dictExportTypes.
 */
using System.Diagnostics;
#region Namespace Import

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using log4net;
using Logger;
using LogicNP.FolderViewControl;
using Outlook = Microsoft.Office.Interop.Outlook;

#endregion

namespace ExportModule
{
    public partial class ExportOptionView : Form
    {
        #region private variable declaration
        private XmlDocument m_xmlDoc = null;
        private XmlNodeList f_nodeList = null;
        List<string> m_lstExportType = new List<string>();

        /// <summary>
        /// Maps each export type name to its description. LoadAllExportTypesInGridView turns each
        /// key into one grid row and uses the value as the description cell, so while this is empty
        /// the grid gets columns but no rows.
        /// </summary>
        Dictionary<string, string> m_dictExportTypes = new Dictionary<string, string>();
        /// <summary>
        /// A static logger, so every instance of the form writes through the same object. Each
        /// catch block in this class reports to it with the method name and the exception message.
        /// </summary>
        public static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("ExportOptionView");

        private ExportSettings m_objExportSettings = null;
        private ExportModule.UserControls.MailboxMappingGridControl ctrlMailboxMapping = null;

        Dictionary<string, UserCredentials> m_dictMailboxToExchMailbox = new Dictionary<string, UserCredentials>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ExportBtnClick exportBtnVisibleHandler;
        /// <summary>
        /// Set once from the constructor argument. When false, the constructor collapses the
        /// folder-tree column and shrinks the form.
        /// </summary>
        private bool m_bShowTreeView = false;
        List<string> m_lstMailBoxNames = new List<string>();


        /// <summary>
        /// Static, so a value set through ExpAs is shared by every instance of this form and stays
        /// after a form is closed.
        /// </summary>
        internal static Settings.ExportAs expAs;

        private ImageList m_imgLst = null;
        private ExportModule.UserControls.UserValidationControl ctrlUserValidation = null;
        private ExportModule.UserControls.ExchangeExportControl ctrlExchangeExport = null;
        Dictionary<string, string> m_dictMailboxNames_FilePath = new Dictionary<string, string>();
        Dictionary<string, string> m_dictFolderID_MailBoxName = new Dictionary<string, string>();
        bool m_FolderSelected = false;
        bool expCanceled = false;
        bool m_bMailboxNotFound = false;

        UserCredentials m_objUserCredentials = null;
        int m_IntSelectedExportOptionIndex = 0;
        bool m_UseOutlookVisibility = false;
        bool m_SkipSystemFolderVisibility = false;
        bool m_MaintainFolderHirarchy = false;
        bool m_MergeVcardInToSingleFile = false;

        private LogicNP.FolderViewControl.FolderBrowserDialog FolderDlgObj = null;
        private ToolTip txtBxToolTip = null;
        public Outlook.Application oApp = null;
        public Outlook.NameSpace ns = null;
        public Outlook.Stores stores = null;
        public Outlook.Store store = null;
        private string keyAfterSearch = "";
        public static int previousIndex;
        // placeholder: supply the real key bytes
        private byte[] AsposeEncryptionKEY = new byte[] { 0x00 };
        #endregion

        #region Designer variables
        private System.ComponentModel.IContainer components = null;
        private GalneVan.Tools.SysPanel.SysPanel sysPnl_Bottom;
        private GalneVan.Tools.SysPanel.SysPanel sysPnl_Title;
        private GalneVan.Tools.SysPictureBox.SysPictureBox sysTitleIcon;
        private GalneVan.Tools.SysLabel.SysLabel sysLblTitle;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTblLayPnl_Main;
        private GalneVan.Tools.SysPanel.SysPanel sysPanelMainContainer;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTblMainBody;
        private GalneVan.Tools.SysPanel.SysPanel sysPnlExportControls;
        private GalneVan.Tools.SysButton.SysButton sysBtnCancle;
        private GalneVan.Tools.SysButton.SysButton sysBtnExport;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel1;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel1;
        private GalneVan.Tools.SysPanel.SysPanel sysPnlControls;
        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGrpDestination;
        private GalneVan.Tools.SysButton.SysButton sysBtnDestination;
        private GalneVan.Tools.SysTextBox.SysTextBox txtbxDestinationPath;
        private GalneVan.Tools.SysCheckBox.SysCheckBox sysChkUseOutlook;
        private System.Windows.Forms.LinkLabel lnkLblSystemFolders;
        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGrpExportType;
        private System.Windows.Forms.ImageList ExportTypeImageList;
        private GalneVan.Tools.SysDataGridView.SysDataGridView sysDataGridViewExportOptionHolder;
        private GalneVan.Tools.SysButton.SysButton sysBtnNext;
        private GalneVan.Tools.SysButton.SysButton sysBtnAdvSettings;
        private GalneVan.Tools.SysButton.SysButton sysBtnBack;
        private GalneVan.Tools.SysPanel.SysPanel sysPnl_FolderTree;
        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGroupBox1;
        public GalneVan.Tools.SysTreeView.SysTreeView sysTreeView_ExportList;
        private GalneVan.Tools.SysCheckBox.SysCheckBox sysChkBxMaintainFolderHirarchy;
        private GalneVan.Tools.SysLabel.SysLabel sysLabel1;
        private System.Windows.Forms.LinkLabel linkLabelMaintainFolderHierarchy;
        private GalneVan.Tools.SysCheckBox.SysCheckBox sysCheckBoxRemoveEmptyFolders;
        public System.Windows.Forms.CheckBox cb_singlepdf;
        private System.Windows.Forms.Label lbldontExportEmptyFolderOption;
        private System.Windows.Forms.Label lbl_wab;
        private GalneVan.Tools.SysCheckBox.SysCheckBox sysChkSkipSystemFolders;
        private GalneVan.Tools.SysCheckBox.SysCheckBox sysChkMergeVcard;
        private System.Windows.Forms.Label lbl_sop;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.PictureBox pictureBoxMediaBusy;
        private System.Windows.Forms.ComboBox cb_mailid;
        public System.Windows.Forms.CheckBox cb_exportToDefaultContactFolder;
        public System.Windows.Forms.CheckBox cb_MergePST;
        #endregion

        #region Public EventHandler
        public event ExportBtnClick ExportBtnVisible
        {
            // Subscribes without a lock. It reads the current delegate, combines it with the new
            // handler, and publishes the result only if the field still holds what was read. If
            // another thread changed the field in between, CompareExchange returns that newer
            // delegate and the loop retries from it. For example, if A is read and B is added, the
            // field becomes A+B only while it still holds A.
            add
            {
                ExportBtnClick exportBtnVisible = exportBtnVisibleHandler;
                ExportBtnClick tmpExportBtnVisible;
                do
                {
                    tmpExportBtnVisible = exportBtnVisible;
                    ExportBtnClick combinedExportBtnVisible = (ExportBtnClick)System.Delegate.Combine(tmpExportBtnVisible, value);
                    exportBtnVisible = System.Threading.Interlocked.CompareExchange<ExportBtnClick>(ref exportBtnVisibleHandler, combinedExportBtnVisible, tmpExportBtnVisible);
                } while ((object)exportBtnVisible != (object)tmpExportBtnVisible);
            }
            // Unsubscribes with the same compare-and-retry loop as add. Delegate.Remove takes out
            // the last matching handler. If the handler is not present, the same delegate is
            // written back unchanged.
            remove
            {
                ExportBtnClick exportBtnVisible = exportBtnVisibleHandler;
                ExportBtnClick tmpExportBtnVisible;
                do
                {
                    tmpExportBtnVisible = exportBtnVisible;
                    ExportBtnClick removedExportBtnVisible = (ExportBtnClick)System.Delegate.Remove(tmpExportBtnVisible, value);
                    exportBtnVisible = System.Threading.Interlocked.CompareExchange<ExportBtnClick>(ref exportBtnVisibleHandler, removedExportBtnVisible, tmpExportBtnVisible);
                } while ((object)exportBtnVisible != (object)tmpExportBtnVisible);
            }
        }

        /// <summary>
        /// Static wrapper over expAs. Reading or writing it through any instance affects all
        /// instances.
        /// </summary>
        public static Settings.ExportAs ExpAs
        {
            get
            {
                return ExportOptionView.expAs;
            }
            set { ExportOptionView.expAs = value; }
        }
        /// <summary>
        /// Indicates whether the export process was cancelled; setting it closes the view.
        /// </summary> 
        public bool ExportCanceled
        {
            get { return expCanceled; }
            // Any assignment closes the form, including false. The flag is stored before Close is
            // called, so it already holds the new value once closing begins.
            set
            {
                expCanceled = value;
                this.Close();
            }
        }
        #endregion

        #region Translation
        /// <summary>
        /// These write-only setters push translated text into designer controls. They only work
        /// after InitializeComponent has created those controls.
        /// </summary>
        internal string sysBtnBackText { set { this.sysBtnBack.Text = value; } }
        internal string sysBtnNextText { set { this.sysBtnNext.Text = value; } }
        internal string sysBtnCancleText { set { this.sysBtnCancle.Text = value; } }
        internal string sysBtnExportText { set { this.sysBtnExport.Text = value; } }
        internal string sysGroupBox1Text { set { this.sysGroupBox1.Text = value; } }
        internal string sysGrpExportTypeText { set { this.sysGrpExportType.Text = value; } }
        internal string sysGrpDestinationText { set { this.sysGrpDestination.Text = value; } }
        internal string lbldontExportEmptyFolderOptionText { set { this.lbldontExportEmptyFolderOption.Text = value; } }
        internal string sysChkMergeVcardText { set { this.sysChkMergeVcard.Text = value; } }
        internal string cb_singlepdfText { set { this.cb_singlepdf.Text = value; } }
        internal string linkLabelMaintainFolderHierarchyText { set { this.linkLabelMaintainFolderHierarchy.Text = value; } }
        internal string sysChkBxMaintainFolderHirarchyText { set { this.sysChkBxMaintainFolderHirarchy.Text = value; } }
        internal string sysChkSkipSystemFoldersText { set { this.sysChkSkipSystemFolders.Text = value; } }
        internal string sysBtnAdvSettingsText { set { this.sysBtnAdvSettings.Text = value; } }
        internal string lnkLblSystemFoldersText { set { this.lnkLblSystemFolders.Text = value; } }
        internal string sysChkUseOutlookText { set { this.sysChkUseOutlook.Text = value; } }
        internal string sysLabel1Text { set { this.sysLabel1.Text = value; } }
        internal string sysBtnDestinationText { set { this.sysBtnDestination.Text = value; } }
        internal string sysCheckBoxRemoveEmptyFoldersText { set { this.sysCheckBoxRemoveEmptyFolders.Text = value; } }
        #endregion

        #region Constructor
        /// <summary>
        /// p_showTreeView chooses between the full layout and a narrow one without the folder tree.
        /// p_IsFullVersion sets the static demo flag. The whole body runs inside one try block, so
        /// an exception stops construction at the failing step and leaves the form partly set up.
        /// </summary>
        public ExportOptionView(bool p_showTreeView, bool p_IsFullVersion)
        {
            try
            {
			// Numbered progress markers are written through LogError, so the log shows how far
			// construction got before any failure.
			m_objLogFile.LogError("ExportOptionView", "ExportOptionView+(1)", "");
            // This is a static setting shared by the whole program. Passing false for
            // p_IsFullVersion makes m_IsDemoVersion true.
            Settings.GeneralSettings.m_IsDemoVersion = !p_IsFullVersion;
            m_objLogFile.LogError("ExportOptionView", "ExportOptionView+(2)", "");
            m_bShowTreeView = p_showTreeView;
            m_objLogFile.LogError("ExportOptionView", "ExportOptionView+(3)", "");
            // The icon list is built before the designer controls and does not depend on them.
            InitImgLst();
            m_objLogFile.LogError("ExportOptionView", "ExportOptionView+(4)", "");
            InitializeComponent();
            //avoid applying filter date in case of live exchange export
            Settings.GeneralSettings.m_bApplyDateFilter = false;

            // Narrow layout: the form loses the folder panel's width, and column 0 of the main
            // table becomes an absolute column of width 0, which hides the tree. The export and
            // cancel buttons are then placed at fixed coordinates.
            if(!m_bShowTreeView)
            {
                this.Width -= sysPnl_FolderTree.Width;
                this.sysTblMainBody.ColumnStyles[0].SizeType = System.Windows.Forms.SizeType.Absolute;
                this.sysTblMainBody.ColumnStyles[0].Width = 0;

                this.Dock = DockStyle.Left;
                this.sysBtnExport.Location = new Point(290, 3);
                this.sysBtnCancle.Location = new Point(370, 3);
				m_objLogFile.LogError("ExportOptionView", "ExportOptionView+(6)", "");
                // The exchange export control is taken out of the options panel, so it is not
                // shown in the narrow layout.
                this.sysPnlControls.Controls.Remove(ctrlExchangeExport);
				m_objLogFile.LogError("ExportOptionView", "ExportOptionView+(7)", "");
            }
            //labels over buttons and control

            InitializeExportModuleControlLabelsFromResourceFile();

            Settings.InitializeMessageFromResourseFile();
            }
            catch (System.Exception ex)
            {
                // Only the message is logged. The form is still returned to the caller even if
                // setup did not finish.
                m_objLogFile.LogError("ExportOptionView", "ExportOptionView", ex.Message);
            }
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Fills m_imgLst in a fixed order, so each icon's position is its index: folder16 is 0,
        /// Inbox is 1, and DeletedItems is 10, eleven images in all.
        /// </summary>
        private void InitImgLst()
        {
            // Only the creation is guarded. A second call appends another eleven images, which
            // moves nothing at indices 0 to 10 but doubles the list.
            if (m_imgLst == null) m_imgLst = new ImageList();
            m_imgLst.Images.Add(ExportModule.Properties.Resources.folder16);
            m_imgLst.Images.Add(ExportModule.Properties.Resources.Inbox);
            m_imgLst.Images.Add(ExportModule.Properties.Resources.Mailbox);
            m_imgLst.Images.Add(ExportModule.Properties.Resources.notes16);
            m_imgLst.Images.Add(ExportModule.Properties.Resources.Search);
            m_imgLst.Images.Add(ExportModule.Properties.Resources.SentItems);
            m_imgLst.Images.Add(ExportModule.Properties.Resources.tasks16);
            m_imgLst.Images.Add(ExportModule.Properties.Resources.Root_Folder);
            m_imgLst.Images.Add(ExportModule.Properties.Resources.journal16);
            m_imgLst.Images.Add(ExportModule.Properties.Resources.Drafts);
            m_imgLst.Images.Add(ExportModule.Properties.Resources.DeletedItems);
        }
        #endregion

        #region ExportGrid
        /// <summary>
        /// Adds the checkbox, name and description columns, then fills the rows. The columns are
        /// appended to whatever the grid already holds, so each call adds three more. The parameter
        /// shadows the field of the same name.
        /// </summary>
        private void LoadExportGridView(List<string> m_lstExportType)
        {
            DataGridViewCheckBoxColumn checkboxColumn = null;
            DataGridViewTextBoxColumn txtboxColumn = null;
            DataGridViewImageColumn imgColumn = null;

            DataGridViewRow row = null;
            try
            {
                checkboxColumn = new DataGridViewCheckBoxColumn();
                checkboxColumn.Name = "Export AS";
                checkboxColumn.ValueType = typeof(bool);
                // The checkbox column has a fixed 20-pixel width with auto-sizing turned off, so
                // the layout does not stretch it. The name column also turns off auto-sizing,
                // while the description column keeps the grid's default.
                checkboxColumn.Width = 20;
                checkboxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                sysDataGridViewExportOptionHolder.Columns.Add(checkboxColumn);

                txtboxColumn = new DataGridViewTextBoxColumn();
                txtboxColumn.Name = "Export Type Name";
                txtboxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                sysDataGridViewExportOptionHolder.Columns.Add(txtboxColumn);

                txtboxColumn = new DataGridViewTextBoxColumn();
                txtboxColumn.Name = "Export type Discryption";
                sysDataGridViewExportOptionHolder.Columns.Add(txtboxColumn);

                // Rows must be added after all three columns exist, because each row takes its
                // cells from the grid's current columns. After this, a content click on column 0,
                // row 0 is raised by hand so the first export type's details show when the form
                // opens.
                LoadAllExportTypesInGridView();
                
                //on form load show relative resource info
                sysDataGridViewExportOptionHolder_CellContentClick(this.sysDataGridViewExportOptionHolder, new DataGridViewCellEventArgs(0, 0));
            }
            catch (System.Exception ex)
            {
                // Only the message is recorded. Any columns or rows added before the failure stay
                // in the grid.
                m_objLogFile.LogError("ExportOptionView", "LoadExportGridView", ex.Message);
            }
        }

        /// <summary>
        /// Builds one row per dictionary key, in the dictionary's enumeration order. An empty
        /// dictionary adds nothing.
        /// </summary>
        private void LoadAllExportTypesInGridView()
        {
            DataGridViewRow row = null;

            try
            {
                if (m_dictExportTypes.Count > 0)
                {
                    foreach (string exportTypeName in m_dictExportTypes.Keys)
                    {
                        row = new DataGridViewRow();
                        // CreateCells gives the row one cell per grid column, so cells 0 to 2
                        // match the checkbox, name and description columns added in
                        // LoadExportGridView.
                        row.CreateCells(this.sysDataGridViewExportOptionHolder);
                        row.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        // Every export type starts checked.
                        row.Cells[0].Value = true;
                        row.Cells[1].ValueType = typeof(string);
                        // Only two internal names get a different display text: EXCHANGE becomes
                        // LIVE EXCHANGE and Office365 becomes Office 365. Any other key is shown
                        // as it stands.
                        if (exportTypeName == "EXCHANGE")
                            row.Cells[1].Value = "LIVE EXCHANGE";
                        else if (exportTypeName == "Office365")
                        {
                            row.Cells[1].Value = "Office 365";
                        }
                        else row.Cells[1].Value = exportTypeName;
                        row.Cells[2].ValueType = typeof(string);
                        // The key comes from enumerating the same dictionary, so this lookup finds
                        // it and desc is that key's description.
                        m_dictExportTypes.TryGetValue(exportTypeName, out var desc);
                        row.Cells[2].Value = desc;
                        this.sysDataGridViewExportOptionHolder.Rows.Add(row);
                    }
                }             
            }
            catch (System.Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "LoadAllExportTypesInGridView", ex.Message);
            }
        }
        #endregion

    }
}
