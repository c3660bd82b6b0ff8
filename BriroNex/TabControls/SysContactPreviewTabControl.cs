/*
 * Shows a contact as a tabbed preview built on SysPreviewTabControl, using the contact, properties
 * and attachment views created by InitializeComponent in the designer part. The constructor builds
 * the layout and then runs init, which attaches the tab control and properties presenters and
 * calls the base initTabPages. On Load, ShowTabs clears all tabs and shows the contact and
 * attachment views from TabsVisibility, or from a new TabsVisibilityDetails when none was set.
 */
using GalneVan.Widgets.BriroNex.Enum;
using GalneVan.Widgets.BriroNex.TabControls;
using GalneVan.Widgets.BriroNex.TabControls.Presenter;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Widgets.BriroNex.TabPages.View;
using System;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.TabControls
{
    public partial class SysContactPreviewTabControl : SysPreviewTabControl
    {

        #region " Private Member Variables "

        /// <summary>
        /// Replaced by the runtime type name in init and used as the class label in every LogError
        /// call here.
        /// </summary>
        private string CLASS_NAME = "SysContactPreviewTabControl";
        private SysPreviewTabControl.TabsVisibilityDetails m_TabsVisibility = null;

        public TabsVisibilityDetails TabsVisibility
        {
            get
            {
                return m_TabsVisibility;
            }
            set
            {
                m_TabsVisibility = value;
            }
        }

        #endregion

        #region " Public Properties "

        /// <summary>
        /// Shares MessageClass.m_AttachIconPathXML with the calendar control, so setting either
        /// changes both.
        /// </summary>
        public static string AttachmentIconPathXML
        {
            get
            {
                return MessageClass.m_AttachIconPathXML;
            }
            set
            {
                MessageClass.m_AttachIconPathXML = value;
            }
        }

        #endregion

        #region " Constructor "

        public SysContactPreviewTabControl() : base()
        {
            m_TabsVisibility = null;

            // This call is required by the Windows.Forms Designer
            InitializeComponent();

            // Runs after InitializeComponent because m_ContactPropertyView is created there; init
            // logs its own errors.
            init();
        }

        private void init()
        {
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                ObjTabControlPresenter = new SysContactPreviewTabControlPresenter();
                m_ContactPropertyView.ObjViewPresenter = new ContactPropertyViewPresenter();
                this.initTabPages();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "init", ex);
            }
        }

        #endregion

        #region " Private Methods "

        /// <summary>
        /// Visibility is keyed by the names of the hosted views, not of their tab pages.
        /// </summary>
        public void ShowAllContactTabs()
        {
            this.ClearAllTabs();
            this.SetTabVisiblity(normalContactView1.Name, true);
            this.SetTabVisiblity(m_ObjAttachmentView.Name, true);
        }

        /// <summary>
        /// Clears all tabs and shows the same two views as ShowAllContactTabs.
        /// </summary>
        public void ShowAllContactTabsWithComments()
        {
            this.ClearAllTabs();
            this.SetTabVisiblity(normalContactView1.Name, true);
            this.SetTabVisiblity(m_ObjAttachmentView.Name, true);
        }


        public void ShowTabs(SysPreviewTabControl.TabsVisibilityDetails p_TabsVisibility)
        {
            try
            {
                this.ClearAllTabs();
                // Reads the argument without a null check; Load always passes an instance.
                SetTabVisiblity(normalContactView1.Name, p_TabsVisibility.ContactView);
                SetTabVisiblity(m_ObjAttachmentView.Name, p_TabsVisibility.AttachmentView);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ShowTabs", ex);
            }
        }

        #endregion

        #region " Events "

        private void SysContactPreviewTabControl_Load(object sender, EventArgs e)
        {
            string strMethodName = "SysContactPreviewTabControl_Load";
            
            try
            {                
                // When TabsVisibility was never set, a newly created TabsVisibilityDetails
                // supplies the flags.
                ShowTabs(m_TabsVisibility ?? new TabsVisibilityDetails());
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, ex);
            }
        }
       

        #endregion

        public void ClearAllPreviewTabs()
        {
            this.ClearAllTabs();
        }

        #region Overriden functions from base.

        #region Dispose

        /// <summary>
        /// Tabs are disposed first; the designer components container is disposed only when
        /// disposing is true and it is not null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            DisposeTabs();
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
