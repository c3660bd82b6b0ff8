using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using TORTEZA.MessagingHelper;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;

namespace HtmlWriter2
{
    /// <summary>
    /// Writes a mail as an HTML file: a table of its header fields, then its body; its attachments are saved
    /// into a folder of the same name beside the file. Also creates the export's folders.
    /// </summary>
    internal class MailToHtml
    {
        #region Variables

        public delegate void ExportDriveFullInfo();
        public delegate void ExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo);

        public event ExportDriveFullInfo eDriveFullInfo;
        public event ExportFileNameChanged onExportFileNameChanged;

        /// <summary>The export type of the folder being written ("HTML", "PDF"...).</summary>
        internal static string ExportType = null;

        /// <summary>The converters' path rules (invalid characters, numbered names, long paths moved to the issue folder) and table rows.</summary>
        private CalendarToHtml m_objPathRules = null;

        #endregion

        public MailToHtml()
        {
            m_objPathRules = new CalendarToHtml();
            // Forwards the path rules' events, so subscribers of this class also hear of renamed
            // or moved files and of a full drive.
            m_objPathRules.onExportFileNameChanged += delegate (ExportFileInfo p_objInfo)
            {
                if (onExportFileNameChanged != null)
                    onExportFileNameChanged(p_objInfo);
            };
            m_objPathRules.eDriveFullInfo += RaiseDriveFull;
        }

        private void RaiseDriveFull()
        {
            if (eDriveFullInfo != null)
                eDriveFullInfo();
        }

        /// <summary>True when the error says the drive is full (ERROR_HANDLE_DISK_FULL or ERROR_DISK_FULL).</summary>
        private static bool IsDiskFull(Exception p_objEx)
        {
            // The low 16 bits of an IOException's HRESULT hold the Win32 error code, e.g.
            // 0x80070070 & 0xFFFF = 0x70. The message text catches the same condition when the
            // code differs.
            int l_iErrCode = Marshal.GetHRForException(p_objEx) & 0xFFFF;
            return l_iErrCode == 0x27 || l_iErrCode == 0x70 || p_objEx.Message.Contains("There is not enough space on the disk");
        }

        /// <summary>Replaces the characters a file name cannot hold with '_'.</summary>
        public string RemoveInvalidCharsFromFileName(string p_strFileName)
        {
            return m_objPathRules.RemoveInvalidCharsFromFileName(p_strFileName);
        }

        /// <summary>
        /// Creates the folder p_strFolderName in p_strParentPath (or finds it there).
        /// </summary>
        /// <param name="p_strParentPath">Folder to create it in.</param>
        /// <param name="p_strFolderName">Name of the new folder.</param>
        /// <param name="p_blCreated">True when the folder exists afterwards.</param>
        /// <returns>The path of the folder.</returns>
        internal string CreateFolder(string p_strParentPath, string p_strFolderName, out bool p_blCreated)
        {
            string l_strFolder = p_strParentPath.TrimEnd('\\') + "\\" + p_strFolderName;
            try
            {
                Directory.CreateDirectory(l_strFolder);
            }
            catch (IOException l_objEx)
            {
                // Only IOException is handled here; other exceptions, such as denied access, reach
                // the caller.
                Message.ObjLogger.Error("MailToHtml->CreateFolder :: ", l_objEx);
                if (IsDiskFull(l_objEx))
                    RaiseDriveFull();
            }
            // Checked after the attempt, so a folder that already existed also gives true, and a
            // caught failure gives false.
            p_blCreated = Directory.Exists(l_strFolder);
            return l_strFolder;
        }

