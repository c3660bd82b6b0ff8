using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CoreDataTree.UI.MailPreview;
using PreviewHandlers;

namespace SelriVel.UI.MailPreview
{
    /// <summary>
    /// Previews one mail: the header fields, the body (HTML in a web browser, RTF and plain text in a rich
    /// text box, with the hit-context tokens highlighted), the tag list and the attachments, which can be
    /// opened, saved and previewed (through the preview handlers) in a panel of their own.
    /// </summary>
    public class MailControl : UserControl
    {
        #region Nested types

        /// <summary>Header fields the control shows.</summary>
        public enum AttributeName { From, To, Cc, Bcc, Subject, FolderPath, Date }

        /// <summary>Kinds of body the control shows.</summary>
        public enum BodyType { ASCII, HTML, RTF, PlainText }

        /// <summary>How the attachments are listed.</summary>
        public enum AttachmentUITheme { DisplayInLabel }

        /// <summary>When an attachment is previewed.</summary>
        public enum PreviewAttachment { OnSelectedIndexChange }

        /// <summary>Where an attachment is previewed.</summary>
        public enum PreviewAttachmentInControl { InSeperatePanel }

        /// <summary>Asks the host for the content of the attachment with the given tag.</summary>
        public delegate byte[] GetAttachmentData(object selectedAttachmentTag);

        /// <summary>Asks the host for the description of a tag of the given mail.</summary>
        public delegate Dictionary<string, string> GetTagDescription(string tagName, object mailId);

        /// <summary>Asks the host for the object to preview for an attachment (an embedded message).</summary>
        public delegate Event_Attachment_ReturnParams GetPreviewAttacmentData(Event_Attachment_InputParams p_objInputParams);

        #endregion

        #region DataMembers

        /// <summary>Folder the attachments are written to for opening and previewing.</summary>
        public static string m_strPreViewFolderPath;

        /// <summary>Extensions (upper case, with the dot) of the attachments that can be previewed.</summary>
        public static ListDictionary m_objSupportedExtention;

        /// <summary>
        /// Every event is optional: with no handler, the matching feature (tag descriptions,
        /// preview, open, save) quietly does nothing.
        /// </summary>
        public event GetAttachmentData EventGetSelectedAttachmentData;
        public event GetTagDescription EventGetTagDescription;
        public event GetPreviewAttacmentData EventGetPreviewData;

        private readonly TableLayoutPanel m_tblHeader = new TableLayoutPanel();
        private readonly Dictionary<AttributeName, Label> m_dictCaptions = new Dictionary<AttributeName, Label>();
        private readonly Dictionary<AttributeName, RichTextBox> m_dictValues = new Dictionary<AttributeName, RichTextBox>();
        private readonly FlowLayoutPanel m_pnlTags = new FlowLayoutPanel();
        private readonly FlowLayoutPanel m_pnlAttachments = new FlowLayoutPanel();
        private readonly SplitContainer m_splitBody = new SplitContainer();
        private readonly WebBrowser m_webBody = new WebBrowser();
        private readonly RichTextBox m_rtbBody = new RichTextBox();
        private readonly Panel m_pnlPreview = new Panel();
        private readonly ContextMenuStrip m_mnuAttachment = new ContextMenuStrip();
        private readonly ToolTip m_toolTip = new ToolTip();
        private object m_objMailID;
        private Label m_lblSelectedAttachment;
        private bool m_blnVisiblityBCC = true;

        #endregion

