using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Drawing;
using GalneVan.Tools.SysDataGridView;
using TORTEZA.SysMessagingItems;
using SelriVel.UI.MailPreview;
using System.Collections.Generic;
namespace GalneVan.Widgets.BriroNex.Contacts
{
    /// <summary>
    /// This custom control is a grid to display contacts already loaded from a clutch or a personal folder.
    /// It builds the grid at runtime. The control is based upon MVP/ MVC ( Model view presenter/ model - view- controller ) design pattern format
    /// </summary>
    public class ContactListView : UserControl
    {
        #region private data fields
        #region Public Events
        public event FetchContactObject OnFetchingContact;
        public event OnMouseRightCLick e_OnMouseRightCLick;
        public event OnGetHightlightTokenDelegate OnGetHightlightToken;
        #endregion
        #region boolean feilds
        // to check whether the top checkbox is checked indirectly
        private Boolean m_bCheckTopCkBoxIndirectly = false;
        #endregion
        #region integer fields
        /// <summary>
        /// This defines the Width of the first column of the grid ( Checbox Column)
        /// </summary>
        private int CheckBoxColumnWidth = 25;
        /// <summary>
        /// This defines the Width of the second column of the grid (Attachment Image)
        /// </summary>
        private int AttachImgColumnWidth = 19;
        #endregion
        #region grid properties
        /// <summary>
        /// This is contact all contact datatble
        /// This is datatable other all the Functions performed in this custom control
        /// </summary>
        private DataTable m_objAllContactDT = null;
        /// <summary>
        /// This is contact datatble which displayed in the grid
        /// For example if you are in a inbox of a clutch
        /// Then whole data of contact table won't be displayed
        /// Only the contact associated with that Email will be displayed
        /// </summary>
        private DataTable m_SelectedContactDT = null;
        /// <summary>
        /// This Checkbox controlled in the custom control
         /// In user interface checkbox will appear at the top left. this check box used for check all & uncheck all
        /// </summary>
        private CheckBox m_chkBox;
        /// <summary>
        /// This is context menu of the grid.
        /// context menu is a strip menu. it can be passed to the grid
        /// </summary>
        private ContextMenuStrip ObjContextMenu;
        #endregion
        #region local fields
        /// <summary>
        /// Presenter object
        /// As this grid is based upon MVP pattern,
        /// this object will use to communicate to the Model ( Data Store)
        /// It bilds the view from the model object
        /// </summary>
        private ContactPresenter m_objPresent = null;        
        #endregion
        #region designer fields
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tblListBase;
        private GalneVan.Tools.SysDataGridView.SysDataGridView sysDataGridContactView;
        private System.Windows.Forms.ImageList AttachmentImageList;
        #endregion
        #endregion
        #region Public Properties
        /// <summary>
        /// This is the public property to expose datatable
        /// as it is in private form grid can't understand about this datatable
        /// </summary>
        public DataTable ContactDataTable
        {
            get { return m_SelectedContactDT; }
            set
            {
                if (m_SelectedContactDT != null)
                    m_SelectedContactDT = value;
                else
                    m_SelectedContactDT = DataStore.GetEmptyContactsFieldsDT();
            }
        }

