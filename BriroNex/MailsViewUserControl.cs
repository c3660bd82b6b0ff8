/*
 * Shows mail rows from a data table in a virtual grid and keeps a header "select all" checkbox,
 * per-row selection values and export actions in step with each other. The constructor keeps the
 * table, and the Load handler builds the grid and its columns from it. Data then arrives through
 * AssignDataTable, which may be called from any thread and moves itself onto the grid's thread.
 * Row selection lives in the "Select All" column of the grid's cache table. Cell clicks, keys and
 * header changes rewrite that column and move the header between Checked, Indeterminate and
 * Unchecked, while ProcessChkedChange stops the bulk row update when code changes the header
 * itself. Clicked cells fill shared fields (the static f_MailObj, RowIndex, ColumnIndex) that the
 * export button and the public events hand to listeners, and tag helpers turn a delimiter token
 * into commas and split tags into lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalneVan.Tools.SysMVPCommon;
using GalneVan.Tools.SysGridView2;
using GalneVan.Tools.SysGridView2.Enumerators;
using DevComponents.DotNetBar;
using System.Drawing;
using GalneVan.Widgets.BriroNex.Properties;
using System.Data;
using System.Text;
using System.Linq;

namespace GalneVan.Widgets.BriroNex
{
    [NavigationInfo("MailsViewUserControl", "CenterPanel")]
    public partial class MailsViewUserControl : MVPUserControlView
    {
        #region DECLARATIONS
        /// <summary>
        /// Header "select all" checkbox; the Load handler creates it and places it on the grid, and
        /// it stays disabled until a data table is assigned.
        /// </summary>
        CheckBox m_CkBox;
        /// <summary>
        /// CKBoxValue remembers the state the header should show when rows are added (see the
        /// RowsAdded handler). ProcessChkedChange is a one-shot gate: code sets it false just
        /// before changing the header itself, so the next CheckedChanged skips the bulk row update
        /// and turns the gate back on.
        /// </summary>
        bool CKBoxValue = false, ProcessChkedChange = true;
        public DataTable m_DataTable = null;
        public SysDataGridView2 sysDataGridView = null;
        public DataGridViewColumn dataGridViewCol = null;
        Common m_objCommon = new Common();
        public bool HeaderCheckDisable, HeaderCheckboxVal;
        /// <summary>
        /// Cell of the last click. Both start at 0 and are read by the export button and the key
        /// handling, so they point at row 0, column 0 until a cell is clicked.
        /// </summary>
        int RowIndex = 0, ColumnIndex = 0;
        private bool m_bIsExportSelected = false;
        Font m_font = new Font("Segoe UI", 8.75F, FontStyle.Regular);
        /// <summary>
        /// Holds the clicked row's cell at index 9, or the last row's "Tag" after select all, or
        /// null after unselect all; it is static, so every instance of this control shares one
        /// value.
        /// </summary>
        public static object f_MailObj;
        public delegate void GetMailObject(Object p_MailObj);
        public event GetMailObject eGetMailObject;
        public delegate void del_ExportMail(object p_MailId);
        public event del_ExportMail evt_ExportMail;
        public delegate void del_Export_From_Grid(object p_MailId, int RowIndex, int ColumnIndex);
        public event del_Export_From_Grid eve_del_Export_From_Grid;
        public delegate void del_TopCkBoxChecked(bool p_Checked);
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;
        public delegate void del_RightClick(object p_MailId, int RowIndex, int ColumnIndex);
        public event del_RightClick evt_RightClick;
        /// <summary>
        /// Used to run the matching public method again on the grid's UI thread when it is called
        /// from another thread.
        /// </summary>
        private delegate void m_AssignDataTable(DataTable p_Dt);
        private delegate void m_Clear();
        private delegate void m_Refresh();
        #endregion DECLARATIONS

        /// <summary>
        /// This is the default constructor for the class
        /// </summary>
        public MailsViewUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is the alternate constructor for the class
        /// </summary>
        /// <param name="p_DataTable"></param>
        public MailsViewUserControl(DataTable p_DataTable)
        {
            InitializeComponent();
            // Kept for the Load handler, which builds the grid's columns from this table; the
            // default constructor leaves it null.
            m_DataTable = p_DataTable;
            sysBtnExport.Enabled = false;
            foreach (DataColumn column in p_DataTable.Columns)
            {
                // The column kind follows the data type: bool gives a checkbox column, Image or
                // Bitmap gives an image column, and anything else gives a text column.
                if (column.DataType == typeof(bool))
                {
                    dataGridViewCol = new DataGridViewCheckBoxColumn();
                }
                else if (column.DataType == typeof(Image) || column.DataType == typeof(Bitmap))
                {
                    dataGridViewCol = new DataGridViewImageColumn();
                    // An empty image cell then draws nothing instead of the grid's default
                    // placeholder image.
                    dataGridViewCol.DefaultCellStyle.NullValue = null;
                }
                else
                    dataGridViewCol = new DataGridViewTextBoxColumn();
                // The "Select All" column and Bitmap columns get a fixed 20-pixel, headerless,
                // centred, non-resizable layout; other columns only take their name.
                if (column.ColumnName == "Select All" || column.DataType == typeof(Bitmap))
                {
                    dataGridViewCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    dataGridViewCol.Name = column.ColumnName;
                    dataGridViewCol.HeaderText = "";
                    dataGridViewCol.Width = 20;
                    dataGridViewCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridViewCol.Resizable = DataGridViewTriState.False;
                }
                else
                    dataGridViewCol.Name = column.ColumnName;
                // Convert.ToBoolean(null) is false, so a column without a "Hidden" extended
                // property stays visible, and only a true value hides it.
                if (Convert.ToBoolean(column.ExtendedProperties["Hidden"]))
                    dataGridViewCol.Visible = false;
            }
        }

        //To make the gridview Flicker Free, the below code is added 
        public void DoubleBuffered(SysDataGridView2 dgv, Boolean setting)
        {
            Type dgvType = dgv.GetType();
            // DoubleBuffered is a protected Control property, so it is found with non-public
            // instance binding and set by reflection; painting then goes through an off-screen
            // buffer, which cuts flicker while the grid redraws.
            System.Reflection.PropertyInfo pi = dgvType.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }

        /// <summary>
        /// Assign data table values to the grid
        /// </summary>
        /// <param name="p_DataTable"></param>
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                // Each control is checked for InvokeRequired on its own because callers may run on
                // a worker thread; the export button and the header are reset before the grid is
                // touched.
                if (this.sysBtnExport.InvokeRequired)
                {
                    this.sysBtnExport.Invoke(new MethodInvoker(delegate { this.sysBtnExport.Enabled = true; }));
                }
                else
                    this.sysBtnExport.Enabled = true;
                if (m_CkBox.InvokeRequired)
                {
                    // With the gate on, unchecking a checked header fires CheckedChanged, which
                    // sets every row of the current cache to unchecked before the new table
                    // replaces it.
                    m_CkBox.Invoke(new MethodInvoker(delegate { m_CkBox.Checked = false; }));
                }
                else
                    m_CkBox.Checked = false;

                // Off the UI thread the method calls itself again on the grid's thread and
                // returns, so the steps above run a second time there before the data source is
                // set.
                if (sysDataGridView.InvokeRequired)
                {
                    sysDataGridView.Invoke(new m_AssignDataTable(AssignDataTable), new object[] { p_DataTable });
                    return;
                }

                sysDataGridView.SetVirtualDataSource(p_DataTable);
                // Double buffering is applied again after every new virtual data source.
                DoubleBuffered(sysDataGridView, true);
                // The header becomes usable only when a table arrived; a null table leaves it as
                // it was.
                if (p_DataTable != null && m_CkBox != null)
                    m_CkBox.Enabled = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "AssignDataTable", ex);
            }
        }


        public void UpdateMailsViewUserCtrl()
        {
            try
            {
                if (sysDataGridView.InvokeRequired)
                {
                    // Same thread handling as AssignDataTable: the call repeats on the grid's
                    // thread, and that call asks the grid to update its rows.
                    sysDataGridView.Invoke(new m_Refresh(UpdateMailsViewUserCtrl));
                    return;
                }
                sysDataGridView.UpdateSysGridView();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "Refresh", ex);
            }
        }

        public void SelectRow(int p_intRowNo)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "SelectRow", ex);
            }
        }

        public void HeaderCheckBox_CheckedChanged(bool CheckBoxVal)
        {
        }

        /// <summary>
        /// To process the shortcut keys
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Copies the current shortcut-key map into the shared helper on each key message, then
            // lets the base class process the key as usual.
            m_objCommon.m_strShortcutKeys = ResourceFetcher.LocalManager.m_dictShortcutKeys;
            try
            {
            }
            catch (Exception)
            {
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public void ClearCatchedGridValue()
        {
            try
            {
                if (sysDataGridView.InvokeRequired)
                {
                    sysDataGridView.Invoke(new m_Clear(ClearCatchedGridValue));
                    return;
                }

                // Clears the visible rows and the grid's cached values through ClearSysGridView
                // and disables the header; unlike ClearMailsViewUserCtrl it leaves the export
                // button alone.
                sysDataGridView.Rows.Clear();
                sysDataGridView.ClearSysGridView();
                if (m_CkBox != null)
                    m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "ClearMailsViewUserCtrl", ex);
            }
        }

        /// <summary>
        /// This is a method to call if we want to Clear all the Rows in the Grid. 
        /// </summary>
        public void ClearMailsViewUserCtrl()
        {
            try
            {
                if (sysDataGridView.InvokeRequired)
                {
                    sysDataGridView.Invoke(new m_Clear(ClearMailsViewUserCtrl));
                    return;
                }
                // Empties the visible rows and the rows of the cache table (its columns stay),
                // then disables the header and the export button until AssignDataTable runs again.
                sysDataGridView.Rows.Clear();
                if (sysDataGridView.m_dtCacheSource != null)
                    sysDataGridView.m_dtCacheSource.Rows.Clear();
                if (m_CkBox != null)
                    m_CkBox.Enabled = false;
                sysBtnExport.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "ClearMailsViewUserCtrl", ex);
            }
        }

        /// <summary>
        /// This will set the Selection checkbox on the Header  on the basis of Retrienved value from the database. 
        /// </summary>
        /// <param name="p_Check"></param>
        public void CheckCkBox(bool p_Check)
        {
            try
            {
                // Setting Checked while the gate is on fires CheckedChanged, which writes the
                // matching value into every cache row; the stored value also steers later
                // RowsAdded handling.
                CKBoxValue = p_Check;
                m_CkBox.Checked = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "CheckCkBox", ex);
            }
        }

        /// <summary>
        /// To update the label with the current selected folder name
        /// </summary>
        /// <param name="p_folderName"></param>
        public void UpdateCurrentFolderName(string p_folderName)
        {
            try
            {
                label_SectionName.Text = p_folderName;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "UpdateCurrentFolderName", ex);
            }
        }

        /// <summary>
        /// To store the select/deselect every row in the grid
        /// </summary>
        /// <param name="p_Check"></param>
        public void StoreCkBoxValue(bool p_Check)
        {
            try
            {
                // Only remembers the value; unlike CheckCkBox it neither changes the header nor
                // touches any rows.
                CKBoxValue = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "CheckCkBox", ex);
            }
        }

        /// <summary>
        /// To paint the tabpanel at every time when the panel is painted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel_Section_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Rectangle rect = panel_Section.ClientRectangle;

                // Draws a sky-blue border around the section panel every time it paints.
                e.Graphics.DrawRectangle(System.Drawing.Pens.SkyBlue, rect);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "panel_Section_Paint", ex);
            }
        }

        private void SysDataGridViewMails_MultiSelectChanged(object sender, EventArgs e)
        {
        }

        private void sysDataGridViewMails_CellShiftClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        #region Events

        /// <summary>
        /// Creates the mail grid and the header checkbox when the control loads
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MailsViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                // The grid is built here rather than in the designer, so sysDataGridView is null
                // until the control has loaded, and every method that uses it depends on Load
                // having run.
                sysDataGridView = new SysDataGridView2();
                sysDataGridView.CellClick += new EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs>(SysDataGridView_CellClick);
                sysDataGridView.event_AddRowsToGridView += new SysDataGridView2.AddRowObjectDelegate(dataGridView_MailItems_event_AddRowsToGridView);
                sysDataGridView.event_RowsCountUpdated += new SysDataGridView2.RowsCountUpdatedDelegate(DataGridView_MailItems_event_RowsCountUpdated);
                sysDataGridView.RowLoaded += SysDataGridView_RowLoaded;
                sysDataGridView.GetRowStyle += SysDataGridView_GetRowStyle;
                // Rows can appear through loading, virtual loading or adding, and the same
                // red-text rule is hooked to all three, so a row is styled however it arrives.
                sysDataGridView.LoadVirtualRow += superGrid_LoadVirtualRow;
                sysDataGridView.RowAdded += RowAdded;
                sysDataGridView.SortChanged += SortChnaged_Event;
                sysDataGridView.ColumnHeaderClick += ColumnHeaderClick;
                sysDataGridView.PrimaryGrid.ShowRowHeaders = false;
                sysDataGridView.GridMode = Mode.Mail;
                sysDataGridView.Dock = DockStyle.Fill;
                panel_MailControl.Controls.Add(sysDataGridView);
                // Columns come from the table given to the constructor, once the grid is docked
                // into the panel.
                sysDataGridView.SetColumnsOfGridView(m_DataTable);

                // The header is a plain WinForms checkbox laid on the grid's top-left corner;
                // ThreeState is off, so a user click never produces Indeterminate and only code
                // sets it.
                m_CkBox = new CheckBox();
                m_CkBox.Size = new Size(20, 20);
                m_CkBox.ThreeState = false;
                m_CkBox.BackColor = Color.Transparent;
                m_CkBox.Location = new Point(4, 7);
                m_CkBox.Enabled = false;
                // CheckedChanged does the bulk row update and CheckStateChanged turns the gate
                // back on. A move between Checked and Indeterminate keeps Checked true, so only
                // CheckStateChanged fires in that case, and it is what resets the gate.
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
                MainUserControl.LogError("MailsViewUserControl", "MailsViewUserControl_Load", ex);
            }
        }

        private void SysDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Shift+Up/Down extends the selection: each selected row whose cache entry is not
                // yet selected is marked checked, the header is worked out again, and the branch
                // returns without touching the export button.
                if (e.Modifiers == Keys.Shift && (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up))
                {
                    if (sysDataGridView.SelectedRows.Length >= 1)
                    {
                        for (int i = 0; i < sysDataGridView.SelectedRows.Length; i++)
                        {
                            if (sysDataGridView.ActiveCell.Value != null)
                            {
                                Boolean selectAllCurrentValue = IsSelectImage(sysDataGridView.m_dtCacheSource.Rows[sysDataGridView.SelectedRows[i].Index]["Select All"]);

                                if (IsSelectImage(sysDataGridView.m_dtCacheSource.Rows[sysDataGridView.SelectedRows[i].Index]["Select All"]))
                                {

                                }
                                else if (!IsSelectImage(sysDataGridView.m_dtCacheSource.Rows[sysDataGridView.SelectedRows[i].Index]["Select All"]))
                                {
                                    
                                    // The cache row is addressed by the selected grid row's index,
                                    // so grid order and cache order must match.
                                    sysDataGridView.m_dtCacheSource.Rows[sysDataGridView.SelectedRows[i].Index]["Select All"] = Resources._checked;
                                    // The count rule: RowCount equal to the total minus the
                                    // checked rows means no row is checked. For example, 10 rows
                                    // with 3 checked compares 10 with 7, so the header goes
                                    // Indeterminate.
                                    if (sysDataGridView.RowCount == sysDataGridView.m_dtCacheSource.Rows.Count - CheckedRowCount())
                                    {
                                        if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Indeterminate)
                                        {
                                            // The gate is cleared before this change made by code,
                                            // so the CheckedChanged handler does not rewrite every
                                            // row.
                                            ProcessChkedChange = false;
                                            m_CkBox.CheckState = CheckState.Unchecked;
                                            evt_TopCkBoxChecked(false);
                                        }
                                    }
                                    else
                                    {
                                        if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                        {
                                            ProcessChkedChange = false;
                                            m_CkBox.CheckState = CheckState.Indeterminate;
                                        }
                                    }
                                }
                                sysDataGridView.Refresh();
                            }
                        }
                        return;
                    }
                }
                // For any other key, export is reset and then enabled again whenever the stored
                // RowIndex is zero or more.
                sysBtnExport.Enabled = false;
                m_bIsExportSelected = false;
                if (RowIndex >= 0)
                    sysBtnExport.Enabled = true;
                if (e.KeyCode == Keys.Up)
                {
                    // "Select All".IndexOf("Select All") is 0, so this test means the stored cell
                    // is in the first column.
                    if (ColumnIndex == (int)sysDataGridView.m_dtCacheSource.Columns["Select All"].ColumnName.IndexOf("Select All"))
                    {
                        // For a selected cell, the header becomes Checked and listeners get true
                        // if every row is checked; otherwise it goes Indeterminate, and listeners
                        // get true only when it leaves Unchecked.
                        if (IsSelectImage(((DevComponents.DotNetBar.SuperGrid.GridRow)sysDataGridView.Rows[RowIndex]).Cells[ColumnIndex].Value))
                        {
                            if (sysDataGridView.RowCount == CheckedRowCount())
                            {
                                if (m_CkBox.CheckState == CheckState.Unchecked || m_CkBox.CheckState == CheckState.Indeterminate)
                                {
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Checked;
                                    evt_TopCkBoxChecked(true);
                                }
                            }
                            else
                            {
                                if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    if (m_CkBox.CheckState == CheckState.Unchecked)
                                        evt_TopCkBoxChecked(true);
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Indeterminate;
                                }
                            }
                        }
                        else if (!IsSelectImage(((DevComponents.DotNetBar.SuperGrid.GridRow)sysDataGridView.Rows[RowIndex]).Cells[ColumnIndex].Value))
                        {
                            // For an unselected cell, the header becomes Unchecked and listeners
                            // get false if no row is checked; otherwise it goes Indeterminate and
                            // no event is raised.
                            if (sysDataGridView.RowCount == sysDataGridView.m_dtCacheSource.Rows.Count - CheckedRowCount())
                            {
                                if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Indeterminate)
                                {
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Unchecked;
                                    evt_TopCkBoxChecked(false);
                                }
                            }
                            else
                            {
                                if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Indeterminate;
                                }
                            }
                        }
                    }
               }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "sysDataGridViewMails_KeyDown", ex);
            }
        }

        /// <summary>Whether a "Select All" cell holds the select image, as the cell click tells it.</summary>
        private static bool IsSelectImage(object p_objCell)
        {
            ImageConverter converter = new ImageConverter();
            // Both images are encoded to bytes and only the lengths are compared; any value that
            // is not an Image, such as null or DBNull, gives false. The reference image is read
            // from its file and disposed on every call.
            using (Image image = Image.FromFile(MessageClass.SelectImagePath))
                return p_objCell is Image && ((byte[])converter.ConvertTo(p_objCell, typeof(byte[]))).Length == ((byte[])converter.ConvertTo(image, typeof(byte[]))).Length;
        }

        /// <summary>The number of rows whose "Select All" cell holds the select image.</summary>
        private int CheckedRowCount()
        {
            // Each row makes one IsSelectImage call, so the select image file is read once per
            // cache row.
            return sysDataGridView.m_dtCacheSource.Rows.Cast<DataRow>().Count(r => IsSelectImage(r["Select All"]));
        }

        private void SysDataGridView_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                sysBtnExport.Enabled = false;
                m_bIsExportSelected = false;
                // The active cell decides the row; a negative row index ends the handler after
                // export has already been disabled.
                var GridCell = sysDataGridView.ActiveCell;
                int gridCellRowindex = GridCell.RowIndex;
                if (gridCellRowindex < 0)
                    return;
                RowIndex = gridCellRowindex;
                ColumnIndex = GridCell.ColumnIndex;
                if (RowIndex >= 0)
                    sysBtnExport.Enabled = true;
                if (e.Button == MouseButtons.Right)
                {
                    // On a right click, the first selected row is deselected, a one-item Export
                    // menu is shown at the pointer, and listeners get the clicked row's "Tag"
                    // value with its indices.
                    sysDataGridView.SelectedRows[0].IsSelected = false;
                    sysDataGridView.Rows[RowIndex].AllowSelection = true;
                    ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
                    ToolStripMenuItem item = new ToolStripMenuItem();
                    item.Text = "Export";
                    item.ToolTipText = "Current item will be exported";
                    // The menu item exports the first selected row's "Tag" value through
                    // evt_ExportMail.
                    item.Click += f_ExpToolStrpMnuItm_Click;
                    contextMenuStrip.Items.Add(item);
                    contextMenuStrip.Show(Control.MousePosition.X, Control.MousePosition.Y);
                    if (evt_RightClick != null)
                        evt_RightClick(((DevComponents.DotNetBar.SuperGrid.GridRow)sysDataGridView.Rows[RowIndex]).Cells["Tag"].Value, RowIndex, ColumnIndex);
                }
                else if (e.Button == MouseButtons.Left)
                {
                    if (ColumnIndex == (int)sysDataGridView.m_dtCacheSource.Columns["Select All"].ColumnName.IndexOf("Select All"))
                    {
                        // Here the cell is read as a bool and rows are counted with
                        // DataTable.Select; the brackets are needed because the column name
                        // contains a space.
                        if (Convert.ToBoolean(((DevComponents.DotNetBar.SuperGrid.GridRow)sysDataGridView.Rows[RowIndex]).Cells[ColumnIndex].Value))
                        {
                            // The header follows the same rule as in the key handler: all rows
                            // true makes it Checked, all rows false makes it Unchecked, and any
                            // mix makes it Indeterminate.
                            if (sysDataGridView.RowCount == sysDataGridView.m_dtCacheSource.Select("[Select All] = true").Length)
                            {
                                if (m_CkBox.CheckState == CheckState.Unchecked || m_CkBox.CheckState == CheckState.Indeterminate)
                                {
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Checked;
                                    if (evt_TopCkBoxChecked != null)
                                        evt_TopCkBoxChecked(true);
                                }
                            }
                            else
                            {
                                if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    if (m_CkBox.CheckState == CheckState.Unchecked)
                                    {
                                        if (evt_TopCkBoxChecked != null)
                                            evt_TopCkBoxChecked(true);
                                    }
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Indeterminate;
                                }
                            }
                        }
                        else if (!(Convert.ToBoolean(((DevComponents.DotNetBar.SuperGrid.GridRow)sysDataGridView.Rows[RowIndex]).Cells[ColumnIndex].Value)))
                        {
                            if (sysDataGridView.RowCount == sysDataGridView.m_dtCacheSource.Select("[Select All] = false").Length)
                            {
                                if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Indeterminate)
                                {
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Unchecked;
                                    evt_TopCkBoxChecked(false);
                                }
                            }
                            else
                            {
                                if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Indeterminate;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "sysDataGridViewMails_MouseClick", ex);
            }
        }

        private void SysDataGridView_GetRowStyle(object sender, DevComponents.DotNetBar.SuperGrid.GridGetRowStyleEventArgs e)
        {
                // Applied to every row: the background is filled with a red and seashell
                // two-colour style.
                e.Style.Background.Color1 = Color.Red;
                e.Style.Background.Color2 = Color.SeaShell;
        }

        private void SysDataGridView_PostRenderRow(object sender, DevComponents.DotNetBar.SuperGrid.GridPostRenderRowEventArgs e)
        {
            
        }

        private void SysDataGridView_RowLoaded(object sender, DevComponents.DotNetBar.SuperGrid.GridRowLoadedEventArgs e)
        {
            try
            { 
                DevComponents.DotNetBar.SuperGrid.GridRow gr = e.GridRow;

            // When the cell at index 12 converts to true, the text of every cell in the row turns
            // red; each cell has its own try, so one failing style does not stop the rest.
            if (Convert.ToBoolean(gr.Cells[12].Value))
            {
                foreach (DevComponents.DotNetBar.SuperGrid.GridCell GridCell in gr.Cells)
                {
                    try
                    {
                        GridCell.CellStyles.Styles[0].TextColor = Color.Red;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            }
            catch (Exception)
            {
            }

            // The refresh is only sent through Invoke when this runs off the grid's thread; on the
            // UI thread no extra refresh happens.
            if (sysDataGridView.InvokeRequired)
            {
                sysDataGridView.Invoke(new MethodInvoker(delegate { sysDataGridView.Refresh(); }));
            }
        }
        private void superGrid_LoadVirtualRow(object sender, DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs e)
        {
            try
            {
                DevComponents.DotNetBar.SuperGrid.GridRow gr = e.GridRow;

                // Same red-text rule for rows that the virtual grid loads on demand.
                if (Convert.ToBoolean(gr.Cells[12].Value))
                {
                    foreach (DevComponents.DotNetBar.SuperGrid.GridCell GridCell in gr.Cells)
                    {
                        try
                        {
                            GridCell.CellStyles.Styles[0].TextColor = Color.Red;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        private void RowAdded(object sender, DevComponents.DotNetBar.SuperGrid.GridRowAddedEventArgs e)
        {
            try
            {
                DevComponents.DotNetBar.SuperGrid.GridRow GridRow = e.GridRow;

                // Same rule again for rows added directly, so the style holds whichever path
                // creates the row.
                if (Convert.ToBoolean(GridRow.Cells[12].Value))
                {
                    foreach (DevComponents.DotNetBar.SuperGrid.GridCell GridCell in GridRow.Cells)
                    {
                        try
                        {
                            GridCell.CellStyles.Styles[0].TextColor = Color.Red;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        private void ColumnHeaderClick(object sender, DevComponents.DotNetBar.SuperGrid.GridColumnHeaderClickEventArgs e)
        {
            try
            {

            }
            catch (Exception)
            {
            }
        }

        private void SortChnaged_Event(object sender, DevComponents.DotNetBar.SuperGrid.GridEventArgs e)
        {
            try
            {

            }
            catch (Exception)
            {
            }
        }
        private void dataGridView_MailItems_PostRenderCell(object sender, DevComponents.DotNetBar.SuperGrid.GridPostRenderCellEventArgs e)
        {

        }



        private void DataGridView_MailItems_event_RowsCountUpdated(int p_RowsCount)
        {
        }

        private string FilterTag(string Tags)
        {
            try
            {
                // Only strings that contain the delimiter token change. Runs of spaces are first
                // collapsed to one, then the token with its spaces becomes a comma: "a
                // PRINOVEXCOMMADELIMITER  b" becomes "a PRINOVEXCOMMADELIMITER b" and then "a,b".
                if (!string.IsNullOrEmpty(Tags) && Tags.Contains("PRINOVEXCOMMADELIMITER"))
                {
                    Tags = RemoveExtraSpacesFromString(Tags);
                    // The form with spaces on both sides is replaced first; doing a one-sided form
                    // first would leave a stray space, as in "a ,b".
                    Tags = Tags.Replace(" PRINOVEXCOMMADELIMITER ", ",");
                    Tags = Tags.Replace("PRINOVEXCOMMADELIMITER ", ",");
                    Tags = Tags.Replace(" PRINOVEXCOMMADELIMITER", ",");
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "FilterTag", ex);
            }
            // On an error the partly processed string is returned.
            return Tags;
        }

        public static string RemoveExtraSpacesFromString(string Tags)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                if (!string.IsNullOrEmpty(Tags))
                {
                    // A space is dropped when the next character is also a space, so each run
                    // keeps only its last space: "a   b" becomes "a b". Tabs and other whitespace
                    // stay, and null or empty input comes back unchanged.
                    for (int counter = 0; counter < Tags.Length; ++counter)
                    {
                        //Skip a space that is followed by another space
                        if (counter + 1 < Tags.Length && Tags[counter] == ' ' && Tags[counter + 1] == ' ')
                        {
                            //no append
                        }
                        else
                        {
                            sb.Append(Tags[counter]);
                        }
                    }
                }
                else
                {
                    return Tags;
                }
                sb.Append("");
            }
            catch (Exception)
            {
            }
            return sb.ToString();
        }
        public static List<string> GetTagListFromString(string f_strTagList)
        {
            string[] arystrTagList = null;
            List<string> tagList = null;
            try
            {
                // The list exists before anything can throw, so a null input, whose Contains call
                // throws, still returns an empty list rather than null.
                tagList = new List<string>();
                if (f_strTagList.Contains("PRINOVEXCOMMADELIMITER"))
                {
                    // The token becomes a comma before spaces are collapsed, so "x
                    // PRINOVEXCOMMADELIMITER y" turns into "x , y" and splits into "x " and " y";
                    // the spaces around a tag stay on it.
                    f_strTagList = f_strTagList.Replace("PRINOVEXCOMMADELIMITER", ",");
                    f_strTagList = RemoveExtraSpacesFromString(f_strTagList);
                }
                // A string without a comma yields an empty list, so a lone tag with no delimiter
                // gives no entries; empty pieces are removed and pieces that are a single space
                // are skipped.
                if (f_strTagList.Contains(","))
                {
                    arystrTagList = f_strTagList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string tagName in arystrTagList)
                    {
                        if (!tagName.Equals(" "))
                            tagList.Add(tagName);
                    }
                }
            }
            catch (Exception)
            {
            }
            return tagList;
        }
        private bool dataGridView_MailItems_event_AddRowsToGridView(DataRow p_dataRow, DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs e)
        {
            // The grid asks for a row's contents, and this hands the request straight back to the
            // grid's own AddRowObject and returns its result.
            return sysDataGridView.AddRowObject(p_dataRow, e);
        }

        /// <summary>
        /// To handle when mails grid cell is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SysDataGridView_CellClick(object sender, DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs e)
        {
            try
            {
                int Count = 0;
                // The reference select image is loaded and encoded once per click, and a row
                // counts as selected when its image's byte length matches this one.
                Image image1 = Image.FromFile(MessageClass.SelectImagePath);
                ImageConverter converter = new ImageConverter();
                byte[] imgBytes1 = (byte[])converter.ConvertTo(image1, typeof(byte[]));

                // Nothing happens on an empty grid.
                if (sysDataGridView.Rows.Count >= 1)
                {

                    DevComponents.DotNetBar.SuperGrid.GridRow gr = (DevComponents.DotNetBar.SuperGrid.GridRow)((SysDataGridView2)sender).ActiveRow;

                    // Cell 9 of the active row becomes the shared mail object used by export and
                    // by the right-click and eGetMailObject listeners.
                    f_MailObj = gr.Cells[9].Value;
                    RowIndex = e.GridCell.RowIndex;
                    ColumnIndex = e.GridCell.ColumnIndex;
                    if (e.MouseEventArgs.Button == MouseButtons.Right)
                    {
                        evt_RightClick?.Invoke(f_MailObj, e.GridCell.RowIndex, e.GridCell.ColumnIndex);
                    }
                    else
                    {
                        // Only non-right clicks on column 0 toggle selection.
                        if (e.GridCell.ColumnIndex == 0)
                        {
                            byte[] imgBytes2 = (byte[])converter.ConvertTo(gr.Cells[0].Value, typeof(byte[]));

                            //To find row index
                            int MailId = 0;
                            // The cache row is found by matching its "Mail Id" with cell 11 of the
                            // clicked row; if nothing matches, the index stays 0 and the first
                            // cache row is toggled.
                            for (int i = 0; i < sysDataGridView.m_dtCacheSource.Rows.Count; i++)
                            {
                                if (Equals(sysDataGridView.m_dtCacheSource.Rows[i]["Mail Id"], gr.Cells[11].Value))
                                {
                                    MailId = i;
                                    break;
                                }
                            }

                            // A cell whose image has the select image's byte length counts as
                            // selected and flips to unchecked; any other flips to checked.
                            if (imgBytes1.Length == imgBytes2.Length)
                            {
                                sysDataGridView.m_dtCacheSource.Rows[MailId]["Select All"] = Resources._unchecked;
                            }
                            else
                            {
                                sysDataGridView.m_dtCacheSource.Rows[MailId]["Select All"] = Resources._checked;
                            }

                            //Count the rows whose image matches the select image
                            foreach (DataRow SRow in sysDataGridView.m_dtCacheSource.Rows)
                            {
                                // The count takes the first item of each cache row as that row's
                                // selection image.
                                byte[] cImgBytes = (byte[])converter.ConvertTo(SRow.ItemArray[0], typeof(byte[]));
                                if (imgBytes1.Length == cImgBytes.Length)
                                {
                                    Count += 1;
                                }
                            }

                            // When every row is selected, the header becomes Checked; otherwise a
                            // Checked header drops to Unchecked, while Indeterminate and Unchecked
                            // stay. The gate is turned back on right away, since setting an
                            // unchanged state raises no event that would do it.
                            if (sysDataGridView.m_dtCacheSource.Rows.Count == Count)
                            {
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
                        // Every non-right click on a data row, not only in column 0, reports the
                        // mail object to listeners.
                        eGetMailObject(f_MailObj);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "sysDataGridViewMails_CellClick", ex);
            }
        }

        private void m_CkBox_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Turns the gate back on after every state change, including Checked to
                // Indeterminate moves that raise no CheckedChanged.
                ProcessChkedChange = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "m_CkBox_CheckStateChanged", ex);
            }
        }

        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Indeterminate is collapsed to Unchecked, then listeners get the resulting
                // Checked value.
                if(m_CkBox.CheckState == CheckState.Indeterminate)
                    m_CkBox.CheckState = CheckState.Unchecked;
                if (evt_TopCkBoxChecked != null)
                    evt_TopCkBoxChecked(m_CkBox.Checked);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "m_CkBox_MouseClick", ex);
            }
        }

        private void m_CkBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Runs for any key pressed while Shift is held, or for Down alone.
                if (e.Modifiers == Keys.Shift || e.KeyCode == Keys.Down)
                {
                    if (m_CkBox.CheckState == CheckState.Indeterminate)
                        m_CkBox.CheckState = CheckState.Unchecked;
                    if (evt_TopCkBoxChecked != null)
                        evt_TopCkBoxChecked(m_CkBox.Checked);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "m_CkBox_KeyDown", ex);
            }
        }

        private void m_CkBox_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // On key release only Shift+Up reports the header value.
                if (e.Shift && (e.KeyCode == Keys.Up))
                {
                    if (m_CkBox.CheckState == CheckState.Indeterminate)
                        m_CkBox.CheckState = CheckState.Unchecked;
                    if (evt_TopCkBoxChecked != null)
                        evt_TopCkBoxChecked(m_CkBox.Checked);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "m_CkBox_KeyUp", ex);
            }
        }
        /// <summary>
        /// This event will raise on the check/uncheck of the header checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // A cleared gate marks a change made by code: the gate is turned back on and no
                // rows are rewritten.
                if (!ProcessChkedChange)
                {
                    ProcessChkedChange = true;
                    return;
                }


                // Only Checked selects all rows; Unchecked and Indeterminate both take the
                // clearing branch.
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    if(sysDataGridView.m_dtCacheSource != null)
                    {
                        for (int i = 0; i < sysDataGridView.m_dtCacheSource.Rows.Count; i++)
                        {
                            sysDataGridView.m_dtCacheSource.Rows[i]["Select All"] = Resources._checked;
                            // After the loop f_MailObj holds the last row's "Tag", for example the
                            // third row's in a three-row table, and RowIndex is 0.
                            f_MailObj = sysDataGridView.m_dtCacheSource.Rows[i]["Tag"];
                            RowIndex = 0;
                        }
                    }
                }
                else
                {
                    if(sysDataGridView.m_dtCacheSource != null)
                    {
                        for (int i = 0; i < sysDataGridView.m_dtCacheSource.Rows.Count; i++)
                        {
                            sysDataGridView.m_dtCacheSource.Rows[i]["Select All"] = Resources._unchecked;
                            // Unselecting all rows also clears the shared mail object.
                            f_MailObj = null;
                        }
                    }
                }

                sysDataGridView.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "m_CkBox_CheckedChanged", ex);
            }
        }

        private void m_CkBox_CheckedChanged(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                if (!ProcessChkedChange)
                {
                    ProcessChkedChange = true;
                      return;
                }


                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    if(sysDataGridView.m_dtCacheSource != null)
                    {
                        // Only the newly added range is written, with bool values: RowIndex 5 and
                        // RowCount 3 cover rows 5, 6 and 7.
                        for (int i = e.RowIndex; i <= e.RowIndex + e.RowCount - 1; i++)
                            sysDataGridView.m_dtCacheSource.Rows[i]["Select All"] = true;
                    }
                    RowIndex = 0;
                }
                else
                {
                    if(sysDataGridView.m_dtCacheSource != null)
                    {
                        for (int i = e.RowIndex; i <= e.RowIndex + e.RowCount - 1; i++)
                            sysDataGridView.m_dtCacheSource.Rows[i]["Select All"] = false;
                    }
                }

                sysDataGridView.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "m_CkBox_CheckedChanged", ex);
            }
        }

        private void sysDataGridViewMails_RowEnter(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void sysDataGridViewMails_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                // Adding rows always enables export.
                sysBtnExport.Enabled = true;

                // For a batch the stored CKBoxValue decides. True with every row selected sets
                // Checked and writes the new range through the overload; true with a mix sets
                // Indeterminate with the gate closed; false sets Unchecked.
                if (e.RowCount > 1)
                {
                    try
                    {
                        if (CKBoxValue)
                        {
                            if (sysDataGridView.RowCount == sysDataGridView.m_dtCacheSource.Select("[Select All] = true").Length)
                            {
                                m_CkBox.CheckState = CheckState.Checked;
                                m_CkBox_CheckedChanged(sender, e);
                            }
                            else
                            {
                                ProcessChkedChange = false;
                                m_CkBox.CheckState = CheckState.Indeterminate;
                            }
                        }
                        else
                        {
                            m_CkBox.CheckState = CheckState.Unchecked;
                        }
                    }
                    catch
                    { }
                }
                else
                {
                    try
                    {
                        // A single new row makes the header mirror CKBoxValue while the gate is
                        // on, so the bulk update runs if the value changes.
                        m_CkBox.Checked = CKBoxValue;
                        if (CKBoxValue)
                            m_CkBox.CheckState = CheckState.Checked;
                        else
                            m_CkBox.CheckState = CheckState.Unchecked;
                    }
                    catch
                    { }
                }

                mark_deleted_item_red(e);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "sysDataGridViewMails_RowsAdded", ex);
            }
        }

        private void mark_deleted_item_red(DataGridViewRowsAddedEventArgs e)
        {
            string FunctionName = "mark_deleted_item_red"; ;
            try
            {
                for (int RowIndex = e.RowIndex; RowIndex <= e.RowIndex + e.RowCount - 1; RowIndex++)
                {
                    if (sysDataGridView.m_dtCacheSource.Rows[RowIndex]["Type"].ToString() == "Mail")
                    {
                        if ((Boolean)sysDataGridView.m_dtCacheSource.Rows[RowIndex]["Deleted"] == true)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", FunctionName, ex);
            }
        }

        /// <summary>
        /// DisposeMembers for disposing the objects declared throughout the class
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                // The table passed to the constructor is disposed here, so the caller must not
                // keep using it afterwards.
                if (m_DataTable != null)
                    m_DataTable.Dispose();
                if (sysDataGridView != null)
                    sysDataGridView.Dispose();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "  DisposeMembers", ex);
            }
        }

        private void sysBtnExport_Click(object sender, EventArgs e)
        {
            string FunctionName = "sysBtnExport_Click";
            try
            {
                // Exports the shared mail object with the last stored row and column, whichever of
                // the handlers above set them.
                if(eve_del_Export_From_Grid != null)
                    eve_del_Export_From_Grid(f_MailObj, RowIndex, ColumnIndex);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", FunctionName, ex);
            }
        }

        /// <summary>
        /// This method will fire on the click event of the export option in the context menu strip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void f_ExpToolStrpMnuItm_Click(object sender, EventArgs e)
        {
            try
            {
                if(evt_ExportMail != null)
                    evt_ExportMail(sysDataGridView.SelectedRows[0].Cells["Tag"].Value);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "f_ExpToolStrpMnuItm_Click", ex);
            }
        }

        #region Language Suport
        public void OnLanguageChanged(string Langauge)
        {
            string FunctionName = "OnLanguageChanged";
            try
            {
                // Headers are updated by position, columns 3 to 8, so the table's column order
                // must keep From, Subject, To, Sent, Received and size in those slots.
                ResourceMapper.SelectedLanguage = Langauge;
                sysDataGridView.PrimaryGrid.Columns[3].HeaderText = ResourceFetcher.GetString("MAILLIST_PROPERTY_FROM");
                sysDataGridView.PrimaryGrid.Columns[4].HeaderText = ResourceFetcher.GetString("MAILLIST_PROPERTY_SUBJECT");
                sysDataGridView.PrimaryGrid.Columns[5].HeaderText = ResourceFetcher.GetString("MAILLIST_PROPERTY_TO");
                sysDataGridView.PrimaryGrid.Columns[6].HeaderText = ResourceFetcher.GetString("MAILLIST_PROPERTY_SENT");
                sysDataGridView.PrimaryGrid.Columns[7].HeaderText = ResourceFetcher.GetString("MAILLIST_PROPERTY_RECEIVED");
                sysDataGridView.PrimaryGrid.Columns[8].HeaderText = ResourceFetcher.GetString("ATTACHMENTPROPERTYDETAILS_DISPNAME_SIZEINBYTES");
                sysBtnExport.Text = ResourceFetcher.GetString("EXPORTSELECTEDBTNTEXT");
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", FunctionName, ex);
            }
        }
        #endregion Language Suport

         #endregion Event
    }
}
