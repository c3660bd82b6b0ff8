namespace ExportModule.UserControls
{
    partial class CategoryControl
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
            this.sysPanel1 = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysGrpCategory = new GalneVan.Tools.SysGroupBox.SysGroupBox();
            this.sysLblError = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysChkFilterCategories = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.sysChkBxNotes = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.sysChkBxMail = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.sysChkBxCalenders = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.sysChkBxTask = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.sysChkBxJournals = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.sysChkBxContacts = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.sysPanel1.SuspendLayout();
            this.sysGrpCategory.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysPanel1
            // 
            this.sysPanel1.Controls.Add(this.sysGrpCategory);
            this.sysPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel1.DoubleBuffer = false;
            this.sysPanel1.IsCurledEdge = false;
            this.sysPanel1.Location = new System.Drawing.Point(0, 0);
            this.sysPanel1.Movable = false;
            this.sysPanel1.Name = "sysPanel1";
            this.sysPanel1.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.MyEnum.Off;
            this.sysPanel1.Size = new System.Drawing.Size(736, 127);
            this.sysPanel1.TabIndex = 0;
            // 
            // sysGrpCategory
            // 
            this.sysGrpCategory.Controls.Add(this.sysLblError);
            this.sysGrpCategory.Controls.Add(this.sysChkFilterCategories);
            this.sysGrpCategory.Controls.Add(this.sysChkBxNotes);
            this.sysGrpCategory.Controls.Add(this.sysChkBxMail);
            this.sysGrpCategory.Controls.Add(this.sysChkBxCalenders);
            this.sysGrpCategory.Controls.Add(this.sysChkBxTask);
            this.sysGrpCategory.Controls.Add(this.sysChkBxJournals);
            this.sysGrpCategory.Controls.Add(this.sysChkBxContacts);
            this.sysGrpCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysGrpCategory.GroupBoxBorderColor = System.Drawing.Color.Empty;
            this.sysGrpCategory.Location = new System.Drawing.Point(0, 0);
            this.sysGrpCategory.Name = "sysGrpCategory";
            this.sysGrpCategory.Size = new System.Drawing.Size(736, 127);
            this.sysGrpCategory.TabIndex = 0;
            this.sysGrpCategory.TabStop = false;
            this.sysGrpCategory.Text = "                          ";
            this.sysGrpCategory.Validated += new System.EventHandler(this.sysGrpCategory_Validated);
            // 
            // sysLblError
            // 
            this.sysLblError.AutoSize = true;
            this.sysLblError.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblError.ForeColor = System.Drawing.Color.Red;
            this.sysLblError.Location = new System.Drawing.Point(122, 102);
            this.sysLblError.Movable = false;
            this.sysLblError.Name = "sysLblError";
            this.sysLblError.Size = new System.Drawing.Size(181, 13);
            this.sysLblError.TabIndex = 35;
            this.sysLblError.Text = "Please select atleast one category.";
            this.sysLblError.Visible = false;
            // 
            // sysChkFilterCategories
            // 
            this.sysChkFilterCategories.AutoSize = true;
            this.sysChkFilterCategories.Location = new System.Drawing.Point(6, 1);
            this.sysChkFilterCategories.Name = "sysChkFilterCategories";
            this.sysChkFilterCategories.Size = new System.Drawing.Size(15, 14);
            this.sysChkFilterCategories.TabIndex = 34;
            this.sysChkFilterCategories.UseVisualStyleBackColor = true;
            this.sysChkFilterCategories.CheckedChanged += new System.EventHandler(this.sysChkFilterCategories_CheckedChanged);
            // 
            // sysChkBxNotes
            // 
            this.sysChkBxNotes.AutoSize = true;
            this.sysChkBxNotes.Enabled = false;
            this.sysChkBxNotes.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysChkBxNotes.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysChkBxNotes.Location = new System.Drawing.Point(493, 73);
            this.sysChkBxNotes.Name = "sysChkBxNotes";
            this.sysChkBxNotes.Size = new System.Drawing.Size(56, 17);
            this.sysChkBxNotes.TabIndex = 33;
            this.sysChkBxNotes.Text = "Notes";
            this.sysChkBxNotes.UseVisualStyleBackColor = true;
            this.sysChkBxNotes.CheckedChanged += new System.EventHandler(this.sysChkBxMail_CheckedChanged_1);
            // 
            // sysChkBxMail
            // 
            this.sysChkBxMail.AutoSize = true;
            this.sysChkBxMail.Enabled = false;
            this.sysChkBxMail.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysChkBxMail.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysChkBxMail.Location = new System.Drawing.Point(125, 31);
            this.sysChkBxMail.Name = "sysChkBxMail";
            this.sysChkBxMail.Size = new System.Drawing.Size(48, 17);
            this.sysChkBxMail.TabIndex = 28;
            this.sysChkBxMail.Text = "Mail";
            this.sysChkBxMail.UseVisualStyleBackColor = true;                        
            this.sysChkBxMail.CheckedChanged += new System.EventHandler(this.sysChkBxMail_CheckedChanged_1);
            // 
            // sysChkBxCalenders
            // 
            this.sysChkBxCalenders.AutoSize = true;
            this.sysChkBxCalenders.BackColor = System.Drawing.Color.Transparent;
            this.sysChkBxCalenders.Enabled = false;
            this.sysChkBxCalenders.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysChkBxCalenders.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysChkBxCalenders.Location = new System.Drawing.Point(493, 31);
            this.sysChkBxCalenders.Name = "sysChkBxCalenders";
            this.sysChkBxCalenders.Size = new System.Drawing.Size(77, 17);
            this.sysChkBxCalenders.TabIndex = 32;
            this.sysChkBxCalenders.Text = "Calendars";
            this.sysChkBxCalenders.UseVisualStyleBackColor = false;
            this.sysChkBxCalenders.CheckedChanged += new System.EventHandler(this.sysChkBxMail_CheckedChanged_1);
            // 
            // sysChkBxTask
            // 
            this.sysChkBxTask.AutoSize = true;
            this.sysChkBxTask.Enabled = false;
            this.sysChkBxTask.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysChkBxTask.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysChkBxTask.Location = new System.Drawing.Point(125, 73);
            this.sysChkBxTask.Name = "sysChkBxTask";
            this.sysChkBxTask.Size = new System.Drawing.Size(48, 17);
            this.sysChkBxTask.TabIndex = 29;
            this.sysChkBxTask.Text = "Task";
            this.sysChkBxTask.UseVisualStyleBackColor = true;
            this.sysChkBxTask.CheckedChanged += new System.EventHandler(this.sysChkBxMail_CheckedChanged_1);
            // 
            // sysChkBxJournals
            // 
            this.sysChkBxJournals.AutoSize = true;
            this.sysChkBxJournals.Enabled = false;
            this.sysChkBxJournals.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysChkBxJournals.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysChkBxJournals.Location = new System.Drawing.Point(299, 73);
            this.sysChkBxJournals.Name = "sysChkBxJournals";
            this.sysChkBxJournals.Size = new System.Drawing.Size(69, 17);
            this.sysChkBxJournals.TabIndex = 31;
            this.sysChkBxJournals.Text = "Journals";
            this.sysChkBxJournals.UseVisualStyleBackColor = true;
            this.sysChkBxJournals.CheckedChanged += new System.EventHandler(this.sysChkBxMail_CheckedChanged_1);
            // 
            // sysChkBxContacts
            // 
            this.sysChkBxContacts.AutoSize = true;
            this.sysChkBxContacts.Enabled = false;
            this.sysChkBxContacts.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysChkBxContacts.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysChkBxContacts.Location = new System.Drawing.Point(299, 31);
            this.sysChkBxContacts.Name = "sysChkBxContacts";
            this.sysChkBxContacts.Size = new System.Drawing.Size(71, 17);
            this.sysChkBxContacts.TabIndex = 30;
            this.sysChkBxContacts.Text = "Contacts";
            this.sysChkBxContacts.UseVisualStyleBackColor = true;
            this.sysChkBxContacts.CheckedChanged += new System.EventHandler(this.sysChkBxMail_CheckedChanged_1);
            // 
            // CategoryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sysPanel1);
            this.Name = "CategoryControl";
            this.Size = new System.Drawing.Size(736, 127);
            this.sysPanel1.ResumeLayout(false);
            this.sysGrpCategory.ResumeLayout(false);
            this.sysGrpCategory.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private GalneVan.Tools.SysPanel.SysPanel sysPanel1;
        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGrpCategory;
        public GalneVan.Tools.SysCheckBox.SysCheckBox sysChkFilterCategories;
        internal GalneVan.Tools.SysCheckBox.SysCheckBox sysChkBxNotes;
        internal GalneVan.Tools.SysCheckBox.SysCheckBox sysChkBxMail;
        internal GalneVan.Tools.SysCheckBox.SysCheckBox sysChkBxCalenders;
        internal GalneVan.Tools.SysCheckBox.SysCheckBox sysChkBxTask;
        internal GalneVan.Tools.SysCheckBox.SysCheckBox sysChkBxJournals;
        internal GalneVan.Tools.SysCheckBox.SysCheckBox sysChkBxContacts;
        private GalneVan.Tools.SysLabel.SysLabel sysLblError;
    }
}
