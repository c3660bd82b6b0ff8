/*
 * Hosts a task preview made of two tabs, one for the task view and one for its attachments, on top
 * of the inherited preview tab control. The constructor builds the designer controls, then init
 * creates the presenter and sets up the tab pages. On Load the stored visibility flags go to
 * ShowTabs. Each show method clears the tabs first and then turns tabs on by the name of the view
 * control they hold.
 */
using System;
using System.Windows.Forms;
using MessagingHelper.Enummerations;
using MessagingHelper.GridFramework;
using GalneVan.Widgets.BriroNex.TabPages.View;
using GalneVan.Widgets.BriroNex.TabPages;
using GalneVan.Widgets.BriroNex.TabControls.Presenter;
using GalneVan.Widgets.BriroNex.Helpers;
using SysPFConstants;

namespace GalneVan.Widgets.BriroNex.TabControls
{
    public partial class TaskTabControl : SysPreviewTabControl
    {
        /// <summary>
        /// Read only in the Load handler, so a value set after Load takes effect only through a
        /// direct ShowTabs call.
        /// </summary>
        private SysPreviewTabControl.TabsVisibilityDetails m_TabsVisibility;
        private string CLASS_NAME = "TaskTabControl";
        
        #region "Properties"

        public SysPreviewTabControl.TabsVisibilityDetails TabsVisibility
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

        /// <summary>
        /// Property to get set the AttachmentIconPathXML. 
        /// </summary>
        public static string AttachmentIconPathXML
        {
            // Backed by a static field on MessageClass, so every instance and every other user of
            // that field shares one value.
            get { return MessageClass.m_AttachIconPathXML; }
            set { MessageClass.m_AttachIconPathXML = value; }

        }
        #endregion

        public TaskTabControl()
        {
            InitializeComponent();
            init();
        }
        
        /// <summary>
        /// This method will be called from constructor and it will be used to intialize the tab control
        /// </summary>
        private void init()
        {
            try
            {
                // Replaces the fixed name with the runtime type name, so a derived class logs
                // under its own name.
                this.CLASS_NAME = Convert.ToString(this.GetType().Name);
                ObjTabControlPresenter = new SysTaskPreviewTabControl();
                this.initTabPages();
            }
            catch (Exception oException)
            {
                // Errors are logged and not rethrown, so construction still completes if setup
                // fails.
                MainUserControl.LogError(CLASS_NAME, "init", oException);
            }
        }
        
        public void ShowAllTaskTabs()
        {
            this.ClearAllTabs();
            this.SetTabVisiblity(this.taskView1.Name, true);
            this.SetTabVisiblity(this.attachmentView1.Name, true);
        }
        
        public void ShowAllTaskTabsWithComments()
        {
            this.ClearAllTabs();
            this.SetTabVisiblity(this.taskView1.Name, true);
            this.SetTabVisiblity(this.attachmentView1.Name, true);

        }

        public void ShowTabs(SysPreviewTabControl.TabsVisibilityDetails p_TabsVisibility)
        {
            
            try
            {
                // Clearing first means the two flags alone decide which tabs are shown, with
                // nothing left over from an earlier call.
                this.ClearAllTabs();
                
                this.SetTabVisiblity(this.taskView1.Name, p_TabsVisibility.TaskView);
                this.SetTabVisiblity(this.attachmentView1.Name, p_TabsVisibility.AttachmentView);
                
            }
            catch (Exception oException)
            {
                MainUserControl.LogError(CLASS_NAME, "ShowTabs", oException);
            }
         
          
        }

        private void TaskTabControl_Load(object sender, EventArgs e)
        {
            string methodName = "TaskTabControl_Load";
            try
            {
                // Uses whatever was assigned through TabsVisibility before the control loaded.
                this.ShowTabs(this.m_TabsVisibility);
            }
            catch (Exception oException)
            {
                MainUserControl.LogError(CLASS_NAME, methodName, oException);
            }
          
        }

        public void ClearAllPreviewTabs()
        {
            this.ClearAllTabs();
        }
    }
}
