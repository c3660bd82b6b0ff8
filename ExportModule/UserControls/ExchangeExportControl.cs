/*
 * Builds the first page of an Exchange or Office 365 export as a user control with two radio
 * buttons: typed destination mailboxes, or a CSV mapping file chosen with a path box and a Browse
 * button. Init reads the last saved choice from the basic export settings XML and selects it. From
 * then on, each change to either radio button or to the path text runs Apply. Apply copies the
 * choice and the path into the static GeneralSettings fields, where the rest of the export reads
 * them. TextBox2 is an empty TextBox subtype.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ExportModule.UserControls
{
    /// <summary>The first page of an Exchange / Office 365 export: the destination mailboxes are either typed on the next
    /// page or read from a CSV file (source file, mailbox name, destination mailbox[, password]).</summary>
    public class ExchangeExportControl : UserControl
    {
        public Label lbl_MailboxExplanation = new Label();
        public RadioButton rdoBtnCsv = new RadioButton();
        public RadioButton rdoBtnEnterMailbox = new RadioButton();
        public TextBox txtCsvPath = new TextBox();
        public Button btnBrowseCsv = new Button();
        private readonly Settings.ExportAs m_ExportAs;
        /// <summary>
        /// Owner window for the Browse file dialog, which therefore opens modal to it.
        /// </summary>
        private readonly ExportOptionView m_objOwner;

        public ExchangeExportControl(Settings.ExportAs p_ExportAs, ExportOptionView p_objOwner)
        {
            m_ExportAs = p_ExportAs;
            m_objOwner = p_objOwner;
            Size = new Size(500, 110);
            rdoBtnEnterMailbox.Text = "Enter destination mailbox";
            rdoBtnEnterMailbox.AutoSize = rdoBtnCsv.AutoSize = lbl_MailboxExplanation.AutoSize = true;
            rdoBtnEnterMailbox.Location = new Point(6, 6);
            lbl_MailboxExplanation.Location = new Point(24, 28);
            rdoBtnCsv.Location = new Point(6, 50);
            txtCsvPath.SetBounds(24, 76, 360, 22);
            btnBrowseCsv.Text = "Browse...";
            btnBrowseCsv.SetBounds(392, 75, 80, 24);
            Controls.AddRange(new Control[] { rdoBtnEnterMailbox, lbl_MailboxExplanation, rdoBtnCsv, txtCsvPath, btnBrowseCsv });
            // One switch changes both radio buttons, so Apply can run more than once. Apply reads
            // the current state of both buttons each time, so the last run leaves the settings
            // matching the form.
            rdoBtnEnterMailbox.CheckedChanged += delegate { Apply(); };
            rdoBtnCsv.CheckedChanged += delegate { Apply(); };
            txtCsvPath.TextChanged += delegate { Apply(); };
            btnBrowseCsv.Click += delegate
            {
                // The using block disposes the dialog. Cancel leaves the path as it was. Setting
                // Text runs Apply through TextChanged.
                using (OpenFileDialog l_objDialog = new OpenFileDialog { Filter = "CSV files (*.csv)|*.csv", Multiselect = false })
                    if (l_objDialog.ShowDialog(m_objOwner) == DialogResult.OK)
                        txtCsvPath.Text = l_objDialog.FileName;
            };
        }

        /// <summary>Selects the way last saved (EXCHANGESettings / ExportExchangeControl: ProvideCSV with its file in
        /// description, or EnterDestinationMailbox).</summary>
        public void Init()
        {
            // These defaults remain when the settings file cannot be read or holds no ProvideCSV
            // entry: typed mailboxes and an empty path.
            bool l_blCsv = false;
            string l_strCsv = "";
            try
            {
                XmlDocument l_objDoc = new XmlDocument();
                l_objDoc.Load(Settings.XMLDoc.m_strBasicExportSettings);
                // The loop walks each element whose tag is "EXCHANGE" plus m_strAttribSetting.
                // Inside it, it looks for the child whose name attribute is ExportExchangeControl,
                // then for that child's ProvideCSV entry. If several entries match, the last one
                // read wins.
                foreach (XmlNode l_objNode in l_objDoc.GetElementsByTagName("EXCHANGE" + Settings.XMLDoc.m_strAttribSetting))
                    foreach (XmlNode l_objControl in l_objNode.ChildNodes)
                        if (l_objControl.Attributes != null && l_objControl.Attributes[Settings.XMLDoc.m_strAttribName].Value == "ExportExchangeControl")
                            foreach (XmlNode l_objChild in l_objControl.ChildNodes)
                                if (l_objChild.Attributes[Settings.XMLDoc.m_strAttribName].Value == "ProvideCSV")
                                {
                                    // Convert.ToBoolean accepts only "True" or "False" in any
                                    // case. Any other text throws and jumps to the catch, keeping
                                    // whatever values were read before.
                                    l_blCsv = Convert.ToBoolean(l_objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value);
                                    // A missing description attribute gives an empty path instead
                                    // of an error.
                                    l_strCsv = l_objChild.Attributes[Settings.XMLDoc.m_strAttribDiscription] == null ? "" : l_objChild.Attributes[Settings.XMLDoc.m_strAttribDiscription].Value;
                                }
            }
            catch (Exception ex)
            {
                // The error is only logged. The page still opens with the defaults or the values
                // read so far.
                ExportOptionView.m_objLogFile.LogError("ExchangeExportControl", "Init", ex);
            }
            // The path is set before the radio buttons. Its TextChanged Apply therefore sees the
            // old radio state, and the explicit Apply at the end brings the settings in line with
            // the final state.
            txtCsvPath.Text = l_strCsv;
            rdoBtnCsv.Checked = l_blCsv;
            // Both buttons are set explicitly, so exactly one ends up checked even if neither was
            // checked before.
            rdoBtnEnterMailbox.Checked = !l_blCsv;
            Apply();
        }

        /// <summary>Hands the choice to the export settings.</summary>
        private void Apply()
        {
            // The path box and the Browse button can only be used in CSV mode.
            txtCsvPath.Enabled = btnBrowseCsv.Enabled = rdoBtnCsv.Checked;
            Settings.GeneralSettings.m_strExchUseCSV = rdoBtnCsv.Checked;
            Settings.GeneralSettings.m_strExchEnterMailbox = rdoBtnEnterMailbox.Checked;
            // With CSV mode off, the settings path is blanked but the text box keeps its text, so
            // switching back restores the path in the settings.
            Settings.GeneralSettings.m_strExchCSVFilePath = rdoBtnCsv.Checked ? txtCsvPath.Text : "";
        }
    }

    /// <summary>A text box shown as a grid column's type (a password cell).</summary>
    public class TextBox2 : TextBox
    {
    }
}
