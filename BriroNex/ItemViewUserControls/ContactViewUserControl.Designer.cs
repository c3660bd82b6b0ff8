using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.ItemViewUserControls
{
    public partial class ContactViewUserControl : GalneVan.Tools.SysMVPCommon.MVPUserControlView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Methods
        public ContactViewUserControl()
        {
            InitializeComponent();
        }

        protected void DisposeMembers()
        {
            try
            {
                if (this.Controls != null)
                {
                    if (this.Controls.Count > 0)
                    {
                        try
                        {
                            foreach (Control c in this.Controls)
                            {
                                if (c != null)
                                    c.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError("ContactViewUserControl", "  DisposeMembers", ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactViewUserControl", "  DisposeMembers", ex);
            }
        }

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

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactViewUserControl));
            this.pnlDetailContactView = new System.Windows.Forms.Panel();
            this.tblContact = new System.Windows.Forms.TableLayoutPanel();
            this.pnlEmail = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tbxEmails = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.pnlTask = new System.Windows.Forms.Panel();
            this.lblBusiness = new System.Windows.Forms.Label();
            this.tbxBAddr = new System.Windows.Forms.TextBox();
            this.pnlHomeAddr = new System.Windows.Forms.Panel();
            this.tbxHAddr = new System.Windows.Forms.TextBox();
            this.lblHome = new System.Windows.Forms.Label();
            this.pnlBusinessAddr = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tbxNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.pnlAddrTitle = new System.Windows.Forms.Panel();
            this.AddressPnl = new System.Windows.Forms.Panel();
            this.lblAddress = new System.Windows.Forms.Label();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.tblcontactDetails = new System.Windows.Forms.TableLayoutPanel();
            this.pnlPrimaryPhone = new System.Windows.Forms.Panel();
            this.tbxPrimaryPhone = new System.Windows.Forms.TextBox();
            this.pnlPrimary = new System.Windows.Forms.Panel();
            this.lblPrimaryPhone = new System.Windows.Forms.Label();
            this.pnlAnniData = new System.Windows.Forms.Panel();
            this.tbxAnni = new System.Windows.Forms.TextBox();
            this.pnlBusiness = new System.Windows.Forms.Panel();
            this.lblBPhone = new System.Windows.Forms.Label();
            this.pnlAnni = new System.Windows.Forms.Panel();
            this.lblAnniversary = new System.Windows.Forms.Label();
            this.pnlSpouseData = new System.Windows.Forms.Panel();
            this.tbxSpouse = new System.Windows.Forms.TextBox();
            this.pnlSpouse = new System.Windows.Forms.Panel();
            this.lblSpouse = new System.Windows.Forms.Label();
            this.pnlBirthData = new System.Windows.Forms.Panel();
            this.tbxBirthDate = new System.Windows.Forms.TextBox();
            this.pnlBirth = new System.Windows.Forms.Panel();
            this.lblBirthDate = new System.Windows.Forms.Label();
            this.pnlNickData = new System.Windows.Forms.Panel();
            this.tbxNickName = new System.Windows.Forms.TextBox();
            this.pnlNick = new System.Windows.Forms.Panel();
            this.lblNickName = new System.Windows.Forms.Label();
            this.pnlNameData = new System.Windows.Forms.Panel();
            this.tbxName = new System.Windows.Forms.TextBox();
            this.pnlContact = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblContactInfo = new System.Windows.Forms.Label();
            this.pnlPersonal = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblPersonalDetails = new System.Windows.Forms.Label();
            this.pnlName = new System.Windows.Forms.Panel();
            this.lblName = new System.Windows.Forms.Label();
            this.pnlHome = new System.Windows.Forms.Panel();
            this.lblHphone = new System.Windows.Forms.Label();
            this.pnlPager = new System.Windows.Forms.Panel();
            this.lblPager = new System.Windows.Forms.Label();
            this.pnlCell = new System.Windows.Forms.Panel();
            this.lblCell = new System.Windows.Forms.Label();
            this.pnlBusinessData = new System.Windows.Forms.Panel();
            this.tbxBPhone = new System.Windows.Forms.TextBox();
            this.pnlHomeData = new System.Windows.Forms.Panel();
            this.tbxHPhone = new System.Windows.Forms.TextBox();
            this.pnlPagerData = new System.Windows.Forms.Panel();
            this.tbxPager = new System.Windows.Forms.TextBox();
            this.pnlCellData = new System.Windows.Forms.Panel();
            this.tbxCell = new System.Windows.Forms.TextBox();
            this.pnlDetailContactView.SuspendLayout();
            this.tblContact.SuspendLayout();
            this.pnlEmail.SuspendLayout();
            this.pnlTask.SuspendLayout();
            this.pnlHomeAddr.SuspendLayout();
            this.pnlBusinessAddr.SuspendLayout();
            this.pnlAddrTitle.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.tblcontactDetails.SuspendLayout();
            this.pnlPrimaryPhone.SuspendLayout();
            this.pnlPrimary.SuspendLayout();
            this.pnlAnniData.SuspendLayout();
            this.pnlBusiness.SuspendLayout();
            this.pnlAnni.SuspendLayout();
            this.pnlSpouseData.SuspendLayout();
            this.pnlSpouse.SuspendLayout();
            this.pnlBirthData.SuspendLayout();
            this.pnlBirth.SuspendLayout();
            this.pnlNickData.SuspendLayout();
            this.pnlNick.SuspendLayout();
            this.pnlNameData.SuspendLayout();
            this.pnlContact.SuspendLayout();
            this.pnlPersonal.SuspendLayout();
            this.pnlName.SuspendLayout();
            this.pnlHome.SuspendLayout();
            this.pnlPager.SuspendLayout();
            this.pnlCell.SuspendLayout();
            this.pnlBusinessData.SuspendLayout();
            this.pnlHomeData.SuspendLayout();
            this.pnlPagerData.SuspendLayout();
            this.pnlCellData.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDetailContactView
            // 
            this.pnlDetailContactView.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetailContactView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlDetailContactView.Controls.Add(this.tblContact);
            this.pnlDetailContactView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetailContactView.Location = new System.Drawing.Point(0, 0);
            this.pnlDetailContactView.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDetailContactView.Name = "pnlDetailContactView";
            this.pnlDetailContactView.Size = new System.Drawing.Size(804, 526);
            this.pnlDetailContactView.TabIndex = 1;
            // 
            // tblContact
            // 
            this.tblContact.BackColor = System.Drawing.Color.Transparent;
            this.tblContact.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tblContact.BackgroundImage")));
            this.tblContact.ColumnCount = 2;
            this.tblContact.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblContact.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblContact.Controls.Add(this.pnlEmail, 1, 3);
            this.tblContact.Controls.Add(this.pnlTask, 1, 2);
            this.tblContact.Controls.Add(this.pnlHomeAddr, 0, 2);
            this.tblContact.Controls.Add(this.pnlBusinessAddr, 0, 3);
            this.tblContact.Controls.Add(this.pnlAddrTitle, 0, 1);
            this.tblContact.Controls.Add(this.pnlInfo, 0, 0);
            this.tblContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblContact.Font = new System.Drawing.Font("Verdana", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tblContact.Location = new System.Drawing.Point(0, 0);
            this.tblContact.Margin = new System.Windows.Forms.Padding(0);
            this.tblContact.Name = "tblContact";
            this.tblContact.RowCount = 4;
            this.tblContact.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tblContact.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6F));
            this.tblContact.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27F));
            this.tblContact.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27F));
            this.tblContact.Size = new System.Drawing.Size(804, 526);
            this.tblContact.TabIndex = 1;
            // 
            // pnlEmail
            // 
            this.pnlEmail.Controls.Add(this.panel3);
            this.pnlEmail.Controls.Add(this.tbxEmails);
            this.pnlEmail.Controls.Add(this.lblEmail);
            this.pnlEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEmail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlEmail.Location = new System.Drawing.Point(402, 383);
            this.pnlEmail.Margin = new System.Windows.Forms.Padding(0);
            this.pnlEmail.Name = "pnlEmail";
            this.pnlEmail.Size = new System.Drawing.Size(402, 143);
            this.pnlEmail.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.SteelBlue;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Location = new System.Drawing.Point(44, 9);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(315, 1);
            this.panel3.TabIndex = 37;
            // 
            // tbxEmails
            // 
            this.tbxEmails.BackColor = System.Drawing.Color.White;
            this.tbxEmails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxEmails.Location = new System.Drawing.Point(5, 19);
            this.tbxEmails.Margin = new System.Windows.Forms.Padding(2);
            this.tbxEmails.Multiline = true;
            this.tbxEmails.Name = "tbxEmails";
            this.tbxEmails.ReadOnly = true;
            this.tbxEmails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxEmails.Size = new System.Drawing.Size(354, 71);
            this.tbxEmails.TabIndex = 34;
            this.tbxEmails.TabStop = false;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmail.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblEmail.Location = new System.Drawing.Point(2, 2);
            this.lblEmail.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(40, 13);
            this.lblEmail.TabIndex = 2;
            this.lblEmail.Text = "Emails:";
            // 
            // pnlTask
            // 
            this.pnlTask.AutoScroll = true;
            this.pnlTask.Controls.Add(this.lblBusiness);
            this.pnlTask.Controls.Add(this.tbxBAddr);
            this.pnlTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTask.Location = new System.Drawing.Point(402, 241);
            this.pnlTask.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTask.Name = "pnlTask";
            this.pnlTask.Size = new System.Drawing.Size(402, 142);
            this.pnlTask.TabIndex = 3;
            // 
            // lblBusiness
            // 
            this.lblBusiness.AutoSize = true;
            this.lblBusiness.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBusiness.Location = new System.Drawing.Point(59, 4);
            this.lblBusiness.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBusiness.Name = "lblBusiness";
            this.lblBusiness.Size = new System.Drawing.Size(52, 13);
            this.lblBusiness.TabIndex = 20;
            this.lblBusiness.Text = "Business:";
            // 
            // tbxBAddr
            // 
            this.tbxBAddr.BackColor = System.Drawing.Color.White;
            this.tbxBAddr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxBAddr.Location = new System.Drawing.Point(112, 1);
            this.tbxBAddr.Margin = new System.Windows.Forms.Padding(2);
            this.tbxBAddr.Multiline = true;
            this.tbxBAddr.Name = "tbxBAddr";
            this.tbxBAddr.ReadOnly = true;
            this.tbxBAddr.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxBAddr.Size = new System.Drawing.Size(247, 84);
            this.tbxBAddr.TabIndex = 32;
            this.tbxBAddr.TabStop = false;
            // 
            // pnlHomeAddr
            // 
            this.pnlHomeAddr.Controls.Add(this.tbxHAddr);
            this.pnlHomeAddr.Controls.Add(this.lblHome);
            this.pnlHomeAddr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHomeAddr.Location = new System.Drawing.Point(0, 241);
            this.pnlHomeAddr.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHomeAddr.Name = "pnlHomeAddr";
            this.pnlHomeAddr.Size = new System.Drawing.Size(402, 142);
            this.pnlHomeAddr.TabIndex = 5;
            // 
            // tbxHAddr
            // 
            this.tbxHAddr.BackColor = System.Drawing.Color.White;
            this.tbxHAddr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxHAddr.Location = new System.Drawing.Point(116, 1);
            this.tbxHAddr.Margin = new System.Windows.Forms.Padding(2);
            this.tbxHAddr.Multiline = true;
            this.tbxHAddr.Name = "tbxHAddr";
            this.tbxHAddr.ReadOnly = true;
            this.tbxHAddr.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxHAddr.Size = new System.Drawing.Size(247, 84);
            this.tbxHAddr.TabIndex = 33;
            this.tbxHAddr.TabStop = false;
            // 
            // lblHome
            // 
            this.lblHome.AutoSize = true;
            this.lblHome.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHome.Location = new System.Drawing.Point(74, 4);
            this.lblHome.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblHome.Name = "lblHome";
            this.lblHome.Size = new System.Drawing.Size(38, 13);
            this.lblHome.TabIndex = 16;
            this.lblHome.Text = "Home:";
            // 
            // pnlBusinessAddr
            // 
            this.pnlBusinessAddr.Controls.Add(this.panel4);
            this.pnlBusinessAddr.Controls.Add(this.tbxNote);
            this.pnlBusinessAddr.Controls.Add(this.lblNote);
            this.pnlBusinessAddr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBusinessAddr.Location = new System.Drawing.Point(0, 383);
            this.pnlBusinessAddr.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBusinessAddr.Name = "pnlBusinessAddr";
            this.pnlBusinessAddr.Size = new System.Drawing.Size(402, 143);
            this.pnlBusinessAddr.TabIndex = 6;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.SteelBlue;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Location = new System.Drawing.Point(41, 9);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(320, 1);
            this.panel4.TabIndex = 37;
            // 
            // tbxNote
            // 
            this.tbxNote.BackColor = System.Drawing.Color.White;
            this.tbxNote.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxNote.Location = new System.Drawing.Point(5, 19);
            this.tbxNote.Margin = new System.Windows.Forms.Padding(2);
            this.tbxNote.Multiline = true;
            this.tbxNote.Name = "tbxNote";
            this.tbxNote.ReadOnly = true;
            this.tbxNote.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxNote.Size = new System.Drawing.Size(358, 71);
            this.tbxNote.TabIndex = 34;
            this.tbxNote.TabStop = false;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNote.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblNote.Location = new System.Drawing.Point(5, 2);
            this.lblNote.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(34, 13);
            this.lblNote.TabIndex = 1;
            this.lblNote.Text = "Note:";
            // 
            // pnlAddrTitle
            // 
            this.tblContact.SetColumnSpan(this.pnlAddrTitle, 2);
            this.pnlAddrTitle.Controls.Add(this.AddressPnl);
            this.pnlAddrTitle.Controls.Add(this.lblAddress);
            this.pnlAddrTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAddrTitle.Location = new System.Drawing.Point(0, 210);
            this.pnlAddrTitle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAddrTitle.Name = "pnlAddrTitle";
            this.pnlAddrTitle.Size = new System.Drawing.Size(804, 31);
            this.pnlAddrTitle.TabIndex = 7;
            // 
            // AddressPnl
            // 
            this.AddressPnl.BackColor = System.Drawing.Color.SteelBlue;
            this.AddressPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.AddressPnl.Location = new System.Drawing.Point(56, 10);
            this.AddressPnl.Name = "AddressPnl";
            this.AddressPnl.Size = new System.Drawing.Size(680, 1);
            this.AddressPnl.TabIndex = 35;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddress.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblAddress.Location = new System.Drawing.Point(5, 3);
            this.lblAddress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(50, 13);
            this.lblAddress.TabIndex = 1;
            this.lblAddress.Text = "Address:";
            // 
            // pnlInfo
            // 
            this.tblContact.SetColumnSpan(this.pnlInfo, 2);
            this.pnlInfo.Controls.Add(this.tblcontactDetails);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(804, 210);
            this.pnlInfo.TabIndex = 8;
            // 
            // tblcontactDetails
            // 
            this.tblcontactDetails.ColumnCount = 4;
            this.tblcontactDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tblcontactDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tblcontactDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tblcontactDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tblcontactDetails.Controls.Add(this.pnlPrimaryPhone, 3, 1);
            this.tblcontactDetails.Controls.Add(this.pnlPrimary, 2, 1);
            this.tblcontactDetails.Controls.Add(this.pnlAnniData, 1, 5);
            this.tblcontactDetails.Controls.Add(this.pnlBusiness, 2, 5);
            this.tblcontactDetails.Controls.Add(this.pnlAnni, 0, 5);
            this.tblcontactDetails.Controls.Add(this.pnlSpouseData, 1, 4);
            this.tblcontactDetails.Controls.Add(this.pnlSpouse, 0, 4);
            this.tblcontactDetails.Controls.Add(this.pnlBirthData, 1, 3);
            this.tblcontactDetails.Controls.Add(this.pnlBirth, 0, 3);
            this.tblcontactDetails.Controls.Add(this.pnlNickData, 1, 2);
            this.tblcontactDetails.Controls.Add(this.pnlNick, 0, 2);
            this.tblcontactDetails.Controls.Add(this.pnlNameData, 1, 1);
            this.tblcontactDetails.Controls.Add(this.pnlContact, 2, 0);
            this.tblcontactDetails.Controls.Add(this.pnlPersonal, 0, 0);
            this.tblcontactDetails.Controls.Add(this.pnlName, 0, 1);
            this.tblcontactDetails.Controls.Add(this.pnlHome, 2, 4);
            this.tblcontactDetails.Controls.Add(this.pnlPager, 2, 3);
            this.tblcontactDetails.Controls.Add(this.pnlCell, 2, 2);
            this.tblcontactDetails.Controls.Add(this.pnlBusinessData, 3, 5);
            this.tblcontactDetails.Controls.Add(this.pnlHomeData, 3, 4);
            this.tblcontactDetails.Controls.Add(this.pnlPagerData, 3, 3);
            this.tblcontactDetails.Controls.Add(this.pnlCellData, 3, 2);
            this.tblcontactDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblcontactDetails.Location = new System.Drawing.Point(0, 0);
            this.tblcontactDetails.Margin = new System.Windows.Forms.Padding(0);
            this.tblcontactDetails.Name = "tblcontactDetails";
            this.tblcontactDetails.RowCount = 6;
            this.tblcontactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tblcontactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17F));
            this.tblcontactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17F));
            this.tblcontactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17F));
            this.tblcontactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17F));
            this.tblcontactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17F));
            this.tblcontactDetails.Size = new System.Drawing.Size(804, 210);
            this.tblcontactDetails.TabIndex = 1;
            // 
            // pnlPrimaryPhone
            // 
            this.pnlPrimaryPhone.Controls.Add(this.tbxPrimaryPhone);
            this.pnlPrimaryPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrimaryPhone.Location = new System.Drawing.Point(521, 31);
            this.pnlPrimaryPhone.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrimaryPhone.Name = "pnlPrimaryPhone";
            this.pnlPrimaryPhone.Size = new System.Drawing.Size(283, 35);
            this.pnlPrimaryPhone.TabIndex = 21;
            // 
            // tbxPrimaryPhone
            // 
            this.tbxPrimaryPhone.BackColor = System.Drawing.Color.White;
            this.tbxPrimaryPhone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxPrimaryPhone.Location = new System.Drawing.Point(4, 0);
            this.tbxPrimaryPhone.Margin = new System.Windows.Forms.Padding(2);
            this.tbxPrimaryPhone.Name = "tbxPrimaryPhone";
            this.tbxPrimaryPhone.ReadOnly = true;
            this.tbxPrimaryPhone.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxPrimaryPhone.Size = new System.Drawing.Size(247, 21);
            this.tbxPrimaryPhone.TabIndex = 40;
            this.tbxPrimaryPhone.TabStop = false;
            // 
            // pnlPrimary
            // 
            this.pnlPrimary.Controls.Add(this.lblPrimaryPhone);
            this.pnlPrimary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrimary.Location = new System.Drawing.Point(401, 31);
            this.pnlPrimary.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrimary.Name = "pnlPrimary";
            this.pnlPrimary.Size = new System.Drawing.Size(120, 35);
            this.pnlPrimary.TabIndex = 20;
            // 
            // lblPrimaryPhone
            // 
            this.lblPrimaryPhone.AutoSize = true;
            this.lblPrimaryPhone.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblPrimaryPhone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrimaryPhone.ForeColor = System.Drawing.Color.Black;
            this.lblPrimaryPhone.Location = new System.Drawing.Point(40, 0);
            this.lblPrimaryPhone.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPrimaryPhone.Name = "lblPrimaryPhone";
            this.lblPrimaryPhone.Size = new System.Drawing.Size(80, 13);
            this.lblPrimaryPhone.TabIndex = 16;
            this.lblPrimaryPhone.Text = "Primary Phone:";
            // 
            // pnlAnniData
            // 
            this.pnlAnniData.Controls.Add(this.tbxAnni);
            this.pnlAnniData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAnniData.Location = new System.Drawing.Point(120, 171);
            this.pnlAnniData.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAnniData.Name = "pnlAnniData";
            this.pnlAnniData.Size = new System.Drawing.Size(281, 39);
            this.pnlAnniData.TabIndex = 19;
            // 
            // tbxAnni
            // 
            this.tbxAnni.BackColor = System.Drawing.Color.White;
            this.tbxAnni.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxAnni.Location = new System.Drawing.Point(4, 0);
            this.tbxAnni.Margin = new System.Windows.Forms.Padding(2);
            this.tbxAnni.Name = "tbxAnni";
            this.tbxAnni.ReadOnly = true;
            this.tbxAnni.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxAnni.Size = new System.Drawing.Size(247, 21);
            this.tbxAnni.TabIndex = 39;
            this.tbxAnni.TabStop = false;
            // 
            // pnlBusiness
            // 
            this.pnlBusiness.Controls.Add(this.lblBPhone);
            this.pnlBusiness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBusiness.Location = new System.Drawing.Point(401, 171);
            this.pnlBusiness.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBusiness.Name = "pnlBusiness";
            this.pnlBusiness.Size = new System.Drawing.Size(120, 39);
            this.pnlBusiness.TabIndex = 16;
            // 
            // lblBPhone
            // 
            this.lblBPhone.AutoSize = true;
            this.lblBPhone.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblBPhone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBPhone.Location = new System.Drawing.Point(68, 0);
            this.lblBPhone.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBPhone.Name = "lblBPhone";
            this.lblBPhone.Size = new System.Drawing.Size(52, 13);
            this.lblBPhone.TabIndex = 32;
            this.lblBPhone.Text = "Business:";
            // 
            // pnlAnni
            // 
            this.pnlAnni.Controls.Add(this.lblAnniversary);
            this.pnlAnni.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAnni.Location = new System.Drawing.Point(0, 171);
            this.pnlAnni.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAnni.Name = "pnlAnni";
            this.pnlAnni.Size = new System.Drawing.Size(120, 39);
            this.pnlAnni.TabIndex = 18;
            // 
            // lblAnniversary
            // 
            this.lblAnniversary.AutoSize = true;
            this.lblAnniversary.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblAnniversary.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAnniversary.Location = new System.Drawing.Point(51, 0);
            this.lblAnniversary.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAnniversary.Name = "lblAnniversary";
            this.lblAnniversary.Size = new System.Drawing.Size(69, 13);
            this.lblAnniversary.TabIndex = 17;
            this.lblAnniversary.Text = "Anniversary:";
            // 
            // pnlSpouseData
            // 
            this.pnlSpouseData.Controls.Add(this.tbxSpouse);
            this.pnlSpouseData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSpouseData.Location = new System.Drawing.Point(120, 136);
            this.pnlSpouseData.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSpouseData.Name = "pnlSpouseData";
            this.pnlSpouseData.Size = new System.Drawing.Size(281, 35);
            this.pnlSpouseData.TabIndex = 15;
            // 
            // tbxSpouse
            // 
            this.tbxSpouse.BackColor = System.Drawing.Color.White;
            this.tbxSpouse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxSpouse.Location = new System.Drawing.Point(4, 0);
            this.tbxSpouse.Margin = new System.Windows.Forms.Padding(2);
            this.tbxSpouse.Name = "tbxSpouse";
            this.tbxSpouse.ReadOnly = true;
            this.tbxSpouse.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxSpouse.Size = new System.Drawing.Size(247, 21);
            this.tbxSpouse.TabIndex = 38;
            this.tbxSpouse.TabStop = false;
            // 
            // pnlSpouse
            // 
            this.pnlSpouse.Controls.Add(this.lblSpouse);
            this.pnlSpouse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSpouse.Location = new System.Drawing.Point(0, 136);
            this.pnlSpouse.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSpouse.Name = "pnlSpouse";
            this.pnlSpouse.Size = new System.Drawing.Size(120, 35);
            this.pnlSpouse.TabIndex = 14;
            // 
            // lblSpouse
            // 
            this.lblSpouse.AutoSize = true;
            this.lblSpouse.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSpouse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpouse.Location = new System.Drawing.Point(74, 0);
            this.lblSpouse.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSpouse.Name = "lblSpouse";
            this.lblSpouse.Size = new System.Drawing.Size(46, 13);
            this.lblSpouse.TabIndex = 18;
            this.lblSpouse.Text = "Spouse:";
            // 
            // pnlBirthData
            // 
            this.pnlBirthData.Controls.Add(this.tbxBirthDate);
            this.pnlBirthData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBirthData.Location = new System.Drawing.Point(120, 101);
            this.pnlBirthData.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBirthData.Name = "pnlBirthData";
            this.pnlBirthData.Size = new System.Drawing.Size(281, 35);
            this.pnlBirthData.TabIndex = 11;
            // 
            // tbxBirthDate
            // 
            this.tbxBirthDate.BackColor = System.Drawing.Color.White;
            this.tbxBirthDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxBirthDate.Location = new System.Drawing.Point(4, 0);
            this.tbxBirthDate.Margin = new System.Windows.Forms.Padding(2);
            this.tbxBirthDate.Name = "tbxBirthDate";
            this.tbxBirthDate.ReadOnly = true;
            this.tbxBirthDate.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxBirthDate.Size = new System.Drawing.Size(247, 21);
            this.tbxBirthDate.TabIndex = 37;
            this.tbxBirthDate.TabStop = false;
            // 
            // pnlBirth
            // 
            this.pnlBirth.Controls.Add(this.lblBirthDate);
            this.pnlBirth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBirth.Location = new System.Drawing.Point(0, 101);
            this.pnlBirth.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBirth.Name = "pnlBirth";
            this.pnlBirth.Size = new System.Drawing.Size(120, 35);
            this.pnlBirth.TabIndex = 10;
            // 
            // lblBirthDate
            // 
            this.lblBirthDate.AutoSize = true;
            this.lblBirthDate.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblBirthDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBirthDate.Location = new System.Drawing.Point(61, 0);
            this.lblBirthDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBirthDate.Name = "lblBirthDate";
            this.lblBirthDate.Size = new System.Drawing.Size(59, 13);
            this.lblBirthDate.TabIndex = 16;
            this.lblBirthDate.Text = "Birth Date:";
            // 
            // pnlNickData
            // 
            this.pnlNickData.Controls.Add(this.tbxNickName);
            this.pnlNickData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNickData.Location = new System.Drawing.Point(120, 66);
            this.pnlNickData.Margin = new System.Windows.Forms.Padding(0);
            this.pnlNickData.Name = "pnlNickData";
            this.pnlNickData.Size = new System.Drawing.Size(281, 35);
            this.pnlNickData.TabIndex = 7;
            // 
            // tbxNickName
            // 
            this.tbxNickName.BackColor = System.Drawing.Color.White;
            this.tbxNickName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxNickName.Location = new System.Drawing.Point(4, 0);
            this.tbxNickName.Margin = new System.Windows.Forms.Padding(2);
            this.tbxNickName.Name = "tbxNickName";
            this.tbxNickName.ReadOnly = true;
            this.tbxNickName.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxNickName.Size = new System.Drawing.Size(247, 21);
            this.tbxNickName.TabIndex = 36;
            this.tbxNickName.TabStop = false;
            // 
            // pnlNick
            // 
            this.pnlNick.Controls.Add(this.lblNickName);
            this.pnlNick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNick.Location = new System.Drawing.Point(0, 66);
            this.pnlNick.Margin = new System.Windows.Forms.Padding(0);
            this.pnlNick.Name = "pnlNick";
            this.pnlNick.Size = new System.Drawing.Size(120, 35);
            this.pnlNick.TabIndex = 6;
            // 
            // lblNickName
            // 
            this.lblNickName.AutoSize = true;
            this.lblNickName.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblNickName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNickName.Location = new System.Drawing.Point(60, 0);
            this.lblNickName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNickName.Name = "lblNickName";
            this.lblNickName.Size = new System.Drawing.Size(60, 13);
            this.lblNickName.TabIndex = 15;
            this.lblNickName.Text = "Nick Name:";
            // 
            // pnlNameData
            // 
            this.pnlNameData.Controls.Add(this.tbxName);
            this.pnlNameData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNameData.Location = new System.Drawing.Point(120, 31);
            this.pnlNameData.Margin = new System.Windows.Forms.Padding(0);
            this.pnlNameData.Name = "pnlNameData";
            this.pnlNameData.Size = new System.Drawing.Size(281, 35);
            this.pnlNameData.TabIndex = 3;
            // 
            // tbxName
            // 
            this.tbxName.BackColor = System.Drawing.Color.White;
            this.tbxName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxName.Location = new System.Drawing.Point(4, 0);
            this.tbxName.Margin = new System.Windows.Forms.Padding(2);
            this.tbxName.Name = "tbxName";
            this.tbxName.ReadOnly = true;
            this.tbxName.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxName.Size = new System.Drawing.Size(247, 21);
            this.tbxName.TabIndex = 35;
            this.tbxName.TabStop = false;
            // 
            // pnlContact
            // 
            this.tblcontactDetails.SetColumnSpan(this.pnlContact, 2);
            this.pnlContact.Controls.Add(this.panel2);
            this.pnlContact.Controls.Add(this.lblContactInfo);
            this.pnlContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContact.Location = new System.Drawing.Point(401, 0);
            this.pnlContact.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContact.Name = "pnlContact";
            this.pnlContact.Size = new System.Drawing.Size(403, 31);
            this.pnlContact.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.SteelBlue;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Location = new System.Drawing.Point(89, 10);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(275, 1);
            this.panel2.TabIndex = 37;
            // 
            // lblContactInfo
            // 
            this.lblContactInfo.AutoSize = true;
            this.lblContactInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactInfo.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblContactInfo.Location = new System.Drawing.Point(2, 3);
            this.lblContactInfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblContactInfo.Name = "lblContactInfo";
            this.lblContactInfo.Size = new System.Drawing.Size(87, 13);
            this.lblContactInfo.TabIndex = 15;
            this.lblContactInfo.Text = "Contact Details: ";
            // 
            // pnlPersonal
            // 
            this.tblcontactDetails.SetColumnSpan(this.pnlPersonal, 2);
            this.pnlPersonal.Controls.Add(this.panel1);
            this.pnlPersonal.Controls.Add(this.lblPersonalDetails);
            this.pnlPersonal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPersonal.Location = new System.Drawing.Point(0, 0);
            this.pnlPersonal.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPersonal.Name = "pnlPersonal";
            this.pnlPersonal.Size = new System.Drawing.Size(401, 31);
            this.pnlPersonal.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Location = new System.Drawing.Point(94, 9);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(270, 1);
            this.panel1.TabIndex = 36;
            // 
            // lblPersonalDetails
            // 
            this.lblPersonalDetails.AutoSize = true;
            this.lblPersonalDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPersonalDetails.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblPersonalDetails.Location = new System.Drawing.Point(2, 3);
            this.lblPersonalDetails.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPersonalDetails.Name = "lblPersonalDetails";
            this.lblPersonalDetails.Size = new System.Drawing.Size(87, 13);
            this.lblPersonalDetails.TabIndex = 13;
            this.lblPersonalDetails.Text = "Personal Details:";
            // 
            // pnlName
            // 
            this.pnlName.Controls.Add(this.lblName);
            this.pnlName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlName.Location = new System.Drawing.Point(0, 31);
            this.pnlName.Margin = new System.Windows.Forms.Padding(0);
            this.pnlName.Name = "pnlName";
            this.pnlName.Size = new System.Drawing.Size(120, 35);
            this.pnlName.TabIndex = 2;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(82, 0);
            this.lblName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 14;
            this.lblName.Text = "Name:";
            // 
            // pnlHome
            // 
            this.pnlHome.Controls.Add(this.lblHphone);
            this.pnlHome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHome.Location = new System.Drawing.Point(401, 136);
            this.pnlHome.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHome.Name = "pnlHome";
            this.pnlHome.Size = new System.Drawing.Size(120, 35);
            this.pnlHome.TabIndex = 12;
            // 
            // lblHphone
            // 
            this.lblHphone.AutoSize = true;
            this.lblHphone.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblHphone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHphone.Location = new System.Drawing.Point(82, 0);
            this.lblHphone.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblHphone.Name = "lblHphone";
            this.lblHphone.Size = new System.Drawing.Size(38, 13);
            this.lblHphone.TabIndex = 31;
            this.lblHphone.Text = "Home:";
            // 
            // pnlPager
            // 
            this.pnlPager.Controls.Add(this.lblPager);
            this.pnlPager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPager.Location = new System.Drawing.Point(401, 101);
            this.pnlPager.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPager.Name = "pnlPager";
            this.pnlPager.Size = new System.Drawing.Size(120, 35);
            this.pnlPager.TabIndex = 8;
            // 
            // lblPager
            // 
            this.lblPager.AutoSize = true;
            this.lblPager.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblPager.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPager.Location = new System.Drawing.Point(81, 0);
            this.lblPager.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPager.Name = "lblPager";
            this.lblPager.Size = new System.Drawing.Size(39, 13);
            this.lblPager.TabIndex = 17;
            this.lblPager.Text = "Pager:";
            // 
            // pnlCell
            // 
            this.pnlCell.Controls.Add(this.lblCell);
            this.pnlCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCell.Location = new System.Drawing.Point(401, 66);
            this.pnlCell.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCell.Name = "pnlCell";
            this.pnlCell.Size = new System.Drawing.Size(120, 35);
            this.pnlCell.TabIndex = 4;
            // 
            // lblCell
            // 
            this.lblCell.AutoSize = true;
            this.lblCell.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCell.Location = new System.Drawing.Point(59, 0);
            this.lblCell.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCell.Name = "lblCell";
            this.lblCell.Size = new System.Drawing.Size(61, 13);
            this.lblCell.TabIndex = 16;
            this.lblCell.Text = "Cell Phone:";
            // 
            // pnlBusinessData
            // 
            this.pnlBusinessData.Controls.Add(this.tbxBPhone);
            this.pnlBusinessData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBusinessData.Location = new System.Drawing.Point(521, 171);
            this.pnlBusinessData.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBusinessData.Name = "pnlBusinessData";
            this.pnlBusinessData.Size = new System.Drawing.Size(283, 39);
            this.pnlBusinessData.TabIndex = 17;
            // 
            // tbxBPhone
            // 
            this.tbxBPhone.BackColor = System.Drawing.Color.White;
            this.tbxBPhone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxBPhone.Location = new System.Drawing.Point(4, 0);
            this.tbxBPhone.Margin = new System.Windows.Forms.Padding(2);
            this.tbxBPhone.Name = "tbxBPhone";
            this.tbxBPhone.ReadOnly = true;
            this.tbxBPhone.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxBPhone.Size = new System.Drawing.Size(247, 21);
            this.tbxBPhone.TabIndex = 43;
            this.tbxBPhone.TabStop = false;
            // 
            // pnlHomeData
            // 
            this.pnlHomeData.Controls.Add(this.tbxHPhone);
            this.pnlHomeData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHomeData.Location = new System.Drawing.Point(521, 136);
            this.pnlHomeData.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHomeData.Name = "pnlHomeData";
            this.pnlHomeData.Size = new System.Drawing.Size(283, 35);
            this.pnlHomeData.TabIndex = 13;
            // 
            // tbxHPhone
            // 
            this.tbxHPhone.BackColor = System.Drawing.Color.White;
            this.tbxHPhone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxHPhone.Location = new System.Drawing.Point(4, 0);
            this.tbxHPhone.Margin = new System.Windows.Forms.Padding(2);
            this.tbxHPhone.Name = "tbxHPhone";
            this.tbxHPhone.ReadOnly = true;
            this.tbxHPhone.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxHPhone.Size = new System.Drawing.Size(247, 21);
            this.tbxHPhone.TabIndex = 42;
            this.tbxHPhone.TabStop = false;
            // 
            // pnlPagerData
            // 
            this.pnlPagerData.Controls.Add(this.tbxPager);
            this.pnlPagerData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPagerData.Location = new System.Drawing.Point(521, 101);
            this.pnlPagerData.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPagerData.Name = "pnlPagerData";
            this.pnlPagerData.Size = new System.Drawing.Size(283, 35);
            this.pnlPagerData.TabIndex = 9;
            // 
            // tbxPager
            // 
            this.tbxPager.BackColor = System.Drawing.Color.White;
            this.tbxPager.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxPager.Location = new System.Drawing.Point(4, 0);
            this.tbxPager.Margin = new System.Windows.Forms.Padding(2);
            this.tbxPager.Name = "tbxPager";
            this.tbxPager.ReadOnly = true;
            this.tbxPager.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxPager.Size = new System.Drawing.Size(247, 21);
            this.tbxPager.TabIndex = 41;
            this.tbxPager.TabStop = false;
            // 
            // pnlCellData
            // 
            this.pnlCellData.Controls.Add(this.tbxCell);
            this.pnlCellData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCellData.Location = new System.Drawing.Point(521, 66);
            this.pnlCellData.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCellData.Name = "pnlCellData";
            this.pnlCellData.Size = new System.Drawing.Size(283, 35);
            this.pnlCellData.TabIndex = 5;
            // 
            // tbxCell
            // 
            this.tbxCell.BackColor = System.Drawing.Color.White;
            this.tbxCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxCell.Location = new System.Drawing.Point(4, 0);
            this.tbxCell.Margin = new System.Windows.Forms.Padding(2);
            this.tbxCell.Name = "tbxCell";
            this.tbxCell.ReadOnly = true;
            this.tbxCell.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxCell.Size = new System.Drawing.Size(247, 21);
            this.tbxCell.TabIndex = 40;
            this.tbxCell.TabStop = false;
            // 
            // ContactViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDetailContactView);
            this.Name = "ContactViewUserControl";
            this.Size = new System.Drawing.Size(804, 526);
            this.pnlDetailContactView.ResumeLayout(false);
            this.tblContact.ResumeLayout(false);
            this.pnlEmail.ResumeLayout(false);
            this.pnlEmail.PerformLayout();
            this.pnlTask.ResumeLayout(false);
            this.pnlTask.PerformLayout();
            this.pnlHomeAddr.ResumeLayout(false);
            this.pnlHomeAddr.PerformLayout();
            this.pnlBusinessAddr.ResumeLayout(false);
            this.pnlBusinessAddr.PerformLayout();
            this.pnlAddrTitle.ResumeLayout(false);
            this.pnlAddrTitle.PerformLayout();
            this.pnlInfo.ResumeLayout(false);
            this.tblcontactDetails.ResumeLayout(false);
            this.pnlPrimaryPhone.ResumeLayout(false);
            this.pnlPrimaryPhone.PerformLayout();
            this.pnlPrimary.ResumeLayout(false);
            this.pnlPrimary.PerformLayout();
            this.pnlAnniData.ResumeLayout(false);
            this.pnlAnniData.PerformLayout();
            this.pnlBusiness.ResumeLayout(false);
            this.pnlBusiness.PerformLayout();
            this.pnlAnni.ResumeLayout(false);
            this.pnlAnni.PerformLayout();
            this.pnlSpouseData.ResumeLayout(false);
            this.pnlSpouseData.PerformLayout();
            this.pnlSpouse.ResumeLayout(false);
            this.pnlSpouse.PerformLayout();
            this.pnlBirthData.ResumeLayout(false);
            this.pnlBirthData.PerformLayout();
            this.pnlBirth.ResumeLayout(false);
            this.pnlBirth.PerformLayout();
            this.pnlNickData.ResumeLayout(false);
            this.pnlNickData.PerformLayout();
            this.pnlNick.ResumeLayout(false);
            this.pnlNick.PerformLayout();
            this.pnlNameData.ResumeLayout(false);
            this.pnlNameData.PerformLayout();
            this.pnlContact.ResumeLayout(false);
            this.pnlContact.PerformLayout();
            this.pnlPersonal.ResumeLayout(false);
            this.pnlPersonal.PerformLayout();
            this.pnlName.ResumeLayout(false);
            this.pnlName.PerformLayout();
            this.pnlHome.ResumeLayout(false);
            this.pnlHome.PerformLayout();
            this.pnlPager.ResumeLayout(false);
            this.pnlPager.PerformLayout();
            this.pnlCell.ResumeLayout(false);
            this.pnlCell.PerformLayout();
            this.pnlBusinessData.ResumeLayout(false);
            this.pnlBusinessData.PerformLayout();
            this.pnlHomeData.ResumeLayout(false);
            this.pnlHomeData.PerformLayout();
            this.pnlPagerData.ResumeLayout(false);
            this.pnlPagerData.PerformLayout();
            this.pnlCellData.ResumeLayout(false);
            this.pnlCellData.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel pnlDetailContactView;
        private TableLayoutPanel tblContact;
        private Panel pnlEmail;
        private Panel panel3;
        private TextBox tbxEmails;
        private Label lblEmail;
        private Panel pnlTask;
        private Label lblBusiness;
        private TextBox tbxBAddr;
        private Panel pnlHomeAddr;
        private TextBox tbxHAddr;
        private Label lblHome;
        private Panel pnlBusinessAddr;
        private Panel panel4;
        private TextBox tbxNote;
        private Label lblNote;
        private Panel pnlAddrTitle;
        private Panel AddressPnl;
        private Label lblAddress;
        private Panel pnlInfo;
        private TableLayoutPanel tblcontactDetails;
        private Panel pnlPrimaryPhone;
        private TextBox tbxPrimaryPhone;
        private Panel pnlPrimary;
        private Label lblPrimaryPhone;
        private Panel pnlAnniData;
        private TextBox tbxAnni;
        private Panel pnlBusiness;
        private Label lblBPhone;
        private Panel pnlAnni;
        private Label lblAnniversary;
        private Panel pnlSpouseData;
        private TextBox tbxSpouse;
        private Panel pnlSpouse;
        private Label lblSpouse;
        private Panel pnlBirthData;
        private TextBox tbxBirthDate;
        private Panel pnlBirth;
        private Label lblBirthDate;
        private Panel pnlNickData;
        private TextBox tbxNickName;
        private Panel pnlNick;
        private Label lblNickName;
        private Panel pnlNameData;
        private TextBox tbxName;
        private Panel pnlContact;
        private Panel panel2;
        private Label lblContactInfo;
        private Panel pnlPersonal;
        private Panel panel1;
        private Label lblPersonalDetails;
        private Panel pnlName;
        private Label lblName;
        private Panel pnlHome;
        private Label lblHphone;
        private Panel pnlPager;
        private Label lblPager;
        private Panel pnlCell;
        private Label lblCell;
        private Panel pnlBusinessData;
        private TextBox tbxBPhone;
        private Panel pnlHomeData;
        private TextBox tbxHPhone;
        private Panel pnlPagerData;
        private TextBox tbxPager;
        private Panel pnlCellData;
        private TextBox tbxCell;
    }
}
