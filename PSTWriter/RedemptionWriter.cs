/*
 * Writes exported message items into a PST file, or into the default store of a named profile,
 * through a Redemption RDO session. A constructor first opens the session, the destination store
 * and its IPM root folder, and keeps them in fields that the later calls share, so it must run
 * before any folder or item is added. AddFolder, the two AddFolderItems overloads and AddItem pass
 * each item to Add and raise one success or failure event per item. The two
 * SplitPSTIfMaxSizeExceeded overloads compare the current file size plus the incoming item's size
 * with the configured limit. When the limit is reached they switch the writer to a new numbered
 * PST next to the original. Most errors are logged and swallowed rather than thrown, so a failed
 * open leaves the session, store or folder fields null.
 */
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace PSTWriter
{
    public partial class RedemptionWriter : PSTWriter
    {
        /// <summary>
        /// A single static logger shared by every instance; each catch block in this class reports
        /// through it instead of rethrowing.
        /// </summary>
        public static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("RedemptionWriter");
        /// <summary>
        /// The next suffix number to try for a split PST. It starts at 1 and only grows, so split
        /// names keep counting upward for the life of the writer.
        /// </summary>
        int m_splitPstCount = 1;
        /// <summary>
        /// The size limit for one PST. The constructors that take a size overwrite it; the profile
        /// constructor keeps this default.
        /// </summary>
        long m_PSTMaxFileSize = CommonMessageLiterals.PSTMaxFileSizeLimit;
        /// <summary>
        /// Path of the PST currently being written, which the split checks measure. A split
        /// replaces it with the new numbered file.
        /// </summary>
        public string m_pstFileName = null;
        /// <summary>
        /// The first PST's path, kept unchanged so every split file is named and placed relative to
        /// it rather than relative to the latest split.
        /// </summary>
        public string m_originalPSTFileName = null;
        private Redemption.RDOSession m_RDOSessionForDest = null;
        private Redemption.RDOPstStore m_RDOPstStoreDest = null;
        private Redemption.RDOFolder m_RDOFolderDest = null;
        /// <summary>
        /// A fresh value is generated in each file-based constructor.
        /// </summary>
        private Guid m_guid;
        /// <summary>
        /// Set by AddItem to the "Attachments" folder under the caller's temp storage path.
        /// </summary>
        private string m_strTempFolderPath;
        public string m_FolderType;
        private Folder m_Foldertype;
        bool m_MaxSizeExided = false;

        /// <summary>
        /// Opens or creates the PST with the given format and size limit. The stored name comes
        /// from the store's PstPath when the open succeeded, because CreatePST may sanitize or
        /// renumber the requested path.
        /// </summary>
        public RedemptionWriter(Mode p_PSTFileMode, string p_filePath, long p_PSTMaxFileSize, int p_FileFormat)
        {
            CreatePST(p_filePath, p_PSTFileMode, p_FileFormat);
            m_pstFileName = m_RDOPstStoreDest != null ? m_RDOPstStoreDest.PstPath : p_filePath;
            m_originalPSTFileName = m_pstFileName;
            m_PSTMaxFileSize = p_PSTMaxFileSize;
            m_guid = Guid.NewGuid();
        }

        /// <summary>
        /// Writes into the default store of an existing profile instead of a PST file.
        /// m_pstFileName and m_RDOPstStoreDest stay null, and the size limit keeps its default.
        /// </summary>
        public RedemptionWriter(string p_outlookProfileName) 
        {
            CreateOutlookProfileLogon(p_outlookProfileName);
        }

        /// <summary>
        /// Logs on to the named profile and targets its default store's IPM root folder. A null
        /// name or any failure is only logged, which leaves the destination fields as far as they
        /// were set.
        /// </summary>
        private void CreateOutlookProfileLogon(string p_outlookProfileName)
        {
            try
            {
                if (p_outlookProfileName == null)
                {
                    throw new PSTWriterException(PSTErrorCode.PathNull);
                }
                m_RDOSessionForDest = new Redemption.RDOSession();
                m_RDOSessionForDest.Logon(p_outlookProfileName);

                m_RDOFolderDest = m_RDOSessionForDest.Stores.DefaultStore.IPMRootFolder;
                
                if (m_RDOSessionForDest == null)
                {
                    throw new PSTWriterException(PSTErrorCode.SessionNull);
                }

                // Opens a second, separate session on the same profile to read the data file path.
                string v = GetOutlookDataFilePath(p_outlookProfileName);
            }
            catch (Exception e)
            {
                m_objLogFile.LogError("RedemptionWriter", "CreateOutlookProfileLogon", " Exception :" + e);
            }
        }

        /// <summary>
        /// Uses its own session, not the writer's fields, and returns the data file path of the
        /// profile's default store, or null when the store, the property or the binary value is
        /// missing or any step throws.
        /// </summary>
        static string GetOutlookDataFilePath(string profileName)
        {
            try
            {
                // Create a Redemption session and log on to the profile
                Redemption.RDOSession outlookSession = new Redemption.RDOSession();
                outlookSession.Logon(profileName);

                // Ensure the session is created and the profile is loaded.
                if (outlookSession != null)
                {
                    // Get the default Store (Data File)
                    Redemption.RDOStore store = outlookSession.Stores.DefaultStore;

                    if (store != null)
                    {
                        // Get the path of the Store
                        object propertyValue = store["http://schemas.microsoft.com/mapi/proptag/0x7C080102"];

                        if (propertyValue != null)
                        {
                            byte[] binaryData = propertyValue as byte[];
                            if (binaryData != null)
                            {
                                // Decode the binary data to find the file path
                                string binaryDataString = Encoding.Default.GetString(binaryData);
                                int startIndex = binaryDataString.IndexOf("FILE:") + "FILE:".Length;
                                int endIndex = binaryDataString.IndexOf('\0', startIndex);
                                string filePath = binaryDataString.Substring(startIndex, endIndex - startIndex);

                                return filePath;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error accessing Outlook data file: " + e.Message);
            }

            return null;
        }

        public RedemptionWriter( Mode p_PSTFileMode, string p_filePath, long p_PSTMaxFileSize )
        {
            CreatePST( p_filePath, p_PSTFileMode, 0 );
            m_pstFileName = m_RDOPstStoreDest != null ? m_RDOPstStoreDest.PstPath : p_filePath;
            m_originalPSTFileName = m_pstFileName;
            m_PSTMaxFileSize = p_PSTMaxFileSize;
            m_guid = Guid.NewGuid();
        }

        /// <summary>
        /// Every failure is logged and not rethrown, so callers detect a failed open only by
        /// m_RDOPstStoreDest or m_RDOFolderDest staying null.
        /// </summary>
        private void CreatePST(string p_fileName, Mode p_pstFileMode, int p_FileFormat)
        {
            string strFN = "createPST";
            try
            {
                // The path is split at the last backslash and the name part keeps that backslash.
                // For "C:\out\Box?.pst" the name part is "\Box?.pst"; RemoveInvalidCharsForPST
                // strips the backslash along with '?', and the separator is added back, giving
                // "C:\out\Box.pst". A path with no backslash makes Substring throw, and the outer
                // catch logs it.
                int subStr = p_fileName.LastIndexOf('\\');
                string ahsPath = p_fileName.Substring(0, subStr);
                string fileName = p_fileName.Substring(subStr, p_fileName.Length - subStr);
                p_fileName = RemoveInvalidCharsForPST(fileName);
                p_fileName = ahsPath + '\\' + p_fileName;
                // APPEND opens the given file as it is, with format 2 and no display name. Any
                // other mode keeps existing files untouched by choosing an unused name.
                if (p_pstFileMode == Mode.APPEND)
                {
                    try
                    {
                        if (p_fileName == null)
                        {
                            throw new PSTWriterException(PSTErrorCode.PathNull);
                        }
                        m_RDOSessionForDest = new Redemption.RDOSession();
                        m_RDOPstStoreDest = m_RDOSessionForDest.LogonPstStore(p_fileName, 2, null, null, null);
                        m_RDOFolderDest = m_RDOPstStoreDest.IPMRootFolder;
                        if (m_RDOSessionForDest == null)
                        {
                            throw new PSTWriterException(PSTErrorCode.SessionNull);
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("RedemptionWriter", strFN + ":::" + "p_pstFileMode == Mode.APPEND ->", " Exception :" + ex);
                    }
                }
                else
                {
                    m_RDOSessionForDest = new Redemption.RDOSession();
                    int i = 1;
                    try
                    {
                        string tempFileName = p_fileName;
                        // Picks the first free name. If "Box.pst" exists it tries "Box(1).pst",
                        // then "Box(2).pst", and so on; the base name is always taken from
                        // p_fileName, so suffixes do not pile up.
                        while (File.Exists(tempFileName))
                        {
                            string tempFileNameProp = Path.GetFileNameWithoutExtension(p_fileName);
                            tempFileNameProp += "(" + i++ + ").pst";
                            tempFileName = Path.GetDirectoryName(p_fileName);
                            tempFileName += Path.DirectorySeparatorChar + tempFileNameProp;
                        }
                        if (m_RDOSessionForDest == null) return;
                        // The display name is the file name without ".pst", so "Box(1).pst" gets
                        // the store name "Box(1)".
                        string name = tempFileName.Substring(tempFileName.LastIndexOf('\\') + 1);
                        if (name.EndsWith(".pst")) name = name.Remove(name.IndexOf(".pst"), 4);
                        // A format of 0, which the three-argument constructor passes, becomes 2.
                        if (p_FileFormat == 0) p_FileFormat = 2;
                        m_RDOPstStoreDest = m_RDOSessionForDest.LogonPstStore(tempFileName, p_FileFormat, name, null, null);
                        // The IPM tree is validated before the root folder is taken, so the new
                        // store has a root folder to write into.
                        m_RDOPstStoreDest.ValidateIPMTree();
                        m_RDOFolderDest = m_RDOPstStoreDest.IPMRootFolder;
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("RedemptionWriter", strFN + ":::" + "else ->", " Exception :" + ex);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", strFN, " Exception :" + ex);
            }
        }
        /// <summary>
        /// Removes every character that Path.GetInvalidFileNameChars reports, plus ':'. Null or
        /// empty names are returned unchanged.
        /// </summary>
        private string RemoveInvalidCharsForPST(string p_strName)
        {
            if (!string.IsNullOrEmpty(p_strName))
            {
                char[] invalidChars = Path.GetInvalidFileNameChars();
                foreach (char c in invalidChars)
                {
                    if (p_strName.Contains(c.ToString()))
                        p_strName = p_strName.Replace(c.ToString(), "");
                }
                p_strName = p_strName.Replace(":", "");
            }
            return p_strName;
        }
        
        /// <summary>
        /// Returns true only when CreateRDOFolder produced a folder. A null folder argument or any
        /// exception yields false after logging.
        /// </summary>
        public override bool AddFolder(Folder p_objFolder)
        {
            string strFN = "AddFolder";
            bool v = false;
            Redemption.RDOFolder destFolder = null;
            try
            {
                if (p_objFolder == null)
                {
                    throw new PSTWriterException(PSTErrorCode.ObjectNull);
                }
                try
                {
                    // create a folder beneath the current folder
                    destFolder = CreateRDOFolder(p_objFolder);
                    if (destFolder != null)
                    {
                        v = true;
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.LogError("RedemptionWriter", strFN, " Exception :" + ex);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", strFN, (ex));
            }
            finally
            {
                // Releases the runtime callable wrapper of the created folder right away, so the
                // COM folder object is not held until garbage collection.
                if (destFolder != null)
                    Marshal.ReleaseComObject(destFolder);
                destFolder = null;
                p_objFolder = null;
            }
            return v;
        }

        /// <summary>
        /// Stores the item's size in p_Size and starts a new PST when the current file plus that
        /// size reaches m_PSTMaxFileSize. Here the limit is compared directly as a byte count, with
        /// no unit conversion.
        /// </summary>
        void SplitPSTIfMaxSizeExceeded(GenericMessageItem f_messageItem, out long p_Size)
        {
            long i64MailSize = 0;
            p_Size = i64MailSize;
            FileInfo info = null;
            try
            {
                try
                {
                    // Only the seven listed item types give a size. Any other type, or a failed
                    // cast caught below, leaves the size at 0, so only the current file length
                    // counts.
                    switch (f_messageItem.m_objIPMClassType)
                    {
                        case IPMClassType.MAIL:
                            Mail objCurrentMail = (Mail)f_messageItem;
                            i64MailSize = objCurrentMail.Size;
                            break;
                        case IPMClassType.CONTACT:
                            ContactItem objContactItem = (ContactItem)f_messageItem;
                            i64MailSize = objContactItem.Size;
                            break;
                        case IPMClassType.DISTLIST:
                            DistListItem objDistListItem = (DistListItem)f_messageItem;
                            i64MailSize = objDistListItem.Size;
                            break;
                        case IPMClassType.CALENDER:
                            AppointmentItem objAppointmentItem = (AppointmentItem)f_messageItem;
                            i64MailSize = objAppointmentItem.Size;
                            break;
                        case IPMClassType.TASK:
                            TaskItem objTaskItem = (TaskItem)f_messageItem;
                            i64MailSize = objTaskItem.Size;
                            break;
                        case IPMClassType.NOTE:
                            NoteItem objNoteItem = (NoteItem)f_messageItem;
                            i64MailSize = objNoteItem.Size;
                            break;
                        case IPMClassType.JOURNAL:
                            JournalItem objJournalItem = (JournalItem)f_messageItem;
                            i64MailSize = objJournalItem.Size;
                            break;
                    }
                }
                catch(Exception ex)
                {
                    m_objLogFile.LogError("RedemptionWriter", "SplitPSTIfMaxSizeExceeded", " Exception in first try blcok:" + ex);
                }
                p_Size = i64MailSize;
                try
                {
                    // The file is measured only if it exists. Refresh makes Length re-read the
                    // file on disk rather than use cached information.
                    if (!string.IsNullOrEmpty(m_pstFileName) && File.Exists(m_pstFileName))
                    {
                        info = new FileInfo(m_pstFileName);
                        info.Refresh();
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.LogError("RedemptionWriter", "SplitPSTIfMaxSizeExceeded", " Exception At Split:" + ex);
                }
                if ((info.Length + i64MailSize) >= m_PSTMaxFileSize)
                {
                    try
                    {
                        FileInfo objOriginalPSTInfo = new FileInfo(m_originalPSTFileName);
                        DirectoryInfo objDirectoryInfo = objOriginalPSTInfo.Directory;
                        string strDirectoryPath = objDirectoryInfo.FullName;
                        string strFileNameWithoutExtension = Path.GetFileNameWithoutExtension(m_originalPSTFileName);
                        // Skips suffixes already taken on disk. With original "C:\out\Box.pst" and
                        // count 1, an existing "Box (1).pst" moves the count to 2, the new target
                        // is "Box (2).pst", and the count becomes 3 for the next split.
                        while (File.Exists(Path.Combine(strDirectoryPath, strFileNameWithoutExtension + " (" + m_splitPstCount + ").pst")))
                        {
                            m_splitPstCount = m_splitPstCount + 1;
                        }
                        // m_pstFileName is updated before splitNewPST runs, so later size checks
                        // measure the new file.
                        m_pstFileName = Path.Combine(strDirectoryPath, strFileNameWithoutExtension + " (" + m_splitPstCount + ").pst");
                        m_splitPstCount = m_splitPstCount + 1;
                        splitNewPST(m_pstFileName);
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("RedemptionWriter", "SplitPSTIfMaxSizeExceeded::: Else Splitting pst ->", " Exception :" + ex);
                    }
                }
            }
            catch (Exception ex)
            { m_objLogFile.LogError("RedemptionWriter", "SplitPSTIfMaxSizeExceeded", " Exception :" + ex); }
            finally
            {
                info = null;
            }
        }

        /// <summary>
        /// Handles each item on its own, so one failure does not stop the rest. It returns the
        /// outcome of the last item only. retVal is not reset between items, so the event raised
        /// for a null item reflects the previous item's result.
        /// </summary>
        public override bool AddFolderItems(Folder p_objFolder, GenericMessageItem[] p_objItems)
        {
            string strFN = "AddFolderItems";            
            bool retVal = false;
            string strFolderPath = string.Empty;
            string ReaderID = string.Empty;
            try
            {
                // A null folder or folder path throws here, before any item is handled; the outer
                // catch logs it and false is returned.
                string strOutlookFolderPath = p_objFolder.m_folderPath.ToString();
                foreach (GenericMessageItem item in p_objItems)
                {
                    ItemInfo info = new ItemInfo();
                    ReaderID = p_objFolder.m_objFolderID.m_objMailboxId.m_strReaderID;
                    info.FolderPath = strOutlookFolderPath;
                    info.ReaderID = ReaderID;
                    try
                    {
                        if (item != null)
                        {
                            Add(ref retVal, ref strOutlookFolderPath, item, ref info);
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("RedemptionWriter", strFN + " Outer", " Exception :" + ex);
                    }
                    finally
                    {
                        if (retVal == true)
                        {
                            // The finally block makes sure exactly one success or failure event is
                            // raised per item, even when Add throws.
                            RaiseOnExportSuccess(info);
                        }
                        else
                        {
                            info.ErrorMsg = "Fail To Export";
                            RaiseOnExportFailure(info);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", strFN + " Inner", " Exception :" + ex);
            }
            finally
            {
                p_objFolder = null;
            }
            return retVal;
        }

        /// <summary>
        /// Returns true only if no item raised a failure event, and also true when the array is
        /// null or empty. Unlike the other overload, the result does not depend on only the last
        /// item.
        /// </summary>
        public override bool AddFolderItems(Folder p_objFolder, CreateParams[] p_objParams)
        {
            string strFN = "AddFolderItems";
            bool retVal = false;
            string strFolderPath = string.Empty;
            string ReaderID = string.Empty;
            bool blnItemSavedAheadSomewhere = true;
            try
            {
                string strOutlookFolderPath = p_objFolder.m_folderPath.ToString();
                if (p_objParams != null && p_objParams.Length != 0)
                {
                    for (int it = 0; it < p_objParams.Length; it++)
                    {
                        ItemInfo info = new ItemInfo();
                        ReaderID = p_objFolder.m_objFolderID.m_objMailboxId.m_strReaderID;
                        info.FolderPath = strOutlookFolderPath;
                        info.ReaderID = ReaderID;
                        try
                        {
                            if (p_objParams[it].objGenericMsgItem != null)
                            {
                                Add(ref retVal, ref strOutlookFolderPath, p_objParams[it].objGenericMsgItem, ref info);
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.LogError("RedemptionWriter", strFN + " Outer", " Exception :" + ex);
                        }
                        finally
                        {
                            if (retVal == true)
                            {
                                RaiseOnExportSuccess(info);
                            }
                            else
                            {
                                // Once one item fails, the flag stays false for the rest of the
                                // batch.
                                blnItemSavedAheadSomewhere = false;
                                info.ErrorMsg = "Fail To Export";
                                RaiseOnExportFailure(info);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", strFN + " Inner", " Exception :" + ex);
            }
            finally
            {
                p_objFolder = null;
            }
            return blnItemSavedAheadSomewhere;
        }

        /// <summary>
        /// Treats m_PSTMaxFileSize as gibibytes and keeps a 100 MiB margin below it. A limit of 20
        /// gives 20 × 1,073,741,824 − 104,857,600 = 21,369,978,880 bytes. When the file plus the
        /// item reaches that, it starts the next numbered PST exactly as the other overload does.
        /// </summary>
        void SplitPSTIfMaxSizeExceeded(GenericMessageItem f_messageItem)
        {
            long i64MailSize = 0;
            try
            {
                switch (f_messageItem.m_objIPMClassType)
                {
                    case IPMClassType.MAIL:
                        Mail objCurrentMail = (Mail)f_messageItem;
                        i64MailSize = objCurrentMail.Size;
                        break;
                    case IPMClassType.CONTACT:
                        ContactItem objContactItem = (ContactItem)f_messageItem;
                        i64MailSize = objContactItem.Size;
                        break;
                    case IPMClassType.DISTLIST:
                        DistListItem objDistListItem = (DistListItem)f_messageItem;
                        i64MailSize = objDistListItem.Size;
                        break;
                    case IPMClassType.CALENDER:
                        AppointmentItem objAppointmentItem = (AppointmentItem)f_messageItem;
                        i64MailSize = objAppointmentItem.Size;
                        break;
                    case IPMClassType.TASK:
                        TaskItem objTaskItem = (TaskItem)f_messageItem;
                        i64MailSize = objTaskItem.Size;
                        break;
                    case IPMClassType.NOTE:
                        NoteItem objNoteItem = (NoteItem)f_messageItem;
                        i64MailSize = objNoteItem.Size;
                        break;
                    case IPMClassType.JOURNAL:
                        JournalItem objJournalItem = (JournalItem)f_messageItem;
                        i64MailSize = objJournalItem.Size;
                        break;
                }
                // Unlike the other overload, this one does not check that the file exists. A
                // missing file makes Length throw, and the outer catch skips the split.
                FileInfo info = new FileInfo(m_pstFileName);
                info.Refresh();
                long bufferSize = 100 * 1024 * 1024; // 100 MB reduced.
                long limitSize = (m_PSTMaxFileSize * 1024 * 1024 * 1024) - bufferSize;
                if ((info.Length + i64MailSize) >= limitSize)
                {
                    try
                    {
                        FileInfo objOriginalPSTInfo = new FileInfo(m_originalPSTFileName);
                        DirectoryInfo objDirectoryInfo = objOriginalPSTInfo.Directory;
                        string strDirectoryPath = objDirectoryInfo.FullName;
                        string strFileNameWithoutExtension = Path.GetFileNameWithoutExtension(m_originalPSTFileName);
                        while (File.Exists(Path.Combine(strDirectoryPath, strFileNameWithoutExtension + " (" + m_splitPstCount + ").pst")))
                        {
                            m_splitPstCount = m_splitPstCount + 1;
                        }
                        m_pstFileName = Path.Combine(strDirectoryPath, strFileNameWithoutExtension + " (" + m_splitPstCount + ").pst");
                        m_splitPstCount = m_splitPstCount + 1;
                        splitNewPST(m_pstFileName);
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("RedemptionWriter", "SplitPSTIfMaxSizeExceeded::: Else Splitting pst ->" , " Exception :" + ex);
                    }
                }
            }
            catch (Exception ex)
            { m_objLogFile.LogError("RedemptionWriter", "SplitPSTIfMaxSizeExceeded", " Exception :" + ex); }
        }
        /// <summary>
        /// Writes one item and always raises exactly one success or failure event from the finally
        /// block. This includes the early return for a null folder, which reports a failure.
        /// </summary>
        public override bool AddItem(Folder p_objFolder, CreateParams p_objParams)
        {
            bool retVal = false;
            string strFolderPath = string.Empty;
            string strFeederID = string.Empty;
            string strOutlookFolderPath = string.Empty;
            ItemInfo info = new ItemInfo();
            try
            {
                if (p_objFolder == null) return false;
                if (!string.IsNullOrEmpty(p_objFolder.m_folderPath)) strOutlookFolderPath = p_objFolder.m_folderPath.ToString();
                if (!string.IsNullOrEmpty(p_objParams.TempStorageFolderPath))
                {
                    // A temp path of "D:\tmp\" becomes "D:\tmp\Attachments". With no temp path,
                    // the relative folder "Attachments" is resolved against the process's current
                    // directory.
                    m_strTempFolderPath = p_objParams.TempStorageFolderPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar + "Attachments";
                }
                else
                {
                    m_strTempFolderPath = "Attachments";
                }

                // The attachments folder is created on demand before Add runs.
                if (!System.IO.Directory.Exists(m_strTempFolderPath))
                    System.IO.Directory.CreateDirectory(m_strTempFolderPath);
                try
                {
                    // A missing reader ID chain is ignored, so the event still fires with whatever
                    // folder path and reader ID were set.
                    strFeederID = p_objFolder.m_objFolderID.m_objMailboxId.m_strReaderID;
                    info.FolderPath = strOutlookFolderPath;
                    info.ReaderID = strFeederID;
                }
                catch { }
                if (p_objParams != null)
                {
                    if (p_objParams.objGenericMsgItem != null)
                    {
                        Add(ref retVal, ref strOutlookFolderPath, p_objParams.objGenericMsgItem, ref info);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", "AddItem", ex);
            }
            finally
            {
                if (retVal == true)
                {
                    RaiseOnExportSuccess(info);
                }
                else
                {
                    info.ErrorMsg = "Fail To Export";
                    RaiseOnExportFailure(info);
                }
            }
            return retVal;
        }
    }
}
