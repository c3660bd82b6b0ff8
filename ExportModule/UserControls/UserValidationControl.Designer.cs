namespace ExportModule.UserControls
{
    partial class UserValidationControl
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
            this.sysGrpUserValidate = new GalneVan.Tools.SysGroupBox.SysGroupBox();
            this.sysLblInfo = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysValidationPicBx = new GalneVan.Tools.SysPictureBox.SysPictureBox();
            this.sysTxtPass = new GalneVan.Tools.SysTextBox.SysTextBox();
            this.sysLblPass = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblUserName = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblError = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysBtnValidate = new GalneVan.Tools.SysButton.SysButton();
            this.sysTextBoxSamActName = new GalneVan.Tools.SysTextBox.SysTextBox();
            this.sysGrpUserValidate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysValidationPicBx)).BeginInit();
            this.SuspendLayout();
            // 
            // sysPanel1
            // 
            this.sysPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel1.DoubleBuffer = false;
            this.sysPanel1.IsCurledEdge = false;
            this.sysPanel1.Location = new System.Drawing.Point(0, 0);
            this.sysPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel1.Movable = false;
            this.sysPanel1.Name = "sysPanel1";
            this.sysPanel1.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.MyEnum.OneColored;
            this.sysPanel1.Size = new System.Drawing.Size(457, 141);
            this.sysPanel1.TabIndex = 0;
            // 
            // sysGrpUserValidate
            // 
            this.sysGrpUserValidate.Controls.Add(this.sysLblInfo);
            this.sysGrpUserValidate.Controls.Add(this.sysValidationPicBx);
            this.sysGrpUserValidate.Controls.Add(this.sysTxtPass);
            this.sysGrpUserValidate.Controls.Add(this.sysLblPass);
            this.sysGrpUserValidate.Controls.Add(this.sysLblUserName);
            this.sysGrpUserValidate.Controls.Add(this.sysLblError);
            this.sysGrpUserValidate.Controls.Add(this.sysBtnValidate);
            this.sysGrpUserValidate.Controls.Add(this.sysTextBoxSamActName);
            this.sysGrpUserValidate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysGrpUserValidate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysGrpUserValidate.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysGrpUserValidate.GroupBoxBorderColor = System.Drawing.Color.Empty;
            this.sysGrpUserValidate.Location = new System.Drawing.Point(0, 0);
            this.sysGrpUserValidate.Margin = new System.Windows.Forms.Padding(0);
            this.sysGrpUserValidate.Name = "sysGrpUserValidate";
            this.sysGrpUserValidate.Size = new System.Drawing.Size(457, 141);
            this.sysGrpUserValidate.TabIndex = 1;
            this.sysGrpUserValidate.TabStop = false;
            this.sysGrpUserValidate.Text = "User Validation";
            // 
            // sysLblInfo
            // 
            this.sysLblInfo.AutoSize = true;
            this.sysLblInfo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblInfo.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysLblInfo.Location = new System.Drawing.Point(19, 119);
            this.sysLblInfo.Movable = false;
            this.sysLblInfo.Name = "sysLblInfo";
            this.sysLblInfo.Size = new System.Drawing.Size(248, 13);
            this.sysLblInfo.TabIndex = 7;
            this.sysLblInfo.Text = "If fails, Primary SMTP will be used for validation";
            // 
            // sysValidationPicBx
            // 
            this.sysValidationPicBx.Location = new System.Drawing.Point(309, 34);
            this.sysValidationPicBx.Name = "sysValidationPicBx";
            this.sysValidationPicBx.Size = new System.Drawing.Size(25, 21);
            this.sysValidationPicBx.TabIndex = 6;
            this.sysValidationPicBx.TabStop = false;
            // 
            // sysTxtPass
            // 
            this.sysTxtPass.CueText = null;
            this.sysTxtPass.Location = new System.Drawing.Point(84, 68);
            this.sysTxtPass.Name = "sysTxtPass";
            this.sysTxtPass.Size = new System.Drawing.Size(218, 22);
            this.sysTxtPass.TabIndex = 5;
            this.sysTxtPass.UseSystemPasswordChar = true;
            this.sysTxtPass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sysTxtPass_KeyDown);
            // 
            // sysLblPass
            // 
            this.sysLblPass.AutoSize = true;
            this.sysLblPass.Location = new System.Drawing.Point(16, 71);
            this.sysLblPass.Movable = false;
            this.sysLblPass.Name = "sysLblPass";
            this.sysLblPass.Size = new System.Drawing.Size(63, 13);
            this.sysLblPass.TabIndex = 4;
            this.sysLblPass.Text = "Password :";
            // 
            // sysLblUserName
            // 
            this.sysLblUserName.AutoSize = true;
            this.sysLblUserName.Location = new System.Drawing.Point(8, 37);
            this.sysLblUserName.Movable = false;
            this.sysLblUserName.Name = "sysLblUserName";
            this.sysLblUserName.Size = new System.Drawing.Size(70, 13);
            this.sysLblUserName.TabIndex = 3;
            this.sysLblUserName.Text = "User Name :";
            // 
            // sysLblError
            // 
            this.sysLblError.AutoSize = true;
            this.sysLblError.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblError.ForeColor = System.Drawing.Color.Red;
            this.sysLblError.Location = new System.Drawing.Point(19, 119);
            this.sysLblError.Movable = false;
            this.sysLblError.Name = "sysLblError";
            this.sysLblError.Size = new System.Drawing.Size(55, 13);
            this.sysLblError.TabIndex = 2;
            this.sysLblError.Text = "sysLabel1";
            this.sysLblError.Visible = false;
            // 
            // sysBtnValidate
            // 
            this.sysBtnValidate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysBtnValidate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysBtnValidate.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysBtnValidate.Location = new System.Drawing.Point(309, 66);
            this.sysBtnValidate.Name = "sysBtnValidate";
            this.sysBtnValidate.Size = new System.Drawing.Size(114, 24);
            this.sysBtnValidate.TabIndex = 1;
            this.sysBtnValidate.Text = "Validate";
            this.sysBtnValidate.UseVisualStyleBackColor = true;
            this.sysBtnValidate.Click += new System.EventHandler(this.sysBtnValidate_Click);
            // 
            // sysTextBoxSamActName
            // 
            this.sysTextBoxSamActName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.sysTextBoxSamActName.CueText = "User@Domain.com(User Principal Name)";
            this.sysTextBoxSamActName.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysTextBoxSamActName.Location = new System.Drawing.Point(84, 34);
            this.sysTextBoxSamActName.Name = "sysTextBoxSamActName";
            this.sysTextBoxSamActName.Size = new System.Drawing.Size(218, 22);
            this.sysTextBoxSamActName.TabIndex = 0;
            this.sysTextBoxSamActName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sysTextBoxSamActName_KeyDown);
            this.sysTextBoxSamActName.Validated += new System.EventHandler(this.sysTextBoxSamActName_Validated);
            // 
            // UserValidationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sysGrpUserValidate);
            this.Controls.Add(this.sysPanel1);
            this.Name = "UserValidationControl";
            this.Size = new System.Drawing.Size(457, 141);
            this.sysGrpUserValidate.ResumeLayout(false);
            this.sysGrpUserValidate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysValidationPicBx)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GalneVan.Tools.SysPanel.SysPanel sysPanel1;
        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGrpUserValidate;
        internal GalneVan.Tools.SysButton.SysButton sysBtnValidate;
        internal GalneVan.Tools.SysTextBox.SysTextBox sysTextBoxSamActName;
        private GalneVan.Tools.SysLabel.SysLabel sysLblError;
        internal GalneVan.Tools.SysTextBox.SysTextBox sysTxtPass;
        private GalneVan.Tools.SysLabel.SysLabel sysLblPass;
        private GalneVan.Tools.SysLabel.SysLabel sysLblUserName;
        private GalneVan.Tools.SysPictureBox.SysPictureBox sysValidationPicBx;
        private GalneVan.Tools.SysLabel.SysLabel sysLblInfo;
    }
}
