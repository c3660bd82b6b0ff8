namespace GalneVan.Widgets.BriroNex.TabControls
{
    partial class TaskTabControl : SysPreviewTabControl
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
            this.tabPage_Task = new System.Windows.Forms.TabPage();
            this.taskView1 = new GalneVan.Widgets.BriroNex.TabPages.View.TaskView();
            this.viewUserControl1 = new GalneVan.Widgets.BriroNex.TabPages.View.ViewUserControl();
            this.tabPage_Attachment = new System.Windows.Forms.TabPage();
            this.attachmentView1 = new GalneVan.Widgets.BriroNex.TabPages.View.AttachmentView();
            this.m_tabControl.SuspendLayout();
            this.tabPage_Task.SuspendLayout();
            this.tabPage_Attachment.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.tabPage_Task);
            this.m_tabControl.Controls.Add(this.tabPage_Attachment);
            this.m_tabControl.Size = new System.Drawing.Size(997, 578);
            this.m_tabControl.Controls.SetChildIndex(this.tabPage_Attachment, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPage_Task, 0);
            // 
            // tabPage_Task
            // 
            this.tabPage_Task.BackColor = System.Drawing.Color.Transparent;
            this.tabPage_Task.Controls.Add(this.taskView1);
            this.tabPage_Task.Controls.Add(this.viewUserControl1);
            this.tabPage_Task.Location = new System.Drawing.Point(4, 34);
            this.tabPage_Task.Name = "tabPage_Task";
            this.tabPage_Task.Size = new System.Drawing.Size(0, 0);
            this.tabPage_Task.TabIndex = 4;
            this.tabPage_Task.Text = "Task";
            this.tabPage_Task.ToolTipText = "Task";
            // 
            // taskView1
            // 
            this.taskView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.taskView1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.taskView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskView1.IsDisplayed = false;
            this.taskView1.IsViewAlreadyLoaded = false;
            this.taskView1.Location = new System.Drawing.Point(0, 0);
            this.taskView1.Margin = new System.Windows.Forms.Padding(0);
            this.taskView1.Name = "taskView1";
            this.taskView1.Size = new System.Drawing.Size(0, 0);
            this.taskView1.TabIndex = 1;
            this.taskView1.ViewContainer = null;
            this.taskView1.ViewParent = null;
            // 
            // viewUserControl1
            // 
            this.viewUserControl1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.viewUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewUserControl1.IsDisplayed = false;
            this.viewUserControl1.IsViewAlreadyLoaded = false;
            this.viewUserControl1.Location = new System.Drawing.Point(0, 0);
            this.viewUserControl1.Margin = new System.Windows.Forms.Padding(0);
            this.viewUserControl1.Name = "viewUserControl1";
            this.viewUserControl1.Size = new System.Drawing.Size(0, 0);
            this.viewUserControl1.TabIndex = 0;
            this.viewUserControl1.ViewContainer = null;
            this.viewUserControl1.ViewParent = null;
            // 
            // tabPage_Attachment
            // 
            this.tabPage_Attachment.BackColor = System.Drawing.Color.White;
            this.tabPage_Attachment.Controls.Add(this.attachmentView1);
            this.tabPage_Attachment.Location = new System.Drawing.Point(4, 34);
            this.tabPage_Attachment.Name = "tabPage_Attachment";
            this.tabPage_Attachment.Size = new System.Drawing.Size(0, 0);
            this.tabPage_Attachment.TabIndex = 5;
            this.tabPage_Attachment.Text = "Attachment";
            this.tabPage_Attachment.ToolTipText = "Attachment";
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
            // TaskTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TaskTabControl";
            this.Size = new System.Drawing.Size(997, 578);
            this.Load += new System.EventHandler(this.TaskTabControl_Load);
            this.m_tabControl.ResumeLayout(false);
            this.tabPage_Task.ResumeLayout(false);
            this.tabPage_Attachment.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tabPage_Task;
        private System.Windows.Forms.TabPage tabPage_Attachment;
        private TabPages.View.ViewUserControl viewUserControl1;
        private TabPages.View.TaskView taskView1;
        private TabPages.View.AttachmentView attachmentView1;
    }
}
