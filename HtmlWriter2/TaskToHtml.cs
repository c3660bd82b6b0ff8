/*
 * Renders a task item as an HTML page and saves it, along with the item's attachments, under a
 * destination folder. SaveTask drives the work. It reads every public property by reflection,
 * builds a heading and a two-column table, writes the markup to a random temp file and copies it
 * to the destination. Before the copy, GetShortFilePathIfExceedsLongPath moves paths over 242
 * characters under a short folder and picks a free "(n)" name, and SaveAllAttachmentsToDestFolder
 * writes the attachments into a folder named after the item. Two instance flags are shared across
 * calls: one decides whether the reminder time row is written, the other whether a path-shortening
 * event is raised. Disk-full conditions go to eDriveFullInfo rather than being thrown, and other
 * failures usually end as a logged error and a false or unchanged result.
 */
using TORTEZA.SysMessagingItems;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;

using TORTEZA.MessagingHelper;

using TORTEZA.Writer;
using System.Data;
using log4net;
using log4net.Config;
using TORTEZA.MailExaminerCommon;

namespace HtmlWriter2
{
        /// <summary>
        /// The flags below carry state from one call to the next, so calls made on the same
        /// instance affect each other's output.
        /// </summary>
        internal class TaskToHtml
        {

        #region ------ G L O B A L   D E C L A R A T I O N  ------

        bool m_diskFullInfo;
        /// <summary>
        /// When true, redirecting a long path into the issue folder raises onExportFileNameChanged.
        /// The attachment code clears it before each shortening call, and
        /// GetShortFilePathIfExceedsLongPath sets it back to true on every exit, so the suppression
        /// lasts for one call only.
        /// </summary>
        bool m_isRaiseLongFilePath;
        /// <summary>
        /// Set when the task's ReminderSet property reads true, and reset at the start of each
        /// SaveTask. The ReminderTime row is written only while it is set, so the row appears only
        /// if reflection lists ReminderSet before ReminderTime.
        /// </summary>
        bool m_bIsReminderSet;
        #endregion


        #region ----------------- EVENT DECLARATIONS -----------------
        /// <summary>
        /// Raised through raiseEvent when writing output, creating the attachment folder or
        /// shortening a path fails because the disk is full.
        /// </summary>
        public delegate void ExportDriveFullInfo();
        public event ExportDriveFullInfo eDriveFullInfo;

        /// <summary>
        /// Raised when a long destination path is redirected into the issue folder. The argument
        /// pairs the original full path with the new folder path, not with the final file name.
        /// </summary>
        public delegate void ExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo);
        public event ExportFileNameChanged onExportFileNameChanged;
        #endregion EVENT DECLARATIONS

        public TaskToHtml()
        {
            // Loads log4net settings from the application configuration, so Message.ObjLogger
            // output follows that configuration. It runs again for each new instance.
            XmlConfigurator.Configure();
            m_diskFullInfo = true;
            m_isRaiseLongFilePath = true;
            m_bIsReminderSet = false;
        }

        #region -------------- I N T E R N A L   M E T H O D S -------------

