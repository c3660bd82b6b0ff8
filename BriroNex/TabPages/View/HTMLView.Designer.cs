namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    internal partial class HTMLView
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.txtHTMLView = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtHTMLView
            // 
            this.txtHTMLView.BackColor = System.Drawing.Color.White;
            this.txtHTMLView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtHTMLView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHTMLView.Location = new System.Drawing.Point(0, 0);
            this.txtHTMLView.Margin = new System.Windows.Forms.Padding(0);
            this.txtHTMLView.Multiline = true;
            this.txtHTMLView.Name = "txtHTMLView";
            this.txtHTMLView.ReadOnly = true;
            this.txtHTMLView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHTMLView.Size = new System.Drawing.Size(0, 0);
            this.txtHTMLView.TabIndex = 1;
            // 
            // HTMLView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.txtHTMLView);
            this.Name = "HTMLView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtHTMLView;
    }
}
