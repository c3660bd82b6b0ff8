using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabPages.View;
using GalneVan.Widgets.BriroNex.TabControls.Presenter;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;

namespace GalneVan.Widgets.BriroNex.TabControls
{
    public partial class SysDocumentPreviewTabControl
    {
        // Clean up any resources being used.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            DisposeMembers();
            DisposeTabs();
            DisposeAll(this.Controls);
            base.Dispose(disposing);
        }

        #region [ Contructors ]

        // This method is required for Windows Forms designer support.
        // Do not change the method contents inside the source code editor. The Forms designer might
        // not be able to load this method if it was changed manually.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {

            this.tabPageDocumentPropertiesView = new System.Windows.Forms.TabPage();
            this.m_documentPropertiesView = new GalneVan.Widgets.BriroNex.TabPages.View.PropertiesView();
            this.tabPageNormalDocumentView = new System.Windows.Forms.TabPage();
            this.m_normalDocumentView = new GalneVan.Widgets.BriroNex.TabPages.View.NormalAttachmentView();
            this.tabPageHierarchicalView = new System.Windows.Forms.TabPage();
            this.m_hierarchicalView = new GalneVan.Widgets.BriroNex.TabPages.View.HierarchicalView();
            this.tabPageGpsLocation = new System.Windows.Forms.TabPage();
            this.m_GpsLocation = new GalneVan.Widgets.BriroNex.TabPages.View.GPSLocation();
            this.m_tabControl.SuspendLayout();
            this.tabPageDocumentPropertiesView.SuspendLayout();
            this.tabPageNormalDocumentView.SuspendLayout();
            this.tabPageHierarchicalView.SuspendLayout();
            this.tabPageGpsLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 

            this.m_tabControl.Controls.Add(this.tabPageNormalDocumentView);
            this.m_tabControl.Controls.Add(this.tabPageDocumentPropertiesView);
            this.m_tabControl.Controls.Add(this.tabPageHierarchicalView);
            this.m_tabControl.Controls.Add(this.tabPageGpsLocation);
            this.m_tabControl.Size = new System.Drawing.Size(1045, 580);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageGpsLocation, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageHierarchicalView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageDocumentPropertiesView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageNormalDocumentView, 0);
            // 
            // tabPageDocumentPropertiesView
            // 
            this.tabPageDocumentPropertiesView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageDocumentPropertiesView.Controls.Add(this.m_documentPropertiesView);
            this.tabPageDocumentPropertiesView.Location = new System.Drawing.Point(4, 34);
            this.tabPageDocumentPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageDocumentPropertiesView.Name = "tabPageDocumentPropertiesView";
            this.tabPageDocumentPropertiesView.Size = new System.Drawing.Size(1037, 542);
            this.tabPageDocumentPropertiesView.TabIndex = 3;
            this.tabPageDocumentPropertiesView.Text = "tabPageAttachmentPropertiesView";
            this.tabPageDocumentPropertiesView.ToolTipText = "tabPageAttachmentPropertiesView";
            // 
            // m_documentPropertiesView
            // 
            this.m_documentPropertiesView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_documentPropertiesView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_documentPropertiesView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_documentPropertiesView.IsDisplayed = false;
            this.m_documentPropertiesView.IsViewAlreadyLoaded = true;
            this.m_documentPropertiesView.Location = new System.Drawing.Point(0, 0);
            this.m_documentPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.m_documentPropertiesView.Name = "m_documentPropertiesView";
            this.m_documentPropertiesView.Size = new System.Drawing.Size(1037, 542);
            this.m_documentPropertiesView.TabIndex = 0;
            this.m_documentPropertiesView.ViewContainer = null;
            this.m_documentPropertiesView.ViewParent = null;
            // 
            // tabPageNormalDocumentView
            // 
            this.tabPageNormalDocumentView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageNormalDocumentView.Controls.Add(this.m_normalDocumentView);
            this.tabPageNormalDocumentView.Location = new System.Drawing.Point(4, 34);
            this.tabPageNormalDocumentView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageNormalDocumentView.Name = "tabPageNormalDocumentView";
            this.tabPageNormalDocumentView.Size = new System.Drawing.Size(1037, 542);
            this.tabPageNormalDocumentView.TabIndex = 4;
            this.tabPageNormalDocumentView.Text = "tabPageNormalAttachmentView";
            this.tabPageNormalDocumentView.ToolTipText = "tabPageNormalAttachmentView";
            // 
            // m_normalDocumentView
            // 
            this.m_normalDocumentView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_normalDocumentView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_normalDocumentView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_normalDocumentView.IsDisplayed = false;
            this.m_normalDocumentView.IsViewAlreadyLoaded = true;
            this.m_normalDocumentView.Location = new System.Drawing.Point(0, 0);
            this.m_normalDocumentView.Margin = new System.Windows.Forms.Padding(0);
            this.m_normalDocumentView.Name = "m_normalDocumentView";
            this.m_normalDocumentView.Size = new System.Drawing.Size(1037, 542);
            this.m_normalDocumentView.TabIndex = 0;
            this.m_normalDocumentView.ViewContainer = null;
            this.m_normalDocumentView.ViewParent = null;

            // 
            // tabPageHierarchicalView
            // 
            this.tabPageHierarchicalView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageHierarchicalView.Controls.Add(this.m_hierarchicalView);
            this.tabPageHierarchicalView.Location = new System.Drawing.Point(4, 34);
            this.tabPageHierarchicalView.Name = "tabPageHierarchicalView";
            this.tabPageHierarchicalView.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHierarchicalView.Size = new System.Drawing.Size(1037, 542);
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
            this.m_hierarchicalView.Size = new System.Drawing.Size(1031, 536);
            this.m_hierarchicalView.TabIndex = 0;
            this.m_hierarchicalView.ViewContainer = null;
            this.m_hierarchicalView.ViewParent = null;
            // 
            // tabPageGpsLocation
            // 
            this.tabPageGpsLocation.BackColor = System.Drawing.Color.White;
            this.tabPageGpsLocation.Controls.Add(this.m_GpsLocation);
            this.tabPageGpsLocation.Location = new System.Drawing.Point(4, 34);
            this.tabPageGpsLocation.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageGpsLocation.Name = "tabPageGpsLocation";
            this.tabPageGpsLocation.Size = new System.Drawing.Size(1037, 542);
            this.tabPageGpsLocation.TabIndex = 8;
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
            this.m_GpsLocation.Size = new System.Drawing.Size(1037, 542);
            this.m_GpsLocation.TabIndex = 0;
            this.m_GpsLocation.ViewContainer = null;
            this.m_GpsLocation.ViewParent = null; 


            // 
            // SysDocumentPreviewTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SysDocumentPreviewTabControl";
            this.Size = new System.Drawing.Size(1045, 580);
            this.Load += new System.EventHandler(this.SysAttachmentPreviewTabControl_Load);
            this.m_tabControl.ResumeLayout(false);
            this.tabPageDocumentPropertiesView.ResumeLayout(false);
            this.tabPageNormalDocumentView.ResumeLayout(false);
            this.tabPageHierarchicalView.ResumeLayout(false);
            this.tabPageGpsLocation.ResumeLayout(false);
            this.ResumeLayout(false);
            

        }

        #endregion
    }
}