        public MailControl()
        {
            SuspendLayout();
            m_tblHeader.Dock = DockStyle.Top;
            m_tblHeader.AutoSize = true;
            m_tblHeader.ColumnCount = 2;
            m_tblHeader.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            m_tblHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // Each field's table row is its enum value cast to int, so the enum must stay numbered
            // 0..n; reordering it reorders the rows.
            foreach (AttributeName l_attribute in Enum.GetValues(typeof(AttributeName)))
            {
                Label l_lblCaption = new Label { AutoSize = true, Font = new Font(Font, FontStyle.Bold), Margin = new Padding(3, 2, 3, 0), Visible = false };
                RichTextBox l_rtbValue = new RichTextBox { ReadOnly = true, BorderStyle = BorderStyle.None, Height = 18, Multiline = false, Dock = DockStyle.Fill, Visible = false, BackColor = SystemColors.Window };
                m_dictCaptions[l_attribute] = l_lblCaption;
                m_dictValues[l_attribute] = l_rtbValue;
                m_tblHeader.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                m_tblHeader.Controls.Add(l_lblCaption, 0, (int)l_attribute);
                m_tblHeader.Controls.Add(l_rtbValue, 1, (int)l_attribute);
            }
            // Runs after both dictionaries are filled, because it walks the caption labels.
            SetCaptions();

            m_pnlTags.Dock = DockStyle.Top;
            m_pnlTags.AutoSize = true;
            m_pnlTags.Visible = false;
            m_pnlAttachments.Dock = DockStyle.Top;
            m_pnlAttachments.AutoSize = true;
            m_pnlAttachments.Visible = false;

            m_webBody.Dock = DockStyle.Fill;
            m_webBody.ScriptErrorsSuppressed = true;
            m_rtbBody.Dock = DockStyle.Fill;
            m_rtbBody.ReadOnly = true;
            m_rtbBody.BorderStyle = BorderStyle.None;
            m_rtbBody.Visible = false;
            m_pnlPreview.Dock = DockStyle.Fill;
            m_splitBody.Dock = DockStyle.Fill;
            m_splitBody.Orientation = Orientation.Horizontal;
            m_splitBody.Panel1.Controls.Add(m_webBody);
            m_splitBody.Panel1.Controls.Add(m_rtbBody);
            m_splitBody.Panel2.Controls.Add(m_pnlPreview);
            // The preview half stays collapsed until an attachment preview is actually shown.
            m_splitBody.Panel2Collapsed = true;

            // The handlers read m_lblSelectedAttachment when clicked, not when built; the
            // right-click handler in AddAttachment sets it just before the menu opens.
            m_mnuAttachment.Items.Add("Open", null, (s, e) => OpenAttachment(m_lblSelectedAttachment));
            m_mnuAttachment.Items.Add("Save As...", null, (s, e) => SaveAttachment(m_lblSelectedAttachment));

            // Docked controls added later are laid out first. Adding in this order puts the header
            // on top, then tags, then attachments, and the Fill split container takes what is
            // left.
            Controls.Add(m_splitBody);
            Controls.Add(m_pnlAttachments);
            Controls.Add(m_pnlTags);
            Controls.Add(m_tblHeader);
            ResumeLayout(false);
        }

        #region Properties

        /// <summary>Whether the tag list of the mail is shown.</summary>
        public bool ShowTagListInControl { get; set; }

        /// <summary>How the attachments are listed.</summary>
        public AttachmentUITheme AttachmentTheme { get; set; }

        /// <summary>When an attachment is previewed.</summary>
        public PreviewAttachment ShowAttachmentPreview { get; set; }

        /// <summary>Where an attachment is previewed.</summary>
        public PreviewAttachmentInControl ShowAttachmentPreviewInControl { get; set; }

