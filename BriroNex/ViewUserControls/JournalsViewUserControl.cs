/*
 * Shows journal rows in a virtual grid, under a title bar that holds a section label and an export
 * button, and keeps each row's selection image in step with a header checkbox. The constructor
 * stores the caller's DataTable, and the Load handler builds the grid's columns and the header
 * checkbox from it. AssignDataTable then loads rows and enables the controls, moving to the grid's
 * UI thread when needed. A click on column 0 flips that row's selection image in the grid's cache
 * table and recomputes the header state, while a change to the header rewrites every cached row.
 * The chosen journal object sits in a static field shared by all instances, and it is passed to
 * subscribers on a click, a right click and an export.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using GalneVan.Tools.ProcessEvents;
using GalneVan.Tools.SysButton;
using GalneVan.Tools.SysGridView2;
using GalneVan.Tools.SysGridView2.Delegates;
using GalneVan.Tools.SysImageGrid;
using GalneVan.Tools.SysMVPCommon;
using GalneVan.Tools.SysTableLayout;
using GalneVan.Tools.SysTooltip;
using GalneVan.Widgets.BriroNex.Properties;

namespace GalneVan.Widgets.BriroNex.ViewUserControls
{
    /// <summary>
    /// The grid and the header checkbox are created in the Load handler, so methods that touch
    /// m_CkBox or sysDataGridView must run after Load; before that they throw, and the error is
    /// only logged.
    /// </summary>
    public class JournalsViewUserControl : MVPUserControlView
    {
        //public fields
        public delegate void GetJournalObject(object p_JournalObj);
        public delegate void del_TopCkBoxChecked(bool p_Checked);
        public delegate void del_RightClick(object p_MailId, int RowIndex, int ColumnIndex);
        public delegate void del_Export_From_Grid(object p_JournalId, int RowIndex, int ColumnIndex);
        /// <summary>
        /// Null until the Load handler builds it. Other methods use its m_dtCacheSource table as
        /// the store for each row's selection image.
        /// </summary>
        public SysDataGridView2 sysDataGridView;
        /// <summary>
        /// eGetJournalObject receives the value in cell 9 of a left-clicked row. evt_RightClick
        /// receives that value with the clicked cell's position. evt_TopCkBoxChecked receives the
        /// header's Checked value after mouse or key input. The export event receives the stored
        /// object with the last clicked cell.
        /// </summary>
        public event GetJournalObject eGetJournalObject;
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;
        public event del_RightClick evt_RightClick;
        public event del_Export_From_Grid eve_del_Export_From_Grid;
        //end public fields

        //private fields
        private CheckBox m_CkBox;
        /// <summary>
        /// Records the header value passed to CheckCkBox or StoreCkBoxValue.
        /// </summary>
        private bool CKBoxValue = false;
        /// <summary>
        /// When false, the next CheckedChanged is skipped, so a header change made in code does not
        /// rewrite every row's selection image. The CheckedChanged handler and the
        /// CheckStateChanged handler both set it back to true.
        /// </summary>
        private bool ProcessChkedChange=true;
        /// <summary>
        /// The table given to the constructor. Load builds the grid columns from it and Dispose
        /// disposes it, so this control owns it. It stays null with the parameterless constructor.
        /// </summary>
        private DataTable m_DataTable = null;
        private Common m_objCommon = new Common(); //obj reference of the Common
        public bool HeaderCheckDisable = false;
        public bool HeaderCheckboxVal = false;
        /// <summary>
        /// Cell position of the last grid click, handed to the export event. Checking the header
        /// resets RowIndex to 0.
        /// </summary>
        int RowIndex=0, ColumnIndex=0;
        //best practice is to declare delegates in an interface
        private delegate void m_AssignDataTable(DataTable p_Dt);
        private delegate void m_Clear();
        private delegate void m_Refresh();

        //flags
        public static object f_JournalObj = null;
        bool m_bIsExportSelected = false;
        //end flags


        //end private fields

        //public methods
        public JournalsViewUserControl()
        {
            InitializeComponent();
        }

        //hook/constructor
        //set p_DataColumn.ExtendedProperties["Hidden"] = true/false to hide/ unhide the coulmn respectively
        public JournalsViewUserControl(DataTable p_DataTable)
        {
            InitializeComponent();
            // Export stays disabled until AssignDataTable supplies rows.
            this.sysBtnExport.Enabled = false;
            this.m_DataTable = p_DataTable;
            DataGridViewColumn newColumn = null;
            // Picks a grid column kind from each column's type: bool gives a checkbox column,
            // Image or Bitmap gives an image column that shows nothing for null, and any other
            // type gives a text column.
            foreach (DataColumn dc in p_DataTable.Columns)
            {
                if (dc.DataType == typeof(bool))
                {
                    newColumn = new DataGridViewCheckBoxColumn();
                }
                else if (dc.DataType == typeof(Image) || dc.DataType == typeof(Bitmap))
                {
                    newColumn = new DataGridViewImageColumn();
                    newColumn.DefaultCellStyle.NullValue = null; //To show nothing if null.
                }
                else
                {
                    newColumn = new DataGridViewTextBoxColumn();
                }
                // The "Select All" column and every Bitmap column get a fixed 20-pixel width,
                // centred cells, an empty header and no resizing.
                if (dc.ColumnName == "Select All" || dc.DataType == typeof(Bitmap))
                {
                    newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    newColumn.Name = dc.ColumnName;
                    newColumn.HeaderText = "";
                    newColumn.Width = 20;
                    newColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    newColumn.Resizable = DataGridViewTriState.False;
                }
                else
                    newColumn.Name = dc.ColumnName;
                // Convert.ToBoolean of a missing extended property (null) is false, so a column
                // with no "Hidden" entry stays visible.
                if (Convert.ToBoolean(dc.ExtendedProperties["Hidden"]))
                    newColumn.Visible = false;

            }
        }

        /// <summary>
        /// assign for display dt
        /// </summary>
        /// <param name="p_DataTable"></param>
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                // Export is enabled and the header cleared before the new table is loaded. If the
                // header was checked, clearing it runs m_CkBox_CheckedChanged, which marks every
                // row of the old cache unchecked before the new source replaces it.
                if (this.sysBtnExport.InvokeRequired)
                {
                    this.sysBtnExport.Invoke(new MethodInvoker(delegate ()
                    {
                        sysBtnExport.Enabled = true;
                    }));
                }
                else
                {
                    sysBtnExport.Enabled = true;
                }
                if (this.m_CkBox.InvokeRequired)
                {
                    this.m_CkBox.Invoke(new MethodInvoker(delegate ()
                    {
                        m_CkBox.Checked = false;
                    }));
                }
                else
                {
                    m_CkBox.Checked = false;
                }
                // If the grid belongs to another thread, the whole method is re-run through Invoke
                // with the same table and this call returns. The load below therefore happens only
                // on the grid's thread.
                if (this.sysDataGridView.InvokeRequired)
                {
                    //control dataset in the other thread, it may 
                    //cause applicaion to hang
                    this.sysDataGridView.Invoke(new m_AssignDataTable(this.AssignDataTable),
                                              new object[] { p_DataTable });
                    return;
                }

                // A null table still reaches SetVirtualDataSource, but the header checkbox is
                // enabled only for a non-null table.
                this.sysDataGridView.SetVirtualDataSource(p_DataTable); //-set virtual data source and assigns rows.
                //caching records

                //enable checkbox
                if ((p_DataTable != null) && (m_CkBox != null)) m_CkBox.Enabled = true;
                //end caching records
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// updates the journal userctrl.
        /// </summary>
        public void UpdateJournalsViewUserCtrl()
        {
            try
            {
                if (this.sysDataGridView.InvokeRequired)
                {
                    // Re-enters itself on the grid's thread, as AssignDataTable does, before
                    // asking the grid to update.
                    this.sysDataGridView.Invoke(new m_Refresh(this.UpdateJournalsViewUserCtrl));
                    return;
                }

                sysDataGridView.UpdateSysGridView();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, "Refresh", ex);
            }
        }
        /// <summary>
        /// Unlike StoreCkBoxValue, this also sets the header checkbox. When the value changes and
        /// ProcessChkedChange is true, the selection image of every cached row is rewritten.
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
                MainUserControl.LogError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Updates the current folder name/title from top/header
        /// </summary>
        /// <param name="p_folderName"></param>
        public void UpdateCurrentFolderName(string p_folderName)
        {
            try
            {
                this.label_SectionName.Text = p_folderName;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// clear the lightweight cached rows and put back to previous size
        /// </summary>
        public void ClearCatchedGridValue()
        {
            try
            {
                // Hands cache cleanup to ClearSysGridView and leaves export enabled.
                // ClearJournalsViewUserCtrl instead empties m_dtCacheSource itself and also
                // disables export.
                if (this.sysDataGridView.InvokeRequired)
                {
                    this.sysDataGridView.Invoke(new m_Clear(this.ClearCatchedGridValue));
                    return;
                }

                //clear the GridRows
                sysDataGridView.Rows.Clear();

                sysDataGridView.ClearSysGridView();

                // The header checkbox stays disabled until AssignDataTable loads a non-null table
                // again.
                if (m_CkBox != null) m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, "ClearJournalsViewUserCtrl", ex);
            }
        }

        /// <summary>
        /// clear contents of Journal
        /// </summary>
        public void ClearJournalsViewUserCtrl()
        {
            try
            {
                if (this.sysDataGridView.InvokeRequired)
                {
                    this.sysDataGridView.Invoke(new m_Clear(this.ClearJournalsViewUserCtrl));
                    return;
                }

                //clear the GridRows
                sysDataGridView.Rows.Clear();
                // The cache table is emptied in place, not replaced, so later clicks and header
                // changes find zero rows.
                if (sysDataGridView.m_dtCacheSource != null)
                    sysDataGridView.m_dtCacheSource.Rows.Clear();
                if (m_CkBox != null) m_CkBox.Enabled = false;
                sysBtnExport.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Records the value without touching the checkbox, so no CheckedChanged processing runs.
        /// </summary>
        public void StoreCkBoxValue(bool p_Check)
        {
            try
            {
                CKBoxValue = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, "CheckCkBox", ex);
            }
        }
        //end public methods
        //private methods
        private void JournalsViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                //create a new SysDataGridView2
                this.sysDataGridView = new GalneVan.Tools.SysGridView2.SysDataGridView2();
                // Cell clicks and the grid's row-adding callback are wired before the grid is
                // docked into panel_Journal and given the columns of m_DataTable.
                this.sysDataGridView.CellClick += new EventHandler<GridCellClickEventArgs>(SysDataGridView_CellClick);
                this.sysDataGridView.event_AddRowsToGridView+= dataGridView_MailItems_event_AddRowsToGridView;
                this.sysDataGridView.PrimaryGrid.ShowRowHeaders = false;
                this.sysDataGridView.GridMode = GalneVan.Tools.SysGridView2.Enumerators.Mode.Journals;
                #region register events
                //dock the sysDataGridview
                this.sysDataGridView.Dock = DockStyle.Fill;

                // add the control to the usercontrol panel
                this.panel_Journal.Controls.Add(this.sysDataGridView);

                //set the columns of the gridview
                this.sysDataGridView.SetColumnsOfGridView(m_DataTable);

                //create new checkbox
                this.m_CkBox = new CheckBox();
                // A two-state 20 by 20 checkbox at (4, 7). It is added to the grid's own controls
                // so it sits over the grid's top-left corner.
                this.m_CkBox.Size = new Size(20, 20);
                this.m_CkBox.ThreeState = false;
                this.m_CkBox.BackColor = Color.Transparent;
                this.m_CkBox.Location = new Point(4, 7);
                this.m_CkBox.Enabled = false;

                //associate events to the checkbox
                this.m_CkBox.CheckedChanged += new EventHandler(m_CkBox_CheckedChanged);
                // CheckStateChanged re-arms ProcessChkedChange, CheckedChanged rewrites the rows,
                // and the mouse and key handlers raise evt_TopCkBoxChecked.
                this.m_CkBox.CheckStateChanged += new EventHandler(m_CkBox_CheckStateChanged);
                this.m_CkBox.MouseClick += new MouseEventHandler(m_CkBox_MouseClick);
                this.m_CkBox.KeyDown += new KeyEventHandler(m_CkBox_KeyDown);
                this.m_CkBox.KeyUp += new KeyEventHandler(m_CkBox_KeyUp);

                #endregion
                //add the checkbox to panel
                sysDataGridView.Controls.Add(this.m_CkBox);
                // Kept disabled after joining the grid; only AssignDataTable with a non-null table
                // enables it.
                m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void m_CkBox_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Sets row processing back on after every state change, so a skipped update cannot
                // leave later header changes ignored.
                ProcessChkedChange = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private bool dataGridView_MailItems_event_AddRowsToGridView(DataRow p_dataRow, GridVirtualRowEventArgs e)
        {
            // Answers the grid's request to add a row for a DataRow by passing it to AddRowObject
            // and returning that result.
            return sysDataGridView.AddRowObject(p_dataRow, e);
        }
        private void SysDataGridView_CellClick(object sender, GridCellClickEventArgs e)
        {

            try
            {
                // The image at MessageClass.SelectImagePath is loaded and converted to bytes. Only
                // its byte length is used, as the reference against which cell images are
                // compared.
                Image img = Image.FromFile(MessageClass.SelectImagePath);
                ImageConverter converter = new ImageConverter();
                var imagebyte = (byte[])converter.ConvertTo(img, typeof(byte[]));

                if (sysDataGridView.Rows.Count >= 1)
                {


                    // The sender grid's ActiveRow is taken as the clicked row; nothing runs while
                    // the grid has no rows.
                    GridRow row = ((SysDataGridView2)sender).ActiveRow as GridRow;

                    // f_JournalObj is static, so this cell 9 value is shared by every instance of
                    // the control and is what a later export sends.
                    f_JournalObj = row.Cells[9].Value;

                    this.RowIndex = e.GridCell.RowIndex;
                    this.ColumnIndex = e.GridCell.ColumnIndex;


                    // A right click only reports the object and the cell position; it neither
                    // flips a selection image nor raises eGetJournalObject.
                    if (e.MouseEventArgs.Button == MouseButtons.Right)
                    {
                        if (this.evt_RightClick != null) this.evt_RightClick(f_JournalObj, e.GridCell.RowIndex, e.GridCell.ColumnIndex);

                    }
                    else
                    {
                        // Only clicks in column 0 flip a row's selection image.
                        if (e.GridCell.ColumnIndex == 0)
                        {
                            var imgVal = (byte[])converter.ConvertTo((row.Cells[0]).Value, typeof(byte[]));

                            // Finds the cache row whose "Mail Id" equals the clicked row's cell
                            // 11. With no match, iCacheRow stays 0 and the first cached row is the
                            // one flipped.
                            int iCacheRow = 0;
                            for (int i = 0; i < sysDataGridView.m_dtCacheSource.Rows.Count; i++)
                            {
                                if (object.Equals(sysDataGridView.m_dtCacheSource.Rows[i]["Mail Id"],
                                        row.Cells[11].Value))
                                {
                                    iCacheRow = i;
                                    break;
                                }
                            }

                            // A cell image whose byte length equals the reference length becomes
                            // _unchecked; any other becomes _checked. For example, a 900-byte cell
                            // image against a 900-byte reference flips to _unchecked, while 640
                            // against 900 flips to _checked.
                            if (imagebyte.Length == imgVal.Length)
                            {
                                sysDataGridView.m_dtCacheSource.Rows[iCacheRow]["Select All"] =
                                    (object)Resources._unchecked;
                            }

                            else
                            {

                                sysDataGridView.m_dtCacheSource.Rows[iCacheRow]["Select All"] =
                                    (object)Resources._checked;
                            }

                            // Counts cached rows whose column 0 image has the reference length.
                            // With 3 rows and all 3 matching, count 3 equals Rows.Count and the
                            // header becomes checked. With only 2 matching, a checked header is
                            // cleared.
                            int count = 0;
                            foreach (DataRow row1 in sysDataGridView.m_dtCacheSource.Rows)
                            {
                                var imgVal1 = (byte[])converter.ConvertTo(row1.ItemArray[0], typeof(byte[]));
                                if (imagebyte.Length == imgVal1.Length)
                                {
                                    count = count + 1;
                                }
                            }

                            if (sysDataGridView.m_dtCacheSource.Rows.Count == count)
                            {
                                // ProcessChkedChange is lowered around the change so the header
                                // follows the rows without m_CkBox_CheckedChanged rewriting them
                                // all.
                                this.ProcessChkedChange = false;
                                m_CkBox.CheckState = CheckState.Checked;
                                this.ProcessChkedChange = true;

                            }
                            else
                            {

                                if (m_CkBox.CheckState == CheckState.Checked)
                                {
                                    this.ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Unchecked;
                                    this.ProcessChkedChange = true;
                                }
                            }


                            //to have immediate refresh for the cell value change
                            this.sysDataGridView.Refresh();

                        }

                        // Any left click on a row whose cell 9 value is not null also passes that
                        // value to eGetJournalObject, after the column 0 handling above.
                        if (f_JournalObj != null)
                            if (this.eGetJournalObject != null)
                                this.eGetJournalObject(f_JournalObj);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #region Checkbox control events
        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // ThreeState is false, so Indeterminate can only be set from code. It is turned
                // into Unchecked before subscribers receive the Checked value.
                if (m_CkBox.CheckState == CheckState.Indeterminate)
                    m_CkBox.CheckState = CheckState.Unchecked;
                if (this.evt_TopCkBoxChecked != null)
                    this.evt_TopCkBoxChecked(m_CkBox.Checked);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void m_CkBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Fires when Shift is the only modifier, for any key, or when Down is pressed,
                // with the same Indeterminate handling as a mouse click.
                if ((e.Modifiers == Keys.Shift) || e.KeyCode == Keys.Down)
                {
                    if (m_CkBox.CheckState == CheckState.Indeterminate)
                        m_CkBox.CheckState = CheckState.Unchecked;
                    if (this.evt_TopCkBoxChecked != null)
                        this.evt_TopCkBoxChecked(m_CkBox.Checked);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void m_CkBox_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // On key release, fires only for Up while Shift is held.
                if (e.Shift && e.KeyCode == Keys.Up)
                {
                    if (m_CkBox.CheckState == CheckState.Indeterminate)
                        m_CkBox.CheckState = CheckState.Unchecked;
                    if (this.evt_TopCkBoxChecked != null)
                        this.evt_TopCkBoxChecked(m_CkBox.Checked);
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // One suppressed change is skipped and the flag re-armed, so the following change
                // is processed again.
                if (!this.ProcessChkedChange)
                {
                    this.ProcessChkedChange = true;
                    return;
                }

                // Checking writes _checked into every cached row and leaves f_JournalObj holding
                // the last row's "Tag". With 4 rows it ends as row 3's Tag. A null or empty cache
                // changes nothing except the refresh.
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    //for avoid null pointer exception, check sysDataGridView.m_dtCacheSource is not null
                    if (sysDataGridView.m_dtCacheSource != null)
                    {
                        for (int cnt = 0; cnt < sysDataGridView.m_dtCacheSource.Rows.Count; cnt++)
                        {
                            sysDataGridView.m_dtCacheSource.Rows[cnt]["Select All"] = (object)Properties.Resources._checked;
                            f_JournalObj = sysDataGridView.m_dtCacheSource.Rows[cnt]["Tag"];
                            RowIndex = 0;
                        }
                    }
                }
                else
                {
                    //for avoid null pointer exception, check sysDataGridView.m_dtCacheSource is not null
                    if (sysDataGridView.m_dtCacheSource != null)
                    {
                        // Unchecking writes _unchecked into every row. f_JournalObj is cleared
                        // only when there is at least one row; with an empty cache it keeps its
                        // previous value.
                        for (int cnt = 0; cnt < sysDataGridView.m_dtCacheSource.Rows.Count; cnt++)
                        {
                            sysDataGridView.m_dtCacheSource.Rows[cnt]["Select All"] = (object)Properties.Resources._unchecked;
                            f_JournalObj = null;

                        }
                    }
                }

                //to have immediate refresh for the header value change
                this.sysDataGridView.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion

        private void mark_deleted_item_red(DataGridViewRowsAddedEventArgs e)
        {
            string cmnd_name = "mark_deleted_item_red";
            try
            {
                int FirstRowId = e.RowIndex;
                int LastRowId = e.RowIndex + e.RowCount - 1;

                for (int i = FirstRowId; i <= LastRowId; i++)
                {
                    if (sysDataGridView.m_dtCacheSource.Rows[i]["Type"].ToString() == "Journal")
                    {
                        if ((bool)sysDataGridView.m_dtCacheSource.Rows[i]["Deleted"])
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, cmnd_name, ex);
            }
        }

        #region uncalled methods

        /// <summary>
        /// hook to the event of HeaderCheckChanged
        /// </summary>
        /// <param name="CheckBoxVal"></param>
        public void HeaderCheckBox_CheckedChanged(Boolean CheckBoxVal)
        {
        }
        #endregion

        /// <summary>
        /// Dispose the members.
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                // Disposes the table given to the constructor as well as the grid, so that table
                // must not be used after this control is disposed.
                if (this.m_DataTable != null) m_DataTable.Dispose();
                if (sysDataGridView != null) sysDataGridView.Dispose();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, "  " + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void sysBtnExport_Click(object sender, EventArgs e)
        {
            string cmnd_name = "sysBtnExport_Click";
            try
            {
                // Sends the static f_JournalObj with the last clicked cell. RowIndex and
                // ColumnIndex are 0 until a cell is clicked.
                if (eve_del_Export_From_Grid != null)
                    eve_del_Export_From_Grid(f_JournalObj, this.RowIndex, this.ColumnIndex);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, cmnd_name, ex);
            }
        }
        /// <summary>
        /// Change: Language change takes place for Journals
        /// </summary>
        public void OnLanguageChanged(string Langauge)
        {
            string cmnd_name = "OnLanguageChanged";
            try
            {
                // The language is set first, then the headers of columns 4, 5 and 6 and the export
                // button text are fetched by key. A grid with fewer than seven columns, or one not
                // yet built by Load, throws, and the error is logged.
                ResourceMapper.SelectedLanguage = Langauge;
                sysDataGridView.PrimaryGrid.Columns[4].HeaderText = ResourceFetcher.GetString("MAILLIST_PROPERTY_SUBJECT");
                sysDataGridView.PrimaryGrid.Columns[5].HeaderText = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_START");
                sysDataGridView.PrimaryGrid.Columns[6].HeaderText = ResourceFetcher.GetString("JOURNALSGEID_DURATIONTEXT");
                sysBtnExport.Text = ResourceFetcher.GetString("EXPORTSELECTEDBTNTEXT");
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, cmnd_name, ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Container components are disposed first, then the table and grid through
            // DisposeMembers. Any error there is logged so that base.Dispose still runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            try
            {
                this.DisposeMembers();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(GetType().Name, "  " + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The title row takes 8% of the height and the grid panel 92%. The title row holds a
        /// 20-pixel icon column, the section label and the export button.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.Panel panel_Section;
        private System.Windows.Forms.Label label_SectionName;
        private System.Windows.Forms.PictureBox pictureBox_SectionIcon;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel1;
        private GalneVan.Tools.SysButton.SysButton sysBtnExport;
        private System.Windows.Forms.Panel panel_Journal;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Section = new System.Windows.Forms.Panel();
            this.sysTableLayoutPanel1 = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.label_SectionName = new System.Windows.Forms.Label();
            this.pictureBox_SectionIcon = new System.Windows.Forms.PictureBox();
            this.sysBtnExport = new GalneVan.Tools.SysButton.SysButton();
            this.panel_Journal = new System.Windows.Forms.Panel();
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
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Journal, 0, 1);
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
            this.panel_Section.TabIndex = 0;
            // 
            // sysTableLayoutPanel1
            // 
            this.sysTableLayoutPanel1.ColumnCount = 3;
            this.sysTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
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
            this.label_SectionName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(80)))), ((int)(((byte)(138)))));
            this.label_SectionName.Location = new System.Drawing.Point(23, 0);
            this.label_SectionName.Name = "label_SectionName";
            this.label_SectionName.Size = new System.Drawing.Size(361, 30);
            this.label_SectionName.TabIndex = 1;
            this.label_SectionName.Text = "Journal";
            this.label_SectionName.UseMnemonic = false;
            // 
            // pictureBox_SectionIcon
            // 
            this.pictureBox_SectionIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_SectionIcon.Image = global::GalneVan.Widgets.BriroNex.Properties.Resources.journal;
            this.pictureBox_SectionIcon.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_SectionIcon.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox_SectionIcon.Name = "pictureBox_SectionIcon";
            this.pictureBox_SectionIcon.Size = new System.Drawing.Size(20, 30);
            this.pictureBox_SectionIcon.TabIndex = 0;
            this.pictureBox_SectionIcon.TabStop = false;
            // 
            // sysBtnExport
            // 
            this.sysBtnExport.AutoSize = true;
            this.sysBtnExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysBtnExport.FlatAppearance.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.sysBtnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.sysBtnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Peru;
            this.sysBtnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysBtnExport.Image = global::GalneVan.Widgets.BriroNex.Properties.Resources.file_convert;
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
            // panel_Journal
            // 
            this.panel_Journal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Journal.Location = new System.Drawing.Point(0, 30);
            this.panel_Journal.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Journal.Name = "panel_Journal";
            this.panel_Journal.Size = new System.Drawing.Size(448, 347);
            this.panel_Journal.TabIndex = 1;
            // 
            // JournalsViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "JournalsViewUserControl";
            this.Size = new System.Drawing.Size(448, 377);
            this.Load += new System.EventHandler(this.JournalsViewUserControl_Load);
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
