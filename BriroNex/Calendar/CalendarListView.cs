/*
 * A WinForms control that lists calendar appointments in a grid with a check-box column and an
 * attachment-icon column. It keeps two tables: the full item set, and a filtered copy for one
 * folder that the grid is bound to. Construction builds the columns, places a select-all check box
 * on the first column header, binds an empty list, and only then creates the presenter that
 * AddCalendar needs. Choosing a folder rebinds the grid, syncs the header box with the row check
 * marks, selects the first row and raises OnFetchingCalendar. Grid updates that may run off the UI
 * thread are marshalled back with Invoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using TORTEZA.SysMessagingItems;
using SelriVel.Component.LoggingServices;
using SelriVel.UI.MailPreview;
using SelriVel.UI.Component;
using SessionManager;

namespace GalneVan.Widgets.BriroNex.Calendar
{
   public class CalendarListView : UserControl
    {
       /// <summary>
       /// Set just before code changes m_chkBox.Checked, so the CheckedChanged handler can tell
       /// that change from a user click; the handler clears it again.
       /// </summary>
       bool m_bCheckTopCkBoxIndirectly;
       /// <summary>
       /// Fixed pixel widths for the CheckItem and IsAttachment columns; ResizeGridColumn applies
       /// them again after every refresh because the grid fills its width.
       /// </summary>
       int CheckBoxColumnWidth;
       int AttachImgColumnWidth;

       /// <summary>
       /// Every calendar row, across all folders; the grid never binds to this table directly.
       /// </summary>
       private DataTable m_objAllCalendarDT;
       /// <summary>
       /// Rows for the current folder, bound to the grid; after a folder filter this is a separate
       /// copy, so check marks must be written to both tables.
       /// </summary>
       private DataTable m_SelectedCalendarDT;
       CheckBox m_chkBox;
       ContextMenuStrip ObjContextMenu;
       CalendarPresenter m_objPresent;

       private System.ComponentModel.IContainer components;
       private GalneVan.Tools.SysDataGridView.SysDataGridView sysDataGridCalendarView;
       private TableLayoutPanel tblCalendarList;
       private ImageList AttachmentImageList;

       //Delegate and event to Bind to Selected calendar in preview pane
       public delegate object FetchCalendarObject(object p_obj);
       /// <summary>
       /// Raised with the CalendarID of the first grid row after a folder is bound, or with null
       /// when the folder has no rows.
       /// </summary>
       public event FetchCalendarObject OnFetchingCalendar;

       public delegate Dictionary<string, HighlightTokens[]> OnGetHightlightTokenDelegate();
       public event OnGetHightlightTokenDelegate OnGetHightlightToken;

        public delegate void OnMouseRightCLick();
        public event OnMouseRightCLick e_OnMouseRightCLick;

       //Property for Calendar Listview Datatable
       public DataTable CalendarDataTable
       {
           get { return m_SelectedCalendarDT; }
           set
           {
               if (m_SelectedCalendarDT != null)
                   m_SelectedCalendarDT = value;
               else
                   m_SelectedCalendarDT = DataStore.GetEmptyCalendarFieldsDT();
           }
       }
       internal DataTable AllCalendarDataTable
       {
           get { return m_objAllCalendarDT; }
           set
           {
               if (m_objAllCalendarDT != null)
                   m_objAllCalendarDT = value;
               else
                   m_objAllCalendarDT = DataStore.GetEmptyCalendarFieldsDT();
           }
       }
        public ContextMenuStrip Context_RightClick_Menu
        {
            get
            {
                return  ObjContextMenu;
            }

            set { ObjContextMenu = value; }
        }
       //Constructor with empty datatable
       public CalendarListView()
       {
           m_bCheckTopCkBoxIndirectly = false;    
           CheckBoxColumnWidth = 25;
           AttachImgColumnWidth = 19;

           m_objAllCalendarDT = null;
           m_SelectedCalendarDT = null;

           m_chkBox = null;
           ObjContextMenu = null;
           m_objPresent = null;
           components = null;


           string p_strMethodName = "CalendarListView[default]";
           try
           {
               InitializeComponent();
               // Starts with an empty full table, so any folder filter on it yields no rows until
               // data is supplied through AllCalendarDataTable.
               m_objAllCalendarDT = DataStore.GetEmptyCalendarFieldsDT();
               Init();
           }
           catch (Exception er)
           {
               // Errors are logged, not rethrown, so a failure here can leave the control partly
               // built, for example with no presenter.
               MainUserControl.LogError("CalendarListView", p_strMethodName, er);
           }
       }

       //Main Constructor with GridView and attached columns for
       //that mailbox which bind CalendarInfo with calendar control
       public CalendarListView(DataTable p_objCalendarDT)
       {
           m_bCheckTopCkBoxIndirectly = false;
           CheckBoxColumnWidth = 25;
           AttachImgColumnWidth = 19;
           m_objAllCalendarDT = null;
           m_SelectedCalendarDT = null;
           m_chkBox = null;
           ObjContextMenu = null;
           m_objPresent = null;
           components = null;
           string p_strMethodName = "CalendarListView[Datatable]";
           try
           {
               InitializeComponent();
               // The given table becomes the full set; the grid still starts empty because Init
               // binds the empty folder.
               m_objAllCalendarDT = p_objCalendarDT;
               Init();
           }
           catch (Exception er)
           {
               MainUserControl.LogError("CalendarListView", p_strMethodName, er);
           }
       }
       //Create GridView,Check Box and it's event for top header
       private void Init()
       {
           string p_strMethodName = "Init";
           try
           {
               // Columns must exist before AddCheckBox runs, since it places the box over the
               // header cell of column 0, which is CheckItem.
               CreateColumnforGridView();
               m_chkBox = new CheckBox();
               m_chkBox.CheckedChanged += new EventHandler(m_chkBox_CheckedChanged);
               AddCheckBox();
               // An empty folder ID creates or clears the selected table and binds it, so the grid
               // starts with no rows and the header box disabled.
               SetCalendarOfSelectedFolder(string.Empty);
               // Created last; AddCalendar calls this presenter, so it fails if Init stopped
               // earlier.
               m_objPresent = new CalendarPresenter();
           }
           catch(Exception er)
           {
               MainUserControl.LogError("CalendarListView", p_strMethodName, er);
           }
       }

       /// <summary>
       /// To add an Calendar with calendar list
       /// </summary>
       public DataRow AddCalendar(AppointmentItem p_objCalendar)
       {
           string p_strMethodName = "AddCalendar";
           DataRow NewRow = null;
           try
           {
               // The row takes the selected table's schema; it is added only to that table, not to
               // the full table.
               NewRow = this.CalendarDataTable.NewRow();
               m_objPresent.GetCalendarRow(p_objCalendar, ref NewRow, AttachmentImageList);
               this.CalendarDataTable.Rows.Add(NewRow);
               SetDefaultCellStyle();
           }
           catch (Exception er)
           {
               MainUserControl.LogError("CalendarListView", p_strMethodName, er);
           }
           finally
           {
           }
           // Null if creating the row threw; if a later step threw, the row is returned even
           // though it may not be in the table.
           return NewRow;
       }
        private delegate void SetCellStyle();
        private void SetDefaultCellStyle()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new SetCellStyle(SetDefaultCellStyle));
                }
                else
                {
                    // With NullValue cleared, rows that have no attachment image show a blank cell
                    // instead of the grid's default missing-image picture.
                    if (sysDataGridCalendarView.Columns["IsAttachment"] != null)
                        sysDataGridCalendarView.Columns["IsAttachment"].DefaultCellStyle.NullValue = null;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarListView", "SetDefaultCellStyle", ex);
            }
        }
       //To get a set of calendar items applying momentry filtering because of selected folder in the folder tree.
       //And that comprehensive set will be binded to Calendar listview
       public int SetCalendarOfSelectedFolder(string p_StrUniqFolderID)
       {
           string p_StrMethodName = "SetCalendarOfSelectedFolder";
           string strCalendarId = string.Empty;
           DataView dv = null;
           try
           {
               // Doubling single quotes keeps the RowFilter string literal intact; an ID of O'Neil
               // becomes the filter FolderIDString= 'O''Neil'.
               if (!string.IsNullOrEmpty(p_StrUniqFolderID))
               {
                   // This sets the RowFilter on the full table's DefaultView, and the filter stays
                   // on that view after this call; ToTable then copies the matching rows into a
                   // new table.
                   dv = m_objAllCalendarDT.DefaultView;
                   dv.RowFilter = "FolderIDString= '" + p_StrUniqFolderID.Replace("'", "''") + "'";
                   m_SelectedCalendarDT = dv.ToTable();
               }
               else
               {
                   if (m_SelectedCalendarDT != null)
                   {
                       m_SelectedCalendarDT.Rows.Clear();
                   }
                   else
                   {
                       m_SelectedCalendarDT = DataStore.GetEmptyCalendarFieldsDT();
                   }
               }
               sysDataGridCalendarView.SetVirtualDataSource(m_SelectedCalendarDT);
               this.UpdateGrid();
               // The header box is synced to the new rows before refreshing, so a folder whose
               // rows are all checked shows it ticked.
               CheckUncheckOnlyTopCkBox();
               RefreshDataGridView();
               // Selecting the first row and raising the event keeps the preview pane in step with
               // the list; with no rows it is told to clear by getting null.
               if (sysDataGridCalendarView.RowCount > 0)
               {
                   sysDataGridCalendarView.Rows[0].Selected = true;
                   if (OnFetchingCalendar != null)
                       OnFetchingCalendar(sysDataGridCalendarView.SelectedRows[0].Cells["CalendarID"].Value);
               }
               else
               {
                   if (OnFetchingCalendar != null)
                       OnFetchingCalendar(null);
               }
           }
           catch (Exception er)
           {
               MainUserControl.LogError("CalendarListView", p_StrMethodName, er);
           }
           // Outside the try, so a count is returned even when binding failed.
           return sysDataGridCalendarView.Rows.Count;
       }
       //To reset the top checkbox depending on whether all calendar items are checked
       public void CheckUncheckOnlyTopCkBox()
       {
           string p_strMethodName = "CheckUncheckOnlyTopCkBox";
           try
           {
               // Checked only when there is at least one row and every row is checked: 3 of 3
               // ticks the box, 2 of 3 or an empty list clears it.
               if (m_SelectedCalendarDT.Rows.Count > 0 && m_SelectedCalendarDT.Select("CheckItem= true").Length == m_SelectedCalendarDT.Rows.Count)
               {
                   // The flag is set only when Checked will really change; CheckedChanged fires
                   // only on a change, so setting it otherwise would leave the flag on and swallow
                   // the user's next click.
                   if (!m_chkBox.Checked)
                   {
                       m_bCheckTopCkBoxIndirectly = true;
                       m_chkBox.Checked = true;
                   }
               }
               else
               {
                   if (m_chkBox.Checked)
                   {
                       m_bCheckTopCkBoxIndirectly = true;
                       m_chkBox.Checked = false;
                   }
               }
           }
           catch (Exception er)
           {
               MainUserControl.LogError("CalendarListView", p_strMethodName, er);
           }
       }
       //Cross-thread manuplation's delegate
       internal delegate void UpdateUI();
       //To update gridview and synch the view with its datasource.
       public void UpdateGrid()
       {
           string p_strMethodName = "UpdateGrid";
           try
           {
               // UpdateUI wraps this same method, so a call from a worker thread runs again on the
               // UI thread.
               if (this.InvokeRequired)
               {
                   this.Invoke(new UpdateUI(UpdateGrid));
               }
               else
               {
                  sysDataGridCalendarView.UpdateSysGridView();
                  // The header box is usable only while the grid has rows.
                  if (sysDataGridCalendarView.RowCount > 0)
                      m_chkBox.Enabled = true;
                  else
                      m_chkBox.Enabled = false;
               }
           }
           catch (Exception er)
           {
               MainUserControl.LogError("CalendarListView", p_strMethodName, er);
           }

       }
       //To create a top header Check Box and place into gridview
       private void AddCheckBox()
       {
           try
           {
               // Row index -1 gives the header cell of column 0; the box is inset 5 by 2 pixels
               // inside it.
               Rectangle rect = sysDataGridCalendarView.GetCellDisplayRectangle(0, -1, true);
               m_chkBox.Size = new Size(18, 18);
               m_chkBox.BackColor = Color.Transparent;
               // Starts disabled; UpdateGrid enables it once rows are bound.
               m_chkBox.Enabled = false;
               m_chkBox.Location = rect.Location;
               m_chkBox.Location = new Point(rect.Location.X + 5, rect.Location.Y + 2);
               sysDataGridCalendarView.Controls.Add(m_chkBox);
           }
           catch (Exception er)
           {
               MainUserControl.LogError("CalendarListView", "addCheckBox", er);
           }
       }
       //Event that raises whenever user is trying to check all checkboxes including header checkbox
       private void m_chkBox_CheckedChanged(object sender, EventArgs e)
       {
           string p_strMethodName = "m_chkBox_CheckedChanged";
           try
           {
               //If user is not checking UncheckingTopCheckbox
               if (!m_bCheckTopCkBoxIndirectly)
               {
                   // The box stays disabled until CheckAllCheckBox finishes, so a second click
                   // cannot start an overlapping pass.
                   this.EnableDisableTopCKBox(false);
                   if (this.m_SelectedCalendarDT != null && m_SelectedCalendarDT.Rows.Count > 0)
                   {
                       // The thread body immediately hands the whole loop back to the UI thread
                       // through Invoke, so the rows are changed on the UI thread.
                       Thread p_objCheckAllChks = new Thread(CheckAllCheckBox);
                       p_objCheckAllChks.Start();
                   }

               }
               else
               {
                   m_bCheckTopCkBoxIndirectly = false;
               }
           }
           catch(Exception er)
           {
               MainUserControl.LogError("CalendarListView", p_strMethodName, er);
           }
       }
       //Called from Thread which checks all Checkboxes including header Checkbox
        [STAThread]
       private void CheckAllCheckBox()
       {
           string p_strMethodName = "CheckAllCheckBox";
           string strCalendarId = string.Empty;
           DataRow[] Result;
           int chkcounter = 0;
           try
           {
               if (this.InvokeRequired)
               {
                   this.Invoke(new UpdateUI(CheckAllCheckBox));
                   return;
               }
               // Each row takes the header box's current state, and the row with the same
               // CalendarID in the full table is updated too, because the selected table is a
               // separate copy.
               for (int nIterator = 0; nIterator < m_SelectedCalendarDT.Rows.Count; nIterator++)
               {
                   m_SelectedCalendarDT.Rows[nIterator]["CheckItem"] = m_chkBox.Checked;
                   strCalendarId = Convert.ToString(m_SelectedCalendarDT.Rows[nIterator]["CalendarID"]);
                   // Quotes in the ID are doubled so the Select expression stays a valid string
                   // literal.
                   Result = m_objAllCalendarDT.Select("CalendarID= '" + strCalendarId.Replace("'", "''") + "'");
                   if (Result.Length != 0)
                       Result[0]["CheckItem"] = (bool)m_SelectedCalendarDT.Rows[0]["CheckItem"];
                   ++chkcounter;
                   // Refreshes the grid every 200 rows to show progress: 450 rows give refreshes
                   // after rows 200 and 400, then a final one after the loop.
                   if (chkcounter == 200)
                   {
                       this.RefreshDataGridView();
                       chkcounter = 0;
                   }
               }
               EnableDisableTopCKBox(true);
               RefreshDataGridView();
           }
           catch (Exception er)
           {
               MainUserControl.LogError("CalendarListView", p_strMethodName, er);
           }
           finally
           {
               // Cleared in all cases, so a failed pass cannot leave later user clicks ignored.
               m_bCheckTopCkBoxIndirectly = false;
           }

       }
       //To refresh GridView
        [STAThread]
       public void RefreshDataGridView()
       {
           string p_strMethodName = "RefreshDataGridView";
           try
           {
               if (this.InvokeRequired)
               {
                   this.Invoke(new UpdateUI(RefreshDataGridView));
               }
               else
               {
                   sysDataGridCalendarView.Refresh();
                   // Fixed column widths are restored after each refresh, because Fill sizing can
                   // change them.
                   ResizeGridColumn();
               }
           }
           catch (Exception er)
           {
               MainUserControl.LogError("CalendarListView", p_strMethodName, er);
           }
       }
       //To resize the fixed GridView columns
       private void ResizeGridColumn()
       {
           string p_strMethodName = "ResizeGridColumn";
           try
           {
               // Looks columns up by name; if CreateColumnforGridView has not added them yet, this
               // throws and the error is logged.
               sysDataGridCalendarView.Columns["CheckItem"].Width = CheckBoxColumnWidth;
               sysDataGridCalendarView.Columns["IsAttachment"].Width = AttachImgColumnWidth;
               sysDataGridCalendarView.Columns["CheckItem"].Resizable = DataGridViewTriState.False;
               sysDataGridCalendarView.Columns["IsAttachment"].Resizable = DataGridViewTriState.False;           
               sysDataGridCalendarView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
           }
           catch (Exception er)
           {
               MainUserControl.LogError("CalendarListView", p_strMethodName, er);
           }
       }

       //To create GridView columns
        [STAThread]
       private void CreateColumnforGridView()
       {
           string p_strMethodName = "CreateColumnforGridView";
           try
           {
               // Order matters: CheckItem must be column 0 for the header check box, and
               // IsAttachment column 1 for the header image added below.
               DataStore.AddColumnsToDataGridView("CheckItem", "", true, ColumnType.Checkbox, ref this.sysDataGridCalendarView);
               DataStore.AddColumnsToDataGridView("IsAttachment", "", true, ColumnType.Image, ref this.sysDataGridCalendarView);
               DataStore.AddColumnsToDataGridView("Has Attachmnet", "", false, ColumnType.TextBox, ref this.sysDataGridCalendarView);
               DataStore.AddColumnsToDataGridView("Subject", ResourceFetcher.CalendarGridColDispNames.SUBJECT, true, ColumnType.TextBox, ref this.sysDataGridCalendarView);
               DataStore.AddColumnsToDataGridView("Location", "", true, ColumnType.TextBox, ref this.sysDataGridCalendarView);
               DataStore.AddColumnsToDataGridView("StartDate", "", false, ColumnType.TextBox, ref this.sysDataGridCalendarView);
               DataStore.AddColumnsToDataGridView("End", "", false, ColumnType.TextBox, ref this.sysDataGridCalendarView);
               DataStore.AddColumnsToDataGridView("CalendarID", "", false, ColumnType.TextBox, ref this.sysDataGridCalendarView);

               ResizeGridColumn();
               // Header image of column 1, taken from the image list by the key Attachment.
               DataStore.AddImageToDataGridViewColumnHeader(1, AttachmentImageList.Images["Attachment"], ref this.sysDataGridCalendarView);
               this.sysDataGridCalendarView.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
           }
           catch (Exception er)
           {
               MainUserControl.LogError("CalendarListView", p_strMethodName, er);
           }
       }

       public delegate void EnableOrDisableGridDelegate(bool Enable);
       internal delegate void UpdateUIWithParam(object p_obj);
       //To Enbale disable Top check box in header
       private void EnableDisableTopCKBox(object p_bVal)
       {
           string p_strMethodName = "EnableDisableTopCKBox";
           bool bVal = false;
           try
           {
               if (this.InvokeRequired)
               {
                   this.Invoke(new UpdateUIWithParam(EnableDisableTopCKBox), new object[] { p_bVal });
               }
               else
               {
                   bVal = (bool)p_bVal;
                   m_chkBox.Enabled = bVal;
               }
           }
           catch (Exception er)
           {
               MainUserControl.LogError("CalendarListView", p_strMethodName, er);
           }
       }
       protected override void OnPaint(PaintEventArgs pe)
       {
           base.OnPaint(pe);
       }

       protected override void Dispose(bool disposing)
       {
           // Frees the components container, which owns the attachment image list.
           if (disposing && components != null)
           {
               components.Dispose();
           }
           base.Dispose(disposing);
       }

       /// <summary>
       /// Designer layout: a single-cell table holding a read-only, full-row-select grid that fills
       /// the control, plus a 16x16 image list for attachment icons; check marks change only
       /// through the bound table, never by editing grid cells.
       /// </summary>
       private void InitializeComponent()
       {
           this.components = new System.ComponentModel.Container();
           DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
           this.tblCalendarList = new TableLayoutPanel();
           this.sysDataGridCalendarView = new GalneVan.Tools.SysDataGridView.SysDataGridView();
           this.AttachmentImageList = new ImageList(this.components);
           this.tblCalendarList.SuspendLayout();
           ((System.ComponentModel.ISupportInitialize)(this.sysDataGridCalendarView)).BeginInit();
           this.SuspendLayout();
           // 
           // tblCalendarList
           // 
           this.tblCalendarList.ColumnCount = 1;
           this.tblCalendarList.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
           this.tblCalendarList.Controls.Add(this.sysDataGridCalendarView, 0, 0);
           this.tblCalendarList.Dock = DockStyle.Fill;
           this.tblCalendarList.Location = new Point(0, 0);
           this.tblCalendarList.Name = "tblCalendarList";
           this.tblCalendarList.RowCount = 1;
           this.tblCalendarList.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
           this.tblCalendarList.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
           this.tblCalendarList.Size = new Size(812, 525);
           this.tblCalendarList.TabIndex = 0;
           // 
           // sysDataGridCalendarView
           // 
           this.sysDataGridCalendarView.AllowUserToAddRows = false;
           this.sysDataGridCalendarView.AllowUserToDeleteRows = false;
           this.sysDataGridCalendarView.AllowUserToResizeRows = false;
           this.sysDataGridCalendarView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
           this.sysDataGridCalendarView.BackgroundColor = Color.White;
           this.sysDataGridCalendarView.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
           dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
           dataGridViewCellStyle1.BackColor = Color.AliceBlue;
           dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
           dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
           dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
           dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
           dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
           this.sysDataGridCalendarView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
           this.sysDataGridCalendarView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
           this.sysDataGridCalendarView.Dock = DockStyle.Fill;
           this.sysDataGridCalendarView.EnableHeadersVisualStyles = false;
           this.sysDataGridCalendarView.GridColor = Color.FromArgb(190, 218, 255);
           this.sysDataGridCalendarView.Location = new Point(3, 3);
           this.sysDataGridCalendarView.Name = "sysDataGridCalendarView";
           this.sysDataGridCalendarView.PagingSize = 0;
           this.sysDataGridCalendarView.ReadOnly = true;
           this.sysDataGridCalendarView.RowHeadersVisible = false;
           this.sysDataGridCalendarView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
           this.sysDataGridCalendarView.Size = new Size(806, 519);
           this.sysDataGridCalendarView.TabIndex = 0;
           // 
           // AttachmentImageList
           // 
           this.AttachmentImageList.ColorDepth = ColorDepth.Depth8Bit;
           this.AttachmentImageList.ImageSize = new Size(16, 16);
           this.AttachmentImageList.TransparentColor = Color.Transparent;
           // 
           // CalendarListView
           // 
           this.Controls.Add(this.tblCalendarList);
           this.Name = "CalendarListView";
           this.Size = new Size(812, 525);
           this.tblCalendarList.ResumeLayout(false);
           ((System.ComponentModel.ISupportInitialize)(this.sysDataGridCalendarView)).EndInit();
           this.ResumeLayout(false);
       }
    }
}
