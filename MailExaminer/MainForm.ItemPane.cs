/*
 * Builds and drives the right pane. ShowItemList takes the selected folder, drops the previous
 * list and preview, and fills the list control for the folder's FolderType with a DataTable made
 * by ListTable and a per-kind value function; contacts go into a contact control instead. Choosing
 * an item comes back through ShowPreview, which swaps in one preview tab control per item type,
 * made once by PreviewFor and then reused. The preview controls call back through events into
 * RequestItem, GetComments, SubmitComments, GetIPDetails and the others. RequestItem's ID index
 * and the comments dictionary are built on first use and dropped when another mailbox is shown;
 * comments are saved in the mailbox folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using GalneVan.Tools.SysGridView2;
using GalneVan.Widgets.BriroNex;
using GalneVan.Widgets.BriroNex.Contacts;
using GalneVan.Widgets.BriroNex.TabControls;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Widgets.BriroNex.ViewUserControls;
using TORTEZA.SysMessagingItems;
using CoreDataTree.UI.MailPreview;

namespace MailExaminer
{
    /// <summary>
    /// The right pane of the main window (BriroNex's MainUserControl): the list of the selected folder's items on
    /// top, the preview of the selected item below; and the answers to the preview controls' requests.
    /// </summary>
    public partial class MainForm
    {
        #region Item lists and preview (BriroNex)

        /// <summary>File of the mailbox (beside its folders) that keeps the comments on its items.</summary>
        public const string COMMENTS_FILE_NAME = "comments.xml";

        private MainUserControl m_objItemPane;
        private Control m_objItemList;
        private SysPreviewTabControl m_objPreview;
        /// <summary>
        /// Read by the comment handlers at call time, because one preview control serves every item
        /// of its type.
        /// </summary>
        private object m_objPreviewItem;
        private readonly Dictionary<Type, SysPreviewTabControl> m_dictPreviews = new Dictionary<Type, SysPreviewTabControl>();
        /// <summary>
        /// The mailbox that m_dictItemsByID and m_dictComments were built from; ShowItemList
        /// compares it with m_objMailbox to know when to drop them.
        /// </summary>
        private Mailbox m_objIndexedMailbox;
        private Dictionary<string, object> m_dictItemsByID;
        private Dictionary<string, string> m_dictComments;
        private Image m_objUncheckedImage;
        /// <summary>
        /// -1 until IsChecked first loads checked.png; afterwards the byte length of that image.
        /// </summary>
        private int m_iCheckedImageLength = -1;

        /// <summary>The control holding the item list (top) and the preview (bottom).</summary>
        public MainUserControl ItemPane { get { return m_objItemPane; } }

        /// <summary>The list shown for the selected folder.</summary>
        public Control ItemList { get { return m_objItemList; } }

        /// <summary>The preview tab control shown for the selected item.</summary>
        public SysPreviewTabControl Preview { get { return m_objPreview; } }

        /// <summary>The item the preview shows.</summary>
        public object PreviewItem { get { return m_objPreviewItem; } }

        /// <summary>
        /// Casts the pane's first child to a SplitContainer: Panel1 holds the item list and Panel2
        /// the preview.
        /// </summary>
        private SplitContainer ItemPaneSplit { get { return (SplitContainer)m_objItemPane.Controls[0]; } }

        private void InitItemPane()
        {
            // the previews write the files they show (EML, MHT, attachments) in folders of their own
            string l_strWorkFolder = Path.Combine(Path.GetTempPath(), "MailExaminer", System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
            // CreateDirectory also returns an existing folder, so a reused process ID does not
            // fail. These static paths are set before any preview control is made.
            SysPreviewTabControl.AppDestinationPath = Directory.CreateDirectory(Path.Combine(l_strWorkFolder, "Output")).FullName;
            SysPreviewTabControl.PreviewFolderPath = Directory.CreateDirectory(Path.Combine(l_strWorkFolder, "Preview")).FullName;
            SysPreviewTabControl.ShowMAPControl = true;
            m_objItemPane = new MainUserControl { Dock = DockStyle.Fill };
            // the previews not shown at the moment are kept for the next item of their kind: they go with the window
            Disposed += delegate { foreach (SysPreviewTabControl l_objPreview in m_dictPreviews.Values) l_objPreview.Dispose(); };
            m_objSplit.Panel2.Controls.Add(m_objItemPane);
        }

        /// <summary>Opens the export dialog for the items "Export Selected" hands on.</summary>
        public void ExportSelected(IEnumerable<GenericMessageItem> p_lstItems)
        {
            ShowExportDialog(p_lstItems.ToList());
        }

        /// <summary>Shows the folder's items in the list for its kind; the preview stays empty until an item is chosen.</summary>
        private void ShowItemList(Folder p_objFolder)
        {
            // A different mailbox makes the ID index and the comments stale; both are set to null
            // and rebuilt on next use.
            if (m_objIndexedMailbox != m_objMailbox)
            {
                m_objIndexedMailbox = m_objMailbox;
                m_dictItemsByID = null;
                m_dictComments = null;
            }
            // Clears the preview first, so no item of the previous folder stays shown.
            ShowPreview(null);
            if (m_objItemList != null)
            {
                // The old list is taken out of the pane and disposed. A fill still running for it
                // ends in FillList's catch.
                ItemPaneSplit.Panel1.Controls.Remove(m_objItemList);
                m_objItemList.Dispose();
                m_objItemList = null;
            }
            // the attachments tab previews only attachments of the folder shown
            SelriVel.UI.MailPreview.CommanMessageClasss.SelectedFolderID = p_objFolder == null ? null : p_objFolder.m_objFolderID.m_strFolderID;
            List<GenericMessageItem> l_lstItems;
            // With no folder, no mailbox, or a folder the mailbox does not know, the pane stays
            // empty.
            if (p_objFolder == null || m_objMailbox == null || !m_objMailbox.Items.TryGetValue(p_objFolder, out l_lstItems))
                return;
            switch (p_objFolder.m_FolderType)
            {
                case FolderType.Contact:
                    ShowContacts(p_objFolder, l_lstItems);
                    break;
                // Each kind gets its own columns and value function. The hidden ID column is
                // called "Calender Id" for calendars and "Mail Id" for all the other grid lists.
                case FolderType.Calender:
                    {
                        DataTable l_dtRows = ListTable(l_lstItems, "Calendar", "Calender Id", new[] { "Attachment", "Recurring", "Subject", "Location", "Start", "End", "Recurrence Pattern", "Categories" }, CalendarValues);
                        CalendarsViewUserControl l_objCalendars = new CalendarsViewUserControl(l_dtRows);
                        l_objCalendars.eGetCalendarObject += ShowPreview;
                        // The row and column arguments are ignored; the checked rows decide what
                        // is exported, with the clicked item as a fallback.
                        l_objCalendars.eve_del_Export_From_Grid += delegate (object p_objItem, int p_iRow, int p_iColumn) { ExportCheckedRows(l_objCalendars.sysDataGridView, p_objItem); };
                        ShowGridList(l_objCalendars);
                        FillList(l_objCalendars, delegate { l_objCalendars.AssignDataTable(l_dtRows); }, delegate { l_objCalendars.OnLanguageChanged(LIST_LANGUAGE); l_objCalendars.UpdateCurrentFolderName(p_objFolder.m_strFolderName); });
                        break;
                    }
                case FolderType.Tasks:
                    {
                        DataTable l_dtRows = ListTable(l_lstItems, "Task", "Mail Id", new[] { "Attachment", "Priority", "Task Subject", "Status", "Due Date", "% Complete", "Categories", "Owner" }, TaskValues);
                        TasksViewUserControl l_objTasks = new TasksViewUserControl(l_dtRows);
                        l_objTasks.eGetTaskObject += ShowPreview;
                        l_objTasks.eve_del_Export_From_Grid += delegate (object p_objItem, int p_iRow, int p_iColumn) { ExportCheckedRows(l_objTasks.sysDataGridView, p_objItem); };
                        ShowGridList(l_objTasks);
                        FillList(l_objTasks, delegate { l_objTasks.AssignDataTable(l_dtRows); }, delegate { l_objTasks.OnLanguageChanged(LIST_LANGUAGE); l_objTasks.UpdateCurrentFolderName(p_objFolder.m_strFolderName); });
                        break;
                    }
                case FolderType.Notes:
                    {
                        DataTable l_dtRows = ListTable(l_lstItems, "Note", "Mail Id", new[] { "Attachment", "Subject", "Created", "Categories" }, NoteValues);
                        NotesViewUserControl l_objNotes = new NotesViewUserControl(l_dtRows);
                        l_objNotes.eGetNoteObject += ShowPreview;
                        l_objNotes.eve_del_Export_From_Grid += delegate (object p_objItem, int p_iRow, int p_iColumn) { ExportCheckedRows(l_objNotes.sysDataGridView, p_objItem); };
                        ShowGridList(l_objNotes);
                        FillList(l_objNotes, delegate { l_objNotes.AssignDataTable(l_dtRows); }, delegate { l_objNotes.OnLanguageChanged(LIST_LANGUAGE); l_objNotes.UpdateCurrentFolderName(p_objFolder.m_strFolderName); });
                        break;
                    }
                case FolderType.Journal:
                    {
                        DataTable l_dtRows = ListTable(l_lstItems, "Journal", "Mail Id", new[] { "Attachment", "Entry Type", "Contact", "Subject", "Start", "Duration", "Company", "Categories" }, JournalValues);
                        JournalsViewUserControl l_objJournals = new JournalsViewUserControl(l_dtRows);
                        l_objJournals.eGetJournalObject += ShowPreview;
                        l_objJournals.eve_del_Export_From_Grid += delegate (object p_objItem, int p_iRow, int p_iColumn) { ExportCheckedRows(l_objJournals.sysDataGridView, p_objItem); };
                        ShowGridList(l_objJournals);
                        FillList(l_objJournals, delegate { l_objJournals.AssignDataTable(l_dtRows); }, delegate { l_objJournals.OnLanguageChanged(LIST_LANGUAGE); l_objJournals.UpdateCurrentFolderName(p_objFolder.m_strFolderName); });
                        break;
                    }
                // Inbox and any other folder type use the mail list, which also shows a folder's
                // documents.
                default:
                    {
                        DataTable l_dtRows = ListTable(l_lstItems, "Mail", "Mail Id", new[] { "Attachment", "Importance", "From", "Subject", "To", "Sent", "Received", "Size" }, MailValues);
                        MailsViewUserControl l_objMails = new MailsViewUserControl(l_dtRows);
                        l_objMails.eGetMailObject += ShowPreview;
                        l_objMails.eve_del_Export_From_Grid += delegate (object p_objItem, int p_iRow, int p_iColumn) { ExportCheckedRows(l_objMails.sysDataGridView, p_objItem); };
                        ShowGridList(l_objMails);
                        FillList(l_objMails, delegate { l_objMails.AssignDataTable(l_dtRows); }, delegate { l_objMails.OnLanguageChanged(LIST_LANGUAGE); l_objMails.UpdateCurrentFolderName(p_objFolder.m_strFolderName); });
                        break;
                    }
            }
        }

        private const string LIST_LANGUAGE = "English";

        /// <summary>Puts a grid list in the pane and creates it (its grid is made when it loads).</summary>
        private void ShowGridList(Control p_objList)
        {
            // Docked before being added, so it fills Panel1 straight away; CreateControl makes its
            // handle, which FillList's BeginInvoke needs.
            p_objList.Dock = DockStyle.Fill;
            m_objItemList = p_objList;
            ItemPaneSplit.Panel1.Controls.Add(p_objList);
            p_objList.CreateControl();
        }

        /// <summary>
        /// Hands the list its rows from a loader thread, as the lists expect (AssignDataTable moves to the window's thread and
        /// enables "Export Selected"), then titles the columns on the window's thread.
        /// </summary>
        private static void FillList(Control p_objList, Action p_actAssign, Action p_actTitles)
        {
            // Both delegates are closures over the list and its table. The assignment runs on a
            // pool thread, and the titles are posted only after it has returned.
            ThreadPool.QueueUserWorkItem(delegate
            {
                p_actAssign();
                try
                {
                    // BeginInvoke returns at once; the titles are set later on the window's
                    // thread.
                    p_objList.BeginInvoke(p_actTitles);
                }
                catch (InvalidOperationException)
                {
                    // the list was closed meanwhile
                }
            });
        }

        private void ShowContacts(Folder p_objFolder, List<GenericMessageItem> p_lstItems)
        {
            SysContactControl l_objContacts = new SysContactControl { Dock = DockStyle.Fill };
            // Both fetch events turn the ID the control hands over into the contact through
            // RequestItem, show it in the preview, and return it to the control, which gets null
            // when the ID is unknown.
            l_objContacts.OnFetchingListContact += delegate (object p_objContactID)
            {
                object l_objContact = RequestItem(p_objContactID);
                ShowPreview(l_objContact);
                return l_objContact;
            };
            l_objContacts.OnFetchingBusinessContact += delegate (object p_objContactID)
            {
                object l_objContact = RequestItem(p_objContactID);
                ShowPreview(l_objContact);
                return l_objContact;
            };
            // Returns no highlight tokens, so nothing is highlighted.
            l_objContacts.OnGetHighlightTokens += delegate { return new Dictionary<string, HighlightTokens[]>(); };
            m_objItemList = l_objContacts;
            ItemPaneSplit.Panel1.Controls.Add(l_objContacts);
            l_objContacts.CreateControl();
            // Only items that are ContactItem are added, one by one, each with its folder ID.
            foreach (ContactItem l_objContact in p_lstItems.OfType<ContactItem>())
                l_objContacts.AddContact(l_objContact, p_objFolder.m_objFolderID);
            l_objContacts.SetContactOfSelectedFolder(p_objFolder.m_objFolderID.GetUniqueFolderID());
        }

        /// <summary>
        /// The table a grid list shows: "Select All" (check image), the shown columns, then the hidden "Tag" (the item),
        /// "Type", the item's unique ID and "Deleted" - the ordinals the lists read.
        /// </summary>
        private DataTable ListTable(List<GenericMessageItem> p_lstItems, string p_strType, string p_strIDColumn, string[] p_aColumns, Func<GenericMessageItem, object[]> p_funcValues)
        {
            // For mails the table has 13 columns: "Select All" at 0, the eight shown columns at 1
            // to 8, then Tag at 9, Type at 10, "Mail Id" at 11 and Deleted at 12. The values from
            // p_funcValues must come in the order of p_aColumns.
            DataTable l_dtRows = new DataTable(p_strType);
            l_dtRows.Columns.Add("Select All", typeof(Bitmap));
            foreach (string l_strColumn in p_aColumns)
                l_dtRows.Columns.Add(l_strColumn, typeof(string));
            foreach (string l_strHidden in new[] { "Tag", "Type", p_strIDColumn, "Deleted" })
            {
                DataColumn l_objColumn = l_dtRows.Columns.Add(l_strHidden, l_strHidden == "Tag" ? typeof(object) : l_strHidden == "Deleted" ? typeof(bool) : typeof(string));
                l_objColumn.ExtendedProperties["Hidden"] = true;
            }
            foreach (GenericMessageItem l_objItem in p_lstItems)
            {
                object[] l_aValues = p_funcValues(l_objItem);
                // A null from the value function means the item is not of this list's kind, so it
                // gets no row.
                if (l_aValues == null)
                    continue;
                // Every row starts unchecked, with the shared unchecked image object.
                List<object> l_lstRow = new List<object> { UncheckedImage };
                l_lstRow.AddRange(l_aValues);
                l_lstRow.Add(l_objItem);
                l_lstRow.Add(p_strType);
                // Null for an item with no typed ID; RequestItem cannot find such an item.
                l_lstRow.Add(UniqueID(l_objItem));
                l_lstRow.Add(l_objItem.IsDeleted);
                l_dtRows.Rows.Add(l_lstRow.ToArray());
            }
            return l_dtRows;
        }

        private static string AttachmentMark(GenericMessageItem p_objItem)
        {
            // "@" for an item with at least one attachment; a null list counts as none.
            return p_objItem.Attachments != null && p_objItem.Attachments.Count > 0 ? "@" : "";
        }

        private static string DateText(DateTime p_dtValue)
        {
            // DateTime.MinValue, an unset date, shows as empty; any other date uses the current
            // culture's short date and short time.
            return p_dtValue == DateTime.MinValue ? "" : p_dtValue.ToString("g");
        }

        private static object[] MailValues(GenericMessageItem p_objItem)
        {
            Mail l_objMail = p_objItem as Mail;
            // Importance 2 shows High, 0 Low and anything else Normal. From falls back to the
            // sender's address when there is no sender name.
            if (l_objMail != null)
                return new object[] { AttachmentMark(l_objMail), l_objMail.Importance == 2 ? "High" : l_objMail.Importance == 0 ? "Low" : "Normal", string.IsNullOrEmpty(l_objMail.SenderName) ? l_objMail.SenderEmailAddress : l_objMail.SenderName, l_objMail.Subject, l_objMail.To, DateText(l_objMail.SentOn), DateText(l_objMail.ReceivedDateTime), l_objMail.Size.ToString() };
            DocumentItem l_objDocument = p_objItem as DocumentItem;
            // A document shows its file name under Subject, and its size when the file still
            // exists; the other columns stay empty.
            if (l_objDocument != null)
                return new object[] { "", "", "", l_objDocument.FileName, "", "", "", File.Exists(l_objDocument.FilePath) ? new FileInfo(l_objDocument.FilePath).Length.ToString() : "" };
            return null;
        }

        private static object[] CalendarValues(GenericMessageItem p_objItem)
        {
            AppointmentItem l_objItem = p_objItem as AppointmentItem;
            return l_objItem == null ? null : new object[] { AttachmentMark(l_objItem), l_objItem.IsRecurring ? "Yes" : "", l_objItem.Subject, l_objItem.Location, DateText(l_objItem.Start), DateText(l_objItem.End), l_objItem.RecurrenceString, l_objItem.Categories };
        }

        private static object[] TaskValues(GenericMessageItem p_objItem)
        {
            TaskItem l_objItem = p_objItem as TaskItem;
            // A positive priority shows High, a negative one Low. The Status enum is shown by its
            // name with the text "Status" removed.
            return l_objItem == null ? null : new object[] { AttachmentMark(l_objItem), l_objItem.Priority > 0 ? "High" : l_objItem.Priority < 0 ? "Low" : "Normal", l_objItem.Subject, l_objItem.Status.ToString().Replace("Status", ""), DateText(l_objItem.DueDate), l_objItem.PercentComplete + "%", l_objItem.Categories, l_objItem.Owner };
        }

        private static object[] NoteValues(GenericMessageItem p_objItem)
        {
            NoteItem l_objItem = p_objItem as NoteItem;
            // A note with no subject shows its body instead.
            return l_objItem == null ? null : new object[] { AttachmentMark(l_objItem), string.IsNullOrEmpty(l_objItem.Subject) ? l_objItem.Body : l_objItem.Subject, DateText(l_objItem.CreationTime), l_objItem.Categories };
        }

        private static object[] JournalValues(GenericMessageItem p_objItem)
        {
            JournalItem l_objItem = p_objItem as JournalItem;
            // Contact names fall back to the raw Contacts text. Durations over 59 are divided by
            // 60 and shown as hours: 59 gives "59 minutes" and 60 gives "1 hours".
            return l_objItem == null ? null : new object[] { AttachmentMark(l_objItem), l_objItem.Type, string.IsNullOrEmpty(l_objItem.ContactNames) ? l_objItem.Contacts : l_objItem.ContactNames, l_objItem.Subject, DateText(l_objItem.Start), l_objItem.Duration > 59 ? (l_objItem.Duration / 60) + " hours" : l_objItem.Duration + " minutes", l_objItem.Companies, l_objItem.Categories };
        }

        /// <summary>The check image of an unchecked row (the lists' Images\unchecked.png).</summary>
        private Image UncheckedImage
        {
            get
            {
                if (m_objUncheckedImage == null)
                    m_objUncheckedImage = Image.FromFile(Path.Combine(Path.GetDirectoryName(typeof(MainUserControl).Assembly.Location), "Images", "unchecked.png"));
                return m_objUncheckedImage;
            }
        }

        /// <summary>Whether a row's check image is the checked one (the lists compare the PNG sizes with Images\checked.png).</summary>
        private bool IsChecked(object p_objCheckImage)
        {
            // Compares only the byte length of each image's encoded form. Any image whose length
            // equals checked.png's counts as checked, and a non-image cell counts as unchecked.
            ImageConverter l_objConverter = new ImageConverter();
            if (m_iCheckedImageLength < 0)
                using (Image l_objChecked = Image.FromFile(Path.Combine(Path.GetDirectoryName(typeof(MainUserControl).Assembly.Location), "Images", "checked.png")))
                    m_iCheckedImageLength = ((byte[])l_objConverter.ConvertTo(l_objChecked, typeof(byte[]))).Length;
            Image l_objImage = p_objCheckImage as Image;
            return l_objImage != null && ((byte[])l_objConverter.ConvertTo(l_objImage, typeof(byte[]))).Length == m_iCheckedImageLength;
        }

        /// <summary>"Export Selected": the checked rows' items, or else the item last clicked.</summary>
        private void ExportCheckedRows(SysDataGridView2 p_objGrid, object p_objClickedItem)
        {
            List<GenericMessageItem> l_lstItems = new List<GenericMessageItem>();
            // Reads the grid's cached source table, so checked rows count even when a filter hides
            // them; the item is taken from the hidden Tag column.
            if (p_objGrid != null && p_objGrid.m_dtCacheSource != null)
                foreach (DataRow l_objRow in p_objGrid.m_dtCacheSource.Rows)
                    if (IsChecked(l_objRow["Select All"]) && l_objRow["Tag"] is GenericMessageItem)
                        l_lstItems.Add((GenericMessageItem)l_objRow["Tag"]);
            // When no row is checked, the clicked item alone is exported; when there is neither,
            // no dialog opens.
            if (l_lstItems.Count == 0 && p_objClickedItem is GenericMessageItem)
                l_lstItems.Add((GenericMessageItem)p_objClickedItem);
            if (l_lstItems.Count > 0)
                ExportSelected(l_lstItems);
        }

        /// <summary>Shows the item (or attachment) in the preview tab control for its kind; null empties the preview.</summary>
        public void ShowPreview(object p_objItem)
        {
            // The preview is chosen by the item's exact runtime type. A type with no preview gives
            // null: the pane is left empty, but PreviewItem still records the item.
            SysPreviewTabControl l_objPreview = p_objItem == null ? null : PreviewFor(p_objItem.GetType());
            // Swaps controls only when the kind changes; the next item of the same kind reuses the
            // control already shown.
            if (l_objPreview != m_objPreview)
            {
                if (m_objPreview != null)
                    ItemPaneSplit.Panel2.Controls.Remove(m_objPreview);
                m_objPreview = l_objPreview;
                if (m_objPreview != null)
                    ItemPaneSplit.Panel2.Controls.Add(m_objPreview);
            }
            // Set before SetObjectToView, so comment requests raised while the item loads refer to
            // this item.
            m_objPreviewItem = p_objItem;
            // Runs before SetObjectToView, so the properties and GPS tabs find the metadata
            // already in place.
            AddFileProperties(p_objItem);
            if (m_objPreview != null)
                m_objPreview.SetObjectToView(p_objItem);
        }

        /// <summary>Gives a document its file properties, and a JPEG document or attachment its EXIF GPS position (the properties and GPS tabs show them).</summary>
        private static void AddFileProperties(object p_objItem)
        {
            DocumentItem l_objDocument = p_objItem as DocumentItem;
            TORTEZA.SysMessagingItems.Attachment l_objAttachment = p_objItem as TORTEZA.SysMessagingItems.Attachment;
            // Only while ExtraProperty is empty, which is how ReadItem leaves it, so the file is
            // looked at the first time the document is previewed.
            if (l_objDocument != null && l_objDocument.MetaData != null && l_objDocument.MetaData.m_ExtraProperty.Count == 0 && File.Exists(l_objDocument.FilePath))
            {
                // the document's file properties, which the properties tab lists
                FileInfo l_objFile = new FileInfo(l_objDocument.FilePath);
                l_objDocument.MetaData.m_ExtraProperty["File Name"] = l_objFile.Name;
                l_objDocument.MetaData.m_ExtraProperty["Size (bytes)"] = l_objFile.Length.ToString();
                l_objDocument.MetaData.m_ExtraProperty["Created"] = l_objFile.CreationTime.ToString();
                l_objDocument.MetaData.m_ExtraProperty["Modified"] = l_objFile.LastWriteTime.ToString();
            }
            string l_strName = l_objDocument != null ? l_objDocument.FileName : l_objAttachment != null ? l_objAttachment.FileName : null;
            string l_strExtension = Path.GetExtension(l_strName ?? "").ToLowerInvariant();
            // Anything that is not a .jpg or .jpeg document or attachment stops here, null
            // included, since its name becomes "".
            if (l_strExtension != ".jpg" && l_strExtension != ".jpeg")
                return;
            // Already replaced by JpegImageProperties on an earlier preview, so the EXIF data is
            // read only once per item.
            if ((l_objDocument != null && l_objDocument.MetaData is JpegImageProperties) || (l_objAttachment != null && l_objAttachment.FileMetaDataProperties is JpegImageProperties))
                return;
            JpegImageProperties l_objProperties = new JpegImageProperties { FileName = l_strName };
            // The new properties share the document's ExtraProperty dictionary, so the file
            // properties filled in above stay visible.
            if (l_objDocument != null && l_objDocument.MetaData != null)
                l_objProperties.m_ExtraProperty = l_objDocument.MetaData.m_ExtraProperty;
            try
            {
                // A document is read from its file, an attachment from its bytes in memory.
                using (Stream l_objStream = l_objDocument != null ? (Stream)File.OpenRead(l_objDocument.FilePath) : new MemoryStream(l_objAttachment.AsArray))
                {
                    MetadataExtractor.Formats.Exif.GpsDirectory l_objGps = MetadataExtractor.ImageMetadataReader.ReadMetadata(l_objStream).OfType<MetadataExtractor.Formats.Exif.GpsDirectory>().FirstOrDefault();
                    // A position is set only when both latitude and longitude are present. Only
                    // "S" gives South and only "W" gives West; any other reference, missing ones
                    // included, gives North or East.
                    if (l_objGps != null && l_objGps.ContainsTag(MetadataExtractor.Formats.Exif.GpsDirectory.TagLatitude) && l_objGps.ContainsTag(MetadataExtractor.Formats.Exif.GpsDirectory.TagLongitude))
                    {
                        l_objProperties.GPSLatitude = DegreesText(MetadataExtractor.DirectoryExtensions.GetRationalArray(l_objGps, MetadataExtractor.Formats.Exif.GpsDirectory.TagLatitude));
                        l_objProperties.GPSLatitudeRef = MetadataExtractor.DirectoryExtensions.GetString(l_objGps, MetadataExtractor.Formats.Exif.GpsDirectory.TagLatitudeRef) == "S" ? "South" : "North";
                        l_objProperties.GPSLongitude = DegreesText(MetadataExtractor.DirectoryExtensions.GetRationalArray(l_objGps, MetadataExtractor.Formats.Exif.GpsDirectory.TagLongitude));
                        l_objProperties.GPSLongitudeRef = MetadataExtractor.DirectoryExtensions.GetString(l_objGps, MetadataExtractor.Formats.Exif.GpsDirectory.TagLongitudeRef) == "W" ? "West" : "East";
                    }
                }
            }
            catch (Exception l_objEx)
            {
                Logger.ExceptionLogger l_objLog = new Logger.ExceptionLogger("MainForm");
                l_objLog.LogError("MainForm", "AddFileProperties", l_objEx);
            }
            // Reached even after a logged failure, so the item still gets JpegImageProperties,
            // only without a GPS position, and is not read again.
            if (l_objDocument != null)
                l_objDocument.MetaData = l_objProperties;
            else
                l_objAttachment.FileMetaDataProperties = l_objProperties;
        }

        /// <summary>EXIF degrees, minutes, seconds as the GPS tab reads them: 51° 30' 26.64"</summary>
        private static string DegreesText(MetadataExtractor.Rational[] p_aValues)
        {
            // Takes the first three rationals as degrees, minutes and seconds. The invariant
            // culture keeps '.' as the decimal point: 40/1, 26/1 and 4632/100 give 40° 26' 46.32".
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}\u00b0 {1}' {2}\"", p_aValues[0].ToDouble(), p_aValues[1].ToDouble(), p_aValues[2].ToDouble());
        }

        /// <summary>The preview tab control for a kind of item, made once, its tabs chosen before it loads.</summary>
        private SysPreviewTabControl PreviewFor(Type p_objType)
        {
            SysPreviewTabControl l_objPreview;
            // One control per item type, made on first need and kept in m_dictPreviews until the
            // window is disposed.
            if (m_dictPreviews.TryGetValue(p_objType, out l_objPreview))
                return l_objPreview;
            // The tab flags are set in the initializer together with TabsVisibility, before the
            // control loads.
            SysPreviewTabControl.TabsVisibilityDetails l_objTabs = new SysPreviewTabControl.TabsVisibilityDetails();
            if (p_objType == typeof(Mail))
                l_objPreview = new SysMailPreviewTabControl { TabsVisibility = l_objTabs };
            else if (p_objType == typeof(ContactItem))
                l_objPreview = new SysContactPreviewTabControl { TabsVisibility = l_objTabs };
            else if (p_objType == typeof(AppointmentItem))
            {
                l_objTabs.CalendarView = true;
                l_objPreview = new SysCalendarPreviewTabControl { TabsVisibility = l_objTabs };
            }
            else if (p_objType == typeof(TaskItem))
            {
                l_objTabs.TaskView = true;
                l_objPreview = new TaskTabControl { TabsVisibility = l_objTabs };
            }
            else if (p_objType == typeof(JournalItem))
            {
                l_objTabs.JournalView = true;
                l_objPreview = new JournalTabControl { TabsVisibility = l_objTabs };
            }
            else if (p_objType == typeof(DocumentItem))
            {
                l_objTabs.GPSLocationView = true;
                l_objPreview = new SysDocumentPreviewTabControl { TabsVisibility = l_objTabs };
            }
            else if (p_objType == typeof(TORTEZA.SysMessagingItems.Attachment))
            {
                l_objTabs.GPSLocationView = true;
                l_objPreview = new SysAttachmentPreviewTabControl { TabsVisibility = l_objTabs };
            }
            else
                return null;
            l_objPreview.Dock = DockStyle.Fill;
            l_objPreview.OnRequestItem += RequestItem;
            l_objPreview.OnGetComments += delegate { return GetComments(m_objPreviewItem); };
            l_objPreview.OnSubmitComments += delegate (string p_strComment) { SubmitComments(m_objPreviewItem, p_strComment); };
            l_objPreview.OnGetIPDetails += GetIPDetails;
            l_objPreview.onGetMailImportanceDT += GetMailImportanceDT;
            // The highlighting callbacks return empty results, and the HTML body comes back
            // unchanged, so nothing is highlighted.
            l_objPreview.OnGetHighlightTokens += delegate { return new Dictionary<string, HighlightTokens[]>(); };
            l_objPreview.OnGetTokenArray += delegate (string p_strToken) { return new HighlightTokens[0]; };
            l_objPreview.onGetHighlightingTokesForField += delegate (string p_strField, string p_strValue) { return new HighlightTokens[0]; };
            l_objPreview.OnGetHighlightedHtmlBody += delegate (string p_strHtml) { return p_strHtml; };
            l_objPreview.OnRequestTagDescription += delegate (string p_strTag, object p_objID) { return new Dictionary<string, string>(); };
            // The wait cursor is set on the whole window while a preview reports that it is
            // processing.
            l_objPreview.OnShowProcessing += delegate (string p_strItemType) { Cursor = Cursors.WaitCursor; };
            l_objPreview.OnHideProcessing += delegate (string p_strItemType) { Cursor = Cursors.Default; };
            // The attachment list grid is added to its panel later, so the panel's ControlAdded
            // event is hooked to catch it.
            foreach (GalneVan.Widgets.BriroNex.TabPages.View.AttachmentView l_objAttachments in ControlsOf<GalneVan.Widgets.BriroNex.TabPages.View.AttachmentView>(l_objPreview))
                foreach (SplitContainer l_objSplit in l_objAttachments.Controls.OfType<SplitContainer>())
                    l_objSplit.Panel1.ControlAdded += AttachmentList_ControlAdded;
            m_dictPreviews[p_objType] = l_objPreview;
            return l_objPreview;
        }

        /// <summary>
        /// Depth-first over all descendants; it still looks inside a control that matched.
        /// </summary>
        private static IEnumerable<T> ControlsOf<T>(Control p_objParent) where T : Control
        {
            foreach (Control l_objChild in p_objParent.Controls)
            {
                if (l_objChild is T)
                    yield return (T)l_objChild;
                foreach (T l_objInner in ControlsOf<T>(l_objChild))
                    yield return l_objInner;
            }
        }

        /// <summary>The attachments tab shows its list: a double click on an attachment opens it in the attachment preview.</summary>
        private void AttachmentList_ControlAdded(object sender, ControlEventArgs e)
        {
            DataGridView l_objList = e.Control as DataGridView;
            if (l_objList == null)
                return;
            // Removing the handler before adding it keeps a grid that is added again from opening
            // its attachment twice per double-click.
            l_objList.CellDoubleClick -= AttachmentList_CellDoubleClick;
            l_objList.CellDoubleClick += AttachmentList_CellDoubleClick;
        }

        private void AttachmentList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView l_objList = (DataGridView)sender;
            // A header click gives a negative RowIndex; a grid without the ID column is not an
            // attachment list.
            if (e.RowIndex < 0 || !l_objList.Columns.Contains(ATTACHMENT_ID_COLUMN))
                return;
            // RequestItem accepts the cell's AttachmentID or its unique-ID text; an unknown ID
            // gives null and the preview stays as it is.
            object l_objAttachment = RequestItem(l_objList.Rows[e.RowIndex].Cells[ATTACHMENT_ID_COLUMN].Value);
            if (l_objAttachment != null)
                ShowPreview(l_objAttachment);
        }

        /// <summary>The attachments list's column holding each attachment's ID.</summary>
        private const string ATTACHMENT_ID_COLUMN = "AttachmentIDClassObject";

        /// <summary>The unique ID of an item (its folder's and its own).</summary>
        private static string UniqueID(GenericMessageItem p_objItem)
        {
            ItemID l_objID = ItemIDOf(p_objItem);
            // Null for items without a typed ID; ListTable stores that null in the ID column, and
            // RequestItem leaves such items out of its index.
            return l_objID == null ? null : l_objID.GetUniqueID();
        }

        private static ItemID ItemIDOf(GenericMessageItem p_objItem)
        {
            if (p_objItem is Mail) return ((Mail)p_objItem).m_objMail_ID;
            if (p_objItem is ContactItem) return ((ContactItem)p_objItem).Contact_ID;
            if (p_objItem is AppointmentItem) return ((AppointmentItem)p_objItem).Appointment_ID;
            if (p_objItem is TaskItem) return ((TaskItem)p_objItem).Task_ID;
            if (p_objItem is NoteItem) return ((NoteItem)p_objItem).Note_ID;
            if (p_objItem is JournalItem) return ((JournalItem)p_objItem).Journal_ID;
            if (p_objItem is DocumentItem) return ((DocumentItem)p_objItem).Doc_ID;
            return null;
        }

        /// <summary>The item or attachment of an ID (ItemID, AttachmentID or its unique-ID text) from the opened mailbox.</summary>
        public object RequestItem(object p_objID)
        {
            // Returns null when no mailbox is open or when the ID is null.
            if (m_objMailbox == null || p_objID == null)
                return null;
            if (m_dictItemsByID == null)
            {
                // Built on first request over every folder: items and their attachments go into
                // one dictionary keyed by unique-ID text. When two share a key, the later one
                // wins.
                m_dictItemsByID = new Dictionary<string, object>();
                foreach (GenericMessageItem l_objItem in m_objMailbox.Items.Values.SelectMany(l => l))
                {
                    string l_strID = UniqueID(l_objItem);
                    if (l_strID != null)
                        m_dictItemsByID[l_strID] = l_objItem;
                    if (l_objItem.Attachments != null)
                        foreach (object l_objAttachment in l_objItem.Attachments)
                        {
                            TORTEZA.SysMessagingItems.Attachment l_objAtt = l_objAttachment as TORTEZA.SysMessagingItems.Attachment;
                            if (l_objAtt != null && l_objAtt.Attachment_ID != null)
                                m_dictItemsByID[l_objAtt.Attachment_ID.GetUniqueID()] = l_objAtt;
                        }
                }
            }
            // ItemID and AttachmentID are turned into their unique-ID text; anything else, such as
            // a string from a grid cell, is used through ToString.
            string l_strKey = p_objID is ItemID ? ((ItemID)p_objID).GetUniqueID() : p_objID is AttachmentID ? ((AttachmentID)p_objID).GetUniqueID() : p_objID.ToString();
            object l_objFound;
            return m_dictItemsByID.TryGetValue(l_strKey, out l_objFound) ? l_objFound : null;
        }

        private string CommentKey(object p_objItem)
        {
            if (p_objItem is GenericMessageItem)
                return UniqueID((GenericMessageItem)p_objItem);
            TORTEZA.SysMessagingItems.Attachment l_objAttachment = p_objItem as TORTEZA.SysMessagingItems.Attachment;
            // Comments are keyed by the same unique-ID text as RequestItem. An object with no such
            // ID gets null and cannot carry a comment.
            return l_objAttachment != null && l_objAttachment.Attachment_ID != null ? l_objAttachment.Attachment_ID.GetUniqueID() : null;
        }

        private Dictionary<string, string> Comments
        {
            get
            {
                // Loaded on first use from the mailbox folder; a missing file gives an empty set.
                // Callers check m_objMailbox first, since the path needs it.
                if (m_dictComments == null)
                {
                    m_dictComments = new Dictionary<string, string>();
                    string l_strPath = Path.Combine(m_objMailbox.RootPath, COMMENTS_FILE_NAME);
                    if (File.Exists(l_strPath))
                        foreach (XElement l_objComment in XDocument.Load(l_strPath).Root.Elements("Comment"))
                            m_dictComments[(string)l_objComment.Attribute("Item")] = l_objComment.Value;
                }
                return m_dictComments;
            }
        }

        /// <summary>The comment kept on the item.</summary>
        public string GetComments(object p_objItem)
        {
            string l_strKey = CommentKey(p_objItem);
            string l_strComment;
            // Empty when no mailbox is open, the object has no key, or no comment is stored for
            // it.
            return m_objMailbox == null || l_strKey == null || !Comments.TryGetValue(l_strKey, out l_strComment) ? string.Empty : l_strComment;
        }

        /// <summary>Keeps the comment on the item and saves the mailbox's comments (comments.xml in the mailbox folder).</summary>
        public void SubmitComments(object p_objItem, string p_strComment)
        {
            string l_strKey = CommentKey(p_objItem);
            if (m_objMailbox == null || l_strKey == null)
                return;
            // Overwrites any earlier comment for the item; an empty comment is kept as an empty
            // entry rather than removed.
            Comments[l_strKey] = p_strComment;
            // The whole file is rewritten on each submit with every comment in the dictionary.
            new XDocument(new XElement("Comments", Comments.Select(c => new XElement("Comment", new XAttribute("Item", c.Key), c.Value))))
                .Save(Path.Combine(m_objMailbox.RootPath, COMMENTS_FILE_NAME));
        }

        /// <summary>The place of an IP address (geo-IP lookup), for the mail's hop map.</summary>
        public IPDetails GetIPDetails(string p_strIP)
        {
            GeoIP.GeoIPLocation l_objPlace = GeoIP.GeoIPLookup.Lookup(p_strIP);
            // An address the lookup cannot place gives null.
            if (l_objPlace == null)
                return null;
            return new IPDetails
            {
                SourceIP = p_strIP,
                DestinationDomainName = l_objPlace.City + ", " + l_objPlace.Country,
                Latitude = l_objPlace.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture),
                Longitude = l_objPlace.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture)
            };
        }

        /// <summary>The reviewers' votes on a mail: the program keeps none, so the table is empty.</summary>
        public DataTable GetMailImportanceDT(object p_objMailID)
        {
            // A new table on each call, with the ReviewerName and Votes columns and no rows.
            DataTable l_dtVotes = new DataTable("MailImportance");
            l_dtVotes.Columns.Add("ReviewerName", typeof(string));
            l_dtVotes.Columns.Add("Votes", typeof(Image));
            return l_dtVotes;
        }

        #endregion
    }
}
