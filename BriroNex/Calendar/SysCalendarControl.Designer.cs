using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using TORTEZA.SysMessagingItems;
using TORTEZA.SysMailHandler;
using UI.MailPreview.SysWidget;
using System.Drawing.Text;
using System.Globalization;
using DevComponents.DotNetBar.SuperGrid.Style;
using SysPreviewControls.Calendar;

namespace GalneVan.Widgets.BriroNex.Calendar
{
    partial class SysCalendarControl
    {

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components               = null;

        private TableLayoutPanel tblCalendarView;
        private ImageList AttachmentImageList;
        private Panel pblSwitchBtn;
        private Label lblContactName;
        private PictureBox pbxContact;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysCalendarControl));
            this.tblCalendarView = new System.Windows.Forms.TableLayoutPanel();
            this.AttachmentImageList = new System.Windows.Forms.ImageList(this.components);
            this.pblSwitchBtn = new System.Windows.Forms.Panel();
            this.lblContactName = new System.Windows.Forms.Label();
            this.pbxContact = new System.Windows.Forms.PictureBox();
            this.tblCalendarView.SuspendLayout();
            this.pblSwitchBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxContact)).BeginInit();
            this.SuspendLayout();
            // 
            // tblCalendarView
            // 
            this.tblCalendarView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tblCalendarView.ColumnCount = 1;
            this.tblCalendarView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblCalendarView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblCalendarView.Controls.Add(this.pblSwitchBtn, 0, 0);
            this.tblCalendarView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblCalendarView.Location = new System.Drawing.Point(0, 0);
            this.tblCalendarView.Name = "tblCalendarView";
            this.tblCalendarView.RowCount = 2;
            this.tblCalendarView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tblCalendarView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblCalendarView.Size = new System.Drawing.Size(756, 492);
            this.tblCalendarView.TabIndex = 0;
            // 
            // AttachmentImageList
            // 
            this.AttachmentImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.AttachmentImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.AttachmentImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pblSwitchBtn
            // 
            this.pblSwitchBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pblSwitchBtn.BackgroundImage")));
            this.pblSwitchBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pblSwitchBtn.Controls.Add(this.lblContactName);
            this.pblSwitchBtn.Controls.Add(this.pbxContact);
            this.pblSwitchBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pblSwitchBtn.Location = new System.Drawing.Point(0, 0);
            this.pblSwitchBtn.Margin = new System.Windows.Forms.Padding(0);
            this.pblSwitchBtn.Name = "pblSwitchBtn";
            this.pblSwitchBtn.Size = new System.Drawing.Size(756, 32);
            this.pblSwitchBtn.TabIndex = 1;
            // 
            // lblContactName
            // 
            this.lblContactName.AutoSize = true;
            this.lblContactName.BackColor = System.Drawing.Color.Transparent;
            this.lblContactName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblContactName.Location = new System.Drawing.Point(32, 10);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(57, 13);
            this.lblContactName.TabIndex = 15;
            this.lblContactName.Text = "Calendar";
            // 
            // pbxContact
            // 
            this.pbxContact.BackColor = System.Drawing.Color.Transparent;
            this.pbxContact.BackgroundImage = global::GalneVan.Widgets.BriroNex.Properties.Resources.calendar;
            this.pbxContact.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxContact.ErrorImage = null;
            this.pbxContact.Location = new System.Drawing.Point(5, 5);
            this.pbxContact.Margin = new System.Windows.Forms.Padding(0);
            this.pbxContact.Name = "pbxContact";
            this.pbxContact.Size = new System.Drawing.Size(22, 22);
            this.pbxContact.TabIndex = 14;
            this.pbxContact.TabStop = false;
            // 
            // SysCalendarControl
            // 
            this.Controls.Add(this.tblCalendarView);
            this.Name = "SysCalendarControl";
            this.Size = new System.Drawing.Size(756, 492);
            this.tblCalendarView.ResumeLayout(false);
            this.pblSwitchBtn.ResumeLayout(false);
            this.pblSwitchBtn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxContact)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion        
    }
}
