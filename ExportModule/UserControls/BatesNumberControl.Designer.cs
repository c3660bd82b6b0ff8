namespace ExportModule.UserControls
{
    partial class BatesNumberControl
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
            this.sysGrpNumericBates = new GalneVan.Tools.SysGroupBox.SysGroupBox();
            this.sysChkDateStamp = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.sysPanel1 = new GalneVan.Tools.SysPanel.SysPanel();
            this.syslblDateFormat = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysChkBatesNumber = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.sysCmbDateFormat = new GalneVan.Tools.SysComboBox.SysComboBox();
            this.sysLabel3 = new GalneVan.Tools.SysLabel.SysLabel();
            this.syslblDatePosition = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysCmbDatePosition = new GalneVan.Tools.SysComboBox.SysComboBox();
            this.sysCmbNumericPosition = new GalneVan.Tools.SysComboBox.SysComboBox();
            this.IncrementBy = new System.Windows.Forms.NumericUpDown();
            this.sysLabel2 = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysTxtNumber = new GalneVan.Tools.SysTextBox.SysTextBox();
            this.sysLabel1 = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysGrpNumericBates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IncrementBy)).BeginInit();
            this.SuspendLayout();
            // 
            // sysGrpNumericBates
            // 
            this.sysGrpNumericBates.Controls.Add(this.sysChkDateStamp);
            this.sysGrpNumericBates.Controls.Add(this.sysPanel1);
            this.sysGrpNumericBates.Controls.Add(this.syslblDateFormat);
            this.sysGrpNumericBates.Controls.Add(this.sysChkBatesNumber);
            this.sysGrpNumericBates.Controls.Add(this.sysCmbDateFormat);
            this.sysGrpNumericBates.Controls.Add(this.sysLabel3);
            this.sysGrpNumericBates.Controls.Add(this.syslblDatePosition);
            this.sysGrpNumericBates.Controls.Add(this.sysCmbDatePosition);
            this.sysGrpNumericBates.Controls.Add(this.sysCmbNumericPosition);
            this.sysGrpNumericBates.Controls.Add(this.IncrementBy);
            this.sysGrpNumericBates.Controls.Add(this.sysLabel2);
            this.sysGrpNumericBates.Controls.Add(this.sysTxtNumber);
            this.sysGrpNumericBates.Controls.Add(this.sysLabel1);
            this.sysGrpNumericBates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysGrpNumericBates.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysGrpNumericBates.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysGrpNumericBates.GroupBoxBorderColor = System.Drawing.Color.Empty;
            this.sysGrpNumericBates.Location = new System.Drawing.Point(0, 0);
            this.sysGrpNumericBates.Name = "sysGrpNumericBates";
            this.sysGrpNumericBates.Size = new System.Drawing.Size(626, 177);
            this.sysGrpNumericBates.TabIndex = 1;
            this.sysGrpNumericBates.TabStop = false;
            this.sysGrpNumericBates.Text = "                                              ";
            // 
            // sysChkDateStamp
            // 
            this.sysChkDateStamp.AutoSize = true;
            this.sysChkDateStamp.Location = new System.Drawing.Point(13, 109);
            this.sysChkDateStamp.Name = "sysChkDateStamp";
            this.sysChkDateStamp.Size = new System.Drawing.Size(15, 14);
            this.sysChkDateStamp.TabIndex = 16;
            this.sysChkDateStamp.UseVisualStyleBackColor = true;
            this.sysChkDateStamp.CheckedChanged += new System.EventHandler(this.sysChkDateStamp_CheckedChanged);
            // 
            // sysPanel1
            // 
            this.sysPanel1.DoubleBuffer = false;
            this.sysPanel1.IsCurledEdge = false;
            this.sysPanel1.Location = new System.Drawing.Point(1, 95);
            this.sysPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel1.Movable = false;
            this.sysPanel1.Name = "sysPanel1";
            this.sysPanel1.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.MyEnum.Transparent;
            this.sysPanel1.Size = new System.Drawing.Size(626, 2);
            this.sysPanel1.TabIndex = 8;
            // 
            // syslblDateFormat
            // 
            this.syslblDateFormat.AutoSize = true;
            this.syslblDateFormat.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.syslblDateFormat.Location = new System.Drawing.Point(409, 133);
            this.syslblDateFormat.Movable = false;
            this.syslblDateFormat.Name = "syslblDateFormat";
            this.syslblDateFormat.Size = new System.Drawing.Size(55, 13);
            this.syslblDateFormat.TabIndex = 15;
            this.syslblDateFormat.Text = "Format   :";
            // 
            // sysChkBatesNumber
            // 
            this.sysChkBatesNumber.AutoSize = true;
            this.sysChkBatesNumber.Location = new System.Drawing.Point(13, 1);
            this.sysChkBatesNumber.Name = "sysChkBatesNumber";
            this.sysChkBatesNumber.Size = new System.Drawing.Size(15, 14);
            this.sysChkBatesNumber.TabIndex = 7;
            this.sysChkBatesNumber.UseVisualStyleBackColor = true;
            this.sysChkBatesNumber.CheckedChanged += new System.EventHandler(this.sysChkBatesNumber_CheckedChanged);
            // 
            // sysCmbDateFormat
            // 
            this.sysCmbDateFormat.FormattingEnabled = true;
            this.sysCmbDateFormat.Location = new System.Drawing.Point(474, 130);
            this.sysCmbDateFormat.Name = "sysCmbDateFormat";
            this.sysCmbDateFormat.Size = new System.Drawing.Size(132, 21);
            this.sysCmbDateFormat.TabIndex = 14;
            this.sysCmbDateFormat.Validated += new System.EventHandler(this.sysCmbDateFormat_Validated);
            // 
            // sysLabel3
            // 
            this.sysLabel3.AutoSize = true;
            this.sysLabel3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel3.Location = new System.Drawing.Point(10, 58);
            this.sysLabel3.Movable = false;
            this.sysLabel3.Name = "sysLabel3";
            this.sysLabel3.Size = new System.Drawing.Size(79, 13);
            this.sysLabel3.TabIndex = 6;
            this.sysLabel3.Text = "Position         :";
            // 
            // syslblDatePosition
            // 
            this.syslblDatePosition.AutoSize = true;
            this.syslblDatePosition.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.syslblDatePosition.Location = new System.Drawing.Point(12, 133);
            this.syslblDatePosition.Movable = false;
            this.syslblDatePosition.Name = "syslblDatePosition";
            this.syslblDatePosition.Size = new System.Drawing.Size(79, 13);
            this.syslblDatePosition.TabIndex = 13;
            this.syslblDatePosition.Text = "Position         :";
            // 
            // sysCmbDatePosition
            // 
            this.sysCmbDatePosition.FormattingEnabled = true;
            this.sysCmbDatePosition.Location = new System.Drawing.Point(109, 130);
            this.sysCmbDatePosition.Name = "sysCmbDatePosition";
            this.sysCmbDatePosition.Size = new System.Drawing.Size(248, 21);
            this.sysCmbDatePosition.Sorted = true;
            this.sysCmbDatePosition.TabIndex = 12;
            this.sysCmbDatePosition.Validated += new System.EventHandler(this.sysCmbDatePosition_Validated);
            // 
            // sysCmbNumericPosition
            // 
            this.sysCmbNumericPosition.FormattingEnabled = true;
            this.sysCmbNumericPosition.Location = new System.Drawing.Point(109, 55);
            this.sysCmbNumericPosition.Name = "sysCmbNumericPosition";
            this.sysCmbNumericPosition.Size = new System.Drawing.Size(248, 21);
            this.sysCmbNumericPosition.Sorted = true;
            this.sysCmbNumericPosition.TabIndex = 5;
            this.sysCmbNumericPosition.Validated += new System.EventHandler(this.sysCmbNumericPosition_Validated);
            // 
            // IncrementBy
            // 
            this.IncrementBy.Location = new System.Drawing.Point(474, 23);
            this.IncrementBy.Name = "IncrementBy";
            this.IncrementBy.ReadOnly = true;
            this.IncrementBy.Size = new System.Drawing.Size(132, 22);
            this.IncrementBy.TabIndex = 4;
            this.IncrementBy.Validated += new System.EventHandler(this.IncrementBy_Validated);
            // 
            // sysLabel2
            // 
            this.sysLabel2.AutoSize = true;
            this.sysLabel2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel2.Location = new System.Drawing.Point(385, 26);
            this.sysLabel2.Movable = false;
            this.sysLabel2.Name = "sysLabel2";
            this.sysLabel2.Size = new System.Drawing.Size(79, 13);
            this.sysLabel2.TabIndex = 3;
            this.sysLabel2.Text = "Increment By :";
            // 
            // sysTxtNumber
            // 
            this.sysTxtNumber.CueText = null;
            this.sysTxtNumber.Location = new System.Drawing.Point(109, 23);
            this.sysTxtNumber.Name = "sysTxtNumber";
            this.sysTxtNumber.Size = new System.Drawing.Size(248, 22);
            this.sysTxtNumber.TabIndex = 2;
            this.sysTxtNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sysTxtNumber_KeyPress);
            this.sysTxtNumber.Validated += new System.EventHandler(this.sysTxtNumber_Validated);
            // 
            // sysLabel1
            // 
            this.sysLabel1.AutoSize = true;
            this.sysLabel1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel1.Location = new System.Drawing.Point(10, 26);
            this.sysLabel1.Movable = false;
            this.sysLabel1.Name = "sysLabel1";
            this.sysLabel1.Size = new System.Drawing.Size(81, 13);
            this.sysLabel1.TabIndex = 1;
            this.sysLabel1.Text = "Start Number :";
            // 
            // BatesNumberControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.sysGrpNumericBates);
            this.Name = "BatesNumberControl";
            this.Size = new System.Drawing.Size(626, 177);
            this.sysGrpNumericBates.ResumeLayout(false);
            this.sysGrpNumericBates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IncrementBy)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGrpNumericBates;
        private GalneVan.Tools.SysLabel.SysLabel sysLabel3;
        private GalneVan.Tools.SysLabel.SysLabel sysLabel2;
        private GalneVan.Tools.SysLabel.SysLabel sysLabel1;
        internal GalneVan.Tools.SysComboBox.SysComboBox sysCmbNumericPosition;
        internal System.Windows.Forms.NumericUpDown IncrementBy;
        internal GalneVan.Tools.SysTextBox.SysTextBox sysTxtNumber;
        internal GalneVan.Tools.SysCheckBox.SysCheckBox sysChkBatesNumber;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel1;
        internal GalneVan.Tools.SysCheckBox.SysCheckBox sysChkDateStamp;
        private GalneVan.Tools.SysLabel.SysLabel syslblDateFormat;
        internal GalneVan.Tools.SysComboBox.SysComboBox sysCmbDateFormat;
        private GalneVan.Tools.SysLabel.SysLabel syslblDatePosition;
        internal GalneVan.Tools.SysComboBox.SysComboBox sysCmbDatePosition;
    }
}
