/*
 * Shows journal entries in a read-only, virtual-mode grid in the top half of a split panel, with a
 * detail view in the bottom half. Callers pass JournalItem objects to AddJournal. Under a static
 * lock, JournalPresenter turns each one into a row of a DataTable, which Init set as the grid's
 * virtual data source, and the grid is then updated. Clicking a row reads its JournalID cell,
 * raises OnFetchingJournal to get the full object, and passes it to a DetailJournalControl created
 * on first use. Attachment bytes that the detail control asks for are passed on to the host
 * through EventGetSelectedAttachmentData. Most methods log exceptions through
 * MainUserControl.LogError instead of throwing them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;
using GalneVan.Tools.SysDataGridView;
using GalneVan.Tools;

namespace GalneVan.Widgets.BriroNex.Journals
{
    /// <summary>
    /// Turns JournalItem objects into rows of one DataTable, whose column names must match the grid
    /// columns built in CreateColumnforGridView.
    /// </summary>
    internal class JournalPresenter
    {
        /// <summary>
        /// Class label passed to LogError for errors raised in this class.
        /// </summary>
        private string CLASS_NAME = "ContactPresenter";
        /// <summary>
        /// Built in the constructor, then handed to the grid by SetVirtualDataSource, so rows added
        /// here reach the grid; replacing this table would detach it from the grid.
        /// </summary>
        internal DataTable JournalDT = null;
        public JournalPresenter()
        {
            // The field starts null, so the constructor always builds the empty journal table
            // here.
            if (JournalDT == null)
                JournalDT = DataStore.GetEmptyJournalsFieldsDT();
        }

        /// <summary>
        /// Fills every column before calling Rows.Add last, so an exception partway through is
        /// logged and no partial row is added.
        /// </summary>
        public void AddJournal(JournalItem JournalObj, ImageList p_objAttachImage)
        {
            string METHOD_NAME = "AddJournal";
            try
            {
                if (JournalDT == null) JournalDT = DataStore.GetEmptyJournalsFieldsDT();

                DataRow m_objJournalRow = JournalDT.NewRow();

                var m_objAttachmentList = JournalObj.Attachments;

                m_objJournalRow["CHECKITEM"] = false;
                // A null or empty attachment list counts as no attachment; the image keys are the
                // names set on journalImageList in InitializeComponent.
                if (m_objAttachmentList != null && m_objAttachmentList.Count > 0) m_objJournalRow["IsAttachment"] = p_objAttachImage.Images["Attachment"];
                else m_objJournalRow["IsAttachment"] = p_objAttachImage.Images["Empty"];
                // Prefers Type and falls back to TypeDescription; if both are empty, EntryType
                // keeps the table's default value.
                if (!string.IsNullOrEmpty(JournalObj.Type)) m_objJournalRow["EntryType"] = JournalObj.Type.Trim();
                else if (!string.IsNullOrEmpty(JournalObj.TypeDescription)) m_objJournalRow["EntryType"] = JournalObj.TypeDescription.Trim();
                if (!string.IsNullOrEmpty(JournalObj.Subject)) m_objJournalRow["Subject"] = JournalObj.Subject.Trim();
                m_objJournalRow["StartDate"] = JournalObj.Start.ToString();
                string duration = "";
                // Below 60 the value is shown as minutes, from 60 upward as hours; for example, 45
                // gives "45 minutes" and 120 gives "2 hours".
                if (JournalObj.Duration > 59)
                {
                    duration = (JournalObj.Duration / 60).ToString() + " hours";
                }
                else
                {
                    duration = JournalObj.Duration.ToString() + " minutes";
                }
                m_objJournalRow["Duration"] = duration;
                // Company and Category are set only when the source text is non-empty; otherwise
                // they keep the default value.
                if (!string.IsNullOrEmpty(JournalObj.Companies)) m_objJournalRow["Company"] = JournalObj.Companies.Trim();
                if (!string.IsNullOrEmpty(JournalObj.Categories)) m_objJournalRow["Category"] = JournalObj.Categories.Trim();
                // ContactNames takes priority over Contacts.
                if (!string.IsNullOrEmpty(JournalObj.ContactNames)) m_objJournalRow["Contact"] = JournalObj.ContactNames.Trim();
                else if (!string.IsNullOrEmpty(JournalObj.Contacts)) m_objJournalRow["Contact"] = JournalObj.Contacts.Trim();
                // The cell-click handler casts this cell back to JournalID, so this column must
                // keep holding that type.
                m_objJournalRow["JournalID"] = JournalObj.Journal_ID;
                JournalDT.Rows.Add(m_objJournalRow);
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, e);
            }
            finally
            {
                JournalObj = null;
            }

        }


    }
    public class SysJournalControl : UserControl
    {
        private string CLASS_NAME = "SysJournalControl";
        /// <summary>
        /// The host resolves a clicked JournalID to a full journal object; whatever it returns,
        /// including null, is passed to the detail control.
        /// </summary>
        public delegate object FetchJournalObject(object p_obj);
        /// <summary>
        /// The host returns the bytes of an attachment the detail control asks for.
        /// </summary>
        public delegate byte[] GetAttachmentData(object SelectedAttachmentID);

        public event FetchJournalObject OnFetchingJournal;
        public event GetAttachmentData EventGetSelectedAttachmentData;
        /// <summary>
        /// Static, so a single lock is shared by every SysJournalControl instance, and AddJournal
        /// calls on all of them run one at a time.
        /// </summary>
        private static object ObjLock = new object();
        /// <summary>
        /// Checkbox drawn over the header cell of the first (CHECKITEM) column.
        /// </summary>
        CheckBox ckBox = null;

        private JournalPresenter m_objJournalPresenter = null;
        private DetailJournalControl m_objDetailJournal = null;
        private System.ComponentModel.ComponentResourceManager resources = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pblSwitchBtn;
        private System.Windows.Forms.Label lblJournalName;
        private System.Windows.Forms.PictureBox pbxContact;
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.Panel pnlLoadView;
        private GalneVan.Tools.SysDataGridView.SysDataGridView dataGridView_MailItems;
        private NonFlickerSplitContainer splitContainer2;
        private System.Windows.Forms.ImageList journalImageList;

        /// <summary>
        /// InitializeComponent must run first, because Init uses the grid and journalImageList that
        /// it creates.
        /// </summary>
        public SysJournalControl()
        {
            InitializeComponent();
            Init();
        }

        private void dataGridView_MailItems_CellClick(Object sender, DataGridViewCellEventArgs e)
        {
            string METHOD_NAME = "dataGridView_MailItems_CellClick";
            try
            {
                // A header click gives RowIndex -1, which is ignored.
                if (e.RowIndex < 0) return;
                // If the cell holds anything other than a JournalID, the cast throws and the
                // exception is logged, so no detail is shown.
                var ContactID = (JournalID)dataGridView_MailItems["JournalID", e.RowIndex].Value;
                showDetailJournal(ContactID);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exp);
            }
        }

        /// <summary>
        /// Returns null when the host has no handler or when the handler throws.
        /// </summary>
        private byte[] m_objDetailJournal_EventGetSelectedAttachmentData(object SelectedAttachmentID)
        {
            string METHOD_NAME = "m_objDetailJournal_EventGetSelectedAttachmentData";
            byte[] record = null;
            try
            {
                if(EventGetSelectedAttachmentData!=null) record = EventGetSelectedAttachmentData(SelectedAttachmentID);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exp);
            }
            return record;
        }

        /// <summary>
        /// The order matters: the presenter creates the table, the columns must exist before
        /// addCheckBox measures the header of column 0, and binding comes last.
        /// </summary>
        private void Init()
        {
            string METHOD_NAME = "Init";
            try
            {
                m_objJournalPresenter = new JournalPresenter();

                CreateColumnforGridView();
                ckBox = new CheckBox();
                addCheckBox();
                dataGridView_MailItems.SetVirtualDataSource(m_objJournalPresenter.JournalDT);
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, e);
            }
        }

        private void CreateColumnforGridView()
        {
            string METHOD_NAME = "AddColumnToGridView";
            try
            {
                // Column order is relied on: CHECKITEM is index 0, where addCheckBox places the
                // checkbox, and IsAttachment is index 1, which gets the header image below.
                // JournalID is the only column added with false as the third argument.
                DataStore.AddColumnsToDataGridView("CHECKITEM", "", true, ColumnType.Checkbox,
                                                   ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("IsAttachment", "", true, ColumnType.Image, ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("EntryType", ResourceFetcher.JournalGridColDispNames.ENTRYTYPE, true, ColumnType.TextBox,
                                                   ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("Subject", ResourceFetcher.JournalGridColDispNames.SUBJECT, true, ColumnType.TextBox,
                                                   ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("StartDate", ResourceFetcher.JournalGridColDispNames.START, true, ColumnType.TextBox,
                                                   ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("Duration", ResourceFetcher.JournalGridColDispNames.DURATION, true, ColumnType.TextBox,
                                                   ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("Company", ResourceFetcher.JournalGridColDispNames.COMPANY, true, ColumnType.TextBox,
                                                   ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("Contact", ResourceFetcher.JournalGridColDispNames.CONTACTNAME, true, ColumnType.TextBox,
                                                   ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("Category", ResourceFetcher.JournalGridColDispNames.CATEGORY, true, ColumnType.TextBox,
                                                   ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("JournalID", ResourceFetcher.JournalGridColDispNames.JOURNALID, false, ColumnType.TextBox,
                                                   ref dataGridView_MailItems);

                // The checkbox and attachment-icon columns are fixed at 17 pixels and cannot be
                // resized.
                dataGridView_MailItems.Columns["CHECKITEM"].Width = 17;
                dataGridView_MailItems.Columns["CHECKITEM"].Resizable = DataGridViewTriState.False;

                dataGridView_MailItems.Columns["IsAttachment"].Width = 17;
                dataGridView_MailItems.Columns["IsAttachment"].Resizable = DataGridViewTriState.False;

                dataGridView_MailItems.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
                // Index 1 is the IsAttachment column, which gets the attachment icon as its header
                // image.
                DataStore.AddImageToDataGridViewColumnHeader(1, journalImageList.Images["Attachment"], ref dataGridView_MailItems);
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Each call adds a row and updates the grid while holding the shared lock, so loading many
        /// items updates the grid once per item.
        /// </summary>
        public void AddJournal(JournalItem journalObj)
        {
            string METHOD_NAME = "AddJournal";
            try
            {
                lock (ObjLock)
                {
                    m_objJournalPresenter.AddJournal(journalObj, journalImageList);
                    dataGridView_MailItems.UpdateSysGridView();
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, e);
            }
            finally
            {
                journalObj = null;
            }
        }

        private void addCheckBox()
        {
            try
            {
                // Column 0 and row -1 give the header cell of the checkbox column; the position is
                // computed once, in Init.
                Rectangle rect = dataGridView_MailItems.GetCellDisplayRectangle(0, -1, true);
                ckBox.Size = new System.Drawing.Size(18, 18);
                ckBox.BackColor = Color.Transparent;
                ckBox.Location = rect.Location;
                // Overrides the previous assignment, moving the box 8 pixels right and 2 pixels
                // down from the header cell's corner.
                ckBox.Location = new Point(rect.Location.X + 8,
                rect.Location.Y + 2);
                dataGridView_MailItems.Controls.Add(ckBox);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "addCheckBox", exp);
            }
        }

        internal delegate void UpdateUI(DataRow p_obj);
        /// <summary>
        /// Creates the detail control on the first click only, clearing anything already in Panel2.
        /// Later clicks reuse it and only call AssignValues, which gets null when no
        /// OnFetchingJournal handler is attached.
        /// </summary>
        private void showDetailJournal(JournalID journalID)
        {
            string METHOD_NAME = "showDetailJournal";
            object journalObj = null;
            try
            {
                if (OnFetchingJournal != null) journalObj = OnFetchingJournal(journalID);
                if (m_objDetailJournal == null)
                {
                  m_objDetailJournal = new DetailJournalControl();
                    m_objDetailJournal.Dock = DockStyle.Fill;
                    m_objDetailJournal.EventGetSelectedAttachmentData += m_objDetailJournal_EventGetSelectedAttachmentData;
                    splitContainer2.Panel2.Controls.Clear();
                    splitContainer2.Panel2.Controls.Add(m_objDetailJournal);
                }
                m_objDetailJournal.AssignValues(journalObj);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exp);
            }
            finally
            {
                journalObj = null;
            }

        }

        /// <summary>
        /// Reads the label and all ten header texts again from ResourceFetcher. A column name
        /// missing from the grid makes the indexer return null, so the exception is logged and the
        /// remaining headers are skipped.
        /// </summary>
        private void initialiseLoacalString()
        {
            string METHOD_NAME = "initialiseLoacalString";
            try
            {
                lblJournalName.Text = ResourceFetcher.JournalOtherProperty.JOURNAL_LABEL;
               
                dataGridView_MailItems.Columns["CHECKITEM"].HeaderText   = ResourceFetcher.JournalGridColDispNames.CHECKITEM;
                dataGridView_MailItems.Columns["IsAttachment"].HeaderText   = ResourceFetcher.JournalGridColDispNames.ISATTACH;
                dataGridView_MailItems.Columns["EntryType"].HeaderText   = ResourceFetcher.JournalGridColDispNames.ENTRYTYPE;
                dataGridView_MailItems.Columns["Subject"].HeaderText     = ResourceFetcher.JournalGridColDispNames.SUBJECT;
                dataGridView_MailItems.Columns["StartDate"].HeaderText   = ResourceFetcher.JournalGridColDispNames.START;
                dataGridView_MailItems.Columns["Duration"].HeaderText    = ResourceFetcher.JournalGridColDispNames.DURATION;
                dataGridView_MailItems.Columns["Company"].HeaderText     = ResourceFetcher.JournalGridColDispNames.COMPANY;
                dataGridView_MailItems.Columns["Contact"].HeaderText     = ResourceFetcher.JournalGridColDispNames.CONTACTNAME;
                dataGridView_MailItems.Columns["Category"].HeaderText    = ResourceFetcher.JournalGridColDispNames.CATEGORY;
                dataGridView_MailItems.Columns["JournalID"].HeaderText   = ResourceFetcher.JournalGridColDispNames.JOURNALID;
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exp);
            }
        }

        /// <summary>
        /// SelectedLanguage is set before the strings are read again, so that ResourceFetcher
        /// returns text in the new language. The detail control is updated only if it has already
        /// been created.
        /// </summary>
        public void ChangeLanguage(string p_strLanguage)
        {
            string METHOD_NAME = "ChangeLanguage";
            try
            {
                ResourceMapper.SelectedLanguage = p_strLanguage;
                initialiseLoacalString();
                if (m_objDetailJournal != null) m_objDetailJournal.ChangeLanguage();

            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exp);
            }
        }

        /// <summary>
        /// Only repaints the grid; it does not add or remove data.
        /// </summary>
        internal void RefreshGrid()
        {
            string METHOD_NAME = "RefreshGrid";
            try
            {
                dataGridView_MailItems.Refresh();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exp);
            }
        }

        /// <summary>
        /// The components container owns journalImageList, which was created with it, so the image
        /// list is disposed here.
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
        /// tblMain has a 30-pixel header row (icon and label) and a fill row holding the horizontal
        /// split container, with the grid in Panel1 and Panel2 left empty for the detail control.
        /// The image list keys "Attachment" and "Empty" set here are the ones JournalPresenter
        /// looks up. The grid is read-only, in virtual mode, selects whole rows, and has its
        /// CellClick handler attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysJournalControl));
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.pblSwitchBtn = new System.Windows.Forms.Panel();
            this.lblJournalName = new System.Windows.Forms.Label();
            this.pbxContact = new System.Windows.Forms.PictureBox();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLoadView = new System.Windows.Forms.Panel();
            this.journalImageList = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer2 = new NonFlickerSplitContainer();
            this.dataGridView_MailItems = new GalneVan.Tools.SysDataGridView.SysDataGridView();
            this.pblSwitchBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxContact)).BeginInit();
            this.tblMain.SuspendLayout();
            this.pnlLoadView.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_MailItems)).BeginInit();
            this.SuspendLayout();
            // 
            // pblSwitchBtn
            // 
            this.pblSwitchBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pblSwitchBtn.BackgroundImage")));
            this.pblSwitchBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pblSwitchBtn.Controls.Add(this.lblJournalName);
            this.pblSwitchBtn.Controls.Add(this.pbxContact);
            this.pblSwitchBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pblSwitchBtn.Location = new System.Drawing.Point(0, 0);
            this.pblSwitchBtn.Margin = new System.Windows.Forms.Padding(0);
            this.pblSwitchBtn.Name = "pblSwitchBtn";
            this.pblSwitchBtn.Size = new System.Drawing.Size(803, 30);
            this.pblSwitchBtn.TabIndex = 0;
            // 
            // lblJournalName
            // 
            this.lblJournalName.AutoSize = true;
            this.lblJournalName.BackColor = System.Drawing.Color.Transparent;
            this.lblJournalName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJournalName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblJournalName.Location = new System.Drawing.Point(33, 8);
            this.lblJournalName.Name = "lblJournalName";
            this.lblJournalName.Size = new System.Drawing.Size(52, 14);
            this.lblJournalName.TabIndex = 15;
            this.lblJournalName.Text = "Journal";
            // 
            // pbxContact
            // 
            this.pbxContact.BackColor = System.Drawing.Color.Transparent;
            this.pbxContact.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbxContact.BackgroundImage")));
            this.pbxContact.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxContact.ErrorImage = null;
            this.pbxContact.Location = new System.Drawing.Point(9, 6);
            this.pbxContact.Name = "pbxContact";
            this.pbxContact.Size = new System.Drawing.Size(18, 18);
            this.pbxContact.TabIndex = 14;
            this.pbxContact.TabStop = false;
            // 
            // tblMain
            // 
            this.tblMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.pblSwitchBtn, 0, 0);
            this.tblMain.Controls.Add(this.pnlLoadView, 0, 1);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 2;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Size = new System.Drawing.Size(803, 547);
            this.tblMain.TabIndex = 1;
            // 
            // pnlLoadView
            // 
            this.pnlLoadView.Controls.Add(this.splitContainer2);
            this.pnlLoadView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLoadView.Location = new System.Drawing.Point(0, 30);
            this.pnlLoadView.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLoadView.Name = "pnlLoadView";
            this.pnlLoadView.Size = new System.Drawing.Size(803, 517);
            this.pnlLoadView.TabIndex = 1;
            // 
            // journalImageList
            // 
            this.journalImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("journalImageList.ImageStream")));
            this.journalImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.journalImageList.Images.SetKeyName(0, "Attachment");
            this.journalImageList.Images.SetKeyName(1, "Empty");
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.splitContainer2.Panel1.Controls.Add(this.dataGridView_MailItems);
            this.splitContainer2.Panel1.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitContainer2.Panel2.BackgroundImage")));
            this.splitContainer2.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.splitContainer2.Size = new System.Drawing.Size(803, 517);
            this.splitContainer2.SplitterDistance = 202;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 1;
            // 
            // dataGridView_MailItems
            // 
            this.dataGridView_MailItems.AllowUserToAddRows = false;
            this.dataGridView_MailItems.AllowUserToDeleteRows = false;
            this.dataGridView_MailItems.AllowUserToResizeColumns = false;
            this.dataGridView_MailItems.AllowUserToResizeRows = false;
            this.dataGridView_MailItems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_MailItems.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_MailItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView_MailItems.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridView_MailItems.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            headerCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_MailItems.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dataGridView_MailItems.ColumnHeadersHeight = 20;
            this.dataGridView_MailItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_MailItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_MailItems.EnableHeadersVisualStyles = false;
            this.dataGridView_MailItems.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.dataGridView_MailItems.Location = new System.Drawing.Point(1, 0);
            this.dataGridView_MailItems.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridView_MailItems.Name = "dataGridView_MailItems";
            this.dataGridView_MailItems.PagingSize = 0;
            this.dataGridView_MailItems.ReadOnly = true;
            this.dataGridView_MailItems.RowHeadersVisible = false;
            this.dataGridView_MailItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_MailItems.Size = new System.Drawing.Size(801, 201);
            this.dataGridView_MailItems.TabIndex = 1;
            this.dataGridView_MailItems.VirtualMode = true;
            this.dataGridView_MailItems.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_MailItems_CellClick);
            // 
            // SysJournalControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblMain);
            this.Name = "SysJournalControl";
            this.Size = new System.Drawing.Size(803, 547);
            this.pblSwitchBtn.ResumeLayout(false);
            this.pblSwitchBtn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxContact)).EndInit();
            this.tblMain.ResumeLayout(false);
            this.pnlLoadView.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_MailItems)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
