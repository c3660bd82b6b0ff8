/*
 * Turns messaging items into files in each item's destination folder. AddItem checks the item's
 * runtime type: a mail is written to a temporary EML, gets the trial notice, and is converted to
 * .msg; a contact is written straight to a contact .msg; other types that GetIPMClassString knows
 * are rendered as an HTML property table in an EML and then converted. SetTempStorageFolderPath
 * must run for each item before saving, because the save steps read the temp folder from the
 * parameters and from the static Methods.TempStorageFolderPath. One Methods instance does the file
 * work and reports back through two events: a drive-full event that sets the shared static flag,
 * and a long-path event that is passed on as a file-name change. EmlWriter reuses the same setup
 * but writes mails only, as .eml files, and Release deletes the temp folder when the export ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TORTEZA.MessagingHelper;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;

namespace MSGWriter
{
    /// <summary>
    /// The MSG writer: each mail becomes an Outlook .msg (through its EML), each contact an Outlook contact .msg,
    /// each calendar item, task, note and journal a .msg whose HTML body lists its properties. The files go to the
    /// item's destination folder. The program is the trial version: the trial notice goes into the converted bodies.
    /// </summary>
    public class MailToMSGConverter : WriterBase
    {
        /// <summary>
        /// Set when the destination drive is full; reset when a writer is created
        /// </summary>
        internal static bool m_ExportFaildDueToDriveFullError = false;

        /// <summary>
        /// Single helper for this writer. Its two events are subscribed in the constructor, so
        /// drive-full and rename notices only reach this writer through this instance.
        /// </summary>
        internal readonly Methods m_objMethods;
        private string m_strDestinationPath;
        /// <summary>
        /// Temp folder from the last SetTempStorageFolderPath call; Release deletes this folder and
        /// everything in it.
        /// </summary>
        private string m_strTempStorageFolderPath;
        /// <summary>
        /// Property list read from the XML file when the first item is rendered and reused for
        /// every later item, even when the file was missing and the list came back empty.
        /// </summary>
        private Dictionary<string, PropertyDetails> m_dictProperties;

        /// <param name="p_strDestinationPath">Export folder</param>
        public MailToMSGConverter(string p_strDestinationPath)
        {
            // Stored at construction; the item's own DestinationFolderPath in CreateParams decides
            // where each file goes.
            m_strDestinationPath = p_strDestinationPath;
            // The flag is static and shared by every writer in the process, so each new writer
            // starts without the drive-full state left by an earlier export.
            m_ExportFaildDueToDriveFullError = false;
            m_objMethods = new Methods();
            // Methods raises this when a disk-full exception or a free-space shortage is found;
            // the handler below sets the flag and tells the base class.
            m_objMethods.eDriveFullInfo += objMethods_eDriveFullInfo;
            // Long-path renames found in Methods.ConvertMailToMSG go straight to the base class's
            // file-name-changed notice.
            m_objMethods.eOnLongPathToExport += RaiseOnFileNameChanged;
        }

        /// <summary>
        /// The drive-full flag handed to the converter: false stops converting once the drive was found full
        /// </summary>
        private bool DiskFullInfo
        {
            // Handed to the Methods conversion calls, whose write loops run only while the value
            // is true. It is true while no drive-full error has been seen, or when
            // DiskFullContinue permits going on after one; otherwise the conversion writes nothing
            // and returns false.
            get { return !m_ExportFaildDueToDriveFullError || DiskFullContinue; }
        }

        public override bool AddFolder(Folder p_objFolder)
        {
            // Folders get no file of their own here; only a null folder is refused.
            return p_objFolder != null;
        }

        /// <summary>
        /// To convert one item into a .msg file in p_objParams.DestinationFolderPath
        /// </summary>
        public override bool AddItem(Folder p_objFolder, CreateParams p_objParams)
        {
            bool l_blSaved = false;
            string l_strSavedFilePath = null;
            try
            {
                // Missing parameters or a missing item are logged and refused before any temp
                // folder is created.
                if (p_objParams == null || p_objParams.objGenericMsgItem == null)
                {
                    MessageClass.ObjLogger.Error("MailToMSGConverter->AddItem :: " + MessageClass.ErrMsg_GenericItemObj_Is_Null);
                    return false;
                }
                // Must come first: all three save methods read TempStorageFolderPath from the
                // parameters, and the embedded-attachment code reads the static copy.
                SetTempStorageFolderPath(p_objParams);
                GenericMessageItem l_objItem = p_objParams.objGenericMsgItem;
                // Mail and ContactItem are matched with is, so subclasses also match. The last
                // branch compares the lowercased full type name with the names GetIPMClassString
                // lists (appointment, journal, note, task, and also mail and contact), so it has
                // to stay after the two typed checks or mails and contacts would be rendered as
                // tables.
                if (l_objItem is Mail)
                    l_blSaved = SaveMail(p_objParams, out l_strSavedFilePath);
                else if (l_objItem is ContactItem)
                    l_blSaved = SaveContact(p_objParams, out l_strSavedFilePath);
                else if (m_objMethods.GetIPMClassString(l_objItem.GetType().FullName.ToLower()) != null)
                    l_blSaved = SaveRenderedItem(p_objParams, out l_strSavedFilePath);
                else
                    MessageClass.ObjLogger.Error("MailToMSGConverter->AddItem :: " + MessageClass.ErrMsg_ItemType_Not_Supported + " " + l_objItem.GetType().Name);
            }
            catch (Exception exe)
            {
                // Any exception is logged and the item is reported as not saved; nothing is thrown
                // to the caller.
                MessageClass.ObjLogger.Error("MailToMSGConverter->AddItem :: ", exe);
            }
            return l_blSaved;
        }

        /// <summary>
        /// To hand the program's temporary storage folder to the converter (Methods.TempStorageFolderPath)
        /// </summary>
        internal void SetTempStorageFolderPath(CreateParams p_objParams)
        {
            // With no folder given, one is made under the user's temp path and named after
            // GetWriterID(), and the chosen path is written back into the parameters for the later
            // steps.
            if (string.IsNullOrEmpty(p_objParams.TempStorageFolderPath))
                p_objParams.TempStorageFolderPath = Path.Combine(Path.GetTempPath(), GetWriterID().ToString());
            // CreateDirectory does nothing when the folder already exists, so running this for
            // every item only costs the check.
            Directory.CreateDirectory(p_objParams.TempStorageFolderPath);
            m_strTempStorageFolderPath = p_objParams.TempStorageFolderPath;
            // Static and shared by all Methods instances: it always holds the folder of the item
            // most recently prepared, and CreateEmbeddedAttachment builds its temp paths from it.
            Methods.TempStorageFolderPath = m_strTempStorageFolderPath;
        }

        /// <summary>
        /// Mail: its EML, with the trial notice in the body, converted to .msg
        /// </summary>
        private bool SaveMail(CreateParams p_objParams, out string p_strSavedFilePath)
        {
            Mail l_objMail = (Mail)p_objParams.objGenericMsgItem;
            // A GUID name inside the temp EML subfolder, so EMLs of different items don't
            // overwrite each other.
            string l_strEml = CreateTempEmlFilePath(p_objParams.TempStorageFolderPath);
            string l_strDemoEml = null;
            p_strSavedFilePath = null;
            try
            {
                // Writes the mail's EML; when that fails no .msg is tried, and the finally block
                // still removes whatever file was left.
                if (!new MailManipulator().convertEmailItemToEml(ref l_objMail, l_strEml, p_objParams.TempStorageFolderPath))
                    return false;
                // Writes a second EML with the trial notice and returns its path; when the EML
                // can't be loaded the original path comes back, so both deletes below name the
                // same file and the second simply finds it gone.
                l_strDemoEml = AddDemoLimitation(l_strEml);
                // The subject becomes the file name; characters not allowed in names are replaced
                // later in ConvertMailToMSG.
                p_objParams.DestinationFileNameWithoutExtension = string.IsNullOrEmpty(l_objMail.Subject) ? "No Subject" : l_objMail.Subject;
                // Free space is compared with the EML size, e.g. a 40 000-byte EML needs at least
                // 40 000 free bytes. A shortage raises the drive-full event and sets the static
                // flag.
                m_objMethods.checkIfMinimumSpaceAvailableAtDestination(p_objParams.DestinationFolderPath, (int)new FileInfo(l_strDemoEml).Length);
                // DiskFullInfo is read only now, after the space check, so a shortage found on the
                // line above already stops this item's write unless continuing is allowed.
                return m_objMethods.ConvertMailToMSG(p_objParams, out p_strSavedFilePath, l_strDemoEml, DiskFullInfo);
            }
            finally
            {
                // Both temp EMLs are removed whether the conversion succeeded, failed or threw;
                // DeleteFile accepts null, which covers an early return before the notice was
                // added.
                m_objMethods.DeleteFile(l_strEml);
                m_objMethods.DeleteFile(l_strDemoEml);
            }
        }

        /// <summary>
        /// Contact: an Outlook contact .msg
        /// </summary>
        private bool SaveContact(CreateParams p_objParams, out string p_strSavedFilePath)
        {
            ContactItem l_objContact = (ContactItem)p_objParams.objGenericMsgItem;
            p_strSavedFilePath = null;
            // File name falls back from FullName to FileAs and then to "No Name".
            p_objParams.DestinationFileNameWithoutExtension = !string.IsNullOrEmpty(l_objContact.FullName) ? l_objContact.FullName : !string.IsNullOrEmpty(l_objContact.FileAs) ? l_objContact.FileAs : "No Name";
            // Contacts skip the EML route. The path is built here: folder created, name cleaned,
            // long paths shortened, taken names numbered.
            string l_strMsgFilePath = GetDestinationFilePath(p_objParams, MessageClass.FileExtension);
            // On failure p_strSavedFilePath stays null so the caller can see that nothing was
            // written.
            if (!m_objMethods.saveContactItemToMSG(l_objContact, l_strMsgFilePath))
                return false;
            p_strSavedFilePath = l_strMsgFilePath;
            return true;
        }

        /// <summary>
        /// Calendar item, task, note, journal: an EML whose HTML body lists the item's properties, converted to .msg
        /// </summary>
        private bool SaveRenderedItem(CreateParams p_objParams, out string p_strSavedFilePath)
        {
            GenericMessageItem l_objItem = p_objParams.objGenericMsgItem;
            string l_strEml = null;
            string l_strDemoEml = null;
            bool l_blFolderCreated;
            bool l_blEmlCreated;
            p_strSavedFilePath = null;
            // Read by reflection; when the item's type has no Subject property GetFieldValue
            // returns null, Convert.ToString turns that into an empty string, and the file is
            // named "No Subject".
            string l_strSubject = Convert.ToString(m_objMethods.GetFieldValue(l_objItem, "Subject"));
            p_objParams.DestinationFileNameWithoutExtension = string.IsNullOrEmpty(l_strSubject) ? "No Subject" : l_strSubject;
            // The four-argument check also needs a temp storage path; any missing value ends here
            // with false before a temp file exists.
            if (!m_objMethods.ValidateParameters(p_objParams.DestinationFolderPath, p_objParams.DestinationFileNameWithoutExtension, l_objItem, p_objParams.TempStorageFolderPath))
                return false;
            try
            {
                // Makes sure the temp EML subfolder exists and returns its path, which receives
                // the rendered EML.
                string l_strTempEmlFolder = m_objMethods.CreateFolderForTempStoringEmlFiles(p_objParams.TempStorageFolderPath, out l_blFolderCreated);
                // The six-argument overload builds the EML with Chilkat from the rendered HTML and
                // the item's attachments; Attachments is cast to ArrayList because that is what
                // the helper takes.
                l_strEml = m_objMethods.CreateTemporaryEmlFileWithHtmlBody(RenderItem(l_objItem), (ArrayList)l_objItem.Attachments, p_objParams.TempStorageFolderPath, l_strTempEmlFolder, p_objParams.DestinationFileNameWithoutExtension, out l_blEmlCreated);
                // The helper reports failure through l_blEmlCreated, not through the returned
                // path, which can already be set when saving failed.
                if (!l_blEmlCreated)
                    return false;
                l_strDemoEml = AddDemoLimitation(l_strEml);
                // Rendered items use ConvertContactToMSG, which converts the EML without the
                // embedded-mail step used for mails and without the rename notice.
                return m_objMethods.ConvertContactToMSG(p_objParams, out p_strSavedFilePath, l_strDemoEml, DiskFullInfo);
            }
            finally
            {
                m_objMethods.DeleteFile(l_strEml);
                m_objMethods.DeleteFile(l_strDemoEml);
            }
        }

        /// <summary>
        /// To render the item's properties (those the properties XML file shows) as an HTML table
        /// </summary>
        private string RenderItem(GenericMessageItem p_objItem)
        {
            StringBuilder l_objSb = new StringBuilder();
            // The XML sits next to the executing assembly; it is read only once per writer.
            if (m_dictProperties == null)
                m_dictProperties = m_objMethods.GetPropertyDetailsFromXMLFile(m_objMethods.getApplicationPath() + "\\" + MessageClass.PropertiesXmlFileName);

            // A null stylesheet path gives a head with no link.
            m_objMethods.AddHtmlHeaderDetails(null, ref l_objSb);
            l_objSb.Append("<body><table>");
            // First row names the item type, e.g. "TaskItem" for a task or "StickyNoteItem" for a
            // note.
            m_objMethods.AppendPropertyNameAndValue("Item Type", m_objMethods.GetIPMClassString(p_objItem.GetType().FullName.ToLower()), ref l_objSb);
            foreach (PropertyDetails l_objProperty in m_dictProperties.Values)
            {
                // Only properties whose XML flag parsed as true become rows; a flag that doesn't
                // parse counts as false.
                if (!l_objProperty.ShowInMSG)
                    continue;
                object l_objValue = m_objMethods.GetFieldValue(p_objItem, l_objProperty.Name);
                // Numeric codes are turned into words, e.g. Importance 2 gives "High" and
                // BusyStatus 3 gives "Out of Office"; non-int values are shown as they are.
                if (l_objProperty.Name == "Importance" && l_objValue is int)
                    l_objValue = m_objMethods.GetImportanceString((int)l_objValue);
                else if (l_objProperty.Name == "BusyStatus" && l_objValue is int)
                    l_objValue = m_objMethods.GetBusyString((int)l_objValue);
                // Null, empty and DateTime.MinValue values add no row, so properties the item's
                // type lacks drop out.
                m_objMethods.AppendPropertyNameAndValue(l_objProperty.DisplayName, l_objValue, ref l_objSb);
            }
            // Attachment names as one comma-separated text; no named attachments gives null and so
            // no row.
            m_objMethods.AppendPropertyNameAndValue("Attachments", m_objMethods.GetAttachmentNames((ArrayList)p_objItem.Attachments), ref l_objSb);
            // Recurrence rows take their labels from the same dictionary; a missing value, or one
            // that isn't a Recurrence, adds nothing.
            m_objMethods.AppendRecurrenceProperties(m_objMethods.GetFieldValue(p_objItem, "ObjectRecurrence") as Recurrence, ref l_objSb, m_dictProperties);
            // The footer closes the table and the html tag; the closing body tag is appended after
            // it.
            m_objMethods.AddHtmlFooterDetails(ref l_objSb);
            l_objSb.Append("</body>");
            return l_objSb.ToString();
        }

        /// <summary>
        /// The trial version: to put the trial notice into the body of the EML, saved as a new temporary EML
        /// </summary>
        /// <returns>path of the EML with the notice, else the given EML</returns>
        private string AddDemoLimitation(string p_strEmlFilePath)
        {
            Chilkat.Email l_objEmail = new Chilkat.Email();
            // An EML that can't be loaded is passed on unchanged, so the item is still converted,
            // only without the notice.
            if (!l_objEmail.LoadEml(p_strEmlFilePath))
                return p_strEmlFilePath;
            // Puts the notice into the HTML body at the top and bottom, or makes a body holding
            // only the notice.
            m_objMethods.ParserForBodyReplacer(ref l_objEmail);
            string l_strEmlFilePathWithAddDemoLimitation = p_strEmlFilePath;
            // Keeps the folder and swaps the name for a new GUID, so the original EML isn't
            // overwritten and the caller can delete both files.
            m_objMethods.GetTempEmlFileName(ref l_strEmlFilePathWithAddDemoLimitation);
            l_objEmail.SaveEml(l_strEmlFilePathWithAddDemoLimitation);
            return l_strEmlFilePathWithAddDemoLimitation;
        }

        private string CreateTempEmlFilePath(string p_strTempStorageFolderPath)
        {
            bool l_blFolderCreated;
            // Result is "<temp>\<TempEmlFolderName>\<guid>.eml"; TrimEnd avoids a doubled
            // backslash when the folder path ends in one.
            return m_objMethods.CreateFolderForTempStoringEmlFiles(p_strTempStorageFolderPath, out l_blFolderCreated).TrimEnd('\\') + "\\" + Guid.NewGuid().ToString() + MessageClass.EmlFileExtension;
        }

        /// <summary>
        /// The item's file path in its destination folder (folder created), shortened when too long, renamed "(n)" when taken
        /// </summary>
        internal string GetDestinationFilePath(CreateParams p_objParams, string p_strExtension)
        {
            bool l_blLongPath;
            // Characters not allowed in file names become underscores, e.g. "Re: Plan" gives "Re_
            // Plan".
            string l_strFileName = m_objMethods.RemoveInvalidCharsFromFileName(p_objParams.DestinationFileNameWithoutExtension);
            string l_strFilePath = p_objParams.DestinationFolderPath.TrimEnd('\\') + "\\" + l_strFileName + p_strExtension;
            // Cleans and creates the folders and shortens a path over 254 characters; false means
            // the short folder is used only when shortening the name in place isn't enough.
            string l_strSavePath = m_objMethods.GetShortFilePathIfExceedsLongPath(p_objParams.ShortFolderPath, l_strFilePath, false, out l_blLongPath);
            // Then numbers a taken name: if "A.msg" exists the result is "A(1).msg", then
            // "A(2).msg".
            l_strSavePath = m_objMethods.GetNewFilePathIfFileAlreadyExists(l_strSavePath);
            // Only a shortened path is reported to listeners; a plain "(n)" rename is not.
            if (l_blLongPath)
                RaiseOnFileNameChanged(new ExportFileInfo { OriginalFileName = l_strFilePath, ChangedFileName = l_strSavePath });
            return l_strSavePath;
        }

        private void objMethods_eDriveFullInfo()
        {
            // Static, so every writer in the process sees the drive-full state until the next
            // writer's constructor clears it.
            m_ExportFaildDueToDriveFullError = true;
            // Passes the event on to the base class so the export can react.
            RaiseOnExportDriveFull();
        }

        /// <summary>
        /// To remove the temporary files of the export
        /// </summary>
        public override void Release()
        {
            try
            {
                // Deletes the temp folder with all its content, including EMLs left by items that
                // failed; errors are only logged.
                if (!string.IsNullOrEmpty(m_strTempStorageFolderPath) && Directory.Exists(m_strTempStorageFolderPath))
                    Directory.Delete(m_strTempStorageFolderPath, true);
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("MailToMSGConverter->Release :: ", exe);
            }
        }
    }

    /// <summary>
    /// The EML writer: each mail's EML file written to its destination folder
    /// </summary>
    public class EmlWriter : MailToMSGConverter
    {
        /// <summary>
        /// Runs the base constructor, so the drive-full and rename events are wired the same way.
        /// </summary>
        public EmlWriter(string p_strDestinationPath)
            : base(p_strDestinationPath)
        {
        }

        public override bool AddItem(Folder p_objFolder, CreateParams p_objParams)
        {
            // Only mails are written here; null parameters or any other item type are logged and
            // refused.
            Mail l_objMail = p_objParams == null ? null : p_objParams.objGenericMsgItem as Mail;
            if (l_objMail == null)
            {
                MessageClass.ObjLogger.Error("EmlWriter->AddItem :: " + MessageClass.ErrMsg_ItemType_Not_Supported);
                return false;
            }
            try
            {
                SetTempStorageFolderPath(p_objParams);
                p_objParams.DestinationFileNameWithoutExtension = string.IsNullOrEmpty(l_objMail.Subject) ? "No Subject" : l_objMail.Subject;
                // The EML goes straight to the destination path with the EML extension, with no
                // trial notice and no free-space check.
                return new MailManipulator().convertEmailItemToEml(ref l_objMail, GetDestinationFilePath(p_objParams, MessageClass.EmlFileExtension), p_objParams.TempStorageFolderPath);
            }
            catch (Exception exe)
            {
                MessageClass.ObjLogger.Error("EmlWriter->AddItem :: ", exe);
                return false;
            }
        }
    }
}
