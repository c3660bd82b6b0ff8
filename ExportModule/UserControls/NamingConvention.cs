/*
 * Builds a settings panel where the user picks one naming convention from a drop-down, set up from
 * an XML node. The constructor that takes a node copies the node's back color, font family, fore
 * color and caption onto the group box. It then fills the combo box from the node's own children
 * or, when the node has none, from every NamingConvention element in the shared settings document.
 * Finally it selects the entry named by the node's value attribute. The parameterless constructor
 * only lays out the controls.
 */
using GalneVan.Tools.SysCheckBox;
using GalneVan.Tools.SysComboBox;
using GalneVan.Tools.SysGroupBox;
using GalneVan.Tools.SysLabel;
using GalneVan.Tools.SysPanel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;


namespace ExportModule.UserControls
{
    public class NamingConvention : UserControl
    {
        /// <summary>
        /// Node that set up this control, stored by the XML constructor; it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private XmlNode m_objXmlNode=null;
        private XmlDocument m_objXmlDoc=null;
        /// <summary>
        /// Scratch color, used first for the back color and then again for the fore color.
        /// </summary>
        private Color objColor;
        /// <summary>
        /// Parts of a comma-separated back color; for example "240,240,240" splits into three
        /// strings, which are parsed as red, green and blue.
        /// </summary>
        private string[] f_colorCode;
        public NamingConvention()
        {
            InitializeComponent();

        }

