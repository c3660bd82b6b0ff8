/*
 * Builds a PDF export settings panel from an XML node whose children each describe one setting,
 * picked out by their name attribute. Three buttons on the left swap the right-hand host panel
 * between the general, page layout and Bates number groups, and each switch clears the panel and
 * re-adds that group's controls. Each child control is created the first time its group is shown
 * and kept in a field, so it is reused afterwards. It is also registered once in the caller's
 * controlList under a fixed key. The Internet header checkbox copies its state into the static
 * GeneralSettings flag.
 */
using Logger;
using static ExportModule.Settings;
using GalneVan.Tools.SysButton;
using GalneVan.Tools.SysCheckBox;
using GalneVan.Tools.SysPanel;
using GalneVan.Tools.SysTableLayout;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace ExportModule.UserControls
{
    public class PDFExportControl : UserControl
    {
        SysPanel sysPanel3 = new SysPanel();
        /// <summary>
        /// Parent node whose children every Load method walks; each child they read must carry the
        /// name attribute, because it is dereferenced without a null check.
        /// </summary>
        XmlNode m_xmlNode;
        /// <summary>
        /// Shared with the caller, which sees every control added here; the ContainsKey guards are
        /// needed because Dictionary.Add throws ArgumentException on a duplicate key.
        /// </summary>
        Dictionary<string, Object> controlList;
        /// <summary>
        /// Cached child controls stay null until their group is first shown, then are re-added on
        /// later switches so the user's entries persist.
        /// </summary>
        BatesNumberControl objBatesNumberCtrl = null;
        DateStampControl objDateStampCtrl = null; 
        PaperMargin objPaperMargine = null;
        PaperPreference objPaperPreference = null;
        NamingConvention objNamingConvention = null;
        DateFilterControl objDateFilter = null;
        CategoryControl objCategories = null;
        SysCheckBox sysChkInternetHeader = null;

        private System.ComponentModel.IContainer components = null;
        private SysPanel sysPnlMain;
        private SysTableLayoutPanel sysTblPnlMain;
        private SysPanel sysPnlBtns;
        private SysButton sysBtnBatesNumber;
        private SysButton sysBtnPageLayout;
        private SysPanel sysPnlCtrls;
        private SysButton sysBtnGeneralSettings;

        /// <summary>
        /// Builds only the designer layout; m_xmlNode and controlList stay null, so the button
        /// handlers need the other constructor.
        /// </summary>
        public PDFExportControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// InitializeComponent must run before the two calls below, since they use
        /// sysBtnBatesNumber and sysPnlCtrls; the general group is therefore what shows first.
        /// </summary>
        public PDFExportControl(XmlNode xml, ref Dictionary<string, Object> controlList)
        {
            m_xmlNode = xml;
            this.controlList = controlList;
            InitializeComponent();
            SetBatesNumberBtnVisibility();
            LoadGeneralControls();
        }

        /// <summary>
        /// Used to set visibility of Bates Numbers button on PDF Export UI.
        /// </summary>
        private void SetBatesNumberBtnVisibility()
        {
            // Every child is checked, so if several BatesNumberFormat nodes exist the last one
            // decides visibility.
            foreach (XmlNode node in m_xmlNode)
            {
                if (node.Attributes[XMLDoc.m_strAttribName].Value == "BatesNumberFormat")
                {
                    // bool.Parse accepts only "True" or "False" (case-insensitive) and throws
                    // FormatException otherwise.
                    sysBtnBatesNumber.Visible = bool.Parse(node.Attributes[XMLDoc.m_strVisibility].Value.ToString());
                }
            }
        }

        private void sysBtnGeneralSettings_Click(object sender, EventArgs e)
        {
            // Clear detaches the current group's controls without disposing them, which lets the
            // cached instances be added again later.
            sysPnlCtrls.Controls.Clear();
            LoadGeneralControls();
        }

        /// <summary>
        /// This fucntion is used to load a General settings group
        /// </summary>
        private void LoadGeneralControls()
        {
            bool singleEmailExport = false;
            //Check if single email case
            if (m_xmlNode.ChildNodes.Count == 7)
            {
                singleEmailExport = true;
            }
            foreach (XmlNode node in m_xmlNode)
            {
                // The blocks below are separate ifs, but a node's name matches at most one of
                // them, so each node adds at most one control.
                if (node.Attributes[XMLDoc.m_strAttribName].Value == "NamingConvention")
                {
                    // A group whose visibility is false is neither created nor registered in
                    // controlList.
                    if(Boolean.Parse(node.Attributes[XMLDoc.m_strVisibility].Value))
                    {
                        if (objNamingConvention == null)
                        {
                            objNamingConvention = new NamingConvention(node);
                            objNamingConvention.Location = new System.Drawing.Point(3, 14);
                            // Shrinks the control's own default size by 5 pixels wide and 20 high
                            // to fit the host panel.
                            objNamingConvention.Size = new System.Drawing.Size(objNamingConvention.Size.Width - 5, objNamingConvention.Size.Height - 20);
                            if (!controlList.ContainsKey("NamingConvention"))
                                controlList.Add("NamingConvention", objNamingConvention);
                        }
                        sysPnlCtrls.Controls.Add(objNamingConvention);
                    }
                }
                if (node.Attributes[XMLDoc.m_strAttribName].Value == "DateFilterControl")
                {
                    if(Boolean.Parse(node.Attributes[XMLDoc.m_strVisibility].Value))
                    {
                        if (objDateFilter == null)
                        {
                            objDateFilter = new DateFilterControl(node);
                            // The parent's name picks the vertical offset: "PRINT" gives 168 - 147
                            // = 21, anything else 382 - 147 = 235.
                            if (m_xmlNode.ParentNode.Attributes[XMLDoc.m_strAttribName].Value == "PRINT")
                            {
                                objDateFilter.Location = new System.Drawing.Point(3, 168 - 147);
                            }
                            else
                            {
                                objDateFilter.Location = new System.Drawing.Point(3, 382 - 147);
                            }
                            objDateFilter.Size = new System.Drawing.Size(objDateFilter.Size.Width - 14, objDateFilter.Size.Height - 10);
                            if (!controlList.ContainsKey("DateFilterControl"))
                                controlList.Add("DateFilterControl", objDateFilter);
                        }
                        sysPnlCtrls.Controls.Add(objDateFilter);
                    }
                }
                if (node.Attributes[XMLDoc.m_strAttribName].Value == "CategoriesFilterControl")
                {
                    if (Boolean.Parse(node.Attributes[XMLDoc.m_strVisibility].Value))
                    {
                        if (objCategories == null)
                        {
                            objCategories = new CategoryControl(node);
                            objCategories.Location = new System.Drawing.Point(3, 117);
                            objCategories.Size = new System.Drawing.Size(objCategories.Size.Width - 112, objCategories.Size.Height - 10);
                            if (!controlList.ContainsKey("CategoriesFilterControl"))
                                controlList.Add("CategoriesFilterControl", objCategories);
                        }
                        sysPnlCtrls.Controls.Add(objCategories);
                    }
                }
                // Unlike the other groups, this entry has no visibility check and is always shown
                // when the node exists.
                if (node.Attributes[XMLDoc.m_strAttribName].Value == "InternetMessageHeader")
                {
                    if (sysChkInternetHeader == null)
                    {
                        sysChkInternetHeader = new SysCheckBox();
                        // The handler is hooked before Checked is set, so a stored value of true
                        // changes Checked from its false default, raises CheckedChanged and
                        // updates the static flag at creation; a stored false raises nothing, and
                        // the flag keeps its prior value.
                        sysChkInternetHeader.CheckedChanged += sysChkInternetHeader_CheckedChanged;
                        sysChkInternetHeader.Text = node.Attributes[XMLDoc.m_strAttribDisplayName].Value.ToString();
                        sysChkInternetHeader.Checked = Boolean.Parse(node.Attributes[XMLDoc.m_strAttribValue].Value.ToString());
                        // Same PRINT switch as the date filter: y = 121 for PRINT, 331 otherwise.
                        if (m_xmlNode.ParentNode.Attributes[XMLDoc.m_strAttribName].Value == "PRINT")
                        {
                            sysChkInternetHeader.Location = new System.Drawing.Point(15, 121);
                        }
                        else
                        {
                            sysChkInternetHeader.Location = new System.Drawing.Point(15, 331);
                        }
                        sysChkInternetHeader.Size = new System.Drawing.Size(304, 17);
                        sysChkInternetHeader.UseVisualStyleBackColor = true;
                        if (!controlList.ContainsKey("InternetMessageHeader"))
                            controlList.Add("InternetMessageHeader", sysChkInternetHeader);
                    }
                    sysPnlCtrls.Controls.Add(sysChkInternetHeader);
                }
            }
        }

        /// <summary>
        /// CheckedChanged event of InternetMessageHeader checkbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysChkInternetHeader_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The flag is static, so its value is seen outside this control and outlives it.
                if (sysChkInternetHeader.Checked)
                    GeneralSettings.m_bInternetMessageHeader = true;
                else
                    GeneralSettings.m_bInternetMessageHeader = false;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Event handler for Page Layout Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysBtnPageLayout_Click(object sender, EventArgs e)
        {
            sysPnlCtrls.Controls.Clear();
            LoadPageLayoutControls();
        }

        /// <summary>
        /// This fucntion is used to load a page layout settings group
        /// </summary>
        private void LoadPageLayoutControls()
        {
            // Any exception from a malformed node is swallowed here, so the page layout group may
            // show only the controls added before the failure.
            try
            {
                foreach (XmlNode node in m_xmlNode)
                {
                    if (node.Attributes[XMLDoc.m_strAttribName].Value == "PaperMargin")
                    {
                        if (objPaperMargine == null)
                        {
                            objPaperMargine = new PaperMargin(node);
                            objPaperMargine.Location = new System.Drawing.Point(3, 14);
                            // Only the width is trimmed, by 5 pixels; the height keeps the
                            // control's default.
                            objPaperMargine.Size = new System.Drawing.Size(objPaperMargine.Size.Width - 5, objPaperMargine.Size.Height);
                            if (!controlList.ContainsKey("PaperMargin"))
                                controlList.Add("PaperMargin", objPaperMargine);
                        }
                        sysPnlCtrls.Controls.Add(objPaperMargine);
                    }
                    if (node.Attributes[XMLDoc.m_strAttribName].Value == "PageSettings")
                    {
                        if (objPaperPreference == null)
                        {
                            objPaperPreference = new PaperPreference(node);
                            objPaperPreference.Location = new System.Drawing.Point(3, 115);
                            // Width is fixed at 618 + 6 = 624 whatever the control's default
                            // width, while the height is kept.
                            objPaperPreference.Size = new System.Drawing.Size(618+6, objPaperPreference.Size.Height);
                            // Note the key is "PaperPreference", not the node name "PageSettings"
                            // matched above; callers must look it up under this key.
                            if (!controlList.ContainsKey("PaperPreference"))
                                controlList.Add("PaperPreference", objPaperPreference);
                        }
                        sysPnlCtrls.Controls.Add(objPaperPreference);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Event handler for Bates Number button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysBtnBatesNumber_Click(object sender, EventArgs e)
        {
            sysPnlCtrls.Controls.Clear();
            LoadBatesNumberControls();
        }

        /// <summary>
        /// Method to load Bates Number settings
        /// </summary>
        private void LoadBatesNumberControls()
        {
            foreach (XmlNode node in m_xmlNode)
            {
                if (node.Attributes[XMLDoc.m_strAttribName].Value == "BatesNumberFormat")
                {
                    if (objBatesNumberCtrl == null)
                    {
                        // BatesNumberControl gets both its own node and the whole parent node,
                        // unlike the other groups.
                        objBatesNumberCtrl = new BatesNumberControl(node, m_xmlNode);
                        // No size adjustment is applied, so the control keeps its default size.
                        objBatesNumberCtrl.Location = new System.Drawing.Point(3, 14);
                        if (!controlList.ContainsKey("BatesNumberFormat"))
                            controlList.Add("BatesNumberFormat", objBatesNumberCtrl);
                    }
                    sysPnlCtrls.Controls.Add(objBatesNumberCtrl);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; base.Dispose handles the child
            // controls still attached.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-column table at 15% and 85%, with the button panel on the left and
        /// sysPnlCtrls on the right as the host the Load methods fill. Buttons stack at y = 26
        /// (General), 65 (Page Layout) and 103 (Bates). SuspendLayout and ResumeLayout batch the
        /// layout work while the tree is built.
        /// </summary>
        private void InitializeComponent()
        {
            this.sysPnlMain = new SysPanel();
            this.sysTblPnlMain = new SysTableLayoutPanel();
            this.sysPnlBtns = new SysPanel();
            this.sysBtnGeneralSettings = new SysButton();
            this.sysBtnBatesNumber = new SysButton();
            this.sysBtnPageLayout = new SysButton();
            this.sysPnlCtrls = new SysPanel();
            this.sysPnlMain.SuspendLayout();
            this.sysTblPnlMain.SuspendLayout();
            this.sysPnlBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysPnlMain
            // 
            this.sysPnlMain.Controls.Add(this.sysTblPnlMain);
            this.sysPnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPnlMain.DoubleBuffer = false;
            this.sysPnlMain.IsCurledEdge = false;
            this.sysPnlMain.Location = new System.Drawing.Point(0, 0);
            this.sysPnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.sysPnlMain.Movable = false;
            this.sysPnlMain.Name = "sysPnlMain";
            this.sysPnlMain.PanelBorderColor = default(SysPanel.MyEnum);
            this.sysPnlMain.Size = new System.Drawing.Size(758, 408);
            this.sysPnlMain.TabIndex = 0;
            // 
            // sysTblPnlMain
            // 
            this.sysTblPnlMain.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.sysTblPnlMain.ColumnCount = 2;
            this.sysTblPnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.sysTblPnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 85F));
            this.sysTblPnlMain.Controls.Add(this.sysPnlBtns, 0, 0);
            this.sysTblPnlMain.Controls.Add(this.sysPnlCtrls, 1, 0);
            this.sysTblPnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTblPnlMain.Location = new System.Drawing.Point(0, 0);
            this.sysTblPnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.sysTblPnlMain.Name = "sysTblPnlMain";
            this.sysTblPnlMain.RowCount = 1;
            this.sysTblPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sysTblPnlMain.Size = new System.Drawing.Size(758, 408);
            this.sysTblPnlMain.TabIndex = 0;
            // 
            // sysPnlBtns
            // 
            this.sysPnlBtns.Controls.Add(this.sysBtnGeneralSettings);
            this.sysPnlBtns.Controls.Add(this.sysBtnBatesNumber);
            this.sysPnlBtns.Controls.Add(this.sysBtnPageLayout);
            this.sysPnlBtns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPnlBtns.DoubleBuffer = false;
            this.sysPnlBtns.IsCurledEdge = false;
            this.sysPnlBtns.Location = new System.Drawing.Point(1, 1);
            this.sysPnlBtns.Margin = new System.Windows.Forms.Padding(0);
            this.sysPnlBtns.Movable = false;
            this.sysPnlBtns.Name = "sysPnlBtns";
            this.sysPnlBtns.PanelBorderColor = default(SysPanel.MyEnum);
            this.sysPnlBtns.Size = new System.Drawing.Size(113, 406);
            this.sysPnlBtns.TabIndex = 0;
            // 
            // sysBtnGeneralSettings
            // 
            this.sysBtnGeneralSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysBtnGeneralSettings.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysBtnGeneralSettings.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysBtnGeneralSettings.Location = new System.Drawing.Point(5, 26);
            this.sysBtnGeneralSettings.Name = "sysBtnGeneralSettings";
            this.sysBtnGeneralSettings.Size = new System.Drawing.Size(102, 23);
            this.sysBtnGeneralSettings.TabIndex = 2;
            this.sysBtnGeneralSettings.Text = "General Settings";
            this.sysBtnGeneralSettings.UseVisualStyleBackColor = true;
            this.sysBtnGeneralSettings.Click += new System.EventHandler(this.sysBtnGeneralSettings_Click);
            // 
            // sysBtnBatesNumber
            // 
            this.sysBtnBatesNumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysBtnBatesNumber.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysBtnBatesNumber.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysBtnBatesNumber.Location = new System.Drawing.Point(5, 103);
            this.sysBtnBatesNumber.Name = "sysBtnBatesNumber";
            this.sysBtnBatesNumber.Size = new System.Drawing.Size(102, 23);
            this.sysBtnBatesNumber.TabIndex = 1;
            this.sysBtnBatesNumber.Text = "Bates Number";
            this.sysBtnBatesNumber.UseVisualStyleBackColor = true;
            this.sysBtnBatesNumber.Click += new System.EventHandler(this.sysBtnBatesNumber_Click);
            // 
            // sysBtnPageLayout
            // 
            this.sysBtnPageLayout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysBtnPageLayout.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysBtnPageLayout.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysBtnPageLayout.Location = new System.Drawing.Point(5, 65);
            this.sysBtnPageLayout.Name = "sysBtnPageLayout";
            this.sysBtnPageLayout.Size = new System.Drawing.Size(102, 23);
            this.sysBtnPageLayout.TabIndex = 0;
            this.sysBtnPageLayout.Text = "Page Layout";
            this.sysBtnPageLayout.UseVisualStyleBackColor = true;
            this.sysBtnPageLayout.Click += new System.EventHandler(this.sysBtnPageLayout_Click);
            // 
            // sysPnlCtrls
            // 
            this.sysPnlCtrls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPnlCtrls.DoubleBuffer = false;
            this.sysPnlCtrls.IsCurledEdge = false;
            this.sysPnlCtrls.Location = new System.Drawing.Point(115, 1);
            this.sysPnlCtrls.Margin = new System.Windows.Forms.Padding(0);
            this.sysPnlCtrls.Movable = false;
            this.sysPnlCtrls.Name = "sysPnlCtrls";
            this.sysPnlCtrls.PanelBorderColor = default(SysPanel.MyEnum);
            this.sysPnlCtrls.Size = new System.Drawing.Size(642, 406);
            this.sysPnlCtrls.TabIndex = 1;
            // 
            // PDFExportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.sysPnlMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PDFExportControl";
            this.Size = new System.Drawing.Size(758, 408);
            this.sysPnlMain.ResumeLayout(false);
            this.sysTblPnlMain.ResumeLayout(false);
            this.sysPnlBtns.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
