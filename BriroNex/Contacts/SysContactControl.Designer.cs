namespace GalneVan.Widgets.BriroNex.Contacts {
    partial class SysContactControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysContactControl));
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.pblSwitchBtn = new System.Windows.Forms.Panel();
            this.btnSwitchView = new System.Windows.Forms.Button();
            this.toolStripViews = new System.Windows.Forms.ToolStrip();
            this.BtnSwitchViews = new System.Windows.Forms.ToolStripDropDownButton();
            this.BusinessCard = new System.Windows.Forms.ToolStripMenuItem();
            this.ListView = new System.Windows.Forms.ToolStripMenuItem();
            this.lblContactName = new System.Windows.Forms.Label();
            this.pbxContact = new System.Windows.Forms.PictureBox();
            this.toolTipBtnSwitch = new System.Windows.Forms.ToolTip(this.components);
            this.AttachmentImageList = new System.Windows.Forms.ImageList(this.components);
            this.tblMain.SuspendLayout();
            this.pblSwitchBtn.SuspendLayout();
            this.toolStripViews.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxContact)).BeginInit();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            this.tblMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.pblSwitchBtn, 0, 0);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 2;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Size = new System.Drawing.Size(742, 607);
            this.tblMain.TabIndex = 0;
            // 
            // pblSwitchBtn
            // 
            this.pblSwitchBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pblSwitchBtn.BackgroundImage")));
            this.pblSwitchBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pblSwitchBtn.Controls.Add(this.btnSwitchView);
            this.pblSwitchBtn.Controls.Add(this.toolStripViews);
            this.pblSwitchBtn.Controls.Add(this.lblContactName);
            this.pblSwitchBtn.Controls.Add(this.pbxContact);
            this.pblSwitchBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pblSwitchBtn.Location = new System.Drawing.Point(0, 0);
            this.pblSwitchBtn.Margin = new System.Windows.Forms.Padding(0);
            this.pblSwitchBtn.Name = "pblSwitchBtn";
            this.pblSwitchBtn.Size = new System.Drawing.Size(742, 32);
            this.pblSwitchBtn.TabIndex = 0;
            // 
            // btnSwitchView
            // 
            this.btnSwitchView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSwitchView.BackColor = System.Drawing.Color.Transparent;
            this.btnSwitchView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSwitchView.BackgroundImage")));
            this.btnSwitchView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSwitchView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSwitchView.FlatAppearance.BorderSize = 0;
            this.btnSwitchView.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSwitchView.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSwitchView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSwitchView.ForeColor = System.Drawing.Color.Transparent;
            this.btnSwitchView.Location = new System.Drawing.Point(577, 3);
            this.btnSwitchView.Name = "btnSwitchView";
            this.btnSwitchView.Size = new System.Drawing.Size(30, 28);
            this.btnSwitchView.TabIndex = 16;
            this.toolTipBtnSwitch.SetToolTip(this.btnSwitchView, "Switch View");
            this.btnSwitchView.UseVisualStyleBackColor = false;
            this.btnSwitchView.Visible = false;
            this.btnSwitchView.Click += new System.EventHandler(this.btnSwitchView_Click);
            // 
            // toolStripViews
            // 
            this.toolStripViews.AllowMerge = false;
            this.toolStripViews.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStripViews.BackColor = System.Drawing.Color.Transparent;
            this.toolStripViews.CanOverflow = false;
            this.toolStripViews.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripViews.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStripViews.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStripViews.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripViews.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnSwitchViews});
            this.toolStripViews.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripViews.Location = new System.Drawing.Point(670, 6);
            this.toolStripViews.Name = "toolStripViews";
            this.toolStripViews.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripViews.Size = new System.Drawing.Size(68, 20);
            this.toolStripViews.Stretch = true;
            this.toolStripViews.TabIndex = 16;
            this.toolStripViews.Text = "Views";
            // 
            // BtnSwitchViews
            // 
            this.BtnSwitchViews.BackColor = System.Drawing.Color.Transparent;
            this.BtnSwitchViews.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnSwitchViews.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BusinessCard,
            this.ListView});
            this.BtnSwitchViews.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnSwitchViews.Image = ((System.Drawing.Image)(resources.GetObject("BtnSwitchViews.Image")));
            this.BtnSwitchViews.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnSwitchViews.Margin = new System.Windows.Forms.Padding(0);
            this.BtnSwitchViews.MergeAction = System.Windows.Forms.MergeAction.Remove;
            this.BtnSwitchViews.MergeIndex = 0;
            this.BtnSwitchViews.Name = "BtnSwitchViews";
            this.BtnSwitchViews.Overflow = System.Windows.Forms.ToolStripItemOverflow.Always;
            this.BtnSwitchViews.Size = new System.Drawing.Size(68, 20);
            this.BtnSwitchViews.Text = "Views";
            this.BtnSwitchViews.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            // 
            // BusinessCard
            // 
            this.BusinessCard.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BusinessCard.Image = ((System.Drawing.Image)(resources.GetObject("BusinessCard.Image")));
            this.BusinessCard.Name = "BusinessCard";
            this.BusinessCard.Size = new System.Drawing.Size(152, 22);
            this.BusinessCard.Text = "Business Card";
            this.BusinessCard.Click += new System.EventHandler(this.BusinessCard_Click);
            // 
            // ListView
            // 
            this.ListView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListView.Image = ((System.Drawing.Image)(resources.GetObject("ListView.Image")));
            this.ListView.Name = "ListView";
            this.ListView.Size = new System.Drawing.Size(152, 22);
            this.ListView.Text = "List View";
            this.ListView.Click += new System.EventHandler(this.ListView_Click);
            // 
            // lblContactName
            // 
            this.lblContactName.AutoSize = true;
            this.lblContactName.BackColor = System.Drawing.Color.Transparent;
            this.lblContactName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblContactName.Location = new System.Drawing.Point(33, 8);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(51, 13);
            this.lblContactName.TabIndex = 15;
            this.lblContactName.Text = "Contact";
            // 
            // pbxContact
            // 
            this.pbxContact.BackColor = System.Drawing.Color.Transparent;
            this.pbxContact.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbxContact.BackgroundImage")));
            this.pbxContact.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxContact.ErrorImage = null;
            this.pbxContact.Location = new System.Drawing.Point(9, 6);
            this.pbxContact.Name = "pbxContact";
            this.pbxContact.Size = new System.Drawing.Size(18, 18);
            this.pbxContact.TabIndex = 14;
            this.pbxContact.TabStop = false;
            // 
            // AttachmentImageList
            // 
            this.AttachmentImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("AttachmentImageList.ImageStream")));
            this.AttachmentImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.AttachmentImageList.Images.SetKeyName(0, "Attachment");
            this.AttachmentImageList.Images.SetKeyName(1, "Empty");
            // 
            // SysContactControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SysContactControl";
            this.Size = new System.Drawing.Size(742, 607);
            this.Load += new System.EventHandler(this.SysContactControl_Load);
            this.tblMain.ResumeLayout(false);
            this.pblSwitchBtn.ResumeLayout(false);
            this.pblSwitchBtn.PerformLayout();
            this.toolStripViews.ResumeLayout(false);
            this.toolStripViews.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxContact)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.Panel pblSwitchBtn;
        private System.Windows.Forms.Label lblContactName;
        private System.Windows.Forms.PictureBox pbxContact;
        private System.Windows.Forms.Button btnSwitchView;
        private System.Windows.Forms.ToolTip toolTipBtnSwitch;
        private System.Windows.Forms.ImageList AttachmentImageList;
        private System.Windows.Forms.ToolStrip toolStripViews;
        private System.Windows.Forms.ToolStripDropDownButton BtnSwitchViews;
        private System.Windows.Forms.ToolStripMenuItem BusinessCard;
        private System.Windows.Forms.ToolStripMenuItem ListView;
    }
}
