/*
 * Prepares a mail attachment or a document item for preview by putting its content in the shared
 * preview folder and describing the result in a PreviewAttachmentsDetails object. InitViewDetails
 * sends attachments to WriteAttachmentArrayInFile and document items to WriteDocumentArrayInFile.
 * Each of these empties the preview folder, chooses a file name, and uses
 * CalCulateFileNameAndExtention for a numbered name when that name is taken. It then writes the
 * bytes or copies the file, except for PDFs, whose bytes go back in memory. Each then asks
 * CheckIsOfficeFile, which checks the extension against fixed Office tables and reads App Paths
 * registry entries to see whether the installed Word, Excel or PowerPoint can open it. Most errors
 * are logged through MainUserControl.LogError and become return values instead of propagating.
 */
using GalneVan.Widgets.BriroNex.TabPages.View;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// A ViewPresenter whose InitViewDetails override returns what the view should show. After each
    /// write or copy into the preview folder, it reports the new path to the inherited
    /// m_FileCreated.
    /// </summary>
    class NormalAttachmentViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Tag passed to every LogError call. The constructor replaces it with the runtime type
        /// name, so a subclass logs under its own name.
        /// </summary>
        private String CLASS_NAME = "NormalAttachmentViewPresenter";
        /// <summary>
        /// Static and shared by all instances. It holds the latest Word, Excel and PowerPoint
        /// detection, and every CheckIsOfficeFile call that gets past the extension test overwrites
        /// it.
        /// </summary>
        internal static OfficeComponentVersion OFFICEINSTALLED;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NormalAttachmentViewPresenter()
            : base()
        {
            try
            {
                // GetType() returns the runtime type, so this gives the most derived class name
                // rather than this class's name.
                CLASS_NAME = Convert.ToString(this.GetType().Name);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override object InitViewDetails(object p_objectToView)
        {
            TORTEZA.SysMessagingItems.Attachment p_objAttachment = null;
            TORTEZA.SysMessagingItems.DocumentItem p_objDocumentItem = null;
            PreviewAttachmentsDetails p_attachmnetDetails = null;
            try
            {
                // The input is either an Attachment or a DocumentItem. Anything else reaches the
                // cast below, and the resulting InvalidCastException is logged, so the method
                // returns null.
                if (p_objectToView is TORTEZA.SysMessagingItems.Attachment)
                {
                    p_objAttachment = (TORTEZA.SysMessagingItems.Attachment)p_objectToView;

                    // An attachment with no byte content but with an embedded message is not
                    // written to disk, and the caller gets the Attachment object itself back. In
                    // every other case WriteAttachmentArrayInFile fills p_attachmnetDetails. Its
                    // bool result is not used here, because the out value is returned regardless.
                    if (p_objAttachment.AsArray == null && p_objAttachment.EmbeddedMessage != null) //To show the EML in DHTML Page View
                    {
                        return p_objAttachment;
                    }
                    else if(WriteAttachmentArrayInFile(p_objAttachment, out p_attachmnetDetails))
                    {
                    }
                }
                else
                {
                    // Document items are copied from their FilePath on disk rather than written
                    // from a byte array, so they take the WriteDocumentArrayInFile route.
                    p_objDocumentItem = (TORTEZA.SysMessagingItems.DocumentItem)p_objectToView;
                    WriteDocumentArrayInFile(p_objDocumentItem, out p_attachmnetDetails);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                // Clearing these locals does not touch p_attachmnetDetails, so the value returned
                // below is not affected.
                p_objectToView = null;
                p_objAttachment = null;
            }
            // The return value can be null when a write method failed before it created the
            // details object. It can also be a partly filled object, because both write methods
            // create it before some of their early false returns.
            return p_attachmnetDetails;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsFileOfTypeMSOffice(string FilePath)
        {          
            bool bIsMSOfficeFile = false;
            // Holds the same 22 extensions as the table in GetMSOfficeFileVersionAndType.
            // CheckIsOfficeFile relies on every extension accepted here having a table entry, so
            // both lists must change together.
            string[] m_StrArrayMSOfficeExtensions = new string[] { "docx", "docm", "dotx", "dotm", "xlsx", "xlsm", "xltx", "xltm", "xlsb", "xlam", "xll", "pptx", "pptm", "potx", "potm", "ppam", "ppsx", "ppsm", "doc", "xls", "csv", "ppt" };

            try
            {
                // A null or empty path, or a path with no extension, throws into the outer catch.
                // The exception is logged and the method returns false.
                if (String.IsNullOrEmpty(FilePath))
                {
                    throw new Exception("File Path is null.");
                }
                string strext = Path.GetExtension(FilePath);
                if (String.IsNullOrEmpty(strext))
                {
                    throw new Exception("Invalid File. File does not have any extension");
                }
                // Path.GetExtension keeps the dot, so it is trimmed before the case-insensitive
                // compare. For example, "Report.XLSX" gives ".XLSX", then "XLSX", which matches
                // "xlsx" and returns true.
                strext = strext.TrimStart(new char[] { '.' });

                for (int i = 0; i < m_StrArrayMSOfficeExtensions.Length; i++)
                {
                    try
                    {
                        if (m_StrArrayMSOfficeExtensions[i] != "")
                        {
                            if (m_StrArrayMSOfficeExtensions[i].ToLower() == strext.ToLower())
                            {
                                bIsMSOfficeFile = true;
                                break;
                            }
                        }
                    }
                    catch (Exception exin)
                    {
                        MainUserControl.LogError(CLASS_NAME, "IsFileOfTypeMSOffice", exin);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsFileOfTypeMSOffice", ex);
            }
            return bIsMSOfficeFile;        
        }

        /// <summary>
        /// Asks the registry where the given program is installed and turns the install folder into
        /// an OfficeComponent. Only the three *2003ORBELOW values are used as input; each names a
        /// program to look up. The result is that program's 2007ORABOVE or 2003ORBELOW member, or
        /// NONE when nothing usable is found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private OfficeComponent GetOfficeComponentPath(OfficeComponent p_officeComponent)
        {
            // x86 - HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths
            //x64 - HKLM\SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\App Paths
            string currentOfficePath = string.Empty;
            string regValue = string.Empty;

            try
            {
                // Maps the requested component to the executable name used as the App Paths
                // subkey.
                switch (p_officeComponent)
                {
                    case OfficeComponent.WORD2003ORBELOW:
                        regValue = "winword.exe";
                        break;
                    case OfficeComponent.EXCEL2003ORBELOW:
                        regValue = "excel.exe";
                        break;
                    case OfficeComponent.PPT2003ORBELOW:
                        regValue = "powerpnt.exe";
                        break;
                }
                // The per-user App Paths entry is tried first. The machine-wide entry below is
                // read only when the per-user one gives no path.
                RegistryKey rk = Registry.CurrentUser;

                try
                {
                    rk = rk.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + regValue, false);
                    if (rk != null)
                    {
                        // If the key exists but has no "Path" value, ToString on null throws. The
                        // exception is logged here and the path stays empty, so the lookup falls
                        // through to the machine-wide key.
                        currentOfficePath = rk.GetValue("Path").ToString();
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                }
                // rk is reassigned to the LocalMachine root before the check. The Close below
                // therefore acts on this root, or on the machine subkey when one was opened.
                rk = Registry.LocalMachine;
                if (string.IsNullOrEmpty(currentOfficePath))
                {
                    try
                    {
                        rk = rk.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + regValue, false);
                        if (rk != null)
                        {
                            currentOfficePath = rk.GetValue("Path").ToString();
                        }
                    }
                    catch (Exception exx)
                    {
                        MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", exx);
                    }
                }
                // If the machine subkey is missing, rk becomes null here and nothing is closed.
                if (rk != null)
                    rk.Close();
            }
            catch (Exception ex)
            {
                // Any failure outside the two inner lookups means no program is reported.
                return OfficeComponent.NONE;
            }

            if (!string.IsNullOrEmpty(currentOfficePath))
            {
                string folder = string.Empty;
                int version = 0;
                // The version comes from the last two characters of the last folder in the path.
                // For example, "...\Office16\" trims to "...\Office16", the last segment is
                // "Office16", the tail is "16", and the version is 16. A path without any
                // backslash skips this and returns NONE.
                currentOfficePath = currentOfficePath.TrimEnd(new char[] { '\\' });
                if (currentOfficePath.LastIndexOf('\\') != -1)
                {
                    folder = currentOfficePath.Substring(currentOfficePath.LastIndexOf('\\'));
                    folder = folder.Trim(new char[] { '\\' });
                    // A folder named just "Office", in any case, is treated as version 11, which
                    // maps to the 2003ORBELOW member.
                    if (folder.ToUpper() == "OFFICE") folder = "11";
                    try
                    {
                        // A one-character folder leaves the version at 0. A tail that is not a
                        // number, such as "ot" from "Root", makes Convert.ToInt32 throw. That
                        // exception is logged and the version also stays 0. Both cases end in the
                        // 2003ORBELOW member.
                        if (folder.Length >= 2)
                        {
                            folder = folder.Substring(folder.Length - 2);
                            version = Convert.ToInt32(folder);
                        }
                    }
                    catch (Exception exx)
                    {
                        MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", exx);
                    }
                    // A version of 12 or more selects the 2007ORABOVE member for the requested
                    // program. Anything lower, including the 0 fallback, selects 2003ORBELOW.
                    switch (p_officeComponent)
                    {
                        case OfficeComponent.WORD2003ORBELOW:
                            return (version >= 12 ? OfficeComponent.WORD2007ORABOVE : OfficeComponent.WORD2003ORBELOW);
                        case OfficeComponent.EXCEL2003ORBELOW:
                            return (version >= 12 ? OfficeComponent.EXCEL2007ORABOVE : OfficeComponent.EXCEL2003ORBELOW);
                        case OfficeComponent.PPT2003ORBELOW:
                            return (version >= 12 ? OfficeComponent.PPT2007ORABOVE : OfficeComponent.PPT2003ORBELOW);
                    }
                }
            }
            // Reached when no path was found in either hive, or when the path has no backslash.
            return OfficeComponent.NONE;
        }

        /// <summary>
        /// Looks up the file's extension in a fixed table and returns the matching
        /// MSOfficeFileDetails: the program family and the format generation. It returns null for
        /// an unknown extension, a missing extension, or an empty path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MSOfficeFileDetails GetMSOfficeFileVersionAndType(string FilePath)
        {
            #region Office File Version SWITCH
            OfficeComponent intOfficeComponent = OfficeComponent.NONE;
            bool IsOfficeFile = false;

            // The table is rebuilt on every call. Dictionary.Add throws on a duplicate key, so
            // adding an extension twice would log an error and leave every entry after it missing
            // from the table.
            Dictionary<string, MSOfficeFileDetails> m_htMSOfficeCollection = new Dictionary<string, MSOfficeFileDetails>();
            MSOfficeFileDetails objDetails = null;

            try
            {
                //Word extensions
                m_htMSOfficeCollection.Add("docx", new MSOfficeFileDetails("docx", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                m_htMSOfficeCollection.Add("docm", new MSOfficeFileDetails("docm", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                m_htMSOfficeCollection.Add("dotx", new MSOfficeFileDetails("dotx", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                m_htMSOfficeCollection.Add("dotm", new MSOfficeFileDetails("dotm", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));

                //Excel extensions
                m_htMSOfficeCollection.Add("xlsx", new MSOfficeFileDetails("xlsx", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                m_htMSOfficeCollection.Add("xlsm", new MSOfficeFileDetails("xlsm", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                m_htMSOfficeCollection.Add("xltx", new MSOfficeFileDetails("xltx", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                m_htMSOfficeCollection.Add("xltm", new MSOfficeFileDetails("xltm", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                m_htMSOfficeCollection.Add("xlsb", new MSOfficeFileDetails("xlsb", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                m_htMSOfficeCollection.Add("xlam", new MSOfficeFileDetails("xlam", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                m_htMSOfficeCollection.Add("xll", new MSOfficeFileDetails("xll", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));

                //Ppt extensions
                m_htMSOfficeCollection.Add("pptx", new MSOfficeFileDetails("pptx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                m_htMSOfficeCollection.Add("pptm", new MSOfficeFileDetails("pptm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                m_htMSOfficeCollection.Add("potx", new MSOfficeFileDetails("potx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                m_htMSOfficeCollection.Add("potm", new MSOfficeFileDetails("potm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                m_htMSOfficeCollection.Add("ppam", new MSOfficeFileDetails("ppam", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                m_htMSOfficeCollection.Add("ppsx", new MSOfficeFileDetails("ppsx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                m_htMSOfficeCollection.Add("ppsm", new MSOfficeFileDetails("ppsm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));

                //<=2003 extensions
                m_htMSOfficeCollection.Add("doc", new MSOfficeFileDetails("doc", MSOfficeFileType.Word, OfficeComponent.WORD2003ORBELOW));
                m_htMSOfficeCollection.Add("ppt", new MSOfficeFileDetails("ppt", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2003ORBELOW));
                m_htMSOfficeCollection.Add("csv", new MSOfficeFileDetails("csv", MSOfficeFileType.Excel, OfficeComponent.EXCEL2003ORBELOW));
                m_htMSOfficeCollection.Add("xls", new MSOfficeFileDetails("xls", MSOfficeFileType.Excel, OfficeComponent.EXCEL2003ORBELOW));
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "isMSOfficeFileOfVersion2007", ex);
            }

            try
            {
                // These errors go to the catch below, which logs them and leaves objDetails as
                // null.
                if (String.IsNullOrEmpty(FilePath))
                {
                    throw new Exception("File Path is null.");
                }
                string strext = Path.GetExtension(FilePath);
                if (String.IsNullOrEmpty(strext))
                {
                    throw new Exception("Invalid File. File does not have any extension");
                }
                strext = strext.TrimStart(new char[] { '.' });

                // Keys are all lower case, so the extension is lowered before the lookup. For
                // example, "Deck.PPTX" resolves to the "pptx" entry.
                if (m_htMSOfficeCollection.ContainsKey(strext.ToLower()))
                {
                    objDetails = m_htMSOfficeCollection[strext.ToLower()];
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "isMSOfficeFileOfVersion2007", ex);
            }
            #endregion
            return objDetails;
        }

        /// <summary>
        /// Decides whether the file at this path is an Office format that the locally installed
        /// program can open. Before deciding, it refreshes OFFICEINSTALLED with fresh registry
        /// lookups. Non-Office extensions return false, and so does a file whose program was not
        /// found. An exception inside the method is logged and the method returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool CheckIsOfficeFile(string p_filePath)
        {
            try
            {
                if (IsFileOfTypeMSOffice(p_filePath))
                {
                    bool IsInstalledOfficeVersionIs2007 = false;
                    bool IsInstalledExcelVersionIs2007 = false;
                    bool IsInstalledPptVersionIs2007 = false;
                    // Runs three registry lookups on every call, one each for Word, Excel and
                    // PowerPoint, whatever the file type.
                    OFFICEINSTALLED = new OfficeComponentVersion(GetOfficeComponentPath(OfficeComponent.WORD2003ORBELOW), GetOfficeComponentPath(OfficeComponent.EXCEL2003ORBELOW), GetOfficeComponentPath(OfficeComponent.PPT2003ORBELOW));

                    MSOfficeFileDetails objDetails = GetMSOfficeFileVersionAndType(p_filePath);
                    if (objDetails != null)
                    {
                        // For a known Word program, a 2007-style file such as docx needs Word to
                        // be detected as WORD2007ORABOVE, and a legacy doc file is accepted with
                        // either result. The Excel and PowerPoint branches below use the same
                        // rules.
                        if (objDetails.FileType == MSOfficeFileType.Word)
                        {
                            if (OFFICEINSTALLED.word != OfficeComponent.NONE)
                            {
                                switch (OFFICEINSTALLED.word)
                                {
                                    case OfficeComponent.WORD2007ORABOVE:
                                        IsInstalledOfficeVersionIs2007 = true;
                                        break;
                                }
                                if (objDetails.OfficeVersion == OfficeComponent.WORD2007ORABOVE)
                                {
                                    if (IsInstalledOfficeVersionIs2007)
                                        return true;

                                    return false;
                                }
                                else if (objDetails.OfficeVersion == OfficeComponent.WORD2003ORBELOW)
                                {
                                    if (IsInstalledOfficeVersionIs2007)
                                        return true;
                                    else if (!IsInstalledOfficeVersionIs2007)
                                        return true;

                                    return false;
                                }
                            }
                            else
                                return false;
                        }
                        else if (objDetails.FileType == MSOfficeFileType.Excel)
                        {
                            // For example, with an Excel path ending in "Office11", detection
                            // gives EXCEL2003ORBELOW. A ".xlsx" file then returns false, while
                            // ".xls" or ".csv" returns true.
                            if (OFFICEINSTALLED.excel != OfficeComponent.NONE)
                            {
                                switch (OFFICEINSTALLED.excel)
                                {
                                    case OfficeComponent.EXCEL2007ORABOVE:
                                        IsInstalledExcelVersionIs2007 = true;
                                        break;
                                }
                                if (objDetails.OfficeVersion == OfficeComponent.EXCEL2007ORABOVE)
                                {
                                    if (IsInstalledExcelVersionIs2007)
                                        return true;

                                    return false;
                                }
                                else if (objDetails.OfficeVersion == OfficeComponent.EXCEL2003ORBELOW)
                                {
                                    if (IsInstalledExcelVersionIs2007)
                                        return true;
                                    else if (!IsInstalledExcelVersionIs2007)
                                        return true;

                                    return false;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                        else if (objDetails.FileType == MSOfficeFileType.Powerpoint)
                        {
                            // PowerPoint follows the same pattern. An empty registry result (NONE)
                            // returns false before the file format is considered.
                            if (OFFICEINSTALLED.ppt != OfficeComponent.NONE)
                            {
                                switch (OFFICEINSTALLED.ppt)
                                {
                                    case OfficeComponent.PPT2007ORABOVE:
                                        IsInstalledPptVersionIs2007 = true;
                                        break;
                                }
                                if (objDetails.OfficeVersion == OfficeComponent.PPT2007ORABOVE)
                                {
                                    if (IsInstalledPptVersionIs2007)
                                        return true;

                                    return false;
                                }
                                else if (objDetails.OfficeVersion == OfficeComponent.PPT2003ORBELOW)
                                {
                                    if (IsInstalledPptVersionIs2007)
                                        return true;
                                    else if (!IsInstalledPptVersionIs2007)
                                        return true;

                                    return false;
                                }
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsOfficeFile", ex);
            }
            finally
            {

            }
            // Reached only after an exception has been caught and logged, so a failure inside the
            // check reports the file as openable.
            return true;
        }

        /// <summary>
        /// Puts an attachment's bytes in the preview folder and fills p_attachmnetDetails. It
        /// returns false for a null attachment, when no extension can be worked out, or when a
        /// first-time write fails. Any other caught exception is logged and the method still
        /// returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WriteAttachmentArrayInFile(TORTEZA.SysMessagingItems.Attachment p_objAttachmentobj, out PreviewAttachmentsDetails p_attachmnetDetails)
        {
            String strFileName = String.Empty;
            String strFileExtension = String.Empty;
            String previewFilePath = String.Empty;
            bool bReturnStatus = false;
            // An out parameter must be assigned before any return, so it starts as null and is
            // replaced once an attachment is present.
            p_attachmnetDetails = null;
            try
            {
                // The preview folder is emptied first, so every preview starts from a cleared
                // folder and the previous preview's names are free again.
                DeletePreviewFiles();

                if (p_objAttachmentobj != null)
                {
                    p_attachmnetDetails = new PreviewAttachmentsDetails();
                    strFileExtension = p_objAttachmentobj.Extension;
                    // When FileName or Extension is empty, the extension is taken from
                    // Attachment_Path, but only if there are bytes to write. Otherwise the method
                    // returns false with an empty details object.
                    if (String.IsNullOrEmpty(p_objAttachmentobj.FileName) || String.IsNullOrEmpty(p_objAttachmentobj.Extension))
                    {
                        if (p_objAttachmentobj.AsArray != null && !string.IsNullOrEmpty(p_objAttachmentobj.Attachment_Path))
                        {
                            strFileExtension = Path.GetExtension(p_objAttachmentobj.Attachment_Path);
                        }
                        else
                        {
                            return false;
                        }
                        if (String.IsNullOrEmpty(strFileExtension)) return false;
                    }
                    // Loads the shared list of previewable extensions on first use.
                    if (MessageClass.m_objSupportedPrevieFileExtention == null)
                    {
                        MessageClass.AddSupportedExtension();
                    }
                    // The display name becomes the file name. The extension is appended only when
                    // the name does not already contain it. For example, "Budget" with ".xlsx"
                    // gives "Budget.xlsx", and a null display name gives "Attachment.xlsx".
                    if (p_objAttachmentobj.DisplayName != null)
                    {
                        if (p_objAttachmentobj.DisplayName.Contains(strFileExtension))
                            strFileName = p_objAttachmentobj.DisplayName;
                        else
                            strFileName = p_objAttachmentobj.DisplayName + strFileExtension;
                    }
                    else
                        strFileName = "Attachment" + strFileExtension;
                    // Path.GetFileName keeps only the text after the last directory separator. An
                    // empty result, ".", or ".." falls back to "Attachment" plus the extension.
                    strFileName = Path.GetFileName(strFileName);
                    if (String.IsNullOrEmpty(strFileName) || strFileName == "." || strFileName == "..")
                        strFileName = "Attachment" + strFileExtension;
                    // When there are no bytes and the extension is not ".eml", nothing is written.
                    // The method still returns true, with FilePath and IsOfficeFile left unset.
                    if (p_objAttachmentobj.AsArray != null || strFileExtension.ToLower() == ".eml") // if file is from EML , Attachment_Path is always null
                    {
                        string NewFilePath = String.Empty;
                        try
                        {
                            previewFilePath = Path.Combine(MessageClass.str_AppFilePreviewPath, strFileName);
                            // The folder was just emptied, so a clash means a file DeleteFiles
                            // could not remove is still there.
                            if (File.Exists(previewFilePath))
                            {
                                try
                                {
                                    // The base name is everything before the last dot. The
                                    // directory is everything before the last backslash, with the
                                    // backslash added back so the probe can append names directly.
                                    string filename = strFileName.Substring(0, strFileName.LastIndexOf("."));
                                    string directory = previewFilePath.Substring(0, previewFilePath.LastIndexOf("\\"));
                                    directory += "\\";
                                    // An ".eml" attachment is saved under ".mht" here. The changed
                                    // extension is also what gets recorded in FileExtension for
                                    // this branch.
                                    if (strFileExtension.ToLower().Equals(".eml"))
                                    {
                                        strFileExtension = ".mht";
                                    }
                                    // Finds the first free name. For example, if "Budget.xlsx" is
                                    // taken, the probe checks "Budget0.xlsx", then "Budget1.xlsx",
                                    // and so on, and returns the first one that does not exist.
                                    CalCulateFileNameAndExtention(ref filename, ref strFileExtension, directory, ref NewFilePath);
                                    // A PDF is not written. Its bytes go back in memory and
                                    // IsPDFFile is set, yet FilePath still gets the chosen
                                    // numbered path.
                                    if (strFileExtension.ToLower().Equals(".pdf"))
                                    {
                                        p_attachmnetDetails.IsPDFFile = true;
                                        p_attachmnetDetails.AttachmentFileByteArray = p_objAttachmentobj.AsArray;
                                    }
                                    else
                                    {
                                        if (!WriteFile(NewFilePath, p_objAttachmentobj.AsArray))
                                            return false;
                                    }
                                    previewFilePath = NewFilePath;
                                }
                                catch (Exception ex)
                                {
                                    // Errors in the numbered-name branch are not logged.
                                    // NewFilePath, which is empty if the failure came before a
                                    // name was chosen, goes to m_FileCreated, and the method
                                    // carries on with the unnumbered path.
                                    m_FileCreated(NewFilePath);

                                }
                            }
                            else
                            {
                                try
                                {
                                    // Without a clash, a PDF is likewise handed back as bytes and
                                    // not saved.
                                    if (strFileExtension.ToLower().Equals(".pdf"))
                                    {
                                        p_attachmnetDetails.IsPDFFile = true;
                                        p_attachmnetDetails.AttachmentFileByteArray = p_objAttachmentobj.AsArray;
                                    }
                                    else
                                    {
                                        if (strFileExtension.ToLower().Equals(".eml"))
                                        {
                                            // An ".eml" attachment with no clash is saved as the
                                            // FileName stem plus ".mht", but FileExtension still
                                            // records ".eml". If FileName is null, the stem is
                                            // null and the file name becomes just ".mht".
                                            strFileName = Path.GetFileNameWithoutExtension(p_objAttachmentobj.FileName);
                                            strFileName += ".mht";
                                            previewFilePath = MessageClass.str_AppFilePreviewPath + "\\" + strFileName;
                                        }
                                        if (!WriteFile(previewFilePath, p_objAttachmentobj.AsArray))
                                            return false;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // In the no-clash branch, a failed write returns false to the
                                    // caller instead of being logged.
                                    return false;
                                }
                            }
                            // Filled in for every written or in-memory case. IsOfficeFile reruns
                            // the registry detection for this path.
                            p_attachmnetDetails.FilePath = previewFilePath;
                            p_attachmnetDetails.FileExtension = strFileExtension;
                            p_attachmnetDetails.IsOfficeFile = CheckIsOfficeFile(previewFilePath);
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", ex);
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", ex);
            }
            // Reached after success, and also after an exception caught by the outer or inner
            // handlers. In those cases the details may be incomplete.
            return true;
        }

        /// <summary>
        /// Copies a document item's file from its FilePath into the preview folder and fills
        /// p_attachmnetDetails. Only extensions in the shared previewable list are accepted. The
        /// copy is always named "Attachment" plus the extension.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WriteDocumentArrayInFile(TORTEZA.SysMessagingItems.DocumentItem p_objDocumentItem, out PreviewAttachmentsDetails p_attachmnetDetails)
        {
            String strFileName = String.Empty;
            String strFileExtension = String.Empty;
            String previewFilePath = String.Empty;
            p_attachmnetDetails = null;
            try
            {
                DeletePreviewFiles();

                if (p_objDocumentItem != null)
                {
                    p_attachmnetDetails = new PreviewAttachmentsDetails();
                    // The extension is stored before the checks, so a false return can still hand
                    // back details with FileExtension set. A null FileName gives a null extension,
                    // which fails the check below.
                    p_attachmnetDetails.FileExtension = strFileExtension = Path.GetExtension(p_objDocumentItem.FileName);
                    if (String.IsNullOrEmpty(p_objDocumentItem.FileName) || String.IsNullOrEmpty(strFileExtension))
                    {
                        return false;
                    }
                    if (MessageClass.m_objSupportedPrevieFileExtention == null)
                    {
                        MessageClass.AddSupportedExtension();
                    }
                    // The extension is looked up in upper case. For example, "Plan.pdf" is looked
                    // up as ".PDF", so a list entry must match that form.
                    if (!MessageClass.m_objSupportedPrevieFileExtention.Contains(strFileExtension.ToUpper()))
                    {
                        return false;
                    }
                    // The document's own name is dropped. For example, "Plan.docx" becomes
                    // "Attachment.docx".
                    strFileName = "Attachment" + strFileExtension;

                    string NewFilePath = String.Empty;
                    try
                    {
                        previewFilePath = Path.Combine(MessageClass.str_AppFilePreviewPath, strFileName);
                        // The same numbered-name probe as for attachments is used when
                        // "Attachment" plus the extension still exists after the folder was
                        // emptied.
                        if (File.Exists(previewFilePath))
                        {
                            try
                            {
                                string filename = strFileName.Substring(0, strFileName.LastIndexOf("."));
                                string directory = previewFilePath.Substring(0, previewFilePath.LastIndexOf("\\"));
                                directory += "\\";
                                if (strFileExtension.ToLower().Equals(".eml"))
                                {
                                    strFileExtension = ".mht";
                                }
                                CalCulateFileNameAndExtention(ref filename, ref strFileExtension, directory, ref NewFilePath);
                                if (strFileExtension.ToLower().Equals(".pdf"))
                                {
                                    p_attachmnetDetails.IsPDFFile = true;
                                    // PDFs are read fully into memory from the source path rather
                                    // than copied.
                                    p_attachmnetDetails.AttachmentFileByteArray = File.ReadAllBytes(p_objDocumentItem.FilePath);
                                }
                                else
                                {
                                    // File.Copy does not overwrite. The probe picked a name that
                                    // did not exist, so the copy only fails if that name appears
                                    // in the meantime or the source is unreadable.
                                    File.Copy(p_objDocumentItem.FilePath, NewFilePath);
                                    m_FileCreated(NewFilePath);
                                }
                                previewFilePath = NewFilePath;
                            }
                            catch (Exception ex)
                            {
                                // As with attachments, errors here go unlogged. The current
                                // NewFilePath is passed to m_FileCreated, and the unnumbered path
                                // is recorded.
                                m_FileCreated(NewFilePath);
                            }
                        }
                        else
                        {
                            try
                            {
                                if (strFileExtension.ToLower().Equals(".pdf"))
                                {
                                    p_attachmnetDetails.IsPDFFile = true;
                                    p_attachmnetDetails.AttachmentFileByteArray = File.ReadAllBytes(p_objDocumentItem.FilePath);
                                }
                                else
                                {
                                    if (strFileExtension.ToLower().Equals(".eml"))
                                    {
                                        strFileName = Path.GetFileNameWithoutExtension(p_objDocumentItem.FileName);
                                        strFileName += ".mht";
                                        previewFilePath = MessageClass.str_AppFilePreviewPath + "\\" + strFileName;
                                    }
                                    // An ".eml" item is copied under its own stem plus ".mht". Any
                                    // other extension uses "Attachment" plus the extension.
                                    File.Copy(p_objDocumentItem.FilePath, previewFilePath);
                                    m_FileCreated(previewFilePath);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Failure to read or copy the source file in the no-clash branch
                                // returns false.
                                return false;
                            }
                        }
                        p_attachmnetDetails.FilePath = previewFilePath;
                        p_attachmnetDetails.FileExtension = strFileExtension;
                        p_attachmnetDetails.IsOfficeFile = CheckIsOfficeFile(previewFilePath);
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, " WriteDocumentArrayInFile", ex);
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " WriteDocumentArrayInFile", ex);
            }
            // Also reached after logged exceptions from the outer handlers, so true does not by
            // itself mean a file exists.
            return true;
        }

        /// <summary>
        /// Writes the bytes to the given path, replacing any existing file, and reports the path to
        /// m_FileCreated only after the write succeeds. Any failure, including a null byte array,
        /// is logged and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WriteFile(String f_strMovedFilePath, byte[] p_byteFileArray)
        {
            try
            {
                // File.WriteAllBytes creates or overwrites the file in one call.
                File.WriteAllBytes(f_strMovedFilePath, p_byteFileArray);
                m_FileCreated(f_strMovedFilePath);

            }
            catch (Exception ex)
            {
                // The log entry uses the attachment method's name as its tag, so these failures
                // appear under that name in the log.
                MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", ex);
                return false;
            }
            finally
            {
                f_strMovedFilePath = String.Empty;
                p_byteFileArray = null;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalCulateFilePathForPDFExtention(ref string p_strfilename, ref string p_strFileExtention,
         string f_strOldFilePath, ref string f_newFilePath)
        {
            try
            {
                string strInvalidSymbol = String.Empty;
                string temp = p_strfilename;
                strInvalidSymbol = f_strOldFilePath;
                strInvalidSymbol = strInvalidSymbol + p_strfilename + p_strFileExtention;
                int i = 0;
                while (true)
                {
                    if ((File.Exists(strInvalidSymbol)))
                    {
                        temp = p_strfilename;
                        temp += i.ToString();
                        temp += p_strFileExtention;
                        strInvalidSymbol = f_strOldFilePath + temp;
                        i++;
                    }
                    else
                        break;
                }
                f_newFilePath = strInvalidSymbol;
            }
            catch (Exception e)
            {
            }
        }


        /// <summary>
        /// Finds a free path in the folder f_strOldFilePath, which must end with a backslash, and
        /// returns it through f_newFilePath. The extension must include its dot. p_strfilename and
        /// p_strFileExtention are read but never changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalCulateFileNameAndExtention(ref string p_strfilename, ref string p_strFileExtention,
            string f_strOldFilePath, ref string f_newFilePath)
        {
            try
            {
                string strInvalidSymbol = String.Empty;
                string temp = p_strfilename;
                strInvalidSymbol = f_strOldFilePath;
                // The first candidate is the unnumbered name. For example, "C:\Prev\" with
                // "Attachment" and ".docx" gives "C:\Prev\Attachment.docx".
                strInvalidSymbol = strInvalidSymbol + p_strfilename + p_strFileExtention;
                int i = 0;
                while (true)
                {
                    // While the candidate exists, a counter starting at 0 is appended to the base
                    // name. For example, Attachment0.docx, then Attachment1.docx, and so on.
                    if ((File.Exists(strInvalidSymbol)))
                    {
                        temp = p_strfilename;
                        temp += i.ToString();
                        temp += p_strFileExtention;
                        strInvalidSymbol = f_strOldFilePath + temp;
                        i++;
                    }
                    else
                        break;
                }
                // Any exception is swallowed without logging, and f_newFilePath keeps its previous
                // value.
                f_newFilePath = strInvalidSymbol;
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Deletes every file directly in the preview folder. Subfolders are left alone, and a
        /// missing folder means nothing to do.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DeletePreviewFiles()
        {
            try
            {
                if (Directory.Exists(MessageClass.str_AppFilePreviewPath))
                {
                    // Directory.GetFiles with one pattern searches only the top directory, and
                    // "*.*" matches every file there.
                    var files = Directory.GetFiles(MessageClass.str_AppFilePreviewPath, "*.*");
                    DeleteFiles(files);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeletePreviewFiles", ex);
            }
        }

        /// <summary>
        /// Deletes one file if it exists. Errors such as a locked file are logged rather than
        /// thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DeleteFile(String FilePath)
        {
            try
            {
                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeleteFile", ex);
            }
        }

        /// <summary>
        /// Deletes each listed path in turn. A null or empty array does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DeleteFiles(String[] FilesPaths)
        {
            try
            {
                if (FilesPaths != null && FilesPaths.Length > 0)
                {
                    for (int i = 0; i < FilesPaths.Length; i++)
                    {
                        try
                        {
                            if (FilesPaths[i] != null)
                            {
                                // A file that cannot be deleted is skipped silently, and the loop
                                // goes on with the rest. Such a file later causes the
                                // numbered-name path in the write methods.
                                File.Delete(FilesPaths[i]);
                            }
                        }
                        catch (Exception exIn)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeleteFiles", ex);
            }
        }
        /// <summary>
        /// Names a program family plus a format generation. The *2003ORBELOW values also serve as
        /// the program selectors passed to GetOfficeComponentPath, and NONE means not found.
        /// </summary>
        internal enum OfficeComponent
        {
            NONE,
            WORD2003ORBELOW,
            WORD2007ORABOVE,
            EXCEL2003ORBELOW,
            EXCEL2007ORABOVE,
            PPT2003ORBELOW,
            PPT2007ORABOVE
        }

        /// <summary>
        /// Program family of a file extension, used to pick which detection result
        /// CheckIsOfficeFile compares against.
        /// </summary>
        internal enum MSOfficeFileType
        {
            Word,
            Powerpoint,
            Excel,
            None
        }

        /// <summary>
        /// One detection result per program, filled from three GetOfficeComponentPath calls and
        /// stored in OFFICEINSTALLED.
        /// </summary>
        internal class OfficeComponentVersion
        {
            internal OfficeComponent word;
            internal OfficeComponent excel;
            internal OfficeComponent ppt;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal OfficeComponentVersion(OfficeComponent word, OfficeComponent excel, OfficeComponent ppt)
            {
                this.word = word;
                this.excel = excel;
                this.ppt = ppt;
            }
        }

        /// <summary>
        /// One row of the extension table: the extension without its dot, its program family, and
        /// its format generation.
        /// </summary>
        internal class MSOfficeFileDetails
        {
            internal string extension;
            internal MSOfficeFileType FileType;
            internal OfficeComponent OfficeVersion;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal MSOfficeFileDetails(string ext, MSOfficeFileType filetype, OfficeComponent officeVer)
            {
                extension = string.Empty;
                FileType = MSOfficeFileType.Word;
                OfficeVersion = OfficeComponent.EXCEL2007ORABOVE;

                // The constructor arguments replace the defaults set just above, so every field
                // ends up holding the caller's values.
                extension = ext;
                FileType = filetype;
                OfficeVersion = officeVer;
            }
        }
    }
}
