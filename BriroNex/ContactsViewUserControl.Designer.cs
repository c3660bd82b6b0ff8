namespace GalneVan.Widgets.BriroNex
{
    partial class ContactsViewUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactsViewUserControl));
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Section = new System.Windows.Forms.Panel();
            this.sysTableLayoutPanel1 = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.label_SectionName = new System.Windows.Forms.Label();
            this.pictureBox_SectionIcon = new System.Windows.Forms.PictureBox();
            this.sysBtnExport = new GalneVan.Tools.SysButton.SysButton();
            this.panel_Contact = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_Main.SuspendLayout();
            this.panel_Section.SuspendLayout();
            this.sysTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Main
            // 
            this.tableLayoutPanel_Main.ColumnCount = 1;
            this.tableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Section, 0, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Contact, 0, 1);
            this.tableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Main.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Main.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            this.tableLayoutPanel_Main.RowCount = 2;
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 92F));
            this.tableLayoutPanel_Main.Size = new System.Drawing.Size(448, 377);
            this.tableLayoutPanel_Main.TabIndex = 0;
            // 
            // panel_Section
            // 
            this.panel_Section.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(234)))), ((int)(((byte)(253)))));
            this.panel_Section.Controls.Add(this.sysTableLayoutPanel1);
            this.panel_Section.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Section.Location = new System.Drawing.Point(0, 0);
            this.panel_Section.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Section.Name = "panel_Section";
            this.panel_Section.Size = new System.Drawing.Size(448, 30);
            this.panel_Section.TabIndex = 0;
            // 
            // sysTableLayoutPanel1
            // 
            this.sysTableLayoutPanel1.ColumnCount = 3;
            this.sysTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.sysTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 77.80942F));
            this.sysTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.19058F));
            this.sysTableLayoutPanel1.Controls.Add(this.label_SectionName, 0, 0);
            this.sysTableLayoutPanel1.Controls.Add(this.pictureBox_SectionIcon, 0, 0);
            this.sysTableLayoutPanel1.Controls.Add(this.sysBtnExport, 2, 0);
            this.sysTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.sysTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.sysTableLayoutPanel1.Name = "sysTableLayoutPanel1";
            this.sysTableLayoutPanel1.RowCount = 1;
            this.sysTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sysTableLayoutPanel1.Size = new System.Drawing.Size(448, 30);
            this.sysTableLayoutPanel1.TabIndex = 2;
            // 
            // label_SectionName
            // 
            this.label_SectionName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_SectionName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SectionName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(80)))), ((int)(((byte)(138)))));
            this.label_SectionName.Location = new System.Drawing.Point(20, 0);
            this.label_SectionName.Margin = new System.Windows.Forms.Padding(0);
            this.label_SectionName.Name = "label_SectionName";
            this.label_SectionName.Size = new System.Drawing.Size(367, 30);
            this.label_SectionName.TabIndex = 2;
            this.label_SectionName.Text = "Contacts";
            this.label_SectionName.UseMnemonic = false;
            // 
            // pictureBox_SectionIcon
            // 
            this.pictureBox_SectionIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_SectionIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_SectionIcon.Image")));
            this.pictureBox_SectionIcon.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_SectionIcon.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox_SectionIcon.Name = "pictureBox_SectionIcon";
            this.pictureBox_SectionIcon.Size = new System.Drawing.Size(20, 30);
            this.pictureBox_SectionIcon.TabIndex = 1;
            this.pictureBox_SectionIcon.TabStop = false;
            // 
            // sysBtnExport
            // 
            this.sysBtnExport.AutoSize = true;
            this.sysBtnExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysBtnExport.FlatAppearance.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.sysBtnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.sysBtnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Peru;
            this.sysBtnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysBtnExport.Image = global::GalneVan.Widgets.BriroNex.Properties.Resources.file_convert;
            this.sysBtnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sysBtnExport.Location = new System.Drawing.Point(387, 0);
            this.sysBtnExport.Margin = new System.Windows.Forms.Padding(0);
            this.sysBtnExport.Name = "sysBtnExport";
            this.sysBtnExport.Size = new System.Drawing.Size(61, 30);
            this.sysBtnExport.TabIndex = 2;
            this.sysBtnExport.Text = "Export Selected";
            this.sysBtnExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sysBtnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.sysBtnExport.UseVisualStyleBackColor = true;
            this.sysBtnExport.Click += new System.EventHandler(this.sysBtnExport_Click);
            // 
            // panel_Contact
            // 
            this.panel_Contact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Contact.Location = new System.Drawing.Point(0, 30);
            this.panel_Contact.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Contact.Name = "panel_Contact";
            this.panel_Contact.Size = new System.Drawing.Size(448, 347);
            this.panel_Contact.TabIndex = 1;
            // 
            // ContactsViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ContactsViewUserControl";
            this.Size = new System.Drawing.Size(448, 377);
            this.Load += new System.EventHandler(this.ContactsViewUserControl_Load);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.panel_Section.ResumeLayout(false);
            this.sysTableLayoutPanel1.ResumeLayout(false);
            this.sysTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.Panel panel_Section;
        private System.Windows.Forms.PictureBox pictureBox_SectionIcon;
        private System.Windows.Forms.Label label_SectionName;
        private Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel1;
        private Tools.SysButton.SysButton sysBtnExport;
        private System.Windows.Forms.Panel panel_Contact;
    }
}
