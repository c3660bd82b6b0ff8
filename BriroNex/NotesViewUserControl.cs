/*
 * Shows a list of notes in a virtual grid under a header strip that holds the folder name and an
 * export button, and keeps a row-selection image column in step with a "select all" checkbox in
 * the grid header. The constructor stores the column table, and Load builds the grid from it and
 * lays the checkbox over the grid, so both are null until Load has run. Data arrives through
 * AssignDataTable and is removed by the two clear methods, which pass their work to the grid's UI
 * thread when needed. Cell clicks and the header checkbox both write selection images into the
 * grid's cached table and update the static last-note object, which the right-click, note and
 * export events pass to subscribers. A flag shared by the checkbox handlers lets code change the
 * header state without rewriting every row.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GalneVan.Tools.SysGridView2;
using GalneVan.Tools.SysMVPCommon;

#endregion

namespace GalneVan.Widgets.BriroNex {
    public class NotesViewUserControl : MVPUserControlView
    {
        /// <summary>
        /// Signature of eGetNoteObject, which is raised with the value of the clicked row's sixth
        /// cell after a left click.
        /// </summary>
        public delegate void GetNoteObject(
                                          Object p_NotesObj
                                          );

        /// <summary>
        /// Header "select all" checkbox. It is created in Load and is null before then, and it
        /// stays disabled until AssignDataTable receives a non-null table.
        /// </summary>
        private CheckBox m_CkBox = null;
        /// <summary>
        /// Written by CheckCkBox and StoreCkBoxValue.
        /// </summary>
        private bool CKBoxValue = false;
        /// <summary>
        /// The next three delegates let AssignDataTable and the clear and refresh methods call
        /// themselves again on the grid's thread.
        /// </summary>
        private delegate void m_AssignDataTable(DataTable p_Dt);
        private delegate void m_Clear();
        private delegate void m_Refresh();
        /// <summary>
        /// When false, the next CheckedChanged returns without touching any row and sets this back
        /// to true, so a suppression covers one change only.
        /// </summary>
        private bool ProcessChkedChange = true;
        public event GetNoteObject eGetNoteObject = null;
        /// <summary>
        /// Column layout passed to the constructor, given to the grid in Load and disposed together
        /// with this control.
        /// </summary>
        private DataTable m_DataTable = null;
        private Common m_objCommon = new Common();
        public bool HeaderCheckDisable;
        public bool HeaderCheckboxVal;

        /// <summary>
        /// Raised by the header checkbox's mouse and key handlers with the box's current Checked
        /// value.
        /// </summary>
        public delegate void del_TopCkBoxChecked(bool p_Checked);
        public event del_TopCkBoxChecked evt_TopCkBoxChecked = null;
        
        /// <summary>
        /// Raised on a right click with the sixth cell's value of the active row and the clicked
        /// cell's row and column indexes.
        /// </summary>
        public delegate void del_RightClick(Object p_MailId,int RowIndex,int ColumnIndex);
        public event del_RightClick evt_RightClick = null;

        /// <summary>
        /// Row and column of the last clicked cell. The select-all path resets RowIndex to 0, and
        /// both values are passed to the export event.
        /// </summary>
        private int RowIndex = 0;
        private int ColumnIndex = 0;

        private bool m_bIsExportSelected = false;

        /// <summary>
        /// Raised by the export button with the static note object and the stored row and column
        /// indexes.
        /// </summary>
        public delegate void del_Export_From_Grid(Object p_NoteId,int RowIndex,int ColumnIndex);
        public event del_Export_From_Grid eve_del_Export_From_Grid = null;

        /// <summary>
        /// Last note object taken from a click, or from select all. Because it is static, every
        /// instance of this control shares it, so a click in one view changes what another view's
        /// export sends.
        /// </summary>
        public static Object f_NoteObj;
        /// <summary>
        /// Created in Load, so every method that uses it before Load throws inside its try block,
        /// and the error is only logged.
        /// </summary>
        public SysDataGridView2 sysDataGridView = null;

        public NotesViewUserControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Starts with export disabled and keeps the table for Load. For each data column it
        /// creates a grid column matching the type: bool gets a checkbox column, Image or Bitmap
        /// gets an image column with no placeholder image, and anything else gets a text column.
        /// </summary>
        public NotesViewUserControl(System.Data.DataTable p_ColsDataTable)
        {
            InitializeComponent();
            this.sysBtnExport.Enabled = false;
            m_DataTable = p_ColsDataTable;
            DataGridViewColumn dataColumn = null;
            foreach (DataColumn gridColumn in p_ColsDataTable.Columns)
            {
                if (gridColumn.DataType == typeof(bool))
                {
                    dataColumn = new DataGridViewCheckBoxColumn();
                }
                else if (gridColumn.DataType == typeof(Image) ||
                        gridColumn.DataType == typeof(Bitmap))
                {
                    dataColumn = new DataGridViewImageColumn();
                    dataColumn.DefaultCellStyle.NullValue = null;
                }
                else
                {
                    dataColumn = new DataGridViewTextBoxColumn();
                }
                // The "Select All" column and Bitmap columns get a fixed, non-resizable 20-pixel
                // width with no header text, leaving room for the header checkbox at x=4.
                if (gridColumn.ColumnName == "Select All" || (gridColumn.DataType == typeof(Bitmap)))
                {
                    dataColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    dataColumn.Name = gridColumn.ColumnName;
                    dataColumn.HeaderText = "";
                    dataColumn.Width = 20;
                    dataColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataColumn.Resizable = DataGridViewTriState.False;
                }
                else
                    dataColumn.Name = gridColumn.ColumnName;
                // Convert.ToBoolean of a missing property (null) gives false, so a column is
                // hidden only when "Hidden" is present and true.
                if (Convert.ToBoolean(gridColumn.ExtendedProperties["Hidden"]))
                    dataColumn.Visible = false;
            }
        }

        /// <summary>
        /// This function will bind the datasource to the control.
        /// </summary>
        /// <param name="p_DataTable">DataTable to bind.</param>
        public void AssignDataTable(DataTable p_DataTable)
        {
            // Each UI step checks InvokeRequired on its own control first. A call from a worker
            // thread therefore enables export and unchecks the header, then runs again on the
            // grid's thread, where those two steps repeat without effect.
            try
            {
                if(this.sysBtnExport.InvokeRequired)
                {
                    this.sysBtnExport.Invoke(new MethodInvoker(delegate 
                    {
                        this.sysBtnExport.Enabled = true;
                    }));
                }
                else
                    this.sysBtnExport.Enabled = true;

                // Unchecking raises CheckedChanged while the flag is true, which marks every row
                // of the current cache unchecked before the new source replaces it. If m_CkBox is
                // still null because Load has not run, this line throws and the call stops at the
                // log.
                if(m_CkBox.InvokeRequired)
                {
                    m_CkBox.Invoke(new MethodInvoker(delegate 
                    {
                        m_CkBox.Checked = false;
                    }));
                }
                else
                    m_CkBox.Checked = false;
                
                if (sysDataGridView.InvokeRequired)
                {
                    this.sysDataGridView.Invoke(new m_AssignDataTable(AssignDataTable),
                                         new Object[] { p_DataTable });
                    return;
                }

                // The checkbox is enabled only after a non-null table is bound. A null table
                // leaves it in its previous state.
                sysDataGridView.SetVirtualDataSource(p_DataTable);

                if (p_DataTable != null)
                {
                    if (m_CkBox != null)
                        m_CkBox.Enabled = true;
                }
            }
            catch (Exception p_Ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "AssignDataTable", p_Ex);
            }
        }
        /// <summary>
        /// This function will refresh the control. 
        /// </summary>
        public void UpdateNotesViewUserCtrl()
        {
            try
            {
                // Passes the call to the grid's thread and returns, so UpdateSysGridView always
                // runs on the UI thread.
                if (sysDataGridView .InvokeRequired)
                {
                    this.sysDataGridView .Invoke(new m_Refresh(UpdateNotesViewUserCtrl));
                    return;
                }
                sysDataGridView.UpdateSysGridView();
            }
            catch (Exception p_Ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "Refresh", p_Ex);
            }
        }
        /// <summary>
        /// This function will check the checkbox in the header of the grid.
        /// </summary>
        /// <param name="p_Check">True to check checkbox else false.</param>
        public void CheckCkBox(bool p_Check)
        {
            try
            {
                // Setting Checked raises CheckedChanged when the value actually changes, so
                // passing true selects every cached row unless the flag is suppressed. Unlike
                // AssignDataTable, this method does not switch threads.
                CKBoxValue = p_Check;
                m_CkBox.Checked = p_Check;
            }
            catch (Exception p_Ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "CheckCkBox", p_Ex);
            }
        }
        /// <summary>
        /// This function Update the Folder name to be shown in the UI of the control.
        /// </summary>
        /// <param name="p_folderName">The name of the folder to be shown in the UI of the control.</param>
        public void UpdateCurrentFolderName(string p_folderName)
        {
            try
            {
                label_SectionName.Text = p_folderName;
            }
            catch (Exception p_Ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "UpdateCurrentFolderName", p_Ex);
            }
        }
        /// <summary>
        /// This function clears the cached data of the grid
        /// </summary>
        public void ClearCatchedGridValue()
        {
            // Clears the grid rows and calls the grid's own clear, then disables the header
            // checkbox. Unlike ClearNotesViewUserCtrl, it leaves the export button enabled and
            // does not empty m_dtCacheSource here.
            try
            {
                if (sysDataGridView.InvokeRequired)
                {
                    this.sysDataGridView.Invoke(new m_Clear(ClearCatchedGridValue));
                    return;
                }
                sysDataGridView.Rows.Clear();
                sysDataGridView.ClearSysGridView();

                if (m_CkBox != null)
                    m_CkBox.Enabled = false;
            }
            catch (Exception p_Ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "ClearNotesViewUserCtrl", p_Ex);
            }
        }

        /// <summary>
        /// This function will clear the control.
        /// </summary>
        public void ClearNotesViewUserCtrl()
        {
            // Clears the visible rows and the rows of the cached table, but keeps its columns,
            // then disables both the header checkbox and export until AssignDataTable runs again.
            try
            {
                if (sysDataGridView.InvokeRequired)
                {
                    this.sysDataGridView.Invoke(new m_Clear(ClearNotesViewUserCtrl));
                    return;
                }
                sysDataGridView.Rows.Clear();
                if (sysDataGridView.m_dtCacheSource != null) sysDataGridView.m_dtCacheSource.Rows.Clear();

                if (m_CkBox != null)
                    m_CkBox.Enabled = false;
                this.sysBtnExport.Enabled = false;
            }
            catch (Exception p_Ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "ClearNotesViewUserCtrl", p_Ex);
            }
        }
        /// <summary>
        /// This function will store check value of checkbox.
        /// </summary>
        /// <param name="p_Check">True to raw contents else false.</param>
        public void StoreCkBoxValue(bool p_Check)
        {
            try
            {
                // Records the value without setting the checkbox, so no CheckedChanged fires and
                // no row images change.
                CKBoxValue = p_Check;
            }
            catch (Exception p_Ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "CheckCkBox", p_Ex);
            }
        }

        private void NotesViewUserControl_Load(object sender,
                                              EventArgs e)
        {
            try
            {
                // Builds the grid here, not in the constructor, using the table stored by the
                // constructor. Rows are supplied on demand through event_AddRowsToGridView.
                sysDataGridView = new SysDataGridView2();
                sysDataGridView.CellClick += new EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs>(SysDataGridView_CellClick);              
                sysDataGridView.event_AddRowsToGridView += dataGridView_MailItems_event_AddRowsToGridView;
                sysDataGridView.PrimaryGrid.ShowRowHeaders = false;
                sysDataGridView.GridMode = GalneVan.Tools.SysGridView2.Enumerators.Mode.SearchFilter;
                sysDataGridView.Dock = DockStyle.Fill;
                panel_Notes.Controls.Add((Control)sysDataGridView);
                sysDataGridView.SetColumnsOfGridView(m_DataTable);
                
                // The header checkbox is added as a child of the grid at (4,7), so it sits over
                // the grid's top-left corner. It starts disabled.
                m_CkBox = new CheckBox();
                m_CkBox.Size = new Size(20, 20);
                m_CkBox.ThreeState = false;
                m_CkBox.BackColor = System.Drawing.Color.Transparent;
                m_CkBox.Location = new System.Drawing.Point(4, 7);
                m_CkBox.Enabled = false;

                m_CkBox.CheckedChanged += new EventHandler(m_CkBox_CheckedChanged);
                m_CkBox.CheckStateChanged += new EventHandler(m_CkBox_CheckStateChanged);
                m_CkBox.MouseClick += new MouseEventHandler(m_CkBox_MouseClick);
                m_CkBox.KeyDown += new KeyEventHandler(m_CkBox_KeyDown);
                m_CkBox.KeyUp += new KeyEventHandler(m_CkBox_KeyUp);
                sysDataGridView.Controls.Add(m_CkBox);
                m_CkBox.Enabled = false;
            }
            catch (Exception p_Ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "JournalsViewUserControl_Load", p_Ex);
            }
        }

        private void m_CkBox_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Sets the flag back to true on every state change, including changes made while
                // CheckedChanged was suppressed.
                ProcessChkedChange = true;
            }
            catch (Exception p_Ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "m_CkBox_CheckStateChanged", p_Ex);
            }
        }

        /// <summary>
        /// Virtual-mode callback. The grid asks for one row at a time, and this passes the row
        /// straight back to the grid's AddRowObject.
        /// </summary>
        bool dataGridView_MailItems_event_AddRowsToGridView(DataRow p_dataRow, DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs e)
        {
            return sysDataGridView.AddRowObject(p_dataRow, e);
        }

        private void SysDataGridView_CellClick(object sender,
                                               DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs e)
        {
            try
            {
                // Reads the selection image from disk on every click and encodes it to bytes. Only
                // the length of those bytes is later used, to decide whether a row counts as
                // selected.
                Image light_yellow_img = (Image)Image.FromFile(MessageClass.SelectImagePath);
                ImageConverter imgoConverter = new ImageConverter();
                Byte[] btYellowArr = (Byte[])imgoConverter.ConvertTo(light_yellow_img, typeof(Byte[]));
                
                // Does nothing when the grid has no rows. Otherwise the sixth cell of the active
                // row becomes the shared note object.
                if (sysDataGridView .Rows.Count >= 1)
                {
                    DevComponents.DotNetBar.SuperGrid.GridRow row =
                    (DevComponents.DotNetBar.SuperGrid.GridRow)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)sender).ActiveRow;
                    f_NoteObj = row.Cells[5].Value;
                    RowIndex = e.GridCell.RowIndex;
                    ColumnIndex = e.GridCell.ColumnIndex;
                    
                    if (e.MouseEventArgs.Button == System.Windows.Forms.MouseButtons.Right)
                        evt_RightClick?.Invoke(
                                               f_NoteObj,
                                               e.GridCell.RowIndex,
                                               e.GridCell.ColumnIndex);
                    else
                    {
                        // A left click in the first column toggles that row's selection image. The
                        // matching cache row is found by comparing its "Mail Id" with the row's
                        // eighth cell. If nothing matches, selectAtRow stays 0 and the first cache
                        // row is toggled instead.
                        if (e.GridCell.ColumnIndex == 0)
                        {
                            Byte[] btEqualArr = (Byte[])imgoConverter.ConvertTo(row.Cells[0].Value, typeof(Byte[]));
                            int selectAtRow = 0;
                            for (int i = 0; i < sysDataGridView.m_dtCacheSource.Rows.Count; i++)
                            {
                                if (object.Equals(sysDataGridView.m_dtCacheSource.Rows[i]["Mail Id"], row.Cells[7].Value))
                                {
                                    selectAtRow = i;
                                    break;
                                }
                            }
                            // A cell whose encoded length equals the selection image's length is
                            // treated as selected and becomes unchecked; any other cell becomes
                            // checked.
                            if (btYellowArr.Length == btEqualArr.Length)
                            {
                                sysDataGridView.m_dtCacheSource.Rows[selectAtRow]["Select All"] =
                           Properties.Resources._unchecked;
                            }
                            else
                            {
                                sysDataGridView.m_dtCacheSource.Rows[selectAtRow]["Select All"] = Properties.Resources._checked;
                            }
                            // Counts cache rows whose first column has the selection image's
                            // encoded length. For example, with 3 rows all counted, the header
                            // becomes Checked; unticking one gives 2 of 3, and a Checked header
                            // becomes Unchecked.
                            int m_iCheckedCount = 0;
                            foreach (DataRow dr in sysDataGridView.m_dtCacheSource.Rows)
                            {
                                Byte[] btEqualArr1 = (Byte[])imgoConverter.ConvertTo(dr.ItemArray[0], typeof(Byte[]));
                                if (btYellowArr.Length == btEqualArr1.Length)
                                {
                                    m_iCheckedCount++;
                                }
                            }
                            if (sysDataGridView.m_dtCacheSource.Rows.Count == m_iCheckedCount)
                            {
                                // The flag is cleared so CheckedChanged does not rewrite every
                                // row's image. It is set back to true afterwards for the case
                                // where the state was already Checked and no event ran to reset
                                // it.
                                ProcessChkedChange = false;
                                m_CkBox.CheckState = CheckState.Checked;
                                ProcessChkedChange = true;
                                // now it means all flags are enabled
                            }
                            else if (m_CkBox.CheckState == CheckState.Checked)
                            {
                                ProcessChkedChange = false;
                                m_CkBox.CheckState = CheckState.Unchecked;
                                ProcessChkedChange = true;
                            }
                            sysDataGridView.Refresh();
                        }
                        // Raised after any left click, in any column, that found a non-null note
                        // object.
                        if (f_NoteObj != null)
                            if (this.eGetNoteObject != null)
                                this.eGetNoteObject(f_NoteObj);
                    }
                }
            }
            catch (Exception p_Ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "SysDataGridView_CellClick", p_Ex);
            }
        }

        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Indeterminate is turned into Unchecked before subscribers are told, so they only
                // ever receive a plain checked or unchecked value.
                if (m_CkBox.CheckState == CheckState.Indeterminate)
                    m_CkBox.CheckState = CheckState.Unchecked;

                if (evt_TopCkBoxChecked != null)
                    evt_TopCkBoxChecked(m_CkBox.Checked);
            }
            catch (Exception p_Ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "m_CkBox_MouseClick", p_Ex);
            }
        }

        private void m_CkBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Reacts when Shift is the only modifier held, or when the Down key is pressed.
                if (e.Modifiers == Keys.Shift || e.KeyCode == Keys.Down)
                {
                    if (m_CkBox.CheckState == CheckState.Indeterminate)
                        m_CkBox.CheckState = CheckState.Unchecked;

                    if (evt_TopCkBoxChecked != null)
                        evt_TopCkBoxChecked(m_CkBox.Checked);
                }
            }
            catch (Exception p_Ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "m_CkBox_KeyDown", p_Ex);
            }
        }

        private void m_CkBox_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Reacts only to the Up key released while Shift is held.
                if (e.Shift && e.KeyCode == Keys.Up)
                {
                    if (m_CkBox.CheckState == CheckState.Indeterminate)
                        m_CkBox.CheckState = CheckState.Unchecked;

                    if (evt_TopCkBoxChecked != null)
                        evt_TopCkBoxChecked(m_CkBox.Checked);
                }

            }
            catch (Exception p_Ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "m_CkBox_KeyUp", p_Ex);
            }
        }
 
        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // A suppressed change, from the cell-click sync, is swallowed once and the flag is
                // set back to true.
                if (!ProcessChkedChange)
                {
                    ProcessChkedChange = true;
                    return;
                }
                // Checked writes the checked image into every cached row and leaves f_NoteObj set
                // to the last row's "Tag". For example, with 4 rows it holds row 3's Tag. With an
                // empty or null cache, f_NoteObj stays unchanged.
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    if (sysDataGridView.m_dtCacheSource != null)
                    {
                        for (int i = 0; i < sysDataGridView.m_dtCacheSource.Rows.Count; i++)
                        {
                            sysDataGridView.m_dtCacheSource.Rows[i]["Select All"] = Properties.Resources._checked;
                            f_NoteObj = sysDataGridView.m_dtCacheSource.Rows[i]["Tag"];
                            RowIndex = 0;
                        }
                    }
                }
                else
                {
                    // Any state other than Checked clears every row. f_NoteObj becomes null only
                    // when at least one row exists, because the assignment is inside the loop.
                    if (sysDataGridView.m_dtCacheSource != null)
                    {
                        for (int i = 0; i < sysDataGridView.m_dtCacheSource.Rows.Count; i++)
                        {
                            sysDataGridView.m_dtCacheSource.Rows[i]["Select All"] =
                      Properties.Resources._unchecked;
                            f_NoteObj = null;
                        }
                    }
                }
                // Refreshes the grid so the changed cached values are drawn again.
                sysDataGridView.Refresh();
            }
            catch (Exception p_Ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "m_CkBox_CheckedChanged", p_Ex);
            }
        }

        private void sysDataGridViewNotes_RowEnter(object sender,
                                                   DataGridViewCellEventArgs e)
        {
        }
        public void HeaderCheckBox_CheckedChanged(bool CheckBoxVal)
        {
        }

        private void mark_deleted_item_red(DataGridViewRowsAddedEventArgs e)
        {
            string m_method = "mark_deleted_item_red";
            try
            {
                for (int irow = e.RowIndex; irow <= (e.RowIndex + (e.RowCount - 1)); irow++)
                {
                    if (sysDataGridView.m_dtCacheSource.Rows[irow]["Type"].ToString() == "Note")
                        if ((bool)sysDataGridView.m_dtCacheSource.Rows[irow]["Deleted"] == true)
                        {
                        }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NotesViewUserControl", m_method, ex);
            }
        }

        /// <summary>
        /// Disposes the column table given to the constructor, so the caller should not use that
        /// table after this control is disposed.
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                if (m_DataTable != null) m_DataTable.Dispose();
                if (sysDataGridView!= null) sysDataGridView.Dispose();
            }
            catch (Exception e)
            {
                MainUserControl.LogError("NotesViewUserControl", "  DisposeMembers", e);
            }
        }

        private void sysBtnExport_Click(object sender, EventArgs e)
        {
            string m_strMethodName = "sysBtnExport_Click";
            try
            {
                // Sends the shared note object and the last stored cell position. These come from
                // the most recent click, or from select all, possibly in another instance.
                if (eve_del_Export_From_Grid != null)
                    eve_del_Export_From_Grid(f_NoteObj, RowIndex, ColumnIndex);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NotesViewUserControl", m_strMethodName, ex);
            }
        }

        public void OnLanguageChanged(string Langauge)
        {
            string m_strMethodName = "OnLanguageChanged";
            try
            {
                // Sets the language before the strings are fetched, so ResourceFetcher returns
                // text in the new language.
                ResourceMapper.SelectedLanguage = Langauge;

                //Set Column Headers in the DataGridView.
                sysDataGridView.PrimaryGrid.Columns[2].HeaderText = ResourceFetcher.GetString("MAILLIST_PROPERTY_SUBJECT");
                // Column headers are found by position, so this relies on the column order of the
                // constructor's table. A grid with fewer than five columns, or no grid before
                // Load, ends at the log.
                sysDataGridView.PrimaryGrid.Columns[3].HeaderText = ResourceFetcher.GetString("NOTECREATEDGRIDVIEWTEXT");
                sysDataGridView.PrimaryGrid.Columns[4].HeaderText = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_CATEGORIES");

                //Now set the other strings.
                this.sysBtnExport.Text = ResourceFetcher.GetString("EXPORTSELECTEDBTNTEXT");
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NotesViewUserControl", m_strMethodName, ex);
            }
        }

        /// <summary>
        /// Disposes designer components first, then the column table and grid, then the base
        /// control. A failure in DisposeMembers is logged so base.Dispose still runs.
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
            catch (Exception exce)
            {
                MainUserControl.LogError("NotesViewUserControl", "  Dispose", exce);
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Two-row layout: the top 8% is a three-column strip with the icon, folder label and
        /// export button, and the remaining 92% is panel_Notes, which receives the grid in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Section = new System.Windows.Forms.Panel();
            this.sysTableLayoutPanel1 = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.label_SectionName = new System.Windows.Forms.Label();
            this.pictureBox_SectionIcon = new System.Windows.Forms.PictureBox();
            this.sysBtnExport = new GalneVan.Tools.SysButton.SysButton();
            this.panel_Notes = new System.Windows.Forms.Panel();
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
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Notes, 0, 1);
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
            this.sysTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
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
            this.label_SectionName.Location = new System.Drawing.Point(26, 0);
            this.label_SectionName.Name = "label_SectionName";
            this.label_SectionName.Size = new System.Drawing.Size(358, 30);
            this.label_SectionName.TabIndex = 1;
            this.label_SectionName.Text = "Notes";
            this.label_SectionName.UseMnemonic = false;
            // 
            // pictureBox_SectionIcon
            // 
            this.pictureBox_SectionIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_SectionIcon.Image = Properties.Resources.notes;
            this.pictureBox_SectionIcon.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_SectionIcon.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox_SectionIcon.Name = "pictureBox_SectionIcon";
            this.pictureBox_SectionIcon.Size = new System.Drawing.Size(23, 30);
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
            this.sysBtnExport.Image = Properties.Resources.file_convert;
            this.sysBtnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sysBtnExport.Location = new System.Drawing.Point(387, 0);
            this.sysBtnExport.Margin = new System.Windows.Forms.Padding(0);
            this.sysBtnExport.Name = "sysBtnExport";
            this.sysBtnExport.Size = new System.Drawing.Size(61, 30);
            this.sysBtnExport.TabIndex = 2;
            this.sysBtnExport.Text = "Export Selected";
            this.sysBtnExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sysBtnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.sysBtnExport.UseVisualStyleBackColor = true;
            this.sysBtnExport.Click += new System.EventHandler(this.sysBtnExport_Click);
            // 
            // panel_Notes
            // 
            this.panel_Notes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Notes.Location = new System.Drawing.Point(0, 30);
            this.panel_Notes.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Notes.Name = "panel_Notes";
            this.panel_Notes.Size = new System.Drawing.Size(448, 347);
            this.panel_Notes.TabIndex = 1;
            // 
            // NotesViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NotesViewUserControl";
            this.Size = new System.Drawing.Size(448, 377);
            this.Load += new System.EventHandler(this.NotesViewUserControl_Load);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.panel_Section.ResumeLayout(false);
            this.sysTableLayoutPanel1.ResumeLayout(false);
            this.sysTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.Panel panel_Section;
        private System.Windows.Forms.Label label_SectionName;
        private System.Windows.Forms.PictureBox pictureBox_SectionIcon;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel1;
        private GalneVan.Tools.SysButton.SysButton sysBtnExport;
        private System.Windows.Forms.Panel panel_Notes;
    }
}
