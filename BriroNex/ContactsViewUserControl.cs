/*
 * Shows a contacts list in a virtual grid with a header checkbox for selecting all rows and an
 * export button, and reports clicks, selection and export requests to its host through events. The
 * constructor keeps the column schema, and the Load handler builds the grid and the checkbox from
 * it, so data can only be assigned after Load has run. Row selection is stored as a checked or
 * unchecked bitmap in each cached row's "Select All" column, and the grid is refreshed to show it.
 * The last clicked or selected contact is kept in the static f_ContactObj and passed to export
 * handlers. Public methods called from other threads re-invoke themselves on the grid's UI thread.
 */
using GalneVan.Tools.SysGridView2;
using GalneVan.Tools.SysMVPCommon;
using GalneVan.Tools.SysUserPreferences;
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using GalneVan.Tools.SysCommon;
using GalneVan.Widgets.SysMessagingItems;
using log4net;
using System.Drawing.Drawing2D;
using System.Reflection.Emit;
using GalneVan.Widgets.BriroNex.Properties;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// Contacts view component class
    /// </summary>
    public partial class ContactsViewUserControl : MVPUserControlView
    {
        /// <summary>
        /// Signature for the event raised on a left click in a grid row, carrying the value of that
        /// row's eighth cell.
        /// </summary>
        public delegate void GetContactObject(object p_ContactObj);
        public event GetContactObject eGetContactObject;

        /// <summary>
        /// Raised with the header checkbox's Checked value after a mouse click or one of the
        /// handled key presses on it.
        /// </summary>
        public delegate void del_TopCkBoxChecked(bool p_Checked);
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;

        /// <summary>
        /// Raised on a right click with the row's eighth-cell value and the clicked cell's row and
        /// column indexes.
        /// </summary>
        public delegate void del_RightClick(object p_MailId, int RowIndex, int ColumnIndex);
        public event del_RightClick evt_RightClick;

        /// <summary>
        /// Raised by the export button with the current f_ContactObj and the last recorded row and
        /// column indexes.
        /// </summary>
        public delegate void del_Export_From_Grid(object p_ContactId, int RowIndex, int ColumnIndex);
        public event del_Export_From_Grid eve_del_Export_From_Grid;

        /// <summary>
        /// Created in the Load handler, so it is null until Load runs; the members that touch it
        /// before that throw, and their catch blocks log the error.
        /// </summary>
        private CheckBox m_CkBox;
        private bool CKBoxValue = false;
        /// <summary>
        /// While true, CheckedChanged applies the header state to every row; when false, exactly
        /// one CheckedChanged is skipped and the flag is set back to true.
        /// </summary>
        private bool ProcessChkedChange = true;
        /// <summary>
        /// Column schema given to the constructor; the Load handler passes it to
        /// SetColumnsOfGridView, and it is disposed with the control.
        /// </summary>
        private DataTable m_DataTable = null;
        private Common m_objCommon = new Common();
        public bool HeaderCheckDisable = false;
        public bool HeaderCheckboxVal = false;

        /// <summary>
        /// Row and column of the last grid click; the select-all path sets RowIndex to 0. Both go
        /// to export handlers with f_ContactObj.
        /// </summary>
        private int RowIndex = 0;
        private int ColumnIndex = 0;
        private bool m_bIsExportSelected = false;

        /// <summary>
        /// Static, so every instance of this control reads and writes the same value; the last
        /// click or select-all wins across all of them.
        /// </summary>
        public static object f_ContactObj;

        /// <summary>
        /// Built in the Load handler rather than the designer, so members using it before Load find
        /// it null.
        /// </summary>
        public SysDataGridView2 sysDataGridView = null;

        #region "Constructors and load"
        public ContactsViewUserControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs the designer setup, starts with export disabled until AssignDataTable supplies
        /// data, and keeps p_ColsDataTable for the Load handler.
        /// </summary>
        public ContactsViewUserControl(DataTable p_ColsDataTable)
        {
            InitializeComponent();
            sysBtnExport.Enabled = false;
            //Assigne the Datatable
            m_DataTable = p_ColsDataTable;
            DataGridViewColumn dgvc = null;
            foreach (DataColumn dc in p_ColsDataTable.Columns)
            {
                if (dc.DataType == typeof(bool))
                    dgvc = new DataGridViewCheckBoxColumn();
                else
                    if (dc.DataType == typeof(System.Drawing.Image) || dc.DataType == typeof(System.Drawing.Bitmap))
                    {
                        dgvc = new DataGridViewImageColumn();
                        dgvc.DefaultCellStyle.NullValue = null;
                    }
                else
                    dgvc = new DataGridViewTextBoxColumn();

                if (dc.ColumnName == "Select All" || dc.DataType == typeof(System.Drawing.Bitmap))
                {
                    dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    dgvc.Name = dc.ColumnName; ;
                    dgvc.HeaderText = "";
                    dgvc.Width = 20;
                    dgvc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvc.Resizable = DataGridViewTriState.False;
                }
                else
                    dgvc.Name = dc.ColumnName;
                if (System.Convert.ToBoolean(dc.ExtendedProperties["Hidden"]))
                    dgvc.Visible = false;
            }
        }


        private delegate void m_AssignDataTable(DataTable p_Dt);
        /// <summary>
        /// Enables export, clears the header checkbox and loads p_DataTable into the grid as a
        /// virtual source. If called off the UI thread, the button and checkbox updates are
        /// marshalled first, then the whole method is re-invoked on the grid's thread and this call
        /// returns; the second pass enables the button directly.
        /// </summary>
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                if (sysBtnExport.InvokeRequired)
                {
                    sysBtnExport.Invoke(
                    new MethodInvoker(
                        delegate ()
                        {
                            sysBtnExport.Enabled = true;
                        })

                    );
                }
                else
                    sysBtnExport.Enabled = true;
                // The header checkbox is reset only on this off-thread path; a call already on the
                // UI thread leaves its state unchanged.
                if (m_CkBox.InvokeRequired)
                {
                    m_CkBox.Invoke(
                    new MethodInvoker(
                        delegate ()
                        {
                            m_CkBox.Checked = false;
                        })

                    );
                }




                if (sysDataGridView.InvokeRequired)
                {
                    sysDataGridView.Invoke(
                    new m_AssignDataTable(AssignDataTable), new object[] { p_DataTable });
                    return;
                }
                // A null table still reaches the grid, but the header checkbox is enabled only
                // when there is data.
                sysDataGridView.SetVirtualDataSource(p_DataTable);
                DoubleBuffered(sysDataGridView, true);
                if (p_DataTable != null)
                    if (m_CkBox != null) m_CkBox.Enabled = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "AssignDataTable", ex);
            }
        }

        /// <summary>
        /// Sets the grid's non-public DoubleBuffered property through reflection. If the type has
        /// no such property, pi is null and SetValue throws, which AssignDataTable's catch logs.
        /// </summary>
        public void DoubleBuffered(SysDataGridView2 dgv, Boolean setting)
        {
            Type dgvType = dgv.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }


        private delegate void m_Refresh();
        /// <summary>
        /// Asks the grid to redraw from its current source, marshalling onto the UI thread when
        /// needed.
        /// </summary>
        public void UpdateContactsViewUserCtrl()
        {
            try
            {
                if (sysDataGridView.InvokeRequired)
                {
                    sysDataGridView.Invoke(
                    new m_Refresh(UpdateContactsViewUserCtrl));
                    return;
                }
                sysDataGridView.UpdateSysGridView();

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "Refresh", ex);
            }
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged (when the value changes), which marks every cached
        /// row checked or unchecked and refreshes the grid.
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
                MainUserControl.LogError("ContactsViewUserControl", "CheckCkBox", ex);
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
                MainUserControl.LogError("ContactsViewUserControl", "UpdateCurrentFolderName", ex);
            }
        }

        /// <summary>
        /// Copies the shortcut-key table into m_objCommon on every key and returns false, reporting
        /// the key as not handled here so normal key processing continues.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            m_objCommon.m_strShortcutKeys = ResourceFetcher.LocalManager.m_dictShortcutKeys;
            String cmdDesc = "";

            return false;
        }

        private delegate void m_Clear();
        /// <summary>
        /// Empties the grid's rows and its internal state and disables the header checkbox, but
        /// leaves the export button as it is.
        /// </summary>
        public void ClearCatchedGridValue()
        {
            try
            {
                if (sysDataGridView.InvokeRequired)
                {
                    sysDataGridView.Invoke(
                    new m_Clear(ClearCatchedGridValue));
                    return;
                }
                sysDataGridView.Rows.Clear();
                sysDataGridView.ClearSysGridView();
                if (m_CkBox != null) m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "ClearContactsViewUserCtrl", ex);
            }
        }

        /// <summary>
        /// Unlike ClearCatchedGridValue, this also empties the cached source table and disables the
        /// export button, so export stays off until AssignDataTable runs again.
        /// </summary>
        public void ClearContactsViewUserCtrl()
        {
            try
            {
                if (sysDataGridView.InvokeRequired)
                {
                    sysDataGridView.Invoke(
                    new m_Clear(ClearContactsViewUserCtrl));
                    return;
                }
                sysDataGridView.Rows.Clear();
                if (sysDataGridView.m_dtCacheSource != null) sysDataGridView.m_dtCacheSource.Rows.Clear();
                if (m_CkBox != null) m_CkBox.Enabled = false;
                sysBtnExport.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "ClearContactsViewUserCtrl", ex);
            }
        }

        /// <summary>
        /// Records the value only; unlike CheckCkBox it does not touch the checkbox, so no row
        /// update follows.
        /// </summary>
        public void StoreCkBoxValue(bool p_Check)
        {
            try
            {
                CKBoxValue = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "CheckCkBox", ex);
            }
        }

        /// <summary>
        /// Builds the grid at runtime, wires its click and virtual-row handlers, and docks it in
        /// panel_Contact before setting its columns from m_DataTable. The header checkbox is then
        /// created and added to the grid's own controls.
        /// </summary>
        private void ContactsViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                sysDataGridView = new SysDataGridView2();
                sysDataGridView.CellClick += SysDataGridView_CellClick;
                // The grid raises this for each virtual row it needs, and the handler fills it
                // from the matching data row.
                sysDataGridView.event_AddRowsToGridView += dataGridView_MailItems_event_AddRowsToGridView;


                sysDataGridView.PrimaryGrid.ShowRowHeaders = false;
                sysDataGridView.GridMode = GalneVan.Tools.SysGridView2.Enumerators.Mode.MessageGrid;
                sysDataGridView.Dock = DockStyle.Fill;
                panel_Contact.Controls.Add(sysDataGridView);

                this.sysDataGridView.SetColumnsOfGridView(m_DataTable);

                m_CkBox = new CheckBox();
                m_CkBox.Size = new Size(20, 20);
                // Three-state is allowed, and the mouse and key handlers turn Indeterminate into
                // Unchecked before reporting the state.
                m_CkBox.ThreeState = true;
                m_CkBox.BackColor = Color.Transparent;
                // Position is relative to the grid, since the checkbox is added to the grid's
                // Controls below.
                m_CkBox.Location = new Point(4, 7);
                // Kept disabled until AssignDataTable supplies data.
                m_CkBox.Enabled = false;
                m_CkBox.CheckedChanged += m_CkBox_CheckedChanged;
                m_CkBox.CheckStateChanged += m_CkBox_CheckStateChanged;
                m_CkBox.MouseClick += m_CkBox_MouseClick;
                m_CkBox.KeyDown += m_CkBox_KeyDown;
                m_CkBox.KeyUp += m_CkBox_KeyUp;
                sysDataGridView.Controls.Add(m_CkBox);
                m_CkBox.Enabled = false;

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "ContactsViewUserControl_Load", ex);
            }
        }

        /// <summary>
        /// Each state change sets the flag back to true, so a skip requested through
        /// ProcessChkedChange lasts for one change at most.
        /// </summary>
        private void m_CkBox_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                ProcessChkedChange = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "m_CkBox_CheckStateChanged", ex);
            }
        }

        private bool dataGridView_MailItems_event_AddRowsToGridView(DataRow p_dataRow, GridVirtualRowEventArgs e)
        {
            return sysDataGridView.AddRowObject(p_dataRow, e);
        }


        /// <summary>
        /// Records the clicked cell and the row's eighth-cell value, then raises the right-click
        /// event or, for a left click, toggles the row's selection mark when column 0 was hit and
        /// raises eGetContactObject. Any failure, such as a missing image file or row, is logged.
        /// </summary>
        private void SysDataGridView_CellClick(object sender, GridCellClickEventArgs e)
        {
            try
            {
                // Loads the reference image from MessageClass.SelectImagePath and encodes it to
                // bytes so it can be compared with the image in the clicked cell.
                Image image1; image1 = Image.FromFile(MessageClass.SelectImagePath);
                ImageConverter converter1 = new ImageConverter();
                byte[] BitmapAsABytes1 = (byte[])converter1.ConvertTo(image1, typeof(byte[]));


                //For deleted rows
                if (sysDataGridView.Rows.Count >= 1)
                {
                    GridRow row = sysDataGridView.ActiveRow as DevComponents.DotNetBar.SuperGrid.GridRow;
                    // The eighth cell's value becomes the shared contact value used by the events
                    // and by export.
                    f_ContactObj = row.Cells[7].Value;
                    RowIndex = e.GridCell.RowIndex; ColumnIndex = e.GridCell.ColumnIndex;

                    if (e.MouseEventArgs.Button == MouseButtons.Right)
                    {
                        if (evt_RightClick != null)
                            evt_RightClick(f_ContactObj, e.GridCell.RowIndex, e.GridCell.ColumnIndex);
                    }
                    else
                    {
                        if (e.GridCell.ColumnIndex == 0)
                        {
                            // Encodes the clicked row's column-0 image the same way as the
                            // reference image above.
                            Image image; image = (System.Drawing.Image)row.Cells[0].Value;
                            ImageConverter converter = new ImageConverter();
                            byte[] BitmapAsABytes = (byte[])converter.ConvertTo(image, typeof(byte[]));

                            //update data source tbl
                            int ind = 0;
                            // Finds the cached row whose "Nick Name" equals the grid row's sixth
                            // cell; the first match wins, and if none matches, ind stays 0 and the
                            // first cached row is changed.
                            for (int i = 0; i < this.sysDataGridView.m_dtCacheSource.Rows.Count; i++)
                            {
                                if (object.Equals(this.sysDataGridView.m_dtCacheSource.Rows[i]["Nick Name"], row.Cells[5].Value))
                                {
                                    ind = i;
                                    break;
                                }
                            }



                            // Only the byte lengths are compared. Equal lengths mean the cell
                            // shows the reference image, so it becomes unchecked; for example,
                            // 1200 bytes against 1200 unchecks, while 1200 against 950 checks.
                            if (BitmapAsABytes1.Length == BitmapAsABytes.Length)
                            {
                                this.sysDataGridView.m_dtCacheSource.Rows[ind]["Select All"] =
                                (Bitmap)Properties.Resources._unchecked;
                            }
                            else
                            {
                                this.sysDataGridView.m_dtCacheSource.Rows[ind]["Select All"] =
                                (Bitmap)Properties.Resources._checked;
                            }
                            sysDataGridView.Refresh();
                        }

                        eGetContactObject(f_ContactObj);
                    }
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "sysDataGridViewContacts_CellClick", ex);
            }
        }

        /// <summary>
        /// Collapses Indeterminate to Unchecked, then tells subscribers the resulting Checked
        /// value.
        /// </summary>
        private void m_CkBox_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (m_CkBox.CheckState == CheckState.Indeterminate)
                    m_CkBox.CheckState = CheckState.Unchecked;
                if (evt_TopCkBoxChecked != null) evt_TopCkBoxChecked(m_CkBox.Checked);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "m_CkBox_MouseClick", ex);
            }
        }

        private void m_CkBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Fires when Shift is the only modifier held or the Down key is pressed, and
                // reports the state as the mouse handler does.
                if (e.Modifiers == Keys.Shift || e.KeyCode == Keys.Down)
                {
                    if (m_CkBox.CheckState == CheckState.Indeterminate)
                        m_CkBox.CheckState = CheckState.Unchecked;
                    if (evt_TopCkBoxChecked != null) evt_TopCkBoxChecked(m_CkBox.Checked);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "m_CkBox_KeyDown", ex);
            }
        }

        private void m_CkBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Fires on releasing Up while Shift is held, with the same Indeterminate collapse
                // and report.
                if (e.Shift && e.KeyCode == Keys.Up)
                {
                    if (m_CkBox.CheckState == CheckState.Indeterminate)
                        m_CkBox.CheckState = CheckState.Unchecked;
                    if (evt_TopCkBoxChecked != null) evt_TopCkBoxChecked(m_CkBox.Checked);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "m_CkBox_KeyUp", ex);
            }
        }

        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // A false flag consumes one change without updating rows and restores the flag for
                // the next one.
                if (!ProcessChkedChange)
                {
                    ProcessChkedChange = true;
                    return;
                }

                // Checked marks every cached row with the checked bitmap; any other state,
                // Indeterminate included, clears them all. The grid is refreshed afterwards in
                // both cases.
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    if (this.sysDataGridView.m_dtCacheSource != null)
                        for (int r = 0; r < this.sysDataGridView.m_dtCacheSource.Rows.Count; r++)
                        {
                            this.sysDataGridView.m_dtCacheSource.Rows[r]["Select All"] =
                                (Bitmap)Properties.Resources._checked;

                            // Overwritten for each row, so after the loop it holds the last row's
                            // "Contact Id"; with 3 rows it is the third row's id.
                            f_ContactObj = sysDataGridView.m_dtCacheSource.Rows[r]["Contact Id"];
                            RowIndex = 0;


                        }
                }
                else
                {
                    if (this.sysDataGridView.m_dtCacheSource != null)
                        for (int r = 0; r < this.sysDataGridView.m_dtCacheSource.Rows.Count; r++)
                        {
                            this.sysDataGridView.m_dtCacheSource.Rows[r]["Select All"] =
                               (Bitmap)Properties.Resources._unchecked;

                            // With no rows the loop does not run, so f_ContactObj keeps its
                            // previous value.
                            f_ContactObj = null;
                        }
                }
                sysDataGridView.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "m_CkBox_CheckedChanged", ex);
            }

        }


        #endregion

        #region "Grid events"
        private void sysDataGridViewContacts_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }


        private void mark_deleted_item_red(DataGridViewRowsAddedEventArgs e)
        {
            string functionName = "mark_deleted_item_red";
            try
            {
                for (int i = e.RowIndex; i <= e.RowIndex + e.RowCount - 1; i++)
                {
                    if (sysDataGridView.m_dtCacheSource.Rows[i]["Type"].ToString() == "Contact")
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", functionName, ex);
            }
        }

        public void HeaderCheckBox_CheckedChanged(bool CheckBoxVal)
        {
        }


        #endregion "Grid events"

        #region "Dispose Functions"

        /// <summary>
        /// Disposes the column schema table and the runtime grid, logging any error so Dispose can
        /// go on.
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
                MainUserControl.LogError("ContactsViewUserControl", "  DisposeMembers", ex);
            }
        }

        #endregion "Dispose Functions"

        /// <summary>
        /// Passes the current shared contact value and the last recorded cell indexes to the export
        /// handler, if one is attached.
        /// </summary>
        private void sysBtnExport_Click(object sender, EventArgs e)
        {
            string functionName = "sysBtnExport_Click";
            try
            {
                if (eve_del_Export_From_Grid != null) eve_del_Export_From_Grid(f_ContactObj, this.RowIndex, this.ColumnIndex);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", functionName, ex);
            }
        }

        #region "language"
        /// <summary>
        /// Sets the selected language, then relabels grid columns 3 to 6 and the export button from
        /// the resource strings. It needs the grid built by Load; before that the access throws and
        /// is logged.
        /// </summary>
        public void OnLanguageChanged(string Langauge)
        {
            string functionName = "OnLanguageChanged";
            try
            {
                ResourceMapper.SelectedLanguage = Langauge;

                //Using Index 6 instead of Keyname and Index 3 instead of display name due to IndexOutOfRange errors due to Deleted Objects.
                sysDataGridView.PrimaryGrid.Columns[3].HeaderText = ResourceFetcher.GetString("CS_ContactGridColDispNames_DISPLAYNAME");
                sysDataGridView.PrimaryGrid.Columns[4].HeaderText = ResourceFetcher.GetString("CS_ContactGridColDispNames_EMAILADDRESS");
                sysDataGridView.PrimaryGrid.Columns[5].HeaderText = ResourceFetcher.GetString("CS_ContactGridColDispNames_NIKCNAME");
                sysDataGridView.PrimaryGrid.Columns[6].HeaderText = ResourceFetcher.GetString("CS_ContactGridColDispNames_DROPDOWNDISPLAYNAME");

                sysBtnExport.Text = ResourceFetcher.GetString("EXPORTSELECTEDBTNTEXT");
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", functionName, ex);
            }
        }
        #endregion "language"
        /// <summary>
        /// Designer components are disposed only when disposing is true, but DisposeMembers runs in
        /// either case, and its errors are logged so base.Dispose is still reached.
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
                MainUserControl.LogError("ContactsViewUserControl", "  Dispose", ex);
            }

            base.Dispose(disposing);
        }
    }

}
