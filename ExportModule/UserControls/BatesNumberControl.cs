/*
 * Loads Bates-numbering and date-stamp settings from XML nodes into a set of controls and keeps
 * those controls consistent while the user edits them. The XML constructor fills the controls from
 * the Bates node, from the option lists in the shared XMLDoc document and from the sibling
 * "DateStamp" node under the parent. The two checkbox handlers chain: the Bates checkbox enables
 * the date-stamp checkbox, and that checkbox in turn enables the date combos. The two position
 * combos share one master list, and each one's Validated handler takes its own choice out of the
 * other combo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Logger;
using System.Drawing;
using System.Xml;
using GalneVan.Tools.SysLabel;
using GalneVan.Tools.SysPanel;
using GalneVan.Tools.SysCheckBox;
using GalneVan.Tools.SysComboBox;
using GalneVan.Tools.SysGroupBox;
using GalneVan.Tools.SysTextBox;
using XMLDoc = ExportModule.Settings.XMLDoc;

namespace ExportModule.UserControls
{
    public partial class BatesNumberControl : UserControl
    {
        /// <summary>
        /// Static, so all instances share it. Only the XML constructor assigns it, and each call
        /// replaces the previous logger.
        /// </summary>
        public static ExceptionLogger m_objLogFile;
        private XmlNode f_xmlCtrl;
        private Color objColor;
        private string[] f_colorCode = null;
        /// <summary>
        /// Holds every position display name from the first DateStamp element of the shared
        /// document, in document order. Both position handlers rebuild their lists from it.
        /// </summary>
        List<string> m_strPossition = new List<string>();

        /// <summary>
        /// Builds the designer layout only. No XML is read and the logger is not assigned.
        /// </summary>
        public BatesNumberControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects f_xmlCtrl's children in order: start number at index 0, numeric position at 1,
        /// increment at 2. Any missing attribute or parse failure jumps to the catch, which logs it
        /// and leaves later controls unfilled.
        /// </summary>
        public BatesNumberControl(XmlNode f_xmlCtrl, XmlNode f_ParentXmlCtrl)
        {
            m_objLogFile = new ExceptionLogger("BatesNumberControl");
            this.f_xmlCtrl = f_xmlCtrl;
            InitializeComponent();
            try
            {
                // "R,G,B" text such as "240,240,255" becomes an opaque
                // Color.FromArgb(240,240,255). Parts after the third are ignored, and any other
                // text is treated as a color name.
                if (f_xmlCtrl.Attributes["BackColor"].Value.ToString().Contains(","))
                {
                    f_colorCode = f_xmlCtrl.Attributes["BackColor"].Value.ToString().Split(',');
                    objColor = Color.FromArgb(Int32.Parse(f_colorCode[0]), Int32.Parse(f_colorCode[1]), Int32.Parse(f_colorCode[2]));
                }
                else
                {
                    objColor = Color.FromName(f_xmlCtrl.Attributes["BackColor"].Value.ToString());
                }
                this.sysGrpNumericBates.BackColor = objColor;
                this.sysChkBatesNumber.Text = f_xmlCtrl.Attributes[XMLDoc.m_strAttribDisplayName].Value.ToString();
                this.sysChkBatesNumber.Checked = Boolean.Parse(f_xmlCtrl.Attributes[XMLDoc.m_strAttribValue].Value.ToString());
                // Setting Checked raises CheckedChanged only when the value changes, so the
                // handler is called directly to sync enable states even when the value stays
                // false.
                this.sysChkBatesNumber_CheckedChanged(sysChkBatesNumber, new EventArgs());

                this.sysChkBatesNumber.Font = new Font(f_xmlCtrl.Attributes["font"].Value.ToString(), 8.25f, FontStyle.Bold);
                this.sysTxtNumber.Text = f_xmlCtrl.ChildNodes[0].Attributes[XMLDoc.m_strAttribValue].Value.ToString();

                XmlNodeList l_objBatesPosition;
                XmlNode l_nodeCurrent;
                // The position options come from the shared document, not from f_xmlCtrl. Each
                // child's display name fills the master list and both combos.
                l_objBatesPosition = XMLDoc.m_xmlDoc.GetElementsByTagName("DateStamp");
                l_nodeCurrent = l_objBatesPosition[0];
                foreach (XmlNode l_xmlNodes in l_nodeCurrent)
                {
                    m_strPossition.Add(l_xmlNodes.Attributes[XMLDoc.m_strAttribDisplayName].Value.ToString());
                    sysCmbNumericPosition.Items.Add(l_xmlNodes.Attributes[XMLDoc.m_strAttribDisplayName].Value.ToString());
                    sysCmbDatePosition.Items.Add(l_xmlNodes.Attributes[XMLDoc.m_strAttribDisplayName].Value.ToString());
                }
                this.sysCmbNumericPosition.Text = f_xmlCtrl.ChildNodes[1].Attributes[XMLDoc.m_strAttribValue].Value.ToString();
                // NumericUpDown throws if the parsed value lies outside its Minimum..Maximum
                // range, which ends the rest of the loading.
                this.IncrementBy.Value = decimal.Parse(f_xmlCtrl.ChildNodes[2].Attributes[XMLDoc.m_strAttribValue].Value.ToString());

                // Reassigns only the parameter, so the field keeps the Bates node. If no child is
                // named "DateStamp", the date settings below are read from the Bates node itself.
                foreach (XmlNode xmlDateNode in f_ParentXmlCtrl.ChildNodes)
                {
                    if (xmlDateNode.Attributes[XMLDoc.m_strAttribName].Value == "DateStamp")
                    {
                        f_xmlCtrl = xmlDateNode;
                        break;
                    }
                }
                this.sysChkDateStamp.Text = f_xmlCtrl.Attributes[XMLDoc.m_strAttribDisplayName].Value.ToString();
                this.sysChkDateStamp.Checked = Boolean.Parse(f_xmlCtrl.Attributes[XMLDoc.m_strAttribValue].Value.ToString());
                // Re-running the Bates handler ends in the date-stamp handler, so the date combos
                // follow the checkbox state just loaded.
                this.sysChkBatesNumber_CheckedChanged(sysChkDateStamp, new EventArgs());

                l_objBatesPosition = XMLDoc.m_xmlDoc.GetElementsByTagName("DateFormat");
                l_nodeCurrent = l_objBatesPosition[0];
                foreach (XmlNode l_xmlNodes in l_nodeCurrent)
                {
                    this.sysCmbDateFormat.Items.Add(l_xmlNodes.Attributes[XMLDoc.m_strAttribDisplayName].Value.ToString());
                }
                l_objBatesPosition = XMLDoc.m_xmlDoc.GetElementsByTagName("DateStamp");
                l_nodeCurrent = l_objBatesPosition[0];

                // In the date node, child 0 holds the position and child 1 holds the format.
                this.sysCmbDatePosition.Text = f_xmlCtrl.ChildNodes[0].Attributes[XMLDoc.m_strAttribValue].Value.ToString();
                this.sysCmbDateFormat.Text = f_xmlCtrl.ChildNodes[1].Attributes[XMLDoc.m_strAttribValue].Value.ToString();

                // Running both handlers once removes each combo's loaded position from the other
                // combo's list.
                this.sysCmbDatePosition_Validated(sysCmbDatePosition, new EventArgs());
                this.sysCmbNumericPosition_Validated(sysCmbNumericPosition, new EventArgs());
            }
            catch (Exception err)
            {
                m_objLogFile.LogDebug("BatesNumberControl", "LiveExchange", err);
            }
        }

        /// <summary>
        /// Always finishes by calling the date-stamp handler, because the date combos depend on
        /// sysChkDateStamp.Enabled. Unchecking also clears the shared f_usePDFBatesNumbering flag,
        /// but checking does not set it.
        /// </summary>
        private void sysChkBatesNumber_CheckedChanged(object sender, EventArgs e)
        {
            if (this.sysChkBatesNumber.Checked)
            {
                this.sysCmbNumericPosition.Enabled = true;
                this.IncrementBy.Enabled = true;
                this.sysTxtNumber.Enabled = true;
                this.sysChkDateStamp.Enabled = true;
                this.sysChkDateStamp_CheckedChanged(sysChkDateStamp, new EventArgs());
            }
            else
            {
                Settings.DefalutPDFSettings.f_usePDFBatesNumbering = false;
                this.sysCmbNumericPosition.Enabled = false;
                this.IncrementBy.Enabled = false;
                this.sysTxtNumber.Enabled = false;
                this.sysChkDateStamp.Enabled = false;
                this.sysChkDateStamp_CheckedChanged(sysChkDateStamp, new EventArgs());
            }
        }

        private void sysChkDateStamp_CheckedChanged(object sender, EventArgs e)
        {
            // Requires enabled as well as checked, so a date stamp left checked still has its
            // combos disabled while Bates numbering is off.
            if (this.sysChkDateStamp.Checked && sysChkDateStamp.Enabled)
            {
                this.sysCmbDateFormat.Enabled = true;
                this.sysCmbDatePosition.Enabled = true;
            }
            else
            {
                this.sysCmbDateFormat.Enabled = false;
                this.sysCmbDatePosition.Enabled = false;
            }
        }

        /// <summary>
        /// Blocks any character that is neither a digit nor a control key. Once the text holds 10
        /// or more characters, every key except backspace (8) is blocked unless text is selected.
        /// For example, typing "5" after "1234567890" is refused, but replacing a selected "0" is
        /// allowed.
        /// </summary>
        private void sysTxtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
            if (this.sysTxtNumber.Text.Length > 9 && (e.KeyChar != 8))
            {
                if (this.sysTxtNumber.SelectionLength > 0)
                    return;
                if (this.sysTxtNumber.Text.Length != this.sysTxtNumber.SelectionLength)
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Resets empty text, and any value of 2147483647 or more (for example "3000000000"), to
        /// "1". Non-numeric text makes Convert.ToInt64 throw; the error is logged and the text is
        /// left as it was.
        /// </summary>
        private void sysTxtNumber_Validated(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.sysTxtNumber.Text))
                {
                    this.sysTxtNumber.Text = "1";
                }
                else if (!(Convert.ToInt64(this.sysTxtNumber.Text) < 2147483647))
                {
                    this.sysTxtNumber.Text = "1";
                }
            }
            catch (Exception err)
            {
                m_objLogFile.LogDebug("BatesNumberControl", "sysTxtNumber_Validated", err);
            }
        }        

        /// <summary>
        /// With no selection, the first item is chosen. Otherwise, each master position other than
        /// the date choice is restored to the numeric combo, and the date choice is removed from
        /// it. For example, with A, B and C, choosing B drops B from the numeric list; switching to
        /// C brings B back and drops C.
        /// </summary>
        private void sysCmbDatePosition_Validated(object sender, EventArgs e)
        {
            if (this.sysCmbDatePosition.SelectedIndex == -1)
            {
                this.sysCmbDatePosition.SelectedIndex = 0;
            }
            else
            {
                try
                {
                    foreach (string temp in m_strPossition)
                    {
                        // The object casts make these reference comparisons against SelectedItem,
                        // not text comparisons. Sorted is true, so restored items fall into
                        // alphabetical order.
                        if ((object)temp != this.sysCmbDatePosition.SelectedItem && !this.sysCmbNumericPosition.Items.Contains(temp))
                        {
                            if (!this.sysCmbNumericPosition.Items.Contains(temp)) this.sysCmbNumericPosition.Items.Add(temp);
                        }
                        else if ((object)temp == this.sysCmbDatePosition.SelectedItem)
                        {
                            this.sysCmbNumericPosition.Items.Remove(temp);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Mirrors the date handler: the numeric choice is removed from the date combo, and the
        /// other positions are restored to it.
        /// </summary>
        private void sysCmbNumericPosition_Validated(object sender, EventArgs e)
        {
            if (this.sysCmbNumericPosition.SelectedIndex == -1)
            {
                this.sysCmbNumericPosition.SelectedIndex = 0;
            }
            else
            {
                try
                {
                    foreach (string temp in m_strPossition)
                    {
                        if ((object)temp != this.sysCmbNumericPosition.SelectedItem && !this.sysCmbDatePosition.Items.Contains(temp))
                        {
                            if (!this.sysCmbDatePosition.Items.Contains(temp)) this.sysCmbDatePosition.Items.Add(temp);
                        }
                        else if ((object)temp == this.sysCmbNumericPosition.SelectedItem)
                        {
                            this.sysCmbDatePosition.Items.Remove(temp);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Text that matches no item leaves SelectedIndex at -1, so the first format is selected.
        /// </summary>
        private void sysCmbDateFormat_Validated(object sender, EventArgs e)
        {
            if (this.sysCmbDateFormat.SelectedIndex == -1)
            {
                this.sysCmbDateFormat.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// An emptied increment box is reset to "1".
        /// </summary>
        private void IncrementBy_Validated(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(IncrementBy.Text))
            {
                IncrementBy.Text = "1";
            }
        }
    }
}
