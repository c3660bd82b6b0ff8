/*
 * Builds a tab control with a Journal tab and an Attachments tab, each holding a docked view, and
 * decides which of these tabs appear. The choice comes from a TabsVisibilityDetails value, either
 * set through TabsVisibility and applied when the control loads, or passed straight to ShowTabs,
 * while the ShowAll methods turn both on. Each of these paths first calls ClearAllTabs, then
 * passes each view's Name with a flag to SetTabVisiblity.
 */
using System;
using System.Windows.Forms;
using MessagingHelper;

namespace GalneVan.Widgets.BriroNex.TabControls
{
    public partial class JournalTabControl : SysPreviewTabControl
    {
        #region Class Initialization 
        /// <summary>
        /// Replaced by the runtime type name in init, so a subclass logs under its own name.
        /// </summary>
        private string CLASS_NAME = "JournalTabControl";

        TabsVisibilityDetails m_TabsVisibility = null;
        public TabsVisibilityDetails TabsVisibility
        {
            get { return m_TabsVisibility; }
            set { m_TabsVisibility = value; }
        }

        /// <summary>
        /// Static and backed by a static MessageClass field, so one value is shared by every
        /// instance.
        /// </summary>
        public static string AttachmentIconPathXML
        {
            get { return MessageClass.m_AttachIconPathXML; }
            set { MessageClass.m_AttachIconPathXML = value; }
        }

        public JournalTabControl() : base()
        {
            InitializeComponent();
            init();
        }


        private void init()
        {
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                // The presenter is assigned before initTabPages runs; any exception here is
                // logged, not thrown, so construction still completes.
                ObjTabControlPresenter = new GalneVan.Widgets.BriroNex.TabControls.Presenter.SysJournalPreviewTabControl();
                initTabPages();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "init", ex);
            }
        }
        #endregion

        #region Class Methods

        public void ShowAllJournalTabs()
        {
            ClearAllTabs();
            SetTabVisiblity(journalView1.Name, true);
            SetTabVisiblity(attachmentView1.Name, true);
        }

        public void ShowAllJournalTabsWithComments()
        {
            ClearAllTabs();
            SetTabVisiblity(journalView1.Name, true);            
            SetTabVisiblity(attachmentView1.Name, true);
        }


       

        /// <summary>
        /// If p_TabsVisibility is null, ClearAllTabs has already run when reading JournalView
        /// throws; that exception is caught and logged here.
        /// </summary>
        public void ShowTabs(TabsVisibilityDetails p_TabsVisibility)
        {
            try
            {
                ClearAllTabs();
                SetTabVisiblity(journalView1.Name, p_TabsVisibility.JournalView);                
                SetTabVisiblity(attachmentView1.Name, p_TabsVisibility.AttachmentView);
            }
            catch (Exception objExp)
            {
                MainUserControl.LogError(CLASS_NAME, "ShowTabs", objExp);
            }
        }

        #endregion

        #region Events Handler
        private void JournalTabControl_Load(object sender, EventArgs e)
        {
            string FUNCTION_NAME = "JournalTabControl_Load";
            try
            {
                // m_TabsVisibility stays null unless TabsVisibility was set before Load, and a
                // null value goes straight into ShowTabs.
                ShowTabs(m_TabsVisibility);
            }
            catch (Exception objExp)
            {
                MainUserControl.LogError(CLASS_NAME, FUNCTION_NAME, objExp);
            }
        }


        #endregion

        public void ClearAllPreviewTabs()
        {
            ClearAllTabs();
        }
    }
}
