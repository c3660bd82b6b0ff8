/*
 * Hosts document previews in a tab control built on the shared preview base. It adds properties,
 * normal document, hierarchical and GPS pages next to the hex, mail and comments views it also
 * refers to. Construction runs Init, which builds the pages, attaches presenters and then calls
 * initTabPages. On Load, the stored TabsVisibility record is applied through ShowTabs while the
 * inner tab control is hidden. Every visibility change first clears all tabs, then switches each
 * tab through SetTabVisiblity by its view's Name. Dispose calls DisposeMembers, then DisposeTabs
 * and DisposeAll, before the base teardown.
 */
using System;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabPages.View;
using GalneVan.Widgets.BriroNex.TabControls.Presenter;
using System.ComponentModel;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using System.Runtime.CompilerServices;

namespace GalneVan.Widgets.BriroNex.TabControls
{
    public partial class SysDocumentPreviewTabControl : SysPreviewTabControl
    {
        #region [ Private Variables ]
        /// <summary>
        /// Both constructors set this before calling Init, so every LogError call from this class
        /// is tagged with it, including calls made during Init.
        /// </summary>
        String CLASS_NAME;
        // This holds the visibility information for the tabs.
        TabsVisibilityDetails m_TabsVisibility = null;
        /// <summary>
        /// Both constructors leave this null, so the components.Dispose branch in Dispose is
        /// skipped unless something else assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each tab page wraps one docked view created in InitializeComponent. The view's Name, not
        /// the page's Name, is the key passed to the visibility helpers.
        /// </summary>
        private TabPage tabPageDocumentPropertiesView;
        private PropertiesView m_documentPropertiesView;
        private TabPage tabPageNormalDocumentView;
        private NormalAttachmentView m_normalDocumentView;
        private TabPage tabPageHierarchicalView;
        private HierarchicalView m_hierarchicalView;
        private TabPage tabPageGpsLocation;
        private GPSLocation m_GpsLocation;

        #endregion

        #region [ Properties ]       

