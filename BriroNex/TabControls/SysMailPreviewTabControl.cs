/*
 * Builds a mail preview control on top of SysPreviewTabControl by adding tab pages for message
 * header, MIME, email hop, HTML, RTF, attachment, hierarchical and importance views, each holding
 * one docked view control. Construction runs init, which creates those pages in
 * InitializeComponent, attaches mail-specific presenters to the tab control and to the inherited
 * hex view, and then calls initTabPages. When the Load event fires, the tab set is rebuilt from
 * TabsVisibility, or from a new TabsVisibilityDetails if none was assigned. The designer-facing
 * properties read and change tab visibility and captions through inherited helpers keyed by each
 * view control's Name, so those Name strings are what tie each property to its page. Failures in
 * the constructors, init, ShowTabs and the Load handler are logged through
 * MainUserControl.LogError and not rethrown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MailPreview;
using GalneVan;
using GalneVan.Widgets.BriroNex.TabPages.View;
using GalneVan.Widgets.BriroNex.TabControls.Presenter;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;

namespace GalneVan.Widgets.BriroNex.TabControls
{
    /// <summary>
    /// Represents a Mail preview tab control.
    /// </summary>
    public class SysMailPreviewTabControl : SysPreviewTabControl
    {
        #region Globals

        /// <summary>
        /// Starts as the literal set in each constructor, then init replaces it with the runtime
        /// type name, so a subclass logs under its own name; it is passed to every LogError call
        /// here.
        /// </summary>
        private String CLASS_NAME;                                  //Consists of Class Name.

        //TabsVisibilityDetails Class which contains the property for checking the visibility of the Tabs.
        private TabsVisibilityDetails m_TabsVisibility;

        //Contains the container for all the components.
        private System.ComponentModel.IContainer components;

        //MessageHeaderView TabPage.
        private System.Windows.Forms.TabPage tabPageMessageHeaderView;  //Shows the Message Header Properties.
        /// <summary>
        /// The view controls' Name values, set in InitializeComponent, are the keys handed to
        /// GetTabVisiblity, SetTabVisiblity and GetTabDisplayName by the properties below.
        /// </summary>
        private MessageHeaderView m_messageHeaderView;              //MessageHeaderView class instance.

        //MIMEView TabPage.
        private System.Windows.Forms.TabPage tabPageMIMEView;
        private MIMEView m_mimeView;

        //HTMLView TabPage.
        private System.Windows.Forms.TabPage tabPageHTMLView;
        private HTMLView m_htmlView;

        //RTFView TabPage.
        private System.Windows.Forms.TabPage tabPageRTFView;
        private RTFView m_rtfView;

        //AttachmentView TabPage.
        private System.Windows.Forms.TabPage tabPageAttachmentView;
        private AttachmentView m_attachmentView;

        //EmailHopView TabPage
        private System.Windows.Forms.TabPage tabPageEmailHopView;
        private EmailHopView m_emailHopView;

        /// <summary>
        /// Like the email hop page, the hierarchical and importance pages have no Show property; in
        /// this class only ShowTabs sets their visibility, from TabsVisibility.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageHierarchicalView;
        private HierarchicalView m_hierarchicalView;

        private System.Windows.Forms.TabPage tabPageMailImportanceView;
        private MailImportanceView m_mailImportanceView;
        #endregion

        #region Public

        //For storing the values of visibilty of the tabs.
        public TabsVisibilityDetails TabsVisibility
        {
            // Null until assigned, and read only by the Load handler, so assigning it after Load
            // changes no tabs by itself.
            get { return m_TabsVisibility; }
            set { m_TabsVisibility = value; } 
        }

        /// <summary>
        /// Isko sidha sidha MessageClass m_AttachIconPathXML mein daal do....
        /// </summary>
        public static String AttachmentIconPathXML
        {
            // Static, so it reads and writes one MessageClass field shared by every instance of
            // this control and by any other user of MessageClass.
            get { return MessageClass.m_AttachIconPathXML; }
            set { MessageClass.m_AttachIconPathXML = value; }
        }

        #region MessageHeaderView Tab Property

        /// <summary>
        /// Category groups the property under that heading in a property grid.
        /// </summary>
        [Category("MessageHeaderView"), Description("Select true if you want to show the Message Header View")]
        public bool ShowMessageHeaderView
        {
            get
            {
                String     TabControlName;
                // Keyed by the view control's Name, not by the tab page's Name.
                TabControlName = Convert.ToString(m_messageHeaderView.Name);
                return (GetTabVisiblity(TabControlName));
            }
            set
            {
                String     TabControlName;
                TabControlName = Convert.ToString(m_messageHeaderView.Name);
                // Takes effect at once, but when Load fires ShowTabs clears all tabs and reapplies
                // TabsVisibility, so a value set before Load can be replaced.
                SetTabVisiblity(TabControlName, value);
            }
        }

        [Category("MessageHeaderView"), Description("Display can be changed from resource file")]
        public String MessageHeaderView_DisplayName
        {
            get
            {
                String     TabControlName;
                TabControlName = Convert.ToString(m_messageHeaderView.Name);
                // The getter goes through the inherited helper, while the setter below writes the
                // page's Text directly.
                return (GetTabDisplayName(TabControlName));
            }
            set
            {
                System.Windows.Forms.TabControl.TabPageCollection   TabPageName = null;

                // Only pages currently in m_tabControl.TabPages are searched; if the header page
                // is not in that collection, the assignment does nothing.
                TabPageName = m_tabControl.TabPages;

                foreach (TabPage TabName in TabPageName)
                {
                    // Matches this page by reference, or any page whose Name equals the view's
                    // Name string; the designer names this page "tabPageMessageHeaderView", so the
                    // reference test is what matches it.
                    if (TabName == tabPageMessageHeaderView || TabName.Name == "m_messageHeaderView")
                    {
                        TabName.Text = value;
                        // Stops at the first match, so at most one caption changes.
                        break;
                    }
                }
            }
        }

        #endregion

        #region Email Hop View Tab Property
        /// <summary>
        /// Getter only: the email hop caption can be read here but not set; its designer text is
        /// "Email Hop View".
        /// </summary>
        [PropertyTab("TabPagesInfo"), Category("EmailHopView"), Description("Display can be changed from resource file")]
        public String EmailHopView_DisplayName
        {
            get
            {
                String     TabControlName;
                TabControlName = Convert.ToString(m_emailHopView.Name);
                return (GetTabDisplayName(TabControlName));
            }
        }
        #endregion

        #region MIMEView Tab Property
        [Category("MIMEView"), Description("Select true if you want to show the MIME View")]
        public bool ShowMIMEView
        {
            get
            {
                String     TabControlName;
                TabControlName = Convert.ToString(m_mimeView.Name);
                // Same lookup as the header property, keyed by the name "m_mimeView".
                return (GetTabVisiblity(TabControlName));
            }
            set
            {
                String     TabControlName;
                TabControlName = Convert.ToString(m_mimeView.Name);
                SetTabVisiblity(TabControlName, value);
            }
        }

        [Category("MIMEView"), Description("Display can be changed from resource file")]
        public String MIMEView_DisplayName
        {
            get
            {
                String     TabControlName;
                TabControlName = Convert.ToString(m_mimeView.Name);
                return (GetTabDisplayName(TabControlName));
            }
            set
            {
                System.Windows.Forms.TabControl.TabPageCollection   TabPageName = null;

                TabPageName = m_tabControl.TabPages;

                foreach (TabPage TabName in TabPageName)
                {
                    // Same search as the header caption setter: reference match on
                    // tabPageMIMEView, or a page named "m_mimeView".
                    if (TabName == tabPageMIMEView || TabName.Name == "m_mimeView")
                    {
                        TabName.Text = value;
                        break;
                    }
                }
            }
        }
        #endregion

        #region HTMLView Tab Property

        [Category("HTMLView"), Description("Select true if you want to show the HTML View")]
        public bool ShowHTMLView
        {
            get
            {
                String     TabControlName;
                TabControlName = Convert.ToString(m_htmlView.Name);
                // Keyed by "m_htmlView"; visibility is held by the inherited helpers, not by a
                // field here.
                return (GetTabVisiblity(TabControlName));
            }
            set
            {
                String     TabControlName;
                TabControlName = Convert.ToString(m_htmlView.Name);
                SetTabVisiblity(TabControlName, value);
            }
        }

        [Category("HTMLView"), Description("Display can be changed from resource file")]
        public String HTMLView_DisplayName
        {
            get
            {
                String     TabControlName;
                TabControlName = Convert.ToString(m_htmlView.Name);
                return (GetTabDisplayName(TabControlName));
            }
            set
            {
                System.Windows.Forms.TabControl.TabPageCollection   TabPageName = null;

                TabPageName = m_tabControl.TabPages;

                foreach (TabPage TabName in TabPageName)
                {
                    // Changes only the page's Text; the view inside the page is untouched.
                    if (TabName == tabPageHTMLView || TabName.Name == "m_htmlView")
                    {
                        TabName.Text = value;
                        break;
                    }
                }
            }
        }
        #endregion

        #region RTFView Tab Property

        [Category("RTFView"), Description("Select true if you want to show the RTF View")]
        public bool ShowRTFView
        {
            get
            {
                String     TabControlName;
                TabControlName = Convert.ToString(m_rtfView.Name);
                // Keyed by "m_rtfView".
                return (GetTabVisiblity(TabControlName));
            }
            set
            {
                String     TabControlName;
                TabControlName = Convert.ToString(m_rtfView.Name);
                SetTabVisiblity(TabControlName, value);
            }
        }

        [Category("RTFView"), Description("Display can be changed from resource file")]
        public String RTFView_DisplayName
        {
            get
            {
                String     TabControlName;
                TabControlName = Convert.ToString(m_rtfView.Name);
                return (GetTabDisplayName(TabControlName));
            }
            set
            {
                System.Windows.Forms.TabControl.TabPageCollection   TabPageName = null;

                TabPageName = m_tabControl.TabPages;

                foreach (TabPage TabName in TabPageName)
                {
                    // Silently does nothing when the RTF page is not among the current tab pages.
                    if (TabName == tabPageRTFView || TabName.Name == "m_rtfView")
                    {
                        TabName.Text = value;
                        break;
                    }
                }
            }
        }
        #endregion

        #region AttachmentView Tab Property

        [Category("AttachmentView"), Description("Select true if you want to show the Attachment View")]
        public bool ShowAttachmentView
        {
            get
            {
                String     TabControlName;
                TabControlName = Convert.ToString(m_attachmentView.Name);
                // Keyed by "m_attachmentView"; the same key is used by the two ShowAll helpers and
                // by ShowTabs.
                return (GetTabVisiblity(TabControlName));
            }
            set
            {
                String     TabControlName;
                TabControlName = Convert.ToString(m_attachmentView.Name);
                SetTabVisiblity(TabControlName, value);
            }
        }

        [Category("AttachmentView"), Description("Display can be changed from resource file")]
        public String AttachmentView_DisplayName
        {
            get
            {
                String     TabControlName;
                TabControlName = Convert.ToString(m_attachmentView.Name);
                return (GetTabDisplayName(TabControlName));
            }
            set
            {
                System.Windows.Forms.TabControl.TabPageCollection   TabPageName = null;

                TabPageName = m_tabControl.TabPages;

                foreach (TabPage TabName in TabPageName)
                {
                    if (TabName == tabPageAttachmentView || TabName.Name == "m_attachmentView")
                    {
                        TabName.Text = value;
                        break;
                    }
                }
            }
        }

        [Category("AttachmentView"), Description("Determines if splitter is vertical or horizontal.")]
        public System.Windows.Forms.Orientation SplitterOrientation
        {
            get
            {
                // Reaches into the attachment view's split container, so it needs
                // InitializeComponent to have created m_attachmentView; before that the field is
                // null and this throws.
                return m_attachmentView.m_nonFlickerSplitContainer.Orientation;
            }
            set
            {
                m_attachmentView.m_nonFlickerSplitContainer.Orientation = value;
            }
        }
        #endregion

        #endregion 'End of Public' Region

        /// <summary>
        /// Constructs an instance of Mail Tab Control.
        /// </summary>
        public SysMailPreviewTabControl()
        {
            CLASS_NAME = "SysMailPreviewTabControl";
            m_TabsVisibility = null;
            // Stays null because InitializeComponent here never creates a container, so the
            // Dispose check skips it.
            components = null;

            try
            {
                // init catches and logs its own exceptions, so the control is still constructed
                // when setup fails part way.
                init();
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exception);
            }
        }

        /// <summary>
        /// Constructs an instance of Mail Tab Control.
        /// </summary>
        public SysMailPreviewTabControl(String p_AppDestinationPath, String p_PreviewFolderPath) : base(p_AppDestinationPath, p_PreviewFolderPath)
        {
            // Forwards both paths to the base constructor first; the rest of the setup is the same
            // as in the parameterless constructor.
            CLASS_NAME = "SysMailPreviewTabControl";
            m_TabsVisibility = null;
            components = null;
            
            try
            {
                init();
            }
            catch (Exception exception)
            {                                
                MainUserControl.LogError(CLASS_NAME, "Constructor", exception);
            }
        }

        /// <summary>
        /// General Common Function for TabControl.
        /// </summary>
        private void init()
        {
            try
            {                
                CLASS_NAME = Convert.ToString(this.GetType().Name);

                // Must come first: it creates the tab pages and view controls that initTabPages
                // and every property here dereference.
                InitializeComponent();
                // Assigns the mail presenter through the inherited ObjTabControlPresenter
                // property.
                base.ObjTabControlPresenter = new SysMailPreviewTabControlPresenter();
                // m_hexView is inherited and must already exist; a null there throws, the
                // exception is logged, and initTabPages is skipped.
                m_hexView.ObjViewPresenter = new MailHexViewPresenter();

                initTabPages();
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "init", exception);
            }
        }

        #region DirectView

        #region ShowTabs

        /// <summary>
        /// Clears every tab, then shows the normal, hex, properties, header, MIME, HTML, RTF and
        /// attachment views; it leaves the comments, email hop, hierarchical and importance views
        /// untouched.
        /// </summary>
        private void ShowAllMailTabsWithoutComment()
        {

            ClearAllTabs();

            SetTabVisiblity(m_normalMailView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
			SetTabVisiblity(m_mailPropertiesView.Name, true);
			SetTabVisiblity(m_messageHeaderView.Name, true);
			SetTabVisiblity(m_mimeView.Name, true);
            SetTabVisiblity(m_htmlView.Name, true);
			SetTabVisiblity(m_rtfView.Name, true);
			SetTabVisiblity(m_attachmentView.Name, true);
			
        }

        /// <summary>
        /// Same as the method above, plus m_commentsView.
        /// </summary>
        private void ShowAllMailTabsWithComments()
        {

            ClearAllTabs();

            SetTabVisiblity(m_normalMailView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_mailPropertiesView.Name, true);
            SetTabVisiblity(m_messageHeaderView.Name, true);
            SetTabVisiblity(m_mimeView.Name, true);
            SetTabVisiblity(m_htmlView.Name, true);
            SetTabVisiblity(m_rtfView.Name, true);
            SetTabVisiblity(m_attachmentView.Name, true);
            SetTabVisiblity(m_commentsView.Name, true);
        }

        /// <summary>
        /// After clearing, shows only the normal mail view and the attachment view.
        /// </summary>
        private void ShowNormalMailandAttachTabsWithoutComments()
        {
            ClearAllTabs();
            SetTabVisiblity(m_normalMailView.Name, true);
            SetTabVisiblity(m_attachmentView.Name, true);
        }

        /// <summary>
        /// Public way for callers outside the class to reach the inherited ClearAllTabs.
        /// </summary>
        public void ClearAllPreviewTabs()
        {
            ClearAllTabs();
        }

        /// <summary>
        /// p_TabsVisibility must not be null: ClearAllTabs would run, the first flag read would
        /// throw, the error would be logged, and the tabs would stay cleared.
        /// </summary>
        private void ShowTabs(TabsVisibilityDetails p_TabsVisibility)
        {
            try
            {
                // Clearing first means each page's final state comes only from p_TabsVisibility,
                // not from earlier Show property settings.
                ClearAllTabs();

                SetTabVisiblity(m_normalMailView.Name, p_TabsVisibility.NormalMailView);
                SetTabVisiblity(m_hexView.Name, p_TabsVisibility.HexView);
                SetTabVisiblity(m_mailPropertiesView.Name, p_TabsVisibility.MailPropertiesView);
                SetTabVisiblity(m_messageHeaderView.Name, p_TabsVisibility.MessageHeaderView);
                SetTabVisiblity(m_mimeView.Name, p_TabsVisibility.MIMEView);

                SetTabVisiblity(m_emailHopView.Name, p_TabsVisibility.EmailHopView);

                SetTabVisiblity(m_htmlView.Name, p_TabsVisibility.HTMLView);
                SetTabVisiblity(m_rtfView.Name, p_TabsVisibility.RTFView);
                SetTabVisiblity(m_attachmentView.Name, p_TabsVisibility.AttachmentView);
                SetTabVisiblity(m_commentsView.Name, p_TabsVisibility.CommentsView);

                SetTabVisiblity(m_hierarchicalView.Name, p_TabsVisibility.HierarchicalView);


                // Each flag drives one view; for example ImportanceView decides
                // m_mailImportanceView and HierarchicalView decides m_hierarchicalView.
                SetTabVisiblity(m_mailImportanceView.Name, p_TabsVisibility.ImportanceView);
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "ShowTabs", exception);
            }
        }

        #endregion

        #endregion

        #region Event Functions

        /// <summary>
        /// Adds no drawing of its own; painting is left to the base control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        private void SysMailPreviewTabControl_Load(object sender, EventArgs e)
        {
            String strMethodName = "SysMailPreviewTabControl_Load";

            try
            {                
                // Hides the tab control while ShowTabs clears and re-adds pages, so the rebuild
                // happens out of view.
                m_tabControl.Visible = false;
                // With no TabsVisibility assigned, a default TabsVisibilityDetails decides which
                // tabs appear.
                ShowTabs(m_TabsVisibility ?? new TabsVisibilityDetails());
                // ShowTabs logs its own exceptions, so the tab control is made visible again even
                // when the rebuild fails.
                m_tabControl.Visible = true;
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the explicit disposing path; in this class it is
            // always null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // These inherited cleanup calls run whether disposing is true or false, and before
            // base.Dispose.
            DisposeTabs();
            DisposeAll(this.Controls);

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
          this.tabPageMessageHeaderView = new System.Windows.Forms.TabPage();
          this.m_messageHeaderView = new MessageHeaderView();
          this.tabPageMIMEView = new System.Windows.Forms.TabPage();
          this.m_mimeView = new MIMEView();
          this.tabPageHTMLView = new System.Windows.Forms.TabPage();
          this.m_htmlView = new HTMLView();
          this.tabPageRTFView = new System.Windows.Forms.TabPage();
          this.m_rtfView = new RTFView();
          this.tabPageAttachmentView = new System.Windows.Forms.TabPage();
          this.m_attachmentView = new AttachmentView();
          this.tabPageEmailHopView = new System.Windows.Forms.TabPage();
          this.m_emailHopView = new EmailHopView();
          this.tabPageHierarchicalView = new System.Windows.Forms.TabPage();
          this.m_hierarchicalView = new HierarchicalView();
          this.tabPageMailImportanceView = new System.Windows.Forms.TabPage();
          this.m_mailImportanceView = new MailImportanceView();
          this.m_tabControl.SuspendLayout();
          this.tabPageMessageHeaderView.SuspendLayout();
          this.tabPageMIMEView.SuspendLayout();
          this.tabPageHTMLView.SuspendLayout();
          this.tabPageRTFView.SuspendLayout();
          this.tabPageAttachmentView.SuspendLayout();
          this.tabPageEmailHopView.SuspendLayout();
          this.tabPageHierarchicalView.SuspendLayout();
          this.tabPageMailImportanceView.SuspendLayout();
          this.SuspendLayout();

          this.m_tabControl.Controls.Add(this.tabPageMessageHeaderView);
          this.m_tabControl.Controls.Add(this.tabPageMIMEView);
          this.m_tabControl.Controls.Add(this.tabPageEmailHopView);
          this.m_tabControl.Controls.Add(this.tabPageHTMLView);
          this.m_tabControl.Controls.Add(this.tabPageRTFView);
          this.m_tabControl.Controls.Add(this.tabPageAttachmentView);
          this.m_tabControl.Controls.Add(this.tabPageHierarchicalView);
          this.m_tabControl.Controls.Add(this.tabPageMailImportanceView);
          this.m_tabControl.Size = new System.Drawing.Size(0, 0);
          this.m_tabControl.Controls.SetChildIndex(this.tabPageMailImportanceView, 0);
          this.m_tabControl.Controls.SetChildIndex(this.tabPageHierarchicalView, 0);
          this.m_tabControl.Controls.SetChildIndex(this.tabPageAttachmentView, 0);
          this.m_tabControl.Controls.SetChildIndex(this.tabPageRTFView, 0);
          this.m_tabControl.Controls.SetChildIndex(this.tabPageHTMLView, 0);
          this.m_tabControl.Controls.SetChildIndex(this.tabPageEmailHopView, 0);
          this.m_tabControl.Controls.SetChildIndex(this.tabPageMIMEView, 0);
          this.m_tabControl.Controls.SetChildIndex(this.tabPageMessageHeaderView, 0);
          // 
          // tabPageMessageHeaderView
          // 
          this.tabPageMessageHeaderView.BackColor = System.Drawing.Color.Transparent;
          this.tabPageMessageHeaderView.Controls.Add(this.m_messageHeaderView);
          this.tabPageMessageHeaderView.Location = new System.Drawing.Point(4, 34);
          this.tabPageMessageHeaderView.Margin = new System.Windows.Forms.Padding(0);
          this.tabPageMessageHeaderView.Name = "tabPageMessageHeaderView";
          this.tabPageMessageHeaderView.Size = new System.Drawing.Size(0, 0);
          this.tabPageMessageHeaderView.TabIndex = 3;
          this.tabPageMessageHeaderView.Text = "tabPageMessageHeaderView";
          this.tabPageMessageHeaderView.ToolTipText = "tabPageMessageHeaderView";
          // 
          // m_messageHeaderView
          // 
          this.m_messageHeaderView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
          this.m_messageHeaderView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.m_messageHeaderView.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_messageHeaderView.IsDisplayed = false;
          this.m_messageHeaderView.IsViewAlreadyLoaded = true;
          this.m_messageHeaderView.Location = new System.Drawing.Point(0, 0);
          this.m_messageHeaderView.Margin = new System.Windows.Forms.Padding(0);
          this.m_messageHeaderView.Name = "m_messageHeaderView";
          this.m_messageHeaderView.Size = new System.Drawing.Size(0, 0);
          this.m_messageHeaderView.TabIndex = 0;
          this.m_messageHeaderView.ViewContainer = null;
          this.m_messageHeaderView.ViewParent = null;

          // 
          // tabPageMIMEView
          // 
          this.tabPageMIMEView.BackColor = System.Drawing.Color.Transparent;
          this.tabPageMIMEView.Controls.Add(this.m_mimeView);
          this.tabPageMIMEView.Location = new System.Drawing.Point(4, 34);
          this.tabPageMIMEView.Margin = new System.Windows.Forms.Padding(0);
          this.tabPageMIMEView.Name = "tabPageMIMEView";
          this.tabPageMIMEView.Size = new System.Drawing.Size(0, 0);
          this.tabPageMIMEView.TabIndex = 4;
          this.tabPageMIMEView.Text = "tabPageMIMEView";
          this.tabPageMIMEView.ToolTipText = "tabPageMIMEView";
          // 
          // m_mimeView
          // 
          this.m_mimeView.AutoScroll = true;
          this.m_mimeView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
          this.m_mimeView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.m_mimeView.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_mimeView.IsDisplayed = false;
          this.m_mimeView.IsViewAlreadyLoaded = false;
          this.m_mimeView.Location = new System.Drawing.Point(0, 0);
          this.m_mimeView.Margin = new System.Windows.Forms.Padding(0);
          this.m_mimeView.Name = "m_mimeView";
          this.m_mimeView.Size = new System.Drawing.Size(0, 0);
          this.m_mimeView.TabIndex = 0;
          this.m_mimeView.ViewContainer = null;
          this.m_mimeView.ViewParent = null;
          // 
          // tabPageHTMLView
          // 
          this.tabPageHTMLView.BackColor = System.Drawing.Color.Transparent;
          this.tabPageHTMLView.Controls.Add(this.m_htmlView);
          this.tabPageHTMLView.Location = new System.Drawing.Point(4, 34);
          this.tabPageHTMLView.Margin = new System.Windows.Forms.Padding(0);
          this.tabPageHTMLView.Name = "tabPageHTMLView";
          this.tabPageHTMLView.Size = new System.Drawing.Size(0, 0);
          this.tabPageHTMLView.TabIndex = 5;
          this.tabPageHTMLView.Text = "tabPageHTMLView";
          this.tabPageHTMLView.ToolTipText = "tabPageHTMLView";
          // 
          // m_htmlView
          // 
          this.m_htmlView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
          this.m_htmlView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.m_htmlView.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_htmlView.IsDisplayed = false;
          this.m_htmlView.IsViewAlreadyLoaded = false;
          this.m_htmlView.Location = new System.Drawing.Point(0, 0);
          this.m_htmlView.Margin = new System.Windows.Forms.Padding(0);
          this.m_htmlView.Name = "m_htmlView";
          this.m_htmlView.Size = new System.Drawing.Size(0, 0);
          this.m_htmlView.TabIndex = 0;
          this.m_htmlView.ViewContainer = null;
          this.m_htmlView.ViewParent = null;
          // 
          // tabPageRTFView
          // 
          this.tabPageRTFView.BackColor = System.Drawing.Color.Transparent;
          this.tabPageRTFView.Controls.Add(this.m_rtfView);
          this.tabPageRTFView.Location = new System.Drawing.Point(4, 34);
          this.tabPageRTFView.Margin = new System.Windows.Forms.Padding(0);
          this.tabPageRTFView.Name = "tabPageRTFView";
          this.tabPageRTFView.Size = new System.Drawing.Size(0, 0);
          this.tabPageRTFView.TabIndex = 6;
          this.tabPageRTFView.Text = "tabPageRTFView";
          this.tabPageRTFView.ToolTipText = "tabPageRTFView";
          // 
          // m_rtfView
          // 
          this.m_rtfView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
          this.m_rtfView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.m_rtfView.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_rtfView.IsDisplayed = false;
          this.m_rtfView.IsViewAlreadyLoaded = false;
          this.m_rtfView.Location = new System.Drawing.Point(0, 0);
          this.m_rtfView.Margin = new System.Windows.Forms.Padding(0);
          this.m_rtfView.Name = "m_rtfView";
          this.m_rtfView.Size = new System.Drawing.Size(0, 0);
          this.m_rtfView.TabIndex = 0;
          this.m_rtfView.ViewContainer = null;
          this.m_rtfView.ViewParent = null;
          // 
          // tabPageAttachmentView
          // 
          this.tabPageAttachmentView.BackColor = System.Drawing.Color.White;
          this.tabPageAttachmentView.Controls.Add(this.m_attachmentView);
          this.tabPageAttachmentView.Location = new System.Drawing.Point(4, 34);
          this.tabPageAttachmentView.Margin = new System.Windows.Forms.Padding(0);
          this.tabPageAttachmentView.Name = "tabPageAttachmentView";
          this.tabPageAttachmentView.Size = new System.Drawing.Size(0, 0);
          this.tabPageAttachmentView.TabIndex = 7;
          this.tabPageAttachmentView.Text = "tabPageAttachmentView";
          this.tabPageAttachmentView.ToolTipText = "tabPageAttachmentView";
          // 
          // m_attachmentView
          // 
          this.m_attachmentView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
          this.m_attachmentView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.m_attachmentView.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_attachmentView.IsDisplayed = false;
          this.m_attachmentView.IsViewAlreadyLoaded = true;
          this.m_attachmentView.Location = new System.Drawing.Point(0, 0);
          this.m_attachmentView.Margin = new System.Windows.Forms.Padding(0);
          this.m_attachmentView.Name = "m_attachmentView";
          this.m_attachmentView.Size = new System.Drawing.Size(0, 0);
          this.m_attachmentView.TabIndex = 0;
          this.m_attachmentView.ViewContainer = null;
          this.m_attachmentView.ViewParent = null;
          // 
          // tabPageEmailHopView
          // 
          this.tabPageEmailHopView.BackColor = System.Drawing.Color.Transparent;
          this.tabPageEmailHopView.Controls.Add(this.m_emailHopView);
          this.tabPageEmailHopView.Location = new System.Drawing.Point(4, 34);
          this.tabPageEmailHopView.Name = "tabPageEmailHopView";
          this.tabPageEmailHopView.Size = new System.Drawing.Size(0, 0);
          this.tabPageEmailHopView.TabIndex = 8;
          this.tabPageEmailHopView.Text = "Email Hop View";
          this.tabPageEmailHopView.ToolTipText = "Email Hop View";
          // 
          // m_emailHopView
          // 
          this.m_emailHopView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.m_emailHopView.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_emailHopView.IsDisplayed = false;
          this.m_emailHopView.IsViewAlreadyLoaded = false;
          this.m_emailHopView.Location = new System.Drawing.Point(0, 0);
          this.m_emailHopView.Margin = new System.Windows.Forms.Padding(0);
          this.m_emailHopView.Name = "m_emailHopView";
          this.m_emailHopView.Size = new System.Drawing.Size(0, 0);
          this.m_emailHopView.TabIndex = 0;
          this.m_emailHopView.ViewContainer = null;
          this.m_emailHopView.ViewParent = null;
          // 
          // tabPageHierarchicalView
          // 
          this.tabPageHierarchicalView.BackColor = System.Drawing.Color.Transparent;
          this.tabPageHierarchicalView.Controls.Add(this.m_hierarchicalView);
          this.tabPageHierarchicalView.Location = new System.Drawing.Point(4, 34);
          this.tabPageHierarchicalView.Name = "tabPageHierarchicalView";
          this.tabPageHierarchicalView.Padding = new System.Windows.Forms.Padding(3);
          this.tabPageHierarchicalView.Size = new System.Drawing.Size(0, 0);
          this.tabPageHierarchicalView.TabIndex = 9;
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
          // tabPageMailImportanceView
          // 
          this.tabPageMailImportanceView.BackColor = System.Drawing.Color.Transparent;
          this.tabPageMailImportanceView.Controls.Add(this.m_mailImportanceView);
          this.tabPageMailImportanceView.Location = new System.Drawing.Point(4, 34);
          this.tabPageMailImportanceView.Name = "tabPageMailImportanceView";
          this.tabPageMailImportanceView.Size = new System.Drawing.Size(0, 0);
          this.tabPageMailImportanceView.TabIndex = 10;
          this.tabPageMailImportanceView.Text = "Mail Importance View";
          this.tabPageMailImportanceView.ToolTipText = "Mail Importance View";
          // 
          // m_mailImportanceView
          // 
          this.m_mailImportanceView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.m_mailImportanceView.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_mailImportanceView.IsDisplayed = false;
          this.m_mailImportanceView.IsViewAlreadyLoaded = false;
          this.m_mailImportanceView.Location = new System.Drawing.Point(0, 0);
          this.m_mailImportanceView.Margin = new System.Windows.Forms.Padding(0);
          this.m_mailImportanceView.Name = "m_mailImportanceView";
          this.m_mailImportanceView.Size = new System.Drawing.Size(0, 0);
          this.m_mailImportanceView.TabIndex = 0;
          this.m_mailImportanceView.ViewContainer = null;
          this.m_mailImportanceView.ViewParent = null;
          // 
          // SysMailPreviewTabControl
          // 
          this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
          this.Name = "SysMailPreviewTabControl";
          this.Size = new System.Drawing.Size(0, 0);
          this.Load += new System.EventHandler(this.SysMailPreviewTabControl_Load);
          this.m_tabControl.ResumeLayout(false);
          this.tabPageMessageHeaderView.ResumeLayout(false);
          this.tabPageMIMEView.ResumeLayout(false);
          this.tabPageHTMLView.ResumeLayout(false);
          this.tabPageRTFView.ResumeLayout(false);
          this.tabPageAttachmentView.ResumeLayout(false);
          this.tabPageEmailHopView.ResumeLayout(false);
          this.tabPageHierarchicalView.ResumeLayout(false);
          this.tabPageMailImportanceView.ResumeLayout(false);
          this.ResumeLayout(false);

        }
        #endregion 'End of generated code' Region

    }//class ends
}
