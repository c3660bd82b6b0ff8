/*
 * Converts contact items and distribution-list items into vCard text and writes the text to .vcf
 * files under a destination folder tree. AddFolder records the source folder path. AddItem then
 * picks the target directory and builds the card one property line at a time. For the directory it
 * either mirrors the source hierarchy through CreateNewFolder and CreateFolder, or reuses a
 * directory recorded in m_ExportFilePath under the parent folder id. SavevCard then either appends
 * to one shared file or creates a uniquely numbered file per item. Several fields persist between
 * AddItem calls and steer where later items land: m_Folder, m_FlagFolderCreated, m_MailBoxString,
 * m_FlagToSameFile and m_DestinationFolderPath.
 */
namespace TORTEZA.VcardWriter
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO;
    using TORTEZA.SysMessagingItems;
    using TORTEZA.Writer;

    /// <summary>
    /// Class for writing vCard
    /// </summary>
    class vCardWriter : IWriter
    {
        #region Membervariables

        /// <summary>
        /// To store GUID of this instance of the vCardWriter
        /// </summary>
        private Guid m_guid;

        /// <summary>
        /// Destination folder path for saving messages
        /// </summary>
        string m_DestinationFolderPath;

        /// <summary>
        /// Folder Object that needes to be Exported
        /// </summary>
        private Folder m_Folder;

        /// <summary>
        /// Short FilePath of Folder where msgs need to be exported
        /// </summary>
        private string m_ShortFilePath;

        /// <summary>
        /// Destination folder path for saving messages
        /// </summary>
        private string m_DestinationPath;

        /// <summary>
        /// Maps a folder id string to the directory its items were written to, so a child folder
        /// can check whether its parent was already exported. Entries are added with
        /// Dictionary.Add, which throws on a repeated key; inside AddItem that exception is caught
        /// and the item reports false.
        /// </summary>
        private Dictionary<string, string> m_ExportFilePath;
        #endregion
        #region Events

        /// <summary>
        /// Event is fired when Disk space is insufficient
        /// </summary>
        public event ExportDriveFull OnExportDriveFull;

        /// <summary>
        /// Event is fired when an item failed to Export
        /// </summary>
        public event ExportFailure OnExportFailure;

        /// <summary>
        /// Event is fired when an item is sucessfully Exported
        /// </summary>
        public event ExportSuccess OnExportSuccess;

        /// <summary>
        /// Event gets fired whenever file name gets changed
        /// </summary>
        public event ExportFileNameChanged onExportFileNameChanged;

        #endregion
        #region Constructor

        /// <summary>
        /// Initilizes vCardWriter Instance
        /// </summary>
        public vCardWriter()
        {
            // Only the id is set here; the destination paths stay null and m_ExportFilePath is not
            // created, so AddItem's dictionary lookups need the path-taking constructor.
            m_guid = Guid.NewGuid();
        }

        /// <summary>
        /// Initilizes vCardWriter Instance
        /// </summary>
        /// <param name="p_DestinationFolderPath">Destination folder path</param>
        public vCardWriter(string p_DestinationFolderPath)
        {
            // Both fields start with the same root; m_DestinationFolderPath is later replaced per
            // folder while m_ShortFilePath keeps the root.
            this.m_DestinationFolderPath = p_DestinationFolderPath;
            this.m_ShortFilePath = p_DestinationFolderPath;
            // Created empty here; Release sets it back to null, after which any dictionary use in
            // AddItem throws and is caught there.
            this.m_ExportFilePath = new Dictionary<string, string>();
            m_guid = Guid.NewGuid();
        }

        #endregion
        #region Methods

        #region IWriter methods
        /// <summary>
        /// Adds the folder and items of Folder to be exported
        /// </summary>
        /// <param name="p_objFolder">Folder to be exported</param>
        /// <returns>True</returns>
        public bool AddFolder(Folder p_objFolder)
        {
            // Returns true on every path, including a null folder and a caught exception, so the
            // result carries no success information.
            try
            {
                if (p_objFolder == null)
                {
                    // A null folder is only logged; m_DestinationPath keeps whatever an earlier
                    // AddFolder call stored.
                    MessageClass.m_ObjLogger.Error("vCardWriter->AddFolder :: Folder Object is null");
                }
                else
                {
                    // The stored path stays in effect for all later CreateNewFolder calls until
                    // the next AddFolder call replaces it.
                    this.m_DestinationPath = p_objFolder.m_folderPath;
                }

                return true;
            }
            catch (Exception e)
            {
                MessageClass.m_ObjLogger.Error("vCardWriter->AddFolder :: " + e.Message);
                MessageClass.m_ObjLogger.Error("StackTrace :: " + e.Message);
            }
            finally
            {
                // Assigning null to the parameter changes only this method's local copy; the
                // caller's reference is unaffected.
                p_objFolder = null;
            }
            return true;
        }

        /// <summary>
        /// Creates new folder at the destination folder path
        /// </summary>
        /// <param name="p_objFolder">Folder Object to be exported</param>
        /// <param name="f_folderCreated">Folder creation status</param>
        /// <param name="Folders">Folders contained in folder path</param>
        /// <param name="FolderPath">Folder path</param>
        /// <returns>New Folder Path</returns>
        private string CreateNewFolder(Folder p_objFolder, ref bool f_folderCreated, ref string[] Folders, ref string FolderPath,
                                       string p_ShortFolderPath)
        {
            // The result starts from the root m_ShortFilePath, not the current
            // m_DestinationFolderPath, so every mirrored hierarchy is rebuilt from the root. If
            // the source path is empty or an early step throws, the root itself is returned.
            string m_DestPath = this.m_ShortFilePath;
            try
            {
                string folderPathToBeCreated = null;
                // The path recorded by AddFolder wins; the per-item folder path is only a fallback
                // when AddFolder stored nothing.
                if (!string.IsNullOrEmpty(m_DestinationPath))
                {
                    folderPathToBeCreated = m_DestinationPath;
                }
                else
                {
                    folderPathToBeCreated = p_objFolder.m_folderPath;
                }

                if (!string.IsNullOrEmpty(folderPathToBeCreated))
                {
                    // Trim removes only leading and trailing backslashes. For example
                    // "\Inbox\Team\" becomes "Inbox\Team" and splits into ["Inbox","Team"]; a
                    // doubled backslash inside the path would yield an empty segment.
                    FolderPath = folderPathToBeCreated.Trim('\\');
                    Folders = FolderPath.Split('\\');

                    // The trailing backslash is dropped so that joining with "\" below does not
                    // produce a doubled separator.
                    m_DestPath = m_DestPath.TrimEnd('\\');

                    // Each segment is nested under the directory produced by the previous
                    // iteration, so order matters: m_DestPath grows one level per pass.
                    for (int i = 0; i < Folders.Length; i++)
                    {
                        try
                        {
                            // Segments are sanitised one at a time because the invalid file-name
                            // character set includes the path separator; applying it to the whole
                            // path would flatten the hierarchy.
                            string FolderName = RemoveInvalidCharsFromFileName(Folders[i]);
                            string DestPath = m_DestPath + @"\" + FolderName;

                            // Only the last segment gets a unique numeric suffix. Intermediate
                            // directories are reused if they exist, so repeated exports share
                            // parents but each receives a fresh leaf directory.
                            if (i == (Folders.Length - 1))
                            {
                                if (Directory.Exists(DestPath))
                                {
                                    // The empty-bodied loop below finds the first free suffix.
                                    // Example: if "Root\Team" and "Root\Team(1)" exist, ++j tests
                                    // (1), which exists, then (2), which does not, leaving j = 2
                                    // and the leaf "Team(2)".
                                    int j = 0;

                                    while (Directory.Exists(DestPath + "(" + (++j) + ")")) ;

                                    DestPath = DestPath + "(" + j + ")";

                                    // After the loop the suffixed name was just found missing, so
                                    // this check normally succeeds and the directory is created.
                                    if (!Directory.Exists(DestPath))
                                    {
                                        Directory.CreateDirectory(DestPath);
                                    }

                                    m_DestPath = DestPath;
                                }
                                else
                                {
                                    // CreateFolder both creates missing directories and accepts
                                    // existing ones, so a leaf that did not exist needs no suffix.
                                    m_DestPath = CreateFolder(m_DestPath, FolderName, out f_folderCreated);
                                }
                            }
                            else
                            {
                                m_DestPath = CreateFolder(m_DestPath, FolderName, out f_folderCreated);
                            }
                        }
                        catch (Exception)
                        {
                            // The catch is per segment, so one failed level is logged and the loop
                            // continues with the next segment; f_folderCreated reflects only the
                            // last CreateFolder call.
                            MessageClass.m_ObjLogger.Error("vCardWriter->CreateNewFolder :: Folder creation error.");
                        }
                    }

                }
                else
                {
                    MessageClass.m_ObjLogger.Error("vCardWriter->CreateNewFolder :: Folder path is null.");
                }
            }
            catch (Exception e)
            {
                MessageClass.m_ObjLogger.Error("vCardWriter->CreateNewFolder :: " + e.Message);
            }

            // Returns the deepest directory reached, which the caller stores as the folder's
            // destination.
            return m_DestPath;
        }

        /// <summary>
        /// Creates a new folder
        /// </summary>
        /// <param name="PathToCreateFolderIn">Path to create folder</param>
        /// <param name="FolderName">Folder name</param>
        /// <param name="FolderCreated">Folder creation status</param>
        /// <returns>Path of the folder</returns>
        internal string CreateFolder(string PathToCreateFolderIn, string FolderName, out bool FolderCreated)
        {
            // NewFolder stays null and FolderCreated stays false only when an exception occurs;
            // otherwise both branches return the joined path with FolderCreated = true, whether
            // the directory was new or already present.
            string NewFolder = null;
            FolderCreated = false;

            try
            {
                // The name is joined without sanitising, so callers pass an already cleaned name;
                // CreateNewFolder does so through RemoveInvalidCharsFromFileName.
                string fol = (PathToCreateFolderIn + @"\" + FolderName);
                if (!Directory.Exists(fol))
                {
                    Directory.CreateDirectory(fol);
                    NewFolder = fol;
                    FolderCreated = true;
                }
                else
                {
                    NewFolder = fol;
                    FolderCreated = true;
                }
            }
            catch (Exception e)
            {
                MessageClass.m_ObjLogger.Error("vCardWriter->CreateFolder :: ", e);
                MessageClass.m_ObjLogger.Error("StackTrace :: " + e.StackTrace);
            }
            return NewFolder;
        }

        /// <summary>
        /// Removes invalid characters from file name
        /// </summary>
        /// <param name="filename">File Name</param>
        /// <returns>File name after removal of invalid characters</returns>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            // Each character from Path.GetInvalidFileNameChars is replaced by an underscore, so
            // "a/b:c" becomes "a_b_c" on Windows. A null input makes Replace throw; the exception
            // is logged and null is returned.
            string sanitisedNamePart = filename;
            try
            {
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    sanitisedNamePart = sanitisedNamePart.Replace(c, '_');
                }
            }
            catch (Exception e)
            {
                MessageClass.m_ObjLogger.Error("vCardWriter->RemoveInvalidCharsFromFileName :: ", e);
                MessageClass.m_ObjLogger.Error("StackTrace :: " + e.StackTrace);
            }
            return (sanitisedNamePart);
        }

        #endregion

        #region Export contact to vCard

        /// <summary>
        /// To export the individual items
        /// </summary>
        /// <param name="p_objFolder">Folder Object to export</param>
        /// <returns>True on success, otherwise false</returns>
        public bool AddItem(Folder p_objFolder, CreateParams p_objParams)
        {
            // Three outcomes: ContactItem and DistListItem are converted and saved, and any other
            // item type returns false. True is returned only after SavevCard finishes without
            // throwing.
            bool IsConverted = false; // Flag for conversion status...
            bool f_folderCreated = false;
            string[] Folders = null;
            string FolderPath = null;
            string[] TimeZoneSplitter = null;
            // Holds the single "\n" used later to turn line breaks inside address values into
            // component separators.
            string[] vCardThreeContactSplitter = { "\n" };

            try
            {
                if (p_objParams.objGenericMsgItem is ContactItem)
                {
                    try
                    {
                        // Only raises OnExportDriveFull when space is low; the export continues
                        // regardless in this method.
                        CheckFreeSpaceIfFull(p_objParams.DestinationFolderPath);
                        ContactItem contactAsManagedObject = p_objParams.objGenericMsgItem as ContactItem;
                        // The contact's full name becomes the file name; it is sanitised just
                        // before saving.
                        p_objParams.DestinationFileNameWithoutExtension = contactAsManagedObject.FullName;
                        string strCard = "";
                        string strValue = "";

                        // m_Folder is null on the first call, and the short-circuit avoids
                        // dereferencing it. A different folder id resets m_FlagFolderCreated so
                        // the next branch resolves a new destination.
                        if (this.m_Folder == null || !p_objFolder.m_objFolderID.m_strFolderID.Equals(this.m_Folder.m_objFolderID.m_strFolderID))
                        {
                            m_FlagFolderCreated = false;
                            this.m_Folder = p_objFolder;
                        }

                        // CreateParamsEx selects single-file mode, in which contacts are appended
                        // into one .vcf. The mailbox tracking below decides when that target is
                        // re-pointed.
                        if (p_objParams is CreateParamsEx)
                        {
                            // The first call records the mailbox; a later mailbox change also
                            // clears m_FlagToSameFile, so the save step re-reads the destination
                            // from the CreateParamsEx and restarts with the name "Contact".
                            if (this.m_MailBoxString == null)
                            {
                                this.m_MailBoxString = p_objFolder.m_strMailboxName;
                                this.m_FlagToSameFile = false;
                            }

                            if (!this.m_MailBoxString.Equals(p_objFolder.m_strMailboxName))
                            {
                                this.m_MailBoxString = p_objFolder.m_strMailboxName;
                                this.m_FlagToSameFile = false;
                            }
                        }
                        else
                        {
                            // The destination is resolved once per folder; later items in the same
                            // folder take the else branch at the end and use the path supplied in
                            // the parameters.
                            if (!m_FlagFolderCreated)
                            {
                                m_FlagFolderCreated = true;
                                this.m_Folder = p_objFolder;

                                // When the parent folder was already exported, this folder's
                                // directory comes from the parameters' DestinationFolderPath, made
                                // unique and length-limited, rather than from CreateNewFolder.
                                if (this.m_ExportFilePath.ContainsKey(p_objFolder.m_parentFolderID))
                                {

                                    string parentFolderPath = "";
                                    string subFolderPath = "";

                                    if (this.m_ExportFilePath.TryGetValue(p_objFolder.m_parentFolderID, out parentFolderPath))
                                    {
                                        // The sanitised name is written back into the caller's
                                        // folder object, so the change is visible outside this
                                        // method.
                                        p_objFolder.m_strFolderName = RemoveInvalidCharsFromFileName(p_objFolder.m_strFolderName);

                                        // Example: if "D:\Out\Sub" and "D:\Out\Sub(1)" both exist,
                                        // the loop below stops at j = 2 and the folder becomes
                                        // "D:\Out\Sub(2)".
                                        subFolderPath = p_objParams.DestinationFolderPath;

                                        if (Directory.Exists(subFolderPath))
                                        {
                                            int j = 0;
                                            while (Directory.Exists(subFolderPath + "(" + (++j) + ")")) ;
                                            subFolderPath = subFolderPath + "(" + j + ")";
                                        }

                                        if (Directory.Exists(subFolderPath))
                                        {
                                            Directory.Delete(subFolderPath);
                                        }

                                        // Paths longer than 200 characters are cut to their first
                                        // 200 characters. A 230-character path loses its last 30
                                        // characters, which can fall in the middle of a directory
                                        // name.
                                        if (IsLongFilePath(subFolderPath))
                                        {
                                            subFolderPath = TrimNCharsInFileName(subFolderPath, (subFolderPath.Length - 200));
                                        }
                                        Directory.CreateDirectory(subFolderPath);

                                        // Recording the directory under this folder's id lets its
                                        // own child folders take the parent branch above.
                                        this.m_DestinationFolderPath = subFolderPath;
                                        this.m_ExportFilePath.Add(p_objFolder.m_objFolderID.m_strFolderID, this.m_DestinationFolderPath);
                                    }
                                }
                                else
                                {
                                    // The two strings are concatenated with no separator, so the
                                    // joined path is well formed only when m_folderPath begins
                                    // with a backslash, for example "D:\Out" + "\Inbox".
                                    if (!Directory.Exists(this.m_DestinationFolderPath + p_objFolder.m_folderPath))
                                    {
                                        // A missing directory is rebuilt from the root by
                                        // CreateNewFolder, which adds a numeric suffix to the leaf
                                        // when needed.
                                        this.m_DestinationFolderPath = CreateNewFolder(p_objFolder, ref f_folderCreated,
                                                                                   ref Folders, ref FolderPath,
                                                                                   p_objParams.ShortFolderPath);
                                    }
                                    else
                                    {
                                        // Appends to the current m_DestinationFolderPath, which
                                        // earlier folders may already have replaced with their own
                                        // directory.
                                        this.m_DestinationFolderPath += p_objFolder.m_folderPath;
                                    }

                                    this.m_ExportFilePath.Add(p_objFolder.m_objFolderID.m_strFolderID, this.m_DestinationFolderPath);
                                }

                            }
                            else
                            {
                                // Later items of an already-resolved folder use the parameters'
                                // path directly.
                                this.m_DestinationFolderPath = p_objParams.DestinationFolderPath;
                            }
                        }

                        // Every line after this one is joined with Environment.NewLine, so the
                        // card uses the platform line ending.
                        strCard += "BEGIN:VCARD";

                        // A stored version value is inserted verbatim and must already be a
                        // complete "VERSION:..." line; otherwise version 2.1 is declared.
                        if (!string.IsNullOrEmpty(contactAsManagedObject.OutlookVersion))
                        {
                            strCard = strCard + Environment.NewLine + contactAsManagedObject.OutlookVersion;
                        }
                        else
                        {
                            strCard = strCard + Environment.NewLine + "VERSION:2.1";
                        }
                        #region printing names

                        // The ';' has to be escaped.
                        if (!string.IsNullOrEmpty(contactAsManagedObject.LastName))
                        {
                            // The name value collects five components in the order
                            // last;first;middle;title;suffix, each with ';' escaped and trailing
                            // NUL characters removed. Example: last "Doe", first "Jo;An", title
                            // "Dr" gives "Doe;Jo\;An;;Dr;".
                            strValue = strValue + contactAsManagedObject.LastName.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.FirstName))
                        {
                            strValue = strValue + contactAsManagedObject.FirstName.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.MiddleName))
                        {
                            strValue = strValue + contactAsManagedObject.MiddleName.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.Title))
                        {
                            strValue = strValue + contactAsManagedObject.Title.ToString().TrimEnd('\0').Replace(";", "\\;") + ";"; ;
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.Suffix))
                        {
                            strValue = strValue + contactAsManagedObject.Suffix.ToString().TrimEnd('\0').Replace(";", "\\;");
                        }

                        // The component list is written only when last, first or middle is
                        // present; a contact with only a title or suffix gets an empty N value.
                        if (!string.IsNullOrEmpty(contactAsManagedObject.LastName) ||
                            !string.IsNullOrEmpty(contactAsManagedObject.FirstName) ||
                            !string.IsNullOrEmpty(contactAsManagedObject.MiddleName))
                        {
                            strCard = strCard + Environment.NewLine + "N;CHARSET=utf-8:" + strValue;
                        }
                        else
                        {
                            strCard = strCard + Environment.NewLine + "N;CHARSET=utf-8:";
                        }


                        // FN is always emitted, empty when there is no full name, so every contact
                        // card carries both N and FN lines.
                        if (!string.IsNullOrEmpty(contactAsManagedObject.FullName))
                        {
                            strValue = contactAsManagedObject.FullName.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "FN;CHARSET=utf-8:" + strValue;
                        }
                        else
                        {
                            strCard = strCard + Environment.NewLine + "FN;CHARSET=utf-8:";
                        }

                        // The company value ends with ';' so the department can follow on the same
                        // ORG line. Example: company "Co", department "Sales" gives
                        // "ORG;CHARSET=utf-8:Co;Sales".
                        if (!string.IsNullOrEmpty(contactAsManagedObject.CompanyName))
                        {
                            strValue = contactAsManagedObject.CompanyName.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                            strCard = strCard + Environment.NewLine + "ORG;CHARSET=utf-8:" + strValue; //Epoc 12        
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.Department))
                        {
                            strValue = contactAsManagedObject.Department.ToString().TrimEnd('\0').Replace(";", "\\;");
                            // No line break is added when a company exists, so this must come
                            // directly after the company block to continue that ORG line. A
                            // department alone opens its own ORG line with an empty first
                            // component.
                            strCard = strCard + (string.IsNullOrEmpty(contactAsManagedObject.CompanyName) ? Environment.NewLine + "ORG;CHARSET=utf-8:;" : "") + strValue;
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.XSKYPE_USERNAME))
                        {
                            strValue = contactAsManagedObject.XSKYPE_USERNAME.ToString().TrimEnd('\0').Replace(";", "\\;"); //X-SKYPE-USERNAME - Epoc 13 
                            strCard = strCard + Environment.NewLine + "X-SKYPE-USERNAME;CHARSET=utf-8:" + strValue; //Epoc 12        
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.XSKYPE_SEX))
                        {
                            strValue = contactAsManagedObject.XSKYPE_SEX.ToString().TrimEnd('\0').Replace(";", "\\;");
                            // Exactly "Male" maps to "1"; every other non-empty value, including
                            // "male", maps to "2".
                            if (strValue.Equals("Male"))
                            {
                                strValue = "1";
                            }
                            else
                            {
                                strValue = "2";
                            }
                            strCard = strCard + Environment.NewLine + "X-SKYPE-SEX;CHARSET=utf-8:" + strValue; //Epoc 12        
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.Language))
                        {
                            strValue = contactAsManagedObject.Language.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-SKYPE-LANGUAGE;CHARSET=utf-8:" + strValue; //Epoc 12        
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.XSKYPE_COUNTRY))
                        {
                            strValue = contactAsManagedObject.XSKYPE_COUNTRY.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-SKYPE-COUNTRY;CHARSET=utf-8:" + strValue; //Epoc 12        
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.XTimeZone))
                        {
                            strValue = contactAsManagedObject.XTimeZone.ToString().TrimEnd('\0').Replace(";", "\\;"); //X-SKYPE-TIMEZONE -Epoc 14 
                            strCard = strCard + Environment.NewLine + "TZ;CHARSET=utf-8:" + strValue; //Epoc 12        
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.YomiFirstName))
                        {
                            strValue = contactAsManagedObject.YomiFirstName.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-PHONETIC-FIRST-NAME;CHARSET=utf-8:" + strValue; //Epoc 15   
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.YomiLastName))
                        {
                            strValue = contactAsManagedObject.YomiLastName.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-PHONETIC-LAST-NAME;CHARSET=utf-8:" + strValue; //Epoc 16   
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.YomiCompanyName) && !string.IsNullOrEmpty(contactAsManagedObject.YomiCompanyName))
                        {
                            strValue = contactAsManagedObject.YomiCompanyName.ToString();
                            strCard = strCard + Environment.NewLine + "ORG;CHARSET=utf-8:" + strValue; //Epoc 17   
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.Fax1OriginalDisplayName))
                        {
                            strValue = contactAsManagedObject.Fax1OriginalDisplayName.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-PHONETIC-ORG;CHARSET=utf-8:" + strValue; //Epoc 18   
                        }
                        // The ';' has to be escaped.
                        if (!string.IsNullOrEmpty(contactAsManagedObject.NickName))
                        {
                            strValue = contactAsManagedObject.NickName.ToString().Replace(";", "\\;").TrimEnd('\0');
                            strCard = strCard + Environment.NewLine + "NICKNAME;CHARSET=utf-8:" + strValue;
                        }

                        // DateTime.MinValue marks an unset birthday, and such a birthday is
                        // skipped. Month and day are zero-padded by hand, so 7 March 1990 becomes
                        // "1990-03-07"; the year is not padded.
                        if (!object.Equals(contactAsManagedObject.Birthday, DateTime.MinValue))
                        {
                            strValue = contactAsManagedObject.Birthday.Year + "-" +
                                (contactAsManagedObject.Birthday.Month >= 10 ? contactAsManagedObject.Birthday.Month + "-" : "0" + contactAsManagedObject.Birthday.Month + "-") +
                                (contactAsManagedObject.Birthday.Day >= 10 ? contactAsManagedObject.Birthday.Day + "" : "0" + contactAsManagedObject.Birthday.Day);  // Birthdate - Epoc 22
                            strCard = strCard + Environment.NewLine + "BDAY;VALUE=date;CHARSET=utf-8:" + strValue;
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.JobTitle))
                        {
                            strValue = contactAsManagedObject.JobTitle.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TITLE;CHARSET=utf-8:" + strValue; // Job Title - Epoc 25
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.Notes))
                        {
                            // Replace new line character from notes - Epoc 26
                            strValue = contactAsManagedObject.Notes.ToString().TrimEnd('\0').Replace(";", "\\;").Replace('\n', ' ').Replace('\r', ' ');
                            strCard = strCard + Environment.NewLine + "NOTE;CHARSET=utf-8:" + strValue;
                        }

                        // vCard 3 Contact // Fixed issue consider contact type is VCard 3 then saved those field as vCard 3 Conatct - 384A
                        if (!string.IsNullOrEmpty(contactAsManagedObject.GoogleTalk))
                        {
                            strValue = contactAsManagedObject.GoogleTalk.ToString().TrimEnd('\0').Replace(";", "\\;");

                            // Contacts of type vCard2_1 get the X- line and vCard3 contacts get
                            // the split form below; a contact of any other type writes nothing for
                            // this field.
                            if (contactAsManagedObject.m_enumContactType.Equals(ContactItem.ContactType.vCard2_1))
                            {
                                strCard = strCard + Environment.NewLine + "X-GTALK;CHARSET=utf-8:" + strValue; // GoogleTalk - Epoc 27
                            }

                            if (contactAsManagedObject.m_enumContactType.Equals(ContactItem.ContactType.vCard3))
                            {
                                // The value is split on ':' and pieces 1 and 2 are rejoined. For
                                // "a:b:c" the line ends with " b:c", including a leading space.
                                // With fewer than two colons the index throws, the contact-level
                                // catch logs it, and AddItem returns false.
                                TimeZoneSplitter = strValue.Split(new char[] { ':' });
                                strCard = strCard + Environment.NewLine + "X-IMPP;X-SERVICE-TYPE=googletalk;CHARSET=utf-8: " + TimeZoneSplitter[1] + ":" + TimeZoneSplitter[2];
                            }
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.AIM))
                        {
                            strValue = contactAsManagedObject.AIM.ToString().TrimEnd('\0').Replace(";", "\\;");

                            // Only vCard3 contacts use the split form; every other type falls to
                            // the X- line. A later block also writes an X-AIM line for every
                            // contact type.
                            if (contactAsManagedObject.m_enumContactType.Equals(ContactItem.ContactType.vCard3))
                            {
                                TimeZoneSplitter = strValue.Split(new char[] { ':' });
                                strCard = strCard + Environment.NewLine + "IMPP;X-SERVICE-TYPE=aim;CHARSET=utf-8: " + TimeZoneSplitter[1] + ":" + TimeZoneSplitter[2];
                            }
                            else
                            {
                                strCard = strCard + Environment.NewLine + "X-AIM;CHARSET=utf-8:" + strValue; //AIM - Epoc 28  
                            }
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.Yahoo))
                        {
                            strValue = contactAsManagedObject.Yahoo.ToString().TrimEnd('\0').Replace(";", "\\;");

                            if (contactAsManagedObject.m_enumContactType.Equals(ContactItem.ContactType.vCard3))
                            {
                                TimeZoneSplitter = strValue.Split(new char[] { ':' });
                                strCard = strCard + Environment.NewLine + "IMPP;X-SERVICE-TYPE=yahoo;CHARSET=utf-8: " + TimeZoneSplitter[1] + ":" + TimeZoneSplitter[2];
                            }
                            else
                            {
                                strCard = strCard + Environment.NewLine + "X-YAHOO;CHARSET=utf-8:" + strValue; //Yahoo - Epoc 29  
                            }
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.QQ))
                        {
                            strValue = contactAsManagedObject.QQ.ToString().TrimEnd('\0').Replace(";", "\\;");

                            if (contactAsManagedObject.m_enumContactType.Equals(ContactItem.ContactType.vCard3))
                            {

                                TimeZoneSplitter = strValue.Split(new char[] { ':' });
                                strCard = strCard + Environment.NewLine + "IMPP;X-SERVICE-TYPE=qq;CHARSET=utf-8: " + TimeZoneSplitter[1] + ":" + TimeZoneSplitter[2];
                            }
                            else
                            {
                                strCard = strCard + Environment.NewLine + "X-QQ:" + strValue; //QQ - Epoc 30  
                            }
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.MSN))
                        {
                            strValue = contactAsManagedObject.MSN.ToString().TrimEnd('\0').Replace(";", "\\;");
                            if (contactAsManagedObject.m_enumContactType.Equals(ContactItem.ContactType.vCard3))
                            {

                                TimeZoneSplitter = strValue.Split(new char[] { ':' });
                                strCard = strCard + Environment.NewLine + "IMPP;X-SERVICE-TYPE=msn;CHARSET=utf-8: " + TimeZoneSplitter[1] + ":" + TimeZoneSplitter[2];
                            }
                            else
                            {
                                strCard = strCard + Environment.NewLine + "X-MSN;CHARSET=utf-8:" + strValue; //MSN - Epoc 31  
                            }
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.ICQ))
                        {
                            strValue = contactAsManagedObject.ICQ.ToString().TrimEnd('\0').Replace(";", "\\;");
       
                            if (contactAsManagedObject.m_enumContactType.Equals(ContactItem.ContactType.vCard3))
                            {

                                TimeZoneSplitter = strValue.Split(new char[] { ':' });
                                strCard = strCard + Environment.NewLine + "IMPP;X-SERVICE-TYPE=icq;CHARSET=utf-8: " + TimeZoneSplitter[1] + ":" + TimeZoneSplitter[2];
                            }
                            else
                            {
                                strCard = strCard + Environment.NewLine + "X-ICQ;CHARSET=utf-8:" + strValue; //ICQ - Epoc 32   
                            }
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.JabberID))
                        {
                            strValue = contactAsManagedObject.JabberID.ToString().TrimEnd('\0').Replace(";", "\\;");

                            if (contactAsManagedObject.m_enumContactType.Equals(ContactItem.ContactType.vCard3))
                            {
                                TimeZoneSplitter = strValue.Split(new char[] { ':' });
                                strCard = strCard + Environment.NewLine + "IMPP;X-SERVICE-TYPE=jabber;CHARSET=utf-8: " + TimeZoneSplitter[1] + ":" + TimeZoneSplitter[2];
                            }
                            else
                            {
                                strCard = strCard + Environment.NewLine + "X-JABBER;CHARSET=utf-8:" + strValue; //Jabber Id - Epoc 33   
                            }
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.Skype))
                        {
                            strValue = contactAsManagedObject.Skype.ToString().TrimEnd('\0').Replace(";", "\\;");
                            if (contactAsManagedObject.m_enumContactType.Equals(ContactItem.ContactType.vCard3))
                            {

                                TimeZoneSplitter = strValue.Split(new char[] { ':' });
                                strCard = strCard + Environment.NewLine + "IMPP;X-SERVICE-TYPE=skype;CHARSET=utf-8: " + TimeZoneSplitter[1] + ":" + TimeZoneSplitter[2];
                            }
                            else
                            {
                                strCard = strCard + Environment.NewLine + "X-SKYPE;CHARSET=utf-8:" + strValue; //Skype - Epoc 34  
                            }
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.FaceBook))
                        {
                            strValue = contactAsManagedObject.FaceBook.ToString().TrimEnd('\0').Replace(";", "\\;");

                            // Unlike the other messaging fields, this one is split for every
                            // contact type, so its value needs at least two colons whatever the
                            // type.
                            TimeZoneSplitter = strValue.Split(new char[] { ':' });
                            strCard = strCard + Environment.NewLine + "IMPP;X-SERVICE-TYPE=facebook;CHARSET=utf-8: " + TimeZoneSplitter[1] + ":" + TimeZoneSplitter[2];
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.GaduGadu))
                        {
                            strValue = contactAsManagedObject.GaduGadu.ToString().TrimEnd('\0').Replace(";", "\\;");
                            if (contactAsManagedObject.m_enumContactType.Equals(ContactItem.ContactType.vCard3))
                            {
                                TimeZoneSplitter = strValue.Split(new char[] { ':' });
                                strCard = strCard + Environment.NewLine + "IMPP;X-SERVICE-TYPE=gadugadu;CHARSET=utf-8: " + TimeZoneSplitter[1] + ":" + TimeZoneSplitter[2];
                            }
                            else
                            {
                                strCard = strCard + Environment.NewLine + "X-GADUGADU;CHARSET=utf-8:" + strValue;
                            }
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.XROLE))
                        {
                            strValue = contactAsManagedObject.XROLE.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "ROLE;CHARSET=utf-8:" + strValue; // X-ROLE - Epoc 35  
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.Body))
                        {
                            // Replace new line character from notes - Epoc 26
                            strValue = contactAsManagedObject.Body.ToString().TrimEnd('\0').Replace(";", "\\;").Replace('\n', ' ').Replace('\r', ' ');
                            // Body is written as a second NOTE line, so a contact with both Notes
                            // and Body carries two NOTE properties.
                            strCard = strCard + Environment.NewLine + "NOTE;CHARSET=utf-8:" + strValue;
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.XKIND))
                        {
                            strValue = contactAsManagedObject.XKIND.ToString().TrimEnd('\0').Replace(";", "\\;").Replace('\n', ' ').Replace('\r', ' ');
                            strCard = strCard + Environment.NewLine + "KIND;CHARSET=utf-8:" + strValue;
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.XMEMBER))
                        {
                            strValue = contactAsManagedObject.XMEMBER.ToString().TrimEnd('\0').Replace(";", "\\;").Replace('\n', ' ').Replace('\r', ' ');
                            strCard = strCard + Environment.NewLine + "MEMBER;CHARSET=utf-8:" + strValue;
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.UID))
                        {
                            strValue = contactAsManagedObject.UID.ToString().TrimEnd('\0').Replace(";", "\\;").Replace('\n', ' ').Replace('\r', ' ');
                            strCard = strCard + Environment.NewLine + "UID;CHARSET=utf-8:" + strValue;
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.PHOTOURL))
                        {
                            strValue = contactAsManagedObject.PHOTOURL.ToString().TrimEnd('\0').Replace(";", "\\;").Replace('\n', ' ').Replace('\r', ' ');
                            strCard = strCard + Environment.NewLine + "PHOTO URL;CHARSET=utf-8:" + strValue;
                        }

                        // The work address is built as six components: post office
                        // box;street;city;state;postal code;country. Example: street "1 Main",
                        // city "Town", country "X" gives ";1 Main;Town;;;X".
                        strValue = "";
                        if (!string.IsNullOrEmpty(contactAsManagedObject.BusinessAddressPostOfficeBox))
                        {
                            strValue = contactAsManagedObject.BusinessAddressPostOfficeBox.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.BusinessAddressStreet))
                        {
                            strValue = strValue + contactAsManagedObject.BusinessAddressStreet.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.BusinessAddressCity))
                        {
                            strValue = strValue + contactAsManagedObject.BusinessAddressCity.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.BusinessAddressState))
                        {
                            strValue = strValue + contactAsManagedObject.BusinessAddressState.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.BusinessAddressPostalCode))
                        {
                            strValue = strValue + contactAsManagedObject.BusinessAddressPostalCode.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.BusinessAddressCountry))
                        {
                            strValue = strValue + contactAsManagedObject.BusinessAddressCountry.ToString().TrimEnd('\0').Replace(";", "\\;");
                        }

                        // Emitted only when the post office box, street, city or postal code is
                        // set; a state or country alone produces no address line.
                        if (!string.IsNullOrEmpty(contactAsManagedObject.BusinessAddressPostOfficeBox)
                                   || !string.IsNullOrEmpty(contactAsManagedObject.BusinessAddressStreet)
                                   || !string.IsNullOrEmpty(contactAsManagedObject.BusinessAddressCity)
                                   || !string.IsNullOrEmpty(contactAsManagedObject.BusinessAddressPostalCode))
                        {
                            // Embedded LF characters become ';', turning each extra line into
                            // another component; "1 Main\nApt 2" becomes "1 Main;Apt 2". CR
                            // characters are left as they are.
                            if (strValue.Contains(vCardThreeContactSplitter[0]))
                            {
                                strValue = strValue.Replace(vCardThreeContactSplitter[0], ";");
                            }

                            strCard = strCard + Environment.NewLine + "item1.ADR;TYPE=WORK;CHARSET=utf-8:" + strValue; // Work address - Epoc 39
                            // The raw country is written without escaping or NUL trimming.
                            strCard = strCard + Environment.NewLine + "item1.X-ABADR;CHARSET=utf-8:" + contactAsManagedObject.BusinessAddressCountry; // Country - Epoc 39
                            if (!string.IsNullOrEmpty(contactAsManagedObject.BusinessAddress))
                            {
                                strValue = contactAsManagedObject.BusinessAddress;
                                AddVCardSymbolsForAddress(ref strValue);
                            }
                        }

                        // Resetting strValue keeps the work address from leaking into the home
                        // address.
                        strValue = "";
                        if (!string.IsNullOrEmpty(contactAsManagedObject.HomeAddressPostOfficeBox))
                        {
                            strValue = contactAsManagedObject.HomeAddressPostOfficeBox.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.HomeAddressStreet))
                        {
                            strValue = strValue + contactAsManagedObject.HomeAddressStreet.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.HomeAddressCity))
                        {
                            strValue = strValue + contactAsManagedObject.HomeAddressCity.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.HomeAddressState))
                        {
                            strValue = strValue + contactAsManagedObject.HomeAddressState.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.HomeAddressPostalCode))
                        {
                            strValue = strValue + contactAsManagedObject.HomeAddressPostalCode.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }

                        // Unlike the work address, a missing home country still appends ';', so
                        // the value has one more trailing separator: only city "T" gives
                        // ";;T;;;;".
                        if (!string.IsNullOrEmpty(contactAsManagedObject.HomeAddressCountry))
                        {
                            strValue = strValue + contactAsManagedObject.HomeAddressCountry.ToString().TrimEnd('\0').Replace(";", "\\;");
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }

                        // The home test checks the country code instead of the state, so a home
                        // address with only a state is not written.
                        if (!string.IsNullOrEmpty(contactAsManagedObject.HomeAddressPostOfficeBox) || !string.IsNullOrEmpty(contactAsManagedObject.HomeAddressStreet) ||
                            !string.IsNullOrEmpty(contactAsManagedObject.HomeAddressCity) ||
                            !string.IsNullOrEmpty(contactAsManagedObject.HomeAddressCountryCode) || !string.IsNullOrEmpty(contactAsManagedObject.HomeAddressPostalCode))
                        {
                            if (strValue.Contains(vCardThreeContactSplitter[0]))
                            {
                                strValue = strValue.Replace(vCardThreeContactSplitter[0], ";");
                            }

                            strCard = strCard + Environment.NewLine + "item2.ADR;TYPE=HOME;CHARSET=utf-8:" + strValue; // Home address - Epoc 40
                            strCard = strCard + Environment.NewLine + "item2.X-ABADR;CHARSET=utf-8:" + contactAsManagedObject.HomeAddressCountry; // Home address - Epoc 40
                            if (!string.IsNullOrEmpty(contactAsManagedObject.HomeAddress))
                            {
                                strValue = contactAsManagedObject.HomeAddress;
                                AddVCardSymbolsForAddress(ref strValue);
                            }
                        }

                        strValue = "";
                        if (!string.IsNullOrEmpty(contactAsManagedObject.OtherAddressPostOfficeBox))
                        {
                            strValue = contactAsManagedObject.OtherAddressPostOfficeBox.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.OtherAddressStreet))
                        {
                            strValue = strValue + contactAsManagedObject.OtherAddressStreet.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.OtherAddressCity))
                        {
                            strValue = strValue + contactAsManagedObject.OtherAddressCity.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.OtherAddressState))
                        {
                            strValue = strValue + contactAsManagedObject.OtherAddressState.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.OtherAddressPostalCode))
                        {
                            strValue = strValue + contactAsManagedObject.OtherAddressPostalCode.ToString().TrimEnd('\0').Replace(";", "\\;") + ";";
                        }
                        else
                        {
                            strValue = strValue + ";";
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.OtherAddressCountry))
                        {
                            strValue = strValue + contactAsManagedObject.OtherAddressCountry.ToString().TrimEnd('\0').Replace(";", "\\;");
                        }

                        // The test for the other address starts from the full combined address
                        // string, so a value there alone is enough to emit the component line.
                        if (!string.IsNullOrEmpty(contactAsManagedObject.OtherAddress) || !string.IsNullOrEmpty(contactAsManagedObject.OtherAddressStreet) ||
                            !string.IsNullOrEmpty(contactAsManagedObject.OtherAddressCity) ||
                            !string.IsNullOrEmpty(contactAsManagedObject.OtherAddressCountryCode) || !string.IsNullOrEmpty(contactAsManagedObject.OtherAddressPostalCode))
                        {
                            if (strValue.Contains(vCardThreeContactSplitter[0]))
                            {
                                strValue = strValue.Replace(vCardThreeContactSplitter[0], ";");
                            }

                            strCard = strCard + Environment.NewLine + "item3.ADR;TYPE=OTHER;CHARSET=utf-8:" + strValue; // Other address - Epoc 39
                            strCard = strCard + Environment.NewLine + "item3.X-ABADR;CHARSET=utf-8:" + contactAsManagedObject.OtherAddressCountry; // Other address - Epoc 39
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.XMS_OL_DEFAULT_POSTAL_ADDRESS))
                        {
                            strValue = contactAsManagedObject.XMS_OL_DEFAULT_POSTAL_ADDRESS.ToString().TrimEnd('\0').Replace(";", "\\;");
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.MobileTelephoneNumber))
                        {
                            // Each non-empty phone field becomes its own TEL line; the TYPE labels
                            // come from which property holds the number, not from the number
                            // itself.
                            strValue = contactAsManagedObject.MobileTelephoneNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TEL;TYPE=CELL;CHARSET=utf-8:" + strValue; // Mobile number - Epoc 48
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.XIPhone))
                        {
                            strValue = contactAsManagedObject.XIPhone.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TEL;TYPE=IPHONE;CHARSET=utf-8:" + strValue; // Mobile number - Epoc 48
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.HomeTelephoneNumber))
                        {
                            strValue = contactAsManagedObject.HomeTelephoneNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TEL;TYPE=HOME;CHARSET=utf-8:" + strValue; //Home number - Epoc 56
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.BusinessTelephoneNumber))
                        {
                            strValue = contactAsManagedObject.BusinessTelephoneNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TEL;TYPE=WORK;CHARSET=utf-8:" + strValue; //Work number - Epoc 63
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.Business2TelephoneNumber))
                        {
                            strValue = contactAsManagedObject.Business2TelephoneNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TEL;WORK;VOICE;CHARSET=utf-8:" + strValue; // Business2 Phone - Epoc - 39
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.XMainPhone))
                        {
                            strValue = contactAsManagedObject.XMainPhone.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TEL;TYPE=MAIN;CHARSET=utf-8:" + strValue; // Main number - Epoc 51  
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.HomeFaxNumber))
                        {
                            strValue = contactAsManagedObject.HomeFaxNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TEL;TYPE=HOME;TYPE=FAX;CHARSET=utf-8:" + strValue; // Home fax - Epoc 67
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.BusinessFaxNumber))
                        {
                            strValue = contactAsManagedObject.BusinessFaxNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TEL;TYPE=WORK;TYPE=FAX;CHARSET=utf-8:" + strValue; //Work fax - Epoc 74
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.PagerNumber))
                        {
                            strValue = contactAsManagedObject.PagerNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TEL;TYPE=PAGER;CHARSET=utf-8:" + strValue; // Pager number - Epoc 82
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.CarTelephoneNumber))
                        {
                            strValue = contactAsManagedObject.CarTelephoneNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TEL;CAR;CHARSET=utf-8:" + strValue; //Car number - Epoc 83
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.OtherTelephoneNumber))
                        {
                            strValue = contactAsManagedObject.OtherTelephoneNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TEL;VOICE;CHARSET=utf-8:" + strValue; // Other phone - Epoc 92
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.OtherFaxNumber))
                        {
                            strValue = contactAsManagedObject.OtherFaxNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TEL;FAX;CHARSET=utf-8:" + strValue; // Other fax - Epoc 102
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.Home2TelephoneNumber))
                        {
                            strValue = contactAsManagedObject.Home2TelephoneNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TEL;HOME;CHARSET=utf-8:" + strValue; // Home2 phone - Epoc 110
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.ISDNNumber))
                        {
                            strValue = contactAsManagedObject.ISDNNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TEL;ISDN;CHARSET=utf-8:" + strValue; // ISDN Number - Epoc 105
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.PrimaryTelephoneNumber))
                        {
                            strValue = contactAsManagedObject.PrimaryTelephoneNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "TEL;PREF;CHARSET=utf-8:" + strValue; // Primary phone - Epoc 111
                        }

                        try
                        {
                            // Each extra contact number becomes a TEL line typed OTHER and VOICE.
                            if (contactAsManagedObject.ContactList != null && contactAsManagedObject.ContactList.Count > 0)
                            {
                                for (int contact = 0; contact <= contactAsManagedObject.ContactList.Count - 1; contact++)
                                {
                                    strValue = contactAsManagedObject.ContactList[contact].ToString().
                                        TrimEnd('\0').Replace(";", "\\;");
                                    strCard = strCard + Environment.NewLine + "TEL;TYPE=OTHER;TYPE=VOICE;CHARSET=utf-8:" + strValue;
                                }
                            }
                        }
                        catch
                        {
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.AssistantTelephoneNumber))
                        {
                            strValue = contactAsManagedObject.AssistantTelephoneNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-MS-TEL;VOICE;ASSISTANT;CHARSET=utf-8:" + strValue; //Assistants number - Epoc 116   
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.CompanyMainTelephoneNumber))
                        {
                            strValue = contactAsManagedObject.CompanyMainTelephoneNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-MS-TEL;VOICE;COMPANY;CHARSET=utf-8:" + strValue; //Company Main phone - Epoc 121 
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.CallbackTelephoneNumber))
                        {
                            strValue = contactAsManagedObject.CallbackTelephoneNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-MS-TEL;VOICE;CALLBACK;CHARSET=utf-8:" + strValue; //Callback number - Epoc 124 
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.RadioTelephoneNumber))
                        {
                            strValue = contactAsManagedObject.RadioTelephoneNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-MS-TEL;VOICE;RADIO;CHARSET=utf-8:" + strValue; //Radio number - Epoc 129 
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.TTYTDDTelephoneNumber))
                        {
                            strValue = contactAsManagedObject.TTYTDDTelephoneNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-MS-TEL;TTYTDD;CHARSET=utf-8:" + strValue; //TTYTDD number - Epoc 134 
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.PersonalHomePage))
                        {
                            strValue = contactAsManagedObject.PersonalHomePage.ToString().TrimEnd('\0').Replace(";", "\\;");
                            // The two homepage lines carry no CHARSET parameter, unlike most other
                            // lines.
                            strCard = strCard + Environment.NewLine + "URL;HOME:" + strValue;  //URL Home - Epoc 260
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.BusinessHomePage))
                        {
                            strValue = contactAsManagedObject.BusinessHomePage.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "URL;WORK:" + strValue;    //URL Work - Epoc 266
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.Profession))
                        {
                            strValue = contactAsManagedObject.Profession.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "URL;ROLE;CHARSET=utf-8:" + strValue;
                        }


                        if (contactAsManagedObject.URLList != null && contactAsManagedObject.URLList.Count > 0)
                        {
                            for (int kk = 0; kk < contactAsManagedObject.URLList.Count; kk++)
                            {
                                strValue = contactAsManagedObject.URLList[kk].ToString().TrimEnd('\0').Replace(";", "\\;");
                                strCard = strCard + Environment.NewLine + "URL;CHARSET=utf-8:" + strValue;
                            }
                        }

                        // An unset anniversary (MinValue) is skipped. A set date is padded like
                        // the birthday and written twice under two property names with the same
                        // value.
                        if (!object.Equals(contactAsManagedObject.Anniversary, DateTime.MinValue))
                        {
                            strValue = contactAsManagedObject.Anniversary.Year + "-" +
                                (contactAsManagedObject.Anniversary.Month >= 10 ? contactAsManagedObject.Anniversary.Month + "-" : "0" + contactAsManagedObject.Anniversary.Month + "-") +
                                (contactAsManagedObject.Anniversary.Day >= 10 ? contactAsManagedObject.Anniversary.Day + "" : "0" + contactAsManagedObject.Anniversary.Day); // Anniversary - Epoc 275
                            strCard = strCard + Environment.NewLine + "X-MS-ANNIVERSARY;CHARSET=utf-8:" + strValue;
                            strCard = strCard + Environment.NewLine + "X-ABDATE;CHARSET=utf-8:" + strValue;
                        }

                        // Addresses are written in the order 3, 2, 1, each marked PREF, so no
                        // single address is distinguished as preferred.
                        if (!string.IsNullOrEmpty(contactAsManagedObject.Email3Address))
                        {
                            strValue = contactAsManagedObject.Email3Address.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "EMAIL;PREF;INTERNET;CHARSET=utf-8:" + strValue; // Email3 Address - Epoc 288 
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.Email2Address))
                        {
                            strValue = contactAsManagedObject.Email2Address.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "EMAIL;PREF;INTERNET;CHARSET=utf-8:" + strValue; // Email2 Address - Epoc 301        
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.Email1Address))
                        {
                            strValue = contactAsManagedObject.Email1Address.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "EMAIL;PREF;INTERNET;CHARSET=utf-8:" + strValue; // Email1 Address - Epoc 312
                        }

                        try
                        {
                            // Same pattern as the contact-number list: each entry becomes an EMAIL
                            // line, and any failure is swallowed silently.
                            if (contactAsManagedObject.EmailList != null && contactAsManagedObject.EmailList.Count > 0)
                            {
                                for (int email = 0; email <= contactAsManagedObject.EmailList.Count - 1; email++)
                                {
                                    strValue = contactAsManagedObject.EmailList[email].ToString().
                                        TrimEnd('\0').Replace(";", "\\;");
                                    strCard = strCard + Environment.NewLine + "EMAIL;PREF;INTERNET;CHARSET=utf-8:" + strValue;
                                }
                            }
                        }
                        catch
                        {
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.TelexNumber))
                        {
                            strValue = contactAsManagedObject.TelexNumber.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "EMAIL;TLX;CHARSET=utf-8:" + strValue; // Telex phone - Epoc 323
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.IMAddress))
                        {
                            strValue = contactAsManagedObject.IMAddress.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-MS-IMADDRESS;CHARSET=utf-8:" + strValue; // InstantMessenger - Epoc 325
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.User1))
                        {
                            strValue = contactAsManagedObject.User1.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-MS-TEXT;CUSTOM1;CHARSET=utf-8:" + strValue; // User1 - Epoc 337
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.User2))
                        {
                            strValue = contactAsManagedObject.User2.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-MS-TEXT;CUSTOM2;CHARSET=utf-8::" + strValue; // User2 - Epoc 341
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.User3))
                        {
                            strValue = contactAsManagedObject.User3.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-MS-TEXT;CUSTOM3;CHARSET=utf-8::" + strValue; // User3 - Epoc 345
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.User4))
                        {
                            strValue = contactAsManagedObject.User4.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-MS-TEXT;CUSTOM4;CHARSET=utf-8::" + strValue; // User4 - Epoc 349
                        }

                        // Only attachments flagged as the contact photo are written. Their raw
                        // bytes are Base64 encoded and emitted twice with the parameter order
                        // swapped, each time as a header line, the encoded data and a blank line.
                        // The type is always declared as JPEG.
                        if ((contactAsManagedObject.Attachments != null) && (contactAsManagedObject.Attachments.Count > 0))
                        {
                            for (int i = 0; i < contactAsManagedObject.Attachments.Count; i++)
                            {
                                try
                                {
                                    Attachment AttachmentObject = (Attachment)contactAsManagedObject.Attachments[i];
                                    if (AttachmentObject.AttachmentContactPhoto == true)
                                    {
                                        strValue = "";
                                        strValue = Convert.ToBase64String(AttachmentObject.AsArray); // ContactPhoto - Epoc 351
                                        strCard = strCard + Environment.NewLine + "PHOTO;TYPE=JPEG;ENCODING=BASE64:" + Environment.NewLine + strValue + Environment.NewLine;
                                        strCard = strCard + Environment.NewLine + "PHOTO;ENCODING=BASE64;TYPE=JPEG:" + Environment.NewLine + strValue + Environment.NewLine;

                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.ManagerName))
                        {
                            strValue = contactAsManagedObject.ManagerName.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-MS-MANAGER;CHARSET=utf-8:" + strValue; //Manager - Epoc 362
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.AssistantName))
                        {
                            strValue = contactAsManagedObject.AssistantName.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-MS-ASSISTANT;CHARSET=utf-8:" + strValue; // Assistant - Epoc 364
                        }
                        if (!string.IsNullOrEmpty(contactAsManagedObject.Spouse))
                        {
                            strValue = contactAsManagedObject.Spouse.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-MS-SPOUSE;CHARSET=utf-8:" + strValue; // Spouse - Epoc 366
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.InternetFreeBusyAddress))
                        {
                            strValue = contactAsManagedObject.InternetFreeBusyAddress.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "FBURL;CHARSET=utf-8:" + strValue; // Internet free busy - Epoc 368
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.XSKYPE_PROFILE))
                        {
                            strValue = contactAsManagedObject.XSKYPE_PROFILE.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-SKYPE-PROFILE;CHARSET=utf-8:" + strValue; // X-SKYPE-PROFILE - Epoc 371
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.AIM))
                        {
                            strValue = contactAsManagedObject.AIM.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "X-AIM;CHARSET=utf-8:" + strValue; // vCard3 -Issue fixed AIM is printing wrongly 384b
                        }

                        if (contactAsManagedObject.XSOCIALPROFILE != null && contactAsManagedObject.XSOCIALPROFILE.Count > 0)
                        {
                            // Each social-profile entry becomes its own line.
                            for (int kk = 0; kk < contactAsManagedObject.XSOCIALPROFILE.Count; kk++)
                            {
                                strValue = contactAsManagedObject.XSOCIALPROFILE[kk].ToString().TrimEnd('\0').Replace(";", "\\;");
                                strCard = strCard + Environment.NewLine + "X-SOCIALPROFILE;CHARSET=utf-8:" + strValue;
                            }
                        }

                        if (!string.IsNullOrEmpty(contactAsManagedObject.XPRODID))
                        {
                            strValue = contactAsManagedObject.XPRODID.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "PRODID;CHARSET=utf-8:" + strValue;
                        }


                        if (!object.Equals(contactAsManagedObject.XREV, DateTime.MinValue))
                        {
                            // The revision stamp uses DateTime.ToString() with no format, so the
                            // text depends on the current culture; the escaping only matters if
                            // that format contains ';'.
                            strValue = contactAsManagedObject.XREV.ToString().TrimEnd('\0').Replace(";", "\\;");
                            strCard = strCard + Environment.NewLine + "REV:" + strValue;
                        }


                        strCard = strCard + Environment.NewLine + "END:VCARD";


                        // The trailing newline keeps the next card separated when several cards
                        // are appended to one file.
                        strCard += Environment.NewLine;
                        #endregion
                        // In single-file mode the first contact after a reset switches the folder
                        // to the CreateParamsEx path and the name to "Contact". Because SavevCard
                        // appends to the first .vcf already in that directory, the name only
                        // matters when no .vcf exists yet.
                        if (p_objParams is CreateParamsEx)
                        {
                            CreateParamsEx TempCreateParamsEx = p_objParams as CreateParamsEx;

                            if (!this.m_FlagToSameFile)
                            {
                                this.m_FlagToSameFile = true;
                                m_DestinationFolderPath = TempCreateParamsEx.m_DestinationPath;
                                p_objParams.DestinationFileNameWithoutExtension = "Contact";
                            }

                            p_objParams.DestinationFileNameWithoutExtension = RemoveInvalidCharsFromFileName(p_objParams.DestinationFileNameWithoutExtension);
                            this.SavevCard(m_DestinationFolderPath + @"\" + p_objParams.DestinationFileNameWithoutExtension + ".vcf", strCard, true);
                        }
                        else
                        {
                            p_objParams.DestinationFileNameWithoutExtension = RemoveInvalidCharsFromFileName(p_objParams.DestinationFileNameWithoutExtension);
                            // One file per contact; SavevCard adds "(n)" when the name is already
                            // taken.
                            this.SavevCard(m_DestinationFolderPath + @"\" + p_objParams.DestinationFileNameWithoutExtension + ".vcf", strCard, false);
                        }

                        // Reached only if SavevCard returned normally. SavevCard rethrows its
                        // errors, which the catch below logs, leaving IsConverted false.
                        IsConverted = true;
                        strCard = "";
                    }
                    catch (Exception ex)
                    {
                        MessageClass.m_ObjLogger.Error("Error while converting contact.");
                        MessageClass.m_ObjLogger.Error("vCardWriter=>AddItem=>" + ex.Message);
                    }
                    return IsConverted;
                }
                else if (p_objParams.objGenericMsgItem is DistListItem)
                {
                    try
                    {
                        DistListItem contactGrp = p_objParams.objGenericMsgItem as DistListItem;
                        // A group with a null or empty member collection is logged and reported as
                        // not converted.
                        if (contactGrp.Members != null && contactGrp.Members.Count > 0)
                        {
                            string strCard = "";

                            if (this.m_Folder == null || !p_objFolder.m_objFolderID.m_strFolderID.Equals(this.m_Folder.m_objFolderID.m_strFolderID))
                            {
                                m_FlagFolderCreated = false;
                                this.m_Folder = p_objFolder;
                            }
                            if (!(p_objParams is CreateParamsEx))
                            {
                                if (!m_FlagFolderCreated)
                                {
                                    m_FlagFolderCreated = true;
                                    this.m_Folder = p_objFolder;
                                    // Groups use the parameters' short folder path as their
                                    // destination, and that path is recorded under the folder id;
                                    // a repeated id makes Add throw and the group reports false.
                                    this.m_DestinationFolderPath = p_objParams.ShortFolderPath;
                                    this.m_ExportFilePath.Add(p_objFolder.m_objFolderID.m_strFolderID, this.m_DestinationFolderPath);
                                }
                            }

                            // Every member becomes its own BEGIN/END block in one string, so the
                            // whole group is written to a single file.
                            foreach (DistListEntry distListItem in contactGrp.Members)
                            {
                                strCard += "BEGIN:VCARD";

                                strCard = strCard + Environment.NewLine + "VERSION:2.1";

                                #region printing DistListEntry information
                                // N: Name - Epoc 6
                                if (!string.IsNullOrEmpty(distListItem.Name))
                                {
                                    // The member name goes into the second component of N. For
                                    // example "Ann" gives ":;Ann;".
                                    strCard = strCard + Environment.NewLine + "N;ENCODING=QUOTED-PRINTABLE;CHARSET=utf-8:;" + distListItem.Name.TrimEnd('\0').Replace(";", "\\;") + ";";
                                }

                                if (!string.IsNullOrEmpty(distListItem.EmailID))
                                {
                                    strCard = strCard + Environment.NewLine + "EMAIL;PREF;INTERNET;CHARSET=utf-8:" + distListItem.EmailID.TrimEnd('\0').Replace(";", "\\;") + ";";
                                }

                                if (!string.IsNullOrEmpty(distListItem.EntryID))
                                {
                                    // The entry id and type are written as bare lines with a
                                    // trailing ';' and no property name.
                                    strCard = strCard + Environment.NewLine + distListItem.EntryID.TrimEnd('\0').Replace(";", "\\;") + ";";
                                }

                                if (!string.IsNullOrEmpty(distListItem.Type))
                                {
                                    strCard = strCard + Environment.NewLine + distListItem.Type.TrimEnd('\0').Replace(";", "\\;") + ";";
                                }


                                strCard = strCard + Environment.NewLine + "END:VCARD";


                                strCard += Environment.NewLine;
                                #endregion
                            }

                            if (p_objParams is CreateParamsEx)
                            {
                                CreateParamsEx TempCreateParamsEx = p_objParams as CreateParamsEx;

                                // Single-file mode re-points m_DestinationFolderPath on the first
                                // group after a reset. Groups are still saved one file per group
                                // with append mode off.
                                if (!this.m_FlagToSameFile)
                                {
                                    this.m_FlagToSameFile = true;
                                    m_DestinationFolderPath = TempCreateParamsEx.m_DestinationPath;
                                    if (!Directory.Exists(m_DestinationFolderPath + "\\GroupContact"))
                                    {
                                        Directory.CreateDirectory(m_DestinationFolderPath + "\\GroupContact");
                                    }
                                }

                                // Checked again on every call because the target directory may
                                // differ from the one created above.
                                if (!Directory.Exists(m_DestinationFolderPath + "\\GroupContact"))
                                {
                                    Directory.CreateDirectory(m_DestinationFolderPath + "\\GroupContact");
                                }

                                // The file is named after the group's FileAs value, and SavevCard
                                // numbers it if that name is already taken.
                                this.SavevCard(m_DestinationFolderPath + "\\GroupContact\\" + RemoveInvalidCharsFromFileName(contactGrp.FileAs) + ".vcf", strCard, false);
                            }
                            else
                            {
                                if (!Directory.Exists(m_DestinationFolderPath + "\\GroupContact"))
                                {
                                    Directory.CreateDirectory(m_DestinationFolderPath + "\\GroupContact");
                                }
                                this.SavevCard(m_DestinationFolderPath + "\\GroupContact\\" + RemoveInvalidCharsFromFileName(contactGrp.FileAs) + ".vcf", strCard, false);
                            }
                            IsConverted = true;
                        }
                        else
                        {
                            IsConverted = false;
                            MessageClass.m_ObjLogger.Error("No members in the group contact.");
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageClass.m_ObjLogger.Error("Error while converting contact.");
                        MessageClass.m_ObjLogger.Error("vCardWriter=>AddItem=>" + ex.Message);
                    }
                    return IsConverted;
                }
                else
                {
                    // Unsupported item types return false without logging.
                    IsConverted = false;
                }
            }
            catch (Exception e)
            {
                IsConverted = false;
                MessageClass.m_ObjLogger.Error("vCardWriter=>AddItem=>" + e.Message);
                MessageClass.m_ObjLogger.Error("vCardWriter=>AddItem=>" + e.StackTrace);
            }
            finally
            {
                Folders = null;
                FolderPath = null;
            }
            return IsConverted;
        }

        /// <summary>
        /// This method adds vCard symbols for Address
        /// </summary>
        /// <param name="address">Address as string</param>
        private void AddVCardSymbolsForAddress(ref string address)
        {
            // "=0A=" is inserted before each LF, so "a\nb" becomes "a=0A=\nb". The ref parameter
            // means the caller's variable holds the result.
            address = address.Replace("\n", "=0A=" + "\n");
        }

        /// <summary>
        /// Saves the vCard
        /// </summary>
        /// <param name="p_DestinationbPath">Destination path</param>
        /// <param name="f_strVCardData">Data to be written into the vCard</param>
        private void SavevCard(string p_DestinationbPath, string f_strVCardData, bool p_AllContactInSingleVcf)
        {
            FileStream objFileStream = null;
            BinaryWriter objBinaryWriter = null;

            try
            {
                // Paths over 254 characters are shortened by cutting the excess from the file
                // name. Example: a 270-character path drops the last 16 characters of the name; if
                // the name has 16 or fewer, the file moves to the root with its full name and the
                // length is not rechecked.
                if (p_DestinationbPath.Length > 254)
                {
                    int subStringCount = p_DestinationbPath.Length - 254;
                    try
                    {
                        string FileExtension = Path.GetExtension(p_DestinationbPath);

                        string strReminder = Path.GetFileNameWithoutExtension(p_DestinationbPath);
                        // Removing the last "\name.ext" segment leaves the directory part; Replace
                        // removes every occurrence of that text, not just the final one.
                        string strRemtotal = p_DestinationbPath.Replace(p_DestinationbPath.Substring(p_DestinationbPath.LastIndexOf("\\"))
                            , "");
                        if (strReminder.Length > subStringCount)
                        {
                            strReminder = strReminder.Substring(0, strReminder.Length - subStringCount);
                            p_DestinationbPath = strRemtotal + @"\" + strReminder + FileExtension;
                        }
                        else
                        {
                            p_DestinationbPath = this.m_ShortFilePath + @"\" + strReminder + FileExtension;
                        }
                    }
                    catch
                    {
                    }
                }

                // Append mode writes into the first .vcf that Directory.GetFiles returns in the
                // target directory, whatever its name, creating the directory first if needed.
                // WriteLine adds a line break after the card's own trailing newline, leaving a
                // blank line between cards.
                if (p_AllContactInSingleVcf)
                {
                    string subFolderPath = Path.GetDirectoryName(p_DestinationbPath);
                    if (!Directory.Exists(subFolderPath))
                    {
                        Directory.CreateDirectory(subFolderPath);
                    }

                    var file = Directory.GetFiles(subFolderPath, "*.vcf");
                    if (file.Length > 0)
                    {
                        using (StreamWriter blsHistoryLogFile = File.AppendText(file[0]))
                        {
                            blsHistoryLogFile.WriteLine(f_strVCardData);
                        }
                    }
                    else
                    {
                        if (!File.Exists(p_DestinationbPath))
                        {
                            // A new file receives the UTF-8 bytes of the card;
                            // BinaryWriter.Write(byte[]) writes the array as is, with no length
                            // prefix and no byte-order mark.
                            objFileStream = File.Create(p_DestinationbPath);

                            objBinaryWriter = new BinaryWriter(objFileStream, Encoding.UTF8);
                            objBinaryWriter.Write(Encoding.UTF8.GetBytes(f_strVCardData));
                        }
                        else
                        {
                            using (StreamWriter blsHistoryLogFile = File.AppendText(p_DestinationbPath))
                            {
                                blsHistoryLogFile.WriteLine(f_strVCardData);
                            }
                        }
                    }
                }
                else
                {
                    // When the name is taken, the first free numbered name is used. If "Jo.vcf"
                    // and "Jo(1).vcf" exist, the loop stops at "Jo(2).vcf", so existing files are
                    // never overwritten in this mode.
                    if (File.Exists(p_DestinationbPath))
                    {
                        // loop to create a file with number attached for same file name multiple times 
                        int i = 0;
                        string orignalPath = p_DestinationbPath;
                        string extension = Path.GetExtension(p_DestinationbPath);
                        // From here on the parameter holds only the base name; orignalPath carries
                        // the full candidate path.
                        p_DestinationbPath = Path.GetFileNameWithoutExtension(orignalPath);
                        string remTotalWay = Path.GetDirectoryName(orignalPath);
                        while (File.Exists(orignalPath))
                        {
                            orignalPath = remTotalWay + @"\" + p_DestinationbPath + "(" + ++i + ")" + extension;
                        }

                        objFileStream = File.Create(orignalPath);

                        objBinaryWriter = new BinaryWriter(objFileStream, Encoding.UTF8);
                        objBinaryWriter.Write(Encoding.UTF8.GetBytes(f_strVCardData));
                    }
                    else
                    {
                        objFileStream = File.Create(p_DestinationbPath);

                        objBinaryWriter = new BinaryWriter(objFileStream, Encoding.UTF8);
                        objBinaryWriter.Write(Encoding.UTF8.GetBytes(f_strVCardData));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageClass.m_ObjLogger.Error("vCardWriter=>SavevCard=>" + ex.Message);
                MessageClass.m_ObjLogger.Error("vCardWriter=>SavevCard=>" + ex.StackTrace);
                // Rethrowing lets AddItem see the failure and report false; the finally block
                // still closes the handles.
                throw;
            }
            finally
            {
                // The writer is closed before the stream; closing the writer already closes the
                // stream, and closing it again has no effect.
                if (objBinaryWriter != null)
                {
                    objBinaryWriter.Close();
                    objBinaryWriter = null;
                }

                if (objFileStream != null)
                {
                    objFileStream.Close();
                    objFileStream = null;
                }
            }
        }

        #endregion

        #region Checking Disk Space

        /// <summary>
        /// Check for free space if disk space is full
        /// </summary>
        /// <param name="p_path">Destination file path</param>
        private void CheckFreeSpaceIfFull(string p_path)
        {
            try
            {
                // The drive is taken from the root of the path's directory; a relative path
                // resolves against the process's current directory.
                FileInfo objFile = new FileInfo(p_path);
                DriveInfo objDrive = new DriveInfo(objFile.Directory.Root.FullName);
                // The threshold is 10000 bytes. Reaching it only raises the event; any error here,
                // such as an invalid path, is logged and no event is raised.
                if (objDrive.AvailableFreeSpace <= 10000)
                {
                    RaiseOnExportDriveFull();
                }
            }
            catch (Exception e)
            {
                MessageClass.m_ObjLogger.Error("vCardWriter=>CheckFreeSpaceIfFull=>" + e.Message);
            }
        }

        #endregion
        #endregion

        #region Writer members
        /// <summary>
        /// Returns Unique ID of this instance of the Writer
        /// </summary>
        public Guid GetWriterID()
        {
            // The same id for the lifetime of the instance.
            return m_guid;
        }

        /// <summary>
        /// Fires the OnExportDriveFull event
        /// </summary>
        public void RaiseOnExportDriveFull()
        {
            // The null check avoids invoking an event that has no subscribers.
            if (OnExportDriveFull != null)
            {
                OnExportDriveFull();
            }
        }

        /// <summary>
        /// Fires the OnExportFailure event
        /// </summary>
        /// <param name="p_Info">Whose info is sent</param>
        public void RaiseOnExportFailure(ItemInfo p_Info)
        {
            // Passes the item info straight to subscribers; nothing happens when none are
            // attached.
            if (OnExportFailure != null)
            {
                OnExportFailure(p_Info);
            }
        }

        /// <summary>
        /// Check the DestinationFilePath for Long File Name
        /// </summary>
        /// <param name="DestinationFilePath">Destination file path</param>
        /// <returns>True or False accordingly</returns>
        internal bool IsLongFilePath(string DestinationFilePath)
        {
            bool IsLongFilePathName = false;
            try
            {
                // A null or empty path counts as not long; only lengths strictly above 200 return
                // true, so exactly 200 is accepted.
                if (!string.IsNullOrEmpty(DestinationFilePath))
                {
                    if (DestinationFilePath.Length > 200)
                    {
                        IsLongFilePathName = true;
                    }
                }
            }
            catch (Exception e)
            {
                MessageClass.m_ObjLogger.Error("vCardWriter->IsLongFilePath :: ", e);
            }

            return IsLongFilePathName;
        }

        /// <summary>
        /// Trims N chars from the file name
        /// </summary>
        /// <param name="FileName">File name</param>
        /// <param name="NumOfCharsToTrim">Number of chars to trim</param>
        /// <returns>File name after trimming</returns>
        private string TrimNCharsInFileName(string FileName, int NumOfCharsToTrim)
        {
            try
            {
                if (!string.IsNullOrEmpty(FileName))
                {
                    // Characters are cut from the end of the whole string, whatever it contains:
                    // "abcdef" with 2 becomes "abcd". A negative count or one larger than the
                    // length throws inside Substring, is logged, and the input is returned
                    // unchanged.
                    FileName = FileName.Substring(0, FileName.Length - NumOfCharsToTrim);
                }
            }
            catch (Exception e)
            {
                MessageClass.m_ObjLogger.Error("vCardWriter -> TrimNCharsInFileName :: " +
                    "Error due to  " + e.Message);
                MessageClass.m_ObjLogger.Error("Stack Strace :: " + e.StackTrace);
            }

            return FileName;
        }

        /// <summary>
        /// Fires the OnExportSuccess event
        /// </summary>
        /// <param name="p_Info">Whose info has to be sent</param>
        public void RaiseOnExportSuccess(ItemInfo p_Info)
        {
            // Forwards the item info to subscribers when at least one is attached.
            if (OnExportSuccess != null)
            {
                OnExportSuccess(p_Info);
            }
        }

        /// <summary>
        /// Release this calss's memory
        /// </summary>
        public void Release()
        {
            // After this, m_ExportFilePath is null, so any later AddItem call that reaches the
            // dictionary throws, and that exception is caught there.
            if (m_ExportFilePath != null)
            {
                m_ExportFilePath = null;
            }
        }

        #region Member Variables
        /// <summary>
        /// Mailbox from which the messages need to be exported
        /// </summary>
        private string m_MailBoxString;

        /// <summary>
        /// To store the flag to indicate that destination folder is created or not
        /// </summary>
        private bool m_FlagFolderCreated;

        /// <summary>
        /// To store the flag to indicate that all messages needs to be exported to the same file or not
        /// </summary>
        private bool m_FlagToSameFile;

        //Bool to store that Disk Full condition will continue or not.
        internal bool m_blDiskFullContinue = false;

        #endregion
        /// <summary>
        /// DiskFullContinue property gets and sets value for DiskFullcontinue
        /// </summary>
        public bool DiskFullContinue
        {
            set
            {
                // Only stores the value; the export logic in this class does not read it.
                m_blDiskFullContinue = value;
            }
            get
            {
                return m_blDiskFullContinue;
            }
        }

        /// <summary>
        /// Fires the OnFileNameChanged event
        /// </summary>
        /// <param name="p_objEptFileInfo">Export File Info</param>
        public void RaiseOnFileNameChanged(ExportFileInfo p_objEptFileInfo)
        {
            // Subscribers receive the given file info unchanged; nothing happens when none are
            // attached.
            if (onExportFileNameChanged != null)
            {
                onExportFileNameChanged(p_objEptFileInfo);
            }
        }
        #endregion
    }
}
