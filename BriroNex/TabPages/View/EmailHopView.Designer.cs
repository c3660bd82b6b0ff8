namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    partial class EmailHopView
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
            try
            {
                DisposeMembers();
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError("EmailHopView", "  Dispose", ex);
            }
            base.Dispose(disposing);
        }

        protected void DisposeMembers()
        {
            try
            {
                if(mapControl != null) mapControl.Dispose();
                if (dgv_HopsControl != null) dgv_HopsControl.Dispose();

                map_Params = null;
                map_Settings = null;
                m_EmailHopPresenter = null;
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError("EmailHopView", "  DisposeMembers", ex);
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayout_Main = new System.Windows.Forms.TableLayoutPanel();
            this.dgv_HopsControl = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ColHopImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.colFrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImageArrow = new System.Windows.Forms.DataGridViewImageColumn();
            this.colServer2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.colTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.splitContainer_MAP_HOP_View = new System.Windows.Forms.SplitContainer();
            this.panel_MAP = new System.Windows.Forms.Panel();
            this.tableLayout_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_HopsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_MAP_HOP_View)).BeginInit();
            this.splitContainer_MAP_HOP_View.Panel1.SuspendLayout();
            this.splitContainer_MAP_HOP_View.Panel2.SuspendLayout();
            this.splitContainer_MAP_HOP_View.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout_Main
            // 
            this.tableLayout_Main.BackColor = System.Drawing.Color.LightGray;
            this.tableLayout_Main.ColumnCount = 1;
            this.tableLayout_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout_Main.Controls.Add(this.dgv_HopsControl, 0, 1);
            this.tableLayout_Main.Controls.Add(this.pnlHeader, 0, 0);
            this.tableLayout_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayout_Main.Location = new System.Drawing.Point(0, 0);
            this.tableLayout_Main.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayout_Main.Name = "tableLayout_Main";
            this.tableLayout_Main.RowCount = 2;
            this.tableLayout_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayout_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayout_Main.Size = new System.Drawing.Size(1015, 139);
            this.tableLayout_Main.TabIndex = 0;
            // 
            // dgv_HopsControl
            // 
            this.dgv_HopsControl.AllowUserToAddRows = false;
            this.dgv_HopsControl.AllowUserToDeleteRows = false;
            this.dgv_HopsControl.AllowUserToResizeColumns = false;
            this.dgv_HopsControl.AllowUserToResizeRows = false;
            this.dgv_HopsControl.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_HopsControl.BackgroundColor = System.Drawing.Color.White;
            this.dgv_HopsControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_HopsControl.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgv_HopsControl.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_HopsControl.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_HopsControl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_HopsControl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColHopImage,
            this.colFrom,
            this.colImageArrow,
            this.colServer2,
            this.colTo,
            this.colTime});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_HopsControl.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_HopsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_HopsControl.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dgv_HopsControl.HighlightSelectedColumnHeaders = false;
            this.dgv_HopsControl.Location = new System.Drawing.Point(0, 8);
            this.dgv_HopsControl.Margin = new System.Windows.Forms.Padding(0);
            this.dgv_HopsControl.MultiSelect = false;
            this.dgv_HopsControl.Name = "dgv_HopsControl";
            this.dgv_HopsControl.ReadOnly = true;
            this.dgv_HopsControl.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_HopsControl.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgv_HopsControl.RowHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dgv_HopsControl.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgv_HopsControl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_HopsControl.Size = new System.Drawing.Size(1015, 131);
            this.dgv_HopsControl.TabIndex = 4;
            // 
            // ColHopImage
            // 
            this.ColHopImage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColHopImage.HeaderText = "";
            this.ColHopImage.Image = global::GalneVan.Widgets.BriroNex.Properties.Resources.server3;
            this.ColHopImage.Name = "ColHopImage";
            this.ColHopImage.ReadOnly = true;
            this.ColHopImage.Width = 5;
            // 
            // colFrom
            // 
            this.colFrom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.colFrom.DefaultCellStyle = dataGridViewCellStyle5;
            this.colFrom.HeaderText = "From";
            this.colFrom.MinimumWidth = 120;
            this.colFrom.Name = "colFrom";
            this.colFrom.ReadOnly = true;
            this.colFrom.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFrom.Width = 120;
            // 
            // colImageArrow
            // 
            this.colImageArrow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colImageArrow.HeaderText = "";
            this.colImageArrow.Image = global::GalneVan.Widgets.BriroNex.Properties.Resources.arrowEmailTracer;
            this.colImageArrow.MinimumWidth = 75;
            this.colImageArrow.Name = "colImageArrow";
            this.colImageArrow.ReadOnly = true;
            this.colImageArrow.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colImageArrow.Width = 75;
            // 
            // colServer2
            // 
            this.colServer2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colServer2.HeaderText = "";
            this.colServer2.Image = global::GalneVan.Widgets.BriroNex.Properties.Resources.server1;
            this.colServer2.Name = "colServer2";
            this.colServer2.ReadOnly = true;
            this.colServer2.Width = 5;
            // 
            // colTo
            // 
            this.colTo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.colTo.DefaultCellStyle = dataGridViewCellStyle6;
            this.colTo.HeaderText = "To";
            this.colTo.MinimumWidth = 120;
            this.colTo.Name = "colTo";
            this.colTo.ReadOnly = true;
            this.colTo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTo.Width = 120;
            // 
            // colTime
            // 
            this.colTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.colTime.DefaultCellStyle = dataGridViewCellStyle7;
            this.colTime.HeaderText = "Time ";
            this.colTime.MinimumWidth = 250;
            this.colTime.Name = "colTime";
            this.colTime.ReadOnly = true;
            this.colTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.Silver;
            this.pnlHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.pnlHeader.Size = new System.Drawing.Size(1015, 8);
            this.pnlHeader.TabIndex = 3;
            // 
            // splitContainer_MAP_HOP_View
            // 
            this.splitContainer_MAP_HOP_View.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.splitContainer_MAP_HOP_View.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_MAP_HOP_View.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_MAP_HOP_View.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer_MAP_HOP_View.Name = "splitContainer_MAP_HOP_View";
            this.splitContainer_MAP_HOP_View.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer_MAP_HOP_View.Panel1
            // 
            this.splitContainer_MAP_HOP_View.Panel1.BackColor = System.Drawing.Color.DarkGray;
            this.splitContainer_MAP_HOP_View.Panel1.Controls.Add(this.panel_MAP);
            this.splitContainer_MAP_HOP_View.Panel1.Padding = new System.Windows.Forms.Padding(2);
            // 
            // splitContainer_MAP_HOP_View.Panel2
            // 
            this.splitContainer_MAP_HOP_View.Panel2.Controls.Add(this.tableLayout_Main);
            this.splitContainer_MAP_HOP_View.Size = new System.Drawing.Size(1015, 405);
            this.splitContainer_MAP_HOP_View.SplitterDistance = 262;
            this.splitContainer_MAP_HOP_View.TabIndex = 1;
            // 
            // panel_MAP
            // 
            this.panel_MAP.BackColor = System.Drawing.Color.White;
            this.panel_MAP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_MAP.Location = new System.Drawing.Point(2, 2);
            this.panel_MAP.Margin = new System.Windows.Forms.Padding(0);
            this.panel_MAP.Name = "panel_MAP";
            this.panel_MAP.Padding = new System.Windows.Forms.Padding(1);
            this.panel_MAP.Size = new System.Drawing.Size(1011, 258);
            this.panel_MAP.TabIndex = 0;
            // 
            // EmailHopView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer_MAP_HOP_View);
            this.Name = "EmailHopView";
            this.Size = new System.Drawing.Size(0, 0);
            this.tableLayout_Main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_HopsControl)).EndInit();
            this.splitContainer_MAP_HOP_View.Panel1.ResumeLayout(false);
            this.splitContainer_MAP_HOP_View.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_MAP_HOP_View)).EndInit();
            this.splitContainer_MAP_HOP_View.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayout_Main;
        private DevComponents.DotNetBar.Controls.DataGridViewX dgv_HopsControl;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.DataGridViewImageColumn ColHopImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFrom;
        private System.Windows.Forms.DataGridViewImageColumn colImageArrow;
        private System.Windows.Forms.DataGridViewImageColumn colServer2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTime;
        private System.Windows.Forms.SplitContainer splitContainer_MAP_HOP_View;
        private System.Windows.Forms.Panel panel_MAP;
    }
}
