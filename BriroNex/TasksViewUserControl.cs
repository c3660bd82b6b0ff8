/*
 * Shows task rows in a virtual grid with a header check box and an export button, and reports what
 * the user picks to its owner through events. The column table given to the constructor is kept
 * until Load, which builds the grid and the header check box at run time, so every public method
 * that touches them needs Load to have run first. Callers fill the grid with AssignDataTable and
 * empty it with ClearTasksViewUserCtrl or ClearCatchedGridValue, and each of these re-runs itself
 * on the UI thread when called from another thread. Row selection is stored as an image in the
 * "Select All" column of the grid's cached table. The static f_TaskObj, together with RowIndex and
 * ColumnIndex, holds the last picked item for the export event.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools.SysMVPCommon;
using GalneVan.Tools.SysGridView2.Enumerators;
using GalneVan.Widgets.BriroNex.Properties;
using GalneVan.Tools.SysGridView2;
using System.Reflection;
using DevComponents.DotNetBar.SuperGrid;

namespace GalneVan.Widgets.BriroNex
{
    public class TasksViewUserControl : MVPUserControlView
    {
        #region EVENT HANDLERS

        public delegate void GetTaskObject(object p_TaskObj);
        public delegate void del_Export_From_Grid(object p_TaskId, int RowIndex, int ColumnIndex);
        public delegate void del_RightClick(object p_MailId, int RowIndex, int ColumnIndex);
        public delegate void del_TopCkBoxChecked(bool p_Checked);

        /// <summary>
        /// Raised after a left click on any cell, with the value of the active row's cell at index
        /// 9, and only when that value is not null.
        /// </summary>
        public event GetTaskObject eGetTaskObject;
        /// <summary>
        /// Raised with the header box's Checked value after a mouse click or one of the Shift/arrow
        /// key gestures handled below. Indeterminate is turned into Unchecked first.
        /// </summary>
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;
        /// <summary>
        /// Raised on a right click with the active row's index-9 value and the clicked cell's
        /// position. A right click neither toggles selection nor raises eGetTaskObject.
        /// </summary>
        public event del_RightClick evt_RightClick;
        /// <summary>
        /// Raised by the export button with whatever f_TaskObj, RowIndex and ColumnIndex hold at
        /// that moment, which may come from a cell click or from the header check box.
        /// </summary>
        public event del_Export_From_Grid eve_del_Export_From_Grid;

        #endregion EVENT HANDLERS 

        #region PRIVATE MEMBERS

        /// <summary>
        /// Created in Load and placed on the grid. It is null before Load, so AssignDataTable and
        /// CheckCkBox fail and log if they are called earlier.
        /// </summary>
        private CheckBox m_CkBox;
        /// <summary>
        /// Last value handed to CheckCkBox or StoreCkBoxValue.
        /// </summary>
        private bool CKBoxValue = false;
        /// <summary>
        /// When false, the next CheckedChanged is swallowed and the flag is reset, so code can
        /// change the header box without rewriting every row's selection.
        /// </summary>
        private bool ProcessChkedChange = true;
        /// <summary>
        /// Column table from the constructor. Load builds the grid columns from it and
        /// DisposeMembers disposes it, so the control owns it from construction on.
        /// </summary>
        private DataTable m_DataTable = null;
        /// <summary>
        /// Used to re-enter the public methods on the grid's thread through Invoke.
        /// </summary>
        private delegate void m_AssignDataTable(DataTable p_Dt);
        private delegate void m_Refresh();
        private delegate void m_Clear();
        private Common m_objCommon = new Common();

        #endregion PRIVATE MEMBERS

        #region PUBLIC MEMBERS 

        public bool HeaderCheckDisable = false;

        public bool HeaderCheckboxVal = false;

        private int RowIndex;

        private int ColumnIndex;

        bool m_bIsExportSelected = false;

        /// <summary>
        /// Static, so it is shared by every instance of this control and holds the last item picked
        /// in any of them.
        /// </summary>
        public static object f_TaskObj;

        /// <summary>
        /// Created in Load rather than in InitializeComponent, so it is null until the control has
        /// loaded.
        /// </summary>
        public SysDataGridView2 sysDataGridView = null;

        #endregion PUBLIC MEMBERS 

        #region DESIGNER MEMBERS

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.Panel panel_Section;
        private System.Windows.Forms.Label label_SectionName;
        private System.Windows.Forms.PictureBox pictureBox_SectionIcon;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel1;
        private GalneVan.Tools.SysButton.SysButton sysBtnExport;
        private System.Windows.Forms.Panel panel_Task;

        #endregion DESIGNER MEMBERS

        #region CONSTRUCTOR

        public TasksViewUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the column table for Load and derives a column description from each data column:
        /// its kind, width, header and visibility. An exception here is swallowed.
        /// </summary>
        public TasksViewUserControl(DataTable p_ColsDataTable)
        {
            try
            {
                InitializeComponent();

                sysBtnExport.Enabled = false;
                m_DataTable = p_ColsDataTable;

                DataGridViewColumn dataGridViewColumn = null;

                foreach (DataColumn dataColumn in p_ColsDataTable.Columns)
                {
                    // The column kind follows the data type: bool gives a check box column, Image
                    // or Bitmap an image column, and anything else a text column.
                    if (dataColumn.DataType == typeof(bool))
                        dataGridViewColumn = new DataGridViewCheckBoxColumn();
                    else if (dataColumn.DataType == typeof(System.Drawing.Image) || dataColumn.DataType == typeof(Bitmap))
                    {
                        dataGridViewColumn = new DataGridViewImageColumn();
                        // With a null NullValue, an empty cell paints as blank instead of showing
                        // the image column's default placeholder.
                        dataGridViewColumn.DefaultCellStyle.NullValue = null;
                    }
                    else
                        dataGridViewColumn = new DataGridViewTextBoxColumn();
                    // The selection column and bitmap columns become fixed, non-resizable,
                    // centered columns 20 pixels wide with a blank header.
                    if (dataColumn.ColumnName == "Select All" || dataColumn.DataType == typeof(Bitmap))
                    {
                        dataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        dataGridViewColumn.Name = dataColumn.ColumnName;
                        dataGridViewColumn.HeaderText = "";
                        dataGridViewColumn.Width = 20;
                        dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                        dataGridViewColumn.Resizable = DataGridViewTriState.False;
                    }
                    else
                        dataGridViewColumn.Name = dataColumn.ColumnName;

                    // Convert.ToBoolean of a missing (null) property yields false, so a column
                    // without a Hidden flag stays visible.
                    if (Convert.ToBoolean(dataColumn.ExtendedProperties["Hidden"]))
                        dataGridViewColumn.Visible = false;
                }
            }
            catch (Exception ex)
            {
            }

        }

        #endregion CONSTRUCTOR

        /// <summary>
        /// Enables export, clears the header box and sets the table as the grid's virtual source.
        /// If the header box was checked, unchecking it raises CheckedChanged, which marks every
        /// row of the old cache unchecked before the new table is set, unless ProcessChkedChange is
        /// false.
        /// </summary>
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                if (sysBtnExport.InvokeRequired)
                {
                    sysBtnExport.Invoke(new MethodInvoker(() =>
                    {
                        sysBtnExport.Enabled = true;
                    }));
                }
                else
                    sysBtnExport.Enabled = true;

                if (m_CkBox.InvokeRequired)
                {
                    m_CkBox.Invoke(new MethodInvoker(() =>
                    {
                        m_CkBox.Checked = false;
                    }));
                }
                else
                    m_CkBox.Checked = false;

                // From a worker thread the whole method is re-run on the grid's thread, so the two
                // steps above run again there and set the same values.
                if (sysDataGridView.InvokeRequired)
                {
                    sysDataGridView.Invoke(new m_AssignDataTable(AssignDataTable), new object[] { p_DataTable });
                    return;
                }
                sysDataGridView.SetVirtualDataSource(p_DataTable);
                // Double buffering is turned on after each new source so the virtual rows repaint
                // without flicker.
                DoubleBuffered(sysDataGridView, true);

                // The header box stays disabled for a null table, so select-all is offered only
                // once data has been assigned.
                if (p_DataTable != null)
                    if (m_CkBox != null)
                        m_CkBox.Enabled = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "AssignDataTable", ex);
            }

        }

        /// <summary>
        /// Uses reflection because DoubleBuffered is a protected property of Control. NonPublic
        /// with Instance finds it through the grid's base types.
        /// </summary>
        public void DoubleBuffered(SysDataGridView2 dgv, bool setting)
        {
            Type dgvType = dgv.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged when the value changes, so with ProcessChkedChange
        /// true every cached row follows the box.
        /// </summary>
        public void CheckCkBox(bool p_Check)
        {
            try
            {
                CKBoxValue = p_Check;
                m_CkBox.Checked = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "CheckCkBox", ex);
            }

        }

        public void UpdateCurrentFolderName(string p_folderName)
        {
            try
            {
                label_SectionName.Text = p_folderName;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "UpdateCurrentFolderName", ex);
            }

        }

        /// <summary>
        /// Runs on the grid's thread, then asks the grid to rebuild its view from its current
        /// source.
        /// </summary>
        public void UpdateTasksViewUserCtrl()
        {
            try
            {
                if (sysDataGridView.InvokeRequired)
                {
                    sysDataGridView.Invoke(new m_Refresh(UpdateTasksViewUserCtrl));
                    return;
                }
                sysDataGridView.UpdateSysGridView();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "Refresh", ex);
            }

        }

        /// <summary>
        /// Empties the grid rows and the grid's own cached values and disables the header box.
        /// Unlike ClearTasksViewUserCtrl, it leaves the export button enabled.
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
                sysDataGridView.Rows.Clear();
                sysDataGridView.ClearSysGridView();
                if (m_CkBox != null)
                    m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "ClearTasksViewUserCtrl", ex);
            }
        }

        /// <summary>
        /// Removes the rows of the cached table but keeps the table and its columns, then disables
        /// both the header box and export until AssignDataTable runs again.
        /// </summary>
        public void ClearTasksViewUserCtrl()
        {
            try
            {
                if (sysDataGridView.InvokeRequired)
                {
                    sysDataGridView.Invoke(new m_Clear(ClearTasksViewUserCtrl));
                    return;
                }
                sysDataGridView.Rows.Clear();
                if (sysDataGridView.m_dtCacheSource != null)
                    sysDataGridView.m_dtCacheSource.Rows.Clear();
                if (m_CkBox != null)
                    m_CkBox.Enabled = false;
                sysBtnExport.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "ClearTasksViewUserCtrl", ex);
            }

        }

        /// <summary>
        /// Stores the value without touching the box, so no CheckedChanged fires and no row
        /// changes.
        /// </summary>
        public void StoreCkBoxValue(bool p_Check)
        {
            try
            {
                CKBoxValue = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "CheckCkBox", ex);
            }

        }

        /// <summary>
        /// Builds the grid here because its columns come from m_DataTable, which only the
        /// table-taking constructor sets. The header box is added as a child of the grid at (4, 7)
        /// and stays disabled until AssignDataTable receives data.
        /// </summary>
        private void TasksViewUserControl_Load(object sender, EventArgs e)     
        {
            try
            {
                sysDataGridView = new SysDataGridView2();
                sysDataGridView.CellClick += SysDataGridView_CellClick;
                // Each virtual row the grid asks for is filled through AddRowObject.
                sysDataGridView.event_AddRowsToGridView += new SysDataGridView2.AddRowObjectDelegate(dataGridView_MailItems_event_AddRowsToGridView);
                sysDataGridView.PrimaryGrid.ShowRowHeaders = false;
                sysDataGridView.GridMode = Mode.ApplicationMode;
                sysDataGridView.Dock = DockStyle.Fill;
                panel_Task.Controls.Add(sysDataGridView);
                sysDataGridView.SetColumnsOfGridView(m_DataTable);
                m_CkBox = new CheckBox();
                m_CkBox.Size = new Size(20, 20);
                m_CkBox.ThreeState = false;
                m_CkBox.BackColor = Color.Transparent;
                m_CkBox.Location = new Point(4, 7);
                m_CkBox.Enabled = false;
                m_CkBox.CheckedChanged += new EventHandler(m_CkBox_CheckedChanged);
                m_CkBox.CheckStateChanged += new EventHandler(m_CkBox_CheckStateChanged);
                m_CkBox.MouseClick += new MouseEventHandler(m_CkBox_MouseClick);
                m_CkBox.KeyDown += new KeyEventHandler(m_CkBox_KeyDown);
                m_CkBox.KeyUp += new KeyEventHandler(m_CkBox_KeyUp);
                sysDataGridView.Controls.Add(m_CkBox);
                m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "TasksViewUserControl_Load", ex);
            }

        }

        /// <summary>
        /// Marks the active row as selected in the cached table, then refreshes. With one row or
        /// fewer the marking is skipped and only the refresh runs.
        /// </summary>
        private void sysDataGridView_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (sysDataGridView.Rows.Count > 1)
                {
                    GridRow activeRow = (GridRow)((SuperGridControl)sender).ActiveRow;
                    sysDataGridView.m_dtCacheSource.Rows[activeRow.Cells[0].RowIndex]["Select All"] = Resources._checked;
                }
                sysDataGridView.UpdateSysGridView();
                sysDataGridView.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "sysDataGridView_MouseClick", ex);
            }
        }

        /// <summary>
        /// Same marking as the mouse handler, run when a key is pressed.
        /// </summary>
        private void sysDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (sysDataGridView.Rows.Count > 1)
                {
                    GridRow activeRow = (GridRow)((SuperGridControl)sender).ActiveRow;
                    sysDataGridView.m_dtCacheSource.Rows[activeRow.Cells[0].RowIndex]["Select All"] = Resources._checked;
                }
                sysDataGridView.UpdateSysGridView();
                sysDataGridView.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "sysDataGridView_KeyDown", ex);
            }
        }

        /// <summary>
        /// Same marking as the mouse handler, run when a key is released.
        /// </summary>
        private void sysDataGridView_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (sysDataGridView.Rows.Count > 1)
                {
                    GridRow activeRow = (GridRow)((SuperGridControl)sender).ActiveRow;
                    sysDataGridView.m_dtCacheSource.Rows[activeRow.Cells[0].RowIndex]["Select All"] = Resources._checked;
                }
                sysDataGridView.UpdateSysGridView();
                sysDataGridView.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "sysDataGridView_KeyUp", ex);
            }
        }

        /// <summary>
        /// Re-arms CheckedChanged after any state change, so at most one suppressed change is
        /// skipped.
        /// </summary>
        private void m_CkBox_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                ProcessChkedChange = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "m_CkBox_CheckStateChanged", ex);
            }
        }

        /// <summary>
        /// Hands the filling of each virtual row to the grid and returns its result to the grid
        /// unchanged.
        /// </summary>
        private bool dataGridView_MailItems_event_AddRowsToGridView(DataRow p_dataRow, DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs e)
        {
            return sysDataGridView.AddRowObject(p_dataRow, e);            
        }

        /// <summary>
        /// The reference image from MessageClass.SelectImagePath is converted to bytes so that cell
        /// images can be compared by byte length: a cell whose bytes have the same length counts as
        /// selected.
        /// </summary>
        private void SysDataGridView_CellClick(object sender, GridCellClickEventArgs e)
        {
            try
            {
                Image image = Image.FromFile(MessageClass.SelectImagePath);

                // Convert Image to byte[]
                ImageConverter converter = new ImageConverter();
                byte[] imageBytes = (byte[])converter.ConvertTo(image, typeof(byte[]));
                // An empty grid leaves nothing to act on, although the reference image has already
                // been loaded.
                if (sysDataGridView.Rows.Count < 1)
                    return;
                GridRow activeRow = (GridRow)((SuperGridControl)sender).ActiveRow;
                // The cell at index 9 holds the object passed to eGetTaskObject and evt_RightClick
                // and, later, to the export event.
                f_TaskObj = activeRow.Cells[9].Value;
                RowIndex = e.GridCell.RowIndex;
                ColumnIndex = e.GridCell.ColumnIndex;
                if (e.MouseEventArgs.Button == MouseButtons.Right)
                {
                    evt_RightClick?.Invoke(f_TaskObj, e.GridCell.RowIndex, e.GridCell.ColumnIndex);
                }
                else
                {
                    // Only clicks in the first column toggle selection. Clicks elsewhere just
                    // report the task object.
                    if (e.GridCell.ColumnIndex == 0)
                    {
                        byte[] tempImage = (byte[])converter.ConvertTo(activeRow.Cells[0].Value, typeof(byte[]));
                        int index = 0;

                        // Finds the cache row whose "Mail Id" equals the clicked row's cell at
                        // index 11. If no row matches, index stays 0 and the first cache row is
                        // toggled.
                        for (int i = 0; i < sysDataGridView.m_dtCacheSource.Rows.Count; i++)
                        {
                            if (object.Equals(sysDataGridView.m_dtCacheSource.Rows[i]["Mail Id"], activeRow.Cells[11].Value))
                            {
                                index = i;
                                break;
                            }
                        }

                        // This is the toggle: a length equal to the reference means the row showed
                        // as selected, so it becomes unchecked. For example, a 1,200-byte
                        // reference and a 1,200-byte cell give _unchecked, while a 900-byte cell
                        // gives _checked.
                        if (imageBytes.Length == tempImage.Length)
                        {
                            sysDataGridView.m_dtCacheSource.Rows[index]["Select All"] = Resources._unchecked;
                        }
                        else
                        {
                            sysDataGridView.m_dtCacheSource.Rows[index]["Select All"] = Resources._checked;
                        }

                        // Counts the cache rows whose first-column image has the reference length.
                        // With 5 rows, 5 matches check the header box, while 4 matches uncheck it
                        // if it was checked.
                        int count = 0;
                        foreach (DataRow dr in sysDataGridView.m_dtCacheSource.Rows)
                        {
                            byte[] img = (byte[])converter.ConvertTo(dr.ItemArray[0], typeof(byte[]));
                            if (imageBytes.Length == img.Length)
                            {
                                count++;
                            }
                        }

                        if (sysDataGridView.m_dtCacheSource.Rows.Count == count)
                        {
                            // Clearing the flag makes CheckedChanged skip its select-all and
                            // clear-all loop, so changing the header box here leaves the rows
                            // exactly as just set.
                            ProcessChkedChange = false;
                            m_CkBox.CheckState = CheckState.Checked;
                            ProcessChkedChange = true;
                        }
                        else if (m_CkBox.CheckState == CheckState.Checked)
                        {
                            ProcessChkedChange = false;
                            m_CkBox.CheckState = CheckState.Unchecked;
                            ProcessChkedChange = true;
                        }

                        sysDataGridView.Refresh();
                    }
                    // After any left click, in any column, the task object is reported if it is
                    // not null.
                    if (f_TaskObj != null && eGetTaskObject != null)
                        eGetTaskObject(f_TaskObj);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "SysDataGridView_CellClick", ex);
            }
        }

        /// <summary>
        /// CheckState can still be set to Indeterminate from code even though ThreeState is false,
        /// so a click treats Indeterminate as Unchecked before reporting.
        /// </summary>
        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (m_CkBox.CheckState == CheckState.Indeterminate)
                    m_CkBox.CheckState = CheckState.Unchecked;
                evt_TopCkBoxChecked?.Invoke(m_CkBox.Checked);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "m_CkBox_MouseClick", ex);
            }
        }

        private void m_CkBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Reacts when Shift is the only modifier held, or to the Down arrow with any
                // modifiers.
                if (e.Modifiers == Keys.Shift || e.KeyCode == Keys.Down)
                {
                    if (m_CkBox.CheckState == CheckState.Indeterminate)
                        m_CkBox.CheckState = CheckState.Unchecked;
                    evt_TopCkBoxChecked?.Invoke(m_CkBox.Checked);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "m_CkBox_KeyDown", ex);
            }
        }

        private void m_CkBox_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Reacts to the Up arrow being released while Shift is held.
                if (e.Shift && e.KeyCode == Keys.Up)
                {
                    if (m_CkBox.CheckState == CheckState.Indeterminate)
                        m_CkBox.CheckState = CheckState.Unchecked;
                    evt_TopCkBoxChecked?.Invoke(m_CkBox.Checked);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "m_CkBox_KeyUp", ex);
            }
        }

        /// <summary>
        /// Checking marks every cached row _checked, leaves f_TaskObj at the last row's Tag and
        /// sets RowIndex to 0; with 3 rows, f_TaskObj ends as row 2's Tag. Unchecking marks every
        /// row _unchecked and sets f_TaskObj to null, but only when there is at least one row.
        /// </summary>
        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // A suppressed change resets the flag, so only a single event is skipped.
                if (!ProcessChkedChange)
                {
                    ProcessChkedChange = true;
                    return;
                }
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    if (sysDataGridView.m_dtCacheSource != null)
                    {
                        for (int i = 0; i < sysDataGridView.m_dtCacheSource.Rows.Count; i++)
                        {
                            sysDataGridView.m_dtCacheSource.Rows[i]["Select All"] = Resources._checked;
                            f_TaskObj = sysDataGridView.m_dtCacheSource.Rows[i]["Tag"];
                            RowIndex = 0;                            
                        }
                    }
                }
                else
                {
                    if (sysDataGridView.m_dtCacheSource != null)
                    {
                        for (int i = 0; i < sysDataGridView.m_dtCacheSource.Rows.Count; i++)
                        {
                            sysDataGridView.m_dtCacheSource.Rows[i]["Select All"] = Resources._unchecked;
                            f_TaskObj = null;
                        }
                    }
                }

                sysDataGridView.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "m_CkBox_CheckedChanged", ex);
            }
        }

        private void mark_deleted_item_red(DataGridViewRowsAddedEventArgs e)
        {
            string sFunctionName = "mark_deleted_item_red";
            try
            {
                // Walks the e.RowCount cache rows starting at e.RowIndex; for RowIndex 4 and
                // RowCount 3, that is rows 4 to 6.
                for (int i = e.RowIndex; i <= e.RowIndex + e.RowCount - 1; i++)
                    if (sysDataGridView.m_dtCacheSource.Rows[i]["Type"].ToString() == "Task")
                        if ((bool)sysDataGridView.m_dtCacheSource.Rows[i]["Deleted"] == true)
                        {
                        }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", sFunctionName, ex);
            }
        }

        public void HeaderCheckBox_CheckedChanged(bool CheckBoxVal)
        {
        }

        /// <summary>
        /// Disposes the column table and the run-time grid. Dispose calls this whether disposing is
        /// true or false.
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                if (m_DataTable != null)
                    m_DataTable.Dispose();
                if (sysDataGridView != null)
                    sysDataGridView.Dispose();

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "  DisposeMembers", ex);
            }
        }

        /// <summary>
        /// Passes on the last picked item and cell position, whether they came from a cell click or
        /// from checking the header box.
        /// </summary>
        private void sysBtnExport_Click(object sender, EventArgs e)
        {
            string sFunctionName = "sysBtnExport_Click";
            try
            {
                eve_del_Export_From_Grid?.Invoke(f_TaskObj, RowIndex, ColumnIndex);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", sFunctionName, ex);
            }
        }

        /// <summary>
        /// Header texts are set by column position, so they depend on the column order of the table
        /// given at construction. A grid with fewer than eight columns throws, and the error is
        /// logged.
        /// </summary>
        public void OnLanguageChanged(string Langauge)
        {
            string sFunctionName = "OnLanguageChanged";
            try
            {
                ResourceMapper.SelectedLanguage = Langauge;
                sysDataGridView.PrimaryGrid.Columns[3].HeaderText = ResourceFetcher.GetString("TASK_HEADER_TASKSUBJECT");
                sysDataGridView.PrimaryGrid.Columns[4].HeaderText = ResourceFetcher.GetString("TASK_HEADER_STATUS");
                sysDataGridView.PrimaryGrid.Columns[5].HeaderText = ResourceFetcher.GetString("TASK_HEADER_DUE_DATE");
                sysDataGridView.PrimaryGrid.Columns[7].HeaderText = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_CATEGORIES");
                sysBtnExport.Text = ResourceFetcher.GetString("EXPORTSELECTEDBTNTEXT");
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", sFunctionName, ex);
            }
        }

        /// <summary>
        /// components is disposed only when disposing is true, while DisposeMembers runs either way
        /// and any failure it raises is logged.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
                MainUserControl.LogError("TasksViewUserControl", "  Dispose", ex);
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Lays out a two-row table: an 8% header strip holding the icon, the title label and the
        /// export button, and a 92% panel that the grid fills once Load runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Section = new System.Windows.Forms.Panel();
            this.sysTableLayoutPanel1 = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.label_SectionName = new System.Windows.Forms.Label();
            this.pictureBox_SectionIcon = new System.Windows.Forms.PictureBox();
            this.sysBtnExport = new GalneVan.Tools.SysButton.SysButton();
            this.panel_Task = new System.Windows.Forms.Panel();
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
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Task, 0, 1);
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
            this.panel_Section.BackColor = System.Drawing.Color.FromArgb(219, 234, 253);
            this.panel_Section.Controls.Add(this.sysTableLayoutPanel1);
            this.panel_Section.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Section.Location = new System.Drawing.Point(0, 0);
            this.panel_Section.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Section.Name = "panel_Section";
            this.panel_Section.Size = new System.Drawing.Size(448, 30);
            this.panel_Section.TabIndex = 0;
            // 
            // sysTableLayoutPanel1
            // 
            this.sysTableLayoutPanel1.ColumnCount = 3;
            this.sysTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.sysTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 77.80942F));
            this.sysTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.19058F));
            this.sysTableLayoutPanel1.Controls.Add(this.label_SectionName, 0, 0);
            this.sysTableLayoutPanel1.Controls.Add(this.pictureBox_SectionIcon, 0, 0);
            this.sysTableLayoutPanel1.Controls.Add(this.sysBtnExport, 2, 0);
            this.sysTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.sysTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.sysTableLayoutPanel1.Name = "sysTableLayoutPanel1";
            this.sysTableLayoutPanel1.RowCount = 1;
            this.sysTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sysTableLayoutPanel1.Size = new System.Drawing.Size(448, 30);
            this.sysTableLayoutPanel1.TabIndex = 2;
            // 
            // label_SectionName
            // 
            this.label_SectionName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_SectionName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SectionName.ForeColor = System.Drawing.Color.FromArgb(61, 80, 138);
            this.label_SectionName.Location = new System.Drawing.Point(31, 0);
            this.label_SectionName.Name = "label_SectionName";
            this.label_SectionName.Size = new System.Drawing.Size(354, 30);
            this.label_SectionName.TabIndex = 1;
            this.label_SectionName.Text = "Tasks";
            this.label_SectionName.UseMnemonic = false;
            // 
            // pictureBox_SectionIcon
            // 
            this.pictureBox_SectionIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_SectionIcon.Image = global::GalneVan.Widgets.BriroNex.Properties.Resources.tasks;
            this.pictureBox_SectionIcon.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_SectionIcon.Name = "pictureBox_SectionIcon";
            this.pictureBox_SectionIcon.Size = new System.Drawing.Size(22, 24);
            this.pictureBox_SectionIcon.TabIndex = 0;
            this.pictureBox_SectionIcon.TabStop = false;
            // 
            // sysBtnExport
            // 
            this.sysBtnExport.AutoSize = true;
            this.sysBtnExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysBtnExport.FlatAppearance.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.sysBtnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(64, 0, 64);
            this.sysBtnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Peru;
            this.sysBtnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysBtnExport.Image = global::GalneVan.Widgets.BriroNex.Properties.Resources.file_convert;
            this.sysBtnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sysBtnExport.Location = new System.Drawing.Point(388, 0);
            this.sysBtnExport.Margin = new System.Windows.Forms.Padding(0);
            this.sysBtnExport.Name = "sysBtnExport";
            this.sysBtnExport.Size = new System.Drawing.Size(60, 30);
            this.sysBtnExport.TabIndex = 2;
            this.sysBtnExport.Text = "Export Selected";
            this.sysBtnExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sysBtnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.sysBtnExport.UseVisualStyleBackColor = true;
            this.sysBtnExport.Click += new System.EventHandler(this.sysBtnExport_Click);
            // 
            // panel_Task
            // 
            this.panel_Task.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Task.Location = new System.Drawing.Point(0, 30);
            this.panel_Task.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Task.Name = "panel_Task";
            this.panel_Task.Size = new System.Drawing.Size(448, 347);
            this.panel_Task.TabIndex = 1;
            // 
            // TasksViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TasksViewUserControl";
            this.Size = new System.Drawing.Size(448, 377);
            this.Load += new System.EventHandler(this.TasksViewUserControl_Load);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.panel_Section.ResumeLayout(false);
            this.sysTableLayoutPanel1.ResumeLayout(false);
            this.sysTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
