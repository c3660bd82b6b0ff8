/*
 * Shows calendar items in a virtual-mode grid with an image-based select column and a header
 * checkbox. It raises events so other code can react to clicks, right-clicks, header changes and
 * export. The Load handler builds the grid from the column table given to the constructor and
 * places the header checkbox on top of it. Data then arrives through AssignDataTable, and the
 * grid-updating public methods re-run themselves on the grid's UI thread. Selection lives in the
 * grid's cached DataTable as a checked or unchecked image in the "Select All" column, kept in step
 * by cell clicks and the header checkbox. The ProcessChkedChange flag stops a header change made
 * in code from re-marking every row.
 */
#region Namespace Declaration

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools.SysGridView2;
using GalneVan.Tools.SysMVPCommon;
using GalneVan.Tools.SysTableLayout;
using GalneVan.Tools.SysButton;
using GalneVan.Tools.SysGridView2.Objects;
using System.Linq;
using GalneVan.Tools.SysGridView2.Enumerators;
using DevComponents.DotNetBar.SuperGrid;
#endregion

namespace GalneVan.Widgets.BriroNex
{
    public class CalendarsViewUserControl : MVPUserControlView
    {
        #region Variable declaration

        /// <summary>
        /// Header select-all checkbox, created in the Load handler and added as a child of the
        /// grid; it is null until Load runs.
        /// </summary>
        CheckBox m_CkBox = null;
        /// <summary>
        /// Select-all intent stored by CheckCkBox or StoreCkBoxValue; RowsAdded reads it to set the
        /// header state and the mark of newly added rows.
        /// </summary>
        private bool CKBoxValue = false;
        /// <summary>
        /// When false, the next CheckedChanged only resets this flag and returns, so a header
        /// change made in code does not rewrite every row's mark; CheckStateChanged also sets it
        /// back to true.
        /// </summary>
        private bool ProcessChkedChange = true;
       
        #endregion

        #region Class Cunstruted

        public delegate void GetCalendarObject(Object p_CalendarObj);
        /// <summary>
        /// Raised on every left-click on a non-empty grid with the value of cell 9 of the active
        /// row; it is called without a null check, so it needs a subscriber or the click ends in
        /// the logged exception path.
        /// </summary>
        public event GetCalendarObject eGetCalendarObject;
        public delegate void del_Export_From_Grid(object p_CalId, int RowIndex, int ColumnIndex);
        /// <summary>
        /// Raised by the export button with the current calendar object and the last clicked cell
        /// position.
        /// </summary>
        public event del_Export_From_Grid eve_del_Export_From_Grid;
        public delegate void del_RightClick(object p_MailId, int RowIndex, int ColumnIndex);
        /// <summary>
        /// Raised on a right-click with the clicked row's object; that click then skips selection
        /// toggling and eGetCalendarObject.
        /// </summary>
        public event del_RightClick evt_RightClick;

        /// <summary>
        /// Column definitions from the constructor: Load builds grid columns from it, CellPainting
        /// reads header images from its ExtendedProperties, and DisposeMembers disposes it, so the
        /// control takes ownership of the caller's table.
        /// </summary>
        DataTable m_DataTable = null;
        Common m_objCommon = new Common();

        public bool HeaderCheckDisable = false;
        public bool HeaderCheckboxVal;

        public SysDataGridView2 sysDataGridView = null;

        public CalendarsViewUserControl()
        {
            InitializeComponent();
        }

        public delegate void del_TopCkBoxChecked(bool p_Checked);
        /// <summary>
        /// Raised when the user changes the header checkbox by mouse or keys, carrying its Checked
        /// value after Indeterminate has been turned into Unchecked.
        /// </summary>
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;

