/*
 * Shows a calendar item as a tabbed preview built on SysPreviewTabControl, with calendar,
 * properties, attachment and hierarchical pages. Both constructors run init, which builds the
 * layout with InitializeComponent, attaches the tab control and properties presenters, and then
 * calls the base initTabPages. On Load the tab strip is hidden while ShowTabs clears every tab and
 * re-shows the calendar and attachment pages from a TabsVisibilityDetails, then runs the selection
 * handler. Failures in these steps are caught and passed to MainUserControl.LogError under
 * CLASS_NAME instead of being thrown.
 */
using GalneVan.Widgets.BriroNex.Enum;
using GalneVan.Widgets.BriroNex.TabControls.Presenter;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Widgets.BriroNex.TabPages.View;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.TabControls
{
    public class SysCalendarPreviewTabControl : SysPreviewTabControl
    {
        /// <summary>
        /// Tab page that hosts normalCalendarView1; its Name "m_normalCalendarView" is the key
        /// ShowTabs passes to SetTabVisiblity.
        /// </summary>
        private TabPage m_normalCalendarView;

        #region " Private Member Variables "

        /// <summary>
        /// Replaced by the runtime type name in init, so a subclass logs under its own name.
        /// </summary>
        private string CLASS_NAME = "SysCalendarPreviewTabControl";
        /// <summary>
        /// Stays null until TabsVisibility is set; ShowTabs falls back to it when given null.
        /// </summary>
        private SysPreviewTabControl.TabsVisibilityDetails m_TabsVisibility = null;
     
        public NormalCalendarView normalCalendarView1;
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

       
        TabPage tabPageProperties;
        private PropertiesView m_CalendarPropertiesView;

        TabPage tabPageAttachment;
        private AttachmentView m_CalendarAttachmentView;

        TabPage tpHierarchicalView;
        private HierarchicalView m_hierarchicalView;

        /// <summary>
        /// Static and backed by MessageClass.m_AttachIconPathXML, so a value set here is also what
        /// SysContactPreviewTabControl.AttachmentIconPathXML returns.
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

        [Description("Select true if you want to show the ShowAttachmentView View")]
        [Category("ShowAttachmentView")]
        public bool ShowAttachmentView
        {
            get
            {
                // Visibility is looked up in the base by the page name "tabPageAttachment".
                string tabpagename = Convert.ToString(tabPageAttachment.Name);
                return this.GetTabVisiblity(tabpagename);
            }
            set
            {
                string tabpagename = Convert.ToString(tabPageAttachment.Name);
                this.SetTabVisiblity(tabpagename, value);
            }
        }

        [Description("Determines if splitter is vertical or horizontal.")]
        [Category("AttachmentView")]
        public Orientation SplitterOrientation
        {
            // Reads the attachment view's split container directly, so it relies on init having
            // created m_CalendarAttachmentView.
            get { return this.m_CalendarAttachmentView.m_nonFlickerSplitContainer.Orientation; }
            set { this.m_CalendarAttachmentView.m_nonFlickerSplitContainer.Orientation = value; }
        }

        #endregion

        #region "Public Methods"

        public void ShowTabs(SysPreviewTabControl.TabsVisibilityDetails p_TabsVisibility)
        {
            try
            {              
                // Clearing first means only the pages set below end up shown; properties and
                // hierarchical pages are not re-shown here.
                ClearAllTabs();

                // A null argument falls back to the stored setting; if that is also null, both
                // pages are shown by the else branch.
                if (p_TabsVisibility == null)
                {
                    p_TabsVisibility = this.TabsVisibility;
                }

                if (p_TabsVisibility != null)
                {

                    SetTabVisiblity(m_normalCalendarView.Name, p_TabsVisibility.CalendarView);
                    SetTabVisiblity(tabPageAttachment.Name, p_TabsVisibility.AttachmentView);
                }
                else
                {
                    SetTabVisiblity(m_normalCalendarView.Name, true);
                    SetTabVisiblity(tabPageAttachment.Name, true);

                }
                // Invoked directly with null sender and args so the selection logic runs for
                // whichever page is now current.
                m_tabControl_SelectedIndexChanged(null, null);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ShowTabs", ex);
            }
        }

        /// <summary>
        /// Tabs and child controls are disposed before the base call, whatever the disposing flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
          
            DisposeTabs();
            DisposeAll(this.Controls);
            base.Dispose(disposing);
        }

        /// <summary>
        /// One try covers every step, so an exception in one disposal skips the rest and is only
        /// logged.
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                if (m_TabsVisibility != null) { m_TabsVisibility = null; }
                if (m_hexView != null) { m_hexView.Dispose(); }
                if (ObjTabControlPresenter != null) { ObjTabControlPresenter = null; }
                if (m_hierarchicalView != null) { m_hierarchicalView.Dispose(); }             
                if (m_normalCalendarView != null) { m_normalCalendarView.Dispose(); }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);
            }
        }
        #endregion

        #region "Delegates"

        public void ClearAllPreviewTabs()
        {
            this.ClearAllTabs();
        }


        #endregion

        #region " Constructor, destructor "

        /// <summary>
        /// Construction does not throw if init fails; the error is logged and the control may be
        /// left partly built.
        /// </summary>
        public SysCalendarPreviewTabControl() : base()
        {
            m_TabsVisibility = null;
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
        /// Both paths go to the base constructor before init runs.
        /// </summary>
        public SysCalendarPreviewTabControl(String p_AppDestinationPath, string p_PreviewFolderPath) :
            base(p_AppDestinationPath, p_PreviewFolderPath)
        {
            m_TabsVisibility = null;

            try
            {               
                init();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        private void init()
        {
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                // Must come before the presenter assignment below, because
                // m_CalendarPropertiesView is only created here.
                InitializeComponent();
                ObjTabControlPresenter = new SysCalendarPreviewTabControlPresenter();
                m_CalendarPropertiesView.ObjViewPresenter = new CalendarPropertiesPresenter();
                this.initTabPages();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "init", ex);
            }
        }

        #endregion

        #region "Component Designer generated code"

        //NOTE: The following procedure is required by the Windows Forms Designer
        //It can be modified using the Windows Forms Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.m_normalCalendarView = new System.Windows.Forms.TabPage();
            this.normalCalendarView1 = new GalneVan.Widgets.BriroNex.TabPages.View.NormalCalendarView();
            this.tabPageProperties = new System.Windows.Forms.TabPage();
            this.m_CalendarPropertiesView = new GalneVan.Widgets.BriroNex.TabPages.View.PropertiesView();
            this.tabPageAttachment = new System.Windows.Forms.TabPage();
            this.m_CalendarAttachmentView = new GalneVan.Widgets.BriroNex.TabPages.View.AttachmentView();
            this.tpHierarchicalView = new System.Windows.Forms.TabPage();
            this.m_hierarchicalView = new GalneVan.Widgets.BriroNex.TabPages.View.HierarchicalView();
            this.m_tabControl.SuspendLayout();
            this.m_normalCalendarView.SuspendLayout();
            this.tabPageProperties.SuspendLayout();
            this.tabPageAttachment.SuspendLayout();
            this.tpHierarchicalView.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.m_normalCalendarView);
            this.m_tabControl.Controls.Add(this.tabPageProperties);
            this.m_tabControl.Controls.Add(this.tabPageAttachment);
            this.m_tabControl.Controls.Add(this.tpHierarchicalView);
            this.m_tabControl.Size = new System.Drawing.Size(0, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tpHierarchicalView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageAttachment, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageProperties, 0);
            this.m_tabControl.Controls.SetChildIndex(this.m_normalCalendarView, 0);
            // 
            // m_normalCalendarView
            // 
            this.m_normalCalendarView.BackColor = System.Drawing.Color.Transparent;
            this.m_normalCalendarView.Controls.Add(this.normalCalendarView1);
            this.m_normalCalendarView.Location = new System.Drawing.Point(4, 34);
            this.m_normalCalendarView.Name = "m_normalCalendarView";
            this.m_normalCalendarView.Padding = new System.Windows.Forms.Padding(3);
            this.m_normalCalendarView.Size = new System.Drawing.Size(0, 0);
            this.m_normalCalendarView.TabIndex = 4;
            this.m_normalCalendarView.Text = "Calendar Preview";
            this.m_normalCalendarView.ToolTipText = "Calendar Preview";
            // 
            // normalCalendarView1
            // 
            this.normalCalendarView1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.normalCalendarView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.normalCalendarView1.IsDisplayed = false;
            this.normalCalendarView1.IsViewAlreadyLoaded = false;
            this.normalCalendarView1.Location = new System.Drawing.Point(3, 3);
            this.normalCalendarView1.Margin = new System.Windows.Forms.Padding(0);
            this.normalCalendarView1.Name = "normalCalendarView1";
            this.normalCalendarView1.Size = new System.Drawing.Size(0, 0);
            this.normalCalendarView1.TabIndex = 0;
            this.normalCalendarView1.ViewContainer = null;
            this.normalCalendarView1.ViewParent = null;
            // 
            // tabPageProperties
            // 
            this.tabPageProperties.BackColor = System.Drawing.Color.Transparent;
            this.tabPageProperties.Controls.Add(this.m_CalendarPropertiesView);
            this.tabPageProperties.Location = new System.Drawing.Point(4, 34);
            this.tabPageProperties.Name = "tabPageProperties";
            this.tabPageProperties.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageProperties.Size = new System.Drawing.Size(0, 0);
            this.tabPageProperties.TabIndex = 5;
            this.tabPageProperties.Text = "Calendar Properties";
            this.tabPageProperties.ToolTipText = "Calendar Properties";
            // 
            // m_CalendarPropertiesView
            // 
            this.m_CalendarPropertiesView.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (218)))), ((int) (((byte) (255)))));
            this.m_CalendarPropertiesView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_CalendarPropertiesView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CalendarPropertiesView.IsDisplayed = false;
            this.m_CalendarPropertiesView.IsViewAlreadyLoaded = false;
            this.m_CalendarPropertiesView.Location = new System.Drawing.Point(3, 3);
            this.m_CalendarPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.m_CalendarPropertiesView.Name = "m_CalendarPropertiesView";
            this.m_CalendarPropertiesView.Size = new System.Drawing.Size(0, 0);
            this.m_CalendarPropertiesView.TabIndex = 0;
            this.m_CalendarPropertiesView.ViewContainer = null;
            this.m_CalendarPropertiesView.ViewParent = null;
            // 
            // tabPageAttachment
            // 
            this.tabPageAttachment.BackColor = System.Drawing.Color.White;
            this.tabPageAttachment.Controls.Add(this.m_CalendarAttachmentView);
            this.tabPageAttachment.Location = new System.Drawing.Point(4, 34);
            this.tabPageAttachment.Name = "tabPageAttachment";
            this.tabPageAttachment.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAttachment.Size = new System.Drawing.Size(0, 0);
            this.tabPageAttachment.TabIndex = 6;
            this.tabPageAttachment.Text = "Attachments";
            this.tabPageAttachment.ToolTipText = "Attachments";
            // 
            // m_CalendarAttachmentView
            // 
            this.m_CalendarAttachmentView.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (218)))), ((int) (((byte) (255)))));
            this.m_CalendarAttachmentView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_CalendarAttachmentView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CalendarAttachmentView.IsDisplayed = false;
            this.m_CalendarAttachmentView.IsViewAlreadyLoaded = false;
            this.m_CalendarAttachmentView.Location = new System.Drawing.Point(3, 3);
            this.m_CalendarAttachmentView.Margin = new System.Windows.Forms.Padding(0);
            this.m_CalendarAttachmentView.Name = "m_CalendarAttachmentView";
            this.m_CalendarAttachmentView.Size = new System.Drawing.Size(0, 0);
            this.m_CalendarAttachmentView.TabIndex = 0;
            this.m_CalendarAttachmentView.ViewContainer = null;
            this.m_CalendarAttachmentView.ViewParent = null;
            // 
            // tpHierarchicalView
            // 
            this.tpHierarchicalView.BackColor = System.Drawing.Color.Transparent;
            this.tpHierarchicalView.Controls.Add(this.m_hierarchicalView);
            this.tpHierarchicalView.Location = new System.Drawing.Point(4, 34);
            this.tpHierarchicalView.Name = "tpHierarchicalView";
            this.tpHierarchicalView.Padding = new System.Windows.Forms.Padding(3);
            this.tpHierarchicalView.Size = new System.Drawing.Size(0, 0);
            this.tpHierarchicalView.TabIndex = 7;
            this.tpHierarchicalView.Text = "Hierachical View";
            this.tpHierarchicalView.ToolTipText = "Hierachical View";
            // 
            // m_hierarchicalView
            // 
            this.m_hierarchicalView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_hierarchicalView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_hierarchicalView.IsDisplayed = false;
            this.m_hierarchicalView.IsViewAlreadyLoaded = false;
            this.m_hierarchicalView.Location = new System.Drawing.Point(3, 3);
            this.m_hierarchicalView.Margin = new System.Windows.Forms.Padding(0);
            this.m_hierarchicalView.Name = "m_hierarchicalView";
            this.m_hierarchicalView.Size = new System.Drawing.Size(0, 0);
            this.m_hierarchicalView.TabIndex = 1;
            this.m_hierarchicalView.ViewContainer = null;
            this.m_hierarchicalView.ViewParent = null;
            // 
            // SysCalendarPreviewTabControl
            // 
            this.Name = "SysCalendarPreviewTabControl";
            this.Size = new System.Drawing.Size(0, 0);
            this.Load += new System.EventHandler(this.SysCalendarPreviewTabControl_Load);
            this.m_tabControl.ResumeLayout(false);
            this.m_normalCalendarView.ResumeLayout(false);
            this.tabPageProperties.ResumeLayout(false);
            this.tabPageAttachment.ResumeLayout(false);
            this.tpHierarchicalView.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The tab control is hidden while tabs are cleared and re-added; ShowTabs catches its own
        /// errors, so the control is made visible again.
        /// </summary>
        private void SysCalendarPreviewTabControl_Load(object sender, System.EventArgs e)
        {
            string strMethodName = "SysCalendarPreviewTabControl_Load";

            try
            {
                m_tabControl.Visible = false;
                ShowTabs(m_TabsVisibility);
                m_tabControl.Visible = true;

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, ex);

            }
        }
    }
}
