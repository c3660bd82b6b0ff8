/*
 * Checks a typed user principal name, plus a password unless impersonation is on, against the
 * chosen export target (Exchange or Office 365) and reports the result. At construction it reads
 * the LiveExchangeControl entry from the basic export settings XML into the shared Exchange
 * impersonation flag and, when impersonation applies, shrinks the layout and hides the password
 * row. A Validate click, Enter in either text box, or leaving the name box while the shared
 * mailbox-invalid flag is set all lead to sysBtnValidate_Click, which fills a credentials object
 * and passes it to ValidateUser. ValidateUser runs the presenter's check on a pool thread, blocks
 * until it signals, then updates the icon, labels and shared settings and raises
 * eEnableExportButon.
 */
using System;
using System.Windows.Forms;
using TORTEZA.Writer.SysWriterCommon.Interface;
using ExportModule.Columns;
using TORTEZA.Writer.SysWriterCommon;
using Logger;
using ExportModule.Presenter;
using System.Threading;
using ExportModule.Properties;
using TORTEZA.Writer.SysWriterCommon.Exchange;
using System.Drawing;
using System.Xml;

namespace ExportModule.UserControls
{
    public partial class UserValidationControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Subscribers receive true after a successful validation and false after a failed one;
        /// ValidateUser is the only place that raises it.
        /// </summary>
        public delegate void EnableExportButton(bool p_blEnable);
        public event EnableExportButton eEnableExportButon;

        /// <summary>
        /// Set in the click handler to the objects held in Settings.GeneralSettings, so writing
        /// SamAccountName and UserAdmin changes those shared objects.
        /// </summary>
        ExchangeUserCredentials m_objExchangeUserCredentials;
        ExchangeUserCredentials m_objO365UserCredentials;

        /// <summary>
        /// Static, so each new instance replaces the logger used by every instance.
        /// </summary>
        public static ExceptionLogger m_objLogFile;