        /// <summary>
        /// Cell position of the last grid click, passed on with the export event; select-all resets
        /// RowIndex to 0.
        /// </summary>
        int RowIndex = 0, ColumnIndex = 0;
        bool m_bIsExportSelected = false;
        /// <summary>
        /// Static, so every instance of this control shares one current calendar object: set by
        /// clicks, set to the last row's Tag by select-all, and cleared by unselect-all.
        /// </summary>
        public static Object f_CalendarObj;
        /// <summary>
        /// Keeps the column table for the Load handler and starts with export disabled until data
        /// arrives.
        /// </summary>
        public CalendarsViewUserControl(DataTable p_ColsDataTable)
        {
            InitializeComponent();
            sysBtnExport.Enabled = false;
            m_DataTable = p_ColsDataTable;
            DataGridViewColumn p_GridColumn = null;
            

            foreach (DataColumn dataColumn in p_ColsDataTable.Columns)
            {
                if (dataColumn.DataType == typeof(Boolean))
                {
                    p_GridColumn = new DataGridViewCheckBoxColumn();
                }
                else if (dataColumn.DataType == typeof(Image) || dataColumn.DataType == typeof(Bitmap))
                {
                    p_GridColumn = new DataGridViewImageColumn();
                    p_GridColumn.DefaultCellStyle.NullValue = null;
                }
                else
                {
                    p_GridColumn = new DataGridViewTextBoxColumn();
                }
                if (dataColumn.ColumnName == "Select All" || dataColumn.DataType == typeof(Bitmap))
                {
                    p_GridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    p_GridColumn.Name = dataColumn.ColumnName;
                    p_GridColumn.HeaderText = "";
                    p_GridColumn.Width = 20;
                    p_GridColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    p_GridColumn.Resizable = DataGridViewTriState.False;
                }
                else
                {
                    p_GridColumn.Name = dataColumn.ColumnName;
                }
                p_GridColumn.ValueType = dataColumn.DataType;
                if (Convert.ToBoolean(dataColumn.ExtendedProperties["Hidden"]))
                {
                    p_GridColumn.Visible = false;
                }
            }
        }

