/*
 * Renders a note item as an HTML table and writes it, with its attachments, into a destination
 * folder. SaveNote reads the item's public properties by reflection and adds one row per property
 * through AppendProperty. It then writes the markup to a randomly named temporary file and copies
 * that file to the destination, unless PDF page details are set. Destination paths pass through
 * GetShortFilePathIfExceedsLongPath, which picks a numbered name for an existing file and moves
 * over-long paths to a fallback folder, and then through the invalid-character cleanup.
 * m_isRaiseLongFilePath is shared state: attachment saving clears it to silence the
 * file-name-changed event, and every path check sets it back to true. Failures recognised as a
 * full disk, by message text or error code, raise eDriveFullInfo; other errors are logged and make
 * the result false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORTEZA.SysMessagingItems;
using System.IO;
using TORTEZA.Writer;
using System.Reflection;
using TORTEZA.MessagingHelper;
using System.Runtime.InteropServices;

namespace HtmlWriter2
{
    class StickyNoteToHtml
    {
        bool m_diskFullInfo;
        /// <summary>
        /// When true, GetShortFilePathIfExceedsLongPath raises onExportFileNameChanged on
        /// redirecting a path; SaveAllAttachmentsToDestFolder clears it before each of its calls,
        /// and that method sets it back to true on exit.
        /// </summary>
        bool m_isRaiseLongFilePath;
        public delegate void ExportDriveFullInfo();
        /// <summary>
        /// Raised through raiseEvent when a write is recognised as failing for lack of disk space;
        /// handlers get no arguments.
        /// </summary>
        public event ExportDriveFullInfo eDriveFullInfo;
        public delegate void ExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo);
        /// <summary>
        /// Raised with the original destination path and the fallback folder path when an over-long
        /// path is redirected.
        /// </summary>
        public event ExportFileNameChanged onExportFileNameChanged;

        public StickyNoteToHtml()
        {
            m_diskFullInfo = true;
            m_isRaiseLongFilePath = true;
            // Loads log4net settings from the application configuration each time an instance is
            // created.
            log4net.Config.XmlConfigurator.Configure();
        }

        /// <summary>
        /// Passes the notification on to eDriveFullInfo subscribers, if any; an exception from a
        /// handler is logged and not rethrown.
        /// </summary>
        private void objMethods_eDriveFullInfo()
        {
            try
            {
                if (eDriveFullInfo != null)
                    eDriveFullInfo();
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("StickyNoteToHtml->objMethods_eDriveFullInfo :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Invokes eDriveFullInfo subscribers if any exist; handler exceptions are logged and
        /// swallowed, so reporting a full disk does not abort the caller's save logic.
        /// </summary>
        private void raiseEvent()
        {
            try
            {
                if (eDriveFullInfo != null)
                    eDriveFullInfo();
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("StickyNoteToHtml->raiseEvent :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Replaces each character listed by Path.GetInvalidFileNameChars, path separators
        /// included, with an underscore, e.g. "a/b" becomes "a_b". On null input Replace throws,
        /// the error is logged and null is returned.
        /// </summary>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            var result = filename;

            try
            {
                foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                {
                    result = result.Replace(c, '_');
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("StickyNoteToHtml->RemoveInvalidCharsFromFileName :: ", ex);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Returns the attachment result when the HTML copy succeeds or is skipped, and false on
        /// any copy error or earlier exception. SavedFilePath receives the final path and
        /// FileNameChanged stays false. If f_diskFullInfo is false the copy loop never runs and the
        /// method returns false.
        /// </summary>
        internal bool SaveNote(CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool f_diskFullInfo)
        {
            bool breturn = false;
            SavedFilePath = null;
            FileNameChanged = false;
            StringBuilder objbuild = null;
            byte[] arrbyte = null;
            FileStream tmpStream = null;
            string DestinationFileNameWithoutExtension = null;
            bool runSaveFileAsPdf = false;
            Random rd = new Random();
            NoteItem objNoteItem = null;
            // Random numeric name in the temp storage folder, e.g. <temp>\123456789.html; once the
            // try block is entered the file is removed in finally.
            string tempStorageHtmlFile = p_Params.TempStorageFolderPath + Path.DirectorySeparatorChar + rd.Next().ToString() + Message.FileExtension;
            int cnt = 0;
          
            try
            {

                // Only the HTML file name is sanitised here; the attachment folder uses the raw
                // name and relies on RemoveInvalidCharsFromFilePath instead.
                DestinationFileNameWithoutExtension = RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);

                // Trimming the trailing backslash leaves exactly one separator, e.g. "C:\out\" and
                // "Note1" give "C:\out\Note1.html".
                SavedFilePath = (p_Params.DestinationFolderPath.TrimEnd('\\')) + "\\" + DestinationFileNameWithoutExtension + Message.FileExtension;

                // If the message item is not a NoteItem this cast throws, the outer catch logs it,
                // and false is returned.
                objNoteItem = (NoteItem)p_Params.objGenericMsgItem;

                objbuild = new StringBuilder();

                // Every public property is a candidate table row, in the order reflection returns
                // them.
                PropertyInfo[] arr = objNoteItem.GetType().GetProperties();

                //Start Adding content to StringBuider object
                if (p_Params.pdfPageDetails != null)
                {
                    // With PDF page details the font size, colour and face come from those
                    // settings; otherwise a fixed Courier New/Arial face at size 4 is used. The
                    // subject is HTML-encoded into the heading either way.
                    objbuild.Append("<html><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" + p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\">");
                    objbuild.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(objNoteItem.Subject) + "</h1>");
                    objbuild.Append("<body><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" + p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\">");
                    objbuild.Append("<table border ='1' align ='center'>");
                }
                else
                {
                    objbuild.Append("<html><font face=\"Courier New,Arial\" size=4>");
                    objbuild.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(objNoteItem.Subject) + "</h1>");
                    objbuild.Append("<body><font face=\"Courier New,Arial\" size=4>");
                    objbuild.Append("<table border ='1' align ='center'>");
                }
                //End Adding content to StringBuider object
                foreach (PropertyInfo p in arr)
                {
                    try
                    {
                        string prop = p.Name;

                        // Matching is by substring, so any name containing _ID, RTF, ICSPath or
                        // Attachments is skipped; RTFBody, for example, never becomes a row.
                        if (!prop.Contains("_ID") && !prop.Contains("RTF") && !prop.Contains("ICSPath") && !prop.Contains("Attachments"))
                        {
                            object item = objNoteItem.GetType().GetProperty(prop).GetValue(objNoteItem, null);
                            // When Body is null but RTFBody is set, the RTF is converted to HTML;
                            // if conversion throws, item stays null and the Body row is simply
                            // left out.
                            if (prop.Equals("Body") && objNoteItem.Body == null && objNoteItem.RTFBody != null)
                            {
                                try
                                {
                                    MailManipulator manObj = new MailManipulator();
                                    item = manObj.Convert_RTF_to_HTML_UsingAspose(objNoteItem.RTFBody);
                                }
                                catch (Exception)
                                {

                                }
                            }
                            // Converted HTML goes in unencoded so its markup renders; every other
                            // value is HTML-encoded from its ToString. Null values produce no row.
                            if (!string.IsNullOrEmpty(prop) && item != null)
                                AppendProperty(prop, ref objbuild, (prop.Equals("Body") && objNoteItem.Body == null && objNoteItem.RTFBody != null) ? item.ToString() : System.Net.WebUtility.HtmlEncode(item.ToString()), p_Params);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing property is logged and the loop moves on to the next one, so
                        // one bad getter does not lose the whole page.
                        Message.ObjLogger.Error("StickyNoteToHtml->SaveNote :: " + ex.Message);
                        Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
                    }
                }

                objbuild.Append("</table></html>");

                // Stored before any file work, so HtmlContent is set even when writing or copying
                // fails later.
                p_Params.HtmlContent = objbuild.ToString();

                // UTF8.GetBytes emits no byte-order mark; the stream is disposed before the copy
                // so the temporary file is not held open.
                tmpStream = new FileStream(tempStorageHtmlFile, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                arrbyte = Encoding.UTF8.GetBytes(objbuild.ToString());
                tmpStream.Write(arrbyte, 0, arrbyte.Length);
                tmpStream.Dispose();
                tmpStream = null;
                arrbyte = null;

                // Replaces SavedFilePath with a numbered name if the file already exists, or with
                // a shortened path under the fallback folder if it is too long.
                runSaveFileAsPdf = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref SavedFilePath);

                // Attachments are saved before the HTML copy; their result becomes the return
                // value when the copy succeeds.
                bool attachmentsSaved = SaveAllAttachmentsToDestFolder(p_Params, null, SavedFilePath, f_diskFullInfo);

                SavedFilePath = RemoveInvalidCharsFromFilePath(SavedFilePath);

                // The loop body runs at most once because every path through it breaks. With PDF
                // page details no copy is made and only the attachment result counts.
                while (f_diskFullInfo)
                {
                    try
                    {
                        if (p_Params.pdfPageDetails == null)
                        {
                            File.Copy(tempStorageHtmlFile, SavedFilePath, true);
                        }
                        breturn = attachmentsSaved;
                        break;
                    }
                    catch (Exception e)
                    {
                        Message.ObjLogger.Error("StickyNoteToHtml->SaveNote :: ", e);
                        Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
                        // A disk-full message also raises eDriveFullInfo; any other copy error
                        // returns false without the event.
                        if (e.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            breturn = false;
                            break;
                        }
                        breturn = false;
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("StickyNoteToHtml->SaveNote :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            finally
            {
                // Removes the temporary HTML whether the steps above succeeded or threw.
                if (File.Exists(tempStorageHtmlFile)) File.Delete(tempStorageHtmlFile);
                objNoteItem = null;
                objbuild = null;
                rd = null;
            }
            return breturn;
        }

        /// <summary>
        /// Rewrites DestinationFilePath in place and returns true only when the path exceeded 242
        /// characters. An existing file gets a numbered free name; an over-long path is rebuilt
        /// under ShortFolderPath plus IssueFileFolderName, or under its own folder when
        /// ShortFolderPath is empty, and the file name is cut until it fits.
        /// </summary>
        public bool GetShortFilePathIfExceedsLongPath(string ShortFolderPath, ref string DestinationFilePath)
        {
            bool runSaveFileAsPdf = false;
            string tmpDestPath = DestinationFilePath;
            string tmpFileName = null, tmpExtensions = null;
            try
            {

                // Null or empty input is handed back unchanged and the method returns false.
                if (!string.IsNullOrEmpty(tmpDestPath))
                {
                    if (File.Exists(tmpDestPath))
                    {
                        DestinationFilePath = CreateNewFileIsFileExistAlready(tmpDestPath);
                        tmpDestPath = DestinationFilePath;
                    }
                    // Splits at the last backslash and last dot, e.g. "C:\out\Note1.html" gives
                    // "Note1" and ".html". A name without a dot makes Substring throw; the catch
                    // keeps the whole name and leaves the extension null.
                    tmpFileName = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);
                    try
                    {
                        tmpFileName = tmpFileName.Substring(0, tmpFileName.LastIndexOf('.'));
                        tmpExtensions = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                    }
                    catch (Exception)
                    {
                        ;
                    }
                    if (DestinationFilePath.Length > 242)
                    {
                        runSaveFileAsPdf = true;
                    }
                    if (runSaveFileAsPdf)
                    {
                        if (string.IsNullOrEmpty(ShortFolderPath))
                        {
                            // With no short folder the file's own directory is kept, so only the
                            // name truncation below shortens the path.
                            ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                        }
                        else
                        {
                            // The fallback subfolder is created when absent; both branches then
                            // point ShortFolderPath at it and, unless m_isRaiseLongFilePath is
                            // false, report the original path and that folder through
                            // onExportFileNameChanged.
                            if (!Directory.Exists(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName))
                            {
                                Directory.CreateDirectory(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName);
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;
                                if (m_isRaiseLongFilePath)
                                {
                                    ExportFileInfo ssExportFile = new ExportFileInfo();
                                    ssExportFile.OriginalFileName = tmpDestPath;
                                    ssExportFile.ChangedFileName = ShortFolderPath;
                                    if (onExportFileNameChanged != null)
                                        onExportFileNameChanged(ssExportFile);
                                }
                            }
                            else
                            {
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;
                                if (m_isRaiseLongFilePath)
                                {
                                    ExportFileInfo ssExportFile = new ExportFileInfo();
                                    ssExportFile.OriginalFileName = tmpDestPath;
                                    ssExportFile.ChangedFileName = ShortFolderPath;
                                    if (onExportFileNameChanged != null)
                                        onExportFileNameChanged(ssExportFile);
                                }
                            }
                        }
                        tmpDestPath = ShortFolderPath.TrimEnd('\\') + "\\" + tmpFileName;
                        int len = tmpFileName.Length;
                        // The extension is added afterwards and is not counted against the limit
                        // here.
                        if (tmpDestPath.Length > 242)
                        {
                            // Drops one trailing character of the name per pass until folder plus
                            // name is at most 242 characters, stopping at one character; e.g. a
                            // 250-character candidate with a 20-character name loses 8 characters,
                            // leaving 12.
                            while (tmpDestPath.Length > 242)
                            {
                                if (len == 1)
                                {
                                    break;
                                }
                                tmpDestPath = ShortFolderPath.TrimEnd('\\') + "\\" + tmpFileName.Substring(0, len - 1);
                                len = len - 1;
                            }
                        }
                        else
                            DestinationFilePath = tmpDestPath + tmpExtensions;
                        // The extension is put back and, if that file exists, a numbered name is
                        // chosen; the result becomes DestinationFilePath below.
                        string fullfilepath = tmpDestPath + tmpExtensions;
                        if (File.Exists(fullfilepath))
                        {
                            fullfilepath = CreateNewFileIsFileExistAlready(fullfilepath);
                            tmpDestPath = fullfilepath;
                        }
                        else
                            tmpDestPath = tmpDestPath + tmpExtensions;
                    }
                    else
                    {
                        tmpDestPath = DestinationFilePath;
                    }
                }
                DestinationFilePath = tmpDestPath;
            }
            catch (IOException exIO)
            {
                // Keeps the low 16 bits of the exception's HRESULT; codes 39 and 112 raise
                // eDriveFullInfo, and other IO errors end the method without logging.
                int errorCode = (Marshal.GetHRForException(exIO) & ((1 << 16) - 1));
                if (errorCode == 39 || errorCode == 112)
                {
                    raiseEvent();
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("StickyNoteToHtml->GetShortFilePathIfExceedsLongPath :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
            // Reset on every exit, so the suppression set by attachment saving lasts for a single
            // call.
            m_isRaiseLongFilePath = true;
            return runSaveFileAsPdf;
        }

        /// <summary>
        /// Inserts (1), (2) and so on before the extension until no file has that path, e.g.
        /// "C:\out\Note.html" becomes "C:\out\Note(1).html", or "Note(2).html" if that exists too.
        /// A free path is returned as given; on an error the path reached so far is returned.
        /// </summary>
        internal string CreateNewFileIsFileExistAlready(String p_strFilePath)
        {
            string strNewFilePath = string.Empty, strFileName = string.Empty, strFolderPath = string.Empty;
            int iCount = 1;
            try
            {
                strFileName = Path.GetFileNameWithoutExtension(p_strFilePath);
                strFolderPath = Path.GetDirectoryName(p_strFilePath);
                strNewFilePath = Path.GetExtension(p_strFilePath);
                while (File.Exists(p_strFilePath))
                {
                    p_strFilePath = strFolderPath + "\\" + strFileName + "(" + iCount++ + ")" + strNewFilePath;
                }
            }
            catch (Exception)
            {
            }
            return p_strFilePath;
        }

        /// <summary>
        /// Adds one two-cell row holding the bold property name and the value. The value is
        /// inserted exactly as given, so callers must encode it. With PDF page details both cells
        /// wrap their text in the configured font.
        /// </summary>
        internal void AppendProperty(String p_PropertyName, ref StringBuilder p_objbuild, String p_item, CreateParams p_Params)
        {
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
        /// Writes each attachment into a folder named after the destination file, next to the HTML
        /// file. Returns true when there are no attachments or all were written. If p_diskFullInfo
        /// is false nothing is done and true is returned.
        /// </summary>
        private bool SaveAllAttachmentsToDestFolder(CreateParams p_Params, List<string> AttchList, string SavedFilePath, bool p_diskFullInfo)
        {
            bool returnflag = true;
            bool attachmentFailed = false;
            string emlParentFolder = null;
            FileStream fstrm = null;
            bool runSaveFileAsPdf = false;
            try
            {
                while (p_diskFullInfo)
                {
                    try
                    {
                        if (p_Params.objGenericMsgItem.Attachments != null && p_Params.objGenericMsgItem.Attachments.Count > 0)
                        {
                            // Silences the file-name-changed event for the folder check below;
                            // because GetShortFilePathIfExceedsLongPath sets the flag back to
                            // true, it is cleared again before each attachment.
                            m_isRaiseLongFilePath = false;
                            emlParentFolder = p_Params.DestinationFolderPath.TrimEnd('\\');
                            emlParentFolder = emlParentFolder + "\\" + p_Params.DestinationFileNameWithoutExtension;

                            runSaveFileAsPdf = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref emlParentFolder);
                            emlParentFolder = RemoveInvalidCharsFromFilePath(emlParentFolder);
                            try
                            {
                                // A failure to create the folder is not fatal here: disk-full
                                // codes raise eDriveFullInfo, and the attachments are still
                                // attempted.
                                if (!Directory.Exists(emlParentFolder)) Directory.CreateDirectory(emlParentFolder);
                            }
                            catch (IOException exIO)
                            {
                                int errorCode = (Marshal.GetHRForException(exIO) & ((1 << 16) - 1));
                                if (errorCode == 39 || errorCode == 112)
                                {
                                    raiseEvent();
                                }
                            }
                            catch (Exception ex)
                            {
                                Message.ObjLogger.Error("StickyNoteToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                            }

                            string FullFilePath = null;
                            foreach (Attachment a in p_Params.objGenericMsgItem.Attachments)
                            {
                              try
                              {
                                m_isRaiseLongFilePath = false;
                                FullFilePath = null;
                                // A name that already has an extension is used as it stands;
                                // otherwise the Extension property is appended, e.g. "report" and
                                // ".pdf" give "report.pdf".
                                string attchPath = Path.GetExtension(a.FileName);
                                if (!string.IsNullOrEmpty(attchPath))
                                    FullFilePath = emlParentFolder + "\\" + RemoveInvalidCharsFromFileName(a.FileName);
                                else
                                    FullFilePath = emlParentFolder + "\\" + RemoveInvalidCharsFromFileName(a.FileName + a.Extension);
                                FullFilePath = RemoveInvalidCharsFromFilePath(FullFilePath);
                                runSaveFileAsPdf = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref FullFilePath);
                                // Embedded mail messages are converted to EML when the extension
                                // is empty or .eml and to MSG when it is .msg; an embedded mail
                                // with any other extension is not written. All other attachments
                                // are written from their raw bytes, which gives an empty file when
                                // AsArray is null.
                                if (a.IsEmbeded && a.EmbeddedMessage.GetType().ToString() == "TORTEZA.SysMessagingItems.Mail")
                                {
                                    MailManipulator manObj = new MailManipulator();
                                    if (string.IsNullOrEmpty(a.Extension) || a.Extension.ToLower() == ".eml")
                                    {
                                        Mail objEmailMessag = (Mail)a.EmbeddedMessage;
                                        manObj.convertEmailItemToEml(ref objEmailMessag, FullFilePath, FullFilePath);
                                    }
                                    else if (string.IsNullOrEmpty(a.Extension) || a.Extension.ToLower() == ".msg")
                                    {
                                        Mail objEmailMessag = (Mail)a.EmbeddedMessage;
                                        manObj.convertEmailItemToMsg(ref objEmailMessag, FullFilePath, FullFilePath);
                                    }
                                }
                                else
                                {
                                    using (fstrm = new FileStream(FullFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                                    {
                                        if (a.AsArray != null)
                                            fstrm.Write(a.AsArray, 0, a.AsArray.Length);
                                    }
                                }
                              }
                              catch (Exception exAtt)
                              {
                                  // A disk-full message is rethrown to the handler below, which
                                  // raises eDriveFullInfo and stops processing. Any other failure
                                  // marks the result false and moves on to the next attachment.
                                  if (exAtt.Message.Contains("There is not enough space on the disk"))
                                      throw;
                                  attachmentFailed = true;
                                  Message.ObjLogger.Error("StickyNoteToHtml->SaveAllAttachmentsToDestFolder :: ", exAtt);
                                  Message.ObjLogger.Error(" StackTrace:: " + exAtt.StackTrace);
                              }
                            }
                        }
                        // Also reached when there are no attachments, which gives true.
                        returnflag = !attachmentFailed;
                        break;
                    }
                    catch (Exception ex)
                    {
                        Message.ObjLogger.Error("StickyNoteToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                        Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                        if (ex.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            returnflag = false;
                            break;
                        }
                        returnflag = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                returnflag = false;
                Message.ObjLogger.Error("StickyNoteToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
            finally
            {
                if (fstrm != null)
                {
                    fstrm.Dispose();
                    fstrm = null;
                }
            }
            return returnflag;
        }

        /// <summary>
        /// Leaves everything before the first backslash unchanged, such as "C:", and replaces
        /// invalid path characters plus * " ? / &gt; &lt; : in the rest with underscores, e.g.
        /// "C:\a?b\c.html" becomes "C:\a_b\c.html". A null path or one with no backslash makes
        /// Substring throw, both parts stay null, and an empty string is returned.
        /// </summary>
        public string RemoveInvalidCharsFromFilePath(string p_strFilePath)
        {
            string strInValidFreePath = p_strFilePath;
            string strDrivePath = null;
            string strRemainingPath = null;

            try
            {
                strDrivePath = p_strFilePath.Substring(0, p_strFilePath.IndexOf("\\", 0));
                strRemainingPath = p_strFilePath.Substring(p_strFilePath.IndexOf("\\", 0));

                foreach (char c in System.IO.Path.GetInvalidPathChars())
                {
                    strRemainingPath = strRemainingPath.Replace(c, '_');
                }
                strRemainingPath = strRemainingPath.Replace("*", "_");
                strRemainingPath = strRemainingPath.Replace("\"", "_");
                strRemainingPath = strRemainingPath.Replace("?", "_");
                strRemainingPath = strRemainingPath.Replace("/", "_");
                strRemainingPath = strRemainingPath.Replace(">", "_");
                strRemainingPath = strRemainingPath.Replace("<", "_");
                strRemainingPath = strRemainingPath.Replace(":", "_");
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("StickyNoteToHtml->RemoveInvalidCharsFromFilePath :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace ::" + ex.StackTrace);
            }
            return strDrivePath + strRemainingPath;
        }
    }
}
