using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.Contacts
{
    internal partial class ContactBusinessCard : UserControl
    {
        #region --THIS FORMS VARIABLES GOES HERE--

        private IContainer components;

        #endregion --THIS FORMS VARIABLES GOES HERE--
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ContactBusinessCard));
            this.tblMainBase = new System.Windows.Forms.TableLayoutPanel();
            this.pnlHead = new System.Windows.Forms.Panel();
            this.lblHeaderName = new System.Windows.Forms.Label();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.linkBtnMore = new System.Windows.Forms.LinkLabel();
            this.lblEmail3 = new System.Windows.Forms.Label();
            this.lblEmail2 = new System.Windows.Forms.Label();
            this.lblEmail1 = new System.Windows.Forms.Label();
            this.lblPhoneHome = new System.Windows.Forms.Label();
            this.lblPhoneMobile = new System.Windows.Forms.Label();
            this.lblPhoneWork = new System.Windows.Forms.Label();
            this.lblDesignation = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblFullName = new System.Windows.Forms.Label();
            this.tblMainBase.SuspendLayout();
            this.pnlHead.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblMainBase
            // 
            this.tblMainBase.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tblMainBase.BackgroundImage")));
            this.tblMainBase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tblMainBase.ColumnCount = 1;
            this.tblMainBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMainBase.Controls.Add(this.pnlHead, 0, 0);
            this.tblMainBase.Controls.Add(this.pnlBody, 0, 1);
            this.tblMainBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMainBase.Location = new System.Drawing.Point(0, 0);
            this.tblMainBase.Margin = new System.Windows.Forms.Padding(0);
            this.tblMainBase.Name = "tblMainBase";
            this.tblMainBase.RowCount = 2;
            this.tblMainBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblMainBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMainBase.Size = new System.Drawing.Size(250, 160);
            this.tblMainBase.TabIndex = 0;
            // 
            // pnlHead
            // 
            this.pnlHead.BackColor = System.Drawing.Color.Transparent;
            this.pnlHead.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlHead.BackgroundImage")));
            this.pnlHead.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlHead.Controls.Add(this.lblHeaderName);
            this.pnlHead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHead.Location = new System.Drawing.Point(0, 0);
            this.pnlHead.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHead.Name = "pnlHead";
            this.pnlHead.Size = new System.Drawing.Size(250, 20);
            this.pnlHead.TabIndex = 0;
            // 
            // lblHeaderName
            // 
            this.lblHeaderName.AutoSize = true;
            this.lblHeaderName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblHeaderName.Location = new System.Drawing.Point(11, 3);
            this.lblHeaderName.Name = "lblHeaderName";
            this.lblHeaderName.Size = new System.Drawing.Size(0, 13);
            this.lblHeaderName.TabIndex = 0;
            // 
            // pnlBody
            // 
            this.pnlBody.BackColor = System.Drawing.Color.Transparent;
            this.pnlBody.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBody.Controls.Add(this.linkBtnMore);
            this.pnlBody.Controls.Add(this.lblEmail3);
            this.pnlBody.Controls.Add(this.lblEmail2);
            this.pnlBody.Controls.Add(this.lblEmail1);
            this.pnlBody.Controls.Add(this.lblPhoneHome);
            this.pnlBody.Controls.Add(this.lblPhoneMobile);
            this.pnlBody.Controls.Add(this.lblPhoneWork);
            this.pnlBody.Controls.Add(this.lblDesignation);
            this.pnlBody.Controls.Add(this.lblCompany);
            this.pnlBody.Controls.Add(this.lblFullName);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 20);
            this.pnlBody.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(250, 140);
            this.pnlBody.TabIndex = 1;
            // 
            // linkBtnMore
            // 
            this.linkBtnMore.AutoSize = true;
            this.linkBtnMore.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkBtnMore.Location = new System.Drawing.Point(202, 122);
            this.linkBtnMore.Name = "linkBtnMore";
            this.linkBtnMore.Size = new System.Drawing.Size(42, 14);
            this.linkBtnMore.TabIndex = 9;
            this.linkBtnMore.TabStop = true;
            this.linkBtnMore.Text = "More..";
            this.linkBtnMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkBtnMore_LinkClicked);
            // 
            // lblEmail3
            // 
            this.lblEmail3.AutoSize = true;
            this.lblEmail3.Location = new System.Drawing.Point(44, 111);
            this.lblEmail3.Name = "lblEmail3";
            this.lblEmail3.Size = new System.Drawing.Size(0, 13);
            this.lblEmail3.TabIndex = 8;
            // 
            // lblEmail2
            // 
            this.lblEmail2.AutoSize = true;
            this.lblEmail2.Location = new System.Drawing.Point(44, 98);
            this.lblEmail2.Name = "lblEmail2";
            this.lblEmail2.Size = new System.Drawing.Size(0, 13);
            this.lblEmail2.TabIndex = 7;
            // 
            // lblEmail1
            // 
            this.lblEmail1.AutoSize = true;
            this.lblEmail1.Location = new System.Drawing.Point(44, 85);
            this.lblEmail1.Name = "lblEmail1";
            this.lblEmail1.Size = new System.Drawing.Size(0, 13);
            this.lblEmail1.TabIndex = 6;
            // 
            // lblPhoneHome
            // 
            this.lblPhoneHome.AutoSize = true;
            this.lblPhoneHome.Location = new System.Drawing.Point(44, 72);
            this.lblPhoneHome.Name = "lblPhoneHome";
            this.lblPhoneHome.Size = new System.Drawing.Size(0, 13);
            this.lblPhoneHome.TabIndex = 5;
            // 
            // lblPhoneMobile
            // 
            this.lblPhoneMobile.AutoSize = true;
            this.lblPhoneMobile.Location = new System.Drawing.Point(44, 59);
            this.lblPhoneMobile.Name = "lblPhoneMobile";
            this.lblPhoneMobile.Size = new System.Drawing.Size(0, 13);
            this.lblPhoneMobile.TabIndex = 4;
            // 
            // lblPhoneWork
            // 
            this.lblPhoneWork.AutoSize = true;
            this.lblPhoneWork.Location = new System.Drawing.Point(44, 46);
            this.lblPhoneWork.Name = "lblPhoneWork";
            this.lblPhoneWork.Size = new System.Drawing.Size(0, 13);
            this.lblPhoneWork.TabIndex = 3;
            // 
            // lblDesignation
            // 
            this.lblDesignation.AutoSize = true;
            this.lblDesignation.Location = new System.Drawing.Point(44, 33);
            this.lblDesignation.Name = "lblDesignation";
            this.lblDesignation.Size = new System.Drawing.Size(0, 13);
            this.lblDesignation.TabIndex = 2;
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(44, 20);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(0, 13);
            this.lblCompany.TabIndex = 1;
            // 
            // lblFullName
            // 
            this.lblFullName.AutoSize = true;
            this.lblFullName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFullName.Location = new System.Drawing.Point(44, 4);
            this.lblFullName.Name = "lblFullName";
            this.lblFullName.Size = new System.Drawing.Size(0, 14);
            this.lblFullName.TabIndex = 0;
            // 
            // ContactBusinessCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.tblMainBase);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ContactBusinessCard";
            this.Size = new System.Drawing.Size(250, 160);
            this.tblMainBase.ResumeLayout(false);
            this.pnlHead.ResumeLayout(false);
            this.pnlHead.PerformLayout();
            this.pnlBody.ResumeLayout(false);
            this.pnlBody.PerformLayout();
            this.ResumeLayout(false);

        }

        private TableLayoutPanel tblMainBase;
        private Panel pnlHead;
        private Panel pnlBody;
        private Label lblHeaderName;
        private Label lblPhoneWork;
        private Label lblDesignation;
        private Label lblCompany;
        private Label lblFullName;
        private Label lblPhoneHome;
        private Label lblPhoneMobile;
        private Label lblEmail1;
        private Label lblEmail3;
        private Label lblEmail2;
        private LinkLabel linkBtnMore;

    }
}
