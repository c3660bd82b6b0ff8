namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    internal partial class MessageHeaderView
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.txtMessageHeader = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // txtMessageHeader
            // 
            this.txtMessageHeader.BackColor = System.Drawing.Color.White;
            this.txtMessageHeader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMessageHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessageHeader.Location = new System.Drawing.Point(0, 0);
            this.txtMessageHeader.Margin = new System.Windows.Forms.Padding(0);
            this.txtMessageHeader.Name = "txtMessageHeader";
            this.txtMessageHeader.ReadOnly = true;
            this.txtMessageHeader.Size = new System.Drawing.Size(0, 0);
            this.txtMessageHeader.TabIndex = 0;
            this.txtMessageHeader.Text = "";
            // 
            // MessageHeaderView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.txtMessageHeader);
            this.Name = "MessageHeaderView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox txtMessageHeader;
    }
}
