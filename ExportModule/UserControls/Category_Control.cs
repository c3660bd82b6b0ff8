/*
 * Builds a category filter panel from an XML settings node and keeps an "invalid settings" flag in
 * step with what the user ticks. The XML constructor styles the group box and the master checkbox
 * from the node's attributes, then configures the six category checkboxes from its "category"
 * children. The master checkbox enables or disables the six boxes. While it is checked and none of
 * the six is checked, validation raises both m_bInvalidSettings and Constant.m_IsInvalidSettings
 * and shows the error label. Checking any box, or unchecking the master box, clears all three
 * again.
 */
using System;
using System.Xml.XPath;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

using static ExportModule.Settings;
using Logger;

namespace ExportModule.UserControls
{
    public partial class CategoryControl : System.Windows.Forms.UserControl
    {
        XmlNode xml;
        /// <summary>
        /// Static, so one logger is shared by every instance, and each XML constructor call
        /// replaces it; the parameterless constructor never sets it.
        /// </summary>
        public static ExceptionLogger m_objLogFile;
        /// <summary>
        /// Scratch value reused for each colour parsed from the XML before it is assigned to a
        /// control.
        /// </summary>
        private Color objColor;
        private XmlDocument m_xmlDoc = null;
        private XmlNodeList f_nodeList = null;
        private string[] f_colorCode = null;
        /// <summary>
        /// Instance copy of the invalid flag, always set and cleared together with
        /// Constant.m_IsInvalidSettings.
        /// </summary>
        public Boolean m_bInvalidSettings = false;