        /// <summary>
        /// Writes the mail of p_Params as DestinationFolderPath\DestinationFileNameWithoutExtension.html (only its
        /// HtmlContent when pdfPageDetails is set) and saves its attachments into the folder of that name.
        /// </summary>
        /// <param name="p_Params">The mail, where it goes, and the PDF fonts.</param>
        /// <param name="SavedFilePath">The path of the html file.</param>
        /// <param name="FileNameChanged">True when the file got another name or folder than asked for.</param>
        /// <param name="f_diskFullInfo">If false nothing is written.</param>
        /// <returns>true if the mail was saved.</returns>
        internal bool SaveMail(CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool f_diskFullInfo)
        {
            SavedFilePath = null;
            FileNameChanged = false;
            try
            {
                Mail l_objMail = (Mail)p_Params.objGenericMsgItem;
                string l_strName = RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);
                string l_strOriginalPath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + l_strName + Message.FileExtension;
                // Built before the f_diskFullInfo check, so p_Params.HtmlContent is filled even
                // when nothing is written.
                p_Params.HtmlContent = BuildHtml(l_objMail, p_Params);
                if (!f_diskFullInfo)
                    return false;

                SavedFilePath = l_strOriginalPath;
                m_objPathRules.GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref SavedFilePath);
                SavedFilePath = m_objPathRules.RemoveInvalidCharsFromFilePath(SavedFilePath);
                // Compares the final path with the one asked for, so any renaming or moving by the
                // path rules above sets it.
                FileNameChanged = SavedFilePath != l_strOriginalPath;
                try
                {
                    // The attachment folder is derived from the requested folder and name, not
                    // from SavedFilePath; SaveAttachments applies the path rules to it on its own.
                    SaveAttachments(l_objMail, p_Params, p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + l_strName);
                }
                catch (Exception l_objAttachEx)
                {
                    // A failed attachment is logged and does not stop the html file from being
                    // written or change the result.
                    Message.ObjLogger.Error("MailToHtml->SaveMail :: ", l_objAttachEx);
                    if (IsDiskFull(l_objAttachEx))
                        RaiseDriveFull();
                }
                // With PDF details nothing is written here, yet true is returned; the page is left
                // in p_Params.HtmlContent.
                if (p_Params.pdfPageDetails == null)
                    File.WriteAllText(SavedFilePath, p_Params.HtmlContent, Encoding.UTF8);
                return true;
            }
            catch (Exception l_objEx)
            {
                Message.ObjLogger.Error("MailToHtml->SaveMail :: ", l_objEx);
                if (IsDiskFull(l_objEx))
                    RaiseDriveFull();
                return false;
            }
        }

        /// <summary>The mail as an HTML page: the subject as heading, a table of the header fields, then the body.</summary>
        private string BuildHtml(Mail p_objMail, CreateParams p_Params)
        {
            string l_strFont = p_Params.pdfPageDetails == null ? "<font face=\"Courier New,Arial\" size=4>"
                : "<font size=" + p_Params.pdfPageDetails.Font_Size + " color=" + p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\">";
            List<string> l_lstAttachments = new List<string>();
            foreach (Attachment l_objAttachment in p_objMail.Attachments)
                l_lstAttachments.Add(l_objAttachment.FileName);

            StringBuilder l_objSb = new StringBuilder();
            l_objSb.Append("<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(p_objMail.Subject) + "</title></head><body>" + l_strFont);
            l_objSb.Append("<h1 align ='center'>" + WebUtility.HtmlEncode(p_objMail.Subject) + "</h1>");
            l_objSb.Append("<table border ='1' align ='center'>");
            // Shows the name alone when the address is empty or equals the name, else "Name
            // <address>"; the angle brackets are encoded with the rest of the value below.
            string l_strFrom = string.IsNullOrEmpty(p_objMail.SenderEmailAddress) || p_objMail.SenderEmailAddress == p_objMail.SenderName
                ? p_objMail.SenderName : p_objMail.SenderName + " <" + p_objMail.SenderEmailAddress + ">";
            // DateTime.MinValue marks an unset date; such a row gets a null value and is left out,
            // as are empty fields.
            string[,] l_arrFields =
            {
                { "From", l_strFrom },
                { "Sent", p_objMail.SentOn == DateTime.MinValue ? null : p_objMail.SentOn.ToString() },
                { "Received", p_objMail.ReceivedDateTime == DateTime.MinValue ? null : p_objMail.ReceivedDateTime.ToString() },
                { "To", p_objMail.To },
                { "CC", p_objMail.CC },
                { "BCC", p_objMail.BCC },
                { "Subject", p_objMail.Subject },
                { "Attachments", string.Join("; ", l_lstAttachments) },
            };
            for (int l_iField = 0; l_iField < l_arrFields.GetLength(0); l_iField++)
            {
                // Each value is HTML-encoded before it is passed to AppendProperty; null or empty
                // values give no row.
                if (!string.IsNullOrEmpty(l_arrFields[l_iField, 1]))
                    m_objPathRules.AppendProperty(l_arrFields[l_iField, 0], ref l_objSb, WebUtility.HtmlEncode(l_arrFields[l_iField, 1]), p_Params);
            }
            l_objSb.Append("</table><hr/>");
            l_objSb.Append(BodyHtml(p_objMail));
            l_objSb.Append("</font></body></html>");
            return l_objSb.ToString();
        }

        /// <summary>The mail's body as HTML: its HTML body (what lies inside body), else its text, else its RTF body converted.</summary>
        private static string BodyHtml(Mail p_objMail)
        {
            if (!string.IsNullOrEmpty(p_objMail.HTMLBody))
            {
                // Greedy and Singleline, so it captures from the first <body ...> tag to the last
                // </body>, across lines. Without body tags the whole HTML body is used. Either way
                // it is inserted as markup, not encoded.
                Match l_objBody = Regex.Match(p_objMail.HTMLBody, @"<body[^>]*>(.*)</body>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                return l_objBody.Success ? l_objBody.Groups[1].Value : p_objMail.HTMLBody;
            }
            if (!string.IsNullOrEmpty(p_objMail.Body))
                return "<pre>" + WebUtility.HtmlEncode(p_objMail.Body) + "</pre>";
            return string.IsNullOrEmpty(p_objMail.RTFBody) ? string.Empty : new MailManipulator().convertRTF_To_HTML(p_objMail.RTFBody);
        }

        /// <summary>
        /// Saves each attachment into p_strFolder: an embedded mail as .eml (or .msg), any other as its bytes.
        /// </summary>
        private void SaveAttachments(Mail p_objMail, CreateParams p_Params, string p_strFolder)
        {
            // No folder is created for a mail without attachments.
            if (p_objMail.Attachments == null || p_objMail.Attachments.Count == 0)
                return;
            m_objPathRules.GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref p_strFolder);
            p_strFolder = m_objPathRules.RemoveInvalidCharsFromFilePath(p_strFolder);
            Directory.CreateDirectory(p_strFolder);
            HashSet<string> l_setUsedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Attachment l_objAttachment in p_objMail.Attachments)
            {
                string l_strName = string.IsNullOrEmpty(l_objAttachment.FileName) ? "Untitled" : RemoveInvalidCharsFromFileName(l_objAttachment.FileName);
                // A missing name becomes "Untitled"; a name without extension takes
                // Attachment.Extension, or ".eml" for an embedded mail.
                if (string.IsNullOrEmpty(Path.GetExtension(l_strName)))
                    l_strName += string.IsNullOrEmpty(l_objAttachment.Extension) ? (l_objAttachment.EmbeddedMessage is Mail ? ".eml" : string.Empty) : l_objAttachment.Extension;
                string l_strBaseName = l_strName;
                // Repeats get a counter before the extension: a second "a.pdf" becomes "a
                // (1).pdf", a third "a (2).pdf". The set ignores case, so "A.PDF" counts as a
                // repeat.
                for (int l_iNo = 1; !l_setUsedNames.Add(l_strName); l_iNo++)
                    l_strName = Path.GetFileNameWithoutExtension(l_strBaseName) + " (" + l_iNo + ")" + Path.GetExtension(l_strBaseName);
                string l_strPath = m_objPathRules.RemoveInvalidCharsFromFilePath(p_strFolder + "\\" + l_strName);
                m_objPathRules.GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref l_strPath);

                Mail l_objEmbedded = l_objAttachment.IsEmbeded ? l_objAttachment.EmbeddedMessage as Mail : null;
                // An embedded mail is written as .msg only when its file name ends in .msg (any
                // case), otherwise as .eml.
                if (l_objEmbedded != null && Path.GetExtension(l_strPath).ToLower() == ".msg")
                    new MailManipulator().convertEmailItemToMsg(ref l_objEmbedded, l_strPath, p_Params.TempStorageFolderPath);
                else if (l_objEmbedded != null)
                    new MailManipulator().convertEmailItemToEml(ref l_objEmbedded, l_strPath, p_Params.TempStorageFolderPath);
                else
                    File.WriteAllBytes(l_strPath, l_objAttachment.AsArray
                        ?? (File.Exists(l_objAttachment.Attachment_Path) ? File.ReadAllBytes(l_objAttachment.Attachment_Path) : new byte[0]));
            }
        }
    }
}
