/*
 * Provides the settings panel for exporting to Exchange: admin credentials, server version, and
 * the server and Active Directory IP addresses. The XML constructor labels and colours each
 * section from a configuration node, fills the version list, and restores earlier values from
 * Settings.GeneralSettings when saved credentials exist. The event handlers then check the dotted
 * IPv4 text with a regex, switch the valid/invalid images, and write the results into static
 * fields of Settings. Those validity flags are shared by every handler, so whichever handler ran
 * last decides their value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using ExportModule.UserControls;

using System.Xml;

using static ExportModule.Settings;

using Logger;
using System.Data.SqlClient;



namespace ExportModule.UserControls
{
    public partial class LiveExchange : UserControl
    {
        #region Variables
        /// <summary>
        /// Scratch colour reused by every colour parse in the constructor; it keeps whatever the
        /// last parsed attribute produced.
        /// </summary>
        Color objColor;
        /// <summary>
        /// Holds the comma-split parts of an "r,g,b" colour attribute while it is being parsed.
        /// </summary>
        string[] f_colorCode;
        /// <summary>
        /// Result of the most recent IP check, whichever field it came from: the server Leave
        /// handler, the Active Directory Leave handler or the "Same as above" checkbox.
        /// </summary>
        public bool m_bisValidIP;
        /// <summary>
        /// Creating ExceptionLogger class instance for error logging purpose.
        /// </summary>
        public static ExceptionLogger m_objLogFile;
        #endregion

        #region Constructor

        /// <summary>
        /// Builds only the designer layout. No logger is created here, so the static m_objLogFile
        /// keeps whatever an earlier XML-driven instance assigned.
        /// </summary>
        public LiveExchange()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the root node's attributes to the credential checkbox, then configures each
        /// section from the child node whose name matches. A missing attribute throws
        /// NullReferenceException, and so does a bad number. The outer catch logs it, and every
        /// child node after the failing one is left unconfigured.
        /// </summary>
        public LiveExchange(XmlNode objXmlNode)
        {
            // The logger is static, so each XML-constructed instance replaces the one every
            // instance logs through.
            m_objLogFile = new ExceptionLogger("Live Exchange Control");
            InitializeComponent();
            try
            {
                // A value containing a comma is read as RGB components, for example "0,0,128"
                // gives FromArgb(0, 0, 128); any other value is treated as a colour name.
                if (objXmlNode.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString().Contains(","))
                {
                    f_colorCode = objXmlNode.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString().Split(',');
                    // Only the first three parts are used. Fewer than three parts, non-numeric
                    // text or a component above 255 throws, and the outer catch handles it.
                    objColor = Color.FromArgb(int.Parse(f_colorCode[0]), int.Parse(f_colorCode[1]), int.Parse(f_colorCode[2]));
                }
                else
                {
                    // Color.FromName does not throw on an unknown name; it returns a colour whose
                    // ARGB components are all zero.
                    objColor = Color.FromName(objXmlNode.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
                }
                sysChkUseAdminCredential.Font = new Font(objXmlNode.Attributes[XMLDoc.m_strAttribFont].Value.ToString(), 8.25F, FontStyle.Bold);
                sysChkUseAdminCredential.Text = objXmlNode.Attributes[XMLDoc.m_strAttribDisplayName].Value.ToString();
                // Boolean.Parse accepts "True" or "False" in any letter case; any other text
                // throws and aborts the rest of the constructor.
                sysChkUseAdminCredential.Checked = Boolean.Parse(objXmlNode.Attributes[XMLDoc.m_strAttribValue].Value.ToString());
                // Setting Checked raises CheckedChanged only when the value actually changes, and
                // the designer starts the box unchecked. A configured false would therefore fire
                // nothing, so the handler is called directly to sync the textboxes and
                // m_useImpersonationExch either way.
                sysChkUseAdminCredential_CheckedChanged(sysChkUseAdminCredential, new EventArgs());

                // Children are handled in document order, and names not listed in the switch are
                // ignored.
                foreach (XmlNode node in objXmlNode.ChildNodes)
                {
                    switch (node.Name)
                    {
                        case "AdminName":
                            // Each section repeats the same colour parse, then sets its label's
                            // colour, an 8.25 pt regular font named by the font attribute, and the
                            // text from the name attribute.
                            if (node.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString().Contains(","))
                            {
                                f_colorCode = node.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString().Split(',');
                                objColor = Color.FromArgb(int.Parse(f_colorCode[0]), int.Parse(f_colorCode[1]), int.Parse(f_colorCode[2]));
                            }
                            else
                            {
                                objColor = Color.FromName(node.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
                            }
                            sysLblAdminName.ForeColor = objColor;
                            sysLblAdminName.Font = new Font(node.Attributes[XMLDoc.m_strAttribFont].Value.ToString(), 8.25F, FontStyle.Regular);
                            sysLblAdminName.Text = node.Attributes[XMLDoc.m_strAttribName].Value.ToString();

                            break;
                        case "AdminPassword":
                            if (node.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString().Contains(","))
                            {
                                f_colorCode = node.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString().Split(',');
                                objColor = Color.FromArgb(int.Parse(f_colorCode[0]), int.Parse(f_colorCode[1]), int.Parse(f_colorCode[2]));
                            }
                            else
                            {
                                objColor = Color.FromName(node.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
                            }
                            sysLblAdminPass.ForeColor = objColor;
                            sysLblAdminPass.Font = new Font(node.Attributes[XMLDoc.m_strAttribFont].Value.ToString(), 8.25F, FontStyle.Regular);
                            sysLblAdminPass.Text = node.Attributes[XMLDoc.m_strAttribName].Value.ToString();
                            
                            break;

                        case "ServerIP":
                            if (node.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString().Contains(","))
                            {
                                f_colorCode = node.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString().Split(',');
                                objColor = Color.FromArgb(int.Parse(f_colorCode[0]), int.Parse(f_colorCode[1]), int.Parse(f_colorCode[2]));
                            }
                            else
                            {
                                objColor = Color.FromName(node.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
                            }
                            sysLblServerIP.ForeColor = objColor;
                            sysLblServerIP.Font = new Font(node.Attributes[XMLDoc.m_strAttribFont].Value.ToString(), 8.25F, FontStyle.Regular);
                            sysLblServerIP.Text = node.Attributes[XMLDoc.m_strAttribName].Value.ToString();
                            // Moves the red asterisk to a fixed spot beside the configured label
                            // text, replacing the designer position.
                            Mandatory.Location = new Point(65, 40);
                            break;
                        case "ActiveDirectory":
                            if (node.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString().Contains(","))
                            {
                                f_colorCode = node.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString().Split(',');
                                objColor = Color.FromArgb(int.Parse(f_colorCode[0]), int.Parse(f_colorCode[1]), int.Parse(f_colorCode[2]));
                            }
                            else
                            {
                                objColor = Color.FromName(node.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
                            }
                            sysLblActDirIP.ForeColor = objColor;
                            sysLblActDirIP.Font = new Font(node.Attributes[XMLDoc.m_strAttribFont].Value.ToString(), 8.25F, FontStyle.Regular);
                            sysLblActDirIP.Text = node.Attributes[XMLDoc.m_strAttribName].Value.ToString();
                            // Fixed position for the second asterisk, next to the Active Directory
                            // label.
                            Mandatory_2.Location = new Point(95, 78);
                            break;
                        case "ServerVersion":
                            if (node.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString().Contains(","))
                            {
                                f_colorCode = node.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString().Split(',');
                                objColor = Color.FromArgb(int.Parse(f_colorCode[0]), int.Parse(f_colorCode[1]), int.Parse(f_colorCode[2]));
                            }
                            else
                            {
                                objColor = Color.FromName(node.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
                            }
                            sysLblServerVersion.ForeColor = objColor;
                            sysLblServerVersion.Font = new Font(node.Attributes[XMLDoc.m_strAttribFont].Value.ToString(), 8.25F, FontStyle.Regular);
                            sysLblServerVersion.Text = node.Attributes[XMLDoc.m_strAttribName].Value.ToString();

                            // When the node has children, each child's display attribute becomes
                            // one combo entry. Setting SelectedIndex to 0 raises
                            // SelectedIndexChanged, which treats index 0 as an invalid version and
                            // sets m_IsInvalidSettings.
                            if (node.HasChildNodes)
                            {
                                foreach (XmlNode ver_node in node.ChildNodes)
                                {
                                    comBxExchangeVersion.Items.Add(ver_node.Attributes[XMLDoc.m_strAttribDisplyValue].Value.ToString());
                                }
                                comBxExchangeVersion.SelectedIndex = 0;
                            }
                            else
                            {
                                // Otherwise the basic export settings file is loaded, and every
                                // child of every ServerVersion element in it is added. Nothing is
                                // selected at this point.
                                int index = 0;
                                XmlDocument objXmlDoc = new XmlDocument();
                                XmlNodeList objXmlServerVersionList = null;
                                //Loading xmldocument with xml data.
                                objXmlDoc.Load(Settings.XMLDoc.m_strBasicExportSettings);
                                //Getting a list of nodes in the xml which match the tag "ServerVersion"
                                objXmlServerVersionList = objXmlDoc.GetElementsByTagName("ServerVersion");
                                foreach (XmlNode verNode in objXmlServerVersionList)
                                {
                                    foreach (XmlNode versNode in verNode)
                                    {
                                        comBxExchangeVersion.Items.Add(versNode.Attributes[XMLDoc.m_strAttribDisplayValue].Value.ToString());
                                        index++;
                                    }
                                }
                            }
                            // With saved credentials, the stored version is selected by matching
                            // the node's value attribute against the combo items.
                            if (Settings.GeneralSettings.m_objExchangeUserCredentials != null)
                                comBxExchangeVersion.SelectedItem = node.Attributes[XMLDoc.m_strAttribValue].Value.ToString();
                            else
                            {
                                // With no saved credentials the first entry is selected, which
                                // shows the "Invalid server version" text; the label is hidden
                                // again here, but m_IsInvalidSettings stays true. An empty list
                                // makes this assignment throw, and the outer catch handles it.
                                comBxExchangeVersion.SelectedIndex = 0;
                                if (syslblErrorServerVersion.Visible)
                                    syslblErrorServerVersion.Visible = false;
                            }

                            // A separate try means a failure while restoring credentials is logged
                            // but still reaches the break, so the remaining child nodes are
                            // processed.
                            try
                            {
                                if (Settings.GeneralSettings.m_objExchangeUserCredentials != null)
                                {
                                    // Setting Text does not run the Leave checks, so the restored
                                    // addresses are marked valid directly. The Active Directory
                                    // field is filled first; at that point the Same box is still
                                    // unchecked, so the server TextChanged handler does not copy
                                    // anything over it.
                                    sysTxtActDirIP.Text = Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeActDirIP;
                                    sysADIPPicBx.Image = ExportModule.Properties.Resources.valid;
                                    sysTxtServerIP.Text = Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeServerIP;
                                    sysServerIPPicBx.Image = ExportModule.Properties.Resources.valid;
                                    // Checking the box fires its handler. That handler clears the
                                    // Active Directory text, then copies the server IP back if it
                                    // matches the IPv4 pattern; otherwise it unchecks the box
                                    // again.
                                    if (string.Equals(sysTxtServerIP.Text, sysTxtActDirIP.Text))
                                        sysChkBxSame.Checked = true;
                                    else
                                        sysChkBxSame.Checked = false;
                                    // The assignment fires sysChkSubdomain_CheckedChanged only if
                                    // the value changes, and that handler copies it into
                                    // m_boolSearchInSubdomain.
                                    sysChkSubdomain.Checked = Settings.GeneralSettings.m_objExchangeUserCredentials.SearchInSubDomain;
                                    if (Settings.GeneralSettings.m_objExchangeUserCredentials.UserAdmin != null)
                                    {
                                        // The admin name and password are restored only when a
                                        // UserAdmin object was saved.
                                        sysTxtBxAdminName.Text = Settings.GeneralSettings.m_objExchangeUserCredentials.UserAdmin.UserName;
                                        sysTxtBxAdminPass.Text = Settings.GeneralSettings.m_objExchangeUserCredentials.UserAdmin.Password;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.LogDebug("Live Exchange Control", "LiveExchange", ex);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogDebug("Live Exchange Control", "LiveExchange", ex);
            }
        }
        #endregion

        private void sysTxtServerIP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsControl(e.KeyChar)) && !(Char.IsDigit(e.KeyChar)) &&
                        (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }
        #region Methods

        internal void sysTxtServerIP_Leave(object sender, EventArgs e)
        {
            m_bisValidIP = Regex.IsMatch(sysTxtServerIP.Text, @"^([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])$");
            if (m_bisValidIP == false)
            {
                sysServerIPPicBx.Image = ExportModule.Properties.Resources.Invalid;
                // While "Same as above" is checked, the Active Directory field mirrors this one,
                // so it is marked invalid too.
                if (sysChkBxSame.Checked == true)
                    sysADIPPicBx.Image = ExportModule.Properties.Resources.Invalid;
                // A valid result here does not clear these flags. Only the Active Directory Leave
                // handler or checking "Same as above" clears them.
                Settings.Constant.m_IsExchangeSettingsInvalid = true;
                Settings.Constant.m_IsInvalidSettings = true;
            }
            else
            {
                sysServerIPPicBx.Image = ExportModule.Properties.Resources.valid;
            }
        }

        /// <summary>
        /// Marks the Active Directory address valid or invalid. The shared invalid flags are
        /// cleared only when this field and the server field both match the pattern.
        /// </summary>
        internal void sysTxtActDirIP_Leave(object sender, EventArgs e)
        {
            m_bisValidIP = Regex.IsMatch(sysTxtActDirIP.Text, @"^([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])$");

            if (m_bisValidIP == false || !Regex.IsMatch(sysTxtActDirIP.Text, @"^([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])$"))
            {
                sysADIPPicBx.Image = ExportModule.Properties.Resources.Invalid;
                Settings.Constant.m_IsExchangeSettingsInvalid = true;
                Settings.Constant.m_IsInvalidSettings = true;
            }
            else
            {
                sysADIPPicBx.Image = ExportModule.Properties.Resources.valid;
                sysLblInvalidIP.Visible = false;
                // The server text is checked again so the flags are cleared only when both
                // addresses are valid.
                if (Regex.IsMatch(sysTxtServerIP.Text, @"^([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])$"))
                {
                    Settings.Constant.m_IsExchangeSettingsInvalid = false;
                    Settings.Constant.m_IsInvalidSettings = false;
                }
            }
        }

        private void sysTxtServerIP_Enter(object sender, EventArgs e)
        {
            if (sysLblInvalidIP.Visible == true)
                sysLblInvalidIP.Visible = false;
        }
        private void sysTxtActDirIP_Enter(object sender, EventArgs e)
        {
            if (sysLblInvalidIP.Visible == true)
                sysLblInvalidIP.Visible = false;
        }


        /// <summary>
        /// Clears the Active Directory text first. Checking the box copies the server IP only if it
        /// is valid; otherwise the handler unchecks the box, which re-enters this handler through
        /// the else branch. For example, server text "10.0.0" is rejected, and the Active Directory
        /// field ends up empty, editable and marked invalid.
        /// </summary>
        private void sysChkBxSame_CheckedChanged(object sender, EventArgs e)
        {
            sysTxtActDirIP.Text = "";
            if (sysChkBxSame.Checked)
            {
                if (Regex.IsMatch(sysTxtServerIP.Text, @"^([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])$"))
                {
                    sysTxtActDirIP.Text = sysTxtServerIP.Text;
                    sysADIPPicBx.Image = ExportModule.Properties.Resources.valid;
                    Settings.Constant.m_IsInvalidSettings = false;
                    if (Settings.Constant.m_IsExchangeSettingsInvalid)
                        Settings.Constant.m_IsExchangeSettingsInvalid = false;
                    m_bisValidIP = true;
                    // Read-only keeps the mirrored value; later edits to the server field reach it
                    // through sysTxtServerIP_TextChanged.
                    sysTxtActDirIP.ReadOnly = true;
                    if (sysLblInvalidIP.Visible == true)
                        sysLblInvalidIP.Visible = false;
                }
                else
                    sysChkBxSame.Checked = false;
            }
            else
            {
                // After unchecking, the field stays empty and invalid until the user types an
                // address and leaves the box.
                sysADIPPicBx.Image = ExportModule.Properties.Resources.Invalid;
                Settings.Constant.m_IsInvalidSettings = true;
                sysTxtActDirIP.ReadOnly = false;
            }

        }

        /// <summary>
        /// Index 0 is treated as an invalid placeholder and shows a red error. Index 1 shows a blue
        /// note and sets ExportToExchangServer2003. Any later index hides the label and clears that
        /// flag. Both non-zero branches clear m_IsInvalidSettings, and the IP handlers also write
        /// that flag.
        /// </summary>
        private void comBxExchangeVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comBxExchangeVersion.SelectedIndex == 0)
            {
                syslblErrorServerVersion.Text = "Invalid server version.";
                syslblErrorServerVersion.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                syslblErrorServerVersion.ForeColor = System.Drawing.Color.Red;
                syslblErrorServerVersion.Location = new System.Drawing.Point(450, 95);
                syslblErrorServerVersion.Visible = true;
                Settings.Constant.m_IsInvalidSettings = true;
            }
            else
            {
                if (comBxExchangeVersion.SelectedIndex == 1)
                {
                    syslblErrorServerVersion.Location = new System.Drawing.Point(329, 95);
                    syslblErrorServerVersion.Text = "Outlook needs to be configured with Exchange server.";
                    syslblErrorServerVersion.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    syslblErrorServerVersion.ForeColor = System.Drawing.Color.Blue;
                    syslblErrorServerVersion.Visible = true;
                    Settings.GeneralSettings.ExportToExchangServer2003 = true;
                }
                else
                {
                    syslblErrorServerVersion.Location = new System.Drawing.Point(503, 95);
                    // Only the hidden label's text changes here; the next selection of index 0 or
                    // 1 sets its text again.
                    if (syslblErrorServerVersion.Text == Settings.Message.m_InvalidServerVersion)
                    {
                        syslblErrorServerVersion.Text = comBxExchangeVersion.SelectedText;
                    }
                    else
                    {
                        syslblErrorServerVersion.Text = "Invalid server version.";
                    }
                    syslblErrorServerVersion.Visible = false;
                    Settings.GeneralSettings.ExportToExchangServer2003 = false;
                }
                Settings.Constant.m_IsInvalidSettings = false;
            }
        }

        //checkbox changed events
        private void sysChkUseAdminCredential_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is mirrored into m_useImpersonationExch. Only the admin name and
            // password boxes are toggled; the version list and the IP fields stay enabled.
            if (sysChkUseAdminCredential.Checked == true)
            {
                Settings.GeneralSettings.m_useImpersonationExch = true;

                //Enabling all controls.
                EnableAllControls();
            }
            else
            {
                Settings.GeneralSettings.m_useImpersonationExch = false;

                //Disabling all controls.
                DisableAllControls();
            }
        }

        private void DisableAllControls()
        {
            sysTxtBxAdminName.Enabled = false;
            sysTxtBxAdminPass.Enabled = false;
            
        }
        private void EnableAllControls()
        {
            sysTxtBxAdminName.Enabled = true;
            sysTxtBxAdminPass.Enabled = true;
            
        }

        #endregion

        /// <summary>
        /// Copies the checkbox state into m_boolSearchInSubdomain.
        /// </summary>
        private void sysChkSubdomain_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (sysChkSubdomain.Checked)
                {
                    Settings.GeneralSettings.m_boolSearchInSubdomain = true;
                }
                else
                {
                    Settings.GeneralSettings.m_boolSearchInSubdomain = false;
                }
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Same key filter as the server IP box: control characters, digits and '.' only.
        /// </summary>
        private void sysTxtActDirIP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsControl(e.KeyChar)) && !(Char.IsDigit(e.KeyChar)) &&
                       (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }

        private void sysTxtServerIP_Validated(object sender, EventArgs e)
        {

        }

        private void sysTxtServerIP_Validating(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Keeps the Active Directory field in step while "Same as above" is checked. The copied
        /// text is not validated here; the server field's Leave handler marks both images.
        /// </summary>
        private void sysTxtServerIP_TextChanged(object sender, EventArgs e)
        {
            if (sysChkBxSame.Checked)
            {
                sysTxtActDirIP.Text = sysTxtServerIP.Text;
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.support.vendor.example/exchange-server/how-to-apply-impersonation.html");
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Opens the impersonation help page through the shell, which uses the default browser. Any
        /// failure to start it is caught and ignored.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.support.vendor.example/exchange-server/how-to-apply-impersonation.html");
            }
            catch (Exception ex)
            {
                
            }
        }
    }//End Of LiveExchange class.
}//End Of ExportModule.UserControls namespace.
