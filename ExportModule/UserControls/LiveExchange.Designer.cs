namespace ExportModule.UserControls
{
    partial class LiveExchange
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

        private void InitializeComponent()
        {
            this.sysExchangePanel = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysTblPnlLiveExchange = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.sysPnlAdmin = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysGrpBxAdmin = new GalneVan.Tools.SysGroupBox.SysGroupBox();
            this.sysLabel2 = new GalneVan.Tools.SysLabel.SysLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.sysChkUseAdminCredential = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.syslblErrorServerVersion = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblServerVersion = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblAdminName = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblAdminPass = new GalneVan.Tools.SysLabel.SysLabel();
            this.comBxExchangeVersion = new System.Windows.Forms.ComboBox();
            this.sysTxtBxAdminName = new GalneVan.Tools.SysTextBox.SysTextBox();
            this.sysTxtBxAdminPass = new GalneVan.Tools.SysTextBox.SysTextBox();
            this.sysPnlIpAddress = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysGroupBox1 = new GalneVan.Tools.SysGroupBox.SysGroupBox();
            this.sysADIPPicBx = new GalneVan.Tools.SysPictureBox.SysPictureBox();
            this.sysServerIPPicBx = new GalneVan.Tools.SysPictureBox.SysPictureBox();
            this.Mandatory_2 = new System.Windows.Forms.Label();
            this.Mandatory = new System.Windows.Forms.Label();
            this.sysChkSubdomain = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.sysLblInvalidIP = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblServerIP = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblActDirIP = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysChkBxSame = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.sysTxtServerIP = new GalneVan.Tools.SysTextBox.SysTextBox();
            this.sysTxtActDirIP = new GalneVan.Tools.SysTextBox.SysTextBox();
            this.sysExchangePanel.SuspendLayout();
            this.sysTblPnlLiveExchange.SuspendLayout();
            this.sysPnlAdmin.SuspendLayout();
            this.sysGrpBxAdmin.SuspendLayout();
            this.sysPnlIpAddress.SuspendLayout();
            this.sysGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysADIPPicBx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sysServerIPPicBx)).BeginInit();
            this.SuspendLayout();
            // 
            // sysExchangePanel
            // 
            this.sysExchangePanel.BackColor = System.Drawing.Color.Transparent;
            this.sysExchangePanel.Controls.Add(this.sysTblPnlLiveExchange);
            this.sysExchangePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysExchangePanel.DoubleBuffer = false;
            this.sysExchangePanel.IsCurledEdge = false;
            this.sysExchangePanel.Location = new System.Drawing.Point(0, 0);
            this.sysExchangePanel.Movable = false;
            this.sysExchangePanel.Name = "sysExchangePanel";
            this.sysExchangePanel.PanelBorderColor = default(GalneVan.Tools.SysPanel.SysPanel.MyEnum);
            this.sysExchangePanel.Size = new System.Drawing.Size(726, 244);
            this.sysExchangePanel.TabIndex = 0;
            // 
            // sysTblPnlLiveExchange
            // 
            this.sysTblPnlLiveExchange.BackColor = System.Drawing.Color.Transparent;
            this.sysTblPnlLiveExchange.ColumnCount = 1;
            this.sysTblPnlLiveExchange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sysTblPnlLiveExchange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.sysTblPnlLiveExchange.Controls.Add(this.sysPnlAdmin, 0, 0);
            this.sysTblPnlLiveExchange.Controls.Add(this.sysPnlIpAddress, 0, 1);
            this.sysTblPnlLiveExchange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTblPnlLiveExchange.Location = new System.Drawing.Point(0, 0);
            this.sysTblPnlLiveExchange.Margin = new System.Windows.Forms.Padding(0);
            this.sysTblPnlLiveExchange.Name = "sysTblPnlLiveExchange";
            this.sysTblPnlLiveExchange.RowCount = 2;
            this.sysTblPnlLiveExchange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.sysTblPnlLiveExchange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.sysTblPnlLiveExchange.Size = new System.Drawing.Size(726, 244);
            this.sysTblPnlLiveExchange.TabIndex = 4;
            // 
            // sysPnlAdmin
            // 
            this.sysPnlAdmin.BackColor = System.Drawing.Color.Transparent;
            this.sysPnlAdmin.Controls.Add(this.sysGrpBxAdmin);
            this.sysPnlAdmin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPnlAdmin.DoubleBuffer = false;
            this.sysPnlAdmin.IsCurledEdge = false;
            this.sysPnlAdmin.Location = new System.Drawing.Point(0, 0);
            this.sysPnlAdmin.Margin = new System.Windows.Forms.Padding(0);
            this.sysPnlAdmin.Movable = false;
            this.sysPnlAdmin.Name = "sysPnlAdmin";
            this.sysPnlAdmin.PanelBorderColor = default(GalneVan.Tools.SysPanel.SysPanel.MyEnum);
            this.sysPnlAdmin.Size = new System.Drawing.Size(726, 122);
            this.sysPnlAdmin.TabIndex = 0;
            // 
            // sysGrpBxAdmin
            // 
            this.sysGrpBxAdmin.BackColor = System.Drawing.Color.White;
            this.sysGrpBxAdmin.Controls.Add(this.sysLabel2);
            this.sysGrpBxAdmin.Controls.Add(this.linkLabel2);
            this.sysGrpBxAdmin.Controls.Add(this.sysChkUseAdminCredential);
            this.sysGrpBxAdmin.Controls.Add(this.syslblErrorServerVersion);
            this.sysGrpBxAdmin.Controls.Add(this.sysLblServerVersion);
            this.sysGrpBxAdmin.Controls.Add(this.sysLblAdminName);
            this.sysGrpBxAdmin.Controls.Add(this.sysLblAdminPass);
            this.sysGrpBxAdmin.Controls.Add(this.comBxExchangeVersion);
            this.sysGrpBxAdmin.Controls.Add(this.sysTxtBxAdminName);
            this.sysGrpBxAdmin.Controls.Add(this.sysTxtBxAdminPass);
            this.sysGrpBxAdmin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysGrpBxAdmin.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.sysGrpBxAdmin.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysGrpBxAdmin.GroupBoxBorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.sysGrpBxAdmin.Location = new System.Drawing.Point(0, 0);
            this.sysGrpBxAdmin.Name = "sysGrpBxAdmin";
            this.sysGrpBxAdmin.Size = new System.Drawing.Size(726, 122);
            this.sysGrpBxAdmin.TabIndex = 2;
            this.sysGrpBxAdmin.TabStop = false;
            this.sysGrpBxAdmin.Text = "        Use Admin Credentials";
            // 
            // sysLabel2
            // 
            this.sysLabel2.AutoSize = true;
            this.sysLabel2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.sysLabel2.Location = new System.Drawing.Point(11, 95);
            this.sysLabel2.Movable = false;
            this.sysLabel2.Name = "sysLabel2";
            this.sysLabel2.Size = new System.Drawing.Size(233, 13);
            this.sysLabel2.TabIndex = 32;
            this.sysLabel2.Text = "Note : Admin account of Exchange must be";
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.linkLabel2.LinkColor = System.Drawing.SystemColors.HotTrack;
            this.linkLabel2.Location = new System.Drawing.Point(246, 95);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(86, 13);
            this.linkLabel2.TabIndex = 31;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "impersonated.";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // sysChkUseAdminCredential
            // 
            this.sysChkUseAdminCredential.AutoSize = true;
            this.sysChkUseAdminCredential.Location = new System.Drawing.Point(14, 1);
            this.sysChkUseAdminCredential.Name = "sysChkUseAdminCredential";
            this.sysChkUseAdminCredential.Size = new System.Drawing.Size(15, 14);
            this.sysChkUseAdminCredential.TabIndex = 28;
            this.sysChkUseAdminCredential.UseVisualStyleBackColor = true;
            this.sysChkUseAdminCredential.CheckedChanged += new System.EventHandler(this.sysChkUseAdminCredential_CheckedChanged);
            // 
            // syslblErrorServerVersion
            // 
            this.syslblErrorServerVersion.AutoSize = true;
            this.syslblErrorServerVersion.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.syslblErrorServerVersion.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.syslblErrorServerVersion.Location = new System.Drawing.Point(351, 95);
            this.syslblErrorServerVersion.Movable = false;
            this.syslblErrorServerVersion.Name = "syslblErrorServerVersion";
            this.syslblErrorServerVersion.Size = new System.Drawing.Size(312, 13);
            this.syslblErrorServerVersion.TabIndex = 27;
            this.syslblErrorServerVersion.Text = "Make sure the outlook is configured  with Exchange server.";
            this.syslblErrorServerVersion.Visible = false;
            // 
            // sysLblServerVersion
            // 
            this.sysLblServerVersion.AutoSize = true;
            this.sysLblServerVersion.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblServerVersion.Location = new System.Drawing.Point(349, 69);
            this.sysLblServerVersion.Movable = false;
            this.sysLblServerVersion.Name = "sysLblServerVersion";
            this.sysLblServerVersion.Size = new System.Drawing.Size(55, 13);
            this.sysLblServerVersion.TabIndex = 26;
            this.sysLblServerVersion.Text = "sysLabel4";
            // 
            // sysLblAdminName
            // 
            this.sysLblAdminName.AutoSize = true;
            this.sysLblAdminName.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblAdminName.Location = new System.Drawing.Point(7, 39);
            this.sysLblAdminName.Movable = false;
            this.sysLblAdminName.Name = "sysLblAdminName";
            this.sysLblAdminName.Size = new System.Drawing.Size(55, 13);
            this.sysLblAdminName.TabIndex = 24;
            this.sysLblAdminName.Text = "sysLabel3";
            // 
            // sysLblAdminPass
            // 
            this.sysLblAdminPass.AutoSize = true;
            this.sysLblAdminPass.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblAdminPass.Location = new System.Drawing.Point(7, 68);
            this.sysLblAdminPass.Movable = false;
            this.sysLblAdminPass.Name = "sysLblAdminPass";
            this.sysLblAdminPass.Size = new System.Drawing.Size(55, 13);
            this.sysLblAdminPass.TabIndex = 25;
            this.sysLblAdminPass.Text = "sysLabel4";
            // 
            // comBxExchangeVersion
            // 
            this.comBxExchangeVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBxExchangeVersion.FormattingEnabled = true;
            this.comBxExchangeVersion.Location = new System.Drawing.Point(444, 65);
            this.comBxExchangeVersion.Name = "comBxExchangeVersion";
            this.comBxExchangeVersion.Size = new System.Drawing.Size(141, 21);
            this.comBxExchangeVersion.TabIndex = 3;
            this.comBxExchangeVersion.SelectedIndexChanged += new System.EventHandler(this.comBxExchangeVersion_SelectedIndexChanged);
            // 
            // sysTxtBxAdminName
            // 
            this.sysTxtBxAdminName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.sysTxtBxAdminName.CueText = "administrator@YourDomain.com";
            this.sysTxtBxAdminName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysTxtBxAdminName.Location = new System.Drawing.Point(109, 36);
            this.sysTxtBxAdminName.Name = "sysTxtBxAdminName";
            this.sysTxtBxAdminName.Size = new System.Drawing.Size(207, 21);
            this.sysTxtBxAdminName.TabIndex = 1;
            // 
            // sysTxtBxAdminPass
            // 
            this.sysTxtBxAdminPass.CueText = null;
            this.sysTxtBxAdminPass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysTxtBxAdminPass.Location = new System.Drawing.Point(109, 65);
            this.sysTxtBxAdminPass.Name = "sysTxtBxAdminPass";
            this.sysTxtBxAdminPass.Size = new System.Drawing.Size(207, 21);
            this.sysTxtBxAdminPass.TabIndex = 2;
            this.sysTxtBxAdminPass.UseSystemPasswordChar = true;
            // 
            // sysPnlIpAddress
            // 
            this.sysPnlIpAddress.BackColor = System.Drawing.Color.Transparent;
            this.sysPnlIpAddress.Controls.Add(this.sysGroupBox1);
            this.sysPnlIpAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPnlIpAddress.DoubleBuffer = false;
            this.sysPnlIpAddress.IsCurledEdge = false;
            this.sysPnlIpAddress.Location = new System.Drawing.Point(0, 122);
            this.sysPnlIpAddress.Margin = new System.Windows.Forms.Padding(0);
            this.sysPnlIpAddress.Movable = false;
            this.sysPnlIpAddress.Name = "sysPnlIpAddress";
            this.sysPnlIpAddress.PanelBorderColor = default(GalneVan.Tools.SysPanel.SysPanel.MyEnum);
            this.sysPnlIpAddress.Size = new System.Drawing.Size(726, 122);
            this.sysPnlIpAddress.TabIndex = 1;
            // 
            // sysGroupBox1
            // 
            this.sysGroupBox1.BackColor = System.Drawing.Color.White;
            this.sysGroupBox1.Controls.Add(this.sysADIPPicBx);
            this.sysGroupBox1.Controls.Add(this.sysServerIPPicBx);
            this.sysGroupBox1.Controls.Add(this.Mandatory_2);
            this.sysGroupBox1.Controls.Add(this.Mandatory);
            this.sysGroupBox1.Controls.Add(this.sysChkSubdomain);
            this.sysGroupBox1.Controls.Add(this.sysLblInvalidIP);
            this.sysGroupBox1.Controls.Add(this.sysLblServerIP);
            this.sysGroupBox1.Controls.Add(this.sysLblActDirIP);
            this.sysGroupBox1.Controls.Add(this.sysChkBxSame);
            this.sysGroupBox1.Controls.Add(this.sysTxtServerIP);
            this.sysGroupBox1.Controls.Add(this.sysTxtActDirIP);
            this.sysGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysGroupBox1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.sysGroupBox1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysGroupBox1.GroupBoxBorderColor = System.Drawing.Color.Empty;
            this.sysGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.sysGroupBox1.Name = "sysGroupBox1";
            this.sysGroupBox1.Size = new System.Drawing.Size(726, 122);
            this.sysGroupBox1.TabIndex = 0;
            this.sysGroupBox1.TabStop = false;
            this.sysGroupBox1.Text = "IP Address";
            // 
            // sysADIPPicBx
            // 
            this.sysADIPPicBx.Location = new System.Drawing.Point(322, 74);
            this.sysADIPPicBx.Name = "sysADIPPicBx";
            this.sysADIPPicBx.Size = new System.Drawing.Size(20, 21);
            this.sysADIPPicBx.TabIndex = 60;
            this.sysADIPPicBx.TabStop = false;
            // 
            // sysServerIPPicBx
            // 
            this.sysServerIPPicBx.Location = new System.Drawing.Point(322, 41);
            this.sysServerIPPicBx.Name = "sysServerIPPicBx";
            this.sysServerIPPicBx.Size = new System.Drawing.Size(20, 21);
            this.sysServerIPPicBx.TabIndex = 59;
            this.sysServerIPPicBx.TabStop = false;
            // 
            // Mandatory_2
            // 
            this.Mandatory_2.AutoSize = true;
            this.Mandatory_2.ForeColor = System.Drawing.Color.Red;
            this.Mandatory_2.Location = new System.Drawing.Point(109, 18);
            this.Mandatory_2.Name = "Mandatory_2";
            this.Mandatory_2.Size = new System.Drawing.Size(12, 13);
            this.Mandatory_2.TabIndex = 58;
            this.Mandatory_2.Text = "*";
            // 
            // Mandatory
            // 
            this.Mandatory.AutoSize = true;
            this.Mandatory.ForeColor = System.Drawing.Color.Red;
            this.Mandatory.Location = new System.Drawing.Point(91, 18);
            this.Mandatory.Name = "Mandatory";
            this.Mandatory.Size = new System.Drawing.Size(12, 13);
            this.Mandatory.TabIndex = 57;
            this.Mandatory.Text = "*";
            // 
            // sysChkSubdomain
            // 
            this.sysChkSubdomain.AutoSize = true;
            this.sysChkSubdomain.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysChkSubdomain.Location = new System.Drawing.Point(451, 78);
            this.sysChkSubdomain.Name = "sysChkSubdomain";
            this.sysChkSubdomain.Size = new System.Drawing.Size(162, 17);
            this.sysChkSubdomain.TabIndex = 6;
            this.sysChkSubdomain.Text = "Search within subdomains";
            this.sysChkSubdomain.UseVisualStyleBackColor = true;
            this.sysChkSubdomain.CheckedChanged += new System.EventHandler(this.sysChkSubdomain_CheckedChanged);
            // 
            // sysLblInvalidIP
            // 
            this.sysLblInvalidIP.AutoSize = true;
            this.sysLblInvalidIP.BackColor = System.Drawing.Color.White;
            this.sysLblInvalidIP.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblInvalidIP.ForeColor = System.Drawing.Color.Red;
            this.sysLblInvalidIP.Location = new System.Drawing.Point(346, 41);
            this.sysLblInvalidIP.Movable = false;
            this.sysLblInvalidIP.Name = "sysLblInvalidIP";
            this.sysLblInvalidIP.Size = new System.Drawing.Size(53, 13);
            this.sysLblInvalidIP.TabIndex = 56;
            this.sysLblInvalidIP.Text = "Invalid IP";
            this.sysLblInvalidIP.Visible = false;
            // 
            // sysLblServerIP
            // 
            this.sysLblServerIP.AutoSize = true;
            this.sysLblServerIP.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblServerIP.Location = new System.Drawing.Point(14, 41);
            this.sysLblServerIP.Movable = false;
            this.sysLblServerIP.Name = "sysLblServerIP";
            this.sysLblServerIP.Size = new System.Drawing.Size(55, 13);
            this.sysLblServerIP.TabIndex = 54;
            this.sysLblServerIP.Text = "sysLabel1";
            // 
            // sysLblActDirIP
            // 
            this.sysLblActDirIP.AutoSize = true;
            this.sysLblActDirIP.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblActDirIP.Location = new System.Drawing.Point(10, 80);
            this.sysLblActDirIP.Movable = false;
            this.sysLblActDirIP.Name = "sysLblActDirIP";
            this.sysLblActDirIP.Size = new System.Drawing.Size(55, 13);
            this.sysLblActDirIP.TabIndex = 55;
            this.sysLblActDirIP.Text = "sysLabel2";
            // 
            // sysChkBxSame
            // 
            this.sysChkBxSame.AutoSize = true;
            this.sysChkBxSame.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysChkBxSame.Location = new System.Drawing.Point(349, 78);
            this.sysChkBxSame.Name = "sysChkBxSame";
            this.sysChkBxSame.Size = new System.Drawing.Size(101, 17);
            this.sysChkBxSame.TabIndex = 5;
            this.sysChkBxSame.Text = "Same as above";
            this.sysChkBxSame.UseVisualStyleBackColor = true;
            this.sysChkBxSame.CheckedChanged += new System.EventHandler(this.sysChkBxSame_CheckedChanged);
            // 
            // sysTxtServerIP
            // 
            this.sysTxtServerIP.CueText = "255.255.255.255";
            this.sysTxtServerIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysTxtServerIP.Location = new System.Drawing.Point(109, 41);
            this.sysTxtServerIP.MaxLength = 15;
            this.sysTxtServerIP.Name = "sysTxtServerIP";
            this.sysTxtServerIP.Size = new System.Drawing.Size(207, 21);
            this.sysTxtServerIP.TabIndex = 4;
            this.sysTxtServerIP.TextChanged += new System.EventHandler(this.sysTxtServerIP_TextChanged);
            this.sysTxtServerIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sysTxtServerIP_KeyPress);
            this.sysTxtServerIP.Leave += new System.EventHandler(this.sysTxtServerIP_Leave);
            this.sysTxtServerIP.Validating += new System.ComponentModel.CancelEventHandler(this.sysTxtServerIP_Validating);
            this.sysTxtServerIP.Validated += new System.EventHandler(this.sysTxtServerIP_Validated);
            // 
            // sysTxtActDirIP
            // 
            this.sysTxtActDirIP.CueText = "255.255.255.255";
            this.sysTxtActDirIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysTxtActDirIP.Location = new System.Drawing.Point(109, 76);
            this.sysTxtActDirIP.MaxLength = 15;
            this.sysTxtActDirIP.Name = "sysTxtActDirIP";
            this.sysTxtActDirIP.Size = new System.Drawing.Size(207, 21);
            this.sysTxtActDirIP.TabIndex = 6;
            this.sysTxtActDirIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sysTxtActDirIP_KeyPress);
            this.sysTxtActDirIP.Leave += new System.EventHandler(this.sysTxtActDirIP_Leave);
            // 
            // LiveExchange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.sysExchangePanel);
            this.Name = "LiveExchange";
            this.Size = new System.Drawing.Size(726, 244);
            this.sysExchangePanel.ResumeLayout(false);
            this.sysTblPnlLiveExchange.ResumeLayout(false);
            this.sysPnlAdmin.ResumeLayout(false);
            this.sysGrpBxAdmin.ResumeLayout(false);
            this.sysGrpBxAdmin.PerformLayout();
            this.sysPnlIpAddress.ResumeLayout(false);
            this.sysGroupBox1.ResumeLayout(false);
            this.sysGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysADIPPicBx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sysServerIPPicBx)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GalneVan.Tools.SysPanel.SysPanel sysExchangePanel;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTblPnlLiveExchange;
        private GalneVan.Tools.SysPanel.SysPanel sysPnlAdmin;
        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGrpBxAdmin;
        private GalneVan.Tools.SysLabel.SysLabel sysLblServerVersion;
        private GalneVan.Tools.SysLabel.SysLabel sysLblAdminName;
        private GalneVan.Tools.SysLabel.SysLabel sysLblAdminPass;
        internal System.Windows.Forms.ComboBox comBxExchangeVersion;
        internal GalneVan.Tools.SysTextBox.SysTextBox sysTxtBxAdminName;
        internal GalneVan.Tools.SysTextBox.SysTextBox sysTxtBxAdminPass;
        internal GalneVan.Tools.SysLabel.SysLabel syslblErrorServerVersion;
        internal GalneVan.Tools.SysCheckBox.SysCheckBox sysChkUseAdminCredential;
        private GalneVan.Tools.SysPanel.SysPanel sysPnlIpAddress;
        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGroupBox1;
        private GalneVan.Tools.SysLabel.SysLabel sysLblInvalidIP;
        private GalneVan.Tools.SysLabel.SysLabel sysLblServerIP;
        private GalneVan.Tools.SysLabel.SysLabel sysLblActDirIP;
        internal GalneVan.Tools.SysCheckBox.SysCheckBox sysChkBxSame;
        internal GalneVan.Tools.SysTextBox.SysTextBox sysTxtServerIP;
        internal GalneVan.Tools.SysTextBox.SysTextBox sysTxtActDirIP;
        private GalneVan.Tools.SysCheckBox.SysCheckBox sysChkSubdomain;
        private System.Windows.Forms.Label Mandatory;
        private System.Windows.Forms.Label Mandatory_2;
        private GalneVan.Tools.SysPictureBox.SysPictureBox sysADIPPicBx;
        private GalneVan.Tools.SysPictureBox.SysPictureBox sysServerIPPicBx;
        private GalneVan.Tools.SysLabel.SysLabel sysLabel2;
        private System.Windows.Forms.LinkLabel linkLabel2;
    }
}
