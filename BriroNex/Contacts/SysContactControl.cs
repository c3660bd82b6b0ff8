/*
 * Hosts a contact pane that swaps between a list view and a business-card view under a header
 * showing the folder's contact count. Both views are built over the presenter's ContactDT, and
 * every data call from outside goes through this control to the presenter or to a view. Events
 * pass the views' fetch requests, right-clicks and view changes up to the owner, which supplies
 * the data. AddContact serializes additions with a lock and refreshes the folder filter in
 * batches. Contact data can be saved to a stream and read back, with the attachment image column
 * stripped on save and rebuilt on load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;
using CoreDataTree.UI.MailPreview;
using Microsoft.Win32;
using GalneVan.Tools.SysMVPCommon;
using Logger;

namespace GalneVan.Widgets.BriroNex.Contacts {
    public partial class SysContactControl : MVPUserControlView {
        /// <summary>
        /// Raised when the list view asks for contact data; the subscriber's return value is passed
        /// back to the view unchanged.
        /// </summary>
        public delegate object FetchContactListObject(object p_obj);
        public event FetchContactListObject OnFetchingListContact;

        /// <summary>
        /// Same relay as the list fetch, but for requests from the business-card view.
        /// </summary>
        public delegate object FetchContactBusinessObject(object p_obj);
        public event FetchContactBusinessObject OnFetchingBusinessContact;

        /// <summary>
        /// Receives a CurrentContactControl value naming the view just shown: List on load, then
        /// List or Business on each switch.
        /// </summary>
        public delegate void OnSwitchingView(object p_obj);
        public event OnSwitchingView OnSwitchView;

        /// <summary>
        /// Supplies highlight tokens, keyed by string, that ShowDetailContact passes to the
        /// business view with the contact.
        /// </summary>
        public delegate Dictionary<string, HighlightTokens[]> OnGetHighlightTokensDelegate();
        public event OnGetHighlightTokensDelegate OnGetHighlightTokens;

        /// <summary>
        /// Counts AddContact calls since the last folder refresh; it is reset to zero each time it
        /// reaches MessageClass.DefaultContactCount.
        /// </summary>
        int ContactCountToUpdate;
        /// <summary>
        /// Contact count shown in parentheses in the header label; it is rebuilt by
        /// SetContactOfSelectedFolder and reread when texts are re-localized.
        /// </summary>
        int CurrentFolderCount;

        /// <summary>
        /// Guards the presenter insert, the grid update and the batch counter in AddContact, so
        /// concurrent additions do not interleave.
        /// </summary>
        object ObjLock = new object();

        #region Variables

        ContactBusinessView m_objBusinessView;
        ContactListView m_objListView;
        ContactPresenter m_ContactPresenterObj;
        ContextMenuStrip m_objStrip;

        #endregion

        #region Properties

        /// <summary>
        /// Only stores the menu; the list view's right-click menu is set separately through
        /// SetContextMenuObject.
        /// </summary>
        public ContextMenuStrip ContextOption {
            get { return m_objStrip; }
            set { m_objStrip = value; }
        }

        #endregion
        //this event raises when the mouse right click on the listview
        public delegate void OnMouseRightCLick();
        /// <summary>
        /// Forwarded from the list view's right-click, with no arguments.
        /// </summary>
        public event OnMouseRightCLick e_OnMouseRightCLick;

        /// <summary>
        /// Constructor
        /// </summary>
        public SysContactControl() {
            ContactCountToUpdate = 0;
            CurrentFolderCount = 0;

            #region Initialization

            m_objBusinessView = null;
            m_objListView = null;
            m_ContactPresenterObj = null;
            m_objStrip = null;
            // InitializeComponent below replaces this with a new Container, which Dispose then
            // releases.
            components = null;

            #endregion


            string Funcname = "SysContactControl[CTOR] ";
            try {
                // Any failure from here on is logged and swallowed, so the control can exist with
                // some views left null.
                InitializeComponent();
                m_ContactPresenterObj = new ContactPresenter();
                // Both views get the same ContactDT instance, so rows the presenter adds appear in
                // either view.
                m_objBusinessView = new ContactBusinessView(m_ContactPresenterObj.ContactDT);
                m_objBusinessView.Dock = DockStyle.Fill;
                m_objListView = new ContactListView(m_ContactPresenterObj.ContactDT);
                m_objListView.Dock = DockStyle.Fill;

                m_objBusinessView.OnFetchingContact += new ContactBusinessView.FetchContactObject(m_objBusinessView_OnFetchingContact);
                m_objListView.OnFetchingContact += new ContactListView.FetchContactObject(m_objListView_OnFetchingContact);
                m_objListView.e_OnMouseRightCLick += new ContactListView.OnMouseRightCLick(m_objListView_e_OnMouseRightCLick);

                // With tblMain's single column and the header panel already in row 0, this fills
                // the remaining cell under the 32-pixel header.
                tblMain.Controls.Add(m_objListView);//As of now the default view is listview

                // Assigns the custom MySR renderer to the Views tool strip.
                this.toolStripViews.Renderer = new MySR();
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
        }

        void m_objListView_e_OnMouseRightCLick() {
            string Funcname = "m_objListView_e_OnMouseRightCLick";
            try {
                if (e_OnMouseRightCLick != null)
                    e_OnMouseRightCLick();
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
        }
        /// <summary>
        /// Main Control Loading.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void SysContactControl_Load(object sender, EventArgs e) {
            // Texts are localized first, then the owner is told the list view is showing, matching
            // what the constructor added.
            string Funcname = "SysContactControl_Load";
            try {
                initLocalizationString();
                if (OnSwitchView != null)
                    OnSwitchView(CurrentContactControl.List);
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
        }

        #region Event Handler

        /// <summary>
        /// The designer creates this button hidden; once shown, it toggles between the two views.
        /// It finds the current one by name, so it relies on each view's Name equalling its type
        /// name, because Controls keys look up Name.
        /// </summary>
        void btnSwitchView_Click(object sender, EventArgs e) {

            string Funcname = "btnSwitchView_Click";
            try {
                // Nothing happens if neither view is present, for example after the constructor
                // failed before adding one.
                if (tblMain.Controls.Count > 0) {

                    if (tblMain.Controls.ContainsKey(m_objListView.GetType().Name)) {
                        tblMain.Controls.RemoveByKey(m_objListView.GetType().Name);
                        tblMain.Controls.Add(m_objBusinessView);
                        if (OnSwitchView != null) {
                            OnSwitchView(CurrentContactControl.Business);
                        }
                    } else if (tblMain.Controls.ContainsKey(m_objBusinessView.GetType().Name)) {
                        tblMain.Controls.RemoveByKey(m_objBusinessView.GetType().Name);
                        tblMain.Controls.Add(m_objListView);
                        if (OnSwitchView != null) {
                            OnSwitchView(CurrentContactControl.List);
                        }
                    }
                }
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
        }

        #endregion

        #region Function

        /// <summary>
        /// Reads the current folder count as well, so a language change keeps the number shown in
        /// the header.
        /// </summary>
        internal void initLocalizationString() {
            string Funcname = "initLocalizationString";
            try {
                lblContactName.Text = ResourceFetcher.ContactOtherProperty.CONTACT_LABEL + " (" + CurrentFolderCount.ToString() + ")";
                BtnSwitchViews.Text = ResourceFetcher.ContactOtherProperty.CONTACT_VIEWS;
                BusinessCard.Text = ResourceFetcher.ContactOtherProperty.CONTACT_BUSINESS_VIEW;
                ListView.Text = ResourceFetcher.ContactOtherProperty.CONTACT_LIST_VIEW;
                toolTipBtnSwitch.SetToolTip(btnSwitchView, ResourceFetcher.ContactOtherProperty.CONTACT_SWITCHBTN_TOOLTIP);

            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }

        }

        /// <summary>
        /// Sets the shared ResourceMapper language first, then refreshes this control's texts and
        /// both views in turn.
        /// </summary>
        public void ChangeLanguage(string p_strLanguage) {
            string Funcname = "ChangeLanguage";
            try {
                ResourceMapper.SelectedLanguage = p_strLanguage;
                initLocalizationString();
                m_objBusinessView.ChangeLanguage();
                m_objListView.ChangeLanguage(ResourceMapper.SelectedLanguage);
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
        }

        /// <summary>
        /// Returns null when no owner subscribes or the owner's handler throws; the exception is
        /// logged, not rethrown.
        /// </summary>
        object m_objListView_OnFetchingContact(object p_obj) {
            string Funcname = "m_objListView_OnFetchingContact";
            object objData = null;
            try {
                if (OnFetchingListContact != null) {
                    objData = OnFetchingListContact(p_obj);
                }
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
            return objData;
        }

        object m_objBusinessView_OnFetchingContact(object p_obj) {
            string Funcname = "m_objBusinessView_OnFetchingContact";
            object objData = null;
            try {
                if (OnFetchingBusinessContact != null) {
                    objData = OnFetchingBusinessContact(p_obj);
                }
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
            return objData;
        }

        /// <summary>
        /// Unlike the other public members, this has no try/catch, so exceptions from the token
        /// handler or the business view reach the caller. Tokens stay null when no handler is
        /// attached.
        /// </summary>
        public void ShowDetailContact(object p_objContactItem) {

            Dictionary<string, HighlightTokens[]> highlightTokens = null;
            if (OnGetHighlightTokens != null) {
                highlightTokens = OnGetHighlightTokens();
            }
            m_objBusinessView.ShowContactDetail(p_objContactItem, highlightTokens);
            highlightTokens = null;
        }

        /// <param name="p_isCurrentFolder"></param>
        /// <returns></returns>
        public DataTable GetSelectedContactInDataTable(bool p_isCurrentFolder) {
            string Funcname = "GetSelectedContacts";
            try {
                // Returns null instead of throwing when the list view fails; the other selection
                // getters below behave the same way.
                return m_objListView.GetSelectedContactDT(p_isCurrentFolder);
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
            return null;
        }

        /// <param name="p_isCurrentFolder"></param>
        /// <returns></returns>
        public ArrayList GetSelectedContactInArrayList(bool p_isCurrentFolder) {
            string Funcname = "GetSelectedContacts";
            try {
                return m_objListView.GetSelectedContactArrayList(p_isCurrentFolder);
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
            return null;
        }

        /// <returns></returns>
        public DataRow GetSelectedRow() {
            String Funcname = "GetSelectedRow";
            try {
                return m_objListView.Get_Current_Selected_Row();
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
            return null;
        }

        /// <param name="p_objStrip"></param>
        public void SetContextMenuObject(ContextMenuStrip p_objStrip) {
            string Funcname = "SetContextMenuObject";
            try {
                // Sets the list view's right-click menu directly; the ContextOption property is
                // not involved.
                m_objListView.Context_RightClick_Menu = p_objStrip;
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
        }

        /// <summary>
        /// Returns the row the presenter created through its out parameter, or null if the
        /// presenter fails before setting it.
        /// </summary>
        public DataRow AddContact(ContactItem contactObj, FolderID p_objFolderID) {
            String Funcname = "AddContact";
            DataRow newRow = null;
            DataTable ContactNormaltable = null;

            try {
                lock (ObjLock) {
                    // The attachment image list is passed so the presenter can fill the new row's
                    // image column; the returned table is not used.
                    ContactNormaltable = m_ContactPresenterObj.AddContact(contactObj, out newRow, AttachmentImageList);
                    m_objListView.UpdateGrid();
                    ContactCountToUpdate++;
                    // Batches folder refreshes: if DefaultContactCount were 50, calls 1 to 49 only
                    // update the grid and call 50 also re-filters the folder and resets the
                    // counter. The count this refresh returns is discarded, so the header label is
                    // not updated here.
                    if (ContactCountToUpdate >= MessageClass.DefaultContactCount) {
                        ContactCountToUpdate = 0;
                        m_objListView.SetContactOfSelectedFolder(p_objFolderID);
                    }
                }
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
            finally {
                ContactNormaltable = null;
            }
            return newRow;
        }

        public void SetContactOfSelectedFolder(String p_strUniqFolderID) {
            string Funcname = "SetContactOfSelectedFolder";
            try {
                // Both views are filtered to the folder, and the second assignment overwrites the
                // first, so the label shows the business view's count.
                CurrentFolderCount = m_objListView.SetContactOfSelectedFolder(p_strUniqFolderID);
                CurrentFolderCount = m_objBusinessView.SetContactOfSelectedFolder(p_strUniqFolderID);
                lblContactName.Text = ResourceFetcher.ContactOtherProperty.CONTACT_LABEL + " (" + CurrentFolderCount.ToString() + ")";
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
        }

        /// <summary>
        /// If the formatter is null nothing is written. The caller owns the stream and its
        /// position; neither ref parameter is reassigned.
        /// </summary>
        public void SerializeDT(ref FileStream p_objFileStrm, ref BinaryFormatter p_objBinFormatter) {
            string Funcname = "SerializeDT";
            DataTable p_ContactDT = null;
            try {
                if (p_objBinFormatter != null) {
                    // Works on a copy so removing the image column leaves the live table intact.
                    // Images are rebuilt on load from HasAttachment, so they are not saved.
                    p_ContactDT = m_ContactPresenterObj.ContactDT.Copy();
                    p_ContactDT.Columns.Remove("IsAttachment");
                    p_objBinFormatter.Serialize(p_objFileStrm, p_ContactDT);
                }
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
        }

        public void DeSerializeDT(ref FileStream p_objFileStrm, ref BinaryFormatter p_objBinFormatter) {
            string Funcname = "DeSerializeDT";
            DataTable p_ObjContactDT = null;
            SerializationBinder prevBinder = null;
            try {
                if (p_objBinFormatter != null) {
                    // The caller's binder is saved and restored in finally, so the type
                    // restriction applies only to this call, even when deserializing fails.
                    prevBinder = p_objBinFormatter.Binder;
                    p_objBinFormatter.Binder = new ContactDTBinder();
                    p_ObjContactDT = (DataTable)p_objBinFormatter.Deserialize(p_objFileStrm);
                    if (p_ObjContactDT != null) {
                        // Restores the column removed by SerializeDT at ordinal 1, its position
                        // before saving.
                        p_ObjContactDT.Columns.Add("IsAttachment", typeof(Image)).SetOrdinal(1);

                        for (int i = 0; i < p_ObjContactDT.Rows.Count; i++) {
                            // Convert.ToBoolean throws on DBNull, so a row with no HasAttachment
                            // value aborts the load; the exception is logged and the presenter's
                            // table stays unchanged.
                            if (Convert.ToBoolean(p_ObjContactDT.Rows[i]["HasAttachment"]))
                                p_ObjContactDT.Rows[i]["IsAttachment"] = this.AttachmentImageList.Images["Attachment"];
                            else
                                p_ObjContactDT.Rows[i]["IsAttachment"] = this.AttachmentImageList.Images["Empty"];
                        }
                        // The presenter's copy is handed to both views by reference, so all three
                        // again share one table, as after construction.
                        m_ContactPresenterObj.ContactDT = p_ObjContactDT.Copy();
                        m_objBusinessView.ContactDataTable = m_ContactPresenterObj.ContactDT;
                        m_objListView.AllContactDataTable = m_ContactPresenterObj.ContactDT;
                    }
                }
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
            finally {
                p_ObjContactDT = null;
                if (p_objBinFormatter != null)
                    p_objBinFormatter.Binder = prevBinder;
            }
        }

        /// <summary>
        /// Limits what the formatter may create to DataTable, its SerializationFormat enum, common
        /// primitive and value types, a few non-generic collections, and arrays of these. Any other
        /// type throws, which aborts Deserialize.
        /// </summary>
        internal sealed class ContactDTBinder : SerializationBinder {
            public override Type BindToType(string assemblyName, string typeName) {
                // Returns null without throwing when the name cannot be resolved, which then falls
                // through to the exception below.
                Type t = Type.GetType(typeName + ", " + assemblyName, false);
                Type e = t;
                // Unwraps array types down to their element, so an Int32[][] is judged as Int32
                // and allowed.
                while (e != null && e.IsArray)
                    e = e.GetElementType();
                // The && binds tighter than the ||s, so the assembly test applies only to enums:
                // they must come from the core library that defines object.
                if (e != null && (e == typeof(DataTable) || e == typeof(SerializationFormat) || e.IsPrimitive || e.IsEnum && e.Assembly == typeof(object).Assembly
                    || e == typeof(string) || e == typeof(decimal) || e == typeof(DateTime) || e == typeof(TimeSpan) || e == typeof(Guid)
                    || e == typeof(DateTimeOffset) || e == typeof(DBNull) || e == typeof(object) || e == typeof(BitArray) || e == typeof(ArrayList) || e == typeof(Hashtable)))
                    return t;
                throw new SerializationException("Unexpected type in contact data: " + typeName);
            }
        }

        /// <summary>
        /// Returns false when the table is null or the filter fails.
        /// </summary>
        public bool IsFolderIDExistsInDT(string p_strFolderID) {
            string Funcname = "IsFolderIDExistsInDT";
            bool Result = false;
            DataView FolderIDView = null;
            try {
                if (m_ContactPresenterObj.ContactDT != null) {
                    FolderIDView = m_ContactPresenterObj.ContactDT.DefaultView;
                    // Single quotes are doubled to escape them in the filter literal, so O'Neil
                    // becomes 'O''Neil'. A null ID yields an empty literal, matching rows whose
                    // folder ID string is empty. The filter stays on the table's DefaultView after
                    // return.
                    FolderIDView.RowFilter = "FolderIDString= '" + (p_strFolderID == null ? null : p_strFolderID.Replace("'", "''")) + "'";
                    // ToTable copies the filtered rows only to count them; any match gives true.
                    if (FolderIDView.ToTable().Rows.Count > 0)
                        Result = true;
                    else
                        Result = false;
                }
            }
            catch (Exception ex) {
                Result = false;
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
            return Result;
        }
        #endregion

        /// <summary>
        /// Does not check which view is current; RemoveByKey does nothing when the list view is
        /// absent, and the business view is then added again.
        /// </summary>
        private void BusinessCard_Click(object sender, EventArgs e) {

            string Funcname = "BusinessCard_Click";
            try {
                tblMain.Controls.RemoveByKey(m_objListView.GetType().Name);
                tblMain.Controls.Add(m_objBusinessView);
                if (OnSwitchView != null) {
                    OnSwitchView(CurrentContactControl.Business);
                }
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
        }

        /// <summary>
        /// Mirror of BusinessCard_Click: removes the business view if present, shows the list view
        /// and reports List.
        /// </summary>
        private void ListView_Click(object sender, EventArgs e) {
            string Funcname = "ListView_Click";
            try {
                tblMain.Controls.RemoveByKey(m_objBusinessView.GetType().Name);
                tblMain.Controls.Add(m_objListView);
                if (OnSwitchView != null) {
                    OnSwitchView(CurrentContactControl.List);
                }
            }
            catch (Exception ex) {
                MainUserControl.LogError("SysContactControl", Funcname, ex);
            }
        }
    }
}