        internal DataTable AllContactDataTable
        {
            get { return m_objAllContactDT; }
            set
            {
                if (m_objAllContactDT != null)
                    m_objAllContactDT = value;
                else
                    m_objAllContactDT = DataStore.GetEmptyContactsFieldsDT();
            }

        }
        /// <summary>
        /// This is public property to Expose Context Menu
        /// </summary>
        public ContextMenuStrip Context_RightClick_Menu
        {
            get { return ObjContextMenu; }
            set { ObjContextMenu = value; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Simple Constructor
        /// ContactDatatable can/ may be assigned later.
        /// </summary>
        public ContactListView()
        {
            String P_C_Name = "ContactListView[default]";
            try
            {
                InitializeComponent();
                // The default constructor starts with an empty full table so Init can filter it. A
                // failure is logged, leaving the control partly built.
                m_objAllContactDT = DataStore.GetEmptyContactsFieldsDT();
                Init();
            }
            catch (Exception e)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, e);
            }
        }
        /// <summary>
        /// Constuctor with contactDataTable paramter
        /// </summary>
        /// <param name="p_objContactDT"></param>
        public ContactListView(DataTable p_objContactDT)
        {
            String P_C_Name = "ContactListView[Datatable]";
            try
            {
                InitializeComponent();
                // The caller's table is kept by reference, so later changes made through either
                // side are shared.
                m_objAllContactDT = p_objContactDT;
                Init();
            }
            catch (Exception e)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, e);
            }
        }
        #endregion
        #region Datagridview Events
        /// <summary>
        /// This event is subscribed to open a detail window form of a contact.
        /// It actually informs MainContactsUserControl to get the current contact object based upon the clicked row
        /// MainContactsUserControl returns the contact object to the grid
        /// Grid passes it to the details window form object to build it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridContactView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            String P_C_Name = "sysDataGridContactView_CellDoubleClick";
            object objContact = null;
            DetailContactControl p_frmContactDetail = null;
            Dictionary<string, HighlightTokens[]> hightlightTokens = null;
            try
            {
                // Column 0 is the checkbox column, and row index -1 is the header, so neither
                // opens the detail dialog.
                if (e.ColumnIndex == 0 || e.RowIndex < 0)
                    return;

                // The listener receives the hidden ContactID cell value. Its returned object is
                // passed to the detail dialog.
                if (OnFetchingContact != null)
                    objContact = OnFetchingContact(sysDataGridContactView.Rows[e.RowIndex].Cells["ContactID"].Value);

                if (objContact != null)
                {
                    p_frmContactDetail = new DetailContactControl();
                    if (OnGetHightlightToken != null)
                    {
                        // The tokens are fetched again on every double-click and may stay null
                        // when no listener is attached.
                        hightlightTokens = OnGetHightlightToken();
                    }
                    p_frmContactDetail.AssignValues(objContact, hightlightTokens);
                    // ShowDialog is modal, so this handler does not return until the dialog is
                    // closed.
                    p_frmContactDetail.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
            finally
            {
                hightlightTokens = null;
            }
        }
        /// <summary>
        /// On Mouse Entering the grid contact grid will be focused
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridContactView_MouseEnter(object sender, EventArgs e)
        {
            String P_C_Name = "sysDataGridContactView_MouseEnter";
            try
            {
                sysDataGridContactView.Focus();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
        }
        /// <summary>
        /// This is checkedChanged event of the checkbox which exists at the top.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_chkBox_CheckedChanged(object sender, EventArgs e)
        {
            String P_C_Name = "m_chkBox_CheckedChanged";
            try
            {
                // When CheckUncheckOnlyTopCkBox changes m_chkBox.Checked in code, this handler
                // still fires. The flag makes it skip that one call and reset, so a single row
                // click that completes or breaks the set does not re-check or uncheck every row.
                if (m_bCheckTopCkBoxIndirectly == false)
                {
                    // The top box stays disabled until CheckAllCheckBox re-enables it at the end
                    // of its loop, so it cannot be toggled again mid-run.
                    EnableDisableTopCKBox(false);
                    if (m_SelectedContactDT != null && m_SelectedContactDT.Rows.Count > 0)
                    {
                        // The worker thread only lets this handler return first. CheckAllCheckBox
                        // at once marshals itself back with Invoke, so the row loop runs on the UI
                        // thread while the worker waits.
                        System.Threading.Thread objThread = new System.Threading.Thread(new System.Threading.ThreadStart(CheckAllCheckBox));
                        objThread.Start();
                    }
                }
                else
                {
                    m_bCheckTopCkBoxIndirectly = false;
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
        }
        /// <summary>
        /// This event is the ckick event of the grid view.
        /// As it implements checkbox and image columns it is important to know which column is being clicked.
        /// If the checkbox column is clicked it will change the value of checkbox also in datatable also.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridContactView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            String P_C_Name = "sysDataGridContactView_CellClick";
            String strUniqueContactID = string.Empty;
            object objContact = null;
            DataRow[] cDR = null;
            try
            {
                if (e.RowIndex < 0)
                    return;

                // The grid is disabled while the click is handled. The finally block re-enables it
                // on every path, including the early return for the header row.
                EnableOrDisableGrid(false);

                if (e.ColumnIndex == 0)
                {
                    if (e.ColumnIndex == 0)
                    {
                        // m_SelectedContactDT is a separate table built by DataView.ToTable, so a
                        // checkbox change is copied into m_objAllContactDT by UniqueContactID.
                        // Without this it would be lost on the next folder switch, which rebuilds
                        // the displayed table from the full one.
                        strUniqueContactID = Convert.ToString(sysDataGridContactView["UniqueContactID", e.RowIndex].Value);
                        cDR = m_objAllContactDT.Select("UniqueContactID= '" + strUniqueContactID + "'");

                        if (cDR.Length != 0)
                            cDR[0]["CheckBox"] = (Boolean)sysDataGridContactView["CheckBox", e.RowIndex].Value;
                        CheckUncheckOnlyTopCkBox();
                    }
                }
                else
                {
                    // Clicking any other column notifies the listener of that contact. The
                    // returned object is not used here.
                    if (OnFetchingContact != null)
                        objContact = OnFetchingContact(sysDataGridContactView.Rows[e.RowIndex].Cells["ContactID"].Value);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
            finally
            {
                objContact = null;
                EnableOrDisableGrid(true);
            }
        }
        /// <summary>
        /// When right mouse button is clicked for row selection functionality
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridContactView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            String P_C_Name = "sysDataGridContactView_CellMouseClick";
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // The row is selected before the event and the menu so that listeners and menu
                    // actions see it as the selection.
                    sysDataGridContactView.Rows[e.RowIndex].Selected = true;
                    if (e_OnMouseRightCLick != null)
                        e_OnMouseRightCLick();

                    if (this.Context_RightClick_Menu != null)
                    {
                        // Control.MousePosition is in screen coordinates, which is what
                        // ContextMenuStrip.Show(int, int) expects.
                        this.Context_RightClick_Menu.Show(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y);
                        this.Context_RightClick_Menu.Focus();
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
        }
        /// <summary>
        /// This resize event is subscribed to resize the grid column width(Checkbox and Image)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridContactView_Resize(object sender, EventArgs e)
        {
            ResizeGridColumn();
        }
        #endregion
        #region Local Methods
        /// <summary>
        /// To intialise all the local variable and objects
        /// including, contact presenter object, adding columns to grid
        /// </summary>
        private void Init()
        {
            String P_C_Name = "Init";
            try
            {
                // Columns must exist before AddCheckBox reads the header rectangle of column 0.
                // m_chkBox must exist before SetContactOfSelectedFolder, whose UpdateGrid and
                // CheckUncheckOnlyTopCkBox use it. The presenter is created last because only
                // AddContact needs it.
                CreateColumnforGridView();
                m_chkBox = new CheckBox();
                m_chkBox.CheckedChanged += new System.EventHandler(m_chkBox_CheckedChanged);
                AddCheckBox();
                // An empty ID binds an empty displayed table, so the grid starts with no rows.
                SetContactOfSelectedFolder("");
                m_objPresent = new ContactPresenter();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
        }
        /// <summary>
        /// This is to set true to all the checkbox columns.
        /// As all the things need operations on data table, so it actually sets true to all the rows in the table in Checkbox column
        /// </summary>
        [STAThread]
        private void CheckAllCheckBox()
        {
            String P_C_Name = "CheckAllCheckBox";
            String contactID = string.Empty;
            DataRow[] cDR = null;
            int iCounter = 0;
            try
            {
                // Invoke followed by return means the loop below only ever runs on the thread that
                // owns the control.
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUI(CheckAllCheckBox));
                    return;
                }
                for (int i = 0; i < m_SelectedContactDT.Rows.Count; i++)
                {
                    m_SelectedContactDT.Rows[i]["CheckBox"] = m_chkBox.Checked;
                    contactID = Convert.ToString(m_SelectedContactDT.Rows[i]["UniqueContactID"]);
                    cDR = m_objAllContactDT.Select("UniqueContactID= '" + contactID + "'");
                    if (cDR.Length != 0)
                        cDR[0]["CheckBox"] = (Boolean)m_SelectedContactDT.Rows[0]["CheckBox"];
                    iCounter++;
                    // The grid is repainted every 200 rows and once more after the loop. For
                    // example, 450 rows refresh after rows 200 and 400, then again at the end.
                    if (iCounter == 200)
                    {
                        RefreshDataGridView();
                        iCounter = 0;
                    }
                }
                EnableDisableTopCKBox(true);
                RefreshDataGridView();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
            finally
            {
                // The flag is cleared in finally so an exception in the loop cannot leave the next
                // user toggle ignored.
                m_bCheckTopCkBoxIndirectly = false;
            }
        }
        /// <summary>
        /// This method checks the status of checkbox column
        /// If all of the checkbox is checked then it will set the top check box to check
        /// Also it check ff any checkbox is unchecked it will unhceck the status of top checkbox.
        /// </summary>
        public void CheckUncheckOnlyTopCkBox()
        {

            String P_C_Name = "CheckUncheckOnlyTopCkBox";
            try
            {
                // The top box counts as checked only when every displayed row is checked. An empty
                // table is treated as not all checked, so the top box is unchecked. For example, 3
                // rows with 2 checked leaves it unchecked.
                if (m_SelectedContactDT.Rows.Count > 0 && m_SelectedContactDT.Select("CheckBox= true").Length == m_SelectedContactDT.Rows.Count)
                {
                    if (!m_chkBox.Checked)
                    {
                        // The flag is set before Checked changes so the handler sees it. It is
                        // only set when the state really changes, because assigning the current
                        // value raises no CheckedChanged and the flag would then swallow the next
                        // user click.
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
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
        }
        /// <summary>
        /// This method actually enables/ disables the top checkbox
        /// as it can have its own controlling thread, it need actually Invoke for accesing from outside
        /// </summary>
        /// <param name="p_bVal"></param>
        private void EnableDisableTopCKBox(object p_bVal)
        {
            string P_C_Name = "EnableDisableTopCKBox";
            Boolean bVal = false;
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
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
        }
        /// <summary>
        /// To have all the columns of the grid view including, checkbox, image, contact value columns
        /// </summary>
        [STAThread]
        private void CreateColumnforGridView()
        {
            string P_C_Name = "AddColumnToGridView";
            try
            {
                // Column order is relied on elsewhere. CheckBox must be index 0 because the click
                // handlers test ColumnIndex 0 and AddCheckBox sits over header cell 0.
                // IsAttachment must be index 1 for the header image. The hidden UniqueContactID
                // and ContactID columns are read by the click handlers.
                DataStore.AddColumnsToDataGridView("CheckBox", "", true, ColumnType.Checkbox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("IsAttachment", "", true, ColumnType.Image, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("HasAttachment", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("FullName", ResourceFetcher.ContactGridColDispNames.FULLNAME, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("Company", ResourceFetcher.ContactGridColDispNames.COMPANY, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("Designation", "",false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("EmailAddress1", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("EmailAddress2", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("EmailAddress3", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("BusinessPhone1", ResourceFetcher.ContactGridColDispNames.BUSINESSPHONE1, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("HomePhone1", ResourceFetcher.ContactGridColDispNames.HOMEPHONE1, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("MobilePhone1", ResourceFetcher.ContactGridColDispNames.MOBILEPHONE1, true, ColumnType.TextBox, ref sysDataGridContactView);

                DataStore.AddColumnsToDataGridView("FolderIDString", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("UniqueContactID", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("ContactID", "", false, ColumnType.TextBox, ref sysDataGridContactView);

                // Fixed widths are applied once the columns exist. Header image index 1 is the
                // IsAttachment column.
                ResizeGridColumn();
                DataStore.AddImageToDataGridViewColumnHeader(1, AttachmentImageList.Images["Attachment"], ref sysDataGridContactView);
                // This overrides the designer's header WrapMode of True.
                sysDataGridContactView.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
        }
        /// <summary>
        /// This creates checkbox object for selecting one or all contact similar to list box
        /// </summary>
        private void AddCheckBox()
        {
            try
            {
                // Row index -1 gives the header cell of column 0. The box is drawn 18x18, offset 5
                // by 2 pixels inside it, as a child of the grid. It stays disabled until
                // UpdateGrid finds rows.
                System.Drawing.Rectangle rect = sysDataGridContactView.GetCellDisplayRectangle(0, -1, true);
                m_chkBox.Size = new System.Drawing.Size(18, 18);
                m_chkBox.BackColor = Color.Transparent;
                m_chkBox.Enabled = false;
                m_chkBox.Location = rect.Location;
                m_chkBox.Location = new System.Drawing.Point(rect.Location.X + 5, rect.Location.Y + 2);
                sysDataGridContactView.Controls.Add(m_chkBox);
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", "addCheckBox", exc);
            }
        }
        /// <summary>
        /// This actually takes a contact object and creates an overloaded cotactdatatable object
        /// Use of this method is to make a single contact population more easier from the model object, instead of assigning each fields values.
        /// This method actually assigns a contact object to a fixed datatable object
        /// </summary>
        /// <param name="p_objContact"></param>
        public DataRow AddContact(ContactItem p_objContact)
        {
            String P_C_Name = "AddContact";
            DataRow objRow = null;
            try
            {
                // Rows added here go only into the displayed table. The next
                // SetContactOfSelectedFolder call with a folder ID replaces that table with rows
                // filtered from m_objAllContactDT.
                objRow = ContactDataTable.NewRow();
                m_objPresent.GetContactRow(p_objContact, ref objRow, AttachmentImageList);
                ContactDataTable.Rows.Add(objRow);
                // A null NullValue makes empty image cells draw blank instead of the image cell's
                // default placeholder.
                SetDefaultCellStyle();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
            finally
            {
            }
            return objRow;
        }

        public ImageList GetAttachImageList()
        {
            String P_C_Name = "GetAttachImageList";
            ImageList imgList = null;
            try
            {
                imgList = AttachmentImageList;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
            return imgList;
        }
        /// <summary>
        /// This offloaded method actually takes contact object a rowposition 
        /// and assigns each field value to a datatable whose instance is exposed to this class.
        /// </summary>
        /// <param name="p_objContact"></param>
        /// <param name="RowPosition"></param>
        public DataRow AddContact(ContactItem p_objContact, int RowPosition)
        {
            String P_C_Name = "AddContact";
            DataRow objRow = null;
            try
            {
                objRow = ContactDataTable.NewRow();
                m_objPresent.GetContactRow(p_objContact, ref objRow, AttachmentImageList);
                // DataRowCollection.InsertAt appends the row when RowPosition is greater than the
                // row count.
                ContactDataTable.Rows.InsertAt(objRow, RowPosition);
                SetDefaultCellStyle();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
            finally
            {
            }
            return objRow;
        }
        /// <summary>
        /// this is to add exisiting column in datatable to the grid runtime.
        /// there is no check whether that column is present in datatble or not
        /// It is there job of the calling method to check validity and send
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Text"></param>
        /// <param name="Visibility"></param>
        /// <param name="Column_Type"></param>
        public void AddExtraColumn(string Name, string Text, bool Visibility, ColumnType Column_Type)
        {
            String P_C_Name = "AddExtraColumn";
            try
            {
                // An existing column name is ignored. After a new column is added, the table is
                // rebound so the column gets its values.
                if (sysDataGridContactView != null && !sysDataGridContactView.Columns.Contains(Name))
                {
                    DataStore.AddColumnsToDataGridView(Name, Text, Visibility, Column_Type, ref this.sysDataGridContactView);
                    this.sysDataGridContactView.SetVirtualDataSource(m_SelectedContactDT);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
        }
        /// <summary>
        /// This is to resize the two columns - CheckBox And Image to the original size.
        /// As they are fixed the column width can't change, by any action
        /// This checking implemented by unvisible grid borders and locking checkbox/ image  columns
        /// resizability feature
        /// </summary>
        private void ResizeGridColumn()
        {
            string P_C_Name = "ResizeGridColumn";
            try
            {
                // The designer sets AutoSizeColumnsMode.Fill, so the two fixed widths of 25 and 19
                // are re-applied on every resize and refresh.
                sysDataGridContactView.Columns["CheckBox"].Width = CheckBoxColumnWidth;
                sysDataGridContactView.Columns["IsAttachment"].Width = AttachImgColumnWidth;
                sysDataGridContactView.Columns["CheckBox"].Resizable = DataGridViewTriState.False;
                sysDataGridContactView.Columns["IsAttachment"].Resizable = DataGridViewTriState.False;
                sysDataGridContactView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// This public method actually works in conjunction with Checkbox column.
        /// It finds all those rows whoes checkbox is checked.
        /// It returns all those rows with their selection
        /// This method is externally accessible
        /// </summary>
        /// <returns>rows with check are returned as a datatable</returns>
        [STAThread]
        public DataTable GetSelectedContactDT(bool p_IsCurrentFolder)
        {
            string P_C_Name = "GetSelectedContactList";
            DataTable dt = null;
            DataView dv = null;
            try
            {
                if (p_IsCurrentFolder)
                {
                    // RowFilter is set on the table's shared DefaultView and stays set after this
                    // returns. With false, it replaces any folder filter on m_objAllContactDT, so
                    // checked rows from every folder are returned. ToTable returns a snapshot, and
                    // null is returned if anything throws.
                    dv = m_SelectedContactDT.DefaultView;
                }
                else
                {
                    dv = m_objAllContactDT.DefaultView;
                }
                dv.RowFilter = "CheckBox= true";
                dt = dv.ToTable();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
            return dt;
        }
        /// <summary>
        /// This public method actually works in conjunction with Checkbox column.
        /// It finds all those rows whoes checkbox is checked.
        /// It returns all those rows with their selection
        /// This method is externally accessible
        /// </summary>
        /// <returns>as ArrayList rows with check are returned</returns>
        [STAThread]
        public ArrayList GetSelectedContactArrayList(bool p_IsCurrentFolder)
        {
            String P_C_Name = "GetSelectedContactList";
            ArrayList selectedContactIDList = null;
            DataRow[] currentSelectedRows = null;
            try
            {
                if (p_IsCurrentFolder)
                {
                    currentSelectedRows = m_SelectedContactDT.Select("CheckBox= true");
                }
                else
                {
                    currentSelectedRows = m_objAllContactDT.Select("CheckBox= true");
                }
                // Null, not an empty list, is returned when no row is checked, so callers must
                // handle null.
                if (currentSelectedRows.Length != 0)
                {
                    selectedContactIDList = new ArrayList();
                    foreach (DataRow row in currentSelectedRows)
                    {
                        try
                        {
                            // A row whose ContactID cell fails the cast is logged and skipped; the
                            // remaining rows are still collected.
                            selectedContactIDList.Add((ContactID)row["ContactID"]);
                        }
                        catch (Exception exc)
                        {
                            MainUserControl.LogError("ContactListView", P_C_Name + "[For Loop]", exc);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
            finally
            {
                currentSelectedRows = null;
            }
            return selectedContactIDList;
        }
        /// <summary>
        /// This public method actually works in conjunction with Checkbox column.
        /// It finds all those rows whoes checkbox is checked.
        /// It returns all those contact ids with their selection
        /// This method is externally accessible
        /// </summary>
        /// <returns>as ArrayList rows with check are returned</returns>
        [STAThread]
        public ArrayList GetSelectedContactsFolderWise()
        {
            String P_C_Name = "GetSelectedContactsFolderWise";
            ArrayList selectedContactIDList = null;
            DataRow[] currentSelectedRows = null;
            try
            {
                // This gives the same result as GetSelectedContactArrayList(true), including null
                // when nothing is checked.
                currentSelectedRows = m_SelectedContactDT.Select("CheckBox= true");
                if (currentSelectedRows.Length != 0)
                {
                    selectedContactIDList = new ArrayList();
                    foreach (DataRow row in currentSelectedRows)
                    {
                        try
                        {
                            selectedContactIDList.Add( (ContactID )row["ContactID"] );
                        }
                        catch (Exception exc)
                        {
                            MainUserControl.LogError("ContactListView", P_C_Name + "[For Loop]", exc);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
            finally
            {
                currentSelectedRows = null;
            }
            return selectedContactIDList;
        }
        /// <summary>
        /// Serialization of the datatable
        /// first of all clone the table, when the clone is made image column is removed and 
        /// datatable is serialized through binary formatter.
        /// </summary>
        /// <param name="p_objFileStrm"></param>
        /// <param name="p_objBinFormatter"></param>
        public void SerializeDT(ref FileStream p_objFileStrm, ref BinaryFormatter p_objBinFormatter)
        {
            String P_C_Name = "SerializeDT";
            DataTable dt = null;
            try
            {
                if (p_objBinFormatter != null)
                {
                    // The copy is edited so the displayed table keeps its image column.
                    // DeSerializeDT rebuilds IsAttachment from HasAttachment, so the two columns
                    // must stay paired.
                    dt = ContactDataTable.Copy();
                    dt.Columns.Remove("IsAttachment");
                    p_objBinFormatter.Serialize(p_objFileStrm, dt);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
        }
        /// <summary>
        /// This is to deserialize a serialized datatble
        /// So some manipulation need to be done to match thr datatable with the grid
        /// After getting table images for attachments need to be added
        /// </summary>
        /// <param name="p_objFileStrm"></param>
        /// <param name="p_objBinFormatter"></param>
        public void DeSerializeDT(ref FileStream p_objFileStrm, ref BinaryFormatter p_objBinFormatter)
        {
            String P_C_Name = "DeSerializeDT";
            DataTable dt = null;
            System.Runtime.Serialization.SerializationBinder prevBinder = null;
            try
            {
                if (p_objBinFormatter != null)
                {
                    // The caller's binder is swapped for ContactDTBinder only for this call. The
                    // finally block restores it even on failure, so the shared formatter is left
                    // as it was passed in.
                    prevBinder = p_objBinFormatter.Binder;
                    p_objBinFormatter.Binder = new SysContactControl.ContactDTBinder();
                    dt = (DataTable)p_objBinFormatter.Deserialize(p_objFileStrm);
                    if (dt != null)
                    {
                        // SetOrdinal(1) puts the image column back at position 1, matching the
                        // grid column order set in CreateColumnforGridView. The image keys
                        // "Attachment" and "Empty" come from the ImageList built in
                        // InitializeComponent.
                        dt.Columns.Add("IsAttachment", typeof(System.Drawing.Image)).SetOrdinal(1);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(dt.Rows[i]["HasAttachment"]))
                                dt.Rows[i]["IsAttachment"] = AttachmentImageList.Images["Attachment"];
                            else
                                dt.Rows[i]["IsAttachment"] = AttachmentImageList.Images["Empty"];
                        }
                        ContactDataTable = dt.Copy();
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
            finally
            {
                dt = null;
                if (p_objBinFormatter != null)
                    p_objBinFormatter.Binder = prevBinder;
            }
        }
        /// <summary>
        /// This is actually a direct way to update grid with newly assigned datatable
        /// as it is a Virtual_style a virtual data source assignment is required
        /// </summary>
        public void UpdateGrid()
        {
            String P_C_Name = "UpdateGrid";
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUI(UpdateGrid));
                }
                else
                {
                    sysDataGridContactView.UpdateSysGridView();
                    // The top checkbox is enabled only while the grid has rows.
                    if (sysDataGridContactView.RowCount > 0)
                        m_chkBox.Enabled = true;
                    else
                        m_chkBox.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
        }
        /// <summary>
        /// refreshes the grid to load up changed value.
        /// It is declared public to be referenced externally
        /// </summary>
        [STAThread]
        public void RefreshDataGridView()
        {
            String P_C_Name = "RefreshDataGridView";
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUI(RefreshDataGridView));
                }
                else
                {
                    sysDataGridContactView.Refresh();
                    ResizeGridColumn();
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
        }
        /// <summary>
        /// This is to change the language of the columns string field
        /// </summary>
        /// <param name="p_strLanguage"></param>
        public void ChangeLanguage(Object p_strLanguage)
        {
            string P_C_Name = "ChangeLanguage";
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUIWithParam(ChangeLanguage), new object[] { p_strLanguage });
                }
                else
                {
                    // The language is set before the header texts are read again.
                    ResourceMapper.SelectedLanguage = Convert.ToString(p_strLanguage);
                    sysDataGridContactView.Columns["FullName"].HeaderText = ResourceFetcher.ContactGridColDispNames.FULLNAME;
                    sysDataGridContactView.Columns["Designation"].HeaderText = ResourceFetcher.ContactGridColDispNames.DESIGNATION;
                    sysDataGridContactView.Columns["EmailAddress1"].HeaderText = ResourceFetcher.ContactGridColDispNames.EMAILADDRESS1;
                    sysDataGridContactView.Columns["EmailAddress2"].HeaderText = ResourceFetcher.ContactGridColDispNames.EMAILADDRESS2;
                    sysDataGridContactView.Columns["EmailAddress3"].HeaderText = ResourceFetcher.ContactGridColDispNames.EMAILADDRESS3;
                    sysDataGridContactView.Columns["HomePhone1"].HeaderText = ResourceFetcher.ContactGridColDispNames.HOMEPHONE1;
                    sysDataGridContactView.Columns["MobilePhone1"].HeaderText = ResourceFetcher.ContactGridColDispNames.MOBILEPHONE1;
                    sysDataGridContactView.Columns["BusinessPhone1"].HeaderText = ResourceFetcher.ContactGridColDispNames.BUSINESSPHONE1;
                    sysDataGridContactView.Columns["Company"].HeaderText = ResourceFetcher.ContactGridColDispNames.COMPANY;
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
        }
        /// <summary>
        /// This is to set contact of a selected folder
        /// </summary>
        /// <param name="p_objFolderID"></param>
        /// <returns></returns>
        public int SetContactOfSelectedFolder(FolderID p_objFolderID)
        {
            String P_C_Name = "SetContactOfSelectedFolder";
            String strFolderID = string.Empty;
            int iRetVal = 0;
            try
            {
                // A null folder ID leaves the view as it is and returns 0.
                if (p_objFolderID != null)
                {
                    strFolderID = p_objFolderID.GetUniqueFolderID();
                    iRetVal = SetContactOfSelectedFolder(strFolderID);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
            return iRetVal;
        }
        /// <summary>
        /// This is to set contact of a selected folder whose string folderID is given.
        /// </summary>
        /// <param name="p_StrUniqFolderID"></param>
        /// <returns></returns>
        public int SetContactOfSelectedFolder(string p_StrUniqFolderID)
        {
            String P_C_Name = "SetContactOfSelectedFolder";
            String strFolderID = string.Empty;
            DataView dv = null;
            try
            {
                // A null or empty ID empties the displayed table in place, keeping its columns,
                // and leaves m_objAllContactDT untouched.
                if (!string.IsNullOrEmpty(p_StrUniqFolderID))
                {
                    dv = m_objAllContactDT.DefaultView;
                    dv.RowFilter = "FolderIDString= '" + p_StrUniqFolderID + "'";
                    // ToTable produces a detached snapshot. Edits to the displayed rows do not
                    // reach m_objAllContactDT unless they are written back, as the checkbox code
                    // does.
                    m_SelectedContactDT = dv.ToTable();
                }
                else
                {
                    if (m_SelectedContactDT != null)
                    {
                        m_SelectedContactDT.Rows.Clear();
                    }
                    else
                    {
                        m_SelectedContactDT = DataStore.GetEmptyContactsFieldsDT();
                    }
                }
                // Order matters. The table is bound first, then UpdateGrid enables the top box by
                // row count, the top box state is synced, and only then is row 0 selected and
                // reported. With no rows, listeners receive null so they can clear what they show.
                sysDataGridContactView.SetVirtualDataSource(m_SelectedContactDT);

                UpdateGrid();
                CheckUncheckOnlyTopCkBox();
                RefreshDataGridView();
                if (sysDataGridContactView.RowCount > 0)
                {
                    sysDataGridContactView.Rows[0].Selected = true;
                    if (OnFetchingContact != null)
                        OnFetchingContact(sysDataGridContactView.SelectedRows[0].Cells["ContactID"].Value);
                }
                else
                {
                    if (OnFetchingContact != null)
                        OnFetchingContact(null);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
            return m_SelectedContactDT.Rows.Count;
        }
        /// <summary>
        /// This gets the current selected row from the grid 
        /// It finds out the unique ID of the current row. 
        /// Retrive the row
        /// and returns back
        /// </summary>
        /// <returns>Current row of the grid</returns>
        public DataRow Get_Current_Selected_Row()
        {
            String P_C_Name = "Get_Current_Selected_Row";
            DataRow cDR = null;
            try
            {
                // With no selected row the indexer throws, the catch logs it and null is returned.
                // The row is looked up in the grid's m_dtCacheSource, not in m_SelectedContactDT.
                DataGridViewCellCollection cDGVCol = sysDataGridContactView.SelectedRows[0].Cells;
                string strUniqueContactID = (string)cDGVCol["UniqueContactID"].Value;

                DataRow[] foundRows = this.sysDataGridContactView.m_dtCacheSource.Select("UniqueContactID= '" + strUniqueContactID + "'");

                if (foundRows.Length != 0)
                    cDR = foundRows[0];
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
            return cDR;
        }
        /// <summary>
        /// This is to remove rows from the contact datatable when contacts are removed from a folder
        /// Contacts could have been removed from the multiple folders/ folder that is why contact id is sent in array
        /// </summary>
        /// <param name="p_objIDs"></param>
        /// <returns></returns>
        [STAThread]
        public DataRow[] Remove_Selected_Rows_FromDT(ContactID[] p_objIDs)
        {
            String P_C_Name = "Remove_Selected_Rows_FromDT";
            string strUniqueContactID = string.Empty;
            DataRow[] cDR = null;
            try
            {
                // Rows are deleted from m_objAllContactDT only, and Delete marks them rather than
                // dropping them. The displayed table keeps them until it is rebuilt, and only the
                // rows matched for the last ID are returned.
                foreach (ContactID uniqueContactID in p_objIDs)
                {
                    strUniqueContactID = uniqueContactID.GetUniqueID();
                    cDR = m_objAllContactDT.Select("UniqueContactID = '" + strUniqueContactID + "'");
                    cDR[0].Delete();
                }
                UpdateGrid();
                RefreshDataGridView();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
            return cDR;
        }
        /// <summary>
        /// This is to remove rows from the contact datatable when contacts are removed 
        /// </summary>
        [STAThread]
        public void Remove_All_Rows_FromDT()
        {
            String P_C_Name = "Remove_All_Rows_FromDT";
            try
            {
                // Only the full table is cleared. The displayed table keeps its rows until it is
                // rebuilt.
                m_objAllContactDT.Rows.Clear();
                UpdateGrid();
                RefreshDataGridView();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
        }
        /// <summary>
        /// Raises the contact which is focused decided by default row 0, on view updation
        /// </summary>
        public  void RaiseSelectedContact()
        {
            String P_C_Name = "RaiseSelectedContact";
            try
            {
                // RowCount above zero is taken to mean a row is selected, as
                // SetContactOfSelectedFolder selects row 0.
                if (sysDataGridContactView.RowCount > 0)
                {
                    if (OnFetchingContact != null)
                        OnFetchingContact(sysDataGridContactView.SelectedRows[0].Cells["ContactID"].Value);
                }
                else
                {
                    if (OnFetchingContact != null)
                        OnFetchingContact(null);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", P_C_Name, exc);
            }
        }       
        #endregion
    
        #region Delegates
        /// <summary>
        /// p_obj is a ContactID cell value, or null when the grid has no rows.
        /// </summary>
        public delegate object FetchContactObject(object p_obj);
        public delegate void EnableOrDisableGridDelegate(bool Enable);
        #endregion

        public delegate Dictionary<string, HighlightTokens[]> OnGetHightlightTokenDelegate();

        #region Thread Delegates
            /// <summary>
        /// This is the event to be raised when user right clicks the list
        /// </summary>
        public delegate void OnMouseRightCLick();
        #endregion

        #region update UI delegates
        internal delegate void UpdateUI();
        internal delegate void UpdateUIWithParam(Object p_obj);
        #endregion

        #region cell style delegate
        delegate void SetCellStyle();        
        #endregion
       
       /// <summary>
       /// Marshals to the UI thread because CellClick's finally calls it and Enabled must be set by
       /// the owning thread.
       /// </summary>
       private void EnableOrDisableGrid(bool Enable)
       {
           try
           {
               if (this.InvokeRequired)
               {
                   this.Invoke(new EnableOrDisableGridDelegate(EnableOrDisableGrid), new object[] { Enable });
               }
               else
               {
                   sysDataGridContactView.Enabled = Enable;    
               }
           }
           catch (Exception exc)
           {
               MainUserControl.LogError("ContactListView", "EnableOrDisableGrid", exc); 
           }
       }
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
                    // Casting a missing column gives null. A column that is not an image column
                    // throws instead, and the catch logs it.
                    if( ( DataGridViewImageColumn )sysDataGridContactView.Columns["IsAttachment"] != null )
                        ( ( DataGridViewImageColumn )sysDataGridContactView.Columns["IsAttachment"] ).DefaultCellStyle.NullValue = null;
                        
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError("ContactListView", "SetDefaultCellStyle", exc);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The grid, m_chkBox and the layout panel are child controls and are disposed through
            // base.Dispose. components holds only the ImageList.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer-generated. VirtualMode is on, so data reaches the grid through
        /// SetVirtualDataSource rather than DataSource. The ImageList keys "Attachment" and "Empty"
        /// set here are used by the deserialization code and the header image.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactListView));
            this.tblListBase = new System.Windows.Forms.TableLayoutPanel();
            this.sysDataGridContactView = new GalneVan.Tools.SysDataGridView.SysDataGridView();
            this.AttachmentImageList = new System.Windows.Forms.ImageList(this.components);
            this.tblListBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridContactView)).BeginInit();
            this.SuspendLayout();
            // 
            // tblListBase
            // 
            this.tblListBase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tblListBase.ColumnCount = 1;
            this.tblListBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblListBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblListBase.Controls.Add(this.sysDataGridContactView, 0, 0);
            this.tblListBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblListBase.Location = new System.Drawing.Point(0, 0);
            this.tblListBase.Margin = new System.Windows.Forms.Padding(0);
            this.tblListBase.Name = "tblListBase";
            this.tblListBase.RowCount = 1;
            this.tblListBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblListBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 616F));
            this.tblListBase.Size = new System.Drawing.Size(764, 616);
            this.tblListBase.TabIndex = 0;
            // 
            // sysDataGridContactView
            // 
            this.sysDataGridContactView.AllowUserToAddRows = false;
            this.sysDataGridContactView.AllowUserToDeleteRows = false;
            this.sysDataGridContactView.AllowUserToResizeColumns = false;
            this.sysDataGridContactView.AllowUserToResizeRows = false;
            this.sysDataGridContactView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sysDataGridContactView.BackgroundColor = System.Drawing.Color.White;
            this.sysDataGridContactView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.sysDataGridContactView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.sysDataGridContactView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.sysDataGridContactView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.sysDataGridContactView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysDataGridContactView.EnableHeadersVisualStyles = false;
            this.sysDataGridContactView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.sysDataGridContactView.Location = new System.Drawing.Point(0, 0);
            this.sysDataGridContactView.Margin = new System.Windows.Forms.Padding(0);
            this.sysDataGridContactView.MultiSelect = true;
            this.sysDataGridContactView.Name = "sysDataGridContactView";
            this.sysDataGridContactView.PagingSize = 0;
            this.sysDataGridContactView.ReadOnly = true;
            this.sysDataGridContactView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.sysDataGridContactView.RowHeadersVisible = false;
            this.sysDataGridContactView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sysDataGridContactView.Size = new System.Drawing.Size(764, 616);
            this.sysDataGridContactView.TabIndex = 0;
            this.sysDataGridContactView.VirtualMode = true;
            this.sysDataGridContactView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.sysDataGridContactView_CellMouseClick);
            this.sysDataGridContactView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.sysDataGridContactView_CellClick);
            this.sysDataGridContactView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.sysDataGridContactView_CellDoubleClick);
            this.sysDataGridContactView.Resize += new System.EventHandler(this.sysDataGridContactView_Resize);
            this.sysDataGridContactView.MouseEnter += new System.EventHandler(this.sysDataGridContactView_MouseEnter);
            // 
            // AttachmentImageList
            // 
            this.AttachmentImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("AttachmentImageList.ImageStream")));
            this.AttachmentImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.AttachmentImageList.Images.SetKeyName(0, "Attachment");
            this.AttachmentImageList.Images.SetKeyName(1, "Empty");
            // 
            // ContactListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblListBase);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ContactListView";
            this.Size = new System.Drawing.Size(764, 616);
            this.tblListBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridContactView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