        /// <summary>
        /// Replaced on every validation with a presenter built from the current credentials and
        /// export target.
        /// </summary>
        UserValidationControlPresenter f_objUserValidationControlPresenter;
        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        public UserValidationControl()
        {
            m_objExchangeUserCredentials = null;
            m_objO365UserCredentials = null;
            f_objUserValidationControlPresenter = null;
            components = null;

            m_objLogFile = new ExceptionLogger("UserValidationControl");

            InitializeComponent();

            XmlDocument xmlDoc = new XmlDocument();
            XmlNodeList xmlNodLst = null;

            // An exception from Load here, or from Boolean.Parse below, is not caught and
            // propagates out of the constructor.
            xmlDoc.Load(Settings.XMLDoc.m_strBasicExportSettings);
            xmlNodLst = xmlDoc.GetElementsByTagName("Control");
            foreach (XmlNode nod in xmlNodLst)
            {
                // The first Control node whose name attribute is LiveExchangeControl sets the
                // flag; Boolean.Parse accepts "true" or "false" in any letter case and throws on
                // other text. If no node matches, the flag keeps its earlier value.
                if (nod.Attributes[Settings.XMLDoc.m_strAttribName].Value == "LiveExchangeControl")
                {
                    Settings.GeneralSettings.m_useImpersonationExch = Boolean.Parse((nod.Attributes[Settings.XMLDoc.m_strAttribValue].Value).ToString());
                    break;
                }
            }
            // With impersonation no password is entered, so the control drops to a single row:
            // height goes from 141 to 86 and the button and status labels move up beside and under
            // the name box.
            if (Settings.GeneralSettings.m_useImpersonationExch && ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
            {
                this.Size = new Size(460, 86);
                this.sysBtnValidate.Location = new Point(340, 32);
                this.sysLblError.Location = new Point(12, 69);
                this.sysLblInfo.Location = new Point(12, 69);


                this.sysTxtPass.Visible = false;
                this.sysLblPass.Visible = false;

                // Copies the flag onto the shared credentials so their later use knows to
                // impersonate.
                if (Settings.GeneralSettings.m_objExchangeUserCredentials != null)
                    Settings.GeneralSettings.m_objExchangeUserCredentials.UseImpersonation = Settings.GeneralSettings.m_useImpersonationExch;

            }
            else if (Settings.GeneralSettings.m_UseImpersonationO365 && ExportOptionView.ExpAs == Settings.ExportAs.Office365)
            {
                // Same compaction for Office 365, driven by the O365 impersonation flag, which
                // this constructor does not read from XML; it uses whatever value the shared
                // settings already hold.
                this.Size = new Size(460, 86);
                this.sysBtnValidate.Location = new Point(346, 32);
                this.sysLblError.Location = new Point(12, 69);
                this.sysTxtPass.Visible = false;
                this.sysLblPass.Visible = false;

                if (Settings.GeneralSettings.m_objO365UserCredentials != null)
                    Settings.GeneralSettings.m_objO365UserCredentials.UseImpersonation = Settings.GeneralSettings.m_UseImpersonationO365;
            }
        }
        #endregion

        #region Event Implementation
        /// <summary>
        /// Event to handle button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysBtnValidate_Click(object sender, EventArgs e)
        {         
            // set it to default text 
            sysLblError.Text = Settings.Message.m_InvalidUser;
            
            // Exceptions while preparing validation are logged at debug level and swallowed,
            // leaving the controls as they were.
            try
            {
                if (!string.IsNullOrEmpty(sysTextBoxSamActName.Text))
                {
                    if (ExportOptionView.ExpAs == Settings.ExportAs.EXCHANGE)
                    {
                        // With no shared Exchange credentials the invalid-user error is shown and
                        // ValidateUser is not called, so the export button state and shared
                        // settings are untouched.
                        if (Settings.GeneralSettings.m_objExchangeUserCredentials == null)
                        {
                            sysLblInfo.Visible = false;
                            sysLblError.Visible = true;
                        }
                        else
                        {
                            sysLblInfo.Visible = true;

                            m_objExchangeUserCredentials = Settings.GeneralSettings.m_objExchangeUserCredentials;
                            m_objO365UserCredentials = Settings.GeneralSettings.m_objO365UserCredentials;

                            m_objExchangeUserCredentials.SamAccountName = sysTextBoxSamActName.Text;
                            // Without impersonation the typed name and password become the admin
                            // credentials; with it, the existing UserAdmin is kept.
                            if (!Settings.GeneralSettings.m_useImpersonationExch)
                            {
                                m_objExchangeUserCredentials.UserAdmin = new Credentials(sysTextBoxSamActName.Text, sysTxtPass.Text);
                            }
                            ValidateUser(m_objExchangeUserCredentials);

                        }
                    }
                    else if (ExportOptionView.ExpAs == Settings.ExportAs.Office365)
                    {
                        // Unlike the Exchange path, Office 365 proceeds with a fresh credentials
                        // object when none is shared; that new object is not stored back into
                        // settings.
                        if (Settings.GeneralSettings.m_objO365UserCredentials != null)
                            m_objO365UserCredentials = Settings.GeneralSettings.m_objO365UserCredentials;
                        else
                            m_objO365UserCredentials = new ExchangeUserCredentials();

                        m_objO365UserCredentials.SamAccountName = sysTextBoxSamActName.Text;

                        if (!Settings.GeneralSettings.m_UseImpersonationO365)
                        {
                            m_objO365UserCredentials.UserAdmin = new Credentials(sysTextBoxSamActName.Text, sysTxtPass.Text);
                        }
                        ValidateUser(m_objO365UserCredentials);
                    }
                }
                else
                    GalneVan.Tools.SysUtil.ShowAlert("PrinoVex ",
                            Settings.Constant.m_Product,
                            Settings.Message.m_strMailboxNameNotValid,
                            GalneVan.Tools.Choice.OK, GalneVan.Tools.IconType.STInformation);
            }
            catch (Exception exp)
            {
                m_objLogFile.LogDebug("UserValidationControl",
                                       "sysBtnValidate_Click",
                                        exp);
            }
        }

     

        private void ValidateUser(ExchangeUserCredentials p_objExchangeUserCredentials)
        {
            try
            {
                f_objUserValidationControlPresenter = new UserValidationControlPresenter(p_objExchangeUserCredentials, ExportOptionView.ExpAs);
                ValidateUserParam objValidateUserParam = new ValidateUserParam();
                // Starts false so the failure branch runs unless the presenter sets it to true.
                objValidateUserParam.m_blResult = false;
                objValidateUserParam.m_objDone = new ManualResetEvent(false);

                // The presenter's ValidateUser runs on a pool thread and must set m_objDone;
                // WaitOne blocks the calling thread, with no timeout, until it does, and
                // m_blResult is read only after that.
                ThreadPool.QueueUserWorkItem(new WaitCallback(f_objUserValidationControlPresenter.ValidateUser), objValidateUserParam);
                objValidateUserParam.m_objDone.WaitOne();

                if (objValidateUserParam.m_blResult)
                {
                    if (this.sysLblError.Visible)
                        this.sysLblError.Visible = false;
                    // When called off the control's thread, the font change is marshalled through
                    // BeginInvoke.
                    if (this.sysTextBoxSamActName.InvokeRequired)
                    {
                        this.sysTextBoxSamActName.BeginInvoke(new UpdateFont(this.setFontForSamAcctTextBox), new Object[] { FontStyle.Underline });
                    }
                    else
                        this.setFontForSamAcctTextBox(FontStyle.Underline);
                    // Publishing the validated name and clearing the invalid flag stops
                    // sysTextBoxSamActName_Validated from validating again on the next focus loss.
                    Settings.GeneralSettings.m_strSamAccountName = sysTextBoxSamActName.Text;
                    Settings.GeneralSettings.m_bIsMailboxNameInvalid = false;
                    sysValidationPicBx.Image = Resources.valid;
                    if (eEnableExportButon != null)
                        eEnableExportButon(true);
                }
                else
                {
                    if (this.sysTextBoxSamActName.InvokeRequired)
                    {
                        this.sysTextBoxSamActName.BeginInvoke(new UpdateFont(this.setFontForSamAcctTextBox), new Object[] { FontStyle.Underline });
                    }
                    else
                        this.setFontForSamAcctTextBox(FontStyle.Strikeout);
                    // Emptying the shared name and setting the invalid flag means leaving the name
                    // box with text in it triggers another validation.
                    Settings.GeneralSettings.m_strSamAccountName = "";
                    Settings.GeneralSettings.m_bIsMailboxNameInvalid = true;
                    this.sysLblError.Visible = true;
                    this.sysLblInfo.Visible = false;
                    sysValidationPicBx.Image = Resources.Invalid;
                    if (eEnableExportButon != null)
                        eEnableExportButon(false);
                }

            }
            catch
            { }
        }

       
        /// <summary>
        /// Signature used to pass setFontForSamAcctTextBox to BeginInvoke.
        /// </summary>
        public delegate void UpdateFont(FontStyle fontStyle);

        private void setFontForSamAcctTextBox(FontStyle fontStyle)
        {
            try
            {
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("UserValidationControl",
                                     "setFontForSamAcctTextBox",
                                      exp);
            }


        }

        /// <summary>
        /// Enter runs the same path as clicking Validate; Backspace and all other keys do nothing
        /// here.
        /// </summary>
        private void sysTextBoxSamActName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                    this.sysBtnValidate_Click(sender, new EventArgs());
                else if (e.KeyCode == Keys.Back)
                {
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("UserValidationControl", "sysTextBoxSamActName_KeyDown", exp);
            }
        }

        /// <summary>
        /// Reuses the name box handler, so Enter in the password box also starts validation.
        /// </summary>
        private void sysTxtPass_KeyDown(object sender, KeyEventArgs e)
        {
            this.sysTextBoxSamActName_KeyDown(sender, e);
        }

        private void sysChkSubdomain_CheckedChanged(object sender, EventArgs e)
        {
        }




        /// <summary>
        /// Runs when focus leaves the name box; it revalidates only when text is present and the
        /// shared flag still marks the mailbox name invalid.
        /// </summary>
        private void sysTextBoxSamActName_Validated(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(sysTextBoxSamActName.Text) && Settings.GeneralSettings.m_bIsMailboxNameInvalid)
            {
                this.sysBtnValidate_Click(sender, new EventArgs());
            }
        }
        #endregion

    }
}
