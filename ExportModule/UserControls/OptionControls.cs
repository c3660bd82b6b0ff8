/*
 * Holds the option panels of the export settings page. Each panel is a UserControl laid out in
 * code at fixed positions, and most of them are filled from one XML settings node: its value
 * attribute holds the on/off state and its child nodes hold the details. The date filter, paper
 * and split panels only load their state and expose their controls for other code to read. The
 * date filter also keeps m_bInvalidSettings current on every edit. The Office 365 impersonation
 * panel writes straight into the static GeneralSettings on each edit. LiveExchangeExportControl
 * picks that panel or a LiveExchange panel from the node's name attribute and records the chosen
 * panel in the caller's dictionary.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using GalneVan.Tools.SysCheckBox;
using GalneVan.Tools.SysComboBox;

namespace ExportModule.UserControls
{
    /// <summary>Export only the items dated between two days: the check box applies the filter.</summary>
    public class DateFilterControl : UserControl
    {
        public SysCheckBox sysCheckBoxDateFilter = new SysCheckBox();
        public DateTimePicker dateTimePickerFromDate = new DateTimePicker();
        public DateTimePicker dateTimePickerToDate = new DateTimePicker();
        /// <summary>The range is wrong (a start after the end, or a day still to come).</summary>
        public bool m_bInvalidSettings;

        /// <param name="p_objNode">the control's settings node: value (applied), children FromDate / ToDate (d-m-yyyy)</param>
        public DateFilterControl(XmlNode p_objNode)
        {
            Size = new Size(430, 60);
            sysCheckBoxDateFilter.Text = "Filter items by date";
            sysCheckBoxDateFilter.AutoSize = true;
            sysCheckBoxDateFilter.Location = new Point(6, 6);
            Label l_objFrom = new Label { Text = "From", AutoSize = true, Location = new Point(24, 35) };
            Label l_objTo = new Label { Text = "To", AutoSize = true, Location = new Point(220, 35) };
            dateTimePickerFromDate.Format = dateTimePickerToDate.Format = DateTimePickerFormat.Short;
            dateTimePickerFromDate.SetBounds(64, 31, 130, 22);
            dateTimePickerToDate.SetBounds(246, 31, 130, 22);
            Controls.AddRange(new Control[] { sysCheckBoxDateFilter, l_objFrom, dateTimePickerFromDate, l_objTo, dateTimePickerToDate });
            // With no node or no value attribute, the filter stays off, which is the check box
            // default.
            if (p_objNode != null && p_objNode.Attributes[Settings.XMLDoc.m_strAttribValue] != null)
                sysCheckBoxDateFilter.Checked = Convert.ToBoolean(p_objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value);
            // A null node is replaced by an empty array, so the loop simply does nothing. Children
            // without a value attribute, or whose value does not split into three numbers, are
            // skipped, and their picker keeps its default of now.
            foreach (XmlNode l_objChild in p_objNode == null ? new XmlNode[0] : (System.Collections.IEnumerable)p_objNode.ChildNodes)
            {
                DateTime l_dtDate;
                if (l_objChild.Attributes == null || l_objChild.Attributes[Settings.XMLDoc.m_strAttribValue] == null || !TryParseDate(l_objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value, out l_dtDate))
                    continue;
                if (l_objChild.Name == "FromDate")
                    dateTimePickerFromDate.Value = l_dtDate;
                else if (l_objChild.Name == "ToDate")
                    dateTimePickerToDate.Value = l_dtDate;
            }
            // Handlers are attached only after the saved values are loaded, so loading does not
            // run Validate. The explicit call below works out the state once for the loaded
            // values.
            sysCheckBoxDateFilter.CheckedChanged += delegate { Validate(null, EventArgs.Empty); };
            dateTimePickerFromDate.ValueChanged += Validate;
            dateTimePickerToDate.ValueChanged += Validate;
            Validate(null, EventArgs.Empty);
        }

        private static bool TryParseDate(string p_strValue, out DateTime p_dtDate)
        {
            p_dtDate = DateTime.MinValue;
            // Parts are read in the order day, month, year, separated by '-'. A fourth part is
            // ignored. A value written year first would put the year into the day.
            string[] l_arrParts = p_strValue.Split('-');
            int l_iDay, l_iMonth, l_iYear;
            if (l_arrParts.Length < 3 || !int.TryParse(l_arrParts[0], out l_iDay) || !int.TryParse(l_arrParts[1], out l_iMonth) || !int.TryParse(l_arrParts[2], out l_iYear))
                return false;
            p_dtDate = new DateTime(l_iYear, l_iMonth, l_iDay);
            return true;
        }

        private void Validate(object sender, EventArgs e)
        {
            // The pickers are disabled whenever the filter is off.
            dateTimePickerFromDate.Enabled = dateTimePickerToDate.Enabled = sysCheckBoxDateFilter.Checked;
            // The range counts as invalid only while the filter is on. That happens when the start
            // day is after the end day, or when the start day is after today. .Date drops the time
            // of day, so a start and end on the same day are valid. Only the start day is checked
            // against today.
            m_bInvalidSettings = sysCheckBoxDateFilter.Checked && (dateTimePickerFromDate.Value.Date > dateTimePickerToDate.Value.Date || dateTimePickerFromDate.Value.Date > DateTime.Today);
        }
    }

    /// <summary>A date stamp on PDF pages: on/off, where, and in which format.</summary>
    public class DateStampControl : UserControl
    {
        public SysCheckBox sysChkDateStamp = new SysCheckBox();
        public SysComboBox sysCmbDatePosition = new SysComboBox();
        public SysComboBox sysCmbDateFormat = new SysComboBox();
    }

    /// <summary>Paper size and orientation of PDF pages.</summary>
    public class PaperPreference : UserControl
    {
        public ComboBox cmBoxPageSize = new ComboBox();
        public RadioButton rdbLandscape = new RadioButton();
        public RadioButton rdbPortrait = new RadioButton();

        /// <param name="p_objNode">the PageSettings node: value (paper size), children Landscape / Portrait (value)</param>
        public PaperPreference(XmlNode p_objNode)
        {
            Size = new Size(430, 60);
            Label l_objSize = new Label { Text = "Paper size", AutoSize = true, Location = new Point(6, 9) };
            cmBoxPageSize.DropDownStyle = ComboBoxStyle.DropDownList;
            cmBoxPageSize.Items.AddRange(new object[] { "Letter", "Legal", "A3", "A4", "A5" });
            cmBoxPageSize.SetBounds(90, 5, 120, 22);
            rdbLandscape.Text = "Landscape";
            rdbPortrait.Text = "Portrait";
            rdbLandscape.AutoSize = rdbPortrait.AutoSize = true;
            rdbLandscape.Location = new Point(90, 34);
            rdbPortrait.Location = new Point(200, 34);
            Controls.AddRange(new Control[] { l_objSize, cmBoxPageSize, rdbLandscape, rdbPortrait });
            // Without a node or a value attribute, the size comes from
            // DefalutPDFSettings.PaperSize. Any size not among the five listed falls back to
            // Letter, so the selection is always one of the list items.
            string l_strSize = p_objNode != null && p_objNode.Attributes[Settings.XMLDoc.m_strAttribValue] != null ? p_objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value : Settings.DefalutPDFSettings.PaperSize;
            cmBoxPageSize.SelectedItem = cmBoxPageSize.Items.Contains(l_strSize) ? l_strSize : "Letter";
            // Landscape is the default. Only a Portrait child whose value converts to true
            // switches to Portrait, and no Landscape child is read. Checking Portrait clears
            // Landscape because both sit in this control.
            rdbLandscape.Checked = true;
            if (p_objNode != null)
                foreach (XmlNode l_objChild in p_objNode.ChildNodes)
                    if (l_objChild.Name == "Portrait" && l_objChild.Attributes[Settings.XMLDoc.m_strAttribValue] != null && Convert.ToBoolean(l_objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value))
                        rdbPortrait.Checked = true;
        }
    }

    /// <summary>Splits a PST once it reaches a size.</summary>
    public class SplitControl : UserControl
    {
        public SysCheckBox sysChkPST_Split = new SysCheckBox();
        public NumericUpDown numericUpDownSplitLimit = new NumericUpDown();
        public ComboBox cmbSplitType = new ComboBox();

        /// <param name="p_objNode">the SplitPSTControl node: value (split on), children [1] type (MB / GB) and [2] size</param>
        public SplitControl(XmlNode p_objNode)
        {
            Size = new Size(430, 36);
            sysChkPST_Split.Text = "Split PST at";
            sysChkPST_Split.AutoSize = true;
            sysChkPST_Split.Location = new Point(6, 8);
            // The limit ranges from 1 to 45 in whichever unit is selected. GB is selected by
            // default.
            numericUpDownSplitLimit.Minimum = 1;
            numericUpDownSplitLimit.Maximum = 45;
            numericUpDownSplitLimit.SetBounds(120, 6, 60, 22);
            cmbSplitType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSplitType.Items.AddRange(new object[] { "MB", "GB" });
            cmbSplitType.SetBounds(190, 6, 60, 22);
            cmbSplitType.SelectedIndex = 1;
            Controls.AddRange(new Control[] { sysChkPST_Split, numericUpDownSplitLimit, cmbSplitType });
            if (p_objNode == null)
                return;
            if (p_objNode.Attributes[Settings.XMLDoc.m_strAttribValue] != null)
                sysChkPST_Split.Checked = Convert.ToBoolean(p_objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value);
            decimal l_dSize;
            // Children are read by position, not by name: index 2 holds the size and index 1 the
            // unit, so the saved child order must be kept. A saved size is clamped into range, for
            // example 60 becomes 45 and 0 becomes 1, because setting Value out of range throws
            // ArgumentOutOfRangeException.
            if (p_objNode.ChildNodes.Count > 2 && decimal.TryParse(p_objNode.ChildNodes[2].Attributes[Settings.XMLDoc.m_strAttribValue].Value, out l_dSize))
                numericUpDownSplitLimit.Value = Math.Max(numericUpDownSplitLimit.Minimum, Math.Min(numericUpDownSplitLimit.Maximum, l_dSize));
            // The saved unit is used only when it exactly equals "MB" or "GB", since
            // Items.Contains compares the strings case-sensitively. Otherwise GB stays selected.
            if (p_objNode.ChildNodes.Count > 1 && cmbSplitType.Items.Contains(p_objNode.ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value))
                cmbSplitType.SelectedItem = p_objNode.ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value;
        }
    }

    /// <summary>An Office 365 administrator acting for the mailboxes (impersonation): its address and password.</summary>
    public class O365ImpersonationControl : UserControl
    {
        public SysCheckBox sysChkUseImpersonation = new SysCheckBox();
        public TextBox sysTxtAdminName = new TextBox();
        public TextBox sysTxtAdminPass = new TextBox();

        /// <param name="p_objNode">the control node: value (impersonation on), children "Admin SMTP" / "Admin Password" (value, encrypted);
        /// an administrator saved before (the settings read back) is shown instead</param>
        public O365ImpersonationControl(XmlNode p_objNode)
        {
            Size = new Size(430, 90);
            sysChkUseImpersonation.Text = "Use administrator credentials (impersonation)";
            sysChkUseImpersonation.AutoSize = true;
            sysChkUseImpersonation.Location = new Point(6, 6);
            Label l_objName = new Label { Text = "Admin SMTP", AutoSize = true, Location = new Point(24, 35) };
            Label l_objPass = new Label { Text = "Password", AutoSize = true, Location = new Point(24, 63) };
            sysTxtAdminName.SetBounds(120, 32, 250, 22);
            sysTxtAdminPass.SetBounds(120, 60, 250, 22);
            sysTxtAdminPass.UseSystemPasswordChar = true;
            Controls.AddRange(new Control[] { sysChkUseImpersonation, l_objName, sysTxtAdminName, l_objPass, sysTxtAdminPass });
            if (p_objNode != null && p_objNode.Attributes[Settings.XMLDoc.m_strAttribValue] != null)
                sysChkUseImpersonation.Checked = Convert.ToBoolean(p_objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value);
            if (p_objNode != null)
                foreach (XmlNode l_objChild in p_objNode.ChildNodes)
                {
                    // Children lacking a name or a value attribute are skipped.
                    if (l_objChild.Attributes == null || l_objChild.Attributes[Settings.XMLDoc.m_strAttribName] == null || l_objChild.Attributes[Settings.XMLDoc.m_strAttribValue] == null)
                        continue;
                    if (l_objChild.Attributes[Settings.XMLDoc.m_strAttribName].Value == "Admin SMTP")
                        sysTxtAdminName.Text = l_objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value;
                    else if (l_objChild.Attributes[Settings.XMLDoc.m_strAttribName].Value == "Admin Password" && l_objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value.Length > 0)
                        sysTxtAdminPass.Text = new TORTEZA.MailExaminerCommon.FileProtection().DecryptTextWithKey(l_objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value);
                }
            // This runs after the XML loop, so credentials already held in GeneralSettings replace
            // those read from the node.
            if (Settings.GeneralSettings.m_objO365UserCredentials != null && Settings.GeneralSettings.m_objO365UserCredentials.UserAdmin != null)
            {
                sysTxtAdminName.Text = Settings.GeneralSettings.m_objO365UserCredentials.UserAdmin.UserName;
                sysTxtAdminPass.Text = Settings.GeneralSettings.m_objO365UserCredentials.UserAdmin.Password;
            }
            // Handlers are attached after loading so the load does not run Apply. The call below
            // applies the loaded state once.
            sysChkUseImpersonation.CheckedChanged += delegate { Apply(); };
            sysTxtAdminName.TextChanged += delegate { Apply(); };
            sysTxtAdminPass.TextChanged += delegate { Apply(); };
            Apply();
        }

        /// <summary>Impersonation is on, and its credentials are filled in when it is.</summary>
        private void Apply()
        {
            sysTxtAdminName.Enabled = sysTxtAdminPass.Enabled = sysChkUseImpersonation.Checked;
            Settings.GeneralSettings.m_UseImpersonationO365 = sysChkUseImpersonation.Checked;
            // Example: with impersonation on, a name containing '@' together with any non-empty
            // password counts as valid, while a name without '@' or an empty password does not.
            // With impersonation off, the credentials always count as valid. The '@' test is the
            // only check made on the address.
            Settings.GeneralSettings.m_bIsvalidAdminCredentials = !sysChkUseImpersonation.Checked || (sysTxtAdminName.Text.Contains("@") && sysTxtAdminPass.Text.Length > 0);
        }
    }

    /// <summary>The server page of an Exchange or Office 365 export: the Exchange server settings (LiveExchangeAdvance)
    /// or the Office 365 administrator (Office365), put in the tab's control list for saving.</summary>
    public class LiveExchangeExportControl : UserControl
    {
        public LiveExchangeExportControl(XmlNode p_objNode, ref System.Collections.Generic.Dictionary<string, object> p_dictControls)
        {
            Control l_objControl;
            // Only the exact name "Office365" selects the impersonation panel. Any other name gets
            // the LiveExchange panel.
            if (p_objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value == "Office365")
            {
                l_objControl = new O365ImpersonationControl(p_objNode);
                // The indexer replaces any earlier entry under the same key, where Add would
                // throw.
                p_dictControls["Office365Control"] = l_objControl;
            }
            else
            {
                l_objControl = new LiveExchange(p_objNode);
                p_dictControls["LiveExchangeControl"] = l_objControl;
            }
            l_objControl.Dock = DockStyle.Fill;
            // The wrapper takes the inner panel's height before the panel is added, so the wrapper
            // is as tall as that panel. Dock Fill then sizes the panel to the wrapper.
            Height = l_objControl.Height;
            Controls.Add(l_objControl);
        }
    }
}
