/*
 * Shows four page-margin spinners (top, bottom, left, right) in a group box set up from an XML
 * node. The XML constructor applies the node's back color. It then copies each child's value into
 * the spinner for the side named by that child's first attribute. A margin check reads all four
 * values, fills empty ones with 1, compares each against 10.0, and shows an error label and sets a
 * public flag when any value is above that. Validated handlers put 1.0 back into a spinner left
 * empty, and a key filter accepts only control keys, dots and the digits 1 to 9.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using GalneVan.Tools.SysLabel;
using GalneVan.Tools.SysGroupBox;
using GalneVan.Tools.SysButton;
using GalneVan.Tools.SysCheckBox;
using GalneVan.Tools.SysTextBox;
using GalneVan.Tools.SysListBox;
using GalneVan.Tools.SysPanel;


namespace ExportModule.UserControls
{
    public class PaperMargin : UserControl
    {
        private XmlNode xml;
        private Color objColor;
        private string[] f_colorCode;
        /// <summary>
        /// Set to true by the margin check when any margin is above 10.0 and to false otherwise; it
        /// is public, so code outside the control can read it.
        /// </summary>
        public bool  m_boolInvalidSettings=false;
        public PaperMargin()
        {
            InitializeComponent();
          
        }

        public PaperMargin(XmlNode xmlNode)
        {

            InitializeComponent();
            
            // A comma means "r,g,b" through FromArgb, so "255,255,255" gives white; any other text
            // is a color name. There is no try block here, so a missing back-color attribute
            // throws out of the constructor.
            if (xmlNode.Attributes[Settings.XMLDoc.m_strAttribBackColor].Value.ToString().Contains(","))
            {
                f_colorCode = xmlNode.Attributes[Settings.XMLDoc.m_strAttribBackColor].Value.ToString().Split(',');
                objColor = Color.FromArgb(Int32.Parse(f_colorCode[0]), Int32.Parse(f_colorCode[1]), Int32.Parse(f_colorCode[2]));
            }
            else
            {
                objColor = Color.FromName(xmlNode.Attributes[Settings.XMLDoc.m_strAttribBackColor].Value.ToString());
            }
            grbMargine.BackColor = objColor;
            
               

            // Each child picks its spinner by the value of its first attribute, not by a named
            // attribute. Sides other than Left, Right, Top and Bottom are ignored, and a repeated
            // side overwrites the earlier value.
            if (xmlNode.HasChildNodes)
            {
                foreach (XmlNode xNode in xmlNode.ChildNodes)
                {
                    switch (xNode.Attributes[0].Value.ToString())
                    { 
                        case "Left":

                            tbxLeftMargin.Text = xNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                                break;
                        case  "Right":
                            tbxRightMargin.Text = xNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                                break;
                        case "Top":
                            tbxTopMargin.Text = xNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                                break;
                        case "Bottom":
                            tbxBottomMargin.Text = xNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                                break;
                    }
                }
            }

        }


        private void tbxTopMargin_Leave(object sender, EventArgs e)
        {

            // Exceptions from parsing are discarded, which leaves the error label and the flag as
            // they were.
            try
            {
                decimal[] decimalData = new decimal[4];
                // Empty boxes get 1 before parsing, so Convert.ToDecimal is not handed an empty
                // string.
                if (String.IsNullOrEmpty(tbxTopMargin.Text))
                    tbxTopMargin.Text = "1";

                if (String.IsNullOrEmpty(tbxBottomMargin.Text))
                    tbxBottomMargin.Text = "1";

                if (String.IsNullOrEmpty(tbxLeftMargin.Text))
                    tbxLeftMargin.Text = "1";
            
                if (String.IsNullOrEmpty(tbxRightMargin.Text))
                    tbxRightMargin.Text = "1";

                // Values are checked in the order top, bottom, left, right, and the text is parsed
                // with the current culture.
                decimalData[0] = Convert.ToDecimal(tbxTopMargin.Text);
                decimalData[1] = Convert.ToDecimal(tbxBottomMargin.Text);
                decimalData[2] = Convert.ToDecimal(tbxLeftMargin.Text);
                decimalData[3] = Convert.ToDecimal(tbxRightMargin.Text);

                bool isDataInvalid = false;
                // The loop stops once a value is flagged. CheckForValidValue assigns the flag on
                // every call, so stopping keeps a later valid margin from resetting it; for
                // example, 12, 3, 4, 5 ends invalid after the first value.
                foreach (decimal decValue in decimalData)
                {
                    if (!isDataInvalid)
                        CheckForValidValue(decValue, ref isDataInvalid);
                    else
                        break;
                }

                // The label and the public flag are always updated together.
                if (isDataInvalid)
                {
                    lblError.Visible = true;
                    m_boolInvalidSettings = true;
                }
                else
                {
                    lblError.Visible = false;
                    m_boolInvalidSettings = false;
                
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only the upper bound is checked. decimal.Compare is positive only when dec exceeds 10.0,
        /// so 10.0 itself gives 0 and is valid, while 10.1 gives a positive result and is invalid.
        /// </summary>
        private void CheckForValidValue(decimal dec, ref bool f_boolIsInvalid)
        {
            int i = decimal.Compare(dec, Convert.ToDecimal(10.0));
            if (i > 0)
            {
                f_boolIsInvalid = true;
            }
            else
                f_boolIsInvalid = false;
        }

        private void tbxTopMargin_KeyPress(object sender, KeyPressEventArgs e)
        {
           
            try
            {
                
                    // Any key that is not a control key, a digit or a dot is marked as handled and
                    // dropped, so backspace and other editing keys still pass.
                    if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)
                        && e.KeyChar != '.')
                    {
                        e.Handled = true;

                    }
                    else
                    {
                        // Among digits only 0 parses below 1, so typing 0 is blocked while 1 to 9
                        // pass.
                        if (char.IsDigit(e.KeyChar))
                        {
                            if (Int32.Parse(e.KeyChar.ToString()) < 1)
                            {
                                e.Handled = true;
                            }
                        }
                    }
            }
            catch (Exception)
            {
            }
            
        }

        private void tbxTopMargin_KeyPress_1(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// One Validated handler per side restores 1.0 when that spinner's text has been cleared.
        /// </summary>
        private void tbxTopMargin_Validated(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(tbxTopMargin.Text))
            {
                tbxTopMargin.Text = "1.0";
            }
        }

        private void tbxBottomMargin_Validated(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(tbxBottomMargin.Text))
            {
                tbxBottomMargin.Text = "1.0";
            }
        }

        private void tbxLeftMargin_Validated(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(tbxLeftMargin.Text))
            {
                tbxLeftMargin.Text = "1.0";
            }
        }

        private void tbxRightMargin_Validated(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(tbxRightMargin.Text))
            {
                tbxRightMargin.Text = "1.0";
            }
        }



        /// <summary>
        /// Releases the designer's component container before the base control's own cleanup.
        /// </summary>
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
            this.grbMargine = new System.Windows.Forms.GroupBox();
            this.tbxRightMargin = new System.Windows.Forms.NumericUpDown();
            this.tbxLeftMargin = new System.Windows.Forms.NumericUpDown();
            this.tbxBottomMargin = new System.Windows.Forms.NumericUpDown();
            this.tbxTopMargin = new System.Windows.Forms.NumericUpDown();
            this.lblError = new System.Windows.Forms.Label();
            this.sysLblRight = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblLeft = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblBottom = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblTop = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysPanel1.SuspendLayout();
            this.grbMargine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxRightMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxLeftMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxBottomMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxTopMargin)).BeginInit();
            this.SuspendLayout();
            // 
            // sysPanel1
            // 
            this.sysPanel1.Controls.Add(this.grbMargine);
            this.sysPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel1.DoubleBuffer = false;
            this.sysPanel1.IsCurledEdge = false;
            this.sysPanel1.Location = new System.Drawing.Point(0, 0);
            this.sysPanel1.Movable = false;
            this.sysPanel1.Name = "sysPanel1";
            this.sysPanel1.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.MyEnum.COLOR.RED;
            this.sysPanel1.Size = new System.Drawing.Size(629, 91);
            this.sysPanel1.TabIndex = 0;
            // 
            // grbMargine
            // 
            this.grbMargine.Controls.Add(this.tbxRightMargin);
            this.grbMargine.Controls.Add(this.tbxLeftMargin);
            this.grbMargine.Controls.Add(this.tbxBottomMargin);
            this.grbMargine.Controls.Add(this.tbxTopMargin);
            this.grbMargine.Controls.Add(this.lblError);
            this.grbMargine.Controls.Add(this.sysLblRight);
            this.grbMargine.Controls.Add(this.sysLblLeft);
            this.grbMargine.Controls.Add(this.sysLblBottom);
            this.grbMargine.Controls.Add(this.sysLblTop);
            this.grbMargine.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbMargine.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbMargine.ForeColor = System.Drawing.Color.MidnightBlue;
            this.grbMargine.Location = new System.Drawing.Point(0, 0);
            this.grbMargine.Margin = new System.Windows.Forms.Padding(0);
            this.grbMargine.Name = "grbMargine";
            this.grbMargine.Size = new System.Drawing.Size(629, 91);
            this.grbMargine.TabIndex = 3;
            this.grbMargine.TabStop = false;
            this.grbMargine.Text = "Margin (min 2.0, max 10.0 mm)";
            // 
            // tbxRightMargin
            // 
            this.tbxRightMargin.DecimalPlaces = 1;
            this.tbxRightMargin.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tbxRightMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.tbxRightMargin.Location = new System.Drawing.Point(477, 49);
            this.tbxRightMargin.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.tbxRightMargin.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.tbxRightMargin.Name = "tbxRightMargin";
            this.tbxRightMargin.ReadOnly = true;
            this.tbxRightMargin.Size = new System.Drawing.Size(78, 21);
            this.tbxRightMargin.TabIndex = 16;
            this.tbxRightMargin.Value = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.tbxRightMargin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxTopMargin_KeyPress_1);
            this.tbxRightMargin.Validated += new System.EventHandler(this.tbxRightMargin_Validated);
            // 
            // tbxLeftMargin
            // 
            this.tbxLeftMargin.DecimalPlaces = 1;
            this.tbxLeftMargin.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tbxLeftMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.tbxLeftMargin.Location = new System.Drawing.Point(477, 21);
            this.tbxLeftMargin.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.tbxLeftMargin.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.tbxLeftMargin.Name = "tbxLeftMargin";
            this.tbxLeftMargin.ReadOnly = true;
            this.tbxLeftMargin.Size = new System.Drawing.Size(78, 21);
            this.tbxLeftMargin.TabIndex = 15;
            this.tbxLeftMargin.Value = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.tbxLeftMargin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxTopMargin_KeyPress_1);
            this.tbxLeftMargin.Validated += new System.EventHandler(this.tbxLeftMargin_Validated);
            // 
            // tbxBottomMargin
            // 
            this.tbxBottomMargin.DecimalPlaces = 1;
            this.tbxBottomMargin.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tbxBottomMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.tbxBottomMargin.Location = new System.Drawing.Point(192, 49);
            this.tbxBottomMargin.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.tbxBottomMargin.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.tbxBottomMargin.Name = "tbxBottomMargin";
            this.tbxBottomMargin.ReadOnly = true;
            this.tbxBottomMargin.Size = new System.Drawing.Size(78, 21);
            this.tbxBottomMargin.TabIndex = 14;
            this.tbxBottomMargin.Value = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.tbxBottomMargin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxTopMargin_KeyPress_1);
            this.tbxBottomMargin.Validated += new System.EventHandler(this.tbxBottomMargin_Validated);
            // 
            // tbxTopMargin
            // 
            this.tbxTopMargin.DecimalPlaces = 1;
            this.tbxTopMargin.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tbxTopMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.tbxTopMargin.Location = new System.Drawing.Point(192, 22);
            this.tbxTopMargin.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.tbxTopMargin.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.tbxTopMargin.Name = "tbxTopMargin";
            this.tbxTopMargin.ReadOnly = true;
            this.tbxTopMargin.Size = new System.Drawing.Size(78, 21);
            this.tbxTopMargin.TabIndex = 13;
            this.tbxTopMargin.Value = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.tbxTopMargin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxTopMargin_KeyPress_1);
            this.tbxTopMargin.Validated += new System.EventHandler(this.tbxTopMargin_Validated);
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(19, 72);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(184, 13);
            this.lblError.TabIndex = 12;
            this.lblError.Text = "Margine should be less than 10.0 mm";
            this.lblError.Visible = false;
            // 
            // sysLblRight
            // 
            this.sysLblRight.AutoSize = true;
            this.sysLblRight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblRight.Location = new System.Drawing.Point(378, 54);
            this.sysLblRight.Movable = false;
            this.sysLblRight.Name = "sysLblRight";
            this.sysLblRight.Size = new System.Drawing.Size(67, 13);
            this.sysLblRight.TabIndex = 11;
            this.sysLblRight.Text = "Right Margin";
            // 
            // sysLblLeft
            // 
            this.sysLblLeft.AutoSize = true;
            this.sysLblLeft.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblLeft.Location = new System.Drawing.Point(384, 25);
            this.sysLblLeft.Movable = false;
            this.sysLblLeft.Name = "sysLblLeft";
            this.sysLblLeft.Size = new System.Drawing.Size(61, 13);
            this.sysLblLeft.TabIndex = 10;
            this.sysLblLeft.Text = "Left Margin";
            // 
            // sysLblBottom
            // 
            this.sysLblBottom.AutoSize = true;
            this.sysLblBottom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblBottom.Location = new System.Drawing.Point(82, 54);
            this.sysLblBottom.Movable = false;
            this.sysLblBottom.Name = "sysLblBottom";
            this.sysLblBottom.Size = new System.Drawing.Size(76, 13);
            this.sysLblBottom.TabIndex = 9;
            this.sysLblBottom.Text = "Bottom Margin";
            // 
            // sysLblTop
            // 
            this.sysLblTop.AutoSize = true;
            this.sysLblTop.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblTop.Location = new System.Drawing.Point(98, 25);
            this.sysLblTop.Movable = false;
            this.sysLblTop.Name = "sysLblTop";
            this.sysLblTop.Size = new System.Drawing.Size(60, 13);
            this.sysLblTop.TabIndex = 8;
            this.sysLblTop.Text = "Top Margin";
            // 
            // PaperMargin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sysPanel1);
            this.Name = "PaperMargin";
            this.Size = new System.Drawing.Size(629, 91);
            this.sysPanel1.ResumeLayout(false);
            this.grbMargine.ResumeLayout(false);
            this.grbMargine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxRightMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxLeftMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxBottomMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxTopMargin)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel1;
        private System.Windows.Forms.GroupBox grbMargine;
        private GalneVan.Tools.SysLabel.SysLabel sysLblBottom;
        private GalneVan.Tools.SysLabel.SysLabel sysLblTop;
        private GalneVan.Tools.SysLabel.SysLabel sysLblLeft;
        private GalneVan.Tools.SysLabel.SysLabel sysLblRight;
        private System.Windows.Forms.Label lblError;
        /// <summary>
        /// These spinners have one decimal place, a step of 0.1, a range of 2.0 to 10.0 and a
        /// starting value of 2.0. They are read-only, so their values change through the arrows
        /// rather than by typing, and they are internal, so other code in the same assembly can
        /// read them.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown tbxTopMargin;
        internal System.Windows.Forms.NumericUpDown tbxLeftMargin;
        internal System.Windows.Forms.NumericUpDown tbxBottomMargin;
        internal System.Windows.Forms.NumericUpDown tbxRightMargin;


    }
}