        /// <summary>Whether the Bcc field is shown.</summary>
        public bool Visiblity_MailHeaderBCC
        {
            get { return m_blnVisiblityBCC; }
            set
            {
                m_blnVisiblityBCC = value;
                // Reapplies the rule to the mail already shown, so toggling the flag takes effect
                // without reloading.
                ShowRow(AttributeName.Bcc, !string.IsNullOrEmpty(m_dictValues[AttributeName.Bcc].Text));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Empties the control: header fields, body, tags, attachments and the attachment preview.
        /// </summary>
        public void ResetMailControl()
        {
            foreach (AttributeName l_attribute in m_dictValues.Keys)
            {
                m_dictValues[l_attribute].Clear();
                ShowRow(l_attribute, false);
            }
            // Navigating to a blank page empties the browser. The body shows in the browser by
            // default until AddBody picks the rich text box.
            m_webBody.Navigate("about:blank");
            m_rtbBody.Clear();
            m_rtbBody.Visible = false;
            m_webBody.Visible = true;
            ClearPanel(m_pnlTags);
            ClearPanel(m_pnlAttachments);
            ClosePreview();
            m_objMailID = null;
            m_lblSelectedAttachment = null;
        }

        /// <summary>
        /// Shows a header field with its hits highlighted.
        /// </summary>
        public void AddValue(AttributeName p_attributeName, string p_strValue, HighlightTokens[] p_arrTokens)
        {
            RichTextBox l_rtbValue = m_dictValues[p_attributeName];
            // Null becomes empty text. A field with no value keeps its row hidden.
            l_rtbValue.Text = p_strValue ?? string.Empty;
            Highlight(l_rtbValue, p_arrTokens);
            ShowRow(p_attributeName, !string.IsNullOrEmpty(p_strValue));
        }

        /// <summary>
        /// Shows a plain (ASCII) body.
        /// </summary>
        public void AddBody(string p_strValue)
        {
            // ASCII goes to the rich text box with no hits to mark.
            AddBody(p_strValue, BodyType.ASCII, null);
        }

        /// <summary>
        /// Shows the body: HTML (a file such as the .mht the presenter writes, or the HTML text) in the web
        /// browser, RTF and plain text in the rich text box with the hits highlighted.
        /// </summary>
        public void AddBody(string p_strValue, BodyType p_bodyType, HighlightTokens[] p_arrTokens)
        {
            bool l_blnHtml = p_bodyType == BodyType.HTML;
            m_webBody.Visible = l_blnHtml;
            m_rtbBody.Visible = !l_blnHtml;
            if (l_blnHtml)
            {
                // Text of 260 characters or more is never tested as a path. A shorter string that
                // names an existing file is navigated to; anything else is rendered as markup.
                if (!string.IsNullOrEmpty(p_strValue) && p_strValue.Length < 260 && File.Exists(p_strValue))
                    m_webBody.Navigate(p_strValue);
                else
                    m_webBody.DocumentText = p_strValue ?? string.Empty;
                // HTML bodies get no hit highlighting; only the rich text box is marked.
                return;
            }
            if (p_bodyType == BodyType.RTF)
                m_rtbBody.Rtf = p_strValue;
            else
                m_rtbBody.Text = p_strValue ?? string.Empty;
            // For RTF, hits are searched in the box's plain Text, so the RTF markup never produces
            // matches.
            Highlight(m_rtbBody, p_arrTokens);
        }

        /// <summary>
        /// Adds an attachment to the list; the tag is what the host is asked for its data with.
        /// </summary>
        public void AddAttachment(string p_strName, object p_objTag, bool p_blnIsHighlighted, Color p_highlightColor)
        {
            LinkLabel l_lblAttachment = new LinkLabel { AutoSize = true, Text = p_strName, Tag = p_objTag, Margin = new Padding(3, 2, 6, 2) };
            if (p_blnIsHighlighted)
                l_lblAttachment.BackColor = p_highlightColor;
            l_lblAttachment.LinkClicked += (s, e) => SelectAttachment(l_lblAttachment);
            l_lblAttachment.DoubleClick += (s, e) => OpenAttachment(l_lblAttachment);
            // Records the label before showing the menu, so Open and Save act on the label that
            // was right-clicked.
            l_lblAttachment.MouseUp += (s, e) =>
            {
                if (e.Button != MouseButtons.Right) return;
                m_lblSelectedAttachment = l_lblAttachment;
                m_mnuAttachment.Show(l_lblAttachment, e.Location);
            };
            // The caption label goes in with the first attachment only. ClearPanel removes it, so
            // the next mail adds it again.
            if (m_pnlAttachments.Controls.Count == 0)
                m_pnlAttachments.Controls.Add(new Label { AutoSize = true, Text = "Attachments:", Font = new Font(Font, FontStyle.Bold), Margin = new Padding(3, 2, 3, 2) });
            m_pnlAttachments.Controls.Add(l_lblAttachment);
            m_pnlAttachments.Visible = true;
        }

        /// <summary>
        /// Shows the tags of the mail; clicking a tag shows its description, asked from the host.
        /// </summary>
        public void AddTags(List<string> p_lstTags, TORTEZA.SysMessagingItems.MailID p_objMailID)
        {
            ClearPanel(m_pnlTags);
            // The mail id is kept even when no tags are shown. The panel stays hidden because
            // ClearPanel already hid it.
            m_objMailID = p_objMailID;
            if (!ShowTagListInControl || p_lstTags == null || p_lstTags.Count == 0)
                return;
            m_pnlTags.Controls.Add(new Label { AutoSize = true, Text = "Tags:", Font = new Font(Font, FontStyle.Bold), Margin = new Padding(3, 2, 3, 2) });
            foreach (string l_strTag in p_lstTags)
            {
                LinkLabel l_lblTag = new LinkLabel { AutoSize = true, Text = l_strTag, Margin = new Padding(3, 2, 6, 2) };
                l_lblTag.LinkClicked += (s, e) => ShowTagDescription(l_lblTag);
                m_pnlTags.Controls.Add(l_lblTag);
            }
            m_pnlTags.Visible = true;
        }

        /// <summary>
        /// Shows the captions again after the host's language changed.
        /// </summary>
        public void OnLanguageChanged(string p_strLanguage)
        {
            SetCaptions();
        }

        private void SetCaptions()
        {
            foreach (KeyValuePair<AttributeName, Label> l_pair in m_dictCaptions)
                l_pair.Value.Text = (l_pair.Key == AttributeName.FolderPath ? "Folder" : l_pair.Key.ToString()) + ":";
        }

        private void ShowRow(AttributeName p_attributeName, bool p_blnShow)
        {
            // Bcc needs both a value and the visibility flag.
            if (p_attributeName == AttributeName.Bcc)
                p_blnShow = p_blnShow && m_blnVisiblityBCC;
            m_dictCaptions[p_attributeName].Visible = p_blnShow;
            m_dictValues[p_attributeName].Visible = p_blnShow;
        }

        private static void ClearPanel(FlowLayoutPanel p_pnl)
        {
            // Disposing a control takes it out of its parent's collection, so index 0 advances and
            // the loop ends.
            while (p_pnl.Controls.Count > 0)
                p_pnl.Controls[0].Dispose();
            p_pnl.Visible = false;
        }

        /// <summary>
        /// Marks every hit of the tokens in the text of the box with the token's colour.
        /// </summary>
        private static void Highlight(RichTextBox p_rtb, HighlightTokens[] p_arrTokens)
        {
            // With no tokens or no text there is nothing to mark.
            if (p_arrTokens == null || string.IsNullOrEmpty(p_rtb.Text))
                return;
            string l_strText = p_rtb.Text;
            foreach (HighlightTokens l_token in p_arrTokens)
            {
                if (l_token == null || string.IsNullOrEmpty(l_token.value))
                    continue;
                // Hits are applied in token order, so where two tokens overlap the later token's
                // colour wins.
                foreach (System.Text.RegularExpressions.Match l_match in l_token.GetRegex().Matches(l_strText))
                {
                    p_rtb.Select(l_match.Index, l_match.Length);
                    p_rtb.SelectionBackColor = l_token.objColor;
                }
            }
            // Collapses the selection to the start so no hit is left looking selected.
            p_rtb.Select(0, 0);
        }

        private void ShowTagDescription(LinkLabel p_lblTag)
        {
            if (EventGetTagDescription == null)
                return;
            Dictionary<string, string> l_dictDescription = EventGetTagDescription(p_lblTag.Text, m_objMailID);
            if (l_dictDescription == null)
                return;
            System.Text.StringBuilder l_sbText = new System.Text.StringBuilder();
            foreach (KeyValuePair<string, string> l_pair in l_dictDescription)
                l_sbText.AppendLine(l_pair.Key + ": " + l_pair.Value);
            // Shown under the label for 5000 ms, i.e. five seconds.
            m_toolTip.Show(l_sbText.ToString(), p_lblTag, 0, p_lblTag.Height, 5000);
        }

        #endregion

        #region Attachments

        private void SelectAttachment(Label p_lblAttachment)
        {
            m_lblSelectedAttachment = p_lblAttachment;
            // OnSelectedIndexChange is the enum's only member and so the property's default;
            // selecting therefore previews unless another value is added.
            if (ShowAttachmentPreview == PreviewAttachment.OnSelectedIndexChange)
                PreviewSelectedAttachment(p_lblAttachment);
        }

        /// <summary>
        /// Previews the attachment in the separate panel through the preview handlers: the embedded message
        /// the host hands back, or else the written attachment when its extension can be previewed.
        /// </summary>
        private void PreviewSelectedAttachment(Label p_lblAttachment)
        {
            // The old preview is disposed first, so the panel never holds more than one.
            ClosePreview();
            object l_objPreview = null;
            if (EventGetPreviewData != null)
            {
                Event_Attachment_ReturnParams l_objReturn = EventGetPreviewData(new Event_Attachment_InputParams { _SelectedAttachmentTag = p_lblAttachment.Tag });
                if (l_objReturn != null)
                    l_objPreview = l_objReturn._PreviewObject;
            }

            // Upper-cased to match the keys of m_objSupportedExtention.
            string l_strExtension = Path.GetExtension(p_lblAttachment.Text ?? string.Empty).ToUpperInvariant();
            MainPreviewControl l_ctlPreview = new MainPreviewControl { Dock = DockStyle.Fill };
            bool l_blnShown;
            // An embedded object from the host wins over the file, and the supported-extension
            // list is not checked for it.
            if (l_objPreview != null)
                l_blnShown = l_ctlPreview.Preview_Object(new PreviewParam { m_Preview_object = l_objPreview, m_preview_extension = l_strExtension });
            else
                l_blnShown = m_objSupportedExtention != null && m_objSupportedExtention.Contains(l_strExtension) && l_ctlPreview.Preview_File(WriteAttachment(p_lblAttachment));
            if (!l_blnShown)
            {
                // When nothing could be shown, the control is dropped and the panel stays
                // collapsed.
                l_ctlPreview.Dispose();
                return;
            }
            m_pnlPreview.Controls.Add(l_ctlPreview);
            m_splitBody.Panel2Collapsed = false;
        }

        private void ClosePreview()
        {
            while (m_pnlPreview.Controls.Count > 0)
                m_pnlPreview.Controls[0].Dispose();
            m_splitBody.Panel2Collapsed = true;
        }

        /// <summary>
        /// Writes the attachment's data, asked from the host, into the preview folder; returns the file's path.
        /// </summary>
        private string WriteAttachment(Label p_lblAttachment)
        {
            byte[] l_arrData = EventGetSelectedAttachmentData == null ? null : EventGetSelectedAttachmentData(p_lblAttachment.Tag);
            if (l_arrData == null)
                return null;
            // CreateDirectory does nothing if the folder already exists.
            string l_strFolder = string.IsNullOrEmpty(m_strPreViewFolderPath) ? Path.GetTempPath() : m_strPreViewFolderPath;
            Directory.CreateDirectory(l_strFolder);
            // GetFileName drops any folder parts in the attachment name, so the file lands
            // directly in the preview folder.
            string l_strPath = Path.Combine(l_strFolder, Path.GetFileName(p_lblAttachment.Text));
            try
            {
                File.WriteAllBytes(l_strPath, l_arrData);
            }
            catch (IOException)
            {
                // If the first write fails with an IOException, it retries once in a new
                // GUID-named subfolder so the original file name is kept. A second failure
                // propagates. Written files are never deleted here.
                string l_strUniqueFolder = Directory.CreateDirectory(Path.Combine(l_strFolder, Guid.NewGuid().ToString("N"))).FullName;
                l_strPath = Path.Combine(l_strUniqueFolder, Path.GetFileName(p_lblAttachment.Text));
                File.WriteAllBytes(l_strPath, l_arrData);
            }
            return l_strPath;
        }

        private void OpenAttachment(Label p_lblAttachment)
        {
            if (p_lblAttachment == null)
                return;
            string l_strPath = WriteAttachment(p_lblAttachment);
            if (l_strPath != null)
                System.Diagnostics.Process.Start(l_strPath);
        }

        private void SaveAttachment(Label p_lblAttachment)
        {
            if (p_lblAttachment == null || EventGetSelectedAttachmentData == null)
                return;
            using (SaveFileDialog l_dlgSave = new SaveFileDialog { FileName = p_lblAttachment.Text })
            {
                // The host is asked for the data only after the user confirms, so cancelling costs
                // no call.
                if (l_dlgSave.ShowDialog(this) != DialogResult.OK)
                    return;
                byte[] l_arrData = EventGetSelectedAttachmentData(p_lblAttachment.Tag);
                if (l_arrData != null)
                    File.WriteAllBytes(l_dlgSave.FileName, l_arrData);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The menu and tooltip are not in Controls, so the base class would not dispose
                // them.
                m_mnuAttachment.Dispose();
                m_toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