        /// <summary>
        /// Forwards to eDriveFullInfo subscribers. An exception thrown by a handler is logged
        /// instead of reaching the caller.
        /// </summary>
        void objMethods_eDriveFullInfo()
        {
            try
            {
                // An event with no subscribers is null, so the check prevents a
                // NullReferenceException.
                if (eDriveFullInfo != null)
                    eDriveFullInfo();
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("TaskToHtml->objMethods_eDriveFullInfo :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);


            }
        }

        /// <summary>
        /// Used by every disk-full path in this class. Handler exceptions are logged and swallowed,
        /// so a failing subscriber cannot abort the save that reported the problem.
        /// </summary>
        private void raiseEvent()
        {
            try
            {
                if (eDriveFullInfo != null)
                    eDriveFullInfo();
            }
            catch (Exception fx)
            {
                Message.ObjLogger.Error("TaskToHtml->raiseEvent :: " + fx.Message);
                Message.ObjLogger.Error("StackTrace :: " + fx.StackTrace);
            }
        }

        /// <summary>
        /// Replaces each character the platform forbids in file names, which on Windows includes
        /// '\\', '/', ':', '?' and '*', with '_'. For example, "Q1: plan/review" becomes "Q1_
        /// plan_review". A null input makes Replace throw; the error is logged and null is
        /// returned.
        /// </summary>
        public string RemoveInvalidCharsFromFileName(string filename)
        {

            string newfilename = filename;
            try
            {
                char[] invalidFileNameChars = Path.GetInvalidFileNameChars();

                foreach (char chInvalidFileNameChar in invalidFileNameChars)
                {
                    newfilename = newfilename.Replace(chInvalidFileNameChar, '_');
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("TaskToHtml->RemoveInvalidCharsFromFileName :: ", ex);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            return newfilename;
        }


        /// <summary>
        /// Converts an RTF string to HTML through MailManipulator. If the conversion throws, the
        /// original RTF text is returned unchanged and nothing is logged.
        /// </summary>
        public string ConvertRTFtoHtmlUsingMailManipulator(string p_strPropValue)
        {
            MailManipulator objMailManipulator = null;

            try
            {
                objMailManipulator = new MailManipulator();
                string body = objMailManipulator.convertRTF_To_HTML(p_strPropValue);
                p_strPropValue = body;
            }
            catch (System.Exception)
            {
                objMailManipulator = null;
            }
            finally
            {
                objMailManipulator = null;
            }

            return p_strPropValue;

        }

        /// <summary>
        /// Returns true only when the attachment save reported success and the HTML copy did not
        /// throw. When pdfPageDetails is set, no HTML file is copied and the markup is handed back
        /// only through p_Params.HtmlContent, although SavedFilePath is still computed. The temp
        /// file is deleted on every exit.
        /// </summary>
        internal bool SaveTask(CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool f_diskFullInfo)
        {
            bool IsSuccess = false;
            SavedFilePath = null;
            FileNameChanged = false;
            StringBuilder stb = null;
            byte[] arr_Bytes = null;
            FileStream fs_DestFile = null;
            bool ChangedFileName = false;
            string body = null;
            // The random number only gives the temp file a distinct name. For example, folder
            // "C:\\Tmp" and a draw of 123456 give "C:\\Tmp\\123456.html".
            Random r = new Random();
            m_bIsReminderSet = false;
            string m_TmpPath = p_Params.TempStorageFolderPath + Path.DirectorySeparatorChar + r.Next() + ".html";
            int counter = 0;
           
            try
            {
                // 1. Generate file name from the destination file name
                body = RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);
                // get destination file short name
                SavedFilePath = (p_Params.DestinationFolderPath).TrimEnd('\\') + "\\" + body + ".html";
                // A non-task item makes this cast throw. The outer catch logs it and returns false
                // before any file is written.
                TaskItem objTask = (TaskItem)p_Params.objGenericMsgItem;
                stb = new StringBuilder();
                // Each public property is a candidate row. The order of GetProperties sets the
                // order of rows and decides whether ReminderSet is seen before ReminderTime.
                PropertyInfo[] objInfo = objTask.GetType().GetProperties();
                // Page-detail settings control the font size, colour and family of the heading and
                // body. Without them, a fixed Courier New size 4 font is used. The subject is
                // HTML-encoded in both branches.
                if (p_Params.pdfPageDetails != null)
                {
                    stb.Append("<html><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" + p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\">");
                    stb.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(objTask.Subject) + "</h1>");
                    stb.Append("<body><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" + p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\">");
                    stb.Append("<table border ='1' align ='center'>");
                }
                else
                {
                    stb.Append("<html><font face=\"Courier New,Arial\" size=4>");
                    stb.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(objTask.Subject) + "</h1>");
                    stb.Append("<body><font face=\"Courier New,Arial\" size=4>");
                    stb.Append("<table border ='1' align ='center'>");
                }


                // Export All properties present for task object 
                foreach (PropertyInfo piProp in objInfo)
                {
                    try
                    {
                        string p_strPropName = piProp.Name;
                        // These are substring tests, so any property whose name contains "RTF"
                        // (such as RTFBody) or "_ID" is skipped along with ICSPath and
                        // Attachments. The body row is still produced from Body.
                        if (!p_strPropName.Contains("_ID") && !p_strPropName.Contains("RTF")
                                && !p_strPropName.Contains("ICSPath") && !p_strPropName.Contains("Attachments"))
                        {
                            object p_strPropValue = objTask.GetType().GetProperty(p_strPropName).GetValue(objTask, null);

                            // When the task has no plain body but has an RTF body, the RTF is
                            // turned into HTML with Aspose.Words. This happens only if the licence
                            // file next to the executing assembly is accepted. Otherwise the value
                            // stays null and no Body row is written.
                            if (p_strPropName.Equals("Body") && objTask.Body == null && objTask.RTFBody != null)
                            {
                                try
                                {
                                    String assemblyDir = System.String.Empty;
                                    assemblyDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                                    var file = assemblyDir + "\\unis000.dat";
                                    FileProtectionAsposePDF fp = new FileProtectionAsposePDF();
                                    bool isLicensed = fp.IsValidAsposeLicense(file);
                                    if (isLicensed)
                                    {
                                        p_strPropValue = objTask.GetType().GetProperty("RTFBody").GetValue(objTask, null);
                                        // ASCII encoding turns every non-ASCII character of the
                                        // RTF text into '?' before Aspose.Words reads it.
                                        byte[] arr_Byte1 = System.Text.Encoding.ASCII.GetBytes(objTask.RTFBody);
                                        // These temp names are fixed, so every task overwrites the
                                        // same tempRTF.rtf and Output.html files.
                                        FileStream fs1 = new FileStream(p_Params.TempStorageFolderPath + "tempRTF.rtf", FileMode.Create,
                                                                    FileAccess.Write, FileShare.None);
                                        if (arr_Byte1 != null)
                                        {
                                            fs1.Write(arr_Byte1, 0, arr_Byte1.Length);
                                            fs1.Close();
                                            fs1 = null;
                                        }
                                        // Saving to a name ending in ".html" makes Aspose.Words
                                        // write HTML. That HTML is read back and used as the Body
                                        // value, which is inserted without encoding further down.
                                        Aspose.Words.Document Doc = new Aspose.Words.Document(p_Params.TempStorageFolderPath + "tempRTF.rtf");
                                        Doc.Save(p_Params.TempStorageFolderPath + "Output.html");
                                        p_strPropValue = File.ReadAllText(p_Params.TempStorageFolderPath + "Output.html");
                                    }
                                }
                                catch (Exception Ex)
                                {
                                    Message.ObjLogger.Error("TaskToHtml->SaveTask :: " + Ex.Message);
                                }
                            }

                            // Format the rows for Date  values
                            if (p_strPropValue != null && p_strPropValue.Equals(DateTime.MinValue))
                            {
                                p_strPropValue = null;
                            }
                            // The flag only ever turns on within a call. If the value cannot be
                            // parsed, the exception is caught per property and just this property
                            // is dropped.
                            if (p_strPropName == "ReminderSet" && bool.Parse(p_strPropValue.ToString()))
                            {
                                m_bIsReminderSet = true;
                            }
                            // Only named properties with non-null values produce rows, and
                            // ReminderTime additionally needs an earlier ReminderSet of true.
                            if (!string.IsNullOrEmpty(p_strPropName) && p_strPropValue != null)
                                if (p_strPropName == "ReminderTime")
                                {
                                    if (m_bIsReminderSet)
                                        AppendProperty(p_strPropName, ref stb, System.Net.WebUtility.HtmlEncode(p_strPropValue.ToString()), p_Params);
                                }
                                else
                                {
                                    // Body built from RTF is already HTML, so it is inserted raw.
                                    // Every other value is HTML-encoded, so a subject like "A<B"
                                    // shows as text rather than as a tag. Property names are never
                                    // encoded.
                                    AppendProperty(p_strPropName, ref stb, (p_strPropName.Equals("Body") && objTask.Body == null && objTask.RTFBody != null) ? p_strPropValue.ToString() : System.Net.WebUtility.HtmlEncode(p_strPropValue.ToString()), p_Params);
                                }
                        }
                    }
                    catch (System.Exception Ex)
                    {
                        // A failure in one property logs the error and drops only that row. The
                        // rest of the table is still built.
                        Message.ObjLogger.Error("TaskToHtml->SaveTask :: " + Ex.Message);
                        Message.ObjLogger.Error("StackTrace :: " + Ex.StackTrace);

                    }
                }
                stb.Append("</table></html>");
                // HtmlContent gets the full markup whether or not the file is copied later. PDF
                // callers depend on this.
                p_Params.HtmlContent = stb.ToString();
                // Write Rows to file
                fs_DestFile = new FileStream(m_TmpPath, FileMode.Create,
                                                                FileAccess.ReadWrite, FileShare.ReadWrite);

                // Encoding.UTF8.GetBytes writes no byte-order mark, so the file holds only the
                // encoded markup.
                arr_Bytes = Encoding.UTF8.GetBytes(stb.ToString());
                fs_DestFile.Write(arr_Bytes, 0, arr_Bytes.Length);
                fs_DestFile.Dispose();
                fs_DestFile = null;
                arr_Bytes = null;

                // Get ShortFilePath (handle exceeding FileName/FilePath chars limit)
                ChangedFileName = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref SavedFilePath);

                // Attachments are written before the HTML copy, and their result alone becomes
                // IsSuccess if the copy then succeeds.
                bool bAttachmentsSaved = SaveAllAttachmentsToDestFolder(p_Params, null, SavedFilePath, f_diskFullInfo);

                //remove any invalid charcters from Saved file path
                SavedFilePath = RemoveInvalidCharsFromFilePath(SavedFilePath);
                // The body runs at most once because every branch breaks. With f_diskFullInfo
                // false nothing is copied and false is returned.
                while (f_diskFullInfo)
                {
                    try
                    {

                        // Export  file at the Destination Path
                        if (p_Params.pdfPageDetails == null)
                        {
                            // Overwrite is allowed here; an existing file was already renamed
                            // around by the shortening step.
                            File.Copy(m_TmpPath, SavedFilePath, true);
                        }
                        IsSuccess = bAttachmentsSaved;
                        break;
                    }
                    catch (System.Exception ex)
                    {
                        Message.ObjLogger.Error("TaskToHtml->SaveTask :: ", ex);
                        Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                        // Here a full disk is detected from the exception message text, whereas
                        // the IOException handlers elsewhere check the HRESULT. Both branches
                        // return false; only the disk-full branch also raises eDriveFullInfo.
                        if (ex.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            IsSuccess = false;
                            break;
                        }
                        else
                        {
                            IsSuccess = false;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception Ex)
            {
                Message.ObjLogger.Error("TaskToHtml->SaveTask :: " + Ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + Ex.StackTrace);
            }
            finally
            {
                // The temp file is removed on success and on failure alike, so only the copied
                // destination file remains.
                if (File.Exists(m_TmpPath))
                    File.Delete(m_TmpPath);
                stb = null;
                r =  null;
            }
            return IsSuccess;
        }

        /// <summary>
        /// Returns true when the path exceeded 242 characters and was rebuilt under the short
        /// folder; the final path comes back through DestinationFilePath. An existing target is
        /// first replaced by a free "(n)" name. When shortening applies, the bare name is trimmed
        /// one character at a time until folder plus name fit, then the extension is added back and
        /// the name is de-duplicated again. Example: short folder "C:\\S", issue folder "X", name
        /// "report.html" gives "C:\\S\\X\\report.html" once the length fits.
        /// </summary>
        public bool GetShortFilePathIfExceedsLongPath(string ShortFolderPath, ref string DestinationFilePath)
        {
            bool IsShortFilePath = false;
            string DestinationFileFolderPath = DestinationFilePath;
            string DestinationFileName = null;
            string DestinationFileExtension = null;

            try
            {
                #region Checks (get short file path only if file path exceeds 242)
                if (!String.IsNullOrEmpty(DestinationFileFolderPath))
                {
                    // Choosing a new name for an existing file keeps the later overwriting copy or
                    // stream from replacing it.
                    if (System.IO.File.Exists(DestinationFileFolderPath))
                    {
                        DestinationFilePath = CreateNewFileIsFileExistAlready(DestinationFileFolderPath);
                        DestinationFileFolderPath = DestinationFilePath;

                    }

                    // The name is split at the last backslash and last dot. For
                    // "C:\\out\\a.b.html" the name is "a.b" and the extension is ".html".
                    DestinationFileName = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);
                    // A name with no dot makes Substring(0, -1) throw. The catch leaves the whole
                    // name in place and the extension null, which adds nothing when appended.
                    // Attachment folder paths take this route.
                    try
                    {
                        DestinationFileName = DestinationFileName.Substring(0, DestinationFileName.LastIndexOf('.'));
                        DestinationFileExtension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));

                    }
                    catch (Exception)
                    {

                      
                    }
                    if (DestinationFilePath.Length > 242)
                    {
                        IsShortFilePath = true;
                    }
                }

                #endregion 

                if (IsShortFilePath)
                {
                    #region Process for creating Short File Path

                    // With no short folder given, the file's own folder is reused, no issue
                    // subfolder is added and no event is raised, so only the name trimming
                    // shortens the path.
                    if (String.IsNullOrEmpty(ShortFolderPath))
                    {
                        // Not provided by user, so simply calculate ShortFolderPath from last '\\' (short file name)
                        ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                    }
                    else
                    {
                        // Both branches point ShortFolderPath at the issue subfolder, and both
                        // report the same folder path to onExportFileNameChanged; they differ only
                        // in creating the folder when it is missing.
                        if (!System.IO.Directory.Exists(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName))
                        {
                            System.IO.Directory.CreateDirectory(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName);
                            ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;
                            if (m_isRaiseLongFilePath)
                            {
                                ExportFileInfo m_exportFileNameChangedInfo =  new ExportFileInfo();
                                m_exportFileNameChangedInfo.OriginalFileName = DestinationFilePath;
                                m_exportFileNameChangedInfo.ChangedFileName = ShortFolderPath;
                                if (onExportFileNameChanged != null)
                                    onExportFileNameChanged(m_exportFileNameChangedInfo);
                            }

                        }
                        else
                        {
                            ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;
                            if (m_isRaiseLongFilePath)
                            {
                                ExportFileInfo m_exportFileNameChangedInfo = new ExportFileInfo();
                                m_exportFileNameChangedInfo.OriginalFileName = DestinationFilePath;
                                m_exportFileNameChangedInfo.ChangedFileName = ShortFolderPath;
                                if (onExportFileNameChanged != null)
                                    onExportFileNameChanged(m_exportFileNameChangedInfo);
                            }
                        }
                    }


                    // The comparison with 242 is made without the extension, so the final path can
                    // be longer than 242 by the extension's length.
                    DestinationFileFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + DestinationFileName;

                    int strDestinationFileName = DestinationFileName.Length;


                    if (DestinationFileFolderPath.Length > 242)
                    {
                        //Short file by stripping off the last character of the DestinationfileName 
                        //and append it to file extention and test the length with the comparing to 242. While comparing we do not 
                        //consider the file extetion part, since file extention should still be there, for example if we have a 
                        //destination file name as 1234567_TORTEZA.txt and the folder path for creating this as C:\TORTEZA\Folder1\Folder2\
                        //then resultant file and folder name will be C:\TORTEZA\Folder1\Folder2\12345_CD.txt
                        //only after we get this in proper length we append the original extenstion part to the resultant file and folder path

                        while (DestinationFileFolderPath.Length > 242)
                        {
                            // Trimming stops once one character is left. If the folder alone is
                            // too long, the loop ends with the path still over 242.
                            if (strDestinationFileName == 1)
                            {
                                break;
                            }
                            // Each pass rebuilds the name from the original one, one character
                            // shorter. For example, "ABCDEFG" becomes "ABCDEF" and then "ABCDE"
                            // until the length check passes.
                            DestinationFileFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + DestinationFileName.Substring(0, strDestinationFileName - 1);
                            strDestinationFileName--;

                        }
                    }
                    else
                    {
                        DestinationFilePath = DestinationFileFolderPath + DestinationFileExtension;
                    }


                    // Get final "changed" filename
                    string newDestinationFilePath = DestinationFileFolderPath + DestinationFileExtension;
                    // The shortened name may collide with an existing file, so a "(n)" variant is
                    // chosen.
                    if (System.IO.File.Exists(newDestinationFilePath))
                    {
                        newDestinationFilePath = CreateNewFileIsFileExistAlready(newDestinationFilePath);
                        DestinationFileFolderPath = newDestinationFilePath;
                    }
                    else
                        DestinationFileFolderPath = DestinationFileFolderPath + DestinationFileExtension;

                    #endregion
                }
                else
                {
                    // When no shortening applies, the path is kept exactly as it was after the
                    // exists check.
                    DestinationFileFolderPath = DestinationFilePath;
                }


                // Final Check whether DestinationFilePath is set
                DestinationFilePath = DestinationFileFolderPath;

            }
            catch (System.IO.IOException Ex)
            {
                // The low 16 bits of the HRESULT hold the Win32 error code. Only disk-full codes
                // raise the event; DestinationFilePath keeps whatever value it had when the error
                // occurred.
                bool IsFatal = true;
                int code;
                code = System.Runtime.InteropServices.Marshal.GetHRForException(Ex);

                // take the last four digits in HEX
                code = code & 0xffff;

                // ERROR_DISK_FULL = 112 (X'70')
                // ERROR_HANDLE_DISK_FULL = 39 (0X00000027)
                if (code == 0x27 || code == 0x00000070)
                {

                    raiseEvent();
                }

            }
            catch (Exception Ex)
            {
                Message.ObjLogger.Error("TaskToHtml->GetShortFilePathIfExceedsLongPath :: ", Ex);
                Message.ObjLogger.Error(" StackTrace:: " + Ex.StackTrace);
            }
            // Reset on every exit, including errors, so the attachment code must clear the flag
            // again before each call where it wants the event suppressed.
            m_isRaiseLongFilePath = true;
            return IsShortFilePath;
        }

        /// <summary>
        /// Appends "(1)", "(2)" and so on to the original base name until no file exists there. For
        /// example, if "C:\\out\\Task.html" and "Task(1).html" both exist, the result is
        /// "C:\\out\\Task(2).html". Nothing is created, and on an error the last candidate is
        /// returned.
        /// </summary>
        internal string CreateNewFileIsFileExistAlready(string p_strFilePath)
        {

            string dirpath = string.Empty;
            string filenameWithoutExt = string.Empty;
            string ext = string.Empty;
            int counter = 1;
            try
            {

                filenameWithoutExt = Path.GetFileNameWithoutExtension(p_strFilePath);
                dirpath = Path.GetDirectoryName(p_strFilePath);
                ext = Path.GetExtension(p_strFilePath);

                while (System.IO.File.Exists(p_strFilePath))
                {

                    // Each candidate is built from the saved base name, so suffixes never pile up
                    // as "(1)(2)".
                    p_strFilePath = dirpath + "\\" + filenameWithoutExt + "(" + counter++ + ")" + ext;

                }
            }
            catch (Exception)
            { }

            return p_strFilePath;
        }
        #region Append Property
        /// <summary>
        /// Appends one table row: the property name in bold with a colon, then the value in a
        /// second cell. p_item is inserted exactly as given, so encoding is the caller's job. Page
        /// details, when present, repeat the font settings inside each cell.
        /// </summary>
        internal void AppendProperty(string p_PropertyName, ref  StringBuilder  p_objbuild, string p_item, CreateParams p_Params)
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
        #endregion
        /// <summary>
        /// Writes every attachment into a folder named after the destination file. It returns true
        /// when there are no attachments, when the loop is skipped because p_diskFullInfo is false,
        /// or when all writes succeed. Any exception in the loop returns false and stops the
        /// remaining attachments.
        /// </summary>
        private bool SaveAllAttachmentsToDestFolder(CreateParams p_Params, List<string> AttchList, string SavedFilePath, bool p_diskFullInfo)
        {

            bool IsSuccess = true;
            string DestLocation = null;
            FileStream fs = null;
            bool ChangedFileName = false;
            try
            {
                while (p_diskFullInfo)
                {
                    try
                    {
                        if (p_Params.objGenericMsgItem.Attachments != null && p_Params.objGenericMsgItem.Attachments.Count > 0)
                        {
                            //We are not raising  long file path event for attachments. 
                            m_isRaiseLongFilePath = false;
                            // The folder uses DestinationFileNameWithoutExtension as given. For
                            // example, "D:\\Out\\" plus "Weekly sync" gives "D:\\Out\\Weekly
                            // sync". It has no extension, so shortening treats the whole last
                            // segment as the name.
                            DestLocation = p_Params.DestinationFolderPath.TrimEnd('\\');

                            DestLocation =  DestLocation + "\\" + p_Params.DestinationFileNameWithoutExtension;

                            // Get ShortFilePath (handle exceeding FileName/FilePath chars limit)
                            ChangedFileName = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref DestLocation);

                            //remove any invalid charcters from folder path
                            DestLocation = RemoveInvalidCharsFromFilePath(DestLocation);

                            try
                            {
                                // Folder-creation errors are handled here without leaving the
                                // loop. A disk-full IOException raises the event, and the
                                // attachment writes below are still attempted.
                                if (! Directory.Exists(DestLocation))
                                    Directory.CreateDirectory(DestLocation);
                            }
                            catch (System.IO.IOException IOE)
                            {
                                bool IsFatal = true;
                                int code;
                                code = System.Runtime.InteropServices.Marshal.GetHRForException(IOE);
                                // take the last four digits in HEX
                                code = code & 0xffff;

                                // ERROR_DISK_FULL = 112 (X'70')
                                // ERROR_HANDLE_DISK_FULL = 39 (0X00000027)
                                if (code == 0x27 || code == 0x00000070)
                                {

                                    raiseEvent();
                                }
                            }
                            catch (Exception Ex)
                            {
                                Message.ObjLogger.Error("TaskToHtml->SaveAllAttachmentsToDestFolder :: ", Ex);
                                Message.ObjLogger.Error(" StackTrace:: " + Ex.StackTrace);
                            }
                            string ChangedFilePath = null;
                            // Save Attachments to new folder in Destination Path.
                            foreach (Attachment attachment in p_Params.objGenericMsgItem.Attachments)
                            {
                                //We are not raising  long file path event for attachments. 
                                m_isRaiseLongFilePath = false;
                                ChangedFilePath =  null;
                                // Taken from the file name itself. Only when it is empty does
                                // attachment.Extension become part of the file name.
                                string strAttachExtension = Path.GetExtension(attachment.FileName);
                                try
                                {
                                    // Embedded items are matched by full type name in lower case.
                                    // Contacts get ".Vcf", appointments ".ics", and journal, task
                                    // and note items ".eml". Other types keep their existing
                                    // Extension.
                                    if (attachment.EmbeddedMessage != null)
                                    {
                                        string strEmbeddedType = attachment.EmbeddedMessage.GetType().ToString().ToLower();

                                        if (strEmbeddedType.Equals("torteza.sysmessagingitems.contactitem"))
                                            attachment.Extension = ".Vcf";
                                        else if (strEmbeddedType.Equals("torteza.sysmessagingitems.appointmentitem"))
                                            attachment.Extension = ".ics";
                                        else if (strEmbeddedType.Equals("torteza.sysmessagingitems.journalitem"))
                                            attachment.Extension = ".eml";
                                        else if (strEmbeddedType.Equals("torteza.sysmessagingitems.taskitem"))
                                            attachment.Extension = ".eml";
                                        else if (strEmbeddedType.Equals("torteza.sysmessagingitems.noteitem"))
                                            attachment.Extension = ".eml";
                                    }
                                }
                                catch { }

                                // For example, "notes" with an embedded task becomes "notes.eml",
                                // while "report.pdf" keeps its name. Both forms are cleaned of
                                // invalid file-name characters first.
                                if (!String.IsNullOrEmpty(strAttachExtension))
                                    ChangedFilePath = DestLocation + "\\" + RemoveInvalidCharsFromFileName(attachment.FileName);
                                else
                                    ChangedFilePath = DestLocation + "\\" + RemoveInvalidCharsFromFileName(attachment.FileName) + attachment.Extension;

                                //remove any invalid charcters from file path
                                ChangedFilePath = RemoveInvalidCharsFromFilePath(ChangedFilePath);  

                                //Check if the attachment file name exceeding 242 characeter
                                ChangedFileName = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref ChangedFilePath);

                              

                                // Embedded mail is written by MailManipulator: as EML when
                                // Extension is empty or ".eml", and as MSG when it is ".msg". For
                                // any other extension neither branch runs and nothing is written.
                                if (attachment.IsEmbeded && (attachment.EmbeddedMessage).GetType().ToString() == "TORTEZA.SysMessagingItems.Mail")
                                {                                    
                                    MailManipulator mm = new MailManipulator();
                                    if (string.IsNullOrEmpty(attachment.Extension) || attachment.Extension.ToLower() == ".eml")
                                    {
                                        Mail embededmail1 = (Mail)attachment.EmbeddedMessage;
                                        mm.convertEmailItemToEml(ref embededmail1 , ChangedFilePath, ChangedFilePath);
                                    }
                                    else if (string.IsNullOrEmpty(attachment.Extension) || attachment.Extension.ToLower() == ".msg")
                                    {
                                        Mail embededmail2 = (Mail)attachment.EmbeddedMessage;
                                        mm.convertEmailItemToMsg(ref embededmail2, ChangedFilePath, ChangedFilePath);
                                    }

                                }
                                else
                                {
                                    // Save attachment
                                    using (fs = new FileStream(ChangedFilePath, FileMode.Create,
                                                                                    FileAccess.ReadWrite, FileShare.ReadWrite))
                                    {
                                        // The stream is created before this check, so an
                                        // attachment with no byte content still leaves an empty
                                        // file. FileMode.Create truncates any file at that path.
                                        if (attachment.AsArray != null)
                                            fs.Write(attachment.AsArray, 0, attachment.AsArray.Length);
                                    }
                                }
                            }
                        }
                        // Reached after every attachment is written, or at once when there are
                        // none, so the outer loop runs at most once.
                        break;
                    }
                    catch (System.Exception Ex)
                    {
                        Message.ObjLogger.Error("TaskToHtml->SaveAllAttachmentsToDestFolder :: ", Ex);
                        Message.ObjLogger.Error(" StackTrace:: " + Ex.StackTrace);
                        // As in SaveTask, a full disk is recognised by message text. Any failure
                        // ends the loop and returns false.
                        if (Ex.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            IsSuccess = false;
                            break;
                        }
                        else
                        {
                            IsSuccess = false;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception Ex)
            {
                IsSuccess = false;
                Message.ObjLogger.Error("TaskToHtml->SaveAllAttachmentsToDestFolder :: ", Ex);
                Message.ObjLogger.Error(" StackTrace:: " + Ex.StackTrace);


            }
            finally
            {
              // Covers an exception thrown while the stream was open. Disposing a stream that the
              // using block already closed does no harm.
              if ( fs != null)
                  {
                      fs.Dispose();
                      fs = null;
                  }

            }
            return IsSuccess;
        }

        #region Remove In valid Chars from File Path
        /// <summary>
        /// Splits at the first backslash and keeps the prefix (such as "C:") untouched, so the
        /// drive colon survives. The rest has invalid path characters and * " ? / &gt; &lt; :
        /// replaced with '_', keeping backslashes. For example, "C:\\out\\a:b?.html" becomes
        /// "C:\\out\\a_b_.html". A path with no backslash makes Substring throw; the error is
        /// logged and an empty string is returned.
        /// </summary>
        public string RemoveInvalidCharsFromFilePath(string p_strFilePath)
        {
            string strNewFilePath = p_strFilePath;
            string strDriveLetter = null;
            string strPathToBeValidated =  null;
            try
            {
                //Check for invalid charcters after the drive letter
                strDriveLetter = p_strFilePath.Substring(0, p_strFilePath.IndexOf("\\", 0));
                strPathToBeValidated = p_strFilePath.Substring(p_strFilePath.IndexOf("\\", 0));

                foreach (char chInvalidFilePathChars in Path.GetInvalidPathChars())
                {
                    strPathToBeValidated = strPathToBeValidated.Replace(chInvalidFilePathChars, '_');
                }

                // GetInvalidPathChars may not include these characters, so they are replaced
                // explicitly. Replacing ':' is possible here because the drive prefix was split
                // off first.
                strPathToBeValidated = strPathToBeValidated.Replace("*", "_");
                strPathToBeValidated = strPathToBeValidated.Replace("\"", "_");
                strPathToBeValidated = strPathToBeValidated.Replace("?", "_");
                strPathToBeValidated = strPathToBeValidated.Replace("/", "_");
                strPathToBeValidated = strPathToBeValidated.Replace(">", "_");
                strPathToBeValidated = strPathToBeValidated.Replace("<", "_");
                strPathToBeValidated = strPathToBeValidated.Replace(":", "_");
            }
            catch(Exception Ex)
            {
                Message.ObjLogger.Error("TaskToHtml->RemoveInvalidCharsFromFilePath :: " + Ex.Message);
                Message.ObjLogger.Error("StackTrace ::" + Ex.StackTrace);                
            }
            return strDriveLetter + strPathToBeValidated;
        }

        #endregion

        #endregion
        }
}
