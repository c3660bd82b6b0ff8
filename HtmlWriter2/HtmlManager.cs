/*
 * Routes message items of six kinds (mail, appointment, contact, task, journal and sticky note) to
 * converter objects that write them under a destination folder, and passes their events on through
 * the HtmlWriter2 base class. The constructor that takes a path creates each converter and
 * subscribes handlers that forward its file-name-changed and drive-full events to the base Raise
 * methods, then makes the Guid that GetWriterID returns. AddFolder rebuilds a folder path under
 * the destination folder, using the mail converter to clean each name and create each directory.
 * AddItem copies the folder's export type into the static MailToHtml.ExportType, lets Add pick a
 * converter by the item's runtime type name, raises a success or failure event with the collected
 * ItemInfo, and clears ExportType again.
 */
using System;
using System.IO;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.CompilerServices;
using log4net;
using TORTEZA.Writer;
using TORTEZA.SysMessagingItems;

namespace HtmlWriter2
{
    /// <summary>
    /// AddFolder and AddItem use the converter fields and the destination path, which only the
    /// constructor taking a path sets, so an instance must be created through that constructor
    /// before either method is called.
    /// </summary>
    internal class HtmlManager : HtmlWriter2
    {
        #region Variables

        /// <summary>
        /// Prefix put in front of every log message written by this class.
        /// </summary>
        string CLASS_NAME = "HtmlManager";

        /// <summary>
        /// Only the default branch of Add logs through this logger; every other method logs through
        /// Message.ObjLogger.
        /// </summary>
        internal static ILog ObjLogger = LogManager.GetLogger("");
        /// <summary>
        /// One converter per item kind. objMailToHtml is also used by AddFolder to clean folder
        /// names and create directories, whatever kind of items the folder holds.
        /// </summary>
        private MailToHtml objMailToHtml = null;
        private CalendarToHtml ObjCalendarToHtml = null;
        private ContactsToHtml objConToHtml = null;
        private TaskToHtml objTaskToHtml = null;
        private JournalToHtml objJourToHtml = null;
        private StickyNoteToHtml objNoteToHtml = null;