        /// <summary>
        /// Signature used to re-invoke AssignDataTable on the grid's UI thread.
        /// </summary>
        delegate void m_AssignDataTable(DataTable p_Dt);
        //Assign data table
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {

                // Off the UI thread, the button and checkbox are first updated through their own
                // Invoke calls, then the whole method re-runs on the grid's thread, which sets
                // them again before loading the data.
                if (sysBtnExport.InvokeRequired)
                {
                    sysBtnExport.Invoke((MethodInvoker)(delegate
                    {
                        sysBtnExport.Enabled = true;

                    }));

                }
                // Needs Load to have run: m_CkBox and sysDataGridView are null before that, and
                // the resulting exception is only logged.
                if (this.m_CkBox.InvokeRequired)
                {
                    this.m_CkBox.Invoke((MethodInvoker)(delegate
                    {
                        this.m_CkBox.Checked = false;
                    }));

                }
                if (this.sysDataGridView.InvokeRequired)
                {
                    sysDataGridView.Invoke(new m_AssignDataTable(AssignDataTable), new object[] { p_DataTable });
                    return;
                }
                sysBtnExport.Enabled = true;
                // Unchecking before the new source is set lets CheckedChanged clear the marks in
                // the old cache; the header is enabled again below only for a non-null table.
                this.m_CkBox.Checked = false;
                this.sysDataGridView.SetVirtualDataSource(p_DataTable);
                if (p_DataTable != null && this.m_CkBox != null)
                    this.m_CkBox.Enabled = true;

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "AssignDataTable", ex);
            }
        }
        //Check CkeckBox
        public void CheckCkBox(bool p_Check)
        {
            try
            {
                // Storing CKBoxValue first keeps RowsAdded in step; setting Checked raises
                // CheckedChanged when the value differs, which marks or unmarks every cached row.
                CKBoxValue = p_Check;
                this.m_CkBox.Checked = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "CheckCkBox", ex);
            }
        }

        public void UpdateCurrentFolderName(string p_folderName)
        {
            try
            {
                // Sets only the header label and does not marshal like the grid methods do, so it
                // must be called on the UI thread.
                this.label_SectionName.Text = p_folderName;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "UpdateCurrentFolderName", ex);
            }
        }
        /// <summary>
        /// Signature for re-invoking UpdateCalendarsViewUserCtrl on the UI thread.
        /// </summary>
        delegate void m_Refresh();
        public void  UpdateCalendarsViewUserCtrl()
        {   
            try
            {
                // Re-runs itself on the grid's thread and returns, so UpdateSysGridView always
                // runs on the UI thread.
                if (this.sysDataGridView.InvokeRequired)
                {
                    this.sysDataGridView.Invoke(new m_Refresh(UpdateCalendarsViewUserCtrl));
                    return;
                }
                this.sysDataGridView.UpdateSysGridView();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "Refresh", ex);
            }
        }
        public void HeaderCheckBox_CheckedChanged(bool CheckBoxVal)
        {
        }
        // Key Short Cut For Common
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            // The shortcut map is read again from ResourceFetcher on every key press.
            m_objCommon.m_strShortcutKeys = ResourceFetcher.LocalManager.m_dictShortcutKeys;

            string b = "";

            try
            {
                if (m_objCommon.m_strShortcutKeys.ContainsKey((int)keyData))
                {
                    m_objCommon.m_strShortcutKeys.TryGetValue((int)keyData, out b);
                }

                base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception)
            {

            }

            // Returns false whatever the base call returned, so this override never reports a key
            // as handled.
            return false;
        }
        /// <summary>
        /// Shared signature for re-invoking either clear method on the UI thread.
        /// </summary>
        delegate void m_Clear();
        /// <summary>
        /// Empties the grid rows, lets the grid reset itself through ClearSysGridView and disables
        /// the header checkbox; unlike ClearCalendarViewUserCtrl it leaves the export button
        /// enabled and does not clear the cache rows itself.
        /// </summary>
        public void ClearCatchedGridValue()
        {
            try
            {
                if (sysDataGridView.InvokeRequired)
                {
                    sysDataGridView.Invoke(new m_Clear(ClearCatchedGridValue));
                    return;
                }
                this.sysDataGridView.Rows.Clear();
                this.sysDataGridView.ClearSysGridView();
                if (this.m_CkBox != null)
                    this.m_CkBox.Enabled = false;

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "ClearCalendarViewUserCtrl", ex);
            }
        }
        /// <summary>
        /// Empties the visible rows and the cached DataTable's rows, then disables the header
        /// checkbox and the export button; AssignDataTable enables both again.
        /// </summary>
        public void ClearCalendarViewUserCtrl()
        {
            try
            {
                if (sysDataGridView.InvokeRequired)
                {
                    sysDataGridView.Invoke(new m_Clear(ClearCalendarViewUserCtrl));
                    return;
                }
                this.sysDataGridView.Rows.Clear();
                // Only the rows are cleared; the cached table object and its columns stay in
                // place.
                if (this.sysDataGridView.m_dtCacheSource != null)
                { this.sysDataGridView.m_dtCacheSource.Rows.Clear(); }
                if (this.m_CkBox != null)
                    this.m_CkBox.Enabled = false;
                this.sysBtnExport.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "ClearCalendarViewUserCtrl", ex);
            }
        }
       
        /// <summary>
        /// Records the select-all intent without touching the header checkbox, so no CheckedChanged
        /// fires and no rows are re-marked; it takes effect on the next RowsAdded.
        /// </summary>
        public void StoreCkBoxValue(bool p_Check)
        {
            try
            {
                 CKBoxValue = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "CheckCkBox", ex);
            }
        }
       
        #endregion

        /// <summary>
        /// sysDataGridView and m_CkBox exist only after this handler runs, so every method that
        /// uses them depends on Load having happened first.
        /// </summary>
        private void CalendarsViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                sysDataGridView = new SysDataGridView2();
                sysDataGridView.CellClick += SysDataGridView_CellClick;
                // Virtual rows are filled by handing each cached DataRow to the grid's
                // AddRowObject.
                sysDataGridView.event_AddRowsToGridView += dataGridView_MailItems_event_AddRowsToGridView;

                sysDataGridView.PrimaryGrid.ShowRowHeaders = false;
                sysDataGridView.GridMode = Mode.DataTable;
                sysDataGridView.Dock = DockStyle.Fill;
                this.panel_Calendar.Controls.Add(sysDataGridView);  
                // Columns come from the constructor's table, which fixes the positions that
                // CellClick and OnLanguageChanged index by number.
                this.sysDataGridView.SetColumnsOfGridView(m_DataTable);
                //Checkkbox
                m_CkBox = new CheckBox();
                m_CkBox.Size = new Size(20, 20);
                m_CkBox.ThreeState = false;
                m_CkBox.BackColor = Color.Transparent;
                // Added to the grid's own controls at (4,7), near its top-left corner over the
                // header of column 0, the select column.
                m_CkBox.Location = new Point(4, 7);
                // Starts disabled; AssignDataTable enables it once a non-null table is loaded, and
                // both clear methods disable it again.
                m_CkBox.Enabled = false;
                m_CkBox.CheckedChanged += new EventHandler(m_CkBox_CheckedChanged);
                m_CkBox.CheckStateChanged += new EventHandler(m_CkBox_CheckStateChanged);
                m_CkBox.MouseClick += new MouseEventHandler(m_CkBox_MouseClick);
                m_CkBox.KeyDown += new KeyEventHandler(m_CkBox_KeyDown);
                m_CkBox.KeyUp += new KeyEventHandler(m_CkBox_KeyUp);
                sysDataGridView.Controls.Add(m_CkBox);
                this.m_CkBox.Enabled = false;
               
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "CalendarsViewUserControl_Load", ex);
            }

        }
        /// <summary>
        /// CheckStateChanged is raised on every state change, including Checked to Indeterminate,
        /// where Checked stays true and CheckedChanged is not raised; resetting here keeps a
        /// suppressed change from leaving the flag false for the next real toggle.
        /// </summary>
        private void m_CkBox_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                    this.ProcessChkedChange = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "m_CkBox_CheckStateChanged", ex);
            }
        }

        /// <summary>
        /// Virtual row request handler: passes the cached DataRow to the grid to build its row and
        /// returns the grid's result.
        /// </summary>
        private bool dataGridView_MailItems_event_AddRowsToGridView(DataRow p_dataRow, GridVirtualRowEventArgs e)
        {
            return sysDataGridView.AddRowObject(p_dataRow, e);
        }

        private void SysDataGridView_CellClick(object sender, DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs e)
        {
            try
            {
                // A cell counts as selected when its image converts to a byte array of the same
                // length as the image at MessageClass.SelectImagePath; only lengths are compared,
                // not contents.
                Image img = Image.FromFile(MessageClass.SelectImagePath);
                ImageConverter converter = new ImageConverter();
                byte[] arr = (byte[])converter.ConvertTo(img, typeof(byte[]));
                int noItemsChecked = 0;

                // A click on an empty grid does nothing, not even raising eGetCalendarObject.
                if (sysDataGridView.Rows.Count >= 1)
                {
                    GridRow Row = (GridRow)((SuperGridControl)sender).ActiveRow;
                    // Cell 9 holds the object passed to listeners and cell 11 the id matched
                    // against the cache's "Calender Id" column; both are fixed positions from the
                    // column table.
                    f_CalendarObj = Row.Cells[9].Value;
                    RowIndex = e.GridCell.RowIndex;
                    ColumnIndex = e.GridCell.ColumnIndex;
                    if (e.MouseEventArgs.Button == MouseButtons.Right)
                    {
                        evt_RightClick?.Invoke(f_CalendarObj, e.GridCell.RowIndex, e.GridCell.ColumnIndex);
                        return;
                    }
                    // Only clicks in column 0, the select-image column, toggle a row's mark;
                    // clicks elsewhere just report the object.
                    if (e.GridCell.ColumnIndex == 0)
                    {
                        byte[] check_arr = (byte[])converter.ConvertTo(Row.Cells[0].Value, typeof(byte[]));
                        int index = 0;
                        // Finds the cached row for the clicked grid row by id; if no id matches,
                        // index stays 0 and the first cached row is toggled.
                        for (int i = 0; i < sysDataGridView.m_dtCacheSource.Rows.Count; i++)
                        {
                            if (object.Equals(sysDataGridView.m_dtCacheSource.Rows[i]["Calender Id"], Row.Cells[11].Value))
                            {
                                index = i; break;
                            }
                        }
                        // If the clicked cell's bytes have the select image's length, the row
                        // becomes unselected; otherwise it becomes selected.
                        if (arr.Length == check_arr.Length)
                        {
                            sysDataGridView.m_dtCacheSource.Rows[index]["Select All"] = Properties.Resources._unchecked;
                        }
                        else
                        {
                            sysDataGridView.m_dtCacheSource.Rows[index]["Select All"] = Properties.Resources._checked;
                        }
                        // Counts selected rows across the whole cache after the toggle, so a click
                        // that selects the last unselected row makes the count equal the row
                        // count.
                        foreach (DataRow d in sysDataGridView.m_dtCacheSource.Rows)
                        {
                            byte[] item_arr = (byte[])converter.ConvertTo(d.ItemArray[0], typeof(byte[]));
                            if (arr.Length == item_arr.Length) { noItemsChecked++; }
                        }
                        // All selected: the header is checked with the flag cleared, so
                        // CheckedChanged returns early instead of re-marking every row. Example: 3
                        // cached rows with 3 select-length images gives Checked.
                        if (sysDataGridView.m_dtCacheSource.Rows.Count == noItemsChecked)
                        {
                            ProcessChkedChange = false;
                            m_CkBox.CheckState = CheckState.Checked;
                            ProcessChkedChange = true;
                        }
                        else if (m_CkBox.CheckState == CheckState.Checked)
                        {
                            // A row became unselected while the header showed Checked: the header
                            // is unchecked in the same suppressed way, so the other rows keep
                            // their marks.
                            ProcessChkedChange = false;
                            m_CkBox.CheckState = CheckState.Unchecked;
                            ProcessChkedChange = true;
                        }
                        // Redraws the grid from the changed cache.
                        this.sysDataGridView.Refresh();
                    }
                    // Reached for every left-click on any column, after any toggle.
                    eGetCalendarObject(f_CalendarObj);

                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "SysDataGridView_CellClick", ex);
            }
        }
        
        private void m_CkBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Shift with any key, or Down alone, reports the header state; KeyUp covers
                // Shift+Up. Checked reads true for Indeterminate, so Indeterminate is first turned
                // into Unchecked and listeners get false for a partial selection.
                if (e.Modifiers == Keys.Shift || e.KeyCode == Keys.Down)
                {
                    if (this.m_CkBox.CheckState == CheckState.Indeterminate)
                        this.m_CkBox.CheckState = CheckState.Unchecked;
                    if (this.evt_TopCkBoxChecked != null)
                        this.evt_TopCkBoxChecked(this.m_CkBox.Checked);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "m_CkBox_KeyDown", ex);
            }
        }
        private void m_CkBox_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // On key release, both Shift and Up must be held to report the header state.
                if (e.Shift && e.KeyCode == Keys.Up)
                {
                    if (this.m_CkBox.CheckState == CheckState.Indeterminate)
                        this.m_CkBox.CheckState = CheckState.Unchecked;
                    if (this.evt_TopCkBoxChecked != null)
                        this.evt_TopCkBoxChecked(this.m_CkBox.Checked);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "m_CkBox_KeyUp", ex);
            }
        }
        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Same mapping as the key handlers: a partial selection is reported as unchecked.
                if (this.m_CkBox.CheckState == CheckState.Indeterminate)
                    this.m_CkBox.CheckState = CheckState.Unchecked;
                if (this.evt_TopCkBoxChecked != null)
                    this.evt_TopCkBoxChecked(this.m_CkBox.Checked);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "m_CkBox_MouseClick", ex);
            }
        }

        /// <summary>
        /// Applies the header state to every cached row: Checked gives all rows the checked image,
        /// and anything else, Unchecked or Indeterminate, gives all rows the unchecked image.
        /// </summary>
        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // A suppressed change is consumed here: the flag goes back to true, so only that
                // one change is skipped.
                if (!ProcessChkedChange)
                {
                    ProcessChkedChange = true; return;
                }
            
                
                if (this.m_CkBox.CheckState == CheckState.Checked)
                {

                    if (this.sysDataGridView.m_dtCacheSource != null)
                    {
                        for (int i = 0; i < this.sysDataGridView.m_dtCacheSource.Rows.Count; i++)
                        {
                            this.sysDataGridView.m_dtCacheSource.Rows[i]["Select All"] = Properties.Resources._checked;
                            // The loop overwrites f_CalendarObj on each pass, so it ends as the
                            // last cached row's Tag. Example: with 3 rows it holds row 2's Tag and
                            // RowIndex is 0; with no rows it keeps its prior value.
                            f_CalendarObj = this.sysDataGridView.m_dtCacheSource.Rows[i]["Tag"];
                            RowIndex = 0;
                        }
                    }
                }
                else
                {
                    if (this.sysDataGridView.m_dtCacheSource != null)
                    {
                        for (int i = 0; i < this.sysDataGridView.m_dtCacheSource.Rows.Count; i++)
                        {
                            this.sysDataGridView.m_dtCacheSource.Rows[i]["Select All"] = Properties.Resources._unchecked;
                            // Unselect-all clears the current object, but only when the cache has
                            // at least one row.
                            f_CalendarObj = null;
                        }
                    }
                }
                this.sysDataGridView.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "m_CkBox_CheckedChanged", ex);
            }
        }

        /// <summary>
        /// For a header cell (row -1) of a Bitmap-typed column, draws the image stored under that
        /// column's "Image" extended property over the cell and marks the paint handled. Indexes
        /// are looked up in m_DataTable, so grid and table column order must match.
        /// </summary>
        private void sysDataGridViewCalendar_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (this.sysDataGridView != null)
                {
                    if (e.RowIndex == (-1) && m_DataTable.Columns[e.ColumnIndex].DataType == typeof(Bitmap))
                    {
                        e.Graphics.DrawImage((Image)m_DataTable.Columns[e.ColumnIndex].ExtendedProperties["Image"], e.CellBounds);
                        e.Handled = true;
                    }
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "sysDataGridViewCalendar_CellPainting", ex);
            }
        }

        private void sysDataGridViewCalendar_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Re-syncs the header checkbox with CKBoxValue as rows arrive, and enables export.
        /// </summary>
        private void sysDataGridViewCalendar_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {   
                sysBtnExport.Enabled = true;
                
                // A batch of more than one row compares the stored intent with the cache, while a
                // single row just receives the stored mark.
                if (e.RowCount > 1)
                {
                        try
                        {
                            if (CKBoxValue)
                            {
                                // Checked only if every grid row is marked true in the cache; the
                                // handler is then also called directly, which marks all rows again
                                // even if setting CheckState already did.
                                if (sysDataGridView.RowCount == sysDataGridView.m_dtCacheSource.Select("[Select All] = true").Length)
                                {
                                    m_CkBox.CheckState = CheckState.Checked;
                                    m_CkBox_CheckedChanged(sender, e);
                                }
                                else
                                {  
                                    // A partial selection shows Indeterminate; the flag stops
                                    // CheckedChanged from unmarking all rows, which it would
                                    // otherwise do because Indeterminate is not Checked.
                                    this.ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Indeterminate;
                                }
                            }

                            else
                            {                                    
                                // Unchecked intent: the header is unchecked, and when every grid
                                // row is marked false all rows are explicitly given the unchecked
                                // image.
                                m_CkBox.CheckState = CheckState.Unchecked;
                                if (sysDataGridView.RowCount == sysDataGridView.m_dtCacheSource.Select("[Select All] = false").Length)
                                    m_CkBox_CheckedChanged(sender, e);
                                
                            }
                        }
                        catch { }
                }
                else
                {
                    try
                    {  
                            // The new row at e.RowIndex gets the bool CKBoxValue in its cache
                            // column; any error here, such as a null cache, is swallowed by the
                            // inner catch.
                            m_CkBox.Checked = CKBoxValue;
                            if (CKBoxValue)
                                m_CkBox.CheckState = CheckState.Checked;
                            else
                                m_CkBox.CheckState = CheckState.Unchecked;

                            sysDataGridView.m_dtCacheSource.Rows[e.RowIndex]["Select All"] = CKBoxValue;

                       
                    }
                    catch { } 
                }

                mark_deleted_item_red(e);

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "sysDataGridViewCalendar_RowsAdded", ex);
            }
        }

        private void mark_deleted_item_red(DataGridViewRowsAddedEventArgs e)
        {
            string MethodName = "mark_deleted_item_red";
            try
            {
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", MethodName, ex);
            }
        }

        private void sysDataGridViewCalendar_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Modifiers == Keys.Shift && (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up))
                {
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "sysDataGridViewCalendar_KeyDown", ex);
            }
        }

        private void sysDataGridViewCalendar_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", "sysDataGridViewCalendar_ColumnHeaderMouseClick", ex);
            }
        }

        /// <summary>
        /// Disposes the column table from the constructor and the grid built in Load, so callers
        /// must not use that table after this control is disposed.
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                if (m_DataTable != null)
                    m_DataTable.Dispose();
                if (this.sysDataGridView != null)
                    this.sysDataGridView.Dispose();
            }
            catch (Exception ex)
            {
                 MainUserControl.LogError("CalendarsViewUserControl", "  DisposeMembers", ex);
            }
        }

        /// <summary>
        /// Export sends the shared calendar object and the last clicked cell: after select-all that
        /// is the last row's Tag with row 0, and after unselect-all the object is null.
        /// </summary>
        private void sysBtnExport_Click(object sender, EventArgs e)
        {
            string MethodName = "sysBtnExport_Click";
            try
            {
                if (this.eve_del_Export_From_Grid != null)
                    this.eve_del_Export_From_Grid(f_CalendarObj, this.RowIndex, this.ColumnIndex);
            }
            catch (Exception ex)
            { 
                MainUserControl.LogError("CalendarsViewUserControl", MethodName, ex);
            }
        }

        /// <summary>
        /// Sets ResourceMapper.SelectedLanguage, then relabels grid columns 3 to 8 and the export
        /// button by fixed position. It needs Load to have run and at least nine grid columns;
        /// otherwise the exception is logged and the later headers keep their old text.
        /// </summary>
        public void OnLanguageChanged(String Langauge)
        {
            string MethodName = "OnLanguageChanged";
            try
            {
                ResourceMapper.SelectedLanguage = Langauge;

                this.sysDataGridView.PrimaryGrid.Columns[3].HeaderText = ResourceFetcher.GetString("MAILLIST_PROPERTY_SUBJECT");
                this.sysDataGridView.PrimaryGrid.Columns[4].HeaderText = ResourceFetcher.GetString("CALENDAR_DGV_LOCATION");
                this.sysDataGridView.PrimaryGrid.Columns[5].HeaderText = ResourceFetcher.GetString("CALENDAR_DGV_START");
                this.sysDataGridView.PrimaryGrid.Columns[6].HeaderText = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_END");
                this.sysDataGridView.PrimaryGrid.Columns[7].HeaderText = ResourceFetcher.GetString("CALENDAR_DGV_RECPATTERN");
                this.sysDataGridView.PrimaryGrid.Columns[8].HeaderText = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_CATEGORIES");
                this.sysBtnExport.Text = ResourceFetcher.GetString("EXPORTSELECTEDBTNTEXT");
                
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("CalendarsViewUserControl", MethodName, ex);
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released first, and DisposeMembers then runs whether or not
            // disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                DisposeMembers();
            }
            catch (Exception ex)
            {
                 MainUserControl.LogError("CalendarsViewUserControl", "  Dispose", ex);
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Section = new System.Windows.Forms.Panel();
            this.sysTableLayoutPanel1 = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.sysBtnExport = new GalneVan.Tools.SysButton.SysButton();
            this.label_SectionName = new System.Windows.Forms.Label();
            this.pictureBox_SectionIcon = new System.Windows.Forms.PictureBox();
            this.panel_Calendar = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_Main.SuspendLayout();
            this.panel_Section.SuspendLayout();
            this.sysTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Main
            // 
            this.tableLayoutPanel_Main.ColumnCount = 1;
            this.tableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Section, 0, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Calendar, 0, 1);
            this.tableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Main.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Main.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            this.tableLayoutPanel_Main.RowCount = 2;
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 92F));
            this.tableLayoutPanel_Main.Size = new System.Drawing.Size(448, 377);
            this.tableLayoutPanel_Main.TabIndex = 1;
            // 
            // panel_Section
            // 
            this.panel_Section.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(234)))), ((int)(((byte)(253)))));
            this.panel_Section.Controls.Add(this.sysTableLayoutPanel1);
            this.panel_Section.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Section.Location = new System.Drawing.Point(0, 0);
            this.panel_Section.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Section.Name = "panel_Section";
            this.panel_Section.Size = new System.Drawing.Size(448, 30);
            this.panel_Section.TabIndex = 2;
            // 
            // sysTableLayoutPanel1
            // 
            this.sysTableLayoutPanel1.ColumnCount = 3;
            this.sysTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.sysTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 77.80942F));
            this.sysTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.19058F));
            this.sysTableLayoutPanel1.Controls.Add(this.sysBtnExport, 2, 0);
            this.sysTableLayoutPanel1.Controls.Add(this.label_SectionName, 1, 0);
            this.sysTableLayoutPanel1.Controls.Add(this.pictureBox_SectionIcon, 0, 0);
            this.sysTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.sysTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.sysTableLayoutPanel1.Name = "sysTableLayoutPanel1";
            this.sysTableLayoutPanel1.RowCount = 1;
            this.sysTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sysTableLayoutPanel1.Size = new System.Drawing.Size(448, 30);
            this.sysTableLayoutPanel1.TabIndex = 2;
            // 
            // sysBtnExport
            // 
            this.sysBtnExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysBtnExport.FlatAppearance.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.sysBtnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.sysBtnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Peru;
            this.sysBtnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysBtnExport.Image = global::GalneVan.Widgets.BriroNex.Properties.Resources.file_convert;
            this.sysBtnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sysBtnExport.Location = new System.Drawing.Point(363, 0);
            this.sysBtnExport.Margin = new System.Windows.Forms.Padding(0);
            this.sysBtnExport.Name = "sysBtnExport";
            this.sysBtnExport.Size = new System.Drawing.Size(85, 30);
            this.sysBtnExport.TabIndex = 2;
            this.sysBtnExport.Text = "Export Selected";
            this.sysBtnExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sysBtnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.sysBtnExport.UseVisualStyleBackColor = true;
            this.sysBtnExport.Click += new System.EventHandler(this.sysBtnExport_Click);
            // 
            // label_SectionName
            // 
            this.label_SectionName.AutoSize = true;
            this.label_SectionName.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_SectionName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SectionName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(80)))), ((int)(((byte)(138)))));
            this.label_SectionName.Location = new System.Drawing.Point(23, 0);
            this.label_SectionName.Name = "label_SectionName";
            this.label_SectionName.Size = new System.Drawing.Size(78, 30);
            this.label_SectionName.TabIndex = 1;
            this.label_SectionName.Text = "Calendar";
            this.label_SectionName.UseMnemonic = false;
            // 
            // pictureBox_SectionIcon
            // 
            this.pictureBox_SectionIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_SectionIcon.Image = global::GalneVan.Widgets.BriroNex.Properties.Resources.calendar;
            this.pictureBox_SectionIcon.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_SectionIcon.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox_SectionIcon.Name = "pictureBox_SectionIcon";
            this.pictureBox_SectionIcon.Size = new System.Drawing.Size(20, 30);
            this.pictureBox_SectionIcon.TabIndex = 0;
            this.pictureBox_SectionIcon.TabStop = false;
            // 
            // panel_Calendar
            // 
            this.panel_Calendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Calendar.Location = new System.Drawing.Point(0, 30);
            this.panel_Calendar.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Calendar.Name = "panel_Calendar";
            this.panel_Calendar.Size = new System.Drawing.Size(448, 347);
            this.panel_Calendar.TabIndex = 3;
            // 
            // CalendarsViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CalendarsViewUserControl";
            this.Size = new System.Drawing.Size(448, 377);
            this.Load += new System.EventHandler(this.CalendarsViewUserControl_Load);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.panel_Section.ResumeLayout(false);
            this.sysTableLayoutPanel1.ResumeLayout(false);
            this.sysTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).EndInit();
            this.ResumeLayout(false);
        }
        private TableLayoutPanel tableLayoutPanel_Main;
        private Panel panel_Section;
        private SysTableLayoutPanel sysTableLayoutPanel1;
        private SysButton sysBtnExport;
        private Label label_SectionName;
        private PictureBox pictureBox_SectionIcon;
        /// <summary>
        /// Designer container; it stays null unless the designer adds components, which is why
        /// Dispose checks it.
        /// </summary>
        private IContainer components = null;
        private Panel panel_Calendar;
        #endregion
    }
}
