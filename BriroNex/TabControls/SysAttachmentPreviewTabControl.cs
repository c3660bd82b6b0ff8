/*
 * Hosts a set of preview views, each docked on its own TabPage, and switches them on or off by the
 * string in each view's Name through SetTabVisiblity. InitializeComponent builds the pages and
 * views, init then gives several views their presenters, and initTabPages runs last. On Load,
 * ShowTabs applies the stored TabsVisibilityDetails, or a new one when none is stored, by clearing
 * the tabs and then setting one flag per view. The designer properties and the ShowAll methods use
 * the same name-keyed calls. Dispose runs DisposeMembers before disposing components and the base
 * control.
 */
using GalneVan.Widgets.BriroNex.TabPages.View;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace GalneVan.Widgets.BriroNex.TabControls
{
    public class SysAttachmentPreviewTabControl : LordaRiaTabControl
    {
        #region Declaration

        /// <summary>
        /// Used as the source label in every LogError call here; init overwrites it with the
        /// runtime type name, so a class derived from this one logs under its own name.
        /// </summary>
        private string CLASS_NAME = "SysAttachmentPreviewTabControl";

        /// <summary>
        /// Set through TabsVisibility and, within this class, read only by the Load handler, so a
        /// value set after Load takes effect only when ShowTabs is called with it directly.
        /// </summary>
        private TabsVisibilityDetails m_TabsVisibility = null;
        #endregion

        #region Auto Genrated Code
        /// <summary>
        /// Both constructors set this to null and InitializeComponent does not create it, so the
        /// check in Dispose only acts if something else assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabPage tabPageAttachmentPropertiesView;
        private PropertiesView m_attachmentPropertiesView;
        private System.Windows.Forms.TabPage tabPageNormalAttachmentView;
        private NormalAttachmentView m_normalAttachmentView;
        private System.Windows.Forms.TabPage tabNormalContactView;
        private NormalContactView m_NormalContactView;
        /// <summary>
        /// tabPage1 is the page that hosts m_ObjContactPropertyView, the second PropertiesView
        /// instance.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage1;
        private PropertiesView m_ObjContactPropertyView;
        private System.Windows.Forms.TabPage tabPageHierarchicalView;
        private HierarchicalView m_hierarchicalView;
        private System.Windows.Forms.TabPage tabPageCalendarView;
        private NormalCalendarView m_normalCalendarView;
        private System.Windows.Forms.TabPage tabPageGpsLocation;
        private GPSLocation m_GpsLocation;
        #endregion

        /// <summary>
        /// Gets or Sets the TabsVisibility
        /// </summary>
        public TabsVisibilityDetails TabsVisibility
        {
            get { return m_TabsVisibility; }
            set { m_TabsVisibility = value; }
        }

        #region CustomProperties

        /// <summary>
        /// Visibility is looked up by the view's Name, "m_attachmentPropertiesView" as set in
        /// InitializeComponent, so renaming the view changes which tab this property toggles.
        /// </summary>
        [Description("Select true if you want to show the Properties View")]
        [Category("AttachmentPropertiesView")]
        public bool ShowAttachmentPropertiesView
        {
            get
            {
                string lWidgName = Convert.ToString(m_attachmentPropertiesView.Name);
                return GetTabVisiblity(lWidgName);
            }
            set
            {
                string lWidgName = Convert.ToString(m_attachmentPropertiesView.Name);
                SetTabVisiblity(lWidgName, value);
            }
        }

        /// <summary>
        /// Read-only; the text comes from GetTabDisplayName, keyed by the same Name string as the
        /// visibility property above.
        /// </summary>
        [Description("Display can be changed from resource file")]
        [Category("AttachmentPropertiesView")]
        public string AttachmentPropertiesView_DisplayName
        {
            get
            {
                string lWidgName = Convert.ToString(m_attachmentPropertiesView.Name);
                return GetTabDisplayName(lWidgName);
            }
        }

        [Category("NormalAttachmentView")]
        [Description("Select true if you want to show the Properties View")]
        public bool ShowNormalAttachmentView
        {
            get
            {
                string lWidgName = Convert.ToString(m_normalAttachmentView.Name);
                return GetTabVisiblity(lWidgName);
            }
            set
            {
                string lWidgName = Convert.ToString(m_normalAttachmentView.Name);
                SetTabVisiblity(lWidgName, value);
            }
        }

        [Description("Display can be changed from resource file")]
        [Category("NormalAttachmentView")]
        public string NormalAttachmentView_DisplayName
        {
            get
            { string lWidgName = Convert.ToString(m_normalAttachmentView.Name);
              return GetTabDisplayName(lWidgName);
            }
            // Scans m_tabControl.TabPages for the first page named "m_attachmentView" and sets its
            // Text; if no page has that name, nothing changes.
            set
            {
                TabControl.TabPageCollection lTabPage = null;
                lTabPage = m_tabControl.TabPages;
                foreach (TabPage IterTabPage in lTabPage)
                {
                    if (IterTabPage.Name == "m_attachmentView")
                    {
                        IterTabPage.Text = value;
                        break;
                    }
                }
            }
        }

        [Description("Select true if you want to show the Contact View")]
        [Category("NormalContactView")]
        public bool ShowNormalContactView
        {
            get
            {
                string lWidgName = Convert.ToString(m_NormalContactView.Name);
                return GetTabVisiblity(lWidgName);
            }
            set
            {
                string lWidgName = Convert.ToString(m_NormalContactView.Name);
                SetTabVisiblity(lWidgName, value);
            }
        }

        /// <summary>
        /// Keyed by "m_ObjContactPropertyView", the PropertiesView hosted on tabPage1.
        /// </summary>
        [Category("ShowContactPropertyView")]
        [Description("Select true if you want to show the Contact Property View")]
        public bool ShowContactPropertyView
        {
            get
            {
                string lWidgName = Convert.ToString(m_ObjContactPropertyView.Name);
                return GetTabVisiblity(lWidgName);
            }
            set
            {
                string lWidgName = Convert.ToString(m_ObjContactPropertyView.Name);
                SetTabVisiblity(lWidgName, value);
            }
        }

        [Category("ShowNormalCalendarView")]
        [Description("Select true if you want to show the Calendar View")]
        public bool ShowNormalCalendarView
        {
            get
            {
                string lWidgName = Convert.ToString(m_normalCalendarView.Name);
                return GetTabVisiblity(lWidgName);
            }
            set
            {
                string lWidgName = Convert.ToString(m_normalCalendarView.Name);
                SetTabVisiblity(lWidgName, value);
            }
        }

        /// <summary>
        /// Reads and writes the same key as ShowNormalCalendarView, "m_normalCalendarView", so the
        /// two properties always report the same value.
        /// </summary>
        [Description("Select true if you want to show the Calendar Property View")]
        [Category("ShowCalendarPropertyView")]
        public bool ShowCalendarPropertyView
        {
            get
            {
                string lWidgName = Convert.ToString(m_normalCalendarView.Name);
                return GetTabVisiblity(lWidgName); 
            }
            set
            {
                string lWidgName = Convert.ToString(m_normalCalendarView.Name);
                SetTabVisiblity(lWidgName, value);
            }
        }

        #endregion
        
        #region Methods
   
        /// <summary>
        /// Clears the tabs first, then turns on six views by name, including m_commentsView.
        /// </summary>
        public void ShowAllContactTabsWithComments()
        {
            ClearAllPreviewTabs();
            SetTabVisiblity(m_normalAttachmentView.Name, true);
            SetTabVisiblity(m_attachmentPropertiesView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_NormalContactView.Name, true);
            SetTabVisiblity(m_ObjContactPropertyView.Name, true);
            SetTabVisiblity(m_commentsView.Name, true);
        }

        /// <summary>
        /// Same sequence as the method above, without m_commentsView, so five views are turned on.
        /// </summary>
        public void ShowAllContactTabsWithoutComments()
        {
            ClearAllPreviewTabs();
            SetTabVisiblity(m_normalAttachmentView.Name, true);
            SetTabVisiblity(m_attachmentPropertiesView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_NormalContactView.Name, true);
            SetTabVisiblity(m_ObjContactPropertyView.Name, true);
        }
     
        /// <summary>
        /// Mail counterpart of the contact method: m_normalMailView and m_mailPropertiesView take
        /// the place of the two contact views.
        /// </summary>
        private void ShowAllMailTabsWithComments()
        {
            ClearAllPreviewTabs();
            SetTabVisiblity(m_normalAttachmentView.Name, true);
            SetTabVisiblity(m_attachmentPropertiesView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_normalMailView.Name, true);
            SetTabVisiblity(m_mailPropertiesView.Name, true);
            SetTabVisiblity(m_commentsView.Name, true);
        }

        private void ShowAllMailTabsWithoutComments()
        {
            ClearAllPreviewTabs();
            SetTabVisiblity(m_normalAttachmentView.Name, true);
            SetTabVisiblity(m_attachmentPropertiesView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_normalMailView.Name, true);
            SetTabVisiblity(m_mailPropertiesView.Name, true);
        }
        
        /// <summary>
        /// A null argument throws on the first flag read, after ClearAllTabs has already run; the
        /// exception is caught and logged. The same happens when any SetTabVisiblity call throws:
        /// the error is swallowed and the views later in the list are not set.
        /// </summary>
        public void ShowTabs(TabsVisibilityDetails p_TabsVisibility)
        {
            try
            {
                //set to null.. so it will refresh with the custom tab,  for ex:- if we have total 4 tab core + 2 custom tabs 
                //but we have only 2 tabs selected.. and the user select a different mail... with 4 tabs.. then.. it may give exception.
                //so refreshing the control... clearing everything..
                m_previouslySelectedTab = null;

                // Runs before the flags are applied, so each call below acts on the state
                // ClearAllTabs leaves rather than on tabs shown for the previous item.
                ClearAllTabs();

                // Each flag maps to one view name. For example, a TabsVisibilityDetails with only
                // AttachmentView and HexView true passes true for "m_normalAttachmentView" and the
                // hex view's name, and false for the other nine views.
                SetTabVisiblity(m_attachmentPropertiesView.Name, p_TabsVisibility.AttachmentPropertiesView);
                SetTabVisiblity(m_normalAttachmentView.Name, p_TabsVisibility.AttachmentView);
                SetTabVisiblity(m_normalCalendarView.Name, p_TabsVisibility.CalendarView);
                SetTabVisiblity(m_hexView.Name, p_TabsVisibility.HexView);
                SetTabVisiblity(m_normalMailView.Name, p_TabsVisibility.NormalMailView);
                SetTabVisiblity(m_mailPropertiesView.Name, p_TabsVisibility.MailPropertiesView);
                SetTabVisiblity(m_commentsView.Name, p_TabsVisibility.CommentsView);
                SetTabVisiblity(m_NormalContactView.Name, p_TabsVisibility.ContactView);
                SetTabVisiblity(m_ObjContactPropertyView.Name, p_TabsVisibility.ContactPropertyView);
                SetTabVisiblity(m_hierarchicalView.Name, p_TabsVisibility.HierarchicalView);
                SetTabVisiblity(m_GpsLocation.Name, p_TabsVisibility.GPSLocationView);
            }
            catch (System.Exception lex)
            {
                MainUserControl.LogError(CLASS_NAME, "ShowTabs", lex);
            }
        }

        #endregion

        #region Construtor

        /// <summary>
        /// The instance is still created when init fails, because the failure is only logged under
        /// "Constructor".
        /// </summary>
        public SysAttachmentPreviewTabControl() : base()
        {
           CLASS_NAME = "SysAttachmentPreviewTabControl";
            components = null;

            try
            {
                init();
            }
            catch (System.Exception lex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", lex);
            }

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SysAttachmentPreviewTabControl"/> class.
        /// </summary>
        /// <param name="p_AppDestinationPath">The p_ application destination path.</param>
        /// <param name="p_PreviewFolderPath">The p_ preview folder path.</param>
        public SysAttachmentPreviewTabControl(String p_AppDestinationPath, String p_PreviewFolderPath)
            : base(p_AppDestinationPath, p_PreviewFolderPath)
        {
            CLASS_NAME = "SysAttachmentPreviewTabControl";
            components = null;

            try
            {
                // The same init as in the default constructor, run after the base has received
                // both paths.
                init();
            }
            catch (System.Exception lex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", lex);
            }

        }
        #endregion

        #region init

        /// <summary>
        /// Inits this instance.
        /// </summary>

        private void init()
        {
            try
            {
                // GetType().Name gives the runtime type, not this class's name, when a derived
                // class is instantiated.
                CLASS_NAME = Convert.ToString(GetType().Name);
                // Must run before the presenter assignments below, because the views it creates
                // are null until it runs.
                InitializeComponent();

                // Presenters are attached after the views exist and before initTabPages runs.
                ObjTabControlPresenter = new Presenter.SysAttachmentPreviewTabControlPresenter();
                m_attachmentPropertiesView.ObjViewPresenter = new TabPages.Presenter.AttachmentPropertyViewPresenter();
                m_hexView.ObjViewPresenter = new TabPages.Presenter.AttachmentHexViewPresenter();
                m_NormalContactView.ObjViewPresenter = new TabPages.Presenter.NormalContactViewPresenter();
                m_ObjContactPropertyView.ObjViewPresenter = new TabPages.Presenter.ContactPropertyViewPresenter();                
                initTabPages();
            }
            catch (System.Exception lex)
            {
                // If a step throws, the steps after it are skipped. A view that
                // InitializeComponent did not create stays null, and the name-keyed properties
                // then throw when they read its Name.
                MainUserControl.LogError(CLASS_NAME, "init", lex);
            }
        }

        #endregion
        
        #region ClearAllPreviewTabs

        /// <summary>
        /// Clears all preview tabs.
        /// </summary>
        public void ClearAllPreviewTabs()
        {
            // Thin public wrapper; the actual clearing is done by ClearAllTabs.
            ClearAllTabs();
        }

        #endregion

        #region OnPaint

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint" /> event.
        /// Processed whenever the screen has been painted. For example, when a 
        /// new control is shown the screen gets repainted and that generats 
        /// an OnPaint event.
        /// </summary>
        /// <param name="pe">The pe.</param>

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Only forwards to the base painting; no extra drawing happens here.
            base.OnPaint(pe);
        }

        #endregion

        #region SysAttachmentPreviewTabControl_Load
        /// <summary>
        /// Loads the <see cref="E:System.Windows.Forms.Control.Load" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void SysAttachmentPreviewTabControl_Load(object sender, EventArgs e)
        {
            try
            { 
                // The tab control stays hidden while ShowTabs rebuilds which tabs are visible.
                // ShowTabs catches its own exceptions, so the control is made visible again even
                // when applying the flags fails.
                m_tabControl.Visible = false;
                // When no details were set through TabsVisibility, a fresh TabsVisibilityDetails
                // supplies its default flags.
                ShowTabs(m_TabsVisibility ?? new TabsVisibilityDetails());
                m_tabControl.Visible = true;
            }
            catch (System.Exception lex)
            {
                MainUserControl.LogError(CLASS_NAME, "SysAttachmentPreviewTabControl_Load", lex);
            }
        }
        #endregion

        #region DisposeMembers

        protected void DisposeMembers()
        {
            try
            {   DisposeTabs();
                DisposeAll(Controls);

                m_GpsLocation.Dispose();

                if (m_TabsVisibility != null)
                    m_TabsVisibility = null;

                // Only this view and m_attachmentPropertiesView are set to null after disposal, so
                // a repeated DisposeMembers skips these two; the other views keep their
                // references.
                if(m_NormalContactView != null)
                {          
                    m_NormalContactView.Dispose();
                    m_NormalContactView = null;
                }

                if (m_attachmentPropertiesView !=null )
                {
                    m_attachmentPropertiesView.Dispose();
                    m_attachmentPropertiesView = null;
                }

                if(m_hexView!=null)
                    m_hexView.Dispose();

                // Only drops the reference; the presenter itself is not disposed here.
                if (ObjTabControlPresenter != null)
                    ObjTabControlPresenter = null;
                    
                if(m_ObjContactPropertyView !=null)
                    m_ObjContactPropertyView.Dispose();

                if (m_normalAttachmentView != null)
                    m_normalAttachmentView.Dispose();

                if (m_hierarchicalView != null)
                    m_hierarchicalView.Dispose();

                if (m_GpsLocation != null)
                    m_GpsLocation.Dispose();

                if (m_normalCalendarView != null)
                    m_normalCalendarView.Dispose();
			}
			catch (Exception ex)
			{
                // The first exception stops the remaining disposals in this method and is logged;
                // Dispose still goes on to components and the base class.
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);
            }
		}
		#endregion
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Dispose of other sub-classes as next in hierarchy and then dispose of 
            // members of this sub-class
            DisposeMembers();	
            // DisposeMembers has already run before this check, whether disposing is true or
            // false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base control is disposed last, after this class's members and components.
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        
        private void InitializeComponent()
        {
            this.tabPageAttachmentPropertiesView = new System.Windows.Forms.TabPage();
            this.m_attachmentPropertiesView = new PropertiesView(); 
            this.tabPageNormalAttachmentView = new System.Windows.Forms.TabPage();
            this.m_normalAttachmentView = new NormalAttachmentView();
            this.tabNormalContactView = new System.Windows.Forms.TabPage();
            this.m_NormalContactView = new NormalContactView();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.m_ObjContactPropertyView = new PropertiesView(); 
            this.tabPageHierarchicalView = new System.Windows.Forms.TabPage();
            this.m_hierarchicalView = new HierarchicalView();
            this.tabPageCalendarView = new System.Windows.Forms.TabPage();
            this.m_normalCalendarView = new NormalCalendarView();

            this.tabPageGpsLocation = new System.Windows.Forms.TabPage();
            this.m_GpsLocation = new GalneVan.Widgets.BriroNex.TabPages.View.GPSLocation();

            this.m_tabControl.SuspendLayout();
            this.tabPageAttachmentPropertiesView.SuspendLayout();
            this.tabPageNormalAttachmentView.SuspendLayout();
            this.tabNormalContactView.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPageHierarchicalView.SuspendLayout();
            this.tabPageCalendarView.SuspendLayout();
            this.tabPageGpsLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.tabNormalContactView);
            this.m_tabControl.Controls.Add(this.tabPageNormalAttachmentView);
            this.m_tabControl.Controls.Add(this.tabPageAttachmentPropertiesView);
            this.m_tabControl.Controls.Add(this.tabPage1);
            this.m_tabControl.Controls.Add(this.tabPageHierarchicalView);
            this.m_tabControl.Controls.Add(this.tabPageCalendarView);
            this.m_tabControl.Controls.Add(this.tabPageGpsLocation);
       
            this.m_tabControl.Size = new System.Drawing.Size(0, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageGpsLocation, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageCalendarView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageHierarchicalView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPage1, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageAttachmentPropertiesView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageNormalAttachmentView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabNormalContactView, 0);
          
            // 
            // tabPageAttachmentPropertiesView
            // 
            this.tabPageAttachmentPropertiesView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageAttachmentPropertiesView.Controls.Add(this.m_attachmentPropertiesView);
            this.tabPageAttachmentPropertiesView.Location = new System.Drawing.Point(4, 34);
            this.tabPageAttachmentPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageAttachmentPropertiesView.Name = "tabPageAttachmentPropertiesView";
            this.tabPageAttachmentPropertiesView.Size = new System.Drawing.Size(0, 0);
            this.tabPageAttachmentPropertiesView.TabIndex = 3;
            this.tabPageAttachmentPropertiesView.Text = "tabPageAttachmentPropertiesView";
            this.tabPageAttachmentPropertiesView.ToolTipText = "tabPageAttachmentPropertiesView";
            // 
            // m_attachmentPropertiesView
            // 
            this.m_attachmentPropertiesView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_attachmentPropertiesView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_attachmentPropertiesView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_attachmentPropertiesView.IsDisplayed = false;
            this.m_attachmentPropertiesView.IsViewAlreadyLoaded = true;
            this.m_attachmentPropertiesView.Location = new System.Drawing.Point(0, 0);
            this.m_attachmentPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.m_attachmentPropertiesView.Name = "m_attachmentPropertiesView";
            this.m_attachmentPropertiesView.Size = new System.Drawing.Size(0, 0);
            this.m_attachmentPropertiesView.TabIndex = 0;
            this.m_attachmentPropertiesView.ViewContainer = null;
            this.m_attachmentPropertiesView.ViewParent = null;
            // 
            // tabPageNormalAttachmentView
            // 
            this.tabPageNormalAttachmentView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageNormalAttachmentView.Controls.Add(this.m_normalAttachmentView);
            this.tabPageNormalAttachmentView.Location = new System.Drawing.Point(4, 34);
            this.tabPageNormalAttachmentView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageNormalAttachmentView.Name = "tabPageNormalAttachmentView";
            this.tabPageNormalAttachmentView.Size = new System.Drawing.Size(0, 0);
            this.tabPageNormalAttachmentView.TabIndex = 4;
            this.tabPageNormalAttachmentView.Text = "tabPageNormalAttachmentView";
            this.tabPageNormalAttachmentView.ToolTipText = "tabPageNormalAttachmentView";
            // 
            // m_normalAttachmentView
            // 
            this.m_normalAttachmentView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_normalAttachmentView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_normalAttachmentView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_normalAttachmentView.IsDisplayed = false;
            this.m_normalAttachmentView.IsViewAlreadyLoaded = true;
            this.m_normalAttachmentView.Location = new System.Drawing.Point(0, 0);
            this.m_normalAttachmentView.Margin = new System.Windows.Forms.Padding(0);
            this.m_normalAttachmentView.Name = "m_normalAttachmentView";
            this.m_normalAttachmentView.Size = new System.Drawing.Size(0, 0);
            this.m_normalAttachmentView.TabIndex = 0;
            this.m_normalAttachmentView.ViewContainer = null;
            this.m_normalAttachmentView.ViewParent = null;
            // 
            // tabNormalContactView
            // 
            this.tabNormalContactView.BackColor = System.Drawing.Color.White;
            this.tabNormalContactView.Controls.Add(this.m_NormalContactView);
            this.tabNormalContactView.Location = new System.Drawing.Point(4, 34);
            this.tabNormalContactView.Name = "tabNormalContactView";
            this.tabNormalContactView.Padding = new System.Windows.Forms.Padding(3);
            this.tabNormalContactView.Size = new System.Drawing.Size(0, 0);
            this.tabNormalContactView.TabIndex = 5;
            this.tabNormalContactView.Text = "TabPage Contact";
            this.tabNormalContactView.ToolTipText = "TabPage Contact";
            // 
            // m_NormalContactView
            // 
            this.m_NormalContactView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.m_NormalContactView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_NormalContactView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_NormalContactView.IsDisplayed = false;
            this.m_NormalContactView.IsViewAlreadyLoaded = true;
            this.m_NormalContactView.Location = new System.Drawing.Point(3, 3);
            this.m_NormalContactView.Margin = new System.Windows.Forms.Padding(0);
            this.m_NormalContactView.Name = "m_NormalContactView";
            this.m_NormalContactView.Size = new System.Drawing.Size(0, 0);
            this.m_NormalContactView.TabIndex = 0;
            this.m_NormalContactView.ViewContainer = null;
            this.m_NormalContactView.ViewParent = null;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.m_ObjContactPropertyView);
            this.tabPage1.Location = new System.Drawing.Point(4, 34);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(0, 0);
            this.tabPage1.TabIndex = 6;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.ToolTipText = "tabPage1";
            // 
            // m_ObjContactPropertyView
            // 
            this.m_ObjContactPropertyView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_ObjContactPropertyView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_ObjContactPropertyView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ObjContactPropertyView.IsDisplayed = false;
            this.m_ObjContactPropertyView.IsViewAlreadyLoaded = true;
            this.m_ObjContactPropertyView.Location = new System.Drawing.Point(3, 3);
            this.m_ObjContactPropertyView.Margin = new System.Windows.Forms.Padding(0);
            this.m_ObjContactPropertyView.Name = "m_ObjContactPropertyView";
            this.m_ObjContactPropertyView.Size = new System.Drawing.Size(0, 0);
            this.m_ObjContactPropertyView.TabIndex = 0;
            this.m_ObjContactPropertyView.ViewContainer = null;
            this.m_ObjContactPropertyView.ViewParent = null;
            // 
            // tabPageHierarchicalView
            // 
            this.tabPageHierarchicalView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageHierarchicalView.Controls.Add(this.m_hierarchicalView);
            this.tabPageHierarchicalView.Location = new System.Drawing.Point(4, 34);
            this.tabPageHierarchicalView.Name = "tabPageHierarchicalView";
            this.tabPageHierarchicalView.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHierarchicalView.Size = new System.Drawing.Size(0, 0);
            this.tabPageHierarchicalView.TabIndex = 7;
            this.tabPageHierarchicalView.Text = "tabPageHierarchicalView";
            this.tabPageHierarchicalView.ToolTipText = "tabPageHierarchicalView";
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
            this.m_hierarchicalView.TabIndex = 0;
            this.m_hierarchicalView.ViewContainer = null;
            this.m_hierarchicalView.ViewParent = null;
            // 
            // tabPageCalendarView
            // 
            this.tabPageCalendarView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCalendarView.Controls.Add(this.m_normalCalendarView);
            this.tabPageCalendarView.Location = new System.Drawing.Point(4, 34);
            this.tabPageCalendarView.Name = "tabPageCalendarView";
            this.tabPageCalendarView.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCalendarView.Size = new System.Drawing.Size(0, 0);
            this.tabPageCalendarView.TabIndex = 8;
            this.tabPageCalendarView.Text = "tabPage2";
            this.tabPageCalendarView.ToolTipText = "tabPage2";
            // 
            // m_normalCalendarView
            // 
            this.m_normalCalendarView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_normalCalendarView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_normalCalendarView.IsDisplayed = false;
            this.m_normalCalendarView.IsViewAlreadyLoaded = false;
            this.m_normalCalendarView.Location = new System.Drawing.Point(3, 3);
            this.m_normalCalendarView.Margin = new System.Windows.Forms.Padding(0);
            this.m_normalCalendarView.Name = "m_normalCalendarView";
            this.m_normalCalendarView.Size = new System.Drawing.Size(0, 0);
            this.m_normalCalendarView.TabIndex = 0;
            this.m_normalCalendarView.ViewContainer = null;
            this.m_normalCalendarView.ViewParent = null;
            // 
            // tabPageGpsLocation
            // 
            this.tabPageGpsLocation.BackColor = System.Drawing.Color.Transparent;
            this.tabPageGpsLocation.Controls.Add(this.m_GpsLocation);
            this.tabPageGpsLocation.Location = new System.Drawing.Point(4, 34);
            this.tabPageGpsLocation.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageGpsLocation.Name = "tabPageGpsLocation";
            this.tabPageGpsLocation.Size = new System.Drawing.Size(0, 0);
            this.tabPageGpsLocation.TabIndex = 9;
            this.tabPageGpsLocation.Text = "GPSLocation";
            this.tabPageGpsLocation.ToolTipText = "GPSLocation";
            // 
            // m_GpsLocation
            // 
            this.m_GpsLocation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_GpsLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GpsLocation.IsDisplayed = false;
            this.m_GpsLocation.IsViewAlreadyLoaded = false;
            this.m_GpsLocation.Location = new System.Drawing.Point(0, 0);
            this.m_GpsLocation.Margin = new System.Windows.Forms.Padding(0);
            this.m_GpsLocation.Name = "m_GpsLocation";
            this.m_GpsLocation.Size = new System.Drawing.Size(0, 0);
            this.m_GpsLocation.TabIndex = 0;
            this.m_GpsLocation.ViewContainer = null;
            this.m_GpsLocation.ViewParent = null;            
            // 
            // SysAttachmentPreviewTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SysAttachmentPreviewTabControl";
            this.Size = new System.Drawing.Size(0, 0);
            this.Load += new System.EventHandler(this.SysAttachmentPreviewTabControl_Load);
            this.m_tabControl.ResumeLayout(false);
            this.tabPageAttachmentPropertiesView.ResumeLayout(false);
            this.tabPageNormalAttachmentView.ResumeLayout(false);
            this.tabNormalContactView.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPageHierarchicalView.ResumeLayout(false);
            this.tabPageCalendarView.ResumeLayout(false);
            this.tabPageGpsLocation.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
    
}
