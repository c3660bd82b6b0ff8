/*
 * Hosts a WinForms tab control whose pages each hold one ViewUserControl pane, and relays the
 * panes' requests for items, comments, highlighting and IP details out through public events to
 * the host. init builds the designer controls, attaches a presenter, and indexes every page in a
 * TabPagesInformation dictionary keyed by the view control's Name, wiring each view's events to
 * forwarding handlers. SetObjectToView passes an item to the presenter, clears every view's loaded
 * flag and reloads only the current tab; other tabs load lazily when selected through
 * SelectedIndexChanged and OnTabChanged. The static properties read and write static members of
 * MessageClass, so their values are shared by all instances. Methods that change the UI first
 * re-run themselves on the UI thread through Invoke when called from another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;
using GalneVan.Tools.SysMVPCommon;
using System.Collections;
using System.Data;
using GalneVan.Widgets.BriroNex.TabPages.View;
using log4net;
using SelriVel.UI.MailPreview;
using Chilkat;


namespace GalneVan.Widgets.BriroNex.TabControls
{
    /// <summary>
    /// A user control that owns one FlatTabControl and the registry of its pages; it is the single
    /// point where view panes, the presenter and the host application's event handlers meet.
    /// </summary>
    public class SysPreviewTabControl:MVPUserControlView
    {
        #region Private variables

        /// <summary>
        /// Starts as a literal but init overwrites it with the runtime type name, so a derived
        /// control logs under its own class name.
        /// </summary>
        private string CLASS_NAME = "SysPreviewTabControl";

        /// <summary>
        /// Registry of every page that held a ViewUserControl at init time, keyed by the view's
        /// Name; it is null before initTabPages runs and again after DisposeTabs, which is why most
        /// readers check it for null first.
        /// </summary>
        private TabPagesInformation m_objTabPagesInfo;

        #endregion

        #region Public variables

        /// <summary>
        /// Despite the name, this holds the view most recently passed to OnTabChanged, which is the
        /// tab currently on show; SetObjectToView reloads this view, and when it is null the first
        /// page's view is used instead.
        /// </summary>
        internal TabPages.View.ViewUserControl m_previouslySelectedTab = null;

        #endregion

        #region Public properties

        /// <summary>
        /// Reads and writes a static member of MessageClass, so assigning it on one instance
        /// changes the value every other instance sees.
        /// </summary>
        public string CompanyName
        {
            get 
            {
                return MessageClass.CompanyName;
            }
            set
            {
                MessageClass.CompanyName = value;
            }
        }

        public string ProductName
        {
            get
            {
                return MessageClass.ProductName;
            }
            set
            {
                MessageClass.ProductName = value;
            }
        }

        public string ProductVersion
        {
            get
            {
                return MessageClass.ProductVersion;
            }
            set
            {
                MessageClass.ProductVersion = value;
            }
        }

        /// <summary>
        /// Like the properties after it, this static property only forwards to a static member of
        /// MessageClass; it keeps no copy, so a read always returns whatever any instance last
        /// assigned.
        /// </summary>
        public static string Image_NoPreviewAvailableFilePath
        {
            get
            {

                return MessageClass.str_Image_NoPreviewAvailableFilePath;
            }
            set
            {
                MessageClass.str_Image_NoPreviewAvailableFilePath = value;
            }
        }

        public static string Image_HomePageFilePath
        {
            get
            {

                return MessageClass.str_Image_HomePageFilePath;
            }
            set
            {
                MessageClass.str_Image_HomePageFilePath = value;
            }
        }

        public static Bitmap Image_HomePage
        {
            get
            {
                return MessageClass.bit_Image_HomePage;
            }
            set
            {
                MessageClass.bit_Image_HomePage = value;
            }
        }
         
        public static bool IsFirstImage
        {
            get
            {
                return MessageClass.IsSatrtImage;
            }
            set
            {
                MessageClass.IsSatrtImage = value;
            }
        }

        public static bool ShowTagList
        {
            get
            {
               return MessageClass.ShowTagListInContrl;
            }
            set
            {
                MessageClass.ShowTagListInContrl = value;
            }
        }

        public static bool ShowMAPControl
        {
            get
            {
                return MessageClass.ShowMAPContrl;
            }
            set
            {
                MessageClass.ShowMAPContrl = value;
            }
        }

        public static string DSOFramerDllPath
        {
            get
            {
                return MessageClass.str_DSOFramerDllPath;
            }
            set
            {
                MessageClass.str_DSOFramerDllPath = value;
            }
        }

        public static string PreviewFolderPath
        {
            get
            {
                return MessageClass.str_AppFilePreviewPath;
            }
            set
            {
                MessageClass.str_AppFilePreviewPath = value;
            }
        }

        public static string AppDestinationPath
        {
            get
            {
                return MessageClass.str_AppDestinationPath;
            }
            set
            {
                MessageClass.str_AppDestinationPath = value;
            }
        }

        /// <summary>
        /// The setter detaches OnRequestItem from the old presenter before the swap and attaches it
        /// to the new one, so at most one presenter relays item requests to this control; assigning
        /// null detaches the old one and registers nothing, because RegisterEvents_Presenter checks
        /// for a null presenter.
        /// </summary>
        internal Presenter.SysPreviewTabControlPresenter ObjTabControlPresenter
        {
            get
            {
                return m_objTabControlPresenter;
            }
            set
            {
                if (m_objTabControlPresenter != null)
                {
                    RegisterEvents_Presenter(false);
                    m_objTabControlPresenter = null;
                }

                m_objTabControlPresenter = value;

                RegisterEvents_Presenter(true);
            }
        }
       

        
       

        #region m_tabControl properties
        /// <summary>
        /// Select true if you want to show the Normal Mail View
        /// False otherwise
        /// </summary>
        [Description("Select true if you want to show the Normal Mail View"), Category("NormalMailView")]
        public bool ShowNormalMailView
        {
            // The lookup key is the view control's Name, not the designer name of the TabPage,
            // because TabPageInfo takes its key from the view and initTabPages renames each
            // TabPage to that key.
            get
            {
                // Convert.ToString turns a null Name into an empty string, which then matches no
                // registry entry and reads as hidden.
                string tabName = Convert.ToString(m_normalMailView.Name);
                return GetTabVisiblity(tabName);
            }
            set
            {
                string tabName = Convert.ToString(m_normalMailView.Name);
                SetTabVisiblity(tabName, value);
            }
        }

        /// <summary>
        /// Display text for the Normal Mail View
        /// </summary>
        [Description("Display can be changed from resource file"), Category("NormalMailView")
        ,PropertyTab("TabPagesInfo")]
        public string NormalMailView_DisplayName
        {
            // The getter reads the resource-backed DisplayName of the registry entry, while the
            // setter writes the TabPage text directly, so a value assigned here is not what the
            // getter returns.
            get
            {
                string tabName = Convert.ToString(m_normalMailView.Name);
                return GetTabDisplayName(tabName);
            }
            set
            {
                TabControl.TabPageCollection tabPages = null;
                tabPages = this.m_tabControl.TabPages;

                // Only pages currently in the collection are searched, so when the tab is hidden
                // the loop finds nothing and the assignment has no effect; a later
                // SetTabVisiblity(true) adds the page with the resource caption instead.
                foreach (TabPage tabPage in tabPages)
                {
                    if (tabPage.Name == Convert.ToString(m_normalMailView.Name))
                    {
                        tabPage.Text = value;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Select true if you want to show the Hex View
        /// False otherwise
        /// </summary>
        [Description("Select true if you want to show the Hex Mail View"), Category("HexView")
        , PropertyTab("TabPagesInfo")]
        public bool ShowHexView
        {
            // Same pattern as ShowNormalMailView, keyed by the hex view's Name; a false value
            // removes the page from the tab control but keeps its registry entry for re-adding.
            get
            {
                string tabName = Convert.ToString(m_hexView.Name);
                return GetTabVisiblity(tabName);
            }
            set
            {
                string tabName = Convert.ToString(m_hexView.Name);
                SetTabVisiblity(tabName, value);
            }
        }

        /// <summary>
        /// Display text for the Hex View
        /// </summary>
        [Description("Display can be changed from resource file"), Category("HexView")
        , PropertyTab("TabPagesInfo")]
        public string HexView_DisplayName
        {
            get
            {
                string tabName = Convert.ToString(m_hexView.Name);
                return GetTabDisplayName(tabName);
            }
            set
            {
                // Walks the live page collection and stops at the first page whose Name equals the
                // hex view's key; a hidden page is not present, so nothing is changed.
                TabControl.TabPageCollection tabPages = null;
                tabPages = this.m_tabControl.TabPages;

                foreach (TabPage tabPage in tabPages)
                {
                    if (tabPage.Name == Convert.ToString(m_hexView.Name))
                    {
                        tabPage.Text = value;
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Select true if you want to show the Properties View
        /// False otherwise
        /// </summary>
        [Description("Select true if you want to show the Properties View"), Category("MailPropertiesView")]
        public bool ShowMailPropertiesView
        {
            // Visibility of the properties page goes through the same registry lookup, so before
            // init finishes the getter reports true because GetTabVisiblity has no registry to
            // consult.
            get
            {
                string tabName = Convert.ToString(m_mailPropertiesView.Name);
                return GetTabVisiblity(tabName);
            }
            set
            {
                string tabName = Convert.ToString(m_mailPropertiesView.Name);
                SetTabVisiblity(tabName, value);
            }
        }

        /// <summary>
        /// Display text for the Properties View
        /// </summary>
        [Description("Display can be changed from resource file"), Category("MailPropertiesView")]
        public string MailPropertiesView_DisplayName
        {
            get
            {
                string tabName = Convert.ToString(m_mailPropertiesView.Name);
                return GetTabDisplayName(tabName);
            }
            set
            {
                // Renames the properties tab in place by matching its key; the text lasts until
                // OnLanguageChanged rewrites every shown tab caption from resources.
                TabControl.TabPageCollection tabPages = null;
                tabPages = this.m_tabControl.TabPages;

                foreach (TabPage tabPage in tabPages)
                {
                    if (tabPage.Name == Convert.ToString(m_mailPropertiesView.Name))
                    {
                        tabPage.Text = value;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Select true if you want to show the Comments View
        /// False otherwise
        /// </summary>
        [Description("Select true if you want to show the Properties View"), Category("CommentsView")]
        public bool ShowCommentsView
        {
            // Controls whether the comments page is in the tab control; SelectCommentsView depends
            // on this page being present.
            get
            {
                string tabName = Convert.ToString(m_commentsView.Name);
                return GetTabVisiblity(tabName);
            }
            set
            {
                string tabName = Convert.ToString(m_commentsView.Name);
                SetTabVisiblity(tabName, value);
            }
        }

        /// <summary>
        /// Display text for the Comments View
        /// </summary>
        [Description("Display can be changed from resource file"), Category("CommentsView")]
        public string CommentsView_DisplayName
        {
            // Read-only: there is no setter, so the comments caption comes only from resources.
            get
            {
                string tabName = Convert.ToString(m_commentsView.Name);
                return GetTabDisplayName(tabName);
            }
        }


        #endregion

        #endregion Public properties

        #region Protected variables

        private Presenter.SysPreviewTabControlPresenter m_objTabControlPresenter;

        #endregion

        #region Public variables

        #endregion

        #region Public events

        /// <summary>
        /// The public events below are the control's outward hooks; the handlers further down
        /// forward each view or presenter request to one of them and return null or a default when
        /// nobody has subscribed.
        /// </summary>
        public delegate Dictionary<string, HighlightTokens[]> delegate_OnGetHighlightTokens();
        public event delegate_OnGetHighlightTokens OnGetHighlightTokens;

        /// <summary>
        /// Raised with the Name of the presenter's current object type, for example "Mail", when a
        /// view starts or finishes a long operation; see View_OnShowProcessing and
        /// View_OnHideProcessing.
        /// </summary>
        public delegate void ShowProcessing(string p_itemType);
        public event ShowProcessing OnShowProcessing;

        public delegate void HideProcessing(string p_itemType);
        public event HideProcessing OnHideProcessing;

        public delegate object RequestItem(object p_itemID);
        public event RequestItem OnRequestItem;

        public delegate Dictionary<string, string> RequestTagDescription(string TagName, object p_itemID);
        public event RequestTagDescription OnRequestTagDescription;

        public delegate void SubmitComments(string p_strComment);
        public event SubmitComments OnSubmitComments;

        public delegate string GetComments();
        public event GetComments OnGetComments;

        public delegate TabPages.Presenter.IPDetails GetIPDetails(string p_IP);
        public event GetIPDetails OnGetIPDetails;

        public delegate HighlightTokens[] GetTokenArray(string p_tokenName);
        public event GetTokenArray OnGetTokenArray;

        public delegate string GetHighlightedHtmlBody(string p_HtmlBody);
        public event GetHighlightedHtmlBody OnGetHighlightedHtmlBody;

        /// <summary>
        /// These internal delegates let a method pass itself to Invoke so that it runs again, with
        /// the same arguments, on the thread that owns the control.
        /// </summary>
        internal delegate void delegate_UIChanges();
        internal delegate void delegate_EnableTabControl(bool p_enable);
        internal delegate void delegate_LanguageChanged(string p_language);
        internal delegate bool delegate_LoadView(object p_viewDetails);
        internal delegate void delegate_SetTabVisiblity(string p_tabName, bool p_visible);

        /// <summary>
        /// Asked by the importance view through p_control_GetMailImportanceDTEvent for a table
        /// describing the given mail.
        /// </summary>
        public delegate DataTable GetMailImportanceDT(object p_MailID);
        public event GetMailImportanceDT onGetMailImportanceDT;

        public delegate void NonHtmlBodyFound(string p_body);
        public event NonHtmlBodyFound onNonHtmlBodyFound;

        public delegate HighlightTokens[] GetHighlightingTokesForField(string FieldName, string FieldValue);
        public event GetHighlightingTokesForField onGetHighlightingTokesForField;

        
        #endregion

        #region Public methods

        /// <summary>
        /// Method to dispose the TabControl
        /// </summary>
        protected void DisposeTabs()
        {
            // Teardown order per page: unhook the view's events, then dispose the view; after the
            // loop the pages are cleared, the presenter is released, and the shared home image and
            // the registry are dropped.
            try
            {
                // When called off the UI thread, the whole method reruns through Invoke and this
                // call returns without doing anything itself.
                if (this.InvokeRequired)
                {
                    Invoke(new delegate_UIChanges(this.DisposeTabs));
                    return;
                }

                if (this.m_tabControl.TabPages == null)
                    return;

                foreach (TabPage tabPage in this.m_tabControl.TabPages)
                {
                    TabPageInfo tabPageInfo = null;

                    try
                    {
                        // Pages are looked up by TabPage.Name, which equals the registry key for
                        // designer pages renamed in initTabPages and for pages re-added by
                        // SetTabVisiblity; only pages currently in the tab control are visited.
                        tabPageInfo = this.m_objTabPagesInfo.GetInfo(tabPage.Name);

                        if (tabPageInfo != null)
                        {
                            // Handlers are removed before the view is disposed so that the
                            // disposed view holds no delegates pointing back at this control.
                            UnregisterEvents_ViewUserControl(tabPageInfo.m_tabPageContents);

                            tabPageInfo.DisposeContents();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one page is logged as information and the loop moves on to
                        // the next page rather than aborting the teardown.
                        MainUserControl.LogInfo(CLASS_NAME, "DisposeTabs" ,ex.Message);
                    }
                    finally
                    {
                        tabPageInfo = null;
                    }
                }

                if (!this.m_tabControl.IsDisposed)
                    this.m_tabControl.TabPages.Clear();

                if (m_objTabControlPresenter != null)
                {
                    // The presenter's ObjectToView is cleared first so it drops the item; the
                    // field is then nulled directly, bypassing the property setter, so
                    // RegisterEvents_Presenter is not called here.
                    m_objTabControlPresenter.ObjectToView = null;
                    m_objTabControlPresenter = null;
                }

                if (m_previouslySelectedTab != null)
                {
                    m_previouslySelectedTab.Dispose();
                }

                // Image_HomePage is static, so clearing it here also clears it for every other
                // instance of this control.
                if (Image_HomePage != null)
                {
                    Image_HomePage = null;
                }

                if (this.m_objTabPagesInfo != null)
                {
                    m_objTabPagesInfo.Dispose();
                    m_objTabPagesInfo = null;
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "DisposeTabs", exc);
            }

        }

        /// <summary>
        /// Walks the control tree recursively; a control that has children is not disposed itself,
        /// only controls with no children are, and any exception ends the walk without being
        /// logged.
        /// </summary>
        protected void DisposeAll(Control.ControlCollection ctrls)
        {
            try
            {
                if (ctrls != null)
                {
                    foreach (Control c in ctrls)
                    {
                        if (c.Controls != null && c.Controls.Count > 0)
                        {
                            DisposeAll(c.Controls);
                        }
                        else
                            c.Dispose();
                    }

                }
            }
            catch (Exception exc)
            {
            }
        }

        #endregion Public methods

        #region Constructor
        /// <summary>
        /// Any exception from init is logged and not rethrown, so construction always completes
        /// even when setup failed part way.
        /// </summary>
        public SysPreviewTabControl()
        {
            m_previouslySelectedTab = null;
            isBusy = false;
            m_visiblityOfBCC = true;

            components = null;
            try
            {
                init();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }

        }

        /// <summary>
        /// The two paths are stored only after init succeeds; they go into static MessageClass
        /// members, so they replace the values used by all instances.
        /// </summary>
        public SysPreviewTabControl(string p_AppDestinationPath, string p_PreviewFolderPath)
        {
            m_previouslySelectedTab = null;
            isBusy = false;
            m_visiblityOfBCC = true;

            components = null;
            try
            {
                init();

                AppDestinationPath = p_AppDestinationPath;
                PreviewFolderPath = p_PreviewFolderPath;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }

        }

        /// <summary>
        /// The initiator method for the class.
        /// </summary>
        private void init()
        {
            try
            {
                // GetType returns the most derived type, so log entries from a subclass carry that
                // subclass's name.
                CLASS_NAME = (Convert.ToString(this.GetType().Name));

                // Loads log4net settings from the application configuration file; this happens
                // again for every control constructed.
                log4net.Config.XmlConfigurator.Configure();
                InitializeComponent();

                this.Dock = DockStyle.Fill;

                // Assigning through the property, not the field, is what attaches this control's
                // OnRequestItem handler to the new presenter.
                ObjTabControlPresenter = new Presenter.SysPreviewTabControlPresenter();
                // The properties view gets its own presenter before initTabPages runs, because
                // initTabPages calls ResetControl on every view right after wiring it.
                m_mailPropertiesView.ObjViewPresenter = new TabPages.Presenter.MailPropertyViewPresenter();

                // initTabPages must come first: ResetTabPages reads
                // m_objTabPagesInfo.TabPageInformationDictionary, and with no registry it would
                // only log an exception.
                initTabPages();
                ResetTabPages();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "init", ex);
            }
        }

        #endregion Constructor

        #region Public variables

        /// <summary>
        /// Set to true by View_OnShowProcessing and back to false by View_OnHideProcessing, but
        /// only when those events have subscribers; otherwise it keeps whatever the host assigned.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return isBusy;
            }
            set
            {
                isBusy = value;
            }
        }

        /// <summary>
        /// Write-only; the value is passed straight to the normal mail view and is ignored when
        /// that view does not exist.
        /// </summary>
        public bool Visiblity_MailHeaderBCC
        {
            set
            {

                if (m_normalMailView != null)
                    m_normalMailView.Visiblity_MailHeaderBCC = value;
            }
        }

        private bool isBusy;

        private bool m_visiblityOfBCC;

        #endregion

        private void SysPreviewTabControl_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        #region Protected virtual methods

        /// <summary>
        /// Only OnRequestItem is wired between presenter and control; passing false removes the
        /// same handler, and removing a handler that was never added does nothing.
        /// </summary>
        protected virtual void RegisterEvents_Presenter(bool p_register)
        {
            try
            {
                if (ObjTabControlPresenter != null)
                {
                    if (p_register)
                    {
                        ObjTabControlPresenter.OnRequestItem += new TabControls.Presenter.SysPreviewTabControlPresenter.RequestItem(SysPreviewTabControl_OnRequestItem);
                    }
                    else
                    {
                        ObjTabControlPresenter.OnRequestItem -= new TabControls.Presenter.SysPreviewTabControlPresenter.RequestItem(SysPreviewTabControl_OnRequestItem);
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_Presenter", exc);
            }

        }

        /// <summary>
        /// Has no try or null check, so a null control throws to the caller; DisposeTabs calls it
        /// inside its per-page catch, which logs and continues.
        /// </summary>
        protected void UnregisterEvents_ViewUserControl(TabPages.View.ViewUserControl p_control)
        {
            p_control.OnGetHighlightedHtmlBody -= new TabPages.View.ViewUserControl.GetHighlightedHtmlBody(this.View_OnGetHighlightedHtmlBody);
            p_control.OnGetHighlightTokens -= new TabPages.View.ViewUserControl.delegate_OnGetHighlightTokens(this.View_OnGetHighlightTokens);
            p_control.OnFileCreated -= new TabPages.View.ViewUserControl.FileCreated(ObjTabControlPresenter_OnFileCreated);
            p_control.OnShowProcessing -= new TabPages.View.ViewUserControl.ShowProcessing(View_OnShowProcessing);
            p_control.OnHideProcessing -= new TabPages.View.ViewUserControl.HideProcessing(View_OnHideProcessing);
            p_control.OnRequestItem -= new TabPages.View.ViewUserControl.RequestItem(SysPreviewTabControl_OnRequestItem);
            p_control.onNonHtmlBodyFound -=new TabPages.View.ViewUserControl.NonHtmlBodyFound(p_control_NonHtmlBodyFound);
            p_control.onGetHighlightingTokesForField -=new TabPages.View.ViewUserControl.GetHighlightingTokesForField(p_control_onGetHighlightingTokesForField);
        }

        /// <summary>
        /// Subscribing after an identical unsubscribe keeps one handler per event no matter how
        /// often this runs for the same view, because removing a delegate that is absent is a
        /// no-op.
        /// </summary>
        protected virtual void RegisterEvents_ViewUserControl(TabPages.View.ViewUserControl p_control)
        {
            try
            {
                //Un-registering the events before registering to avoid multiple invocation.

                p_control.OnGetHighlightedHtmlBody -= new TabPages.View.ViewUserControl.GetHighlightedHtmlBody(this.View_OnGetHighlightedHtmlBody);
                p_control.OnGetHighlightTokens -= new TabPages.View.ViewUserControl.delegate_OnGetHighlightTokens(this.View_OnGetHighlightTokens);
                p_control.OnFileCreated -= new TabPages.View.ViewUserControl.FileCreated(ObjTabControlPresenter_OnFileCreated);
                p_control.OnShowProcessing -= new TabPages.View.ViewUserControl.ShowProcessing(View_OnShowProcessing);
                p_control.OnHideProcessing -= new TabPages.View.ViewUserControl.HideProcessing(View_OnHideProcessing);
                p_control.OnRequestItem -= new TabPages.View.ViewUserControl.RequestItem(SysPreviewTabControl_OnRequestItem);
                p_control.onNonHtmlBodyFound -= new TabPages.View.ViewUserControl.NonHtmlBodyFound(p_control_NonHtmlBodyFound);
                p_control.onGetHighlightingTokesForField -= new TabPages.View.ViewUserControl.GetHighlightingTokesForField(p_control_onGetHighlightingTokesForField);
                
                

                //Registering the events

                p_control.OnGetHighlightedHtmlBody += new TabPages.View.ViewUserControl.GetHighlightedHtmlBody(this.View_OnGetHighlightedHtmlBody);
                p_control.OnGetHighlightTokens += new TabPages.View.ViewUserControl.delegate_OnGetHighlightTokens(this.View_OnGetHighlightTokens);
                // File creation reported by a view goes to the presenter through
                // ObjTabControlPresenter_OnFileCreated, not to a public event.
                p_control.OnFileCreated += new TabPages.View.ViewUserControl.FileCreated(ObjTabControlPresenter_OnFileCreated);
                p_control.OnShowProcessing += new TabPages.View.ViewUserControl.ShowProcessing(View_OnShowProcessing);
                p_control.OnHideProcessing += new TabPages.View.ViewUserControl.HideProcessing(View_OnHideProcessing);
                // Views and the presenter share the same OnRequestItem handler, so both reach the
                // host through the single public OnRequestItem event.
                p_control.OnRequestItem += new TabPages.View.ViewUserControl.RequestItem(SysPreviewTabControl_OnRequestItem);
                p_control.onNonHtmlBodyFound += new TabPages.View.ViewUserControl.NonHtmlBodyFound(p_control_NonHtmlBodyFound);
                p_control.onGetHighlightingTokesForField += new TabPages.View.ViewUserControl.GetHighlightingTokesForField(p_control_onGetHighlightingTokesForField);
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_ViewUserControl", exc);
            }
            finally
            {
                p_control = null;
            }
        }

        /// <summary>
        /// Passes the field name and value to the host and returns its tokens; with no subscriber
        /// the view receives null.
        /// </summary>
        private HighlightTokens[] p_control_onGetHighlightingTokesForField(string FieldName, string FieldValue)
        {
            if (onGetHighlightingTokesForField != null)
            {
                return onGetHighlightingTokesForField(FieldName, FieldValue);
            }
            return null;
        }

        /// <summary>
        /// Passes a body that a view reported as not HTML on to the host; nothing happens when no
        /// one listens.
        /// </summary>
        private void p_control_NonHtmlBodyFound(string Body)
        {
            if (onNonHtmlBodyFound != null)
            {
                onNonHtmlBodyFound(Body);
            }
        }

        /// <summary>
        /// Wires the comments view so reading and submitting comments go through
        /// CommentsView_OnGetComments and CommentsView_OnSubmitComments to the host; removing first
        /// keeps a single subscription each.
        /// </summary>
        protected virtual void RegisterEvents_CommentsView(CommentsView p_control)
        {
            try
            {

                p_control.OnGetComments -= new CommentsView.GetComments(this.CommentsView_OnGetComments);
                p_control.OnSubmitComments -= new CommentsView.SubmitComments(this.CommentsView_OnSubmitComments);

                p_control.OnGetComments += new CommentsView.GetComments(this.CommentsView_OnGetComments);
                p_control.OnSubmitComments += new CommentsView.SubmitComments(this.CommentsView_OnSubmitComments);

            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_CommentsView", exc);
            }
            finally
            {
                p_control = null;
            }
        }

        /// <summary>
        /// Wires the hop view's IP lookups to EmailHopView_OnGetIPDetails; the remove-then-add pair
        /// keeps one subscription.
        /// </summary>
        protected virtual void RegisterEvents_HopView(EmailHopView p_control)
        {
            try
            {

                p_control.OnGetIPDetails -= new EmailHopView.GetIPDetails(this.EmailHopView_OnGetIPDetails);
                p_control.OnGetIPDetails += new EmailHopView.GetIPDetails(this.EmailHopView_OnGetIPDetails);

            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_CommentsView", exc);
            }
            finally
            {
                p_control = null;
            }
        }

        /// <summary>
        /// Wires the importance view's table request to p_control_GetMailImportanceDTEvent with the
        /// same remove-then-add pattern.
        /// </summary>
        protected virtual void RegisterEvents_MailImportanceView(MailImportanceView p_control)
        {
            try
            {

                p_control.GetMailImportanceDTEvent -= new MailImportanceView.GetMailImportanceDTDelegate(p_control_GetMailImportanceDTEvent);
                p_control.GetMailImportanceDTEvent += new MailImportanceView.GetMailImportanceDTDelegate(p_control_GetMailImportanceDTEvent);

            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_MailImportanceView", exc);
            }
            finally
            {
                p_control = null;
            }
        }

        /// <summary>
        /// The view receives null both when no host handler exists and when the handler throws; the
        /// exception is logged, not passed on.
        /// </summary>
        private DataTable p_control_GetMailImportanceDTEvent(object p_MailID)
        {
            try
            {
                if (onGetMailImportanceDT != null)
                    return onGetMailImportanceDT(p_MailID);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "p_control_GetMailImportanceDTEvent", ex);
            }
            return null;
        }


        /// <summary>
        /// Hands a file path reported by a view to the presenter; when there is no presenter the
        /// path is dropped without notice.
        /// </summary>
        protected void ObjTabControlPresenter_OnFileCreated(string p_filePath)
        {
            try
            {
                if (ObjTabControlPresenter != null)
                {
                    ObjTabControlPresenter.OnFileCreated(p_filePath);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjTabControlPresenter_OnFileCreated", exc);
            }
            finally
            {
                p_filePath = null;
            }
        }

        #endregion protected virtual methods

        #region Protected events

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Only the first child of the selected page is examined; when it is not a ViewUserControl,
        /// the cast yields null and OnTabChanged throws on it, which OnTabChanged catches and logs.
        /// </summary>
        protected void m_tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            String strMethodName = "m_tabControl_SelectedIndexChanged";
            ViewUserControl objViewUserControl = null;

            try
            {
                if (m_tabControl.SelectedTab != null && m_tabControl.SelectedTab.Controls.Count > 0)
                {
                    objViewUserControl = m_tabControl.SelectedTab.Controls[0] as ViewUserControl;
                    OnTabChanged(objViewUserControl);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exc);
            }
            finally
            {
                objViewUserControl = null;
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Loads a view lazily: if it has not been filled for the current item, the presenter fills
        /// it and the no-preview image is applied.
        /// </summary>
        public void OnTabChanged(ViewUserControl p_ViewUserControl)
        {
            String strMethodName = "OnTabChanged";

            try
            {
                if (!p_ViewUserControl.IsViewAlreadyLoaded)
                {
                    ObjTabControlPresenter.OnTabSelected(p_ViewUserControl);
                    p_ViewUserControl.SetNoPreviewImage();

                    // The loaded flag is set only when the presenter holds an object type; before
                    // any item is set the type is null, so the view stays unloaded and is tried
                    // again on its next selection.
                    if (null != ObjTabControlPresenter.m_objectToViewType)
                        p_ViewUserControl.IsViewAlreadyLoaded = true;
                }

                // Recorded after loading so SetObjectToView and OnLanguageChanged know which view
                // is on show; if loading throws, this assignment is skipped and the previous value
                // stays.
                m_previouslySelectedTab = p_ViewUserControl;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exc);
            }
            finally
            {
                p_ViewUserControl = null;
            }
        }

        /// <summary>
        /// Builds a Mail from an EML file at a fixed path using a Chilkat Email, copying subject,
        /// body and date; only the attachment at index 0 is copied, even when the message has
        /// several.
        /// </summary>
        protected TORTEZA.SysMessagingItems.Mail testingMethod_createMailObject()
        {
            TORTEZA.SysMessagingItems.Mail obj = new TORTEZA.SysMessagingItems.Mail();
            Chilkat.Email mail = null;
            mail = new Chilkat.Email();


            mail.LoadEml("C:\\Temp\\09810a2b-f95d-425e-a362-4764d075b680_2685.eml");

            obj.Subject = mail.Subject;
            obj.Body = mail.Body;
            obj.ReceivedDateTime = mail.EmailDate;
            obj.m_strEMLFilePath = "tempFile.eml";

            TORTEZA.SysMessagingItems.Attachment att = new TORTEZA.SysMessagingItems.Attachment();

            if (mail.NumAttachments > 0)
            {
                // The Attachments list is created only when at least one attachment exists, so a
                // message without attachments leaves it unset.
                obj.Attachments = new ArrayList();
                att.FileName = mail.GetAttachmentFilename(0);
                att.DisplayName = mail.GetAttachmentFilename(0);
                att.AsArray = mail.GetAttachmentData(0);
                att.FileSize = mail.GetAttachmentSize(0);
                att.Extension = System.IO.Path.GetExtension(mail.GetAttachmentFilename(0));

                obj.Attachments.Add(att);
            }

            return obj;

        }

        /// <summary>
        /// Builds a non-embedded Attachment from a PDF file at a fixed path, reading the whole file
        /// into memory as its byte array.
        /// </summary>
        protected object testingMethod_createAttachmentObject()
        {
            System.IO.FileInfo ff = new System.IO.FileInfo("C:\\Users\\sampleuser\\Desktop\\1 - Copy (2).pdf");
            byte[] fileArray = System.IO.File.ReadAllBytes("C:\\Users\\sampleuser\\Desktop\\1 - Copy (2).pdf");


            TORTEZA.SysMessagingItems.Attachment att = new TORTEZA.SysMessagingItems.Attachment();
            att.AsArray = fileArray;
            att.FileName = ff.FullName;
            att.Extension = ff.Extension;
            att.IsEmbeded = false;
            att.Attachment_ID = new AttachmentID("", "", "", "", "");



            return att;

        }

        /// <summary>
        /// Flow: the presenter first accepts or rejects the item; a rejection hides the processing
        /// state and leaves the views untouched; a null item that is accepted resets every view;
        /// otherwise every loaded flag is cleared and only the current tab is reloaded at once.
        /// </summary>
        public void SetObjectToView(object p_objObjectToView)
        {
            String strMethodName = "SetObjectToView";

            try
            {
                if (ObjTabControlPresenter != null)
                {
                    // A false result stops everything here; hiding the processing state ensures
                    // the tab control is enabled again when a host listens to OnHideProcessing.
                    if (!ObjTabControlPresenter.SetObjectToView(p_objObjectToView))
                    {
                        this.View_OnHideProcessing();
                        return;
                    }

                    if (p_objObjectToView == null)
                    {
                        ResetTabPages();
                        this.View_OnHideProcessing();
                        return;
                    }

                    // No tab has been shown yet, so the view on the first page becomes the current
                    // one.
                    if (m_previouslySelectedTab == null)
                    {
                        ViewUserControl objViewUserControl = null;

                        try
                        {
                            // When every page is hidden, TabPages[0] throws, which the inner catch
                            // logs, leaving nothing selected.
                            objViewUserControl = m_tabControl.TabPages[0].Controls[0] as ViewUserControl;
                            m_previouslySelectedTab = objViewUserControl;
                            ResetAlreadyLoadedProperties();
                            OnTabChanged(objViewUserControl);
                        }
                        catch (Exception exc)
                        {
                            MainUserControl.LogError(CLASS_NAME, strMethodName, exc);
                        }
                    }
                    else
                    {
                        // Clearing the flags makes every other tab reload for the new item the
                        // next time it is selected, while OnTabChanged reloads the current tab
                        // right away.
                        ResetAlreadyLoadedProperties();

                        OnTabChanged(m_previouslySelectedTab);
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exc);
            }
            finally
            {
                p_objObjectToView = null;
            }
        }
        /// <summary>
        /// Removes every page: the selection handler is detached so removals trigger no lazy loads,
        /// every registry entry is marked hidden so SetTabVisiblity(true) will add it again, then
        /// the pages are cleared and the handler reattached.
        /// </summary>
        protected void ClearAllTabs()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new delegate_UIChanges(this.ClearAllTabs));
                    return;
                }
                m_tabControl.SelectedIndexChanged -= new EventHandler(m_tabControl_SelectedIndexChanged);
                if (this.m_tabControl.TabPages == null)
                    return;

                foreach (TabPage tabPage in this.m_tabControl.TabPages)
                {
                    TabPageInfo tabPageInfo = null;
                    try
                    {
                        // Registry entries survive the clear, so views keep their registrations
                        // and can be shown again later.
                        tabPageInfo = this.m_objTabPagesInfo.GetInfo(tabPage.Name);
                        if (tabPageInfo != null)
                            tabPageInfo.IsVisible = false;
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogInfo(CLASS_NAME, "ClearAllTabs", ex.Message);
                    }
                    finally
                    {
                        tabPageInfo = null;
                    }
                }

                try
                {
                    if (this.m_tabControl.InvokeRequired)
                    {
                        this.m_tabControl.Invoke(new delegate_UIChanges(this.ClearAllTabs));
                    }
                    else
                    {
                        this.m_tabControl.TabPages.Clear();
                        m_tabControl.SelectedIndexChanged += new EventHandler(m_tabControl_SelectedIndexChanged);
                    }
                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "ClearAllTabs", exc);
                }

            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "ClearAllTabs", exc);
            }
        }

        /// <summary>
        /// Adds or removes the page for one registry key; the registry entry and its view are kept
        /// in both cases, so visibility can be switched back and forth.
        /// </summary>
        protected void SetTabVisiblity(string p_tabName, bool p_visible)
        {
            String strMethodName = "SetTabVisiblity";
            TabPageInfo tabPageInfo = null;
            string strDisplayName = null;
            try
            {
                //getting correct control reference even if this method was
                //called prior to 'Load' event.
                if (this.InvokeRequired)
                {
                    // Reruns with the same two arguments on the UI thread through Invoke, then
                    // returns.
                    this.Invoke(new delegate_SetTabVisiblity(SetTabVisiblity), new object[] { p_tabName, p_visible });
                    return;
                }

                // Before initTabPages builds the registry, every visibility change is ignored.
                if (m_objTabPagesInfo == null)
                    return;

                tabPageInfo = this.m_objTabPagesInfo.GetInfo(p_tabName);

                if (tabPageInfo != null)
                {
                    if (p_visible)
                    {
                        tabPageInfo.IsVisible = true;

                        // A page already present is not added twice, so calling this with true
                        // repeatedly is harmless.
                        if (!m_tabControl.TabPages.ContainsKey(tabPageInfo.TabPageKey))
                        {
                            // Four exact display-name strings are replaced with fixed English
                            // captions; for example a DisplayName of TABPAGE_TASKVIEW1 becomes
                            // Tasks, and any other value is used as returned.
                            if (tabPageInfo.DisplayName.Equals("TABPAGE_ATTACHMENTVIEW1"))
                                strDisplayName = "Attachments";
                            else if (tabPageInfo.DisplayName.Equals("TABPAGE_JOURNALVIEW1"))
                                strDisplayName = "Journals";
                            else if (tabPageInfo.DisplayName.Equals("TABPAGE_TASKVIEW1"))
                                strDisplayName = "Tasks";
                            else if (tabPageInfo.DisplayName.Equals("TABPAGE_NORMALCONTACTVIEW1"))
                                strDisplayName = "Contacts";
                            else
                                strDisplayName = tabPageInfo.DisplayName;
                            // Add(key, text) creates a TabPage whose Name is the key, which keeps
                            // ContainsKey, RemoveByKey and GetInfo lookups consistent with pages
                            // set up by initTabPages.
                            m_tabControl.TabPages.Add(tabPageInfo.TabPageKey, strDisplayName);

                            // Adding the view to the new page reparents it from whatever page held
                            // it before, so a view removed earlier is reused rather than
                            // recreated.
                            m_tabControl.TabPages[tabPageInfo.TabPageKey].Controls.Add(tabPageInfo.TabPageContents);

                            // When the page just added is the only one, its view shows the
                            // no-preview image immediately.
                            if (m_tabControl.TabPages.Count == 1)
                            {
                                tabPageInfo.TabPageContents.SetNoPreviewImage();
                            }

                        }

                    }
                    else
                    {
                        // Removal only happens when the entry is marked visible, so hiding an
                        // already hidden tab does nothing.
                        if (tabPageInfo.IsVisible)
                        {
                            tabPageInfo.IsVisible = false;
                            m_tabControl.TabPages.RemoveByKey(tabPageInfo.TabPageKey);
                        }

                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exc);
            }
            finally
            {
                tabPageInfo = null;
                strMethodName = null;
            }
        }

        /// <summary>
        /// Returns true when no registry exists yet, such as before init, and false for a key the
        /// registry does not hold.
        /// </summary>
        protected bool GetTabVisiblity(string p_tabName)
        {
            if (m_objTabPagesInfo != null)
                return m_objTabPagesInfo.VisibleState(p_tabName);
            else
                return true;
        }

        private void ChangeTabIndex(string p_tabName, int p_index)
        {
            String strMethodName = "ChangeTabIndex";
            TabPageInfo tabPageInfo = null;

            try
            {
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exc);
            }
            finally
            {
                tabPageInfo = null;
                strMethodName = null;
            }
        }


        /// <summary>
        /// Returns the position recorded by initTabPages, counting only pages that held a view, or
        /// -1 when the key or the registry is missing.
        /// </summary>
        private int GetTabIndex(string p_tabName)
        {
            TabPageInfo tabPageInfo = null;


            try
            {
                if (m_objTabPagesInfo != null)
                {
                    tabPageInfo = this.m_objTabPagesInfo.GetInfo(p_tabName);

                    if (tabPageInfo != null)
                        return tabPageInfo.TabIndex;
                }
            }
            finally
            {
                tabPageInfo = null;
                
            }

            return -1;
        }

        /// <summary>
        /// Returns the resource-backed caption for the key, or an empty string when the key or
        /// registry is missing.
        /// </summary>
        protected string GetTabDisplayName(string p_tabName)
        {
            TabPageInfo tabPageInfo = null;

            try
            {
                if (m_objTabPagesInfo != null)
                {
                    tabPageInfo = this.m_objTabPagesInfo.GetInfo(p_tabName);

                    if (tabPageInfo != null)
                        return tabPageInfo.DisplayName;
                }
            }
            finally
            {
                tabPageInfo = null;
            }

            return string.Empty;

        }
        /// <summary>
        /// The TabPages string indexer looks the page up by Name, which for the comments page is
        /// the comments view's key.
        /// </summary>
        public void SelectCommentsView()
        {
            try
            {

                m_tabControl.SelectedTab = m_tabControl.TabPages[m_commentsView.Name];
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "SelectCommentsView", ex);
            }
        }

        #endregion Public methods

        #region Protected methods

        /// <summary>
        /// Builds the registry from the designer pages, and for each one that holds a view renames
        /// the page to the registry key, records its position, wires its events and resets the
        /// view.
        /// </summary>
        protected void initTabPages()
        {
            TabControl.TabPageCollection tabPages = null;
            try
            {
                if (this.m_tabControl.TabPages == null)
                    return;

                tabPages = this.m_tabControl.TabPages;
                // Any earlier registry is replaced by a new one, so calling this again drops
                // previous entries without disposing them.
                m_objTabPagesInfo = new TabPagesInformation();

                int index = 0;
                foreach (TabPage tabPage in tabPages)
                {
                    TabPages.View.ViewUserControl viewUserControl = null;
                    TabPageInfo tabPageInfo = null;
                    try
                    {
                        // Pages whose first child is not a ViewUserControl are skipped and get no
                        // registry entry and no index.
                        if (0 < tabPage.Controls.Count && tabPage.Controls[0] is TabPages.View.ViewUserControl)
                        {
                            viewUserControl = tabPage.Controls[0] as TabPages.View.ViewUserControl;
                            tabPageInfo = m_objTabPagesInfo.AddTabPageInfo(viewUserControl);


                            //Changing the Tabpage backcolor and text here dynamically.

                            tabPage.BackColor = MessageClass.m_tabPageBackColor;
                            // Renaming the page to the key is what lets every later lookup by
                            // TabPage.Name find the registry entry.
                            tabPage.Name = tabPageInfo.TabPageKey;
                            tabPage.Text = tabPageInfo.DisplayName;


                            //checking view and registering events.

                            tabPageInfo.TabIndex = index;
                            index++;

                            // The else-if chain gives a view at most one type-specific
                            // registration, in addition to the general one that follows.
                            if (tabPageInfo.TabPageContents is CommentsView)
                            {
                                this.RegisterEvents_CommentsView((CommentsView)tabPageInfo.TabPageContents);
                            }
                            else if (tabPageInfo.TabPageContents is MailImportanceView)
                            {
                                this.RegisterEvents_MailImportanceView((MailImportanceView)tabPageInfo.TabPageContents);
                            }
                            else if (tabPageInfo.TabPageContents is EmailHopView)
                            {
                                this.RegisterEvents_HopView((EmailHopView)tabPageInfo.TabPageContents);
                            }

                            //register the events of each tab.
                            this.RegisterEvents_ViewUserControl(tabPageInfo.TabPageContents);
                            tabPageInfo.TabPageContents.ResetControl();
                        }
                    }
                    catch (Exception exc)
                    {
                        MainUserControl.LogError(CLASS_NAME, "initTabPages, foreach loop: m_tabControl.TabPages", exc);
                    }
                    finally
                    {
                        viewUserControl = null;
                        tabPageInfo = null;
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "initTabPages", exc);
            }
            finally
            {
                tabPages = null;
            }
        }

        /// <summary>
        /// Resets every registered view, shown or hidden; a view that throws is logged and the
        /// others are still reset.
        /// </summary>
        private void ResetTabPages()
        {
            String strMethodName = "ResetTabPages";

            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new delegate_UIChanges(this.ResetTabPages));
                    return;
                }

                foreach (TabPageInfo tabPageInfo in m_objTabPagesInfo.TabPageInformationDictionary.Values)
                {
                    try
                    {
                        tabPageInfo.TabPageContents.ResetControl();
                    }
                    catch (Exception exc)
                    {
                        MainUserControl.LogError(CLASS_NAME, strMethodName, exc);
                    }
                }
            }
            catch (Exception exc2)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exc2);
            }
        }

        /// <summary>
        /// Clears the loaded flag on every registered view, including hidden ones, so each reloads
        /// when next shown; it does not marshal to the UI thread.
        /// </summary>
        private void ResetAlreadyLoadedProperties()
        {
            String strMethodName = "ResetAlreadyLoadedProperties";

            try
            {
                foreach (TabPageInfo tabPageInfo in m_objTabPagesInfo.TabPageInformationDictionary.Values)
                {
                    try
                    {
                        tabPageInfo.TabPageContents.IsViewAlreadyLoaded = false;
                    }
                    catch (Exception exc)
                    {
                        MainUserControl.LogError(CLASS_NAME, strMethodName, exc);
                    }
                }
            }
            catch (Exception exc2)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exc2);
            }
        }

        /// <summary>
        /// Disables the whole tab control while a view is busy and enables it afterwards;
        /// cross-thread calls rerun through Invoke with the same flag.
        /// </summary>
        protected virtual void EnableTabControl(bool p_enable)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new delegate_EnableTabControl(this.EnableTabControl), new object[] { p_enable });
                    return;
                }
                this.m_tabControl.Enabled = p_enable;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "EnableTabControl", exc);
            }
        }

        #endregion protected methods

        #region Private methods

        /// <summary>
        /// With no subscriber the body is returned unchanged; if the subscriber throws, the view
        /// gets an empty string instead.
        /// </summary>
        protected string View_OnGetHighlightedHtmlBody(string p_HtmlBody)
        {
            try
            {
                if (OnGetHighlightedHtmlBody != null)
                {
                    return OnGetHighlightedHtmlBody(p_HtmlBody);
                }

                return p_HtmlBody;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "View_OnGetHighlightedHtmlBody", exc);
            }
            finally
            {
                p_HtmlBody = null;
            }
            return string.Empty;

        }

        /// <summary>
        /// Same relay as p_control_NonHtmlBodyFound: passes the body to onNonHtmlBodyFound when
        /// someone listens.
        /// </summary>
        protected void View_NonHtmlBodyFound(string Body)
        {
            if (onNonHtmlBodyFound != null)
            {
                onNonHtmlBodyFound(Body);
            }
        }

        /// <summary>
        /// Returns the host's token dictionary, or null when there is no subscriber or the
        /// subscriber throws.
        /// </summary>
        protected Dictionary<string, HighlightTokens[]> View_OnGetHighlightTokens()
        {
            try
            {
                if (OnGetHighlightTokens != null)
                {
                    return OnGetHighlightTokens();
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "OnGetHighlightTokens", exc);
            }
            return null;
        }
        /// <summary>
        /// Everything here, including clearing IsBusy and enabling the tab control, happens only
        /// when OnHideProcessing has a subscriber; without one the control is left as it was.
        /// </summary>
        protected void View_OnHideProcessing()
        {
            try
            {
                if (OnHideProcessing != null)
                {
                    IsBusy = false;


                    // The event carries the presenter's object type Name, for example "Mail"; when
                    // no type is known the event is skipped, yet the tab control is still enabled.
                    if (ObjTabControlPresenter != null && null != ObjTabControlPresenter.m_objectToViewType)
                        OnHideProcessing(ObjTabControlPresenter.m_objectToViewType.Name);
                    EnableTabControl(true);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "View_OnHideProcessing", exc);
            }
        }

        /// <summary>
        /// Mirror of View_OnHideProcessing: with a subscriber it marks the control busy, reports
        /// the object type Name and disables the tab control; without one nothing changes.
        /// </summary>
        protected void View_OnShowProcessing()
        {
            try
            {
                if (OnShowProcessing != null)
                {
                    IsBusy = true;


                    if (ObjTabControlPresenter != null && null != ObjTabControlPresenter.m_objectToViewType)
                        OnShowProcessing(ObjTabControlPresenter.m_objectToViewType.Name);
                    EnableTabControl(false);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "View_OnShowProcessing", exc);
            }
        }


        /// <summary>
        /// Returns the host's comment text, or null when nobody subscribes or the subscriber
        /// throws.
        /// </summary>
        protected virtual string CommentsView_OnGetComments()
        {
            try
            {
                if (OnGetComments != null)
                    return OnGetComments();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "CommentsView_OnGetComments", exc);
            }
            return null;
        }

        /// <summary>
        /// Passes the submitted comment text to the host; an exception from the host is logged and
        /// not passed back to the comments view.
        /// </summary>
        protected virtual void CommentsView_OnSubmitComments(string p_commentText)
        {
            {
                try
                {
                    if (OnSubmitComments != null)
                        OnSubmitComments(p_commentText);
                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "CommentsView_OnSubmitComments", exc);
                }
                finally
                {
                    p_commentText = null;
                }
            }
        }

        /// <summary>
        /// Returns null when there is no subscriber or when the subscriber throws, so the hop view
        /// must handle a missing result.
        /// </summary>
        protected virtual TabPages.Presenter.IPDetails EmailHopView_OnGetIPDetails(string p_IP)
        {
            TabPages.Presenter.IPDetails ipDetails = null;

            try
            {
                if (OnGetIPDetails != null)
                    ipDetails = OnGetIPDetails(p_IP);
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, " EmailHopView_OnGetIPDetails ", exc);
            }

            return ipDetails;
        }


        /// <summary>
        /// Shared by the presenter and all views; it returns the host's item, or null when there is
        /// no subscriber or the lookup throws.
        /// </summary>
        protected object SysPreviewTabControl_OnRequestItem(object p_ItemId)
        {
            try
            {
                if (OnRequestItem != null)
                {
                    return OnRequestItem(p_ItemId);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "SysPreviewTabControl_OnRequestItem", exc);
            }
            finally
            {
                p_ItemId = null;
            }
            return null;
        }

        /// <summary>
        /// Forwards a tag description request with the item identifier to the host, returning null
        /// when unanswered or on failure.
        /// </summary>
        protected Dictionary<string, string> SysPreviewTabControl_OnRequestTagDescription(string TagName, object p_ItemId)
        {
            try
            {
                if (OnRequestTagDescription != null)
                {
                    return OnRequestTagDescription(TagName, p_ItemId);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "SysPreviewTabControl_OnRequestTagDescription", exc);
            }
            finally
            {
                p_ItemId = null;
            }
            return null;
        }

        #endregion Private methods

        #region public methods

       
        /// <summary>
        /// Switches the resource language, then updates every shown page: properties views that
        /// were already loaded are reloaded, other views refresh their own text, and each tab
        /// caption is reread from resources.
        /// </summary>
        public void OnLanguageChanged(string p_language)
        {
            try
            {
                //getting correct control reference even if this method was
                //called prior to 'Load' event.
                if (this.InvokeRequired)
                {
                    // Reruns with the same language on the UI thread through Invoke, then returns.
                    this.Invoke(new delegate_LanguageChanged(OnLanguageChanged), new object[] { p_language });
                    return;
                }

                TabControl.TabPageCollection tabPages = null;
                try
                {
                    // Processing is shown before the language changes and hidden in the finally
                    // block, so the tab control is re-enabled even on the early return or after an
                    // error.
                    View_OnShowProcessing();
                    ResourceMapper.SelectedLanguage = p_language;

                    if (this.m_tabControl.TabPages == null)
                        return;

                    tabPages = this.m_tabControl.TabPages;

                    foreach (TabPage tabPage in tabPages)
                    {
                        TabPages.View.ViewUserControl viewUserControl = null;
                        TabPageInfo tabPageInfo = null;
                        try
                        {
                            if (0 < tabPage.Controls.Count && tabPage.Controls[0] is TabPages.View.ViewUserControl)
                            {
                                viewUserControl = tabPage.Controls[0] as TabPages.View.ViewUserControl;
                                // Looks the entry up by the view's Name, which is also its
                                // registry key, so only views registered by initTabPages are
                                // updated.
                                tabPageInfo = m_objTabPagesInfo.GetInfo(viewUserControl.Name);

                                if (tabPageInfo != null)
                                {

                                    if (viewUserControl is PropertiesView)
                                    {
                                        // A properties view that was never loaded is left alone;
                                        // it loads in the new language when first selected.
                                        if (viewUserControl.IsViewAlreadyLoaded)
                                        {
                                            viewUserControl.IsViewAlreadyLoaded = false;
                                            // OnTabChanged overwrites m_previouslySelectedTab, so
                                            // the current tab is saved and restored around the
                                            // reload to keep the visible tab the one
                                            // SetObjectToView reloads.
                                            TabPages.View.ViewUserControl previousTab = m_previouslySelectedTab;
                                            OnTabChanged(viewUserControl as TabPages.View.PropertiesView);
                                            m_previouslySelectedTab = previousTab;
                                        }
                                    }
                                    else
                                        tabPageInfo.TabPageContents.OnLanguageChanged();

                                    // DisplayName is read from resources each time, so after the
                                    // language switch this gives the caption in the new language.
                                    tabPage.Text = tabPageInfo.DisplayName;
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged, foreach loop: m_tabControl.TabPages", exc);
                        }
                        finally
                        {
                            viewUserControl = null;
                            tabPageInfo = null;
                        }
                    }
                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", exc);
                }
                finally
                {
                    tabPages = null;
                    View_OnHideProcessing();

                }


            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", exc);
            }
        }

        /// <summary>
        /// Repaints every page and then the tab control itself; cross-thread calls rerun through
        /// Invoke.
        /// </summary>
        public void RefreshControl()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new delegate_UIChanges(this.RefreshControl));
                return;
            }

            if (m_tabControl.TabPages != null)
            {
                foreach (TabPage tabPage in m_tabControl.TabPages)
                    tabPage.Refresh();

                m_tabControl.Refresh();
            }
        }

        #endregion public methods

        #region Component Designer generated code

        /// <summary>
        /// Designer-created fields; the four view fields are the panes whose Names become the
        /// registry keys.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tabPageNormalMailView;
        private System.Windows.Forms.TabPage tabPageMailPropertiesView;
        private System.Windows.Forms.TabPage tabPageHexView;
        internal NormalMailView m_normalMailView;
        internal HexView m_hexView;
        protected internal FlatTabControl m_tabControl;
        private System.Windows.Forms.TabPage tabPageCommentsView;
        internal CommentsView m_commentsView;
        internal PropertiesView m_mailPropertiesView;

        /// <summary>
        /// Tab teardown runs before base.Dispose so the views are unhooked and disposed while the
        /// tab control still exists; a failure there is logged and base.Dispose still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            try
            {
                DisposeTabs();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, " Dispose", exc);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates four pages in the order normal mail, hex, properties, comments, each holding one
        /// docked view, and hooks SelectedIndexChanged; initTabPages later reads this order to
        /// assign tab indexes.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tabControl = new FlatTabControl();
            this.tabPageNormalMailView = new System.Windows.Forms.TabPage();
            this.m_normalMailView = new NormalMailView();
            this.tabPageHexView = new System.Windows.Forms.TabPage();
            this.m_hexView = new HexView();
            this.tabPageMailPropertiesView = new System.Windows.Forms.TabPage();
            this.m_mailPropertiesView = new PropertiesView();
            this.tabPageCommentsView = new System.Windows.Forms.TabPage();
            this.m_commentsView = new CommentsView();
            this.m_tabControl.SuspendLayout();
            this.tabPageNormalMailView.SuspendLayout();
            this.tabPageHexView.SuspendLayout();
            this.tabPageMailPropertiesView.SuspendLayout();
            this.tabPageCommentsView.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.tabPageNormalMailView);
            this.m_tabControl.Controls.Add(this.tabPageHexView);
            this.m_tabControl.Controls.Add(this.tabPageMailPropertiesView);
            this.m_tabControl.Controls.Add(this.tabPageCommentsView);
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.m_tabControl.ItemSize = new System.Drawing.Size(70, 30);
            this.m_tabControl.Location = new System.Drawing.Point(0, 0);
            this.m_tabControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_tabControl.myBackColor = System.Drawing.SystemColors.Control;
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.Padding = new System.Drawing.Point(0, 0);
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.ShowToolTips = true;
            this.m_tabControl.Size = new System.Drawing.Size(532, 328);
            this.m_tabControl.TabIndex = 0;
            this.m_tabControl.TabPagesStyle = TabPageStyle.Flat;
            this.m_tabControl.SelectedIndexChanged += new System.EventHandler(this.m_tabControl_SelectedIndexChanged);
            // 
            // tabPageNormalMailView
            // 
            this.tabPageNormalMailView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageNormalMailView.Controls.Add(this.m_normalMailView);
            this.tabPageNormalMailView.Location = new System.Drawing.Point(4, 34);
            this.tabPageNormalMailView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageNormalMailView.Name = "tabPageNormalMailView";
            this.tabPageNormalMailView.Size = new System.Drawing.Size(524, 290);
            this.tabPageNormalMailView.TabIndex = 0;
            this.tabPageNormalMailView.Text = "NormalMailView";
            this.tabPageNormalMailView.ToolTipText = "NormalMailView";
            this.tabPageNormalMailView.UseVisualStyleBackColor = true;
            // 
            // m_normalMailView
            // 
            this.m_normalMailView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_normalMailView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_normalMailView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_normalMailView.IsDisplayed = false;
            this.m_normalMailView.IsViewAlreadyLoaded = false;
            this.m_normalMailView.Location = new System.Drawing.Point(0, 0);
            this.m_normalMailView.Margin = new System.Windows.Forms.Padding(0);
            this.m_normalMailView.Name = "m_normalMailView";
            this.m_normalMailView.Size = new System.Drawing.Size(524, 290);
            this.m_normalMailView.TabIndex = 0;
            this.m_normalMailView.ViewContainer = null;
            this.m_normalMailView.ViewParent = null;
            // 
            // tabPageHexView
            // 
            this.tabPageHexView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageHexView.Controls.Add(this.m_hexView);
            this.tabPageHexView.Location = new System.Drawing.Point(4, 34);
            this.tabPageHexView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageHexView.Name = "tabPageHexView";
            this.tabPageHexView.Size = new System.Drawing.Size(192, 62);
            this.tabPageHexView.TabIndex = 2;
            this.tabPageHexView.Text = "HexView";
            this.tabPageHexView.ToolTipText = "HexView";
            this.tabPageHexView.UseVisualStyleBackColor = true;
            // 
            // m_hexView
            // 
            this.m_hexView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_hexView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_hexView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_hexView.IsDisplayed = false;
            this.m_hexView.IsViewAlreadyLoaded = false;
            this.m_hexView.Location = new System.Drawing.Point(0, 0);
            this.m_hexView.Margin = new System.Windows.Forms.Padding(0);
            this.m_hexView.Name = "m_hexView";
            this.m_hexView.Size = new System.Drawing.Size(192, 62);
            this.m_hexView.TabIndex = 0;
            this.m_hexView.ViewContainer = null;
            this.m_hexView.ViewParent = null;
            // 
            // tabPageMailPropertiesView
            // 
            this.tabPageMailPropertiesView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageMailPropertiesView.Controls.Add(this.m_mailPropertiesView);
            this.tabPageMailPropertiesView.Location = new System.Drawing.Point(4, 34);
            this.tabPageMailPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageMailPropertiesView.Name = "tabPageMailPropertiesView";
            this.tabPageMailPropertiesView.Size = new System.Drawing.Size(192, 62);
            this.tabPageMailPropertiesView.TabIndex = 1;
            this.tabPageMailPropertiesView.Text = "MailPropertiesView";
            this.tabPageMailPropertiesView.ToolTipText = "MailPropertiesView";
            this.tabPageMailPropertiesView.UseVisualStyleBackColor = true;
            // 
            // m_mailPropertiesView
            // 
            this.m_mailPropertiesView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_mailPropertiesView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_mailPropertiesView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mailPropertiesView.IsDisplayed = false;
            this.m_mailPropertiesView.IsViewAlreadyLoaded = false;
            this.m_mailPropertiesView.Location = new System.Drawing.Point(0, 0);
            this.m_mailPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.m_mailPropertiesView.Name = "m_mailPropertiesView";
            this.m_mailPropertiesView.Size = new System.Drawing.Size(192, 62);
            this.m_mailPropertiesView.TabIndex = 0;
            this.m_mailPropertiesView.ViewContainer = null;
            this.m_mailPropertiesView.ViewParent = null;
            // 
            // tabPageCommentsView
            // 
            this.tabPageCommentsView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCommentsView.Controls.Add(this.m_commentsView);
            this.tabPageCommentsView.Location = new System.Drawing.Point(4, 34);
            this.tabPageCommentsView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageCommentsView.Name = "tabPageCommentsView";
            this.tabPageCommentsView.Size = new System.Drawing.Size(524, 290);
            this.tabPageCommentsView.TabIndex = 3;
            this.tabPageCommentsView.Text = "tabPageCommentsView";
            this.tabPageCommentsView.ToolTipText = "tabPageCommentsView";
            this.tabPageCommentsView.UseVisualStyleBackColor = true;
            // 
            // m_commentsView
            // 
            this.m_commentsView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_commentsView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_commentsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_commentsView.IsDisplayed = false;
            this.m_commentsView.IsViewAlreadyLoaded = false;
            this.m_commentsView.Location = new System.Drawing.Point(0, 0);
            this.m_commentsView.Margin = new System.Windows.Forms.Padding(0);
            this.m_commentsView.Name = "m_commentsView";
            this.m_commentsView.Size = new System.Drawing.Size(524, 290);
            this.m_commentsView.TabIndex = 0;
            this.m_commentsView.ViewContainer = null;
            this.m_commentsView.ViewParent = null;
            // 
            // SysPreviewTabControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_tabControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SysPreviewTabControl";
            this.Size = new System.Drawing.Size(532, 328);
            this.Load += new System.EventHandler(this.SysPreviewTabControl_Load);
            this.m_tabControl.ResumeLayout(false);
            this.tabPageNormalMailView.ResumeLayout(false);
            this.tabPageHexView.ResumeLayout(false);
            this.tabPageMailPropertiesView.ResumeLayout(false);
            this.tabPageCommentsView.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Private classes

        /// <summary>
        /// Plain flags for which tab kinds should be shown; it has twenty public fields and no
        /// behaviour beyond the constructor defaults.
        /// </summary>
        public class TabsVisibilityDetails
        {
            public bool NormalMailView;
            public bool HexView;
            public bool MailPropertiesView;
            public bool CommentsView;
            public bool ContactView;
            public bool AttachmentPropertiesView;
            public bool MIMEView;
            public bool HTMLView;
            public bool RTFView;
            public bool EmailHopView;
            public bool AttachmentView;
            public bool MessageHeaderView;
            public bool ContactPropertyView;
            public bool HierarchicalView;
            public bool ImportanceView;
            public bool CalendarView;
            public bool CalendarPropertiesView;
            public bool GPSLocationView;
            public bool JournalView;
            public bool TaskView;

            /// <summary>
            /// Fifteen flags default to true and five default to false: importance, calendar, GPS
            /// location, journal and task.
            /// </summary>
            public TabsVisibilityDetails()
            {
                NormalMailView = true;
                HexView = true;
                MailPropertiesView = true;
                CommentsView = true;
                ContactView = true;
                AttachmentPropertiesView = true;
                MIMEView = true;
                HTMLView = true;
                RTFView = true;
                EmailHopView = true;
                AttachmentView = true;
                MessageHeaderView = true;
                ContactPropertyView = true;
                HierarchicalView = true;
                ImportanceView = false;
                CalendarView = false;
                CalendarPropertiesView = true;
                GPSLocationView = false;
                JournalView = false;
                TaskView = false;
            }
        }

        /// <summary>
        /// Registry record tying one view pane to its key, visibility flag and recorded tab
        /// position; the key is the view's Name.
        /// </summary>
        private class TabPageInfo
        {
            #region Private variables

            /// <summary>
            /// Set in the constructor only, for labelling log entries from this class.
            /// </summary>
            private String CLASS_NAME;
     
            #endregion

            #region Private properties

            #endregion

            #region Public properties

            /// <summary>
            /// The position assigned by initTabPages; nothing in this class keeps it in step with
            /// the page's actual position after pages are removed or added.
            /// </summary>
            public int TabIndex
            {
                get
                {
                    return m_tabIndex;
                }
                set
                {
                    m_tabIndex = value;
                }
            }

            /// <summary>
            /// Computed on every read as the resource value for "TABPAGE_" plus the upper-cased
            /// key, so it follows language changes; a view named m_hexView is looked up as
            /// TABPAGE_M_HEXVIEW.
            /// </summary>
            public String DisplayName
            {
                get
                {
                    return ResourceFetcher.GetStringValue("TABPAGE_" + this.TabPageKey.ToUpper());
                }
            }
            
            public ViewUserControl TabPageContents
            {
                get
                {
                    return m_tabPageContents;
                }
                set
                {
                    m_tabPageContents = value;
                }
            }

            #endregion

            #region Internal variables

            private bool m_isVisible;
            private String m_tabPageKey;
            private String m_displayName;
            private int m_tabIndex;

            /// <summary>
            /// Internal rather than private so DisposeTabs can pass it straight to
            /// UnregisterEvents_ViewUserControl.
            /// </summary>
            internal GalneVan.Widgets.BriroNex.TabPages.View.ViewUserControl m_tabPageContents;

            #endregion

            #region Internal properties

            /// <summary>
            /// Tracks whether the page should be in the tab control; SetTabVisiblity and
            /// ClearAllTabs update it alongside adding or removing the page.
            /// </summary>
            internal bool IsVisible
            {
                get
                {
                    return m_isVisible;
                }
                set
                {
                    m_isVisible = value;
                }
            }

            internal String TabPageKey
            {
                get
                {
                    return m_tabPageKey;
                }
                set
                {
                    m_tabPageKey = value;
                    // The key is upper-cased here, so a null key throws in this setter, which the
                    // constructor's catch logs.
                    m_displayName = ResourceFetcher.GetStringValue("TABPAGE_" + m_tabPageKey.ToUpper());
                }
            }

            #endregion

            #region Constructors

            /// <summary>
            /// With a null view the key stays empty and visibility stays true whatever p_isVisible
            /// says; failures are logged and the partly set object is still returned.
            /// </summary>
            public TabPageInfo(GalneVan.Widgets.BriroNex.TabPages.View.ViewUserControl p_viewUserControl, bool p_isVisible)
            {
                CLASS_NAME = "TabPageInfo";

                //tab page attributes
                this.m_isVisible = true;
                this.m_tabPageKey = String.Empty;
                this.m_displayName = String.Empty;
                this.m_tabPageContents = null;

                try
                {
                    if (p_viewUserControl != null)
                    {
                        this.TabPageContents = p_viewUserControl;
                        this.TabPageKey = p_viewUserControl.Name;

                        this.IsVisible = p_isVisible;
                    }
                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "Constructor", exc);
                }
                finally
                {
                    p_viewUserControl = null;
                }
            }

            #endregion Constructors

            #region Dispose

            /// <summary>
            /// The field is nulled in finally even if Dispose throws, so a second call finds
            /// nothing to dispose.
            /// </summary>
            public void DisposeContents()
            {
                try
                {
                    if (this.m_tabPageContents != null)
                    {
                        this.m_tabPageContents.Dispose();
                    }
                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "Constructor", exc);
                }
                finally
                {
                    this.m_tabPageContents = null;
                }

            }
           
            #endregion Dispose
        }

        /// <summary>
        /// Dictionary of TabPageInfo records keyed by view Name, created lazily on the first add.
        /// </summary>
        private class TabPagesInformation : IDisposable
        {
            #region Private variables

            private String CLASS_NAME;

            #endregion

            #region Private properties

            #endregion

            #region Public properties

            /// <summary>
            /// Exposes the live dictionary itself, not a copy, and it is null until the first add;
            /// ResetTabPages and ResetAlreadyLoadedProperties iterate it directly.
            /// </summary>
            public Dictionary<String, TabPageInfo> TabPageInformationDictionary
            {
                get
                {
                    return m_tabPageInformationDictionary;
                }
            }

            #endregion

            #region Internal variables

            private Dictionary<String, TabPageInfo> m_tabPageInformationDictionary;

            #endregion

            #region Internal methods

            /// <summary>
            /// Adds the view as visible; this is the overload initTabPages uses.
            /// </summary>
            internal TabPageInfo AddTabPageInfo(GalneVan.Widgets.BriroNex.TabPages.View.ViewUserControl p_viewUserControl)
            {
                return AddTabPageInfo(p_viewUserControl, true);
            }

            /// <summary>
            /// Returns the new record even if adding it to the dictionary failed, or null if its
            /// constructor threw outside its own catch.
            /// </summary>
            internal TabPageInfo AddTabPageInfo(GalneVan.Widgets.BriroNex.TabPages.View.ViewUserControl p_viewUserControl, bool p_isVisible)
            {
                TabPageInfo tabPageInfo = null;

                try
                {
                    tabPageInfo = new TabPageInfo(p_viewUserControl, p_isVisible);
                    AddTabPageInfo(tabPageInfo);
                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "AddTabPageInfo", exc);
                }
                finally
                {
                }

                return tabPageInfo;
            }
            
            /// <summary>
            /// A duplicate key replaces the earlier record: with two views sharing one Name, only
            /// the one added last stays registered.
            /// </summary>
            internal void AddTabPageInfo(TabPageInfo p_tabPageInfo)
            {
                try
                {
                    if (this.m_tabPageInformationDictionary == null)
                        this.m_tabPageInformationDictionary = new Dictionary<String, TabPageInfo>();

                    if (this.m_tabPageInformationDictionary.ContainsKey(p_tabPageInfo.TabPageKey))
                        this.m_tabPageInformationDictionary.Remove(p_tabPageInfo.TabPageKey);

                    this.m_tabPageInformationDictionary.Add(p_tabPageInfo.TabPageKey, p_tabPageInfo);
                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "AddTabPageInfo", exc);
                }
                finally
                {
                    p_tabPageInfo = null;
                }

            }

            /// <summary>
            /// Before any add the dictionary is null, so ContainsKey throws; the exception is
            /// logged and null is returned, the same result as a missing key.
            /// </summary>
            internal TabPageInfo GetInfo(String p_tabPageKey)
            {
                try
                {
                    if (this.m_tabPageInformationDictionary.ContainsKey(p_tabPageKey))
                        return this.m_tabPageInformationDictionary[p_tabPageKey];
                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "GetInfo", exc);
                }

                return null;
            }

            /// <summary>
            /// Returns the stored flag, or false for a missing key or when the dictionary does not
            /// exist yet.
            /// </summary>
            internal bool VisibleState(String p_tabPageKey)
            {
                try
                {
                    if (this.m_tabPageInformationDictionary.ContainsKey(p_tabPageKey))
                        return this.m_tabPageInformationDictionary[p_tabPageKey].IsVisible;
                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "VisibleState", exc);
                }

                return false;
            }

            #endregion Internal methods

            #region Constructors

            public TabPagesInformation()
            {
                this.CLASS_NAME = "TabPagesInformation";
            }

            #endregion Constructors

            #region Dispose

            /// <summary>
            /// Empties the dictionary but keeps the dictionary object, and does not dispose the
            /// views in the records; DisposeTabs disposes those separately.
            /// </summary>
            public void Dispose()
            {
                if (this.m_tabPageInformationDictionary != null)
                    this.m_tabPageInformationDictionary.Clear();

                if (this.TabPageInformationDictionary != null)
                    this.TabPageInformationDictionary.Clear();
            }

            #endregion Dispose
        }
    }

    #endregion
}