        /// <summary>
        /// Root under which AddFolder builds folder trees; Add does not read it and takes its paths
        /// from CreateParams instead.
        /// </summary>
        private string m_DestinationFolderPath = null;
        /// <summary>
        /// Set once in the path constructor. With the parameterless constructor it keeps the
        /// default Guid.Empty.
        /// </summary>
        private Guid m_Guid;

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves every converter and the destination path null, does not configure log4net and
        /// does not assign m_Guid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HtmlManager()
        {
            objMailToHtml = null;
            ObjCalendarToHtml = null;
            objConToHtml = null;
            objTaskToHtml = null;
            objJourToHtml = null;
            objNoteToHtml = null;

            m_DestinationFolderPath = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HtmlManager(string p_DestPath)
        {
            objMailToHtml = null;
            ObjCalendarToHtml = null;
            objConToHtml = null;
            objTaskToHtml = null;
            objJourToHtml = null;
            objNoteToHtml = null;

            m_DestinationFolderPath = null;

            try
            {
                #region Constructor

                m_DestinationFolderPath = p_DestPath;
                // Loads the log4net settings from the application configuration before the
                // converters are created.
                log4net.Config.XmlConfigurator.Configure();

                #region MailToHtml
                objMailToHtml = new MailToHtml();
                // Each converter gets the same two subscriptions: a file-name-changed handler and
                // a drive-full handler. Both forward to the base class.
                objMailToHtml.onExportFileNameChanged += new MailToHtml.ExportFileNameChanged(objMailToHtml_onExportFileNameChanged);
                objMailToHtml.eDriveFullInfo += new MailToHtml.ExportDriveFullInfo(objMailToHtml_eDriveFullInfo);
                #endregion

                #region CalendarToHtml
                ObjCalendarToHtml = new CalendarToHtml();
                ObjCalendarToHtml.eDriveFullInfo += new CalendarToHtml.ExportDriveFullInfo(ObjCalendarToHtml_eDriveFullInfo);
                ObjCalendarToHtml.onExportFileNameChanged += new CalendarToHtml.ExportFileNameChanged(ObjCalendarToHtml_onExportFileNameChanged);
                #endregion

                #region ContactsToHtml
                objConToHtml = new ContactsToHtml();
                objConToHtml.eDriveFullInfo += new ContactsToHtml.ExportDriveFullInfo(objConToHtml_eDriveFullInfo);
                objConToHtml.onExportFileNameChanged += new ContactsToHtml.ExportFileNameChanged(objConToHtml_onExportFileNameChanged);
                #endregion

                #region JournalToHtml
                objJourToHtml = new JournalToHtml();
                objJourToHtml.eDriveFullInfo += new JournalToHtml.ExportDriveFullInfo(objJourToHtml_eDriveFullInfo);
                objJourToHtml.onExportFileNameChanged += new JournalToHtml.ExportFileNameChanged(objJourToHtml_onExportFileNameChanged);
                #endregion

                #region NoteToHtml
                objNoteToHtml = new StickyNoteToHtml();
                objNoteToHtml.eDriveFullInfo += new StickyNoteToHtml.ExportDriveFullInfo(objNoteToHtml_eDriveFullInfo);
                objNoteToHtml.onExportFileNameChanged += new StickyNoteToHtml.ExportFileNameChanged(objNoteToHtml_onExportFileNameChanged);
                #endregion

                #region TaskToHtml
                objTaskToHtml = new TaskToHtml();
                objTaskToHtml.eDriveFullInfo += new TaskToHtml.ExportDriveFullInfo(objTaskToHtml_eDriveFullInfo);
                objTaskToHtml.onExportFileNameChanged += new TaskToHtml.ExportFileNameChanged(objTaskToHtml_onExportFileNameChanged);
                #endregion

                // The Guid is made last. If a converter constructor throws, the converters after
                // it stay null and m_Guid stays Guid.Empty.
                m_Guid = Guid.NewGuid();
                #endregion
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so the caller still gets an instance
                // that may be only partly set up.
                Message.ObjLogger.Error(CLASS_NAME + "->HTMLManager :: " + e.Message);
                Message.ObjLogger.Error("StackTrace :: " + e.Message);
            }
        }
        #endregion

        #region Events Handler

        #region All other Handler

        /// <summary>
        /// Every handler in this region passes its converter's event to the base class unchanged,
        /// so subscribers of HtmlWriter2 see a single stream of events whatever the item kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void objTaskToHtml_onExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo)
        {
            base.RaiseOnFileNameChanged(p_exportFileNameChangedInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void objTaskToHtml_eDriveFullInfo()
        {
            base.RaiseOnExportDriveFull();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void objNoteToHtml_onExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo)
        {
            base.RaiseOnFileNameChanged(p_exportFileNameChangedInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void objNoteToHtml_eDriveFullInfo()
        {
            base.RaiseOnExportDriveFull();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void objJourToHtml_onExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo)
        {
            base.RaiseOnFileNameChanged(p_exportFileNameChangedInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void objJourToHtml_eDriveFullInfo()
        {
            base.RaiseOnExportDriveFull();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void objConToHtml_onExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo)
        {
            base.RaiseOnFileNameChanged(p_exportFileNameChangedInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void objConToHtml_eDriveFullInfo()
        {
            base.RaiseOnExportDriveFull();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ObjCalendarToHtml_onExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo)
        {
            base.RaiseOnFileNameChanged(p_exportFileNameChangedInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ObjCalendarToHtml_eDriveFullInfo()
        {
            base.RaiseOnExportDriveFull();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void objMailToHtml_eDriveFullInfo()
        {
            base.RaiseOnExportDriveFull();
        }
        #endregion

        #region Mail

        /// <summary>
        /// Catches FileNameChanged event raised by MailToHtml and RaisesOnFileNameChanged of HtmlWriter2
        /// </summary>
        /// <param name="p_exportFileNameChangedInfo">Info about the changed export file name.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void objMailToHtml_onExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo)
        {
            base.RaiseOnFileNameChanged(p_exportFileNameChangedInfo);
        }

        #endregion

        #endregion

        #region Other Methods

        #region AddFolder(Folder)
        /// <summary>
        /// Creates directory into destination directory.
        /// </summary>
        /// <param name="p_objFolder">Folder whose path is created.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool AddFolder(Folder p_objFolder)
        {
            // Method name used in this method's log messages.
            string METHOD = "AddFolder";

            // Holds the out value of the most recent CreateFolder call that returned, so the
            // result describes the deepest folder reached and not the whole path.
            bool FolderCreated = false;
            string[] splitFolderPath = null;
            string strFilePath = null;

            try
            {
                // A null folder is logged and the method returns false without touching the disk.
                if (p_objFolder == null)
                {
                    Message.ObjLogger.Error(CLASS_NAME + "->" + METHOD + " :: " + Message.ErrMsg_FoderObject_Is_Null);
                }
                else
                {
                    try
                    {
                        if (!String.IsNullOrEmpty(p_objFolder.m_folderPath))
                        {
                            // Trimming the backslashes at both ends keeps Split from making empty
                            // first or last parts: "\Inbox\Sub\" becomes "Inbox\Sub" and then
                            // ["Inbox", "Sub"]. Doubled backslashes inside the path still give an
                            // empty part.
                            strFilePath = p_objFolder.m_folderPath.Trim('\\');
                            //Folder are created in exchange server format, hence 
                            //m_FolderPath is split at "\\" and then file is created
                            splitFolderPath = strFilePath.Split('\\');

                            // Work starts at the destination folder with its trailing backslashes
                            // removed.
                            string CurrentPath = m_DestinationFolderPath;
                            CurrentPath = CurrentPath.TrimEnd('\\');
                            // The untrimmed destination is split here, and only one with no
                            // backslash at all gives a single part. For example "D:" becomes "D:"
                            // plus the separator. "D:\" splits into two parts, so it stays trimmed
                            // to "D:" with no separator added.
                            string[] splitbackSlash = m_DestinationFolderPath.Split('\\');
                            if (splitbackSlash.Length == 1)
                            {
                                CurrentPath = CurrentPath + Path.DirectorySeparatorChar;
                            }

                            // Each part is created inside the folder returned for the part before
                            // it, so "Inbox\Sub" makes Inbox under the destination and then Sub
                            // under Inbox.
                            for (int iFolderCreated = 0; iFolderCreated < splitFolderPath.Length; iFolderCreated++)
                            {
                                try
                                {
                                    // Each part is cleaned on its own before use, so the
                                    // backslashes that separate the parts are never passed to the
                                    // cleaning call.
                                    string FolderName = objMailToHtml.RemoveInvalidCharsFromFileName(splitFolderPath[iFolderCreated]);
                                    CurrentPath = objMailToHtml.CreateFolder(CurrentPath, FolderName, out FolderCreated);
                                }
                                catch (Exception)
                                {
                                    // A failure on one part is logged and the loop goes on with
                                    // CurrentPath unchanged, so the parts that follow are created
                                    // one level higher than asked.
                                    Message.ObjLogger.Error(CLASS_NAME + "->" + METHOD + " :: " + Message.ErrMsg_FolderCreation_Failed);
                                }
                            }
                        }
                        else
                        {
                            Message.ObjLogger.Error(CLASS_NAME + "->" + METHOD + " :: " + Message.ErrMsg_FolderPath_Is_Null);
                        }
                    }
                    catch (Exception exp)
                    {
                        Message.ObjLogger.Error(CLASS_NAME + "->" + METHOD + " :: " + exp.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Message.ObjLogger.Error(CLASS_NAME + "->" + METHOD + " :: " + e.Message);
                Message.ObjLogger.Error("StackTrace :: " + e.Message);
            }
            finally
            {
                // Only the local references are cleared here; the caller's Folder object is not
                // affected.
                p_objFolder = null;
                splitFolderPath = null;
                strFilePath = null;
            }
            return FolderCreated;
        }
        #endregion

        #region AddItem(Folder , CreateParams)

        /// <summary>
        /// Set paramaters of GenericMsgItem items to respective properties and call to their respective
        /// handlers to start the creation process
        /// </summary>
        /// <param name="p_objFolder">Folder holding the item</param>
        /// <param name="p_objParams">Item and destination parameters</param>
        /// <returns>True/False</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool AddItem(Folder p_objFolder, CreateParams p_objParams)
        {
            // Add may set this value, but AddItem's result comes from itemCreated instead.
            bool created = false;
            ItemInfo itemInfo = new ItemInfo();

            bool itemCreated = false;

            try
            {
                if (p_objFolder != null)
                {
                    // ExportType is a static field of MailToHtml, so its value is shared by every
                    // instance. Add reads it to choose the disk-full setting. A null folder leaves
                    // the value in place, which after an earlier AddItem is null because of the
                    // finally block.
                    MailToHtml.ExportType = p_objFolder.ExportType;
                }
                // Add fills itemInfo through the ref parameter, including the saved path, the
                // original path and whether the file name changed.
                Add(p_objParams, ref itemCreated, ref created, ref itemInfo);
                if (itemCreated == true)
                {
                    // Exactly one of the two events is raised when Add returns. If Add throws,
                    // neither event is raised.
                    RaiseOnExportSuccess(itemInfo);
                }
                else
                {
                    // The failure event always carries this fixed message, whatever the converter
                    // reported.
                    itemInfo.ErrorMsg = "Fail To Export";
                    RaiseOnExportFailure(itemInfo);

                }
            }
            catch (Exception e)
            {
                // Exceptions from Add, such as one from an item of an unexpected type that does
                // not match its cast, are logged here, and the method then returns whatever
                // itemCreated held.
                Message.ObjLogger.Error(CLASS_NAME + "->AddItem :: " + e.Message);
                Message.ObjLogger.Error("StackTrace :: " + e.Message);
            }
            finally
            {
                p_objFolder = null;
                p_objParams = null;
                itemInfo = null;
                // Clearing the shared export type means a later call with a null folder does not
                // inherit this call's setting.
                if (MailToHtml.ExportType != null)
                {
                    MailToHtml.ExportType = null;
                }
            }
            return itemCreated;
        }
        #endregion

        #region Add
        /// <summary>
        /// Chooses a converter by the item's type name and calls its Save method. It retries a
        /// failed save when the base flag allows, then copies the subject, type, saved path, reader
        /// ID and file-name-changed flag into f_InfoObj. The info object is filled even when the
        /// save failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Add(CreateParams p_Params, ref bool itemCreated, ref bool created, ref ItemInfo f_InfoObj)
        {
            Mail l_objNewMail = null;
            AppointmentItem l_objNewAppointment = null;
            ContactItem l_objNewContact = null;
            TaskItem l_objNewTask = null;
            JournalItem p_objJournal = null;
            NoteItem p_objNote = null;

            string strFilename = null;
            string OriginalFilePath = null;

            bool isFileNameChanged;

            // The local value comes from the base class and is forced to true for HTML exports. It
            // is passed to every Save call.
            bool DiskFullContinue = base.DiskFullContinue;

            if (MailToHtml.ExportType != null && MailToHtml.ExportType == "HTML")
            {
                DiskFullContinue = true;
            }

            // The full runtime type name is compared in lower case, for example
            // "TORTEZA.SysMessagingItems.Mail" becomes "torteza.sysmessagingitems.mail". A
            // subclass of one of these types has a different name and falls to the default branch.
            switch (p_Params.objGenericMsgItem.GetType().ToString().ToLower())
            {
                case "torteza.sysmessagingitems.mail":
                    #region Mail
                    if (p_Params != null && !string.IsNullOrEmpty(p_Params.DestinationFolderPath) && !string.IsNullOrEmpty(p_Params.DestinationFileNameWithoutExtension))
                    {
                        // Builds the path the item was meant to have, for reporting next to the
                        // path actually saved. A folder of "C:\Out\" and a name of "Report" give
                        // "C:\Out\Report" followed by Message.FileExtension. If either value is
                        // empty, the path stays null.
                        OriginalFilePath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + p_Params.DestinationFileNameWithoutExtension + Message.FileExtension;
                    }
                    // SaveMail returns whether the mail was written and gives back the file name
                    // used and whether that name differs from the one requested.
                    itemCreated = objMailToHtml.SaveMail(p_Params, out strFilename, out isFileNameChanged, DiskFullContinue);

                    // A failed save is tried once more with the same arguments, but only when the
                    // base class flag is true. Forcing the local flag for HTML exports does not
                    // cause this second attempt.
                    if (!itemCreated && (base.DiskFullContinue == true))
                        itemCreated = objMailToHtml.SaveMail(p_Params, out strFilename, out isFileNameChanged, DiskFullContinue);

                    if (itemCreated == false)
                    {
                        created = false;
                    }

                    // The item's details are read after the save, whatever its outcome. The reader
                    // ID is reached through the chain of ID objects from the mail down to its
                    // mailbox.
                    l_objNewMail = (Mail)p_Params.objGenericMsgItem;
                    f_InfoObj.Subject = l_objNewMail.Subject;
                    f_InfoObj.Type = ItemType.Mail;
                    // Only the mail branch fills EmlPath; the other item kinds leave it unset.
                    f_InfoObj.EmlPath = l_objNewMail.m_strEMLFilePath;
                    f_InfoObj.SavedFilePath = strFilename;
                    f_InfoObj.ReaderID = l_objNewMail.m_objMail_ID.m_objFolderID.m_objMailboxId.m_strReaderID;
                    f_InfoObj.FileNameChanged = isFileNameChanged;
                    f_InfoObj.OriginalFilePath = OriginalFilePath;
                    #endregion
                    break;

                case "torteza.sysmessagingitems.appointmentitem":
                    #region Calendar
                    if (p_Params != null && !string.IsNullOrEmpty(p_Params.DestinationFolderPath) && !string.IsNullOrEmpty(p_Params.DestinationFileNameWithoutExtension))
                    {
                        OriginalFilePath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + p_Params.DestinationFileNameWithoutExtension + Message.FileExtension;
                    }
                    // Follows the same steps as the mail branch, using the calendar converter and
                    // the appointment's ID chain.
                    itemCreated = ObjCalendarToHtml.SaveCalendar(p_Params, out strFilename, out isFileNameChanged, DiskFullContinue);

                    if (!itemCreated && (base.DiskFullContinue == true))
                        itemCreated = ObjCalendarToHtml.SaveCalendar(p_Params, out strFilename, out isFileNameChanged, DiskFullContinue);

                    if (itemCreated == false)
                    {
                        created = false;
                    }

                    l_objNewAppointment = (AppointmentItem)p_Params.objGenericMsgItem;
                    f_InfoObj.Subject = l_objNewAppointment.Subject;
                    f_InfoObj.Type = ItemType.Appointment;
                    f_InfoObj.SavedFilePath = strFilename;
                    f_InfoObj.ReaderID = l_objNewAppointment.Appointment_ID.m_objFolderID.m_objMailboxId.m_strReaderID;
                    f_InfoObj.FileNameChanged = isFileNameChanged;
                    f_InfoObj.OriginalFilePath = OriginalFilePath;
                    #endregion
                    break;

                case "torteza.sysmessagingitems.contactitem":
                    #region Contatct
                    if (p_Params != null && !string.IsNullOrEmpty(p_Params.DestinationFolderPath) && !string.IsNullOrEmpty(p_Params.DestinationFileNameWithoutExtension))
                    {
                        OriginalFilePath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + p_Params.DestinationFileNameWithoutExtension + Message.FileExtension;
                    }
                    // Same steps as the mail branch, using the contact converter and Contact_ID.
                    itemCreated = objConToHtml.SaveContact(p_Params, out strFilename, out isFileNameChanged, DiskFullContinue);

                    if (!itemCreated && (base.DiskFullContinue == true))
                        itemCreated = objConToHtml.SaveContact(p_Params, out strFilename, out isFileNameChanged, DiskFullContinue);

                    if (itemCreated == false)
                    {
                        created = false;
                    }
                    l_objNewContact = (ContactItem)p_Params.objGenericMsgItem;
                    f_InfoObj.Subject = l_objNewContact.Subject;
                    f_InfoObj.Type = ItemType.Contact;
                    f_InfoObj.SavedFilePath = strFilename;
                    f_InfoObj.ReaderID = l_objNewContact.Contact_ID.m_objFolderID.m_objMailboxId.m_strReaderID;
                    f_InfoObj.FileNameChanged = isFileNameChanged;
                    f_InfoObj.OriginalFilePath = OriginalFilePath;
                    #endregion
                    break;

                case "torteza.sysmessagingitems.journalitem":
                    #region Journal
                    if (p_Params != null && !string.IsNullOrEmpty(p_Params.DestinationFolderPath) && !string.IsNullOrEmpty(p_Params.DestinationFileNameWithoutExtension))
                    {
                        OriginalFilePath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + p_Params.DestinationFileNameWithoutExtension + Message.FileExtension;
                    }
                    // Same steps as the mail branch, using the journal converter and Journal_ID.
                    itemCreated = objJourToHtml.SaveJournal(p_Params, out strFilename, out isFileNameChanged, DiskFullContinue);
                    if (!itemCreated && (base.DiskFullContinue == true))
                        itemCreated = objJourToHtml.SaveJournal(p_Params, out strFilename, out isFileNameChanged, DiskFullContinue);

                    if (itemCreated == false)
                    {
                        created = false;
                    }
                    p_objJournal = (JournalItem)p_Params.objGenericMsgItem;
                    f_InfoObj.Subject = p_objJournal.Subject;
                    f_InfoObj.Type = ItemType.Journal;
                    f_InfoObj.SavedFilePath = strFilename;
                    f_InfoObj.ReaderID = p_objJournal.Journal_ID.m_objFolderID.m_objMailboxId.m_strReaderID;
                    f_InfoObj.FileNameChanged = isFileNameChanged;
                    f_InfoObj.OriginalFilePath = OriginalFilePath;
                    #endregion
                    break;

                case "torteza.sysmessagingitems.noteitem":
                    #region Note
                    if (p_Params != null && !string.IsNullOrEmpty(p_Params.DestinationFolderPath) && !string.IsNullOrEmpty(p_Params.DestinationFileNameWithoutExtension))
                    {
                        OriginalFilePath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + p_Params.DestinationFileNameWithoutExtension + Message.FileExtension;
                    }
                    // Same steps as the mail branch, using the sticky note converter and Note_ID.
                    itemCreated = objNoteToHtml.SaveNote(p_Params, out strFilename, out isFileNameChanged, DiskFullContinue);
                    if (!itemCreated && (base.DiskFullContinue == true))
                        itemCreated = objNoteToHtml.SaveNote(p_Params, out strFilename, out isFileNameChanged, DiskFullContinue);

                    if (itemCreated == false)
                    {
                        created = false;
                    }
                    p_objNote = (NoteItem)p_Params.objGenericMsgItem;
                    f_InfoObj.Subject = p_objNote.Subject;
                    f_InfoObj.Type = ItemType.Note;
                    f_InfoObj.SavedFilePath = strFilename;
                    f_InfoObj.ReaderID = p_objNote.Note_ID.m_objFolderID.m_objMailboxId.m_strReaderID;
                    f_InfoObj.FileNameChanged = isFileNameChanged;
                    f_InfoObj.OriginalFilePath = OriginalFilePath;
                    #endregion
                    break;


                case "torteza.sysmessagingitems.taskitem":
                    #region Task
                    if (p_Params != null && !string.IsNullOrEmpty(p_Params.DestinationFolderPath) && !string.IsNullOrEmpty(p_Params.DestinationFileNameWithoutExtension))
                    {
                        OriginalFilePath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + p_Params.DestinationFileNameWithoutExtension + Message.FileExtension;
                    }
                    // Same steps as the mail branch, using the task converter and Task_ID.
                    itemCreated = objTaskToHtml.SaveTask(p_Params, out strFilename, out isFileNameChanged, DiskFullContinue);
                    if (!itemCreated && (base.DiskFullContinue == true))
                        itemCreated = objTaskToHtml.SaveTask(p_Params, out strFilename, out isFileNameChanged, DiskFullContinue);

                    if (itemCreated == false)
                    {
                        created = false;
                    }
                    l_objNewTask = (TaskItem)p_Params.objGenericMsgItem;
                    f_InfoObj.Subject = l_objNewTask.Subject;
                    f_InfoObj.Type = ItemType.Task;
                    f_InfoObj.SavedFilePath = strFilename;
                    f_InfoObj.ReaderID = l_objNewTask.Task_ID.m_objFolderID.m_objMailboxId.m_strReaderID;
                    f_InfoObj.FileNameChanged = isFileNameChanged;
                    f_InfoObj.OriginalFilePath = OriginalFilePath;
                    #endregion

                    break;

                // An item of any other type is not saved, and f_InfoObj keeps only what AddItem
                // gave it, so AddItem raises the failure event.
                default:
                    itemCreated = false;
                    created = false;
                    ObjLogger.Error(CLASS_NAME + "->Add :: ErrMsg_Invalid_GenericItem");
                    break;
            }
        }

        #endregion

        #region GetWriterID
        /// <summary>
        /// Returns the Guid made by the path constructor, which stays the same for the life of this
        /// instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Guid GetWriterID()
        {
            return m_Guid;
        }
        #endregion

        #region Release
        /// <summary>
        /// The body is empty, so calling Release changes no state and leaves every converter and
        /// event subscription in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Release()
        {
        }

        #endregion
        #endregion
    }
}