        /// <summary>
        /// Only the value held when Load fires is applied. Assigning it later changes nothing on
        /// screen until ShowTabs is called again.
        /// </summary>
        public TabsVisibilityDetails TabsVisibility
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_TabsVisibility; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_TabsVisibility = value; }
        }
        [DescriptionAttribute("Select true if you want to show the Properties View")]
        [CategoryAttribute("DocumentPropertiesView")]
        public bool ShowAttachmentPropertiesView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The key is the view's Name, "m_documentPropertiesView". Renaming that view
                // changes the key these accessors pass to the visibility helpers.
                String m_tabName = Convert.ToString(m_documentPropertiesView.Name);
                return GetTabVisiblity(m_tabName);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                String m_tabName = Convert.ToString(m_documentPropertiesView.Name);
                SetTabVisiblity(m_tabName, value);
            }
        }
        [DescriptionAttribute("Display can be changed from resource file")]
        [CategoryAttribute("DocumentPropertiesView")]
        public String AttachmentPropertiesView_DisplayName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                String m_tabName = Convert.ToString(m_documentPropertiesView.Name);
                // Read-only: the text comes from GetTabDisplayName, and this property has no
                // setter.
                return GetTabDisplayName(m_tabName);
            }
        }
        [DescriptionAttribute("Select true if you want to show the Properties View")]
        [CategoryAttribute("NormalDocumentView")]
        public bool ShowNormalAttachmentView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Same lookup as the properties view, keyed by the Name of m_normalDocumentView.
                String m_tabName = Convert.ToString(m_normalDocumentView.Name);
                return GetTabVisiblity(m_tabName);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                String m_tabName = Convert.ToString(m_normalDocumentView.Name);
                SetTabVisiblity(m_tabName, value);
            }
        }
        [DescriptionAttribute("Display can be changed from resource file")]
        [CategoryAttribute("NormalDocumentView")]
        public String NormalDocumentView_DisplayName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                String m_tabName = Convert.ToString(m_normalDocumentView.Name);
                return GetTabDisplayName(m_tabName);
            }
        }
        #endregion

        #region [ Methods ]

        // This function shows the document tabs together with the comments tab.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAllMailTabsWithComments()
        {
            // Starts from a cleared state, so only the switches below apply. The hierarchical and
            // GPS views are not set here, so they keep whatever state the clear leaves them in.
            ClearAllPreviewTabs();
            SetTabVisiblity(m_normalDocumentView.Name, true);
            SetTabVisiblity(m_documentPropertiesView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_normalMailView.Name, false);
            SetTabVisiblity(m_mailPropertiesView.Name, false);
            SetTabVisiblity(m_commentsView.Name, true);
        }

        // This function shows the document tabs without the comments tab.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAllMailTabsWithoutComments()
        {
            // Same sequence as the method above, except the comments view is not switched after
            // the clear.
            ClearAllPreviewTabs();
            SetTabVisiblity(m_normalDocumentView.Name, true);
            SetTabVisiblity(m_documentPropertiesView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_normalMailView.Name, false);
            SetTabVisiblity(m_mailPropertiesView.Name, false);
        }

        // Called by the container to show desired tabs.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowTabs(TabsVisibilityDetails p_TabsVisibility)
        {
            try
            {
                // Clearing first means any tab not named below keeps the state ClearAllTabs gives
                // it.
                ClearAllTabs();

                if (p_TabsVisibility != null)
                {
                    SetTabVisiblity(m_documentPropertiesView.Name, p_TabsVisibility.AttachmentPropertiesView);
                    SetTabVisiblity(m_normalDocumentView.Name, p_TabsVisibility.AttachmentView);
                    SetTabVisiblity(m_hexView.Name, p_TabsVisibility.HexView);
                    // Both branches hide the mail views, so ShowTabs never shows them, whatever
                    // the record says.
                    SetTabVisiblity(m_normalMailView.Name, false);
                    SetTabVisiblity(m_mailPropertiesView.Name, false);
                    SetTabVisiblity(m_commentsView.Name, p_TabsVisibility.CommentsView);
                    SetTabVisiblity(m_hierarchicalView.Name, p_TabsVisibility.HierarchicalView);
                    SetTabVisiblity(m_GpsLocation.Name, p_TabsVisibility.GPSLocationView);
                }
                else
                {
                    // A null record falls back to a default: properties, normal document, hex,
                    // hierarchical and GPS are on; mail views and comments are off.
                    SetTabVisiblity(m_documentPropertiesView.Name, true);
                    SetTabVisiblity(m_normalDocumentView.Name, true);
                    SetTabVisiblity(m_hexView.Name, true);
                    SetTabVisiblity(m_normalMailView.Name, false);
                    SetTabVisiblity(m_mailPropertiesView.Name, false);
                    SetTabVisiblity(m_commentsView.Name, false);
                    SetTabVisiblity(m_hierarchicalView.Name, true);
                    SetTabVisiblity(m_GpsLocation.Name, true);
                }

            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown. A failure part way through leaves the tabs that
                // were already switched, and the caller carries on.
                MainUserControl.LogError(CLASS_NAME, "ShowTabs", ex);
            }
        }
        #endregion

        #region [ Contructors ]
        // Constructor.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysDocumentPreviewTabControl()
        {
            this.CLASS_NAME = "SysDocumentPreviewTabControl";
            m_TabsVisibility = null;
            components = null;
            try
            {
                
                Init();
            }
            catch (Exception ex)
            {
                // Log error.
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", ex);
            }
        }

        // Constructor when app destnation and preview file path is set from Client Application.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysDocumentPreviewTabControl(String p_AppDestinationPath, String p_PreviewFolderPath):base(p_AppDestinationPath,p_PreviewFolderPath)
        {
            this.CLASS_NAME = "SysDocumentPreviewTabControl";
            m_TabsVisibility = null;
            components = null;
            try
            {
                Init();
            }
            catch (Exception ex)
            {
                // Log error.
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", ex);
            }
        }

        //Init method.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Init()
        {
            try
            {
                // This call must come first, because the presenter assignment below uses
                // m_documentPropertiesView, which only exists once InitializeComponent has run.
                InitializeComponent();

                // Create an object of the presenter.
                ObjTabControlPresenter = new SysDocumentPreviewTabControlPresenter();

                // Assign handlers to presenter events.

                m_documentPropertiesView.ObjViewPresenter = new DocumentPropertyViewPresenter();
                m_hexView.ObjViewPresenter = new DocumentHexViewPresenter();


                // Runs after the presenters are attached, so the views it sees already have their
                // presenters set.
                initTabPages();
            }
            catch (Exception ex)
            {
                // Log error.
                MainUserControl.LogError(this.CLASS_NAME, "Init", ex);
            }
        }
        #endregion

        /// <summary>
        /// Clears All Tabs
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearAllPreviewTabs()
        {
            // Public entry point that passes straight to ClearAllTabs; the two Show helpers above
            // call it before switching tabs.
            ClearAllTabs();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        // Shows the requested tabs when the control is loaded.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SysAttachmentPreviewTabControl_Load(object sender, EventArgs e)
        {
            try
            {
                // The inner tab control stays hidden while ShowTabs clears and resets visibility.
                // ShowTabs logs its own exceptions, so the control is made visible again even
                // after a failure.
                m_tabControl.Visible = false;
                ShowTabs(m_TabsVisibility);
                m_tabControl.Visible = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "SysAttachmentPreviewTabControl_Load", ex);
            }
        }

        // Releases the views and the presenter.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DisposeMembers()
        {
            // The presenter's OnRequestItem handler is unhooked first. If the presenter is null or
            // not the document presenter, the cast gives null, the exception is logged, and none
            // of the views below are disposed.
            try
            {
                (ObjTabControlPresenter as SysDocumentPreviewTabControlPresenter).OnRequestItem -= new SysPreviewTabControlPresenter.RequestItem(SysPreviewTabControl_OnRequestItem);
                // Only the reference is dropped; the visibility record itself is not disposed.
                if (m_TabsVisibility != null)
                    m_TabsVisibility = null;
                if (m_documentPropertiesView != null)
                {
                    // The view is disposed and then nulled, so the second null check for it
                    // further down finds null and is skipped.
                    m_documentPropertiesView.Dispose();
                    m_documentPropertiesView = null;
                }
                if (m_hexView != null)
                    m_hexView.Dispose();
                // Only the reference is cleared; the presenter object is not disposed here.
                if (ObjTabControlPresenter != null)
                    ObjTabControlPresenter = null;
                if (m_documentPropertiesView != null)
                    m_documentPropertiesView.Dispose();
                if (m_normalDocumentView != null)
                    m_normalDocumentView.Dispose();
                if (m_hierarchicalView != null)
                    m_hierarchicalView.Dispose();
                if (m_GpsLocation != null)
                    m_GpsLocation.Dispose();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);
            }
        }
    }

}