        public CategoryControl()
        {
            InitializeComponent();
        }
        public CategoryControl(XmlNode xmlNode)
        {
            m_objLogFile = new ExceptionLogger("CategoryControl");
            InitializeComponent();
            // A back colour containing a comma is read as "r,g,b", so "240,240,240" becomes
            // Color.FromArgb(240, 240, 240); anything else is treated as a colour name such as
            // "White".
            if (xmlNode.Attributes[XMLDoc.m_strAttribBackColor].Value.ToString().Contains(","))
            {
                // Only the first three parts are used; fewer parts or non-numeric parts throw
                // here, outside the try block, so the constructor fails.
                f_colorCode = xmlNode.Attributes[XMLDoc.m_strAttribBackColor].Value.ToString().Split(',');
                objColor = Color.FromArgb(int.Parse(f_colorCode[0]), int.Parse(f_colorCode[1]), int.Parse(f_colorCode[2]));
            }
            else
            {
                objColor = Color.FromName(xmlNode.Attributes[XMLDoc.m_strAttribBackColor].Value.ToString());
            }

            sysGrpCategory.BackColor = objColor;
            sysChkFilterCategories.Text = xmlNode.Attributes[XMLDoc.m_strAttribDisplayName].Value.ToString();
            // The font family comes from the XML, but the size is fixed at 8.25 and bold is forced
            // for the master checkbox.
            sysChkFilterCategories.Font = new Font(xmlNode.Attributes[XMLDoc.m_strAttribFont].Value.ToString(), 8.25F, FontStyle.Bold);
            objColor = Color.FromName(xmlNode.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
            sysChkFilterCategories.ForeColor = objColor;
            // The designer has already wired CheckedChanged, so a value of true runs
            // sysChkFilterCategories_CheckedChanged before any child box is configured; validation
            // then sees all six unchecked and shows the error, and a child set to checked further
            // down clears it again.
            sysChkFilterCategories.Checked = bool.Parse(xmlNode.Attributes[XMLDoc.m_strAttribValue].Value.ToString());
            // Copied once from the initial state; later toggles of the master checkbox do not
            // update this setting.
            GeneralSettings.m_bApplyCategories = sysChkFilterCategories.Checked;
            try
            {
                if (xmlNode.HasChildNodes)
                {
                    // Children with other names are skipped, and a repeated category name simply
                    // overwrites the earlier settings for the same box.
                    foreach (XmlNode xmlChildNode in xmlNode.ChildNodes)
                    {
                        if (xmlChildNode.Name.ToLower() == "category")
                        {
                            // The first attribute picks the box and is matched case-insensitively,
                            // so "Mails" and "mails" both reach the Mail box; unknown names fall
                            // through with no effect.
                            switch (xmlChildNode.Attributes[0].Value.ToString().ToLower())
                            {
                                case "mails":
                                    // The label keeps the attribute's original casing, replacing
                                    // the designer text.
                                    sysChkBxMail.Text = xmlChildNode.Attributes[0].Value.ToString();
                                    sysChkBxMail.Font = new Font(xmlChildNode.Attributes[XMLDoc.m_strAttribFont].Value.ToString(), 8.25F, FontStyle.Regular);
                                    objColor = Color.FromName(xmlChildNode.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
                                    sysChkBxMail.ForeColor = objColor;
                                    // Convert.ToBoolean accepts "true" or "false" in any case; any
                                    // other text throws a FormatException that the catch below
                                    // handles, leaving the remaining children unconfigured.
                                    sysChkBxMail.Visible = Convert.ToBoolean(xmlChildNode.Attributes[XMLDoc.m_strVisibility].Value.ToString());
                                    // Setting Checked to true raises the shared handler, which
                                    // clears an error shown earlier by the master checkbox.
                                    sysChkBxMail.Checked = Convert.ToBoolean(xmlChildNode.Attributes[XMLDoc.m_strAttribValue].Value.ToString());
                                    break;
                                case "contacts":
                                    sysChkBxContacts.Text = xmlChildNode.Attributes[0].Value.ToString();
                                    sysChkBxContacts.Font = new Font(xmlChildNode.Attributes[XMLDoc.m_strAttribFont].Value.ToString(), 8.25F, FontStyle.Regular);
                                    objColor = Color.FromName(xmlChildNode.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
                                    sysChkBxContacts.ForeColor = objColor;
                                    sysChkBxContacts.Visible = Convert.ToBoolean(xmlChildNode.Attributes[XMLDoc.m_strVisibility].Value.ToString());
                                    sysChkBxContacts.Checked = Convert.ToBoolean(xmlChildNode.Attributes[XMLDoc.m_strAttribValue].Value.ToString());
                                    break;
                                case "calendars":
                                    sysChkBxCalenders.Text = xmlChildNode.Attributes[0].Value.ToString();
                                    sysChkBxCalenders.Font = new Font(xmlChildNode.Attributes[XMLDoc.m_strAttribFont].Value.ToString(), 8.25F, FontStyle.Regular);
                                    objColor = Color.FromName(xmlChildNode.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
                                    sysChkBxCalenders.ForeColor = objColor;
                                    sysChkBxCalenders.Visible = Convert.ToBoolean(xmlChildNode.Attributes[XMLDoc.m_strVisibility].Value.ToString());
                                    sysChkBxCalenders.Checked = Convert.ToBoolean(xmlChildNode.Attributes[XMLDoc.m_strAttribValue].Value.ToString());
                                    break;
                                case "tasks":
                                    sysChkBxTask.Text = xmlChildNode.Attributes[0].Value.ToString();
                                    sysChkBxTask.Font = new Font(xmlChildNode.Attributes[XMLDoc.m_strAttribFont].Value.ToString(), 8.25F, FontStyle.Regular);
                                    objColor = Color.FromName(xmlChildNode.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
                                    sysChkBxTask.ForeColor = objColor;
                                    sysChkBxTask.Visible = Convert.ToBoolean(xmlChildNode.Attributes[XMLDoc.m_strVisibility].Value.ToString());
                                    sysChkBxTask.Checked = Convert.ToBoolean(xmlChildNode.Attributes[XMLDoc.m_strAttribValue].Value.ToString());
                                    break;
                                case "journals":
                                    sysChkBxJournals.Text = xmlChildNode.Attributes[0].Value.ToString();
                                    sysChkBxJournals.Font = new Font(xmlChildNode.Attributes[XMLDoc.m_strAttribFont].Value.ToString(), 8.25F, FontStyle.Regular);
                                    objColor = Color.FromName(xmlChildNode.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
                                    sysChkBxJournals.ForeColor = objColor;
                                    sysChkBxJournals.Visible = Convert.ToBoolean(xmlChildNode.Attributes[XMLDoc.m_strVisibility].Value.ToString());
                                    sysChkBxJournals.Checked = Convert.ToBoolean(xmlChildNode.Attributes[XMLDoc.m_strAttribValue].Value.ToString());
                                    break;
                                case "notes":
                                    sysChkBxNotes.Text = xmlChildNode.Attributes[0].Value.ToString();
                                    sysChkBxNotes.Font = new Font(xmlChildNode.Attributes[XMLDoc.m_strAttribFont].Value.ToString(), 8.25F, FontStyle.Regular);
                                    objColor = Color.FromName(xmlChildNode.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
                                    sysChkBxNotes.ForeColor = objColor;
                                    sysChkBxNotes.Visible = Convert.ToBoolean(xmlChildNode.Attributes[XMLDoc.m_strVisibility].Value.ToString());
                                    sysChkBxNotes.Checked = Convert.ToBoolean(xmlChildNode.Attributes[XMLDoc.m_strAttribValue].Value.ToString());
                                    break;
                            }
                        }


                    }
                }
            }
            catch (Exception x)
            {
                // The error is logged and swallowed, so the control is still created with whatever
                // was configured before the failure.
                m_objLogFile.LogDebug("CategoryControl", "CategoryControl", x);
            }
        }

        /// <summary>
        /// Enabling runs validation immediately so an empty selection is flagged at once, instead
        /// of waiting for the group box to lose focus.
        /// </summary>
        private void sysChkFilterCategories_CheckedChanged(object sender, EventArgs e)
        {
            if (sysChkFilterCategories.Checked)
            {
                sysChkBxMail.Enabled = true;
                sysChkBxContacts.Enabled = true;
                sysChkBxCalenders.Enabled = true;
                sysChkBxTask.Enabled = true;
                sysChkBxJournals.Enabled = true;
                sysChkBxNotes.Enabled = true;
                sysGrpCategory_Validated(sysGrpCategory, new EventArgs());
            }
            else
            {
                sysChkBxMail.Enabled = false;
                sysChkBxContacts.Enabled = false;
                sysChkBxCalenders.Enabled = false;
                sysChkBxTask.Enabled = false;
                sysChkBxJournals.Enabled = false;
                sysChkBxNotes.Enabled = false;
                // With the filter off no category selection is required, so both flags and the
                // label are reset here.
                Constant.m_IsInvalidSettings = false;
                m_bInvalidSettings = false;
                sysLblError.Visible = false;
            }
        }

        /// <summary>
        /// Reloads the basic export settings file into m_xmlDoc each time it runs; nothing else
        /// here reads m_xmlDoc afterwards.
        /// </summary>
        private void sysChkBxMail_CheckedChanged(object sender, EventArgs e)
        {
            m_xmlDoc = new XmlDocument();
            m_xmlDoc.Load(XMLDoc.m_strBasicExportSettings);
        }

        /// <summary>
        /// Runs from the group box's Validated event and directly from the master handler. It can
        /// only raise the invalid state and never clears it; clearing happens in the shared
        /// checkbox handler or when the master box is unchecked.
        /// </summary>
        private void sysGrpCategory_Validated(object sender, EventArgs e)
        {
            if (sysChkFilterCategories.Checked)
            {
                if (!(sysChkBxMail.Checked) && !(sysChkBxContacts.Checked) && !(sysChkBxCalenders.Checked) && !(sysChkBxTask.Checked) && !(sysChkBxJournals.Checked) && !(sysChkBxNotes.Checked))
                {
                    Constant.m_IsInvalidSettings = true;
                    m_bInvalidSettings = true;
                    sysLblError.Visible = true;
                }
            }
        }

        /// <summary>
        /// Shared CheckedChanged handler for all six category boxes. Only a box becoming checked
        /// while the error is showing clears the flags; unchecking a box does not set them again
        /// until validation runs.
        /// </summary>
        private void sysChkBxMail_CheckedChanged_1(object sender, EventArgs e)
        {
            CheckBox objChk = (CheckBox)sender;
            if (objChk.Checked && sysLblError.Visible)
            {
                sysLblError.Visible = false;
                m_bInvalidSettings = false;
                Constant.m_IsInvalidSettings = false;
            }
        }





    }
}
