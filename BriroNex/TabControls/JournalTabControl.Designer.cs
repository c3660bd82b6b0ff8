namespace GalneVan.Widgets.BriroNex.TabControls
{
    partial class JournalTabControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Attachments = new System.Windows.Forms.TabPage();
            this.attachmentView1 = new GalneVan.Widgets.BriroNex.TabPages.View.AttachmentView();
            this.Journal = new System.Windows.Forms.TabPage();
            this.journalView1 = new GalneVan.Widgets.BriroNex.TabPages.View.JournalView();
            this.m_tabControl.SuspendLayout();
            this.Attachments.SuspendLayout();
            this.Journal.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.Journal);
            this.m_tabControl.Controls.Add(this.Attachments);
            this.m_tabControl.Size = new System.Drawing.Size(0, 0);
            this.m_tabControl.Controls.SetChildIndex(this.Attachments, 0);
            this.m_tabControl.Controls.SetChildIndex(this.Journal, 0);
            // 
            // Attachments
            // 
            this.Attachments.BackColor = System.Drawing.Color.Transparent;
            this.Attachments.Controls.Add(this.attachmentView1);
            this.Attachments.Location = new System.Drawing.Point(4, 34);
            this.Attachments.Name = "Attachments";
            this.Attachments.Size = new System.Drawing.Size(0, 0);
            this.Attachments.TabIndex = 4;
            this.Attachments.Text = "Attachment";
            this.Attachments.ToolTipText = "Attachment";
            // 
            // attachmentView1
            // 
            this.attachmentView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.attachmentView1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.attachmentView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attachmentView1.IsDisplayed = false;
            this.attachmentView1.IsViewAlreadyLoaded = false;
            this.attachmentView1.Location = new System.Drawing.Point(0, 0);
            this.attachmentView1.Margin = new System.Windows.Forms.Padding(0);
            this.attachmentView1.Name = "attachmentView1";
            this.attachmentView1.Size = new System.Drawing.Size(0, 0);
            this.attachmentView1.TabIndex = 0;
            this.attachmentView1.ViewContainer = null;
            this.attachmentView1.ViewParent = null;
            // 
            // Journal
            // 
            this.Journal.BackColor = System.Drawing.Color.White;
            this.Journal.Controls.Add(this.journalView1);
            this.Journal.Location = new System.Drawing.Point(4, 34);
            this.Journal.Name = "Journal";
            this.Journal.Size = new System.Drawing.Size(0, 0);
            this.Journal.TabIndex = 5;
            this.Journal.Text = "Journal";
            this.Journal.ToolTipText = "Journal";
            // 
            // journalView1
            // 
            this.journalView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.journalView1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.journalView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.journalView1.IsDisplayed = false;
            this.journalView1.IsViewAlreadyLoaded = false;
            this.journalView1.Location = new System.Drawing.Point(0, 0);
            this.journalView1.Margin = new System.Windows.Forms.Padding(0);
            this.journalView1.Name = "journalView1";
            this.journalView1.Size = new System.Drawing.Size(0, 0);
            this.journalView1.TabIndex = 0;
            this.journalView1.ViewContainer = null;
            this.journalView1.ViewParent = null;
            // 
            // JournalTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "JournalTabControl";
            this.Size = new System.Drawing.Size(0, 0);
            this.Load += new System.EventHandler(this.JournalTabControl_Load);
            this.m_tabControl.ResumeLayout(false);
            this.Attachments.ResumeLayout(false);
            this.Journal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion


        private System.Windows.Forms.TabPage Journal;
        private GalneVan.Widgets.BriroNex.TabPages.View.JournalView journalView1;
        private System.Windows.Forms.TabPage Attachments;
        private GalneVan.Widgets.BriroNex.TabPages.View.AttachmentView attachmentView1;

    }
}
