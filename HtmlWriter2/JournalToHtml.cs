/*
 * Exports a journal item to an HTML file. SaveJournal reflects over the item's public properties
 * and builds a two-column table of names and values through AppendProperty. It writes that table
 * to a randomly named temp file and at the end copies it to the destination. Before the copy,
 * GetShortFilePathIfExceedsLongPath numbers the target when it already exists, or moves it under a
 * short folder when it passes 242 characters, and SaveAllAttachmentsToDestFolder writes the
 * attachments into a folder named after the destination file. The field m_isRaiseLongFilePath is
 * shared by those two methods so that the file-name-changed event fires only for the journal file
 * itself; disk-full failures are reported through eDriveFullInfo, and most other errors are logged
 * and turned into a false result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using TORTEZA.MessagingHelper;
using System.Reflection;
using System.Runtime.InteropServices;
using TORTEZA.Writer;

namespace HtmlWriter2
{
    class JournalToHtml
    {
        #region Declarations

        /// <summary>
        /// Set true by the constructor; the save methods use their own disk-full flag parameter
        /// rather than this field.
        /// </summary>
        private bool m_diskFullInfo;
        /// <summary>
        /// Controls whether GetShortFilePathIfExceedsLongPath raises onExportFileNameChanged when
        /// it moves a path into the short folder. It starts true, SaveAllAttachmentsToDestFolder
        /// sets it false before each of its path checks, and GetShortFilePathIfExceedsLongPath sets
        /// it back to true when it returns, so only the journal file's own move is announced.
        /// </summary>
        private bool m_isRaiseLongFilePath;

		#region Events
		/// <summary>
		/// Raised with no arguments when a write fails because the disk is full, detected either
		/// from the exception message text or from the Win32 disk-full error codes.
		/// </summary>
		public delegate void ExportDriveFullInfo();
		public event ExportDriveFullInfo eDriveFullInfo;

		/// <summary>
		/// Raised when an over-long target path is moved under the issue-file folder; the payload's
		/// ChangedFileName holds that folder, not the final file name.
		/// </summary>
		public delegate void ExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo);
		public event ExportFileNameChanged onExportFileNameChanged;
		#endregion

		#endregion

        public JournalToHtml()
        {
            m_diskFullInfo = true;
            m_isRaiseLongFilePath = true;
            // Configures log4net from the application's configuration file.
            log4net.Config.XmlConfigurator.Configure();
        }

		/// <summary>
        /// DiskFull event Rising from here 
        /// </summary>
        void objMethods_eDriveFullInfo()
        {
            try
            {
				// Forwards to subscribers of eDriveFullInfo; an exception thrown by a handler is
				// logged here and not passed on to the caller.
				eDriveFullInfo?.Invoke();
			}
            catch (Exception ex)
            {
                Message.ObjLogger.Error("JournalToHtml->objMethods_eDriveFullInfo :: ",ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// DiskFull event Rising from here 
        /// </summary>
        private void raiseEvent()
        {            
            try
            {
				// Same raise as objMethods_eDriveFullInfo; the save and path methods call this one
				// whenever they detect a full disk, so a throwing handler cannot abort a save.
				eDriveFullInfo?.Invoke();
			}
            catch (Exception ex)
            {
                Message.ObjLogger.Error("JournalToHtml->raiseEvent :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// This function is to remove invalid chars from filename 
        /// </summary>
        /// <param name="filename">filename</param>
        /// <returns>String with valid characters</returns>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            string ret = filename;

            try
            {
                // Each invalid file-name character becomes an underscore; on Windows this set
                // includes both slashes and ':', so "Re: a/b" becomes "Re_ a_b". A null input
                // throws inside the loop, is logged, and null is returned.
                foreach (char p_char in Path.GetInvalidFileNameChars())
                {
                    ret = ret.Replace(p_char, '_');
                }
            }
            catch(Exception ex)
            {
                Message.ObjLogger.Error("JournalToHtml->RemoveInvalidCharsFromFileName :: ",ex);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// Convert RTF to HTML.
        /// </summary>
        /// <param name="p_strPropValue">string RTF.</param>
        /// <returns>returns the HTML.</returns>
        public string ConvertRTFtoHtmlUsingMailManipulator(string p_strPropValue)
        {
            MailManipulator objMailManipulator = null;
            string body = "";         
            try
            {
                objMailManipulator = new MailManipulator();
                // On success the converted HTML replaces the input; if construction or conversion
                // throws, the exception is swallowed and the original RTF string is returned
                // unchanged.
                body = objMailManipulator.convertRTF_To_HTML(p_strPropValue);

                p_strPropValue = body;
            }
            catch (Exception ex)
            {
                objMailManipulator = null;
            }
            finally
            {
                objMailManipulator = null;
                body = null;
            }
            return p_strPropValue;
        }
        
        /// <summary>
        /// Saves journal item properties as HTML property:value in IE Browser.
        /// </summary>
        /// <param name="p_item">Journal item ot be saved.</param>
        /// <param name="SavedFilePath">File path at which the item has to be saved.</param>
        /// <param name="p_Params">Create Writer Parameters for CurrentActivity.</param>
        /// <param name="FileNameChanged">FileNameChanged</param>
        /// <returns>Returns flag of item saved successfullly.</returns>
        internal bool SaveJournal(CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool f_diskFullInfo)
        {
            // Stays false unless the copy step completes; it then takes the attachment result, so
            // a failed attachment save fails the whole item.
            bool bIsSuccess = false;
            SavedFilePath = null;
            FileNameChanged = false;

            string p_strFilePath = null;
            StringBuilder build = null;
            byte[] buffer = null;
            FileStream fStream = null;
            // This local shares the field's name and hides it inside this method; the path check
            // below reads the field, not this local.
            bool m_isRaiseLongFilePath = false;
            var m_random = new Random();
            // The HTML is first written to a randomly named file in the temporary folder and
            // copied to the destination only at the end; the finally block deletes it either way.
            var tempFilePath = p_Params.TempStorageFolderPath + Path.DirectorySeparatorChar + m_random.Next() + ".html";
            int nCount = 0;

            try
            {
                p_strFilePath = RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);
                // The base name has already been cleaned with the file-name rules, so "D:\Export\"
                // and "Trip: notes" give D:\Export\Trip_ notes.html; trailing backslashes on the
                // folder are trimmed so exactly one separator joins the two.
                SavedFilePath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + p_strFilePath + ".html";

                // Any item type other than JournalItem makes this cast throw; the outer handler
                // logs the error and the method returns false.
                TORTEZA.SysMessagingItems.JournalItem item = (TORTEZA.SysMessagingItems.JournalItem)p_Params.objGenericMsgItem;

                build = new StringBuilder();

                // All public properties are considered in reflection order, and each one that
                // passes the filter becomes one table row.
                PropertyInfo[] info = item.GetType().GetProperties();

                // With page details, the font size, colour and family come from the caller and
                // AppendProperty repeats them in every cell; otherwise a fixed Courier New/Arial
                // font at size 4 is used. The subject is HTML-encoded for the heading in both
                // cases.
                if (p_Params.pdfPageDetails != null)
                {
                    build.Append("<html><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" + p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\">");
                    build.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(item.Subject) + "</h1>");
                    build.Append("<body><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" + p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\">");
                    build.Append("<table border ='1' align ='center'>");
                }
                else
                {
                    build.Append("<html><font face=\"Courier New,Arial\" size=4>");
                    build.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(item.Subject) + "</h1>");
                    build.Append("<body><font face=\"Courier New,Arial\" size=4>");
                    build.Append("<table border ='1' align ='center'>");
                }

                foreach (PropertyInfo prop in info)
                {
                    // Each property has its own try block, so a property that fails to read or
                    // convert is logged and only its row is lost.
                    try
                    {
                        string p_propName = prop.Name;

                        // These are substring matches, not exact names: any property whose name
                        // contains _ID, RTF, ICSPath or Attachments is left out, which also drops
                        // RTFBody.
                        if (!p_propName.Contains("_ID") && !p_propName.Contains("RTF") && !p_propName.Contains("ICSPath") && !p_propName.Contains("Attachments"))
                        {
                            
                            #region Set HTML Tags
                            
                            object val = item.GetType().GetProperty(p_propName).GetValue(item, null);
                            
                            // When the plain body is missing but an RTF body exists, the row shows
                            // the RTF converted to HTML; if that conversion throws, val stays null
                            // and no Body row is written.
                            if (p_propName.Equals("Body") && item.Body == null && item.RTFBody != null)
                            {
                                try
                                {
                                    MailManipulator objMail = new MailManipulator();
                                    val = objMail.Convert_RTF_to_HTML_UsingAspose(item.RTFBody);
                                }
                                catch (Exception objBodyException)
                                {
                                }
                            }

                            if (val != null && val.Equals(DateTime.MinValue))
                            {
                                val = item.GetType().GetProperty("").GetValue(item, null);
                            }
                            // Values are HTML-encoded except the body converted from RTF, whose
                            // markup is kept so that it renders; null values produce no row.
                            if (!string.IsNullOrEmpty(p_propName) && val != null) AppendProperty(p_propName, ref build, (p_propName.Equals("Body") && item.Body == null && item.RTFBody != null) ? val.ToString() : System.Net.WebUtility.HtmlEncode(val.ToString()), p_Params);
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        Message.ObjLogger.Error("JournalToHtml->SaveJournal :: " + ex.Message);
                        Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
                    }
                }

                build.Append("</table></html>");

                // The finished markup is also stored on p_Params; when page details are set, this
                // is the only way the HTML reaches the caller, because the copy below is skipped.
                p_Params.HtmlContent = build.ToString();

                #region Write File in HTML format
                // Written as UTF-8, and the stream is disposed before the copy so the temp file is
                // complete and unlocked when it is read.
                fStream = new FileStream(tempFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                buffer = Encoding.UTF8.GetBytes(build.ToString());
                fStream.Write(buffer, 0, buffer.Length);
                fStream.Dispose();
                fStream = null;
                buffer = null;

                #endregion

                // May change SavedFilePath: an existing file gets an (n) suffix, and a path over
                // 242 characters is moved under the short folder and trimmed. The field
                // m_isRaiseLongFilePath is true at this point, so such a move raises
                // onExportFileNameChanged.
                m_isRaiseLongFilePath = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref SavedFilePath);
              
                #region Save attachments
                // Attachments are saved before the HTML copy; their folder is built from the
                // destination folder and base name in p_Params.
                bool bAttachmentsSaved = SaveAllAttachmentsToDestFolder(p_Params, null, SavedFilePath, f_diskFullInfo);
                #endregion

                // Cleans everything after the drive part of the final path, after any shortening
                // or numbering.
                SavedFilePath = RemoveInvalidCharsFromFilePath(SavedFilePath);

                #region "Copy to destination path"
                // Runs at most once, because every path through the body breaks; when
                // f_diskFullInfo is false, nothing is copied and the method returns false.
                while (f_diskFullInfo)
                {
                    try
                    {
                        // With page details no HTML file is copied, but success still follows the
                        // attachment result.
                        if (p_Params.pdfPageDetails == null)
                        {
                            // Overwrites any file already at the target path.
                            File.Copy(tempFilePath, SavedFilePath, true);
                        }
                        bIsSuccess = bAttachmentsSaved;
                        break;
                    }
                    catch (Exception ex)
                    {
                        Message.ObjLogger.Error("JournalToHtml->SaveJournal :: ",ex);
                        Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);

                        // A full disk is recognised by the exception message text and reported
                        // through eDriveFullInfo; any copy error gives false.
                        if (ex.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            bIsSuccess = false;
                            break;
                        }
                        bIsSuccess = false;
                        break;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("JournalToHtml->SaveJournal :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            finally
            {
                // The temp file is removed whether the save succeeded or not.
                if (File.Exists(tempFilePath)) File.Delete(tempFilePath);
                build = null;
                m_random = null;
            }
            return bIsSuccess;
        }
               
        /// <summary>
        /// Appends Property and Value on Property value Buffer.
        /// </summary>
        /// <param name="p_PropertyName">Property Name</param>
        /// <param name="p_objbuild">Buffer for Property and value pair.</param>
        /// <param name="p_item">Value of Property.</param>
        /// <param name="p_Params">Create Writer Parameters for CurrentActivity.</param>
        internal void AppendProperty(string p_PropertyName, ref StringBuilder p_objbuild, string p_item, CreateParams p_Params)
        {
            // Appends one table row: the property name in bold with a trailing colon, then the
            // value exactly as given, so the caller is responsible for encoding it. With page
            // details, both cells are wrapped in the caller's font tag.
            if (p_Params.pdfPageDetails != null)
            {
                p_objbuild.Append("<tr><td style='vertical-align:top;'><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" + p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\"><b>" + p_PropertyName + ":</b> </font></td>");
                p_objbuild.Append("<td><span style='word-wrap;'><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" + p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\">" + p_item + "</font></span></td>");
                p_objbuild.Append("</tr>");
            }
            else
            {
                p_objbuild.Append("<tr><td style='vertical-align:top;'><b>" + p_PropertyName + ":</b> </td>");
                p_objbuild.Append("<td><span style='word-wrap;'>" + p_item + "</span></td>");
                p_objbuild.Append("</tr>");
            }
        }
        
        /// <summary>
        /// This function will return FilePath shortened to given size
        /// </summary>
        /// <param name="ShortFolderPath">Short FolderPath</param>
        /// <param name="DestinationFilePath">this is the complete file path which may exceed the max path length</param>
        /// <returns>FilePath shortened to given size</returns>
        public bool GetShortFilePathIfExceedsLongPath(string ShortFolderPath, ref string DestinationFilePath)
        {
            // The return value only says whether the path was over 242 characters; the rewritten
            // path comes back through DestinationFilePath.
            bool isExceedLongPath = false;
            string filePath = DestinationFilePath;
            string fileNameWithoutExtension = null;
            string filenameExtension = null;
            try
            {
                if (!string.IsNullOrEmpty(filePath))
                {
                    // An existing file is never targeted: its path is first replaced by a free
                    // numbered name. File.Exists is false for a directory, so an existing folder
                    // path is kept as it is.
                    if (File.Exists(filePath))
                    {
                        DestinationFilePath = CreateNewFileIsFileExistAlready(filePath);
                        filePath = DestinationFilePath;
                    }

                    fileNameWithoutExtension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);
                    try
                    {
                        // Splits the leaf into name and extension at the last dot. With no dot,
                        // Substring(0, -1) throws and the exception is ignored, leaving the whole
                        // leaf as the name and a null extension, which later concatenates as
                        // nothing.
                        fileNameWithoutExtension = fileNameWithoutExtension.Substring(0, fileNameWithoutExtension.LastIndexOf('.'));
                        filenameExtension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                    }
                    catch (Exception ex)
                    {
                    }

                    // This limit counts the whole path, extension included.
                    if (DestinationFilePath.Length > 242)
                    {
                        isExceedLongPath = true;
                    }

                    #region "Re execute for new File"

                    if (isExceedLongPath)
                    {
                        // Without a short folder the path stays in its own folder and only the
                        // name is trimmed.
                        if (string.IsNullOrEmpty(ShortFolderPath))
                        {
                            ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                        }
                        else
                        {
                            // With a short folder, the file goes into that folder's issue-file
                            // subfolder, which is created when missing.
                            if (!Directory.Exists(ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName))
                            {
                                try
                                { Directory.CreateDirectory(ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName); }
                                catch (IOException ex)
                                {
                                    // The low 16 bits of the HRESULT hold the Win32 error code;
                                    // 0x27 and 0x70 are the handle-disk-full and disk-full codes
                                    // and raise eDriveFullInfo. Other IO errors are ignored here,
                                    // and the subfolder path is used anyway.
                                    int HResult = Marshal.GetHRForException(ex) & 0xFFFF;
                                    if (HResult == 0x27 || HResult == 0x70)
                                    {
                                        raiseEvent();
                                    }
                                }
                                ShortFolderPath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName;
                                // Reports the original path and the new folder; see
                                // m_isRaiseLongFilePath for when this is suppressed.
                                if (m_isRaiseLongFilePath)
                                {
                                    ExportFileInfo exportMsgIssueFileNameChanged = new ExportFileInfo();
                                    exportMsgIssueFileNameChanged.OriginalFileName = filePath;
                                    exportMsgIssueFileNameChanged.ChangedFileName = ShortFolderPath;
                                    onExportFileNameChanged?.Invoke(exportMsgIssueFileNameChanged);
                                }
                            }
                            else
                            {
                                ShortFolderPath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName;
                                if (m_isRaiseLongFilePath)
                                {
                                    ExportFileInfo exportMsgIssueFileNameChanged = new ExportFileInfo();
                                    exportMsgIssueFileNameChanged.OriginalFileName = filePath;
                                    exportMsgIssueFileNameChanged.ChangedFileName = ShortFolderPath;
                                    onExportFileNameChanged?.Invoke(exportMsgIssueFileNameChanged);
                                }
                            }
                        }

                        // The length test below leaves out the extension, which is added
                        // afterwards.
                        filePath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + fileNameWithoutExtension;

                        int fileNameWithoutExtensionLength = fileNameWithoutExtension.Length;

                        if (filePath.Length > 242)
                        {
                            // Drops one trailing character at a time until folder, separator and
                            // name fit in 242 characters, keeping at least one character. Example:
                            // a 15-character folder and a 250-character name give 266, so the name
                            // is trimmed to 226 characters for a total of 242, and the extension
                            // is then added on top.
                            while (filePath.Length > 242)
                            {
                                if (fileNameWithoutExtensionLength == 1)
                                {
                                    break;
                                }
                                filePath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + fileNameWithoutExtension.Substring(0, fileNameWithoutExtensionLength - 1);
                                fileNameWithoutExtensionLength -= 1;
                            }
                        }
                        else
                        {
                            // When no trimming is needed the name is kept; the final assignment
                            // after the branches overwrites DestinationFilePath in either case.
                            DestinationFilePath = filePath + filenameExtension;
                        }

                        string PostFilePath = filePath + filenameExtension;

                        // The trimmed name plus extension can collide with an existing file, so it
                        // is numbered again.
                        if (File.Exists(PostFilePath))
                        {
                            PostFilePath = CreateNewFileIsFileExistAlready(PostFilePath);
                            filePath = PostFilePath;
                        }
                        else filePath += filenameExtension;
                    }
                    else
                    {
                        filePath = DestinationFilePath;
                    }

                    #endregion

                }
                // When the path was not too long, filePath is the input, numbered if the file
                // existed; an empty input comes back unchanged.
                DestinationFilePath = filePath;
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("JournalToHtml->GetShortFilePathIfExceedsLongPath :: ",ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }

            // Reset on every return, including after a logged exception, so a caller that clears
            // the field affects only this one call.
            m_isRaiseLongFilePath = true;
            return isExceedLongPath;
        }
        
        /// <summary>
        /// If file exist already it  give a new filename with (1) append
        /// </summary>
        /// <param name="p_strFilePath">this is the file path</param>
        /// <returns>Unique Value</returns>
        internal string CreateNewFileIsFileExistAlready(string p_strFilePath)
        {
            string strFolderPath = string.Empty;
            string strFileName = string.Empty;
            string strFileExtension = string.Empty;
            int i = 1;

            try
            {
                strFileName = System.IO.Path.GetFileNameWithoutExtension(p_strFilePath);
                strFolderPath = System.IO.Path.GetDirectoryName(p_strFilePath);
                strFileExtension = System.IO.Path.GetExtension(p_strFilePath);
                // Numbers are tried from 1 upward against the original base name, so a.html
                // becomes a(1).html, then a(2).html, never a(1)(1).html. Only existing files
                // count; if an exception occurs, the current candidate is returned.
                while (System.IO.File.Exists(p_strFilePath))
                {
                    p_strFilePath = strFolderPath + "\\" + strFileName + "(" + i++ + ")" + strFileExtension;
                }
            }
            catch (Exception ex)
            {
            }
            return p_strFilePath;
        }

        /// <summary>
        /// Saves Attachements to Destination folder.
        /// </summary>
        /// <param name="p_Params">Create Writer Parameters.</param>        
        /// <param name="AttchList">List of attachments</param>
        /// <param name="SavedFilePath">Saved File Path</param>
        /// <returns>returns Attachment saved to destination folder or not</returns>
        private bool SaveAllAttachmentsToDestFolder(CreateParams p_Params, List<string> AttchList, string SavedFilePath, bool p_diskFullInfo)
        {
            // Starts true, so an item without attachments, or a false p_diskFullInfo, reports
            // success.
            bool bIsSuccess = true;
            string strDestFolderPath = null;
            FileStream fStream = null;
            bool bIsExceedLongPath = false;
            try
            {
                // Runs at most once, because every branch breaks out of the loop.
                while (p_diskFullInfo)
                {
                    try
                    {
                        if (p_Params.objGenericMsgItem.Attachments != null && p_Params.objGenericMsgItem.Attachments.Count > 0)
                        {                            
                            // Cleared before each path check so that the attachment folder and
                            // files do not raise onExportFileNameChanged; the path check sets it
                            // back to true.
                            m_isRaiseLongFilePath = false;
                            //Sets destination path for attachments                        
                            strDestFolderPath = p_Params.DestinationFolderPath.TrimEnd('\\');
                            // Attachments go in a folder beside the HTML file, named from the raw
                            // destination base name; the path check may number or shorten it, and
                            // the path cleaner then replaces invalid characters.
                            strDestFolderPath = strDestFolderPath + "\\" + p_Params.DestinationFileNameWithoutExtension;

                            bIsExceedLongPath = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref strDestFolderPath);

                            strDestFolderPath = RemoveInvalidCharsFromFilePath(strDestFolderPath);

                            try
                            {
                                // A disk-full IO error raises eDriveFullInfo and other failures
                                // are logged; in both cases the attachments are still written.
                                if (!Directory.Exists(strDestFolderPath)) Directory.CreateDirectory(strDestFolderPath);
                            }
                            catch (IOException ex)
                            {
                                int HResult = Marshal.GetHRForException(ex) & 0xFFFF;
                                if (HResult == 0x27 || HResult == 0x70)
                                {
                                    raiseEvent();
                                }
                            }
                            catch (Exception ex)
                            {
                                Message.ObjLogger.Error("JournalToHtml->SaveAllAttachmentsToDestFolder :: ",ex);
                                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                            }

                            string attachFlName = null;
                            
                            foreach (TORTEZA.SysMessagingItems.Attachment attach in p_Params.objGenericMsgItem.Attachments)
                            {
                                m_isRaiseLongFilePath = false;
                                attachFlName = null;
                                string attachLeafName = RemoveInvalidCharsFromFileName(attach.FileName);
                                string strAttchExtension = Path.GetExtension(attachLeafName);
                                // The leaf name is cleaned first, and the stored Extension is
                                // appended only when the name has none, so "report" with ".pdf"
                                // becomes report.pdf.
                                if(!string.IsNullOrEmpty(strAttchExtension))
                                   attachFlName = strDestFolderPath + "\\" + attachLeafName ;
                                else
                                    attachFlName = strDestFolderPath + "\\" + attachLeafName + attach.Extension;

                                attachFlName = RemoveInvalidCharsFromFilePath(attachFlName);
                                // Each attachment path is numbered if the file exists and
                                // shortened if it is too long, in the same way as the HTML path.
                                bIsExceedLongPath = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref attachFlName);

                                // An embedded mail is rebuilt as EML when its extension is empty
                                // or .eml and as MSG when it is .msg; it is not written for any
                                // other extension.
                                if (attach.IsEmbeded && attach.EmbeddedMessage.GetType().ToString() == "TORTEZA.SysMessagingItems.Mail")
                                {
                                    MailManipulator objMailManipulator = new MailManipulator();
                                    if (string.IsNullOrEmpty(attach.Extension) || attach.Extension.ToLower() == ".eml")
                                    {
                                        TORTEZA.SysMessagingItems.Mail mail = (TORTEZA.SysMessagingItems.Mail)attach.EmbeddedMessage;
                                        objMailManipulator.convertEmailItemToEml(ref mail, attachFlName, attachFlName);
                                    }
                                    else if (string.IsNullOrEmpty(attach.Extension) || attach.Extension.ToLower() == ".msg")
                                    {
                                        TORTEZA.SysMessagingItems.Mail mail = (TORTEZA.SysMessagingItems.Mail)attach.EmbeddedMessage;
                                        objMailManipulator.convertEmailItemToMsg(ref mail, attachFlName, attachFlName);
                                    }
                                }
                                else 
                                {
                                    // All other attachments are written from their byte array; a
                                    // null array still leaves an empty file.
                                    using(fStream = new FileStream(attachFlName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                                    {
                                        if(attach.AsArray!=null)
                                        fStream.Write(attach.AsArray, 0, attach.AsArray.Length);
                                    }
                                }
                            }
                        }
                        bIsSuccess = true;
                        break;
                    }
                    catch (Exception ex)
                    {                        
                        // The first failing attachment stops the rest and returns false; a full
                        // disk also raises eDriveFullInfo.
                        if (ex.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            bIsSuccess = false;
                            break;
                        }
                        bIsSuccess = false;
                        Message.ObjLogger.Error("JournalToHtml->SaveAllAttachmentsToDestFolder :: ",ex);
                        Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                bIsSuccess = false;
                Message.ObjLogger.Error("JournalToHtml->SaveAllAttachmentsToDestFolder :: ",ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
            finally
            {
                if (fStream != null)
                {
                    fStream.Dispose();
                    fStream = null;
                }
            }
            return bIsSuccess;
        }

        /// <summary>
        /// This function is to remove invalid chars from destination file path
        /// </summary>
        /// <param name="p_strFilePath">File Path</param>
        /// <returns>String with valid characters</returns>
        public string RemoveInvalidCharsFromFilePath(string p_strFilePath)
        {
            string strretFilePath = p_strFilePath;
            string strFileDriveName = null;
            string strRemainingFileName = null;
            try
            {
                // Everything before the first backslash, such as "C:", is kept as it is so the
                // drive colon survives, and only the rest is cleaned. For example,
                // C:\out\a:b?.html becomes C:\out\a_b_.html, and backslashes are kept as
                // separators.
                strFileDriveName = p_strFilePath.Substring(0, p_strFilePath.IndexOf("\\", 0));
                strRemainingFileName = p_strFilePath.Substring(p_strFilePath.IndexOf("\\", 0));
                foreach (char c in Path.GetInvalidPathChars())
                {
                    strRemainingFileName = strRemainingFileName.Replace(c, '_');
                }

                // Also replaces the wildcard, quote, slash, angle-bracket and colon characters in
                // the remainder.
                strRemainingFileName = strRemainingFileName.Replace("*", "_");
                strRemainingFileName = strRemainingFileName.Replace("\"", "_");
                strRemainingFileName = strRemainingFileName.Replace("?", "_");
                strRemainingFileName = strRemainingFileName.Replace("/", "_");
                strRemainingFileName = strRemainingFileName.Replace(">", "_");
                strRemainingFileName = strRemainingFileName.Replace("<", "_");
                strRemainingFileName = strRemainingFileName.Replace(":", "_");
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("JournalToHtml->RemoveInvalidCharsFromFilePath :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace ::" + ex.StackTrace);
            }

            // A path with no backslash makes the first Substring throw; the error is logged and,
            // with both parts still null, the concatenation yields an empty string.
            return strFileDriveName + strRemainingFileName;
        }
    }
}