        public NamingConvention(XmlNode xmlNode)
        {
            InitializeComponent();
            m_objXmlNode = xmlNode;
            // Every step below sits in one try block whose catch discards the exception. A missing
            // attribute or an unparsable value therefore skips all later steps and leaves the
            // control partly set up.
            try
            {
                 
                // A comma means an "r,g,b" triple; any other text is taken as a color name.
                if (xmlNode.Attributes[Settings.XMLDoc.m_strAttribBackColor].Value.ToString().Contains(","))
                {
                    f_colorCode = xmlNode.Attributes[Settings.XMLDoc.m_strAttribBackColor].Value.ToString().Split(',');
                    objColor = Color.FromArgb(Int32.Parse(f_colorCode[0]), Int32.Parse(f_colorCode[1]), Int32.Parse(f_colorCode[2]));
                }
                else
                {
                    objColor = Color.FromName(xmlNode.Attributes[Settings.XMLDoc.m_strAttribBackColor].Value.ToString());
                }
                sysGrpNamingConvension.BackColor = objColor;
                
                   // Only the font family comes from the XML; the size is fixed at 8.25 points,
                   // bold.
                   sysGrpNamingConvension.Font = new Font(xmlNode.Attributes[Settings.XMLDoc.m_strAttribFont].Value.ToString(), 8.25F, FontStyle.Bold);

                objColor = Color.FromName(xmlNode.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString());
                sysGrpNamingConvension.ForeColor = objColor;

                sysGrpNamingConvension.Text = xmlNode.Attributes[Settings.XMLDoc.m_strAttribDisplayName].Value.ToString();

                if (xmlNode.HasChildNodes)
                {
                    // i counts the children so that it matches the combo index of the item just
                    // added.
                    int i = 0;
                    foreach (XmlNode xNode in xmlNode.ChildNodes)
                    {
                        cmbNamingConvention.Items.Add(xNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString());
                        // A child whose value attribute reads true becomes the selection, and if
                        // several read true, the last one wins. A value that is not a boolean
                        // string throws, which ends the whole setup.
                        if (Convert.ToBoolean(xNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString()))
                        {
                            cmbNamingConvention.SelectedIndex = i;

                        }
                       
                            i = i + 1;
                    }
                }
                else
                { 
                    
                    XmlNodeList nodeList = null;
                    // With no children, names are gathered from the children of every
                    // NamingConvention element in the shared document, so several such elements
                    // add repeated names.
                    nodeList = Settings.XMLDoc.m_xmlDoc.GetElementsByTagName("NamingConvention");

                    foreach (XmlNode parentNode in nodeList)
                    {
                        foreach (XmlNode xNode in parentNode)
                        {
                            cmbNamingConvention.Items.Add(xNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString());
                        }
                    }
                }

                // This runs after either branch, so the node's own value attribute has the last
                // say on the shown item when it matches an entry.
                cmbNamingConvention.SelectedItem = xmlNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();

               
            }
            catch (Exception)
            {
            }
        }

         
        private void cmbNamingConvention_SelectedIndexChanged(object sender, EventArgs e)
        {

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
            this.sysGrpNamingConvension = new GalneVan.Tools.SysGroupBox.SysGroupBox();
            this.sysLabel1 = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblNamingConvention = new GalneVan.Tools.SysLabel.SysLabel();
            this.cmbNamingConvention = new System.Windows.Forms.ComboBox();
            this.sysPanel1.SuspendLayout();
            this.sysGrpNamingConvension.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysPanel1
            // 
            this.sysPanel1.Controls.Add(this.sysGrpNamingConvension);
            this.sysPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel1.DoubleBuffer = false;
            this.sysPanel1.IsCurledEdge = false;
            this.sysPanel1.Location = new System.Drawing.Point(0, 0);
            this.sysPanel1.Movable = false;
            this.sysPanel1.Name = "sysPanel1";
            this.sysPanel1.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.MyEnum.COLOR.RED;
            this.sysPanel1.Size = new System.Drawing.Size(629, 115);
            this.sysPanel1.TabIndex = 0;
            // 
            // sysGrpNamingConvension
            // 
            this.sysGrpNamingConvension.Controls.Add(this.sysLabel1);
            this.sysGrpNamingConvension.Controls.Add(this.sysLblNamingConvention);
            this.sysGrpNamingConvension.Controls.Add(this.cmbNamingConvention);
            this.sysGrpNamingConvension.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysGrpNamingConvension.GroupBoxBorderColor = System.Drawing.Color.Empty;
            this.sysGrpNamingConvension.Location = new System.Drawing.Point(0, 0);
            this.sysGrpNamingConvension.Name = "sysGrpNamingConvension";
            this.sysGrpNamingConvension.Size = new System.Drawing.Size(629, 115);
            this.sysGrpNamingConvension.TabIndex = 1;
            this.sysGrpNamingConvension.TabStop = false;
            this.sysGrpNamingConvension.Text = "sysGroupBox1";
            // 
            // sysLabel1
            // 
            this.sysLabel1.AutoSize = true;
            this.sysLabel1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysLabel1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.sysLabel1.Location = new System.Drawing.Point(96, 70);
            this.sysLabel1.Movable = false;
            this.sysLabel1.Name = "sysLabel1";
            this.sysLabel1.Size = new System.Drawing.Size(383, 13);
            this.sysLabel1.TabIndex = 3;
            this.sysLabel1.Text = "*Naming convention is applicable for Mails only (Except \'AutoIncrement\').";
            // 
            // sysLblNamingConvention
            // 
            this.sysLblNamingConvention.AutoSize = true;
            this.sysLblNamingConvention.BackColor = System.Drawing.Color.Transparent;
            this.sysLblNamingConvention.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysLblNamingConvention.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysLblNamingConvention.Location = new System.Drawing.Point(96, 38);
            this.sysLblNamingConvention.Movable = false;
            this.sysLblNamingConvention.Name = "sysLblNamingConvention";
            this.sysLblNamingConvention.Size = new System.Drawing.Size(116, 13);
            this.sysLblNamingConvention.TabIndex = 2;
            this.sysLblNamingConvention.Text = "Naming Convention :";
            // 
            // cmbNamingConvention
            // 
            this.cmbNamingConvention.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNamingConvention.FormattingEnabled = true;
            this.cmbNamingConvention.Location = new System.Drawing.Point(257, 35);
            this.cmbNamingConvention.Name = "cmbNamingConvention";
            this.cmbNamingConvention.Size = new System.Drawing.Size(326, 21);
            this.cmbNamingConvention.TabIndex = 1;
            this.cmbNamingConvention.SelectedIndexChanged += new System.EventHandler(this.cmbNamingConvention_SelectedIndexChanged);
            // 
            // NamingConvention
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.sysPanel1);
            this.Name = "NamingConvention";
            this.Size = new System.Drawing.Size(629, 115);
            this.sysPanel1.ResumeLayout(false);
            this.sysGrpNamingConvension.ResumeLayout(false);
            this.sysGrpNamingConvension.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel1;
        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGrpNamingConvension;
        private GalneVan.Tools.SysLabel.SysLabel sysLblNamingConvention;
        /// <summary>
        /// Drop-down of convention names; it is internal, so other code in the same assembly can
        /// read the choice.
        /// </summary>
        internal System.Windows.Forms.ComboBox cmbNamingConvention;
        private GalneVan.Tools.SysLabel.SysLabel sysLabel1;


    }
}
