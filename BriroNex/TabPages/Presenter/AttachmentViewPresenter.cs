/*
 * Builds the attachment list grid for a message-like item. InitViewDetails reads the item's
 * Attachments list by reflection. It loads the extension-to-category map through Common, asks
 * Common for a grid that already has its columns, and then calls insertRows. insertRows rebuilds
 * the category/icon table from a decrypted XML file and adds one row per attachment. Each row
 * holds a cleaned display name, an extension, a size in 1024-byte units, an icon and ID objects.
 * The two instance fields are shared state: the map must be loaded before insertRows runs, and
 * GetCategoryIconImage reads the table that LoadAttachmentCategoryAndIcon fills. Errors are logged
 * per attachment, so one bad attachment does not stop the others.
 */
namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    using TORTEZA.SysMessagingItems;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml;
    using TORTEZA.MailExaminerCommon;

    internal class AttachmentViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Static so the static helpers can log with it. It is shared by all instances: each
        /// instance constructor overwrites the value set by the static constructor with the runtime
        /// type name.
        /// </summary>
        private static string CLASS_NAME;
        /// <summary>
        /// Table with the columns Category (lowercased display name), IconPath (full file path) and
        /// ImageIndex (always added as null here). It is recreated on every insertRows call.
        /// </summary>
        private DataTable m_dtCategoryAndIcon;
        /// <summary>
        /// Maps attachment extensions to category names. It is filled by
        /// Common.LoadFileExtensionsAndTheirCategory in InitViewDetails and queried with lowercased
        /// extensions.
        /// </summary>
        private Dictionary<string, string> m_objExtWithCategory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static AttachmentViewPresenter()
        {
            CLASS_NAME = "HexViewPresenter";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal byte[] GetCategoryIconImage(string Category)
        {
            byte[] buffer = null;
            try
            {
                // Single quotes are doubled so the category text cannot break the Select filter
                // expression, and null becomes an empty string. DataTable.Select compares strings
                // without regard to case by default, and only the first matching row is used.
                DataRow[] rowArray = this.m_dtCategoryAndIcon.Select("Category='" + (Category ?? string.Empty).Replace("'", "''") + "'");
                if (((rowArray != null) && (rowArray.Length != 0)) && (rowArray[0] != null))
                {
                    // If the icon file cannot be read, the exception is logged and null is
                    // returned, so the row gets no icon.
                    buffer = File.ReadAllBytes(Convert.ToString(rowArray[0]["IconPath"]));
                }
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "GetCategoryIconImage", exception);
            }
            return buffer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void GetBlankCategoryIconDataTable()
        {
            try
            {
                // A new table replaces any earlier one, so repeated insertRows calls do not pile
                // up duplicate rows.
                this.m_dtCategoryAndIcon = new DataTable();
                DataColumn column = new DataColumn
                {
                    DataType = Type.GetType("System.String"),
                    ColumnName = "Category"
                };
                this.m_dtCategoryAndIcon.Columns.Add(column);
                column = new DataColumn
                {
                    DataType = Type.GetType("System.String"),
                    ColumnName = "IconPath"
                };
                this.m_dtCategoryAndIcon.Columns.Add(column);
                column = new DataColumn
                {
                    DataType = Type.GetType("System.String"),
                    ColumnName = "ImageIndex"
                };
                this.m_dtCategoryAndIcon.Columns.Add(column);
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "GetBlankCategoryIconDataTable", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal object GetItems(object p_objAttachID)
        {
            object obj2 = null;
            try
            {
                // The request is delegated to the base class's m_OnRequestItem. A failure is
                // logged and gives null.
                return base.m_OnRequestItem(p_objAttachID);
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "GetItems", exception);
            }
            return obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override object InitViewDetails(object p_objectToView)
        {
            Tools.SysDataGridView.SysDataGridView dataGridView = null;
            Common sGVMessage = null;
            try
            {
                // A null input, or an item without an Attachments property, throws here. The
                // exception is logged and null is returned.
                Type type = p_objectToView.GetType();
                PropertyInfo property = type.GetProperty("Attachments");
                ArrayList objAttachments = (ArrayList) property.GetValue(p_objectToView, null);
                if ((p_objectToView != null) && ((objAttachments != null) && (objAttachments.Count > 0)))
                {
                    sGVMessage = new Common();
                    // The map is filled before insertRows runs, because insertRows looks every
                    // extension up in it.
                    sGVMessage.LoadFileExtensionsAndTheirCategory(ref m_objExtWithCategory);
                    dataGridView = sGVMessage.AddColumnsToAttachmentViewTabDataGrid();
                    // insertRows adds rows to this same grid through the ref parameter, so its
                    // return value is not needed here.
                    this.insertRows(p_objectToView, ref dataGridView);
                }
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", exception);
            }
            finally
            {
                p_objectToView = null;
            }
            // Returns null when there are no attachments or when setting up failed.
            return dataGridView;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Tools.SysDataGridView.SysDataGridView insertRows(object ItemObj, ref Tools.SysDataGridView.SysDataGridView sysDGV)
        {
            string str = "insertRows";
            string fileName = null;
            string str3 = null;
            int fileSize = 0;
            string str4 = null;
            System.Collections.ArrayList objAttachments = null;
            byte[] categoryIconImage = null;
            try
            {
                Type type = ItemObj.GetType();
                PropertyInfo info = type.GetProperty("Attachments");
                objAttachments = (System.Collections.ArrayList)info.GetValue(ItemObj, null);
                info = type.GetProperty("Subject");
                // The subject is read once, and the same text goes into the MAIL_SUBJECT cell of
                // every row.
                str4 = Convert.ToString(info.GetValue(ItemObj, null));
                if ((objAttachments == null) || (objAttachments.Count <= 0))
                {
                    return sysDGV;
                }
                // The table has to exist before LoadAttachmentCategoryAndIcon adds rows to it, so
                // this order matters.
                this.GetBlankCategoryIconDataTable();
                this.LoadAttachmentCategoryAndIcon(MessageClass.m_AttachIconPathXML);
                Attachment attachment = null;
                int index = 0;
                while (index < objAttachments.Count)
                {
                    try
                    {
                        attachment = (Attachment)objAttachments[index];
                        // A zero size becomes 1. For embedded mails it may be replaced below.
                        fileSize = Convert.ToInt32(attachment.FileSize) == 0 ? 1 : attachment.FileSize;
                        fileName = attachment.FileName;
                        // Characters that are not allowed in file names become '_'. A null
                        // FileName throws here, and that attachment is logged and skipped.
                        foreach (char ch in Path.GetInvalidFileNameChars())
                        {
                            fileName = fileName.Replace(ch, '_');
                        }
                        if (attachment.IsEmbeded)
                        {
                            Mail mail = null;
                            // The runtime type name is compared without regard to case, so the
                            // embedded message is cast only when it really is a Mail.
                            if ((attachment.EmbeddedMessage != null) && attachment.EmbeddedMessage.GetType().ToString().ToLower().Equals("torteza.sysmessagingitems.mail"))
                            {
                                mail = (TORTEZA.SysMessagingItems.Mail)attachment.EmbeddedMessage;
                            }
                            // A name without an extension gets attachment.Extension appended when
                            // that is not null, and otherwise gets ".eml" through
                            // InitializeFileName. For example, "Report" with ".msg" becomes
                            // "Report.msg", and "Report" with a null Extension becomes
                            // "Report.eml".
                            if (string.IsNullOrEmpty(Path.GetExtension(fileName)))
                            {
                                if (attachment.Extension != null)
                                {
                                    fileName = fileName + attachment.Extension;
                                }
                                else
                                {
                                    fileName = InitializeFileName(fileName, false);
                                }
                            }
                            else
                            {
                                fileName = InitializeFileName(fileName, true);
                            }
                            if (mail != null)
                            {
                                // If the name is still empty, the embedded mail's subject is used,
                                // cleaned, with ".eml" added. For example, the subject "Q3 plan"
                                // becomes "Q3 plan.eml".
                                if (string.IsNullOrEmpty(fileName))
                                {
                                    fileName = mail.Subject;
                                    fileName = InitializeFileName(fileName, false);
                                }
                                // The size is taken from the embedded mail. If the mail reports 0,
                                // the attachment's own size is used when it is above 1. For
                                // example, a mail size of 0 with a FileSize of 5000 gives 5000,
                                // and 0 with 0 gives 1.
                                fileSize = (mail.Size == 0) ? 1 : mail.Size;
                                if (((fileSize == 1) && (mail.Size == 0)) && (attachment.FileSize > 1))
                                {
                                    fileSize = attachment.FileSize;
                                }
                                mail = null;
                            }
                        }
                        // An embedded item with a null or empty extension gets ".eml". Any other
                        // extension passes through unchanged.
                        str3 = GetExtensionForEmbededFile(attachment.IsEmbeded, attachment.Extension);
                        // An empty or unknown extension is shown as "other", so it picks up the
                        // fallback category if the map has one. A known extension keeps its
                        // original case in the EXTENSION cell.
                        if (string.IsNullOrEmpty(str3) || !this.m_objExtWithCategory.ContainsKey(str3.ToLower()))
                        {
                            str3 = "other";
                        }
                        if (this.m_objExtWithCategory.ContainsKey(str3.ToLower()))
                        {
                            categoryIconImage = this.GetCategoryIconImage(this.m_objExtWithCategory[str3.ToLower()]);
                        }
                        int rowIndex = sysDGV.Rows.Add();
                        sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.SELECT_ALL].Value = false;
                        // ImageConverter turns the icon file bytes into an Image for the icon
                        // cell. When no bytes were found, the cell is set to null.
                        sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ICON].Value = categoryIconImage == null ? null : new System.Drawing.ImageConverter().ConvertFrom(categoryIconImage);
                        sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME].Value = fileName;
                        sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.MAIL_SUBJECT].Value = str4;
                        sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.EXTENSION].Value = str3;
                        sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.SOURCE_FILE_NAME].Value = "";
                        // The size is shown in whole 1024-byte units, with at least 1. For
                        // example, 1500 gives 1, 5000 gives 4, and a size of 1 gives 0, which
                        // shows as 1.
                        sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_SIZE].Value = ((fileSize / 0x400) != 0) ? ((fileSize / 0x400)) : 1;
                        // Stores the item ID taken from the attachment's ID, and then the
                        // attachment ID object itself.
                        sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.Mail_ID_CLASS_OBJECT].Value = attachment.Attachment_ID.m_objItemID;
                        sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ID_CLASS_OBJECT].Value = attachment.Attachment_ID;
                        attachment = null;
                    }
                    catch (Exception exception)
                    {
                        // The failure is logged and index is still incremented after the catch, so
                        // the loop goes on to the next attachment.
                        MainUserControl.LogError(CLASS_NAME, str, exception);
                    }
                    index++;
                }
            }
            catch (Exception exception2)
            {
                MainUserControl.LogError(CLASS_NAME, str, exception2);
            }
            return sysDGV;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string InitializeFileName(string FileName, bool CheckForExtensionInFileName)
        {
            try
            {
                if (!string.IsNullOrEmpty(FileName))
                {
                    FileName = RemoveInvalidCharsFromFileName(FileName);
                    // new char[1] holds one default '\0', so this trims trailing NUL characters.
                    FileName = FileName.TrimEnd(new char[1]);
                    string extension = null;
                    if (CheckForExtensionInFileName)
                    {
                        extension = Path.GetExtension(FileName);
                        if (string.IsNullOrEmpty(extension))
                        {
                            FileName = Path.GetFileNameWithoutExtension(FileName);
                            FileName = FileName + ".eml";
                        }
                    }
                    else
                    {
                        // With no extension check, ".eml" is always appended below. For example,
                        // "Invoice" becomes "Invoice.eml".
                        extension = null;
                    }
                    if (string.IsNullOrEmpty(extension))
                    {
                        FileName = FileName + ".eml";
                    }
                }
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "InitializeFileName", exception);
            }
            return FileName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveInvalidCharsFromFileName(string filename)
        {
            string str = filename;
            try
            {
                foreach (char ch in Path.GetInvalidFileNameChars())
                {
                    str = str.Replace(ch, '_');
                }
                // The result is capped at 250 characters. A null input throws in Replace, which is
                // logged, and null is returned.
                if (str.Length > 250)
                {
                    str = str.Substring(0, 250);
                }
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "RemoveInvalidCharsFromFileName", exception);
            }
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AttachmentViewPresenter()
        {
            this.m_dtCategoryAndIcon = null;
            this.m_objExtWithCategory = null;
            try
            {
                // Overwrites the shared static value, so every instance logs under the type name
                // of the most recently created instance.
                CLASS_NAME = Convert.ToString(base.GetType().Name);
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetExtensionForEmbededFile(bool Embeded, string Extension)
        {
            try
            {
                // The null test comes first, so Length is never read on null. A non-embedded
                // item's extension is returned as it is, even if it is null.
                if ((Embeded && (Extension == null)) || (Embeded && (Extension.Length == 0)))
                {
                    Extension = ".eml";
                }
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "GetExtensionForEmbededFile", exception);
            }
            return Extension;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadAttachmentCategoryAndIcon(string CategoryXmlFilePath)
        {
            FileProtection protection = null;
            XmlDocument document = null;
            XmlNodeList list = null;
            try
            {
                if (System.IO.File.Exists(CategoryXmlFilePath))
                {
                    protection = new FileProtection();
                    // An empty decryption result leaves the table with only its columns, so no
                    // icons will be found.
                    string data = protection.DecryptXMLFile(CategoryXmlFilePath);
                    if (string.IsNullOrEmpty(data))
                    {
                        return;
                    }
                    document = new XmlDocument();
                    document.LoadXml(data);
                    // GetElementsByTagName finds Category elements at any depth in the document.
                    list = document.GetElementsByTagName("Category");
                    if ((list == null) || (list.Count == 0))
                    {
                        throw new Exception("Tag Category could not be found in Category Xml File");
                    }
                    foreach (XmlNode objXmlNode in list)
                    {
                        try
                        {
                            // A Category element with no child nodes adds no rows at all.
                            if (!objXmlNode.HasChildNodes)
                            {
                                continue;
                            }
                            foreach (XmlNode node2 in objXmlNode.ChildNodes)
                            {
                                // A Sub_Category child adds a row with its own display name and
                                // icon. Every other child adds a row with the parent Category's
                                // name and icon, so a category can appear more than once.
                                // GetCategoryIconImage reads only the first match.
                                if (node2.Name == MessageClass.Attachment.Sub_Category)
                                {
                                    // Icon paths are resolved against an Images folder next to the
                                    // executing assembly. A missing attribute throws, and only
                                    // this Category is logged and skipped.
                                    this.m_dtCategoryAndIcon.Rows.Add(new object[] { Convert.ToString(node2.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value).ToLower(), Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Images\" + Convert.ToString(node2.Attributes["Icon"].Value), null });
                                    continue;
                                }
                                this.m_dtCategoryAndIcon.Rows.Add(new object[] { Convert.ToString(objXmlNode.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value).ToLower(), Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Images\" + Convert.ToString(objXmlNode.Attributes["Icon"].Value), null });
                            }
                        }
                        catch (Exception exception)
                        {
                            MainUserControl.LogError(CLASS_NAME, "LoadAttachmentCategoryAndIcon[foreach]", exception);
                        }
                    }
                }
                else
                {
                    // A missing XML file is logged through the outer catch, and the table keeps no
                    // rows.
                    throw new Exception("Attachment category and icon file could not be found at location '" + CategoryXmlFilePath + "'");
                }
            }
            catch (Exception exception2)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadAttachmentCategoryAndIcon", exception2);
            }
            finally
            {
                protection = null;
                document = null;
                list = null;
            }
        }
    }
}
