namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public partial class CommentsView
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommentsView));
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.m_richTextBoxComments = new System.Windows.Forms.RichTextBox();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.tableLayoutPanel_Main.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Main
            // 
            this.tableLayoutPanel_Main.ColumnCount = 1;
            this.tableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Controls.Add(this.m_richTextBoxComments, 0, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Bottom, 0, 1);
            this.tableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Main.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Main.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            this.tableLayoutPanel_Main.RowCount = 2;
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel_Main.Size = new System.Drawing.Size(0, 0);
            this.tableLayoutPanel_Main.TabIndex = 1;
            // 
            // m_richTextBoxComments
            // 
            this.m_richTextBoxComments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_richTextBoxComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_richTextBoxComments.Location = new System.Drawing.Point(0, 0);
            this.m_richTextBoxComments.Margin = new System.Windows.Forms.Padding(0);
            this.m_richTextBoxComments.Name = "m_richTextBoxComments";
            this.m_richTextBoxComments.Size = new System.Drawing.Size(1, 1);
            this.m_richTextBoxComments.TabIndex = 0;
            this.m_richTextBoxComments.Text = "";
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_Bottom.BackgroundImage")));
            this.panel_Bottom.Controls.Add(this.btnSubmit);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Bottom.Location = new System.Drawing.Point(0, -32);
            this.panel_Bottom.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(1, 33);
            this.panel_Bottom.TabIndex = 1;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSubmit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubmit.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnSubmit.Location = new System.Drawing.Point(-79, 4);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 0;
            this.btnSubmit.Text = "Save";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // CommentsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Name = "CommentsView";
            this.Size = new System.Drawing.Size(0, 0);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.RichTextBox m_richTextBoxComments;
        private System.Windows.Forms.Panel panel_Bottom;
        private System.Windows.Forms.Button btnSubmit;
    }
}
