/*
 * Helper behind the MSG and EML writers: it builds destination paths, converts EML to .msg with
 * MailBee's MsgConvert, builds EML files with Chilkat or MailBee, renders item properties as HTML
 * table rows, and writes contacts with Aspose. The path helpers work as a chain:
 * GetShortFilePathIfExceedsLongPath cleans and creates folders and shortens names over 254
 * characters, moves a file into an issue-files folder when that isn't enough, and
 * GetNewFilePathIfFileAlreadyExists or GetNewFileName adds "(n)" to taken names. ConvertMailToMSG
 * and ConvertContactToMSG try the full destination path first and the short folder second. Most
 * failures are logged and come back as false or null rather than thrown. Drive-full conditions,
 * found from the exception message text or a free-space check, fire eDriveFullInfo, and the disk
 * flag passed in decides whether the write loops run at all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MailBee.Mime;
using System.Reflection;

using TORTEZA.SysMessagingItems;


using TORTEZA.Writer;
using TORTEZA.SysMessagingItems.Headers;
using TORTEZA.Write;
using System.Collections;
using Aspose.Email.Mapi;
using MailBee.Outlook;
using Chilkat;
using MailBee;
using System.Threading;
using TORTEZA.Log;
using TORTEZA.MessagingHelper;
using Itenso.Rtf;
using Itenso.Rtf.Converter.Html;
using Itenso.Rtf.Converter.Image;
using Itenso.Rtf.Converter.Latex;
using Itenso.Rtf.Converter.Text;
using Itenso.Rtf.Interpreter;
using Itenso.Rtf.Parser;
using Itenso.Rtf.Parser.Diag;
using Itenso.Rtf.Support;
using Itenso.Rtf.Converter.Rtf;
using TORTEZA.MailExaminerCommon;
using System.Xml;
using Attachment = TORTEZA.SysMessagingItems.Attachment;



namespace MSGWriter
{
    /// <summary>
    /// Only GetNewFileName takes a lock; the other members read and write shared static state, such
    /// as TempStorageFolderPath, MessageClass.IssueFilePath and the writer's drive-full flag,
    /// without one.
    /// </summary>
    class Methods
    {
        /// <summary>
        /// Per-instance lock, so it orders GetNewFileName calls on one Methods object only.
        /// </summary>
        private object m_Lock = new object();

        #region Private Variables
        /// <summary>
        /// Waited on in ConvertEmlToMSG's low-space branch; it is created unsignalled, so that wait
        /// returns only after another party calls Set on it.
        /// </summary>
        public System.Threading.AutoResetEvent m_objAutoReset = null;
        #endregion
        #region Public Delegate
        /// <summary>
        /// Handler type for the drive-full notice; it carries no data.
        /// </summary>
        public delegate void ExportDriveFullInfo();
        /// <summary>
        /// Raised through raiseEvent whenever a drive-full condition is found; the writer's handler
        /// sets its static flag.
        /// </summary>
        public event Methods.ExportDriveFullInfo eDriveFullInfo;

        /// <summary>
        /// Raised by ConvertMailToMSG after a successful save to a changed path, with the original
        /// and the new file name.
        /// </summary>
        public event TORTEZA.Writer.ExportFileNameChanged eOnLongPathToExport;

        /// <summary>
        /// To Store the temp storage folder path
        /// </summary>
        public static object m_objLock = new object();
        /// <summary>
        /// Static and shared by every instance: the writer sets it for each item, and
        /// CreateEmbeddedAttachment builds its temp .msg paths from it.
        /// </summary>
        public static string TempStorageFolderPath;
        private MapiContact m_objMapiContact = null;
        #endregion

        #region Public Function
        /// <summary>
        /// To create the object and configure the logging
        /// </summary>
        /// <returns></returns>
        public Methods()
        {
            // Loads the log4net settings from the application configuration each time an instance
            // is made.
            log4net.Config.XmlConfigurator.Configure();
            // Starts unsignalled, so the first WaitOne blocks.
            m_objAutoReset = new System.Threading.AutoResetEvent(false);

        }

        /// <summary>
        /// To create the file with the given contents
        /// </summary>
        /// <param name="FilePath">Path with File name with extension to create </param>
        /// <param name="Contents">Html as File Contents</param>
        ///  <param name="OverwriteFileIfExists">true if want to Overwrite File If Exists</param>
        internal void CreateFile(string FilePath, string Contents, bool OverwriteFileIfExists)
        {
            try
            {
                // Without overwrite an existing file is left as it is and nothing tells the caller
                // the write was skipped.
                if (!OverwriteFileIfExists)
                {
                    if (!System.IO.File.Exists(FilePath))
                    {
                        System.IO.File.WriteAllText(FilePath, Contents);
                    }
                }
                else
                {
                    System.IO.File.WriteAllText(FilePath, Contents);
                }
            }
            catch (Exception exe)
            {
                // Write errors are logged, not thrown, so the caller can't tell a failed write
                // from a successful one.
                MessageClass.ObjLogger.Error("Methods->CreateFile :: " + exe.Message);
                MessageClass.ObjLogger.Error("Stack Strace :: " + exe.StackTrace);
            }
            finally
            {
                // Clearing parameters in finally only drops the local references; the caller's
                // values are not affected.
                FilePath = null;
                Contents = null;
            }
        }

        /// <summary>
        /// To get the file's Path any updated after File Renaming
        /// Case of file is already exists or writing the file from temp to destinationfoldr
        /// </summary>
        /// <param name="DestinationFilePath"></param>
        /// <returns></returns>
        public string GetNewFilePathIfFileAlreadyExists(string DestinationFilePath)
        {
            string DestinationFilePath_Updated = null;
            try
            {
                string temp = DestinationFilePath;
                // GetNewFileName returns only the file name, with "(n)" added when the name is
                // taken.
                string NewFileName = GetNewFileName(temp);

                // Rebuilds the path in the same folder. A path with no backslash makes Substring
                // throw, and the method then returns null.
                DestinationFilePath_Updated = temp.Substring(0, temp.LastIndexOf('\\'));
                DestinationFilePath_Updated = DestinationFilePath_Updated + "\\" + NewFileName;

                // Adding "(n)" can push the path past the 254-character limit.
                bool blIsLongFilePath = IsLongFilePath(DestinationFilePath_Updated);

                if (blIsLongFilePath)
                {
                    // Trims the name by exactly the number of characters the rename added. The
                    // suffix sits at the end of the name, so it is cut first: "Report(1).msg" with
                    // 3 to trim becomes "Report.msg".
                    NewFileName = TrimNCharsInFileName(NewFileName, DestinationFilePath_Updated.Length - temp.Length);

                    DestinationFilePath_Updated = temp.Substring(0, temp.LastIndexOf('\\'));
                    DestinationFilePath_Updated = DestinationFilePath_Updated + "\\" + NewFileName;

                    // Numbering runs again on the trimmed name, so the result can gain a suffix
                    // once more.
                    NewFileName = GetNewFileName(DestinationFilePath_Updated);

                    DestinationFilePath_Updated = temp.Substring(0, temp.LastIndexOf('\\'));
                    DestinationFilePath_Updated = DestinationFilePath_Updated + "\\" + NewFileName;
                }
            }
            catch (Exception exe)
            {
                // Logged and null is returned, since the updated path is only set inside the try.
                MessageClass.ObjLogger.Error("PDFManagerClass -> GetNewFilePathIfFileAlreadyExists :: " + exe.Message);
                MessageClass.ObjLogger.Error("Stack Strace :: " + exe.StackTrace);
            }
            return DestinationFilePath_Updated;
        }

        /// <summary>
        /// To create the Issues File folder first in shortfolderpath and if null in DestinationFilePath
        /// </summary>
        /// <param name="ShortFolderPath"></param>
        /// <param name="DestinationFilePath"></param>
        /// <returns></returns>
        internal string CreateIssueFileFolder(string ShortFolderPath, string DestinationFilePath)
        {
            string p_strActualDestPath = null;
            try
            {
                // Without a short folder, the file's own folder is returned and no issue folder is
                // made.
                if (string.IsNullOrEmpty(ShortFolderPath))
                {
                    ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                }
                else
                {
                    // With a short folder, "<short>\<IssueFileFolderName>" is created when
                    // missing; both branches return that same path.
                    if (!System.IO.Directory.Exists(ShortFolderPath.TrimEnd('\\') + "\\" + MessageClass.IssueFileFolderName))
                    {
                        System.IO.Directory.CreateDirectory(ShortFolderPath.TrimEnd('\\') + "\\" + MessageClass.IssueFileFolderName);
                        ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + MessageClass.IssueFileFolderName;
                    }
                    else
                        ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + MessageClass.IssueFileFolderName;
                }
                p_strActualDestPath = ShortFolderPath;
            }
            catch (System.IO.IOException ioexe)
            {
                // Disk full is recognized by the English exception message text; other IO errors
                // return null without a log entry.
                if (ioexe.Message.Contains("There is not enough space on the disk"))
                {
                    this.raiseEvent();
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->CreateIssueFileFolder :: " + exe.Message);
                MessageClass.ObjLogger.Error("Stack Strace :: " + exe.StackTrace);
            }
            finally
            {
                DestinationFilePath = null;
            }
            return p_strActualDestPath;
        }

        /// <summary>
        /// To Process the long file path as
        /// Creat the issue folder
        /// Create the short file path
        /// </summary>
        /// <param name="DestinationFilePath"></param>
        /// <returns></returns>
        private string ProcessLongPath(string ShortFolderPath, string FilePath, string Extension)
        {
            // Works on a copy; when anything below throws, this unchanged path is what comes back.
            string temp = FilePath;
            string DestinationFilePath = null;
            try
            {

                // Holds the original name; ChangedFileName is filled at the end.
                TORTEZA.Writer.ExportFileInfo efi = new TORTEZA.Writer.ExportFileInfo();
                efi.OriginalFileName = temp;

                // The target folder becomes the issue folder, or the file's own folder when no
                // short folder is given.
                ShortFolderPath = CreateIssueFileFolder(ShortFolderPath, temp);
                // Keeps only the file name part, with surrounding spaces removed.
                DestinationFilePath = temp.Substring(temp.LastIndexOf("\\") + 1).Trim();
                // The static MessageClass.IssueFilePath is overwritten, first with this file's
                // path in the issue folder, then with its numbered name.
                MessageClass.IssueFilePath = ShortFolderPath + "\\" + DestinationFilePath;
                // Numbers first, so an existing "X.msg" in the issue folder makes the name
                // "X(1).msg".
                string FileName = GetNewFileName(MessageClass.IssueFilePath);
                MessageClass.IssueFilePath = ShortFolderPath + "\\" + FileName;
                string FileNameCopy = GetFileNameWithoutExtension(FileName);
                // Then cuts the name so the full path fits GetShortFilePath's limits in the chosen
                // folder.
                temp = GetShortFilePath(ShortFolderPath, FileNameCopy, Extension);
                efi.ChangedFileName = temp;
            }
            catch (Exception exe)
            {
                // Logged; temp is only replaced on success, so the original path is returned.
                MessageClass.ObjLogger.Error("MailToPDFConvertor Class -> GetValidPathName() :: " + exe.Message);
                MessageClass.ObjLogger.Error("Stack Strace :: " + exe.StackTrace);
            }

            return temp;
        }

        /// <summary>
        /// Returns the file name withour extension
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        internal string GetFileNameWithoutExtension(string FilePath)
        {
            string FileNameWithoutExtension = null;
            try
            {
                if (!string.IsNullOrEmpty(FilePath))
                {
                    // Everything after the last backslash; with no backslash LastIndexOf gives -1,
                    // plus one is 0, and the whole string is used.
                    FileNameWithoutExtension = FilePath.Substring(FilePath.LastIndexOf('\\') + 1);
                    // Only the last dot is cut, e.g. "a.b.msg" gives "a.b"; a name with no dot
                    // stays whole.
                    if (FileNameWithoutExtension.Contains("."))
                    {
                        FileNameWithoutExtension = FileNameWithoutExtension.Substring(0, FileNameWithoutExtension.LastIndexOf('.'));
                    }
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->GetFileNameWithoutExtension :: " + exe.Message);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            // Null or empty input gives null.
            return FileNameWithoutExtension;
        }


        /// <summary>
        /// To Get Short File Path
        /// </summary>
        /// <param name="ShortFolderPath"></param>
        /// <param name="FileNameWithoutExtension"></param>
        /// <param name="FileExtension"></param>
        /// <returns></returns>
        internal string GetShortFilePath(string ShortFolderPath, string FileNameWithoutExtension, string FileExtension)
        {
            string DestinationFilePath = null;
            try
            {
                // The full length with extension decides whether to shorten at all.
                string actualPath = ShortFolderPath.TrimEnd('\\') + "\\" + FileNameWithoutExtension + FileExtension;
                DestinationFilePath = ShortFolderPath.TrimEnd('\\') + "\\" + FileNameWithoutExtension;

                int fileName_length = FileNameWithoutExtension.Length;

                // At 254 characters or fewer the path is returned unchanged.
                if (actualPath.Length > 254)
                {
                    // Drops one character from the end of the name per pass until the path without
                    // extension is at most 242 characters, leaving room for the extension; e.g. a
                    // 200-character folder plus the backslash leaves 41 characters for the name.
                    while (DestinationFilePath.Length > 242)
                    {
                        // Stops at a one-character name, so with a folder of 241 characters or
                        // more the result still stays over 242 before the extension.
                        if (fileName_length == 1)
                        {
                            break;
                        }
                        DestinationFilePath = ShortFolderPath.TrimEnd('\\') + "\\" + FileNameWithoutExtension.Substring(0, fileName_length - 1);
                        fileName_length--;
                    }
                }
                else
                {
                    return DestinationFilePath + FileExtension;
                }
                DestinationFilePath += FileExtension;
            }
            catch (Exception exe)
            {
                // A null folder or name throws before any path is built, so null comes back.
                MessageClass.ObjLogger.Error("Methods->GetShortFilePath :: " + exe.Message);
                MessageClass.ObjLogger.Error("Stack Strace :: " + exe.StackTrace);
            }
            finally
            {
                // Clearing parameters in finally has no effect outside the method.
                ShortFolderPath = null;
                FileNameWithoutExtension = null;
                FileExtension = null;
            }

            return DestinationFilePath;
        }

        /// <summary>
        /// To Get the Short File path Requirement
        /// </summary>
        /// <param name="ShortFolderPath"></param>
        /// <param name="pstrFileName"></param>
        /// <returns></returns>
        internal string GetShortFilePathIfExceedsLongPath(string ShortFolderPath, string DestinationFilePath, bool SaveFileDirectlyInShortFolderPath, out bool LongPath)
        {
            // LongPath is set true whenever the path is shortened or moved to the short folder, so
            // callers know to report the change.
            LongPath = false;
            string FilePath = DestinationFilePath;
            string s = null;
            string pstrFileName = null;
            string temp = null;

            string Extension = null;
            string FolderPath = null;

            try
            {
                // A null or empty path is returned as it came, with LongPath false.
                if (!string.IsNullOrEmpty(FilePath))
                {
                    // false: try to keep the file in its own folder first; true: go straight to
                    // the short or issue folder.
                    if (!SaveFileDirectlyInShortFolderPath)
                    {
                        // Cleans the folder names, writes the cleaned path back, and creates the
                        // folder when the path is under 254 characters; false means the folder
                        // doesn't exist and couldn't be made.
                        if (CheckIfFolderIsPresent(ref DestinationFilePath))
                        {
                            FolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                            pstrFileName = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);
                            // Name and extension are split at the last dot; a file name with no
                            // dot throws here and the path cleaned so far is returned.
                            pstrFileName = pstrFileName.Substring(0, pstrFileName.LastIndexOf('.'));
                            Extension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));

                            // Over 254 characters counts as long.
                            LongPath = IsLongFilePath(DestinationFilePath);

                            if (LongPath)
                            {
                                // First try: shorten the name inside its own folder.
                                temp = GetShortFilePath(FolderPath, pstrFileName, Extension);
                                // Still too long means the folder itself is too long; the short
                                // folder is used if there is one, otherwise the in-place result is
                                // kept even though it is long.
                                if (IsLongFilePath(temp))
                                {
                                    if (!string.IsNullOrEmpty(ShortFolderPath))
                                    {
                                        DestinationFilePath = ProcessLongPath(ShortFolderPath, DestinationFilePath, Extension);
                                    }
                                    else
                                    {
                                        DestinationFilePath = temp;
                                    }
                                }
                                else
                                {
                                    DestinationFilePath = temp;
                                }
                            }
                        }
                        else
                        {
                            // The destination folder couldn't be created, so the file goes to the
                            // short or issue folder directly.
                            LongPath = true;
                            string FileExtension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                            DestinationFilePath = ProcessLongPath(ShortFolderPath, DestinationFilePath, FileExtension);
                        }
                    }
                    else
                    {
                        // Asked to skip the own folder: the file always goes through
                        // ProcessLongPath.
                        LongPath = true;
                        string FileExtension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                        DestinationFilePath = ProcessLongPath(ShortFolderPath, DestinationFilePath, FileExtension);
                    }
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->GetShortFilePathIfExceedsLongPath :: " + exe.Message);
                MessageClass.ObjLogger.Error("Stack Strace :: " + exe.StackTrace);
            }
            s = DestinationFilePath;
            return s;
        }

        /// <summary>
        /// To check if Folder name level is already present
        /// </summary>
        /// <param name="DestinationFilePath"></param>
        /// <returns></returns>
        private bool CheckIfFolderIsPresent(ref string DestinationFilePath)
        {
            bool FolderIsPresent = false;

            try
            {
                if (!string.IsNullOrEmpty(DestinationFilePath))
                {

                    string FolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf("\\"));
                    // Splits on backslashes; each part but the first (the drive) and the last (the
                    // file name) has invalid file-name characters replaced, e.g.
                    // "C:\Mail\A|B\x.msg" becomes "C:\Mail\A_B\x.msg".
                    string[] Folder = DestinationFilePath.Split('\\');
                    int i = 0;
                    string FolderNames = "";
                    foreach (string s in Folder)
                    {
                        // The last element is the file name; it is put back unchanged below.
                        if (i + 1 == Folder.Length)
                        {
                            break;
                        }

                        // The first part is taken as it is, so a drive colon survives the
                        // cleaning.
                        if (i++ != 0)
                            FolderNames = FolderNames + "\\" + RemoveInvalidCharsFromFileName(s);
                        else
                            FolderNames = s;
                    }

                    if (!string.IsNullOrEmpty(FolderNames))
                    {
                        // The cleaned path is written back through ref, so the caller carries on
                        // with the cleaned folder names.
                        DestinationFilePath = FolderNames + "\\" + Folder[Folder.Length - 1];
                    }

                    if (System.IO.Directory.Exists(FolderNames))
                    {
                        FolderIsPresent = true;
                    }
                    else
                    {
                        // A missing folder is created only when the full path is under 254
                        // characters; otherwise false sends the caller to the short folder.
                        if (DestinationFilePath.Length < 254)
                        {
                            System.IO.Directory.CreateDirectory(FolderNames);
                            FolderIsPresent = true;
                        }
                    }
                }
            }
            catch (Exception exe)
            {
                // Errors, such as a denied CreateDirectory, are logged and give false.
                MessageClass.ObjLogger.Error("MailToPDFConvertor Class -> GetValidPathName() :: " + exe.Message);
                MessageClass.ObjLogger.Error("Stack Strace :: " + exe.StackTrace);
            }
            return FolderIsPresent;
        }

        /// <summary>
        /// To Validate the foollowing prameters, if null then return false
        /// 1) Destination folder
        /// 2)DestinationFileNameWithoutExtension
        /// 3) Email Obj
        /// </summary>
        /// <param name="DestinationFolderPath">Destination folder</param>
        /// <param name="DestinationFileName"> Destination File name</param>
        /// <param name="objGenericMsgItem">T Contains the message's objeect</param>
        /// <returns>save file path with extension otherwise false</returns>
        internal bool ValidateParameters(string DestinationFolderPath, string DestinationFileName, GenericMessageItem objGenericMsgItem)
        {
            // Each check runs and logs on its own, so one call can log several missing values
            // before returning false.
            bool blValidateParameteres = true;
            try
            {
                if (string.IsNullOrEmpty(DestinationFolderPath))
                {
                    MessageClass.ObjLogger.Error("Methods->ValidateParameters :: " + MessageClass.ErrMsg_DestinationFolderPath_Is_Null);
                    blValidateParameteres = false;
                }
                if (string.IsNullOrEmpty(DestinationFileName))
                {
                    MessageClass.ObjLogger.Error("Methods->ValidateParameters :: " + MessageClass.ErrMsg_DestFileName_Is_Null);
                    blValidateParameteres = false;
                }
                if (objGenericMsgItem == null)
                {
                    MessageClass.ObjLogger.Error("Methods->ValidateParameters :: " + MessageClass.ErrMsg_GenericItemObj_Is_Null);
                    blValidateParameteres = false;
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->ValidateParameters :: ", exe);
                MessageClass.ObjLogger.Error("Stack Trace :: " + exe.StackTrace);
            }
            finally
            {
                DestinationFolderPath = null;
                DestinationFileName = null;
                objGenericMsgItem = null;
            }
            return blValidateParameteres;
        }

        /// <summary>
        /// To Remove inalid chars from file path
        /// </summary>
        /// <param name="p_strFilePath"></param>
        /// <returns></returns>
        public static string RemoveInvalidCharsFromFilePath(string p_strFilePath)
        {
            string FilePath = p_strFilePath;
            string drive = null;
            string restFilePath = null;
            try
            {
                // The drive part is everything before the first backslash and is kept untouched,
                // so "C:" keeps its colon.
                drive = p_strFilePath.Substring(0, p_strFilePath.IndexOf("\\", 0));
                restFilePath = p_strFilePath.Substring(p_strFilePath.IndexOf("\\", 0));
                // Characters not allowed in paths become '_' in the rest of the path.
                foreach (char c in System.IO.Path.GetInvalidPathChars())
                {
                    restFilePath = restFilePath.Replace(c, '_');

                }
                // Also replaces the wildcard and reserved characters, including colons after the
                // drive, e.g. "C:\a:b?.msg" gives "C:\a_b_.msg".
                restFilePath = restFilePath.Replace("*", "_");
                restFilePath = restFilePath.Replace("\"", "_");
                restFilePath = restFilePath.Replace("?", "_");
                restFilePath = restFilePath.Replace("/", "_");
                restFilePath = restFilePath.Replace(">", "_");
                restFilePath = restFilePath.Replace("<", "_");
                restFilePath = restFilePath.Replace(":", "_");
            }
            catch (Exception exe)
            {
                // A path with no backslash throws in the first Substring; both parts stay null and
                // the result is an empty string.
                MessageClass.ObjLogger.Error("Methods->RemoveInvalidCharsFromFilePath :: " + exe.Message);
                MessageClass.ObjLogger.Error("StackTrace ::" + exe.StackTrace);
            }
            return drive + restFilePath;
        }


        /// <summary>
        /// To Validate and get the new file path
        /// </summary>
        /// <param name="p_strActualDestPath">Actual File path</param>
        /// <param name="DestinationFilePath">File Path need to be change</param>
        /// <returns>New File path other wise actual Actual File path</returns>
        internal string GetValidPathName(string p_strActualDestPath, string DestinationFilePath)
        {
            string strWorkingPathName = string.Empty;
            string strFileNameWithExt = string.Empty;
            string strFileName = string.Empty;
            string strTempFilePath = string.Empty;
            string strFolderWithOutFileName = string.Empty;
            string strPath = string.Empty;
            int intFolderFileNameNum = 0;

            try
            {
                // Cleans the path first so the splits below work on valid characters.
                DestinationFilePath = RemoveInvalidCharsFromFilePath(DestinationFilePath);

                // Holds the extension with its dot, e.g. ".html".
                strWorkingPathName = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf("."));
                strFileNameWithExt = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);
                strFolderWithOutFileName = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf("\\"));

                // Base name without extension, trimmed of spaces and dots, and cleaned of invalid
                // characters.
                strFileName = strFileNameWithExt.Substring(0, strFileNameWithExt.LastIndexOf('.')).Trim();
                strFileName = strFileName.Trim('.');
                strFileName = RemoveInvalidCharsFromFileName(strFileName);
                string startupFileName = strFileNameWithExt;

                string newFileName = strFileNameWithExt;

                // if attachment name is same as the folder name.
                if (strWorkingPathName.ToLower() == ".html")
                {
                    // An .html file is placed in a subfolder named after itself, e.g.
                    // "D:\Out\Page.html" goes to "D:\Out\Page\Page.html".
                    strTempFilePath = strFolderWithOutFileName + "\\" + strFileName + "\\" + strFileNameWithExt;
                }
                else
                {
                    strTempFilePath = strFolderWithOutFileName + "\\" + strFileNameWithExt;
                }

                // Over 255 characters the file moves into the issue folder under
                // p_strActualDestPath.
                if (strTempFilePath.Length > 255)
                {

                    // The static IssueFilePath is set here and compared further down to tell the
                    // issue folder apart from a normal one.
                    MessageClass.IssueFilePath = p_strActualDestPath + "\\" + MessageClass.IssueFileFolderName;

                    if (!Directory.Exists(MessageClass.IssueFilePath))
                        Directory.CreateDirectory(MessageClass.IssueFilePath);


                    strFileNameWithExt = strTempFilePath.Substring(strTempFilePath.LastIndexOf("\\") + 1).Trim();

                    strTempFilePath = MessageClass.IssueFilePath + "\\" + strFileNameWithExt;

                    // if after copying file to IssueFiles directory path length is again more than 255.
                    if (strTempFilePath.Length > 255)
                    {
                        // Still too long in the issue folder: cut to 248 characters, strip
                        // trailing dots and add the extension back, e.g. with ".html" the path
                        // ends at 253 characters.
                        strTempFilePath = strTempFilePath.Substring(0, 248).Trim();
                        strTempFilePath = strTempFilePath.Trim('.');
                        strTempFilePath += strWorkingPathName;
                    }

                    // Folder and name are taken again from the possibly cut path.
                    strFolderWithOutFileName = strTempFilePath.Substring(0, strTempFilePath.LastIndexOf("\\")).Trim();
                    strFileNameWithExt = strTempFilePath.Substring(strTempFilePath.LastIndexOf("\\") + 1).Trim();
                }

                //Check if directory exist with the same name as file name(without extension)
                if (strWorkingPathName.Equals(".html") || strWorkingPathName.Equals(".htm"))
                {
                    // For .html and .htm a fresh folder is made for the file; if "Page" exists,
                    // "Page(1)", "Page(2)" and so on are tried.
                    strFolderWithOutFileName = strTempFilePath.Substring(0, strTempFilePath.LastIndexOf("\\")).Trim();
                    strFolderWithOutFileName = strFolderWithOutFileName.Trim('.');
                    // Files in the issue folder get no folder of their own.
                    if (!strFolderWithOutFileName.Equals(MessageClass.IssueFilePath))
                    {
                        strPath = strFolderWithOutFileName;
                        while (Directory.Exists(strFolderWithOutFileName))
                        {
                            intFolderFileNameNum++;
                            strFolderWithOutFileName = strPath + "(" + intFolderFileNameNum.ToString() + ")";
                        }

                        try
                        {
                            // The file path is moved into the new folder only when creating it
                            // worked.
                            Directory.CreateDirectory(strFolderWithOutFileName);
                            strTempFilePath = strFolderWithOutFileName + "\\" + strFileNameWithExt;
                        }
                        catch (System.IO.IOException ioe)
                        {
                            // Disk full is reported through the event and the method goes on with
                            // the path built so far.
                            if (ioe.Message.Contains("There is not enough space on the disk"))
                            {
                                raiseEvent();

                            }
                        }
                    }
                }
                // The counter restarts for numbering the file name itself.
                intFolderFileNameNum = 0;
                // Adds "_n" until the name is free, each time built from the original name:
                // "Page.html" taken gives "Page_1.html", then "Page_2.html".
                while (true)
                {
                    try
                    {
                        strFileName = strFileNameWithExt.Substring(0, strFileNameWithExt.LastIndexOf("."));

                        // A free name ends the loop and is returned.
                        if (File.Exists(strTempFilePath))
                        {
                            intFolderFileNameNum++;
                            startupFileName = strFileName + "_" + intFolderFileNameNum.ToString();
                            strTempFilePath = strTempFilePath.Substring(0, strTempFilePath.LastIndexOf("\\")) + "\\" + startupFileName + strWorkingPathName;
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch (Exception err)
                    {
                        MessageClass.ObjLogger.Error("MailToPDFConvertor Class -> GetValidPathName() [while loop for file name]:: " + err.Message);
                        MessageClass.ObjLogger.Error("Stack Strace :: " + err.StackTrace);
                    }
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("MailToPDFConvertor Class -> GetValidPathName() :: " + exe.Message);
                MessageClass.ObjLogger.Error("Stack Strace :: " + exe.StackTrace);
            }

            return strTempFilePath;

        }


        /// <summary>
        /// To check If Embedded email is in attchment
        /// </summary>
        /// <param name="p_strEmlFilePath">EML File path</param>
        /// <param name="p_strTempFilePath">TempPath</param>
        /// <param name="p_strDestinationPath">FinalDestPath</param>
        /// <returns></returns>
        internal bool CheckEmbededAttachment(string p_strEmlFilePath, string p_strTempFilePath, string p_strDestinationPath, bool p_DiskFullInfo)
        {
            MailMessage objMailMessage = null;
            MsgConvert objConvertEml = null;
            ArrayList removeAttachmentID = null;
            ArrayList addAttachmentFiles = null;
            bool blIsEmbeddedEmail = false;
            // The license key is set on the static MsgConvert before any conversion.
            MsgConvert.LicenseKey = MessageClass.RegKey;

            try
            {
                removeAttachmentID = new ArrayList();
                addAttachmentFiles = new ArrayList();
                objMailMessage = new MailMessage();
                // MailBee parses the EML; a parse failure goes to the outer catch and returns
                // false, which makes ConvertMailToMSG fall back to plain EML conversion.
                objMailMessage.LoadMessage(p_strEmlFilePath);

                // Fetching the email from attachments if any....
                if (objMailMessage != null && objMailMessage.Attachments != null)
                {
                    for (int i = 0; i < objMailMessage.Attachments.Count; i++)
                    {

                        try
                        {

                            MailBee.Mime.Attachment objAttachment = objMailMessage.Attachments[i];

                            // Only attachments whose names end in lowercase ".eml" or ".msg" are
                            // handled; "X.EML" stays as an ordinary attachment.
                            if (objAttachment != null && objAttachment.Filename != null && (objAttachment.Filename.EndsWith(".eml") || objAttachment.Filename.EndsWith(".msg")))
                            {
                                byte[] byteAttachment = objAttachment.GetData();
                                if (byteAttachment != null)
                                {
                                    // Copies go into the temp storage folder.
                                    string stringAttachmentPath = p_strTempFilePath;
                                    System.Guid uId = System.Guid.NewGuid();
                                    // For .eml nothing is written under the GUID name; for .msg
                                    // the bytes are written there first.
                                    if (objAttachment.Filename.EndsWith(".eml"))
                                    {
                                        stringAttachmentPath = stringAttachmentPath + "\\" + uId.ToString() + ".eml";
                                    }
                                    else
                                    {
                                        stringAttachmentPath = stringAttachmentPath + "\\" + uId.ToString() + ".msg";
                                        if (!File.Exists(stringAttachmentPath))
                                            File.WriteAllBytes(stringAttachmentPath, byteAttachment);
                                    }

                                    // A second copy under the attachment's own cleaned name in the
                                    // same folder; this is the file added back later, so the
                                    // attachment keeps its name.
                                    string tempAttachPath = stringAttachmentPath;
                                    tempAttachPath = tempAttachPath.Remove(tempAttachPath.LastIndexOf("\\"));
                                    if (!String.IsNullOrEmpty(objAttachment.Filename))
                                    {
                                        tempAttachPath = tempAttachPath + "\\" + RemoveInvalidCharsFromFileName(objAttachment.Filename);
                                    }

                                    if (!String.IsNullOrEmpty(tempAttachPath))
                                    {
                                        if (tempAttachPath.EndsWith(".eml"))
                                        {
                                            // An existing file of that name is not overwritten.
                                            if (!File.Exists(tempAttachPath))
                                                File.WriteAllBytes(tempAttachPath, byteAttachment);
                                        }
                                        else if (tempAttachPath.EndsWith(".msg"))
                                        {
                                            if (!File.Exists(tempAttachPath))
                                                File.WriteAllBytes(tempAttachPath, byteAttachment);
                                        }
                                    }
                                    // The index is kept for removal and the named copy for adding
                                    // back.
                                    removeAttachmentID.Add(i);
                                    addAttachmentFiles.Add(tempAttachPath);
                                    // The GUID copy is dropped; only the named copy remains.
                                    if (File.Exists(stringAttachmentPath))
                                        File.Delete(stringAttachmentPath);

                                    byteAttachment = null;
                                    tempAttachPath = null;
                                    objConvertEml = null;
                                    stringAttachmentPath = null;
                                }
                            }
                        }
                        catch (Exception err)
                        {
                            MessageClass.ObjLogger.Error("In attachment loop 1st");
                            MessageClass.ObjLogger.Error(err.Message);
                            MessageClass.ObjLogger.Error(err.StackTrace);
                        }
                    }

                    // When no .eml or .msg attachment was found, nothing is written and false is
                    // returned, so the caller converts the EML with EmlToMsg instead.
                    if (removeAttachmentID.Count > 0)
                    {
                        int attachmentCount = objMailMessage.Attachments.Count;
                        // Removes from the end so the lower indexes stay valid, e.g. removing 1
                        // and 3 out of five takes index 3 first, then 1.
                        for (int i = attachmentCount - 1; i >= 0; i--)
                        {
                            try
                            {
                                if (removeAttachmentID.Contains(i))
                                {
                                    objMailMessage.Attachments.RemoveAt(i);
                                }
                            }
                            catch (Exception err)
                            {
                                MessageClass.ObjLogger.Error("In attachment loop 2nd");
                                MessageClass.ObjLogger.Error(err.Message);
                                MessageClass.ObjLogger.Error(err.StackTrace);
                            }
                        }

                        // Each copy is attached from disk and deleted right after the Add call.
                        for (int i = 0; i < addAttachmentFiles.Count; i++)
                        {
                            try
                            {
                                string attachmentPath = (string)addAttachmentFiles[i];
                                objMailMessage.Attachments.Add(attachmentPath);
                                if (File.Exists(attachmentPath))
                                    File.Delete(attachmentPath);

                                attachmentPath = null;
                            }
                            catch (Exception err)
                            {
                                MessageClass.ObjLogger.Error("In attachment loop 3rd");
                                MessageClass.ObjLogger.Error(err.Message);
                                MessageClass.ObjLogger.Error(err.StackTrace);
                            }
                        }


                        objConvertEml = new MsgConvert();

                        // A free target is written directly; a taken one gets the first free
                        // "Name(n).msg".
                        if (!File.Exists(p_strDestinationPath))
                        {
                            // At most one attempt: success and failure both break. A false disk
                            // flag skips the write and the result stays false.
                            while (p_DiskFullInfo)
                            {
                                try
                                {
                                    objConvertEml.MailMessageToMsg(objMailMessage, p_strDestinationPath);
                                    blIsEmbeddedEmail = true;
                                    break;
                                }
                                catch (Exception exdisk)
                                {
                                    // Disk full raises the event; any other error just ends the
                                    // attempt with false.
                                    if (exdisk.Message.Contains("There is not enough space on the disk"))
                                    {
                                        raiseEvent();
                                        blIsEmbeddedEmail = false;
                                    }
                                    break;
                                }
                            }
                        }
                        else
                        {
                            string tempPath = p_strDestinationPath;
                            // Removes the first ".msg" occurrence, e.g. "D:\Out\Plan.msg" becomes
                            // "D:\Out\Plan", then "Plan(1).msg", "Plan(2).msg" and so on are
                            // checked.
                            tempPath = tempPath.Remove(tempPath.IndexOf(".msg"), 4);
                            int counter = 0;
                            // The empty loop only counts up; counter ends at the first free
                            // number.
                            while (File.Exists(tempPath + "(" + ++counter + ").msg"))
                            {
                            }
                            tempPath = tempPath + "(" + counter + ").msg";

                            while (p_DiskFullInfo)
                            {
                                try
                                {
                                    objConvertEml.MailMessageToMsg(objMailMessage, tempPath);
                                    blIsEmbeddedEmail = true;
                                    break;
                                }
                                catch (Exception exdisk)
                                {
                                    if (exdisk.Message.Contains("There is not enough space on the disk"))
                                    {
                                        raiseEvent();
                                        blIsEmbeddedEmail = false;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exe)
            {
                // Disk full anywhere in the method raises the event; every exception leads to
                // false.
                if (exe.Message.Contains("There is not enough space on the disk"))
                {
                    this.raiseEvent();
                    blIsEmbeddedEmail = false;
                }
                blIsEmbeddedEmail = false;
                MessageClass.ObjLogger.Error(exe.Message);
                MessageClass.ObjLogger.Error(exe.StackTrace);
            }
            finally
            {
                objMailMessage = null;
                objConvertEml = null;
                removeAttachmentID = null;
                addAttachmentFiles = null;

            }
            return blIsEmbeddedEmail;
        }

        /// <summary>
        /// To Convert EML 2 MSG
        /// </summary>
        /// <param name="EMLFilePath">EMLFILE PATH</param>
        /// <param name="MSGFilePath">MSGNAME</param>
        /// <returns></returns>
        public bool ConvertEmlToMSG(string EMLFilePath, ref string MSGFilePath, bool p_DiskFullInfo)
        {
            MsgConvert objConvert = null;
            string RenameMSGFilePath = null;

            bool getStatusOfMSG = false;

            try
            {
                // A missing EML gives false without a log entry.
                if (!File.Exists(EMLFilePath))
                    return false;
                objConvert = new MsgConvert();

                // Asks MsgConvert for Unicode .msg output.
                objConvert.MsgAsUnicode = true;
                try
                {
                    // Numbers the target before writing, so an existing file is not overwritten.
                    RenameMSGFilePath = GetNewFilePathIfFileAlreadyExists(MSGFilePath);

                    // One attempt at most: both outcomes break. A false disk flag skips the write
                    // and false is returned.
                    while (p_DiskFullInfo)
                    {
                        try
                        {
                            objConvert.EmlToMsg(EMLFilePath, RenameMSGFilePath);
                            getStatusOfMSG = true;
                            // The ref parameter reports the path actually written, e.g.
                            // "Plan(1).msg".
                            MSGFilePath = RenameMSGFilePath;
                            break;
                        }
                        catch (Exception exdisk)
                        {
                            // Disk full raises the event; any other error ends the attempt with
                            // false, without a log entry.
                            if (exdisk.Message.Contains("There is not enough space on the disk"))
                            {
                                raiseEvent();
                                getStatusOfMSG = false;
                            }
                            break;
                        }
                    }
                }
                catch (System.IO.IOException ioe)
                {
                    // Disk full raises the event; then the free space on the target drive is
                    // checked.
                    if (ioe.Message.Contains("There is not enough space on the disk"))
                    {
                        raiseEvent();
                        getStatusOfMSG = false;
                    }
                    System.IO.DriveInfo dri = new DriveInfo(Path.GetPathRoot(RenameMSGFilePath));
                    // Free space in whole megabytes: the integer division happens before the float
                    // conversion, so 10 485 759 bytes gives 9.
                    float freemb = dri.AvailableFreeSpace / 1048576;
                    // Under 10 MB: raiseEvent runs on a new thread, this thread waits on
                    // m_objAutoReset, and then the conversion is tried once more with a newly
                    // numbered path.
                    if (freemb < 10)
                    {
                        System.Threading.Thread thr = new System.Threading.Thread(new System.Threading.ThreadStart(raiseEvent));
                        thr.Start();
                        // Blocks until another party sets the event; Reset then returns it to
                        // unsignalled.
                        m_objAutoReset.WaitOne();
                        m_objAutoReset.Reset();
                        RenameMSGFilePath = GetNewFilePathIfFileAlreadyExists(MSGFilePath);
                        objConvert.EmlToMsg(EMLFilePath, RenameMSGFilePath);
                    }
                }
            }
            catch (Exception exe)
            {

                MessageClass.ObjLogger.Error("MSGConvertor Class -> ConvertEMLToMSG :: " + exe.Message);
                MessageClass.ObjLogger.Error("Stack Strace :: " + exe.StackTrace);
                // Any other exception is logged and reported as failure.
                getStatusOfMSG = false;
            }
            finally
            {
                objConvert = null;
            }
            return getStatusOfMSG;
        }


        /// <summary>
        /// To trim the given number of chars from the file name, keeping its extension
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        private string TrimNCharsInFileName(string FileName, int NumOfCharsToTrim)
        {
            string NewFileName = null;
            try
            {
                if (!string.IsNullOrEmpty(FileName))
                {
                    // Extension from the last dot; with no dot LastIndexOf gives -1, Substring(-1)
                    // throws, and null is returned.
                    string FileExtension = FileName.Substring(FileName.LastIndexOf('.'));
                    string fName = null;
                    if (FileName.Contains("."))
                    {
                        fName = FileName.Substring(0, FileName.LastIndexOf('.'));
                        // The name must be longer than the trim count: "Report(1).msg" minus 3
                        // gives "Report.msg", while "ab.msg" minus 3 comes back unchanged.
                        if (fName.Length > NumOfCharsToTrim)
                            NewFileName = fName.Substring(0, fName.Length - NumOfCharsToTrim) + FileExtension;
                        else
                            return FileName;
                    }
                    else
                        NewFileName = FileName;
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods -> TrimNCharsInFileName :: Error due to  " + exe.Message);
                MessageClass.ObjLogger.Error("Stack Strace :: " + exe.StackTrace);
            }
            return NewFileName;
        }

        /// <summary>
        /// Older way to trim the given number of chars from the file name
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        private string TrimNCharsInFileName_old(string FileName, int NumOfCharsToTrim)
        {
            string NewFileName = null;
            try
            {
                if (!string.IsNullOrEmpty(FileName))
                {
                    string fileExtension = FileName.Substring(FileName.LastIndexOf('.'));
                    string fileNameWithoutExtension = FileName.Substring(0, FileName.LastIndexOf('\\'));
                    NewFileName = NewFileName.Substring(0, NewFileName.Length - NumOfCharsToTrim);
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods -> TrimNCharsInFileName :: Error due to  " + exe.Message);
                MessageClass.ObjLogger.Error("Stack Strace :: " + exe.StackTrace);
            }
            return NewFileName;
        }

        /// <summary>
        ////// get the path of a temporary eml file for storing the contents of the eml file loaded from Body
        /// </summary>
        /// <param name="f_strEmlFilePathWithAddDemoLimitation"></param>
        internal void GetTempEmlFileName(ref string f_strEmlFilePathWithAddDemoLimitation)
        {
            string temp = "";
            try
            {
                // Keeps the folder of the given path and swaps the name for a new GUID, e.g.
                // "T\a.eml" becomes "T\<guid>.eml".
                temp = Path.GetDirectoryName(f_strEmlFilePathWithAddDemoLimitation);
                f_strEmlFilePathWithAddDemoLimitation = temp + "\\" + System.Guid.NewGuid().ToString() + ".eml";
            }
            catch (Exception exe)
            {
                // On error the ref argument keeps its original value.
                MessageClass.ObjLogger.Error("Methods->GetTempEmlFileName :: " + exe.Message);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
        }

        /// <summary>
        /// To phrase internation added to every text and add demo text in front of every body
        /// </summary>
        /// <param name="f_objChilKatMailobj"></param> 
        internal void ParserForBodyReplacer(ref Email f_objChilKatMailobj)
        {
            int bodystart = 0;
            string body = null;
            try
            {
                // Only the HTML body is changed; when it is null or empty the body is replaced by
                // a page holding just the notice.
                body = f_objChilKatMailobj.GetHtmlBody();

                if (!string.IsNullOrEmpty(body))
                {
                    // The notice goes right after the first "<body>" (6 characters) and again
                    // before the last "</body>". A tag with attributes, such as "<body class=x>",
                    // doesn't match and falls to the next case.
                    if (body.Contains("<body>"))
                    {
                        bodystart = body.IndexOf("<body>");
                        if (!string.IsNullOrEmpty(MessageClass.DEMO_HTML_TEXT))
                            body = body.Insert(bodystart + 6, MessageClass.DEMO_HTML_TEXT);

                        // Searched after the first insert, so the position already accounts for
                        // the added text.
                        bodystart = body.LastIndexOf("</body>");
                        body = body.Insert(bodystart, MessageClass.DEMO_HTML_TEXT);
                    }
                    else if (body.Contains("<head>"))
                    {
                        // Same placement inside "<head>" when there is no plain "<body>" tag.
                        bodystart = body.IndexOf("<head>");
                        if (!string.IsNullOrEmpty(MessageClass.DEMO_HTML_TEXT))
                            body = body.Insert(bodystart + 6, MessageClass.DEMO_HTML_TEXT);

                        bodystart = body.LastIndexOf("</head>");
                        body = body.Insert(bodystart, MessageClass.DEMO_HTML_TEXT);
                    }
                    else
                    {
                        // No recognized tag: the notice is put before and after the whole body.
                        body = MessageClass.DEMO_HTML_TEXT + body + MessageClass.DEMO_HTML_TEXT;
                    }
                }
                else
                {
                    // Empty body: a page with only the notice.
                    body = "<html><body>" + MessageClass.DEMO_HTML_TEXT + "</html></body>";
                }
                // Writes the changed body back to the Chilkat email; the caller saves it to a new
                // file.
                f_objChilKatMailobj.SetHtmlBody(body);
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->ParserForBodyReplacer :: " + exe.Message);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
        }

        /// <summary>
        /// To Convert EMLToMSG with Aspose
        /// </summary>
        /// <param name="EMLFilePath">EML path</param>
        /// <param name="MSGFilePath">MSG Path</param>
        /// <param name="f_SuccessToCreate">Successfull or not</param>
        /// <returns></returns>
        private static bool ConvertEmlToMSGWithAspose(string EMLFilePath, string MSGFilePath, bool f_SuccessToCreate)
        {
            // Aspose route: loads the EML, turns it into a MAPI message and saves it. There is no
            // catch here, so any error reaches the caller.
            Aspose.Email.MailMessage objEmail = null;
            Aspose.Email.Mapi.MapiMessage objMapiMessage = null;

            // Invalid path characters after the drive are replaced first.
            MSGFilePath = RemoveInvalidCharsFromFilePath(MSGFilePath);
            objEmail = Aspose.Email.MailMessage.Load(EMLFilePath);
            objMapiMessage = Aspose.Email.Mapi.MapiMessage.FromMailMessage(objEmail);

            objMapiMessage.Save(MSGFilePath);
            // f_SuccessToCreate is a value parameter; the result reaches the caller only through
            // the return value.
            f_SuccessToCreate = true;


            return f_SuccessToCreate;
        }

        /// <summary>
        /// To Raise the Disk full event
        /// </summary>
        private void raiseEvent()
        {
            try
            {
                // With no subscriber nothing happens; exceptions thrown by a handler are logged
                // and not passed on.
                if (eDriveFullInfo != null)
                    eDriveFullInfo();
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->raiseEvent :: " + exe.Message);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
        }

        /// <summary>
        /// To check if minimum space is available at destination
        /// </summary>
        /// <param name="DestinationFolderPath"></param>
        public void checkIfMinimumSpaceAvailableAtDestination(string DestinationFolderPath, int f_SizeOfOBJ)
        {
            try
            {
                // f_SizeOfOBJ is the number of bytes needed, e.g. the size of the EML about to be
                // converted.
                int FreeSize = f_SizeOfOBJ;

                string DestRootDrive = null;
                System.IO.DriveInfo Destdrive = null;

                if (!string.IsNullOrEmpty(DestinationFolderPath))
                {
                    // The drive root, such as "D:\"; an empty folder path leaves it null,
                    // DriveInfo then throws, and that is only logged.
                    DestRootDrive = Path.GetPathRoot(DestinationFolderPath);
                }

                Destdrive = new DriveInfo(DestRootDrive);

                // A shortage raises the event and also sets the writer's static flag directly, so
                // DiskFullInfo turns false unless continuing is allowed.
                if (Convert.ToInt64(Destdrive.AvailableFreeSpace) < FreeSize)
                {
                    this.raiseEvent();
                    MailToMSGConverter.m_ExportFaildDueToDriveFullError = true;
                }

                if (Destdrive != null)
                {
                    Destdrive = null;
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->checkIfMinimumSpaceAvailableAtDestination :: ", exe);
                MessageClass.ObjLogger.Error("Stack Trace :: " + exe.StackTrace);
            }
        }

        /// <summary>
        /// To remove invalid char from File name
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            string s = filename;
            try
            {
                // Every character not allowed in file names, backslash and colon included, becomes
                // '_'. A null name throws on Replace, is logged, and null is returned.
                foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                {
                    s = s.Replace(c, '_');
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->RemoveInvalidCharsFromFileName :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            return s;
        }

        /// <summary>
        /// To check if the file is long
        /// </summary>
        /// <param name="DestinationFilePath"></param>
        /// <returns></returns>
        internal bool IsLongFilePath(string DestinationFilePath)
        {
            bool LongPath = false;
            try
            {
                if (!string.IsNullOrEmpty(DestinationFilePath))
                {
                    // The limit is 254: a 255-character path counts as long; null or empty never
                    // does.
                    if (DestinationFilePath.Length > 254)
                    {
                        LongPath = true;
                    }
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->IsLongFilePath :: ", exe);
            }
            finally
            {
                DestinationFilePath = null;
            }
            return LongPath;
        }


        /// <summary>
        /// Returns only a file name, without folder, that doesn't exist yet in the folder of the
        /// given path.
        /// </summary>
        internal string GetNewFileName(string FilePath)
        {
            string NewFileName = null;
            int i = 0;
            string fullpath = null;
            try
            {
                // Orders callers on this instance; the name is only checked, not reserved, and the
                // file is created later by the caller.
                lock (m_Lock)
                {
                    // Without a backslash in the path the result is null.
                    if (!string.IsNullOrEmpty(FilePath) && FilePath.Contains("\\"))
                    {
                        fullpath = FilePath.Substring(0, FilePath.LastIndexOf('\\'));
                        fullpath = fullpath.TrimEnd('\\');

                        string FileName = Path.GetFileNameWithoutExtension(FilePath);
                        string FileNameExtension = Path.GetExtension(FilePath);
                        if (!string.IsNullOrEmpty(FileNameExtension))
                        {
                            // Path.GetExtension already includes the dot; one is added only when
                            // it is missing.
                            if (!FileNameExtension.Contains("."))
                            {
                                FileNameExtension = "." + FileNameExtension;
                            }
                        }
                        string TempFileName = FileName;
                        NewFileName = FileName;

                        // Tries "Plan.msg", then "Plan(1).msg", "Plan(2).msg" and so on, each
                        // built from the original name.
                        while (System.IO.File.Exists(fullpath.TrimEnd('\\') + "\\" + TempFileName + FileNameExtension))
                        {
                            i++;
                            TempFileName = FileName + "(" + i.ToString() + ")";
                        }
                        NewFileName = TempFileName + FileNameExtension;
                    }
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->GetNewFileName :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: ", exe);
            }
            return NewFileName;
        }

        /// <summary>
        /// Saves the given EML as .msg at the item's destination; returns false on missing
        /// parameters or when both attempts fail.
        /// </summary>
        internal bool ConvertMailToMSG(CreateParams ObjParams, out string SavedFilePath, string EmlFilePath, bool p_TakDiaskFull)
        {
            bool blVALIDATE_PASSED = false;
            string SAVED_FILE_PATH = null;
            SavedFilePath = null;
            bool IS_PATH_ErorThrown = false;
            try
            {
                // All three values must be set; a missing one returns false with SavedFilePath
                // null.
                blVALIDATE_PASSED = ValidateParameters(ObjParams.DestinationFolderPath, ObjParams.DestinationFileNameWithoutExtension, ObjParams.objGenericMsgItem);

                if (!blVALIDATE_PASSED)
                {
                    return blVALIDATE_PASSED;
                }


                // The cleaned name is written back into ObjParams, so the paths and the rename
                // report below use it.
                ObjParams.DestinationFileNameWithoutExtension = RemoveInvalidCharsFromFileName(ObjParams.DestinationFileNameWithoutExtension);


                #region Convert Full Path

                IS_PATH_ErorThrown = false;

                // First attempt: destination folder, shortening in place; the out flag tells
                // whether the path was changed.
                SAVED_FILE_PATH = GetShortFilePathIfExceedsLongPath(ObjParams.ShortFolderPath, ObjParams.DestinationFolderPath.TrimEnd('\\') + "\\" + ObjParams.DestinationFileNameWithoutExtension + MessageClass.FileExtension, false, out IS_PATH_ErorThrown);

                // A mail with .eml or .msg attachments is rebuilt with those attached as files and
                // saved here; otherwise this returns false and EmlToMsg below does the work.
                blVALIDATE_PASSED = CheckEmbededAttachment(EmlFilePath, ObjParams.TempStorageFolderPath, SAVED_FILE_PATH, p_TakDiaskFull);

                if (!blVALIDATE_PASSED)
                {
                    // The ref argument is updated with any "(n)" name.
                    blVALIDATE_PASSED = this.ConvertEmlToMSG(EmlFilePath, ref SAVED_FILE_PATH, p_TakDiaskFull);
                }



                #endregion



                #region  Convert Short Path

                // The second attempt runs only when the first failed and a short folder is set;
                // true sends the file straight to the issue folder.
                if (!blVALIDATE_PASSED)
                {
                    if (!string.IsNullOrEmpty(ObjParams.ShortFolderPath))
                    {
                        IS_PATH_ErorThrown = false;

                        SAVED_FILE_PATH = GetShortFilePathIfExceedsLongPath(ObjParams.ShortFolderPath, ObjParams.DestinationFolderPath.TrimEnd('\\') + "\\" + ObjParams.DestinationFileNameWithoutExtension + MessageClass.FileExtension, true, out IS_PATH_ErorThrown);

                        blVALIDATE_PASSED = CheckEmbededAttachment(EmlFilePath, ObjParams.TempStorageFolderPath, SAVED_FILE_PATH, p_TakDiaskFull);

                        if (!blVALIDATE_PASSED)
                        {
                            blVALIDATE_PASSED = this.ConvertEmlToMSG(EmlFilePath, ref SAVED_FILE_PATH, p_TakDiaskFull);
                        }


                    }
                }

                #endregion

                // The last path tried is handed back even when saving failed.
                SavedFilePath = SAVED_FILE_PATH;
                // A changed path is reported only when the save succeeded.
                if (IS_PATH_ErorThrown && blVALIDATE_PASSED)
                {
                    ExportFileInfo efi = new ExportFileInfo();
                    efi.OriginalFileName = ObjParams.DestinationFolderPath.TrimEnd('\\') + "\\" + ObjParams.DestinationFileNameWithoutExtension + MessageClass.FileExtension;
                    efi.ChangedFileName = SAVED_FILE_PATH;

                    if (eOnLongPathToExport != null)
                    {
                        eOnLongPathToExport(efi);
                    }
                }



            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->convertMailToMSG :: ", exe);
                MessageClass.ObjLogger.Error("Stack Strace :: " + exe.StackTrace);
            }
            finally
            {
                ObjParams = null;
                // Clearing the local in finally doesn't touch SavedFilePath, which already holds
                // the value.
                SAVED_FILE_PATH = null;
            }
            return blVALIDATE_PASSED;
        }

        /// <summary>
        /// Same two-attempt flow as ConvertMailToMSG, but without the embedded-attachment step,
        /// without cleaning the name, and without the rename event.
        /// </summary>
        internal bool ConvertContactToMSG(CreateParams ObjParams, out string SavedFilePath, string EmlFilePath, bool p_DIskFullInfo)
        {

            bool blVALIDATE_PASSED = false;
            bool p_DiskFullInfo = p_DIskFullInfo;
            string SAVED_FILE_PATH = null;
            SavedFilePath = null;
            bool IS_PATH_ErorThrown = false;
            try
            {
                // A missing folder, name or item returns false before any file work.
                blVALIDATE_PASSED = ValidateParameters(ObjParams.DestinationFolderPath, ObjParams.DestinationFileNameWithoutExtension, ObjParams.objGenericMsgItem);

                if (!blVALIDATE_PASSED)
                {
                    return blVALIDATE_PASSED;
                }

                #region Convert Full Path

                IS_PATH_ErorThrown = false;
                // First attempt: the name in its own folder, shortened in place when too long.
                SAVED_FILE_PATH = GetShortFilePathIfExceedsLongPath(ObjParams.ShortFolderPath, ObjParams.DestinationFolderPath.TrimEnd('\\') + "\\" + ObjParams.DestinationFileNameWithoutExtension + MessageClass.FileExtension, false, out IS_PATH_ErorThrown);
                blVALIDATE_PASSED = this.ConvertEmlToMSG(EmlFilePath, ref SAVED_FILE_PATH, p_DiskFullInfo);


                #endregion


                #region Convert Short path

                // The second attempt runs even without a short folder; ProcessLongPath then uses
                // the file's own folder.
                if (!blVALIDATE_PASSED)
                {
                    IS_PATH_ErorThrown = false;

                    SAVED_FILE_PATH = GetShortFilePathIfExceedsLongPath(ObjParams.ShortFolderPath, ObjParams.DestinationFolderPath.TrimEnd('\\') + "\\" + ObjParams.DestinationFileNameWithoutExtension + MessageClass.FileExtension, true, out IS_PATH_ErorThrown);
                    blVALIDATE_PASSED = this.ConvertEmlToMSG(EmlFilePath, ref SAVED_FILE_PATH, p_DiskFullInfo);
                }
                #endregion

                // The last path tried is handed back, whether or not the save worked.
                SavedFilePath = SAVED_FILE_PATH;
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->convertMailToMSG :: ", exe);
                MessageClass.ObjLogger.Error("Stack Strace :: " + exe.StackTrace);
            }
            finally
            {
                ObjParams = null;
                SAVED_FILE_PATH = null;
            }
            return blVALIDATE_PASSED;
        }

        internal string CreateFolderForTempStoringEmlFiles(string TempStoragePath, out bool FolderCreated)
        {
            string TempEmlFolderPath = null;
            FolderCreated = false;
            try
            {
                // Subfolder "<TempStoragePath>\<TempEmlFolderName>"; null when it couldn't be
                // created.
                TempEmlFolderPath = CreateFolder(TempStoragePath, MessageClass.TempEmlFolderName, out FolderCreated);
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->CreateFolderForTempStoringEmlFiles :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            finally
            {
                TempStoragePath = null;
            }

            return TempEmlFolderPath;
        }

        /// <summary>
        /// Chilkat route: an HTML body plus attachments, saved under a GUID name in the given temp
        /// EML folder.
        /// </summary>
        internal string CreateTemporaryEmlFileWithHtmlBody(string HtmlString, ArrayList Attachments, string TempStorageFolderPath, string TemporaryEmlStorageFolderPath, string FileNameWithoutExtension, out bool FileCreated)
        {
            string EmlFilePath = null;
            Chilkat.Email ObjEmail = null;
            FileCreated = false;
            try
            {
                ObjEmail = new Chilkat.Email();

                // The HTML goes in as an alternative body part.
                ObjEmail.AddHtmlAlternativeBody(HtmlString);
                // The Chilkat overload is picked by the ref parameter type.
                AddAttachments(ref ObjEmail, Attachments, TempStorageFolderPath);

                // A GUID name, so rendered items never write over each other's EML.
                EmlFilePath = TemporaryEmlStorageFolderPath.TrimEnd('\\') + "\\" + System.Guid.NewGuid().ToString() + ".eml";

                ObjEmail.SaveEml(EmlFilePath);
                // FileCreated turns true once SaveEml returns without an exception.
                FileCreated = true;

            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->CreateTemporaryEmlFileWithHtmlBody :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            finally
            {
                if (ObjEmail != null)
                {
                    ObjEmail = null;
                }
                HtmlString = null;
                TemporaryEmlStorageFolderPath = null;
                FileNameWithoutExtension = null;
                Attachments = null;
            }

            // On an exception the path may already be set while FileCreated is false, so callers
            // go by FileCreated.
            return EmlFilePath;
        }

        /// <summary>
        /// MailBee overload: embedded mails go through AddEmbededAttachment, other attachments are
        /// added as Base64 data under their own name and content ID.
        /// </summary>
        internal void AddAttachments(ref MailMessage objEmail, ArrayList Attachments, string TempStorageFolderPath)
        {
            try
            {
                if (Attachments != null && Attachments.Count > 0)
                {
                    //Here we are adding attachments to file
                    for (int i = 0; i < Attachments.Count; i++)
                    {
                        try
                        {
                            // Null entries are skipped; an entry of another type fails the cast,
                            // is logged, and the loop goes on.
                            if (Attachments[i] != null)
                            {
                                Attachment objAttachment = (Attachment)Attachments[i];
                                string attachmentName = objAttachment.FileName;

                                if (objAttachment != null && objAttachment.IsEmbeded)
                                {
                                    string extension = System.IO.Path.GetExtension(attachmentName);
                                    if (string.IsNullOrEmpty(extension))
                                        attachmentName += ".eml";

                                    // An embedded mail is attached as a converted .msg named after
                                    // its subject.
                                    AddEmbededAttachment(ref objEmail, objAttachment, TempStorageFolderPath);
                                    extension = null;
                                }
                                else
                                    objEmail.Attachments.Add(GetAttachmentBytes(objAttachment, TempStorageFolderPath), attachmentName, objAttachment.ContentID, null, null, NewAttachmentOptions.None, MailTransferEncoding.Base64);
                                attachmentName = null;
                                objAttachment = null;
                            }
                        }
                        catch (Exception exe)
                        {
                            // A failing attachment is logged and the others are still added.
                            MessageClass.ObjLogger.Error("Methods->AddAttachments :: while adding attachement to chilkat", exe);
                            MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
                        }
                    }
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->AddAttachments :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            finally
            {
                Attachments = null;
                TempStorageFolderPath = null;
            }
        }

        /// <summary>
        /// Turns an embedded Mail into an EML, converts it to .msg named after its subject,
        /// attaches it, and deletes the temp files.
        /// </summary>
        private void AddEmbededAttachment(ref MailMessage objEmail, Attachment objAttachment, string TempStorageFolderPath)
        {
            byte[] attachBytes = new byte[255];
            object objEmbeddedAttachment = null;
            Mail objEmbeddedMessage = null;
            MailManipulator objMySqlSave;
            // The license key is set on the static MsgConvert before converting.
            MsgConvert.LicenseKey = MessageClass.RegKey;
            MsgConvert objMsgConvert = null;
            try
            {
                objEmbeddedAttachment = objAttachment.EmbeddedMessage;
                objMsgConvert = new MsgConvert();
                if (objEmbeddedAttachment != null)
                {
                    string stringTempMsgPath = null;

                    bool blEmlCreatedSuccessfully = false;

                    // Compares the exact lowercased type name, so only Mail itself passes, not a
                    // subclass; anything else is logged and skipped.
                    if (objEmbeddedAttachment.GetType().ToString().ToLower().Equals("torteza.sysmessagingitems.mail"))
                        objEmbeddedMessage = (Mail)objEmbeddedAttachment;
                    else
                    {
                        MessageClass.ObjLogger.Error("Attachment type different");
                        return;
                    }

                    objMySqlSave = new MailManipulator();

                    // Uses the mail's own EML path when it has one, otherwise a GUID-named EML in
                    // the temp folder.
                    if (string.IsNullOrEmpty(objEmbeddedMessage.m_strEMLFilePath))
                    {
                        string uniqueID = System.Guid.NewGuid().ToString();
                        stringTempMsgPath = TempStorageFolderPath.TrimEnd('\\') + "\\" + uniqueID + ".eml";
                        blEmlCreatedSuccessfully = objMySqlSave.convertEmailItemToEml(ref objEmbeddedMessage, stringTempMsgPath, TempStorageFolderPath);
                    }
                    else
                        blEmlCreatedSuccessfully = objMySqlSave.convertEmailItemToEml(ref objEmbeddedMessage, objEmbeddedMessage.m_strEMLFilePath, TempStorageFolderPath);


                    if (blEmlCreatedSuccessfully)
                    {
                        string ConvertedFilePAth = null;
                        if (string.IsNullOrEmpty(objEmbeddedMessage.m_strEMLFilePath))
                        {
                            attachBytes = System.IO.File.ReadAllBytes(stringTempMsgPath);
                            ConvertedFilePAth = stringTempMsgPath;
                        }
                        else
                        {
                            attachBytes = System.IO.File.ReadAllBytes(objEmbeddedMessage.m_strEMLFilePath);
                            ConvertedFilePAth = objEmbeddedMessage.m_strEMLFilePath;
                        }

                        string FolderSafeFileName = null;
                        if (string.IsNullOrEmpty(objEmbeddedMessage.Subject))
                            FolderSafeFileName = "No Subject";
                        else
                            FolderSafeFileName = objEmbeddedMessage.Subject;

                        FolderSafeFileName = RemoveInvalidCharsFromFileName(FolderSafeFileName);

                        // Named after the subject, e.g. "Budget: Q3" gives "Budget_ Q3.msg"; two
                        // embedded mails with the same subject get the same temp name.
                        string resultFile = TempStorageFolderPath.TrimEnd('\\') + "\\" + FolderSafeFileName + ".msg";
                        objMsgConvert.EmlToMsg(ConvertedFilePAth, resultFile);

                        // The converted file is attached from disk and then deleted; delete errors
                        // are ignored.
                        objEmail.Attachments.Add(resultFile);
                        try
                        {
                            if (!string.IsNullOrEmpty(resultFile))
                                if (System.IO.File.Exists(resultFile))
                                    System.IO.File.Delete(resultFile);
                        }
                        catch { }
                        ConvertedFilePAth = null;
                        resultFile = null;
                    }
                    try
                    {
                        // Only the GUID EML is deleted; a mail's own EML file is left in place.
                        if (!string.IsNullOrEmpty(stringTempMsgPath))
                            if (System.IO.File.Exists(stringTempMsgPath))
                                System.IO.File.Delete(stringTempMsgPath);
                    }
                    catch { }

                }
            }
            catch (Exception excep)
            {
                MessageClass.ObjLogger.Error("Methods->AddEmbededAttachment :: ", excep);
                MessageClass.ObjLogger.Error("StackTrace :: " + excep.StackTrace);
            }
            finally
            {
                objEmbeddedAttachment = null;
                objEmbeddedMessage = null;
                objMySqlSave = null;
            }
        }

        /// <summary>
        /// To create a temporary EML file with the html body, using Chilkat or MailBee
        /// </summary>
        /// <param name="HtmlString"></param>
        /// <param name="Attachments"></param>
        /// <param name="TempStorageFolderPath"></param>
        /// <param name="TemporaryEmlStorageFolderPath"></param>
        /// <param name="FileNameWithoutExtension"></param>
        /// <param name="FileCreated"></param>
        /// <param name="p_blUsingChilkat"></param>
        /// <returns></returns>
        internal string CreateTemporaryEmlFileWithHtmlBody(string HtmlString, ArrayList Attachments, string TempStorageFolderPath, string TemporaryEmlStorageFolderPath, string FileNameWithoutExtension, out bool FileCreated, bool p_blUsingChilkat)
        {

            // true hands over to the Chilkat overload; false builds the EML with MailBee.
            if (p_blUsingChilkat)
                return CreateTemporaryEmlFileWithHtmlBody(HtmlString, Attachments, TempStorageFolderPath, TemporaryEmlStorageFolderPath, FileNameWithoutExtension, out FileCreated);


            string EmlFilePath = null;
            FileCreated = false;
            try
            {
                MailMessage ObjEmail = null;
                ObjEmail = new MailMessage();
                // MailBee: the HTML becomes the body text.
                ObjEmail.BodyHtmlText = HtmlString;
                AddAttachments(ref ObjEmail, Attachments, TempStorageFolderPath);

                EmlFilePath = TemporaryEmlStorageFolderPath.TrimEnd('\\') + "\\" + System.Guid.NewGuid().ToString() + ".eml";

                // FileCreated turns true once SaveMessage returns without an exception.
                ObjEmail.SaveMessage(EmlFilePath);
                FileCreated = true;

                if (ObjEmail != null)
                {
                    ObjEmail = null;
                }

            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->CreateTemporaryEmlFileWithHtmlBody :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            finally
            {
                HtmlString = null;
                TemporaryEmlStorageFolderPath = null;
                FileNameWithoutExtension = null;
                Attachments = null;
            }

            return EmlFilePath;
        }

        /// <summary>
        /// Chilkat overload: same loop as the MailBee one; plain attachments go in as data under
        /// their file name.
        /// </summary>
        internal void AddAttachments(ref Email objEmail, ArrayList Attachments, string TempStorageFolderPath)
        {
            try
            {
                if (Attachments != null && Attachments.Count > 0)
                {
                    //Here we are adding attachments to file
                    for (int i = 0; i < Attachments.Count; i++)
                    {
                        try
                        {
                            // Null entries are skipped; an entry of another type fails the cast,
                            // is logged, and the loop goes on.
                            if (Attachments[i] != null)
                            {
                                Attachment objAttachment = (Attachment)Attachments[i];
                                string attachmentName = objAttachment.FileName;

                                if (objAttachment != null && objAttachment.IsEmbeded)
                                {
                                    string extension = System.IO.Path.GetExtension(attachmentName);
                                    if (string.IsNullOrEmpty(extension))
                                        attachmentName += ".eml";

                                    // An embedded mail is attached as a converted .msg named after
                                    // its subject; an attachment marked embedded without an
                                    // embedded message is written to a temp file and attached from
                                    // there.
                                    AddEmbededAttachment(ref objEmail, objAttachment, TempStorageFolderPath);
                                    extension = null;
                                }
                                else
                                    objEmail.AddDataAttachment(attachmentName, GetAttachmentBytes(objAttachment, TempStorageFolderPath));
                                attachmentName = null;
                                objAttachment = null;
                            }
                        }
                        catch (Exception exe)
                        {
                            // A failing attachment is logged and the others are still added.
                            MessageClass.ObjLogger.Error("Methods->AddAttachments :: while adding attachement to chilkat", exe);
                            MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
                        }
                    }
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->AddAttachments :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            finally
            {
                Attachments = null;
                TempStorageFolderPath = null;
            }
        }

        /// <summary>
        /// Chilkat version of the embedded handling: a Mail becomes an attached .msg; with no
        /// embedded message the attachment's own bytes or file are attached instead.
        /// </summary>
        private void AddEmbededAttachment(ref Email objEmail, Attachment objAttachment, string TempStorageFolderPath)
        {
            byte[] attachBytes = new byte[255];
            object objEmbeddedAttachment = null;
            Mail objEmbeddedMessage = null;
            MailManipulator objMySqlSave;
            MsgConvert.LicenseKey = MessageClass.RegKey;
            MsgConvert objMsgConvert = null;
            try
            {
                objEmbeddedAttachment = objAttachment.EmbeddedMessage;
                objMsgConvert = new MsgConvert();
                if (objEmbeddedAttachment != null)
                {
                    string stringTempMsgPath = null;

                    bool blEmlCreatedSuccessfully = false;

                    // Only the exact Mail type passes; anything else is logged and skipped.
                    if (objEmbeddedAttachment.GetType().ToString().ToLower().Equals("torteza.sysmessagingitems.mail"))
                        objEmbeddedMessage = (Mail)objEmbeddedAttachment;
                    else
                    {
                        MessageClass.ObjLogger.Error("Attachment type different");
                        return;
                    }

                    objMySqlSave = new MailManipulator();

                    // Uses the mail's own EML path when it has one, otherwise a GUID-named EML in
                    // the temp folder.
                    if (string.IsNullOrEmpty(objEmbeddedMessage.m_strEMLFilePath))
                    {
                        string uniqueID = System.Guid.NewGuid().ToString();
                        stringTempMsgPath = TempStorageFolderPath.TrimEnd('\\') + "\\" + uniqueID + ".eml";
                        blEmlCreatedSuccessfully = objMySqlSave.convertEmailItemToEml(ref objEmbeddedMessage, stringTempMsgPath, TempStorageFolderPath);
                    }
                    else
                        blEmlCreatedSuccessfully = objMySqlSave.convertEmailItemToEml(ref objEmbeddedMessage, objEmbeddedMessage.m_strEMLFilePath, TempStorageFolderPath);


                    if (blEmlCreatedSuccessfully)
                    {
                        string ConvertedFilePAth = null;
                        if (string.IsNullOrEmpty(objEmbeddedMessage.m_strEMLFilePath))
                        {
                            attachBytes = System.IO.File.ReadAllBytes(stringTempMsgPath);
                            ConvertedFilePAth = stringTempMsgPath;
                        }
                        else
                        {
                            attachBytes = System.IO.File.ReadAllBytes(objEmbeddedMessage.m_strEMLFilePath);
                            ConvertedFilePAth = objEmbeddedMessage.m_strEMLFilePath;
                        }

                        string FolderSafeFileName = null;
                        if (string.IsNullOrEmpty(objEmbeddedMessage.Subject))
                            FolderSafeFileName = "No Subject";
                        else
                            FolderSafeFileName = objEmbeddedMessage.Subject;

                        FolderSafeFileName = RemoveInvalidCharsFromFileName(FolderSafeFileName);

                        // Named after the subject, e.g. "Budget: Q3" gives "Budget_ Q3.msg".
                        string resultFile = TempStorageFolderPath.TrimEnd('\\') + "\\" + FolderSafeFileName + ".msg";
                        objMsgConvert.EmlToMsg(ConvertedFilePAth, resultFile);

                        // Attached from disk; the temp .msg is deleted right after, and delete
                        // errors are ignored.
                        objEmail.AddFileAttachment(resultFile);
                        try
                        {
                            if (!string.IsNullOrEmpty(resultFile))
                                if (System.IO.File.Exists(resultFile))
                                    System.IO.File.Delete(resultFile);
                        }
                        catch { }
                        ConvertedFilePAth = null;
                        resultFile = null;
                    }
                    try
                    {
                        // Only the GUID EML is deleted; a mail's own EML file is left in place.
                        if (!string.IsNullOrEmpty(stringTempMsgPath))
                            if (System.IO.File.Exists(stringTempMsgPath))
                                System.IO.File.Delete(stringTempMsgPath);
                    }
                    catch { }

                }
                else
                {

                    // An empty Extension is kept as it is; otherwise invalid characters in it are
                    // replaced.
                    string attachExtension = string.IsNullOrEmpty(objAttachment.Extension) ? objAttachment.Extension : RemoveInvalidCharsFromFileName(objAttachment.Extension);
                    string FolderSafeFileName = null;

                    FolderSafeFileName = GetFileNameWithoutExtension(objAttachment.FileName);
                    FolderSafeFileName = RemoveInvalidCharsFromFileName(FolderSafeFileName);

                    // Temp name is the cleaned name without extension plus the extension, e.g.
                    // "scan.pdf" with ".pdf" gives "scan.pdf".
                    string resultFile = TempStorageFolderPath.TrimEnd('\\') + "\\" + FolderSafeFileName + attachExtension;

                    // Bytes in memory are written out; otherwise the file at Attachment_Path is
                    // copied, and File.Copy throws when the target already exists.
                    if (objAttachment.AsArray != null)
                        System.IO.File.WriteAllBytes(resultFile, objAttachment.AsArray);
                    else
                        System.IO.File.Copy(objAttachment.Attachment_Path, resultFile);
                    // Attached from disk, then the temp copy is deleted.
                    objEmail.AddFileAttachment(resultFile);

                    try
                    {
                        if (!string.IsNullOrEmpty(resultFile))
                            if (System.IO.File.Exists(resultFile))
                                System.IO.File.Delete(resultFile);
                    }
                    catch { }
                }
            }
            catch (Exception excep)
            {
                MessageClass.ObjLogger.Error("Methods->AddEmbededAttachment :: ", excep);
                MessageClass.ObjLogger.Error("StackTrace :: " + excep.StackTrace);
            }
            finally
            {
                objEmbeddedAttachment = null;
                objEmbeddedMessage = null;
                objMySqlSave = null;
            }
        }

        /// <summary>
        /// Returns the attachment's bytes: plain ones as stored, embedded mails as the bytes of
        /// their EML.
        /// </summary>
        internal byte[] GetAttachmentBytes(Attachment objAttachment, string TempStorageFolderPath)
        {
            // Starts as a new 255-byte array, which is what comes back when an embedded message is
            // null, its EML can't be made, or an error occurs.
            byte[] attachBytes = new byte[255];
            object objEmbeddedAttachment = null;
            Mail objEmbeddedMessage = null;
            MailManipulator objMySqlSave = null;
            try
            {
                if (!objAttachment.IsEmbeded)
                {
                    // A plain attachment returns AsArray as it is, which may be null.
                    attachBytes = objAttachment.AsArray;
                }
                else
                {
                    objEmbeddedAttachment = objAttachment.EmbeddedMessage;
                    if (objEmbeddedAttachment != null)
                    {
                        string stringTempMsgPath = null;
                        bool blEmlCreatedSuccessfully = false;
                        // Direct cast: a non-Mail embedded item throws, is logged, and the
                        // 255-byte array is returned.
                        objEmbeddedMessage = (Mail)objEmbeddedAttachment;

                        objMySqlSave = new MailManipulator();

                        if (string.IsNullOrEmpty(objEmbeddedMessage.m_strEMLFilePath))
                        {
                            string uniqueID = System.Guid.NewGuid().ToString();
                            stringTempMsgPath = TempStorageFolderPath.TrimEnd('\\') + "\\" + uniqueID + ".eml";
                            blEmlCreatedSuccessfully = objMySqlSave.convertEmailItemToEml(ref objEmbeddedMessage, stringTempMsgPath, TempStorageFolderPath);
                        }
                        else
                            blEmlCreatedSuccessfully = objMySqlSave.convertEmailItemToEml(ref objEmbeddedMessage, objEmbeddedMessage.m_strEMLFilePath, TempStorageFolderPath);

                        if (blEmlCreatedSuccessfully)
                        {
                            if (string.IsNullOrEmpty(objEmbeddedMessage.m_strEMLFilePath))
                                attachBytes = System.IO.File.ReadAllBytes(stringTempMsgPath);
                            else
                                attachBytes = System.IO.File.ReadAllBytes(objEmbeddedMessage.m_strEMLFilePath);
                        }
                        try
                        {
                            // The GUID EML is deleted after reading; a mail's own EML file is left
                            // in place.
                            if (!string.IsNullOrEmpty(stringTempMsgPath))
                                if (System.IO.File.Exists(stringTempMsgPath))
                                    System.IO.File.Delete(stringTempMsgPath);
                        }
                        catch { }
                    }
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->GetAttachmentBytes :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            finally
            {
                objEmbeddedAttachment = null;
                objEmbeddedMessage = null;
                objMySqlSave = null;
            }
            return attachBytes;
        }

        /// <summary>
        /// Builds a switch string in a fixed order, e.g. all true with a separate folder gives
        /// "&lt;format&gt; -sender -rcpt -cc -date -attach -sattach -subject -images -msg
        /// -rfcheaders".
        /// </summary>
        internal string GetOptionString(string ConversionFormat, bool ShowSender, bool ShowReceiver, bool ShowCC, bool ShowSubject, bool ShowDate, bool ShowAttach, bool ShowImages, bool ShowRfcHeaders, bool CreateSeperateFolderForAttachment)
        {
            string OptionString = null;
            string shwsender = null;
            string shwrcpt = null;
            string shwcc = null;
            string shwdate = null;
            string shwattach = null;
            string shwsubject = null;
            string shwimage = null;
            string shwrfcheaders = null;
            string attFolder = null;
            try
            {
                if (!ShowSender)
                {
                    shwsender = "-sender:off";
                }
                else
                {
                    shwsender = "-sender";
                }
                if (!ShowReceiver)
                {
                    shwrcpt = "-rcpt:off";
                }
                else
                {
                    shwrcpt = "-rcpt";
                }
                if (!ShowCC)
                {
                    shwcc = "-cc:off";
                }
                else
                {
                    shwcc = "-cc";
                }
                if (!ShowDate)
                {
                    shwdate = "-date:off";
                }
                else
                {
                    shwdate = "-date";
                }
                if (!ShowAttach)
                {
                    shwattach = "-attach:off";
                }
                else
                {
                    shwattach = "-attach";
                }

                // -sattach is the only part carrying its own leading space, and it adds nothing
                // when false.
                if (CreateSeperateFolderForAttachment)
                {
                    attFolder = " -sattach";
                }
                else
                {
                    attFolder = "";
                }
                if (!ShowSubject)
                {
                    shwsubject = "-subject:off";
                }
                else
                {
                    shwsubject = "-subject";
                }
                if (!ShowImages)
                {
                    shwimage = "-images:off";
                }
                else
                {
                    shwimage = "-images";
                }
                // RFC headers have no off switch: false leaves an empty part, so the string ends
                // in "-msg " with a trailing space.
                if (!ShowRfcHeaders)
                {
                    shwrfcheaders = "";
                }
                else
                {
                    shwrfcheaders = "-rfcheaders";
                }

                OptionString = ConversionFormat + " " + shwsender + " " + shwrcpt + " " + shwcc + " " + shwdate + " " + shwattach + attFolder + " " + shwsubject + " " + shwimage + " -msg " + shwrfcheaders;
                OptionString.Trim();
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->GetOptionString :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            finally
            {
                shwsender = null;
                shwrcpt = null;
                shwcc = null;
                shwdate = null;
                shwattach = null;
                shwsubject = null;
                shwimage = null;
                shwrfcheaders = null;
            }

            return OptionString;
        }

        internal string GetAppointmentString(AppoinmentType objAppointment)
        {
            string strAppointment = null;
            try
            {
                // Values not listed give null.
                switch (objAppointment)
                {
                    case AppoinmentType.Appointment:
                        strAppointment = "Appoinment";
                        break;
                    case AppoinmentType.Reminder:
                        strAppointment = "Reminder";
                        break;
                    case AppoinmentType.Anniversary:
                        strAppointment = "Anniversary";
                        break;
                    case AppoinmentType.AllDayEvent:
                        strAppointment = "All day event";
                        break;
                    case AppoinmentType.Meeting:
                        strAppointment = "Meeting";
                        break;
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->GetAppointmentString :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            return strAppointment;
        }

        /// <summary>
        /// Joins the cleaned attachment names with commas; returns null when there is no named
        /// attachment.
        /// </summary>
        internal string GetAttachmentNames(ArrayList Attachments)
        {
            string strAttachments = null;
            try
            {
                if (Attachments != null && Attachments.Count > 0)
                {
                    foreach (Attachment attach in Attachments)
                    {
                        if (attach != null && !string.IsNullOrEmpty(attach.FileName))
                        {
                            // Cleans FileName on the attachment object itself, so the item keeps
                            // the cleaned names afterwards.
                            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                            {
                                attach.FileName = attach.FileName.Replace(c, '_');
                            }

                            // A name that already has an extension is used as is; otherwise the
                            // separate Extension is appended, e.g. "report" with ".pdf" gives
                            // "report.pdf".
                            if (Path.GetExtension(attach.FileName) != null && Path.GetExtension(attach.FileName) != "")
                                strAttachments = strAttachments + ", " + attach.FileName;
                            else if (attach.Extension != null)
                                strAttachments = strAttachments + ", " + attach.FileName + attach.Extension;
                            else
                                strAttachments = strAttachments + ", " + attach.FileName;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(strAttachments))
                {
                    // Each name was added as ", name": Trim removes no leading character here,
                    // Trim(',') removes the first comma, and the space after it stays, e.g. "
                    // a.txt, b.pdf".
                    strAttachments = strAttachments.Trim();
                    strAttachments = strAttachments.Trim(',');
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->GetAttachments :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            finally
            {
                Attachments = null;
            }
            return strAttachments;
        }

        internal string GetBusyString(int Busy)
        {
            // Any other value, 0 and negatives included, gives "Free".
            switch (Busy.ToString())
            {
                case "1":
                    return "Tentative";
                case "2":
                    return "Busy";
                case "3":
                    return "Out of Office";
                default:
                    return "Free";
            }
        }

        internal string GetImportanceString(int p_Importance)
        {
            string strImportance = null;
            try
            {
                // 0 gives "Low", 1 "Normal", 2 "High"; anything else null, so RenderItem then adds
                // no row.
                switch (p_Importance.ToString())
                {
                    case "0":
                        strImportance = "Low";
                        break;
                    case "1":
                        strImportance = "Normal";
                        break;
                    case "2":
                        strImportance = "High";
                        break;
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->GetImportanceString :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }

            return strImportance;
        }

        /// <summary>
        /// Maps a lowercased full type name to an item type label; any other type, or a name not
        /// lowercased, gives null, which AddItem treats as unsupported.
        /// </summary>
        internal string GetIPMClassString(string Type)
        {
            switch (Type)
            {
                case "torteza.sysmessagingitems.appointmentitem":
                    return "AppointmentItem";
                case "torteza.sysmessagingitems.contactitem":
                    return "ContactItem";
                case "torteza.sysmessagingitems.journalitem":
                    return "JournalItem";
                case "torteza.sysmessagingitems.mail":
                    return "MailItem";
                case "torteza.sysmessagingitems.noteitem":
                    return "StickyNoteItem";
                case "torteza.sysmessagingitems.taskitem":
                    return "TaskItem";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Adds rows for each recurrence pattern present, labelled from the property dictionary.
        /// </summary>
        internal void AppendRecurrenceProperties(Recurrence rec, ref StringBuilder sb, Dictionary<string, PropertyDetails> dict_PropertyDetails)
        {
            Custom objCustom = null;
            Daily objDaily = null;
            Monthly objMonthly = null;
            Weekly objWeekly = null;
            Yearly objYearly = null;
            try
            {
                if (rec != null)
                {
                    if (rec.CustomRecurrence != null)
                    {
                        objCustom = rec.CustomRecurrence;
                        // A key missing from the dictionary throws, and the single catch then ends
                        // all remaining recurrence rows.
                        AppendPropertyNameAndValue(dict_PropertyDetails["Duration"].DisplayName, objCustom.Duration, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["RepeatEndDates"].DisplayName, objCustom.RepeatEndDates, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["RepeatStartDates"].DisplayName, objCustom.RepeatStartDates, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["RepeatDates"].DisplayName, rec.RepeatDates, ref sb);
                    }

                    // The patterns are checked one after another, not as alternatives: each
                    // non-null one adds its rows, so RepeatDates can appear more than once.
                    if (rec.DailyRecurrence != null)
                    {
                        objDaily = rec.DailyRecurrence;
                        AppendPropertyNameAndValue(dict_PropertyDetails["Interval"].DisplayName, objDaily.Interval, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["NoEndDate"].DisplayName, objDaily.NoEndDate, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["Occurrence"].DisplayName, objDaily.Occurrence, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["RepeatforUnit"].DisplayName, objDaily.RepeatforUnit, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["RepeatDates"].DisplayName, rec.RepeatDates, ref sb);
                    }

                    if (rec.MonthlyRecurrence != null)
                    {
                        objMonthly = rec.MonthlyRecurrence;
                        AppendPropertyNameAndValue(dict_PropertyDetails["DayOfMonth"].DisplayName, objMonthly.DayOfMonth, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["Interval"].DisplayName, objMonthly.Interval, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["NoEndDate"].DisplayName, objMonthly.NoEndDate, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["Occurrence"].DisplayName, objMonthly.Occurrence, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["RecSubType"].DisplayName, objMonthly.RecSubType.ToString(), ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["RepeatforUnit"].DisplayName, objMonthly.RepeatforUnit, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["Week_Day"].DisplayName, objMonthly.Week_Day, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["RepeatDates"].DisplayName, rec.RepeatDates, ref sb);
                    }

                    // The MoveRecurrence row is tried for every non-null recurrence and lands
                    // between the monthly and weekly rows; a null value gives an empty text and no
                    // row.
                    MoveRecurrence moveRec = rec.MoveRecurrence;

                    AppendPropertyNameAndValue(dict_PropertyDetails["MoveRecurrence"].DisplayName, Convert.ToString(moveRec), ref sb);

                    if (rec.WeeklyRecurrence != null)
                    {
                        objWeekly = rec.WeeklyRecurrence;
                        AppendPropertyNameAndValue(dict_PropertyDetails["Interval"].DisplayName, objWeekly.Interval, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["NoEndDate"].DisplayName, objWeekly.NoEndDate, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["Occurrence"].DisplayName, objWeekly.Occurrence, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["RepeatforUnit"].DisplayName, objWeekly.RepeatforUnit, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["WeekDays"].DisplayName, objWeekly.WeekDays, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["RepeatDates"].DisplayName, rec.RepeatDates, ref sb);
                    }

                    if (rec.YearlyRecurrence != null)
                    {
                        objYearly = rec.YearlyRecurrence;
                        AppendPropertyNameAndValue(dict_PropertyDetails["DayOfMonth"].DisplayName, objYearly.DayOfMonth, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["Interval"].DisplayName, objYearly.Interval, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["MonthOfYearEnum"].DisplayName, objYearly.MonthOfYearEnum.ToString(), ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["NoEndDate"].DisplayName, objYearly.NoEndDate, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["Occurrence"].DisplayName, objYearly.Occurrence, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["RecSubType"].DisplayName, objYearly.RecSubType.ToString(), ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["RepeatforUnit"].DisplayName, objYearly.RepeatforUnit, ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["WeekDaysEnum"].DisplayName, objYearly.WeekDaysEnum.ToString(), ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["WeekEnum"].DisplayName, objYearly.WeekEnum.ToString(), ref sb);
                        AppendPropertyNameAndValue(dict_PropertyDetails["RepeatDates"].DisplayName, rec.RepeatDates, ref sb);
                    }
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->AppendRecurrenceProperties :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            finally
            {
                rec = null;
                objCustom = null;
                objDaily = null;
                objMonthly = null;
                objWeekly = null;
                objYearly = null;
                dict_PropertyDetails = null;
            }
        }

        internal string GetRecurrenceTypeString(int RecurrenceType)
        {
            try
            {
                // 0 to 4 give Daily, Weekly, Monthly, Yearly and Custom; anything else null.
                switch (RecurrenceType.ToString())
                {
                    case "0":
                        return "Daily";
                    case "1":
                        return "Weekly";
                    case "2":
                        return "Monthly";
                    case "3":
                        return "Yearly";
                    case "4":
                        return "Custom";

                }
            }

            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->GetRecurrenceTypeString :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            return null;
        }

        internal void AddHtmlHeaderDetails(string CSSFilePath, ref StringBuilder sb)
        {
            try
            {

                // Opens html and head; the caller appends the body and table next.
                sb.Append("<html>");

                sb.Append("<head>");

                // A link is added only when the CSS file exists; otherwise the head stays empty.
                if (!string.IsNullOrEmpty(CSSFilePath))
                {
                    if (File.Exists(CSSFilePath))
                    {
                        sb.Append("<link rel='stylesheet' type='text/css' href='" + CSSFilePath + "'>");
                    }
                }
                sb.Append("</head>");

            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->AddHtmlHeaderDetails :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
        }

        internal void AddHtmlFooterDetails(ref StringBuilder sb)
        {
            try
            {
                // Closes the table and html; the body tag is left to the caller.
                sb.Append("</table>");
                sb.Append("</html>");
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->AddHtmlFooterDetails :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
        }

        /// <summary>
        /// Adds one row with a bold name cell and a value cell; null, empty and DateTime.MinValue
        /// values add nothing.
        /// </summary>
        internal void AppendPropertyNameAndValue(string PropertyName, object objPropertyValue, ref StringBuilder objStringBuilder)
        {
            try
            {
                if (objPropertyValue != null && !String.IsNullOrEmpty(Convert.ToString(objPropertyValue.ToString())))
                {
                    string strPropertyValue = null;

                    if (objPropertyValue != null)
                    {
                        // DateTime values become text; MinValue becomes null and the row is
                        // skipped.
                        if (objPropertyValue.GetType().Name.Equals("DateTime"))
                        {
                            objPropertyValue = GetDateTimeValue((DateTime)objPropertyValue);
                        }
                    }

                    if (objPropertyValue != null && !String.IsNullOrEmpty(Convert.ToString(objPropertyValue.ToString())))
                    {
                        strPropertyValue = Convert.ToString(objPropertyValue.ToString());
                    }

                    if (!string.IsNullOrEmpty(strPropertyValue))
                    {
                        objStringBuilder.Append("<tr>");
                        // Name and value are inserted as given, with no encoding step.
                        strPropertyValue = "<td nowrap><B>" + PropertyName + "</B></td><td>" + strPropertyValue + "</td>";
                        objStringBuilder.Append(strPropertyValue);
                        objStringBuilder.Append("</tr>");
                    }
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->AppendPropertyNameAndValue :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            finally
            {
                PropertyName = null;
                objPropertyValue = null;
            }
        }

        internal string GetDateTimeValue(DateTime objDateTime)
        {
            string strDateToReturn = null;

            try
            {
                // MinValue stands for no date and gives null; other dates use the current
                // culture's default format.
                if (objDateTime == DateTime.MinValue)
                {
                    strDateToReturn = null;

                }
                else
                {
                    strDateToReturn = Convert.ToString(objDateTime);

                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->GetDateTimeValue :: " + exe.Message);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            return strDateToReturn;
        }

        /// <summary>
        /// Method to return the specified Field value in generic type string
        /// </summary>
        internal object GetFieldValue(object objectToCheck, string PropertyName)
        {
            object objToReturn = null;

            try
            {
                //Get the object Type
                Type objType = objectToCheck.GetType();
                //Check if the Property exists only then return it or else return ""
                if (objType.GetProperty(PropertyName) != null)
                {
                    //Get the Value of the specified Property
                    objToReturn = objType.GetProperty(PropertyName).GetValue(objectToCheck, null);

                    // Duration is read as minutes and returned as a TimeSpan, e.g. 90 gives
                    // 01:30:00; a value that doesn't parse as int throws, and the unconverted
                    // value is returned.
                    if (PropertyName == "Duration" && objToReturn != null)
                    {
                        int durationInMinutes = int.Parse(objToReturn.ToString());
                        TimeSpan duartion_TimeSpan = TimeSpan.FromMinutes(durationInMinutes);
                        objToReturn = duartion_TimeSpan;
                    }
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->GetFieldValue :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace ::" + exe.StackTrace);
            }

            return objToReturn;
        }

        internal string GetPlainTextFromRtfScript(string RtfScript)
        {
            String plainText = RtfScript;
            System.Windows.Forms.RichTextBox rtfParser = null;


            try
            {
                // A WinForms RichTextBox parses the RTF; on failure the input comes back
                // unchanged.
                rtfParser = new System.Windows.Forms.RichTextBox();
                rtfParser.Rtf = RtfScript;

                plainText = (rtfParser.Text);
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->GetPlainTextFromRtfScript :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace ::" + exe.StackTrace);
            }
            finally
            {
                rtfParser = null;
            }
            return plainText;
        }

        internal void AppendCustomProperties(Hashtable CustomProperties, ref StringBuilder sb)
        {
            String[] properties = null;
            object objProperty = null;

            try
            {
                if (CustomProperties != null && CustomProperties.Count > 0)
                {
                    // Every key must be a string, or CopyTo throws and no row is added.
                    properties = (new String[CustomProperties.Count]);
                    // Keys are copied first; each key's value becomes a row with the key as its
                    // label, in the Hashtable's order.
                    CustomProperties.Keys.CopyTo(properties, 0);
                    for (int i = 0; i < properties.Length; i++)
                    {
                        try
                        {
                            objProperty = CustomProperties[properties[i]];
                            if (objProperty != null)
                            {
                                AppendPropertyNameAndValue(properties[i], objProperty, ref sb);
                            }
                        }
                        catch (Exception exe)
                        {
                            MessageClass.ObjLogger.Error("Methods->AppendCustomProperties :: while appending custom property", exe);
                        }
                    }
                }

            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->AppendCustomProperties :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            finally
            {
                CustomProperties = null;
                properties = null;
                objProperty = null;
            }

        }

        internal string ConvertRtfToHtml(string RtfScript)
        {
            IRtfDocument _richTextDocument = null;
            RtfHtmlConvertSettings convertSettings = null;
            RtfHtmlConverter _htmlConverter = null;
            String returnValue = null;
            try
            {
                if (!string.IsNullOrEmpty(RtfScript))
                {

                    // Null characters are removed before parsing.
                    RtfScript = RtfScript.Replace("\0", "");
                    //This will create a rich-text document:
                    _richTextDocument = RtfInterpreterTool.BuildDoc(RtfScript);

                    convertSettings = new RtfHtmlConvertSettings();

                    // Asks for a complete HTML document rather than a fragment.
                    convertSettings.ConvertScope = RtfHtmlConvertScope.All;

                    //This will create the converter that is controlled by the convert settings we just defined:
                    _htmlConverter = new RtfHtmlConverter(_richTextDocument, convertSettings);

                    returnValue = _htmlConverter.Convert();
                }

            }
            catch (Exception exe)
            {

                MessageClass.ObjLogger.Error("Methods->ConvertRtfToHtml :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            finally
            {
                _richTextDocument = null;
                convertSettings = null;
                _htmlConverter = null;
                RtfScript = null;
            }
            // Empty input or a parse error gives null.
            return returnValue;
        }

        internal Dictionary<string, PropertyDetails> GetPropertyDetailsFromXMLFile(string XmlFilePath)
        {
            XmlDocument objXmlDocument = null;
            Dictionary<string, PropertyDetails> dict_PropertyDetails = new Dictionary<string, PropertyDetails>();
            Boolean showPropInMSG = true;


            try
            {

                string AssemblyFilePath = XmlFilePath;

                if (System.IO.File.Exists(AssemblyFilePath))
                {
                    FileProtection objFileProtection = new FileProtection();
                    // The file's content is read through FileProtection.DecryptXMLFile before
                    // parsing; an empty result gives an empty dictionary.
                    string xmlFileContent = objFileProtection.DecryptXMLFile(XmlFilePath);


                    if (!string.IsNullOrEmpty(xmlFileContent))
                    {
                        objXmlDocument = new XmlDocument();
                        objXmlDocument.LoadXml(xmlFileContent);

                        // Every Property element anywhere in the document is read.
                        XmlNodeList propertyNodeList = objXmlDocument.GetElementsByTagName("Property");
                        if (propertyNodeList != null && propertyNodeList.Count > 0)
                        {
                            foreach (XmlNode propertyNode in propertyNodeList)
                            {
                                try
                                {
                                    // All three attributes are required; an element missing one is
                                    // skipped.
                                    if (propertyNode.Attributes[MessageClass.Attribute_Name] != null && propertyNode.Attributes[MessageClass.Attribute_DisplayName] != null && propertyNode.Attributes[MessageClass.Attribute_ShowInPDF] != null)
                                    {
                                        PropertyDetails objPropertyDetails = new PropertyDetails();
                                        objPropertyDetails.Name = propertyNode.Attributes[MessageClass.Attribute_Name].Value;
                                        objPropertyDetails.DisplayName = propertyNode.Attributes[MessageClass.Attribute_DisplayName].Value;
                                        // The ShowInPDF attribute decides ShowInMSG; "true" or
                                        // "True" shows the property, anything that doesn't parse
                                        // hides it.
                                        Boolean.TryParse(propertyNode.Attributes[MessageClass.Attribute_ShowInPDF].Value, out showPropInMSG);
                                        objPropertyDetails.ShowInMSG = showPropInMSG;

                                        // The first element with a given name wins; later
                                        // duplicates are ignored.
                                        if (!dict_PropertyDetails.ContainsKey(propertyNode.Attributes[MessageClass.Attribute_Name].Value))
                                        {
                                            dict_PropertyDetails.Add(propertyNode.Attributes[MessageClass.Attribute_Name].Value, objPropertyDetails);
                                        }


                                        objPropertyDetails = null;
                                    }
                                }
                                catch (Exception)
                                {

                                    MessageClass.ObjLogger.Error("Methods->GetPropertyDetailsFromXMLFile :: while reading property from xml file");
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Missing file: logged and an empty dictionary is returned, so RenderItem then
                    // lists only the item type and attachments.
                    MessageClass.ObjLogger.Error("Methods->GetPropertyDetailsFromXMLFile :: " + MessageClass.ErrMsg_UnableToFindXMLFile + " at location " + AssemblyFilePath);
                }
            }

            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->GetPropertyDetailsFromXMLFile :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }

            return dict_PropertyDetails;
        }

        /// <summary>
        /// To Validate the foollowing prameters, if null then return false
        /// 1) Destination folder
        /// 2) TemporaryEmlStorageFolderPath
        /// 3) DestinationFileNameWithoutExtension
        /// 4) Appointment Obj
        /// </summary> 
        /// 
        /// <param name="DestinationFolderPath">Destination folder</param>
        /// <param name="DestinationFileName"> Destination File name</param>
        /// <param name="objGenericMsgItem">T Contains the Appointments's objeect</param>
        /// <returns>save file path with extension otherwise false</returns>

        internal bool ValidateParameters(string DestinationFolderPath, string DestinationFileName, GenericMessageItem objGenericMsgItem, string TempStoragePath)
        {
            // Same checks as the three-argument version plus the temp storage path; every missing
            // value is logged before false is returned.
            bool blValidateParameteres = true;
            try
            {
                if (string.IsNullOrEmpty(DestinationFolderPath))
                {
                    MessageClass.ObjLogger.Error("Methods->ValidateParameters :: " + MessageClass.ErrMsg_DestinationFolderPath_Is_Null);
                    blValidateParameteres = false;
                }
                if (string.IsNullOrEmpty(DestinationFileName))
                {
                    MessageClass.ObjLogger.Error("Methods->ValidateParameters :: " + MessageClass.ErrMsg_DestFileName_Is_Null);
                    blValidateParameteres = false;
                }
                if (objGenericMsgItem == null)
                {
                    MessageClass.ObjLogger.Error("Methods->ValidateParameters :: " + MessageClass.ErrMsg_AppointmentObj_Is_Null);
                    blValidateParameteres = false;
                }
                if (string.IsNullOrEmpty(TempStoragePath))
                {
                    MessageClass.ObjLogger.Error("Methods->ValidateParameters :: " + MessageClass.ErrMsg_TempStoragePath_Is_Null);
                    blValidateParameteres = false;
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->ValidateParameters :: ", exe);
                MessageClass.ObjLogger.Error("Stack Trace :: " + exe.StackTrace);
            }
            finally
            {
                DestinationFolderPath = null;
                DestinationFileName = null;
                objGenericMsgItem = null;
                TempStoragePath = null;
            }
            return blValidateParameteres;
        }

        /// <summary>
        /// To Create folder 
        /// </summary>
        /// <param name="PathToCreateFolderIn"></param>
        /// <param name="FolderName"></param>
        /// <param name="FolderCreated"></param>
        /// <returns></returns>
        internal string CreateFolder(string PathToCreateFolderIn, string FolderName, out bool FolderCreated)
        {
            string FolderPath = null;
            FolderCreated = false;

            try
            {
                // Path.Combine joins the two parts; a rooted FolderName replaces the base path.
                string FolderToCreate = Path.Combine(PathToCreateFolderIn, FolderName);
                // An existing folder counts as created: FolderCreated is true and its path is
                // returned.
                if (!Directory.Exists(FolderToCreate))
                {
                    try
                    {
                        Directory.CreateDirectory(FolderToCreate);
                        FolderPath = FolderToCreate;
                        FolderCreated = true;
                    }
                    catch (System.IO.IOException ioe)
                    {
                        // Disk full raises the event; other IO errors give null without a log
                        // entry.
                        if (ioe.Message.Contains("There is not enough space on the disk"))
                        {
                            this.raiseEvent();

                        }
                    }
                }
                else
                {
                    FolderPath = FolderToCreate;
                    FolderCreated = true;
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->CreateFolder :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace :: " + exe.StackTrace);
            }
            finally
            {
                PathToCreateFolderIn = null;
                FolderName = null;

            }
            return FolderPath;
        }

        /// <summary>
        /// To get the Application Path
        /// </summary>
        /// <returns></returns>
        internal string getApplicationPath()
        {
            // If the lookup below throws, this placeholder text is what gets returned.
            string s = "getApplicationPath";
            try
            {
                // Folder of the executing assembly; the property XML is looked up there.
                s = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->getApplicationPath :: " + exe.Message);
                MessageClass.ObjLogger.Error("Stack Strace :: " + exe.StackTrace);
            }
            return s;
        }

        /// <summary>
        /// To Delete the file
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        internal bool DeleteFile(string FilePath)
        {
            bool blFileDeleted = false;
            try
            {
                // An empty or already missing path counts as deleted; only an exception from
                // File.Delete gives false.
                if (!string.IsNullOrEmpty(FilePath))
                {
                    if (File.Exists(FilePath))
                    {
                        File.Delete(FilePath);
                        blFileDeleted = true;
                    }
                    else
                    {
                        blFileDeleted = true;
                    }
                }
                else
                {
                    blFileDeleted = true;
                }
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("Methods->DeleteFile :: ", exe);
                MessageClass.ObjLogger.Error("StackTrace ::" + exe.StackTrace);
            }
            finally
            {
                FilePath = null;
            }
            return blFileDeleted;
        }

        /// <summary>
        /// Chek if file Path is exist or not
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string CheckExistFileName(string filePath)
        {
            try
            {
                string directoryName = Path.GetDirectoryName(filePath);
                string extension = Path.GetExtension(filePath);
                int copyNumber = 1;
                // Builds each candidate from the previous one's name: "A.msg", then "A(1).msg",
                // then "A(1)(2).msg".
                while (File.Exists(filePath))
                {
                    string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filePath);
                    filePath = Path.Combine(directoryName, string.Format("{0}({1}){2}", fileNameWithoutExtension, copyNumber, extension));
                    copyNumber++;
                }
            }
            catch (Exception ex)
            {
                MessageClass.ObjLogger.Error("Stack Strace :: " + ex.StackTrace);
            }
            return filePath;
        }

        /// <summary>
        /// Save ContactItem 
        /// </summary>
        /// <param name="p_ContactItemObj">ContactItem to be save</param>
        /// <param name="f_msgFilePath">Dest folder path</param>
        /// <returns></returns>
        internal bool saveContactItemToMSG(ContactItem p_ContactItemObj, string f_msgFilePath)
        {
            // The Aspose contact is filled group by group; each group has its own try, so a
            // failure ends only the rest of that group.
            MapiContact messageAspose = new MapiContact();
            string FilePathWOExt = string.Empty;
            try
            {
                // A null contact gives false and no file.
                if (p_ContactItemObj == null)
                {
                    return false;
                }

                #region Name Entry

                try
                {
                    messageAspose.NameInfo = new MapiContactNamePropertySet();
                    if (!string.IsNullOrEmpty(p_ContactItemObj.FullName))
                        messageAspose.NameInfo.DisplayName = p_ContactItemObj.FullName;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Title))
                        messageAspose.NameInfo.DisplayNamePrefix = p_ContactItemObj.Title;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Suffix))
                        messageAspose.NameInfo.Generation = p_ContactItemObj.Suffix;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.FirstName))
                        messageAspose.NameInfo.GivenName = p_ContactItemObj.FirstName;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Initials))
                        messageAspose.NameInfo.Initials = p_ContactItemObj.Initials;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.MiddleName))
                        messageAspose.NameInfo.MiddleName = p_ContactItemObj.MiddleName;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.NickName))
                        messageAspose.NameInfo.Nickname = p_ContactItemObj.NickName;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.LastName))
                        messageAspose.NameInfo.Surname = p_ContactItemObj.LastName;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.FileAs))
                        messageAspose.NameInfo.FileUnder = p_ContactItemObj.FileAs;
                    // FileUnderId is cast to uint; a negative value wraps around in the default
                    // unchecked context.
                    messageAspose.NameInfo.FileUnderID = (uint)p_ContactItemObj.FileUnderId;
                }
                catch (Exception ex)
                {
                    MessageClass.ObjLogger.Error("Methods->saveContactItemToMSG :: ", ex);
                }

                #endregion

                #region Professional Information

                try
                {
                    // WebPage goes into PersonalInfo.Html, which HTMLBody further down overwrites
                    // when it is set.
                    if (!string.IsNullOrEmpty(p_ContactItemObj.WebPage))
                        messageAspose.PersonalInfo.Html = p_ContactItemObj.WebPage;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.OfficeLocation))
                        messageAspose.ProfessionalInfo.OfficeLocation = p_ContactItemObj.OfficeLocation;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.AssistantName))
                        messageAspose.ProfessionalInfo.Assistant = p_ContactItemObj.AssistantName;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.CompanyName))
                        messageAspose.ProfessionalInfo.CompanyName = p_ContactItemObj.CompanyName;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Department))
                        messageAspose.ProfessionalInfo.DepartmentName = p_ContactItemObj.Department;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.ManagerName))
                        messageAspose.ProfessionalInfo.ManagerName = p_ContactItemObj.ManagerName;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Profession))
                        messageAspose.ProfessionalInfo.Profession = p_ContactItemObj.Profession;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.JobTitle))
                        messageAspose.ProfessionalInfo.Title = p_ContactItemObj.JobTitle;
                }
                catch (Exception ex)
                {
                    MessageClass.ObjLogger.Error("Methods->saveContactItemToMSG :: ", ex);
                }

                #endregion

                #region Telephone Details

                try
                {
                    if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessTelephoneNumber))
                        messageAspose.Telephones.BusinessTelephoneNumber = p_ContactItemObj.BusinessTelephoneNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Business2TelephoneNumber))
                        messageAspose.Telephones.Business2TelephoneNumber = p_ContactItemObj.Business2TelephoneNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.AssistantTelephoneNumber))
                        messageAspose.Telephones.AssistantTelephoneNumber = p_ContactItemObj.AssistantTelephoneNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.CallbackTelephoneNumber))
                        messageAspose.Telephones.CallbackTelephoneNumber = p_ContactItemObj.CallbackTelephoneNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.CarTelephoneNumber))
                        messageAspose.Telephones.CarTelephoneNumber = p_ContactItemObj.CarTelephoneNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.CompanyMainTelephoneNumber))
                        messageAspose.Telephones.CompanyMainTelephoneNumber = p_ContactItemObj.CompanyMainTelephoneNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.HomeTelephoneNumber))
                        messageAspose.Telephones.HomeTelephoneNumber = p_ContactItemObj.HomeTelephoneNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Home2TelephoneNumber))
                        messageAspose.Telephones.Home2TelephoneNumber = p_ContactItemObj.Home2TelephoneNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.MobileTelephoneNumber))
                        messageAspose.Telephones.MobileTelephoneNumber = p_ContactItemObj.MobileTelephoneNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.OtherTelephoneNumber))
                        messageAspose.Telephones.OtherTelephoneNumber = p_ContactItemObj.OtherTelephoneNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.PagerNumber))
                        messageAspose.Telephones.PagerTelephoneNumber = p_ContactItemObj.PagerNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.PrimaryTelephoneNumber))
                        messageAspose.Telephones.PrimaryTelephoneNumber = p_ContactItemObj.PrimaryTelephoneNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.RadioTelephoneNumber))
                        messageAspose.Telephones.RadioTelephoneNumber = p_ContactItemObj.RadioTelephoneNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.TelexNumber))
                        messageAspose.Telephones.TelexNumber = p_ContactItemObj.TelexNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.TTYTDDTelephoneNumber))
                        messageAspose.Telephones.TtyTddPhoneNumber = p_ContactItemObj.TTYTDDTelephoneNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.ISDNNumber))
                        messageAspose.Telephones.IsdnNumber = p_ContactItemObj.ISDNNumber;
                }
                catch (Exception ex)
                {
                    MessageClass.ObjLogger.Error("Methods->saveContactItemToMSG :: ", ex);
                }

                #endregion

                #region Address Details
                try
                {
                    if (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddress))
                        messageAspose.PhysicalAddresses.HomeAddress.Address = p_ContactItemObj.HomeAddress;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressCity))
                        messageAspose.PhysicalAddresses.HomeAddress.City = p_ContactItemObj.HomeAddressCity;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressCountry))
                        messageAspose.PhysicalAddresses.HomeAddress.Country = p_ContactItemObj.HomeAddressCountry;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressCountryCode))
                        messageAspose.PhysicalAddresses.HomeAddress.CountryCode = p_ContactItemObj.HomeAddressCountryCode;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressPostalCode))
                        messageAspose.PhysicalAddresses.HomeAddress.PostalCode = p_ContactItemObj.HomeAddressPostalCode;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressPostOfficeBox))
                        messageAspose.PhysicalAddresses.HomeAddress.PostOfficeBox = p_ContactItemObj.HomeAddressPostOfficeBox;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressState))
                        messageAspose.PhysicalAddresses.HomeAddress.StateOrProvince = p_ContactItemObj.HomeAddressState;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressStreet))
                        messageAspose.PhysicalAddresses.HomeAddress.Street = p_ContactItemObj.HomeAddressStreet;
                    // Marked as mailing address when it equals MailingAddress; a null HomeAddress
                    // throws here after the other home fields are set, so only this flag is
                    // skipped.
                    if (p_ContactItemObj.HomeAddress.Equals(p_ContactItemObj.MailingAddress))
                    {
                        messageAspose.PhysicalAddresses.HomeAddress.IsMailingAddress = true;
                    }
                }
                catch (Exception ex)
                {
                    MessageClass.ObjLogger.Error("Methods->saveContactItemToMSG :: ", ex);
                }

                try
                {
                    if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddress))
                        messageAspose.PhysicalAddresses.WorkAddress.Address = p_ContactItemObj.BusinessAddress;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressCity))
                        messageAspose.PhysicalAddresses.WorkAddress.City = p_ContactItemObj.BusinessAddressCity;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressCountry))
                        messageAspose.PhysicalAddresses.WorkAddress.Country = p_ContactItemObj.BusinessAddressCountry;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.WorkAddressCountryCode))
                        messageAspose.PhysicalAddresses.WorkAddress.CountryCode = p_ContactItemObj.WorkAddressCountryCode;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressPostalCode))
                        messageAspose.PhysicalAddresses.WorkAddress.PostalCode = p_ContactItemObj.BusinessAddressPostalCode;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressPostOfficeBox))
                        messageAspose.PhysicalAddresses.WorkAddress.PostOfficeBox = p_ContactItemObj.BusinessAddressPostOfficeBox;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressState))
                        messageAspose.PhysicalAddresses.WorkAddress.StateOrProvince = p_ContactItemObj.BusinessAddressState;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressStreet))
                        messageAspose.PhysicalAddresses.WorkAddress.Street = p_ContactItemObj.BusinessAddressStreet;
                    // Same rule for the work address: a null BusinessAddress skips only the
                    // mailing flag.
                    if (p_ContactItemObj.BusinessAddress.Equals(p_ContactItemObj.MailingAddress))
                    {
                        messageAspose.PhysicalAddresses.WorkAddress.IsMailingAddress = true;
                    }
                }
                catch (Exception ex)
                {
                    MessageClass.ObjLogger.Error("Methods->saveContactItemToMSG :: ", ex);
                }

                try
                {
                    if (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddress))
                        messageAspose.PhysicalAddresses.OtherAddress.Address = p_ContactItemObj.OtherAddress;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressCity))
                        messageAspose.PhysicalAddresses.OtherAddress.City = p_ContactItemObj.OtherAddressCity;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressCountry))
                        messageAspose.PhysicalAddresses.OtherAddress.Country = p_ContactItemObj.OtherAddressCountry;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressCountryCode))
                        messageAspose.PhysicalAddresses.OtherAddress.CountryCode = p_ContactItemObj.OtherAddressCountryCode;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressPostalCode))
                        messageAspose.PhysicalAddresses.OtherAddress.PostalCode = p_ContactItemObj.OtherAddressPostalCode;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressPostOfficeBox))
                        messageAspose.PhysicalAddresses.OtherAddress.PostOfficeBox = p_ContactItemObj.OtherAddressPostOfficeBox;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressState))
                        messageAspose.PhysicalAddresses.OtherAddress.StateOrProvince = p_ContactItemObj.OtherAddressState;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressStreet))
                        messageAspose.PhysicalAddresses.OtherAddress.Street = p_ContactItemObj.OtherAddressStreet;
                    // Same rule for the other address.
                    if (p_ContactItemObj.OtherAddress.Equals(p_ContactItemObj.MailingAddress))
                    {
                        messageAspose.PhysicalAddresses.OtherAddress.IsMailingAddress = true;
                    }
                }
                catch (Exception ex)
                {
                    MessageClass.ObjLogger.Error("Methods->saveContactItemToMSG :: ", ex);
                }
                #endregion

                #region Online Address

                try
                {
                    // Email1 also fills the default e-mail address.
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Email1Address))
                    {
                        messageAspose.ElectronicAddresses.Email1.EmailAddress = p_ContactItemObj.Email1Address;
                        messageAspose.ElectronicAddresses.DefaultEmailAddress.EmailAddress = p_ContactItemObj.Email1Address;
                    }
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Email1AddressType))
                    {
                        messageAspose.ElectronicAddresses.Email1.AddressType = p_ContactItemObj.Email1AddressType;
                        messageAspose.ElectronicAddresses.DefaultEmailAddress.AddressType = p_ContactItemObj.Email1AddressType;
                    }
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Email1DisplayName))
                    {
                        // Display names for Email1 to Email3 are FullName followed directly by the
                        // entry's display name, with no separator, e.g. "X" and "Y" give "XY".
                        messageAspose.ElectronicAddresses.Email1.DisplayName = p_ContactItemObj.FullName + p_ContactItemObj.Email1DisplayName;
                        messageAspose.ElectronicAddresses.DefaultEmailAddress.DisplayName = p_ContactItemObj.Email1DisplayName;
                        messageAspose.ElectronicAddresses.DefaultEmailAddress.OriginalDisplayName = p_ContactItemObj.Email1DisplayName;
                    }
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Email2Address))
                        messageAspose.ElectronicAddresses.Email2.EmailAddress = p_ContactItemObj.Email2Address;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Email2AddressType))
                        messageAspose.ElectronicAddresses.Email2.AddressType = p_ContactItemObj.Email2AddressType;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Email2DisplayName))
                        messageAspose.ElectronicAddresses.Email2.DisplayName = p_ContactItemObj.FullName + p_ContactItemObj.Email2DisplayName;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Email3Address))
                        messageAspose.ElectronicAddresses.Email3.EmailAddress = p_ContactItemObj.Email3Address;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Email3AddressType))
                        messageAspose.ElectronicAddresses.Email3.AddressType = p_ContactItemObj.Email3AddressType;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Email3DisplayName))
                        messageAspose.ElectronicAddresses.Email3.DisplayName = p_ContactItemObj.FullName + p_ContactItemObj.Email3DisplayName;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessFaxNumber))
                        messageAspose.ElectronicAddresses.BusinessFax.FaxNumber = p_ContactItemObj.BusinessFaxNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.HomeFaxNumber))
                        messageAspose.ElectronicAddresses.HomeFax.FaxNumber = p_ContactItemObj.HomeFaxNumber;
                }

                catch (Exception ex)
                {
                    MessageClass.ObjLogger.Error("Methods->saveContactItemToMSG :: ", ex);
                }
                #endregion

                #region Other Details
                try
                {
                    if (!string.IsNullOrEmpty(p_ContactItemObj.ContactAccount))
                        messageAspose.PersonalInfo.Account = p_ContactItemObj.ContactAccount;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.IMAddress))
                        messageAspose.PersonalInfo.InstantMessagingAddress = p_ContactItemObj.IMAddress;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.InternetFreeBusyAddress))
                        messageAspose.PersonalInfo.FreeBusyLocation = p_ContactItemObj.InternetFreeBusyAddress;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.FTPSite))
                        messageAspose.PersonalInfo.FtpSite = p_ContactItemObj.FTPSite;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessHomePage))
                        messageAspose.PersonalInfo.BusinessHomePage = p_ContactItemObj.BusinessHomePage;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.ComputerNetworkName))
                        messageAspose.PersonalInfo.ComputerNetworkName = p_ContactItemObj.ComputerNetworkName;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.CustomerID))
                        messageAspose.PersonalInfo.CustomerId = p_ContactItemObj.CustomerID;
                    // Gender is cast by number onto the Aspose gender enum.
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Gender.ToString()))
                        messageAspose.PersonalInfo.Gender = (MapiContactGender)p_ContactItemObj.Gender;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.GovernmentIDNumber))
                        messageAspose.PersonalInfo.GovernmentIdNumber = p_ContactItemObj.GovernmentIDNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Hobby))
                        messageAspose.PersonalInfo.Hobbies = p_ContactItemObj.Hobby;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.HTMLBody))
                        messageAspose.PersonalInfo.Html = p_ContactItemObj.HTMLBody;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Language))
                        messageAspose.PersonalInfo.Language = p_ContactItemObj.Language;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Location))
                        messageAspose.PersonalInfo.Location = p_ContactItemObj.Location;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Notes))
                        messageAspose.PersonalInfo.Notes = p_ContactItemObj.Notes;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.OrganizationalIDNumber))
                        messageAspose.PersonalInfo.OrganizationalIdNumber = p_ContactItemObj.OrganizationalIDNumber;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.PersonalHomePage))
                        messageAspose.PersonalInfo.PersonalHomePage = p_ContactItemObj.PersonalHomePage;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.ReferredBy))
                        messageAspose.PersonalInfo.ReferredByName = p_ContactItemObj.ReferredBy;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Spouse))
                        messageAspose.PersonalInfo.SpouseName = p_ContactItemObj.Spouse;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Birthday.ToString()))
                        messageAspose.Events.Birthday = p_ContactItemObj.Birthday;
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Anniversary.ToString()))
                        messageAspose.Events.WeddingAnniversary = p_ContactItemObj.Anniversary;
                }
                catch (Exception ex)
                {
                    MessageClass.ObjLogger.Error("Methods->saveContactItemToMSG :: ", ex);
                }
                #endregion

                #region attachment
                try
                {
                    if (p_ContactItemObj.Attachments != null)
                    {
                        foreach (Attachment attach in p_ContactItemObj.Attachments)
                        {
                            try
                            {
                                // A photo attachment becomes the contact picture only for .jpg,
                                // .jpeg, .bmp, .gif, .tiff or .wmf, taken from Extension or else
                                // from the file name; other formats, such as .png, store nothing,
                                // and a missing extension throws and the empty catch skips it.
                                if (attach.AttachmentContactPhoto)
                                {
                                    string ext = null;
                                    if (!string.IsNullOrEmpty(attach.Extension))
                                        ext = attach.Extension;
                                    else if (!string.IsNullOrEmpty(attach.FileName) && attach.FileName.Contains("."))
                                        ext = attach.FileName.Substring(attach.FileName.LastIndexOf('.'));

                                    MapiContactPhoto m_ContactPhoto = null;

                                    if (ext.Equals(".jpg", System.StringComparison.OrdinalIgnoreCase) || ext.Equals(".jpeg", System.StringComparison.OrdinalIgnoreCase))
                                        m_ContactPhoto = new MapiContactPhoto(attach.AsArray, MapiContactPhotoImageFormat.Jpeg);
                                    else if (ext.Equals(".bmp", System.StringComparison.OrdinalIgnoreCase))
                                        m_ContactPhoto = new MapiContactPhoto(attach.AsArray, MapiContactPhotoImageFormat.Bmp);
                                    else if (ext.Equals(".gif", System.StringComparison.OrdinalIgnoreCase))
                                        m_ContactPhoto = new MapiContactPhoto(attach.AsArray, MapiContactPhotoImageFormat.Gif);
                                    else if (ext.Equals(".tiff", System.StringComparison.OrdinalIgnoreCase))
                                        m_ContactPhoto = new MapiContactPhoto(attach.AsArray, MapiContactPhotoImageFormat.Tiff);
                                    else if (ext.Equals(".wmf", System.StringComparison.OrdinalIgnoreCase))
                                        m_ContactPhoto = new MapiContactPhoto(attach.AsArray, MapiContactPhotoImageFormat.Wmf);

                                    if (m_ContactPhoto != null)
                                        messageAspose.Photo = m_ContactPhoto;
                                }
                                else if (attach.AsArray != null)
                                    messageAspose.Attachments.Add(attach.FileName, attach.AsArray);

                                else if (attach.AsArray == null && attach.IsEmbeded)
                                {
                                    // An embedded mail without bytes is written to a temp .msg,
                                    // added under its file name with the file's bytes, and then
                                    // deleted.
                                    string embeddedFilePath = CreateEmbeddedAttachment(f_msgFilePath, attach);
                                    string embeddedAttachFile = Path.GetFileName(embeddedFilePath);
                                    messageAspose.Attachments.Add(embeddedAttachFile, File.ReadAllBytes(embeddedFilePath));
                                    File.Delete(embeddedFilePath);
                                }
                            }
                            catch { }
                        }
                    }
                }
                catch { }
                #endregion

                // Saved in the format ContactSaveFormat.OutlookMessageFormat names; any exception
                // here returns false.
                messageAspose.Save(f_msgFilePath, ContactSaveFormat.OutlookMessageFormat);
            }
            catch (Exception)
            {
                // The exception is not logged; only false reaches the caller.
                return false;
            }
            finally
            {
                messageAspose = null;
            }
            return true;
        }

        /// <summary>
        /// To save the attachment if its MSG
        /// </summary>
        /// <param name="f_msgFilePath"></param>
        /// <param name="attach"></param>
        /// <returns></returns>
        private string CreateEmbeddedAttachment(string f_msgFilePath, Attachment attach)
        {
            // Direct cast: an embedded item that isn't a Mail throws, and the empty catch in
            // saveContactItemToMSG skips that attachment.
            Mail msg = (Mail)attach.EmbeddedMessage;
            MailManipulator mailManup;

            // Cleans the attachment's FileName in place, changing the attachment object itself.
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                attach.FileName = attach.FileName.Replace(c, '_');
            }

            // The target is built under the static TempStorageFolderPath: no Extension keeps the
            // name as is, e.g. "Note"; an Extension with no extension in the name appends the
            // cleaned Extension, e.g. "Note.msg"; otherwise ".msg" is appended, e.g.
            // "Note.eml.msg".
            if (string.IsNullOrEmpty(attach.Extension))
            {
                f_msgFilePath = TempStorageFolderPath + "\\" + attach.FileName;
            }
            else
            {
                if (string.IsNullOrEmpty(System.IO.Path.GetExtension(attach.FileName)))
                {
                    f_msgFilePath = TempStorageFolderPath + "\\" + attach.FileName + RemoveInvalidCharsFromFileName(attach.Extension);
                }
                else
                    f_msgFilePath = TempStorageFolderPath + "\\" + attach.FileName + ".msg";
            }

            mailManup = new MailManipulator();

            // Writes the .msg that saveContactItemToMSG then reads and deletes.
            mailManup.convertEmailItemToMsg(ref msg, f_msgFilePath, TempStorageFolderPath);
            return f_msgFilePath;
        }


        #endregion

    }

}
