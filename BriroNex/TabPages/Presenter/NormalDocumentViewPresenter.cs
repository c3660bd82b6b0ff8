/*
 * Prepares an attachment for preview and reports whether the installed Office can open it. The
 * attachment's bytes are written into the preview folder named by MessageClass, except for PDFs,
 * whose bytes are kept in the returned details object instead. Before writing, any files left in
 * that folder are deleted, and the extension is checked against MessageClass's list of supported
 * preview extensions. CheckIsOfficeFile matches the file's extension against a fixed table of
 * Office formats. It compares that format with the Word, Excel and PowerPoint installs it finds
 * under the registry's App Paths keys, and stores them in the shared static OFFICEINSTALLED. Most
 * failures are logged through MainUserControl.LogError and turned into false, null or NONE rather
 * than thrown.
 */
using TORTEZA.SysMessagingItems;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using static GalneVan.Widgets.BriroNex.TabPages.Presenter.NormalDocumentViewPresenter;
using Office = Microsoft.Office.Interop.Excel;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Presenter for ordinary document attachments. InitViewDetails is its entry point and drives
    /// the write, the Office check and the cleanup in this file.
    /// </summary>
    internal class NormalDocumentViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Source name passed to every LogError call in this class. It is set to a literal first so
        /// that it already holds a value if reading the runtime type name fails.
        /// </summary>
        private string CLASS_NAME = null;
        /// <summary>
        /// Static, so it is shared by every instance. Each CheckIsOfficeFile call that gets past
        /// the extension check replaces it with a fresh registry lookup, so it holds the result of
        /// the latest such call.
        /// </summary>
        internal static OfficeComponentVersion OFFICEINSTALLED;

        public NormalDocumentViewPresenter()
        {
            CLASS_NAME = "NormalDocumentViewPresenter";
            try
            {
                // GetType().Name gives the runtime type, so a derived presenter would log under
                // its own class name.
                CLASS_NAME = Convert.ToString(this.GetType().Name);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// Takes an Attachment passed in as object and returns the PreviewAttachmentsDetails built
        /// by WriteAttachmentArrayInFile, or null.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            Attachment l_objAttachmentobj = null;
            PreviewAttachmentsDetails l_outAttachmentDetails = null;

            try
            {

                // If the argument is not an Attachment, the cast throws. The catch logs it, and
                // null is returned because the details were never assigned.
                l_objAttachmentobj = (Attachment)p_objectToView;

                // The bool result is not used. The caller gets whatever details object was
                // produced: null for a null attachment, or one that may be only partly filled when
                // the write stopped early.
                if (WriteAttachmentArrayInFile(l_objAttachmentobj, out l_outAttachmentDetails))
                {
                }


            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                p_objectToView = null;
                l_objAttachmentobj = null;
            }
            return l_outAttachmentDetails;
        }

        #region File Extension and Office check
        // Checkes Whether Attesment is MS Office File
        private bool IsFileOfTypeMSOffice(string FilePath)
        {
            bool returnVal = false;

            // Same 22 extensions as the keys of the table built in GetMSOfficeFileVersionAndType,
            // written without the leading dot.
            string[] l_arrOFFICE_EXTENTIONS = { "docx",
                                                "docm",
                                                "dotx",
                                                "dotm",
                                                "xlsx",
                                                "xlsm",
                                                "xltx",
                                                "xltm",
                                                "xlsb",
                                                "xlam",
                                                "xll",
                                                "pptx",
                                                "pptm",
                                                "potx",
                                                "potm",
                                                "ppam",
                                                "ppsx",
                                                "ppsm",
                                                "doc",
                                                "xls",
                                                "csv",
                                                "ppt"};
            try
            {
                // A null or empty path, or a path with no extension, throws into the outer catch,
                // which logs it and returns false.
                if (String.IsNullOrEmpty(FilePath))
                {
                    throw new Exception("File Path is null.");
                }

                string l_attachmentDoc = Path.GetExtension(FilePath);
                if (String.IsNullOrEmpty(l_attachmentDoc))
                {
                    throw new Exception("Invalid File. File does not have any extension");
                }

                // Path.GetExtension keeps the dot (".DOCX"), so the dot is stripped and the
                // comparison below lowercases both sides; "C:\x\Report.DOCX" therefore matches
                // "docx".
                l_attachmentDoc = l_attachmentDoc.TrimStart(new[] { '.' });

                for (int i = 0; i < l_arrOFFICE_EXTENTIONS.Length; i++)
                {
                    try
                    {
                        if (l_arrOFFICE_EXTENTIONS[i] != "")
                        {
                            if (l_arrOFFICE_EXTENTIONS[i].ToLower() == l_attachmentDoc.ToLower())
                            {
                                returnVal = true;
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "IsFileOfTypeMSOffice", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsFileOfTypeMSOffice", ex);
            }
            return returnVal;
        }

        /// <summary>
        /// Takes one of the *2003ORBELOW values only to choose which program to look up, and
        /// returns that program's detected version family. It returns NONE when no install path is
        /// found, the path has no backslash, or an unexpected error escapes.
        /// </summary>
        private OfficeComponent GetOfficeComponentPath(OfficeComponent p_officeComponent)
        {
            string l_officeComponentPath = string.Empty;
            string l_strOffVer = string.Empty;
            try
            {

                string l_officeAppRegistryKey = string.Empty;

                // Maps the requested program to its executable's key name under App Paths.
                switch (p_officeComponent)
                {
                    case OfficeComponent.WORD2003ORBELOW:
                        {
                            l_officeAppRegistryKey = "winword.exe";
                            break;
                        }
                    case OfficeComponent.EXCEL2003ORBELOW:
                        {
                            l_officeAppRegistryKey = "excel.exe";
                            break;
                        }
                    case OfficeComponent.PPT2003ORBELOW:
                        {
                            l_officeAppRegistryKey = "powerpnt.exe";
                            break;
                        }
                }

                // Looks in the current user's hive first. If the "Path" value is missing, GetValue
                // returns null and ToString throws, which the inner catch logs.
                RegistryKey appKey = Registry.CurrentUser;

                try
                {
                    appKey = appKey.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\" + l_officeAppRegistryKey, false);
                    if (appKey != null)
                    {
                        l_officeComponentPath = appKey.GetValue("Path").ToString();
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                }

                // The local machine hive is consulted only when the user hive gave no path.
                appKey = Registry.LocalMachine;
                ////If not found, try to find under local machine.
                if (String.IsNullOrEmpty(l_officeComponentPath))
                {
                    try
                    {
                        appKey = appKey.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\" + l_officeAppRegistryKey, false);
                        if (appKey != null)
                        {
                            l_officeComponentPath = appKey.GetValue("Path").ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                    }
                }

                // Close the key now.
                if (appKey != null)
                    appKey.Close();
            }
            catch(Exception ex)
            {
                // Any error outside the two inner lookups ends the method with NONE, without
                // logging.
                return OfficeComponent.NONE;
            }

            if (!String.IsNullOrEmpty(l_officeComponentPath))
            {
                // The version comes from the last folder of the install path. For example,
                // "C:\Program Files\Microsoft Office\Office16\" becomes "...\Office16", then the
                // segment "Office16", then "16".
                l_officeComponentPath = l_officeComponentPath.TrimEnd(new[] { '\\' });

                if (l_officeComponentPath.LastIndexOf('\\') != -1)
                {
                    l_strOffVer = l_officeComponentPath.Substring(l_officeComponentPath.LastIndexOf('\\'));

                    l_strOffVer = l_strOffVer.Trim(new[] { '\\' });
                    // A last folder named exactly "Office", ignoring case, is treated as version
                    // 11.
                    if (l_strOffVer.ToUpper() == "OFFICE")
                        l_strOffVer = "11";

                    int l_iOffVer = 0;


                    try
                    {
                        // Keeps only the last two characters. A segment shorter than two
                        // characters, or one whose last two characters are not digits, leaves the
                        // version at 0; a conversion failure is also logged.
                        if (l_strOffVer.Length >= 2)
                        {
                            l_strOffVer = l_strOffVer.Substring(l_strOffVer.Length - 2);
                            l_iOffVer = Convert.ToInt32(l_strOffVer);
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                    }


                    // Version 12 or higher is reported as the 2007-or-above value of the same
                    // program, and anything lower, including 0, as the 2003-or-below value. With
                    // "16" a Word lookup returns WORD2007ORABOVE; with "11" it returns
                    // WORD2003ORBELOW.
                    switch (p_officeComponent)
                    {
                        case OfficeComponent.WORD2003ORBELOW:
                            {
                                if (l_iOffVer >= 12)
                                    return OfficeComponent.WORD2007ORABOVE;
                                return OfficeComponent.WORD2003ORBELOW;
                            }
                        case OfficeComponent.EXCEL2003ORBELOW:
                            {
                                if (l_iOffVer >= 12)
                                    return OfficeComponent.EXCEL2007ORABOVE;
                                return OfficeComponent.EXCEL2003ORBELOW;
                            }
                        case OfficeComponent.PPT2003ORBELOW:
                            {
                                if (l_iOffVer >= 12)
                                    return OfficeComponent.PPT2007ORABOVE;
                                return OfficeComponent.PPT2003ORBELOW;
                            }
                    }
                }

            }
            // Reached when no path was found or the path contained no backslash.
            return OfficeComponent.NONE;

        }


        /// <summary>
        /// Holds the detected Word, Excel and PowerPoint version families, one OfficeComponent
        /// each. It is filled by three GetOfficeComponentPath calls in CheckIsOfficeFile.
        /// </summary>
        internal class OfficeComponentVersion
        {
            internal OfficeComponent word;
            internal OfficeComponent excel;
            internal OfficeComponent ppt;

            internal OfficeComponentVersion(OfficeComponent word, OfficeComponent excel, OfficeComponent ppt)
            {
                this.word = word;
                this.excel = excel;
                this.ppt = ppt;
            }
        }

        /// <summary>
        /// One row of the extension table: the extension without its dot, which program it belongs
        /// to, and which format generation it is.
        /// </summary>
        internal class MSOfficeFileDetails
        {
            internal string extension;
            internal MSOfficeFileType FileType;
            internal OfficeComponent OfficeVersion;

            /// <summary>
            /// Fields get defaults first and are then overwritten by the arguments.
            /// </summary>
            internal MSOfficeFileDetails(string ext, MSOfficeFileType filetype, OfficeComponent officeVer)
            {
                extension = string.Empty;
                FileType = MSOfficeFileType.Word;
                OfficeVersion = OfficeComponent.EXCEL2007ORABOVE;
                try
                {
                    extension = ext;
                    FileType = filetype;
                    OfficeVersion = officeVer;
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError("MSOfficeFileDetails", "MSOfficeFileDetails", ex);
                }
            }
        }

        // Projects the file is of which MS Office
        internal enum MSOfficeFileType
        {
            Word,
            Powerpoint,
            Excel,
            None
        }

        // Types of Office files
        internal enum OfficeComponent
        {
            /// <summary>
            /// NONE stands both for "no install detected" and for "lookup failed" in
            /// GetOfficeComponentPath's result.
            /// </summary>
            NONE,
            /// <summary>
            /// The *2003ORBELOW values are also the inputs that tell GetOfficeComponentPath which
            /// program to look up.
            /// </summary>
            WORD2003ORBELOW,
            WORD2007ORABOVE,
            EXCEL2003ORBELOW,
            EXCEL2007ORABOVE,
            PPT2003ORBELOW,
            PPT2007ORABOVE
        }

        /// <summary>
        /// Description:Gets the information whether document attachment is MS Office document and which MS Office Document 
        /// (Word, Excel, PowerPoint) Version 2007(above) or below
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public MSOfficeFileDetails GetMSOfficeFileVersionAndType(string FilePath)
        {
            OfficeComponent officeVersion = OfficeComponent.NONE;
            bool isofFileOfOfficeVersion2007OrAbove = false;
            // The table is rebuilt on every call. Keys are lowercase extensions without the dot,
            // and a duplicate key would make Add throw into the logging catch.
            Dictionary<string, MSOfficeFileDetails> l_MSOfficeFileProperty = new Dictionary<string, MSOfficeFileDetails>();
            MSOfficeFileDetails retval = null;

            try
            {
                #region Adding Ms Office File details
                ////////////////////////WORD////////////////////////////////////
                l_MSOfficeFileProperty.Add("docx", new MSOfficeFileDetails("docx", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                l_MSOfficeFileProperty.Add("docm", new MSOfficeFileDetails("docm", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                l_MSOfficeFileProperty.Add("dotx", new MSOfficeFileDetails("dotx", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                l_MSOfficeFileProperty.Add("dotm", new MSOfficeFileDetails("dotm", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));

                ///////////////EXCEL/////////////////////////////////////////
                l_MSOfficeFileProperty.Add("xlsx", new MSOfficeFileDetails("xlsx", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                l_MSOfficeFileProperty.Add("xlsm", new MSOfficeFileDetails("xlsm", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                l_MSOfficeFileProperty.Add("xltx", new MSOfficeFileDetails("xltx", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                l_MSOfficeFileProperty.Add("xltm", new MSOfficeFileDetails("xltm", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                l_MSOfficeFileProperty.Add("xlsb", new MSOfficeFileDetails("xlsb", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                l_MSOfficeFileProperty.Add("xlam", new MSOfficeFileDetails("xlam", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                l_MSOfficeFileProperty.Add("xll", new MSOfficeFileDetails("xll", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                
                //////////////POt//////////////////////////////////////
                l_MSOfficeFileProperty.Add("pptx", new MSOfficeFileDetails("pptx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                l_MSOfficeFileProperty.Add("pptm", new MSOfficeFileDetails("pptm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                l_MSOfficeFileProperty.Add("potx", new MSOfficeFileDetails("potx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                l_MSOfficeFileProperty.Add("potm", new MSOfficeFileDetails("potm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                l_MSOfficeFileProperty.Add("ppam", new MSOfficeFileDetails("ppam", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                l_MSOfficeFileProperty.Add("ppsx", new MSOfficeFileDetails("ppsx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                l_MSOfficeFileProperty.Add("ppsm", new MSOfficeFileDetails("ppsm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
               
                //////////////below 2007
                
                ///////////////WORD//////
                l_MSOfficeFileProperty.Add("doc", new MSOfficeFileDetails("doc", MSOfficeFileType.Word, OfficeComponent.WORD2003ORBELOW));
                
                ///////PPT
                l_MSOfficeFileProperty.Add("ppt", new MSOfficeFileDetails("ppt", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2003ORBELOW));
                
                /////////////Excel///
                l_MSOfficeFileProperty.Add("csv", new MSOfficeFileDetails("csv", MSOfficeFileType.Excel, OfficeComponent.EXCEL2003ORBELOW));
                l_MSOfficeFileProperty.Add("xls", new MSOfficeFileDetails("xls", MSOfficeFileType.Excel, OfficeComponent.EXCEL2003ORBELOW));
               

                #endregion
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "isMSOfficeFileOfVersion2007", ex);
            }

            try
            {
                if (String.IsNullOrEmpty(FilePath))
                {
                    throw new Exception("File Path is null.");
                }

                string l_attachmentDoc = Path.GetExtension(FilePath);
                if (String.IsNullOrEmpty(l_attachmentDoc))
                {
                    throw new Exception("Invalid File. File does not have any extension");
                }

                l_attachmentDoc = l_attachmentDoc.TrimStart(new[] { '.' });

                // The extension is lowercased before lookup, so "XLSX" finds the "xlsx" row.
                if (l_MSOfficeFileProperty.ContainsKey(l_attachmentDoc.ToLower()))
                {
                    retval = l_MSOfficeFileProperty[l_attachmentDoc.ToLower()];
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "isMSOfficeFileOfVersion2007", ex);
            }

            // Null when the path is null or empty, has no extension, or its extension is not in
            // the table.
            return retval;
        }

        /// <summary>
        /// Description:Checkes Whether Attachment is Office document and whether Office Version installed on machine is 
        /// compatible with Document Attachment
        /// </summary>
        /// <param name="p_filePath"> File Path of ans attachment</param>
        /// <returns></returns>
        internal bool CheckIsOfficeFile(string p_filePath)
        {
            // Decides whether the attachment can be opened by the Office installed on this
            // machine. Non-Office extensions, unknown types and missing programs give false. A
            // newer-format file needs the 2007-or-above install of its program, and an
            // older-format file needs any detected install of it.
            try
            {
                bool isFileOfTypeMSOffice = this.IsFileOfTypeMSOffice(p_filePath);

                if (isFileOfTypeMSOffice)
                {

                    bool word2007 = false;
                    bool excel2007 = false;
                    bool ppt2007 = false;

                    // Detection runs on every call and overwrites the shared OFFICEINSTALLED
                    // before the file type is known.
                    OFFICEINSTALLED = new OfficeComponentVersion(this.GetOfficeComponentPath(OfficeComponent.WORD2003ORBELOW),
                                                                        this.GetOfficeComponentPath(OfficeComponent.EXCEL2003ORBELOW),
                                                                        this.GetOfficeComponentPath(OfficeComponent.PPT2003ORBELOW));

                    MSOfficeFileDetails getMSOfficeFileVersionAndType = this.GetMSOfficeFileVersionAndType(p_filePath);

                    if (getMSOfficeFileVersionAndType != null)
                    {
                        // Only the program matching the file's type is checked; the other two
                        // detected values are not used for the decision.
                        if (getMSOfficeFileVersionAndType.FileType == MSOfficeFileType.Word)
                        {
                            if (OFFICEINSTALLED.word != OfficeComponent.NONE)
                            {
                                switch (OFFICEINSTALLED.word)
                                {
                                    case OfficeComponent.WORD2007ORABOVE:
                                        {
                                            word2007 = true;
                                            break;
                                        }
                                }

                                // For example, a .docx with Word found under a folder ending in
                                // "Office11" gives WORD2003ORBELOW, word2007 stays false, and the
                                // result is false.
                                if (getMSOfficeFileVersionAndType.OfficeVersion == OfficeComponent.WORD2007ORABOVE)
                                {
                                    if (word2007)
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else if (getMSOfficeFileVersionAndType.OfficeVersion == OfficeComponent.WORD2003ORBELOW)
                                {
                                    // Both branches return true, so a .doc passes whenever any
                                    // Word install was detected.
                                    if (word2007)
                                        return true;
                                    else if (!word2007)
                                        return true;
                                    return false;
                                }

                            }
                            else
                            {
                                return false;
                            }

                        }

                        else if (getMSOfficeFileVersionAndType.FileType == MSOfficeFileType.Excel)
                        {
                            if (OFFICEINSTALLED.excel != OfficeComponent.NONE)
                            {
                                switch (OFFICEINSTALLED.excel)
                                {
                                    case OfficeComponent.EXCEL2007ORABOVE:
                                        {
                                            excel2007 = true;
                                            break;
                                        }
                                }

                                if (getMSOfficeFileVersionAndType.OfficeVersion == OfficeComponent.EXCEL2007ORABOVE)
                                {
                                    if (excel2007)
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else if (getMSOfficeFileVersionAndType.OfficeVersion == OfficeComponent.EXCEL2003ORBELOW)
                                {
                                    // As with Word, an older-format Excel file such as .xls or
                                    // .csv passes with any detected Excel version.
                                    if (excel2007)
                                        return true;
                                    else if (!excel2007)
                                        return true;
                                    return false;
                                }
                                // Excel files whose format is neither value end here with false.
                                return false;
                            }
                            else
                            {
                                return false;
                            }

                        }

                        else if (getMSOfficeFileVersionAndType.FileType == MSOfficeFileType.Powerpoint)
                        {
                            if (OFFICEINSTALLED.ppt != OfficeComponent.NONE)
                            {
                                switch (OFFICEINSTALLED.ppt)
                                {
                                    case OfficeComponent.PPT2007ORABOVE:
                                        {
                                            ppt2007 = true;
                                            break;
                                        }
                                }

                                if (getMSOfficeFileVersionAndType.OfficeVersion == OfficeComponent.PPT2007ORABOVE)
                                {
                                    if (ppt2007)
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else if (getMSOfficeFileVersionAndType.OfficeVersion == OfficeComponent.PPT2003ORBELOW)
                                {
                                    // Older-format .ppt files pass with any detected PowerPoint
                                    // version.
                                    if (ppt2007)
                                        return true;
                                    else if (!ppt2007)
                                        return true;
                                    return false;
                                }

                            }
                            else
                            {
                                return false;
                            }

                        }
                        else
                            return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsOfficeFile", ex);
            }
            finally
            {
            }
            // Reached only when an exception was caught, or when a Word or PowerPoint file carries
            // an unexpected format value; the result is then true.
            return true;
        }
        #endregion

        /// <summary>
        /// Writes the attachment into the preview folder, or keeps its bytes for PDFs, and fills
        /// p_attachmnetDetails. It returns false for a null, unsupported, embedded or unwritable
        /// attachment. It returns true otherwise, including when an exception is caught and logged
        /// partway through.
        /// </summary>
        public bool WriteAttachmentArrayInFile(Attachment p_objAttachmentobj, out PreviewAttachmentsDetails p_attachmnetDetails)
        {
            string l_attachmentFileName = string.Empty;
            string l_attachmentFileExtension = string.Empty;
            string l_filePath = string.Empty;
            bool l_isAttachmnetEmbded = false;
            p_attachmnetDetails = null;
            try
            {

                // The preview folder is emptied first, so normally only the current attachment's
                // file is left in it.
                DeletePreviewFiles();

                if (p_objAttachmentobj != null)
                {
                    p_attachmnetDetails = new PreviewAttachmentsDetails();
                    l_attachmentFileExtension = p_objAttachmentobj.Extension;
                    // When the name or extension is missing, the extension is taken from
                    // Attachment_Path, which gives it with a leading dot, for example ".pdf". This
                    // needs both a byte array and that path; otherwise the method returns false.
                    if (String.IsNullOrEmpty(p_objAttachmentobj.FileName) || String.IsNullOrEmpty(p_objAttachmentobj.Extension))
                    {
                        if ((p_objAttachmentobj.AsArray != null) && (!string.IsNullOrEmpty(p_objAttachmentobj.Attachment_Path)))
                        {
                            l_attachmentFileExtension = Path.GetExtension(p_objAttachmentobj.Attachment_Path);
                        }
                        else
                            return false;
                        if (string.IsNullOrEmpty(l_attachmentFileExtension))
                            return false;
                    }

                    // The supported-extension list is filled on first use.
                    if (MessageClass.m_objSupportedPrevieFileExtention == null)
                    {
                        MessageClass.AddSupportedExtension();
                    }

                    // The extension is uppercased before the lookup, so entries in that list must
                    // be uppercase to match.
                    if (!MessageClass.m_objSupportedPrevieFileExtention.Contains(l_attachmentFileExtension.ToUpper()))
                    {
                        return false;
                    }
                    l_isAttachmnetEmbded = p_objAttachmentobj.IsEmbeded;
                    // Every preview file has the base name "Attachment", for example
                    // "Attachment.docx".
                    l_attachmentFileName = "Attachment" + l_attachmentFileExtension;

                    // Continues when the attachment has bytes or is flagged embedded. Otherwise
                    // the method returns true with an empty details object.
                    if ((p_objAttachmentobj.AsArray != null || l_attachmentFileExtension.ToUpper() == ".eml") | l_isAttachmnetEmbded)
                    {
                      

                        string l_PDFfileName = string.Empty;

                        try
                        {
                            if (!l_isAttachmnetEmbded )
                            {
                                l_filePath = Path.Combine(MessageClass.str_AppFilePreviewPath, l_attachmentFileName);
                                string l_FileNameOld;
                                // The target normally does not exist because the folder was just
                                // cleared. This branch handles a leftover file that could not be
                                // deleted, by picking a numbered name.
                                if (File.Exists(l_filePath))
                                {
                                    try
                                    {

                                        // Splits off the base name "Attachment" and the folder
                                        // path with its trailing backslash, so that
                                        // CalCulateFileNameAndExtention can join them back
                                        // together.
                                        l_FileNameOld = l_attachmentFileName.Substring(0, l_attachmentFileName.LastIndexOf('.'));
                                        string l_OldPath = l_filePath.Substring(0, l_filePath.LastIndexOf('\\'));
                                        l_OldPath += '\\';
                                        if (l_attachmentFileExtension.ToLower().Equals(".eml"))
                                        {
                                            l_attachmentFileExtension = ".mht";
                                        }
                                        #region file name and path extention change
                                        // Finds the first unused name. If "Attachment.docx"
                                        // exists, it tries "Attachment0.docx", then
                                        // "Attachment1.docx", and so on.
                                        CalCulateFileNameAndExtention(ref l_FileNameOld, ref l_attachmentFileExtension, l_OldPath, ref l_PDFfileName);
                                        #endregion
                                        // PDFs are not written to disk. Their bytes are handed to
                                        // the caller, yet FilePath is still set to the computed
                                        // name below.
                                        if (l_attachmentFileExtension.ToLower().Equals(".pdf"))
                                        {
                                            p_attachmnetDetails.IsPDFFile = true;
                                            p_attachmnetDetails.AttachmentFileByteArray = p_objAttachmentobj.AsArray;
                                        }
                                        else
                                        {
                                            if (!WriteFile(l_PDFfileName, p_objAttachmentobj.AsArray))
                                                return false;
                                        }

                                        l_filePath = l_PDFfileName;
                                    }
                                    catch (Exception ex)
                                    {
                                        // On failure the computed path, which may still be empty,
                                        // is passed to m_FileCreated and processing continues with
                                        // the earlier path.
                                        m_FileCreated(l_PDFfileName);
                                    }
                                }
                                else
                                {
                                    try
                                    {

                                        if (l_attachmentFileExtension.ToLower().Equals(".pdf"))
                                        {
                                            p_attachmnetDetails.IsPDFFile = true;
                                            p_attachmnetDetails.AttachmentFileByteArray = p_objAttachmentobj.AsArray;
                                        }
                                        else
                                        {
                                            // An .eml attachment is written under its own base
                                            // name with an .mht extension instead of
                                            // "Attachment.eml".
                                            if (l_attachmentFileExtension.ToLower().Equals(".eml"))
                                            {
                                                l_attachmentFileName = Path.GetFileNameWithoutExtension(p_objAttachmentobj.FileName);
                                                l_attachmentFileName += ".mht";
                                                l_filePath = MessageClass.str_AppFilePreviewPath + "\\" + l_attachmentFileName;
                                            }
                                            if (!WriteFile(l_filePath, p_objAttachmentobj.AsArray))
                                                return false;

                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any failure while writing in this branch returns false
                                        // with the details partly filled.
                                        return false;
                                    }

                                }
                            }
                            else
                            {
                                // Embedded attachments are rejected here.
                                return false;
                            }

                            // FilePath and FileExtension describe the written file, or the
                            // intended name for a PDF.
                            p_attachmnetDetails.FilePath = l_filePath;
                            p_attachmnetDetails.FileExtension = l_attachmentFileExtension;
                            // The Office check runs on the final path, so its extension decides
                            // the result.
                            p_attachmnetDetails.IsOfficeFile = CheckIsOfficeFile(l_filePath);



                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", ex);
                        }


                    }
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", ex);
            }
            return true;

        }


        /// <summary>
        /// Writes the bytes, creating or overwriting the file, then passes the path to
        /// m_FileCreated. Any failure is logged and returns false.
        /// </summary>
        public bool WriteFile(string f_strMovedFilePath, byte[] p_byteFileArray)
        {
            try
            {
                System.IO.File.WriteAllBytes(f_strMovedFilePath, p_byteFileArray);
                m_FileCreated(f_strMovedFilePath);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", ex);
                return false;
            }
            finally
            {
                f_strMovedFilePath = string.Empty;
                p_byteFileArray = null;
            }
            return true;
        }
        /// <summary>
        /// Returns in f_newFilePath the first path in f_strOldFilePath that does not exist yet. It
        /// tries the plain name, then the name followed by 0, 1, 2 and so on. The folder must end
        /// with a backslash, because the parts are joined by plain concatenation.
        /// </summary>
        private void CalCulateFilePathForPDFExtention(ref string p_strfilename, ref string p_strFileExtention, string f_strOldFilePath, ref string f_newFilePath)
        {
            int i = 000;
            try
            {
                string l_filepath = string.Empty;
                string l_strFileName = p_strfilename;

                l_filepath = f_strOldFilePath;
                l_filepath = l_filepath + p_strfilename + p_strFileExtention;
                // The loop ends only when a free name is found. On an exception, f_newFilePath
                // keeps the value it came in with.
                while (true)
                {
                    if (File.Exists(l_filepath)) // check file exists or not
                    {

                        l_strFileName = p_strfilename;
                        l_strFileName += (i.ToString());
                        l_strFileName += p_strFileExtention;
                        l_filepath = f_strOldFilePath + l_strFileName;
                        i += 1;
                    }
                    else
                    {
                        break;
                    }

                }
                f_newFilePath = l_filepath;
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Same numbering scheme as CalCulateFilePathForPDFExtention. With folder "C:\p\", name
        /// "Attachment" and extension ".docx", it returns "C:\p\Attachment.docx" if that is free,
        /// otherwise "C:\p\Attachment0.docx", and so on.
        /// </summary>
        private void CalCulateFileNameAndExtention(ref string p_strfilename, ref string p_strFileExtention, string f_strOldFilePath, ref string f_newFilePath)
        {
            int i = 000;
            try
            {
                string l_filepath = string.Empty;
                string l_strFileName = p_strfilename;

                l_filepath = f_strOldFilePath;
                l_filepath = l_filepath + p_strfilename + p_strFileExtention;
                while (true)
                {
                    if (File.Exists(l_filepath)) // check file exists or not
                    {

                        l_strFileName = p_strfilename;
                        l_strFileName += (i.ToString());
                        l_strFileName += p_strFileExtention;
                        l_filepath = f_strOldFilePath + l_strFileName;
                        i += 1;
                    }
                    else
                    {
                        break;
                    }

                }
                f_newFilePath = l_filepath;
            }
            catch (Exception ex)
            {

            }
        }


        #region file delete

        /// <summary>
        /// Empties the top level of the preview folder. Subfolders are not touched, and a missing
        /// folder is skipped.
        /// </summary>
        internal void DeletePreviewFiles()
        {

            try
            {
                if (System.IO.Directory.Exists(MessageClass.str_AppFilePreviewPath))
                {
                    string[] l_filePaths = System.IO.Directory.GetFiles(MessageClass.str_AppFilePreviewPath, "*.*");
                    DeleteFiles(l_filePaths);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeletePreviewFiles", ex);
            }

        }

        /// <summary>
        /// Deletes one file if it exists and logs any failure.
        /// </summary>
        internal void DeleteFile(string FilePath)
        {

            try
            {
                if (System.IO.File.Exists(FilePath))
                {
                    System.IO.File.Delete(FilePath);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeleteFile", ex);
            }

        }

        /// <summary>
        /// Deletes each path in the array in turn; a null or empty array does nothing.
        /// </summary>
        internal void DeleteFiles(string[] FilesPaths)
        {

            try
            {
                if (FilesPaths != null && FilesPaths.Length > 0)
                {
                    for (int file = 0; file < FilesPaths.Length; file++)
                    {
                        // A failure on one file is ignored so that the rest are still attempted;
                        // null entries are skipped.
                        try
                        {
                            if (FilesPaths[file] != null)
                            {
                                System.IO.File.Delete(FilesPaths[file]);
                            }
                        }
                        catch (Exception ex)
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
        #endregion // file delete

    }



    /// <summary>
    /// Holds ip and latitude and longitue
    /// </summary>
    public class IPDetails
    {
        /// <summary>
        /// Plain data holder with public fields.
        /// </summary>
        public string SourceIP;
        public string DestinationDomainName;
        public string Latitude, Longitude;

        /// <summary>
        /// The IP and domain start as null, while the coordinates start as empty strings.
        /// </summary>
        public IPDetails()
        {
            SourceIP = null;
            DestinationDomainName = null;
            Latitude = string.Empty;
            Longitude = string.Empty;
        }

    }
}
