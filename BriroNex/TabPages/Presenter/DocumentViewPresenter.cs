/*
 * Fills the Documents grid with one row per attachment of a mail item. InitViewDetails reads the
 * item's Attachments list by reflection and loads the extension-to-category map through Common. It
 * then gets an empty grid with columns from Common and hands both to insertRows. insertRows
 * rebuilds the category/icon table on every call: GetBlankCategoryIconDataTable must create
 * m_dtCategoryAndIcon before LoadAttachmentCategoryAndIcon fills it and GetCategoryIconImage reads
 * it. Errors are logged through MainUserControl.LogError rather than thrown, so callers see null
 * or a partly filled grid.
 */
using System;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
using GalneVan.Tools.SysDataGridView;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Holds two pieces of state between calls: the extension map, filled in InitViewDetails and
    /// read in insertRows, and the category/icon table, rebuilt inside insertRows.
    /// </summary>
    class DocumentViewPresenter : ViewPresenter
    {
        // Member Variables
        private DataTable m_dtCategoryAndIcon;
        /// <summary>
        /// Filled by reference through Common.LoadFileExtensionsAndTheirCategory; insertRows looks
        /// it up with the lowercased extension, and its values are the category names that
        /// GetCategoryIconImage matches against the Category column.
        /// </summary>
        private Dictionary<string, string> m_objExtWithCategory;

        #region Public Functions

        /// <summary>
        /// To Initialize the Documents tab in Preview Pane
        /// </summary>
        /// <param name="p_objectToView">Email Message Class Object</param>
        /// <returns>SysDataGridView which shows the attachment details in the 'Documents' tab</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override object InitViewDetails(object p_objectToView)
        {
            Common objCommon = null;
            SysDataGridView objSysDataGridView = null;
            ArrayList objAttachments = null;

            try
            {
                // Attachments is read by reflection, so any object exposing an Attachments
                // property that holds an ArrayList is accepted; a missing property or another type
                // throws here and is logged.
                Type objType = p_objectToView.GetType();
                PropertyInfo objProperty = objType.GetProperty("Attachments");
                objAttachments = (ArrayList)objProperty.GetValue(p_objectToView, null);

                // With no attachments no grid is created, so the method returns null instead of an
                // empty grid.
                if (p_objectToView != null && objAttachments != null && objAttachments.Count > 0)
                {
                    objCommon = new Common();

                    // pick Category and Extension Mapping from the file
                    objCommon.LoadFileExtensionsAndTheirCategory(ref m_objExtWithCategory);
                    
                    // Add the Dynamic Columns for Tab 'Documents'  in the Preview Pane
                    objSysDataGridView = objCommon.AddColumnsToAttachmentViewTabDataGrid();

                    // Insert Rows to the Columns created above
                    insertRows(p_objectToView, ref objSysDataGridView);                    
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("DocumentHexViewPresenter", "InitViewDetails", ex);
            }
            finally
            {
                p_objectToView = null;
            }
            // Returns the grid that insertRows filled through its ref parameter, or null when
            // there were no attachments or a step failed before the grid was created.
            return objSysDataGridView;
        }
        /// <summary>
        /// To insert Rows to the columns in the 'Documents' tab
        /// </summary>
        /// <param name="ItemObj">Email Message Class Object</param>
        /// <param name="sysDGV">Grid of the 'Documents' tab</param>
        /// <returns>The filled grid</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        SysDataGridView insertRows(object ItemObj, ref SysDataGridView sysDGV)
        {
            const string strMethodName = "insertRows";

            string strAttachName = null;
            string strExtension = null;
            // Holds bytes until the size cell converts it to KB.
            int intAttachmentSize = 0;
            string strMailSubject = null;

            ArrayList arrAttachments = null;
            byte[] byImage = null;

            PropertyInfo objProperty = null;

            try
            {
                // Attachments and Subject are both read by reflection; Convert.ToString turns a
                // null subject into an empty string, so every row gets a non-null subject.
                Type objType = ItemObj.GetType();
                objProperty = objType.GetProperty("Attachments");
                arrAttachments = (ArrayList)objProperty.GetValue(ItemObj, null);

                objProperty = objType.GetProperty("Subject");
                strMailSubject = Convert.ToString(objProperty.GetValue(ItemObj, null));

                Attachment objAttachment = null;

                if (arrAttachments != null && arrAttachments.Count > 0)
                {
                    // Recreating the table before loading keeps category rows from piling up when
                    // the grid is built again for another mail.
                    GetBlankCategoryIconDataTable();
                    LoadAttachmentCategoryAndIcon(MessageClass.m_AttachIconPathXML);

                    for ( int intAttachCount = 0; intAttachCount < arrAttachments.Count; intAttachCount++)
                    {
                        // Each attachment has its own try, so a bad one is logged and skipped
                        // while the rest still get rows; a failure after the row is added leaves
                        // that row partly filled.
                        try
                        {
                            // An item that is not an Attachment fails this cast and is handled by
                            // the per-attachment catch.
                            objAttachment = (Attachment)arrAttachments[intAttachCount];

                            //  If the File Size is 0
                            //  Then Set it to 1 KB
                            intAttachmentSize = Convert.ToInt32(objAttachment.FileSize) == 0 ? 1 : objAttachment.FileSize;                

                            strAttachName = objAttachment.FileName;
                            // embeded file object
                            if (objAttachment.IsEmbeded)
                            {
                                // With false, InitializeFileName always appends ".eml" to a
                                // non-empty name after sanitising, e.g. "Re: notes" becomes "Re_
                                // notes.eml"; a null or empty name comes back unchanged and is
                                // handled below.
                                strAttachName = InitializeFileName(strAttachName, false);
                                                                
                                Mail objEmbededMessageClass = null;
                                // The embedded message is cast to object so the null check and
                                // type check work whatever its declared type is.
                                if (((System.Object)objAttachment.EmbeddedMessage) != null)
                                {
                                    // Comparing the lowercased full type name matches only that
                                    // exact type, not a subclass, so other embedded objects keep
                                    // the attachment's own name and size.
                                    if (((System.Object)objAttachment.EmbeddedMessage).GetType().ToString().ToLower().Equals("torteza.sysmessagingitems.mail"))
                                        objEmbededMessageClass = (Mail)(System.Object)objAttachment.EmbeddedMessage;
                                }

                                //  In case of an Embeded mail
                                if (objEmbededMessageClass != null)
                                {
                                    //  Assign the Subject as the FileName
                                    if (string.IsNullOrEmpty(strAttachName))
                                    {
                                        // A nameless embedded mail takes its subject as the name,
                                        // e.g. subject "Q3 plan" gives "Q3 plan.eml".
                                        strAttachName = objEmbededMessageClass.Subject;
                                        strAttachName = InitializeFileName(strAttachName, false);
                                    }
                                    //  If the File Size is 0
                                    //  Then Set it to 1 KB
                                    intAttachmentSize = objEmbededMessageClass.Size == 0 ? 1 : objEmbededMessageClass.Size;
                                    // For an embedded mail, the mail's size replaces the
                                    // attachment's file size, again with zero raised to 1.
                                    objEmbededMessageClass = null;

                                }
                            }

                            // Only an embedded item with no extension gets ".eml"; ordinary
                            // attachments keep their extension as given, even when it is empty.
                            strExtension = GetExtensionForEmbededFile(objAttachment.IsEmbeded, objAttachment.Extension);
                            
                            // if the extension is blank or unknown
                            if (string.IsNullOrEmpty(strExtension) || !m_objExtWithCategory.ContainsKey(strExtension.ToLower()))
                            {
                                // The fallback "other" is also what the Extension column shows, so
                                // unknown types display as "other" rather than their real
                                // extension.
                                strExtension = "other";
                            }
                            
                            // get the icon for the file
                            if (m_objExtWithCategory.ContainsKey(strExtension.ToLower()))
                                byImage = GetCategoryIconImage(m_objExtWithCategory[strExtension.ToLower()]);

                            // Add an Empty Row to the Documents tab
                            int intRowIndex = sysDGV.Rows.Add();

                            // Uncheck the Checkbox of each row
                            sysDGV.Rows[intRowIndex].Cells[MessageClass.constants.AttachmentsDTCols.SELECT_ALL].Value = false;
                            // The icon cell receives the raw bytes read from the icon file, or
                            // null when no icon was found.
                            sysDGV.Rows[intRowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ICON].Value = byImage;
                            sysDGV.Rows[intRowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME].Value = strAttachName;
                            sysDGV.Rows[intRowIndex].Cells[MessageClass.constants.AttachmentsDTCols.MAIL_SUBJECT].Value = strMailSubject;
                            sysDGV.Rows[intRowIndex].Cells[MessageClass.constants.AttachmentsDTCols.EXTENSION].Value = strExtension;
                            // The size cell set next uses integer division with a floor of 1: 500
                            // bytes gives 0 and becomes 1 KB, and 3000 bytes gives 2 KB because it
                            // truncates rather than rounds.
                            sysDGV.Rows[intRowIndex].Cells[MessageClass.constants.AttachmentsDTCols.SOURCE_FILE_NAME].Value = "";
                            // convert Size to KB
                            sysDGV.Rows[intRowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_SIZE].Value = (intAttachmentSize / 1024) == 0 ? 1 : (intAttachmentSize / 1024);

                            //  Let's hold it in the Hidden Columns
                            sysDGV.Rows[intRowIndex].Cells[MessageClass.constants.AttachmentsDTCols.Mail_ID_CLASS_OBJECT].Value = objAttachment.Attachment_ID.m_objItemID;
                            // Both the item ID and the full Attachment_ID object go into hidden
                            // cells so a row can be traced back to its attachment.
                            sysDGV.Rows[intRowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ID_CLASS_OBJECT].Value = objAttachment.Attachment_ID;

                            // Release the Reference to the Attachment
                            objAttachment = null;


                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError("DocumentHexViewPresenter", strMethodName, ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("DocumentHexViewPresenter", strMethodName, ex);
            }
            // The same grid object passed in is returned, so callers can use either the ref
            // argument or the return value.
            return sysDGV;
        }
        /// <summary>
        /// To Get the Attachment by its ID
        /// </summary>
        /// <param name="p_objAttachID">Attachment ID</param>
        /// <returns>The requested Attachment</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal object GetItems(object p_objAttachID)
        {
            const string strMethodName = "GetItems";            
            object objReturn = null;
            try
            {
                // Hands the ID to the request delegate from the base class; any exception it
                // throws is logged, and null is returned.
                objReturn = m_OnRequestItem(p_objAttachID);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("DocumentHexViewPresenter", strMethodName, ex);
            }            
            return objReturn;
        }
        /// <summary>
        /// To Get Icon of each kind of file
        /// </summary>
        /// <param name="Category">Category as defined in the SortDocuments.xml file</param>
        /// <returns>Icon of the file</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal byte[] GetCategoryIconImage(string Category)
        {
            byte[] ret = null;
            try
            {
                // Single quotes are doubled to escape them inside the DataTable filter expression,
                // e.g. "it's" becomes Category='it''s'; a null category becomes an empty string.
                // If the table was never created, Select throws here and null is returned.
                DataRow[] drTemp = m_dtCategoryAndIcon.Select("Category='" + (Category ?? string.Empty).Replace("'", "''") + "'");

                // Only the first matching row is used, so duplicate category rows from the loader
                // do no harm.
                if (drTemp != null && drTemp.Length > 0)
                {
                    if (drTemp[0] != null)
                    {
                        // The icon is read from disk on every call; a missing or unreadable file
                        // throws, is logged, and yields null.
                        ret = File.ReadAllBytes(Convert.ToString(drTemp[0]["IconPath"]));
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("DocumentHexViewPresenter", "GetCategoryIconImage", ex);
            }
            return ret;
        }
        /// <summary>
        /// To Load the Category and their Icon File Location
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadAttachmentCategoryAndIcon(string CategoryXmlFilePath)
        {
            FileProtection objFileProtection = null;
            XmlDocument objXmlDocument = null;
            XmlNodeList objXmlNodeList = null;            

            try
            {
                // A missing file raises an exception caught just below, so the table stays empty
                // and every later icon lookup returns null.
                if (File.Exists(CategoryXmlFilePath))
                {                    
                    // The file content is decrypted to an XML string before parsing; an empty
                    // result loads nothing and logs nothing.
                    objFileProtection = new FileProtection();
                    // Load the XML File
                    string strXML = objFileProtection.DecryptXMLFile(CategoryXmlFilePath);
                    if (!string.IsNullOrEmpty(strXML))
                    {
                        objXmlDocument = new XmlDocument();
                        // Malformed XML throws here and is logged by the outer catch.
                        objXmlDocument.LoadXml(strXML);
                        // Get the list of Nodes by the Tag 'Category'
                        objXmlNodeList = objXmlDocument.GetElementsByTagName("Category");
                        // Having no Category elements is treated as an error.
                        if ((objXmlNodeList == null) || (objXmlNodeList.Count == 0))
                        {
                            throw new Exception("Tag Category could not be found in Category Xml File");
                        }

                        // Loop through the Nodes and load all the Categories
                        // This will help us to load icons of the various file categories e.g. Audio, Image etc.
                        foreach (XmlNode objXmlNode in objXmlNodeList)
                        {
                            try
                            {
                                // A Category with no child nodes adds no row at all; rows come
                                // only from its children.
                                if (objXmlNode.HasChildNodes)
                                {
                                    foreach (XmlNode subXmlNode in objXmlNode.ChildNodes)
                                    {
                                        // A child named like a sub-category adds a row from its
                                        // own name and icon attributes. Any other child adds a row
                                        // from the parent Category's attributes, so a Category
                                        // with three such children adds three identical rows.
                                        if (subXmlNode.Name == MessageClass.Attachment.Sub_Category)
                                        {
                                            // The name is lowercased, and the icon path is the
                                            // assembly folder plus "\Images\" plus the Icon
                                            // attribute. For example, folder C:\App and Icon
                                            // "audio.png" give "C:\App\Images\audio.png";
                                            // ImageIndex is left null.
                                            m_dtCategoryAndIcon.Rows.Add(new object[] { Convert.ToString(subXmlNode.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value).ToLower(),
                                                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Images\\" + Convert.ToString(subXmlNode.Attributes["Icon"].Value), null });
                                        }
                                        else
                                        {
                                            m_dtCategoryAndIcon.Rows.Add(new object[] { Convert.ToString(objXmlNode.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value).ToLower(),
                                                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Images\\" + Convert.ToString(objXmlNode.Attributes["Icon"].Value), null });
                                        }

                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A Category node with a missing attribute is logged and its
                                // remaining children are skipped, while other Category nodes still
                                // load.
                                MainUserControl.LogError("DocumentHexViewPresenter", "LoadAttachmentCategoryAndIcon[foreach]", ex);
                            }
                        }

                    }
                }                
                else
                {
                    throw new Exception("Attachment category and icon file could not be found at location '" + CategoryXmlFilePath + "'");
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("DocumentHexViewPresenter", "LoadAttachmentCategoryAndIcon", ex);
            }
            finally
            {
                objFileProtection = null;
                objXmlDocument = null;
                objXmlNodeList = null;                
            }
        }
        /// <summary>
        /// To Create a Blank DataTable that shall hold the Category and Icon Path
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void GetBlankCategoryIconDataTable()
        {
            try
            {
                // A new table replaces the previous one each time, dropping any rows loaded
                // before.
                m_dtCategoryAndIcon = new DataTable();
                DataColumn dataColumn_Category= new DataColumn();
                // Type.GetType("System.String") gives typeof(string), so all three columns hold
                // strings.
                dataColumn_Category.DataType = System.Type.GetType("System.String");
                dataColumn_Category.ColumnName = "Category";

                m_dtCategoryAndIcon.Columns.Add(dataColumn_Category);

                DataColumn dataColumn_Path = new DataColumn();
                dataColumn_Path.DataType = System.Type.GetType("System.String");
                dataColumn_Path.ColumnName = "IconPath";

                m_dtCategoryAndIcon.Columns.Add(dataColumn_Path);


                DataColumn dataColumn_Image = new DataColumn();
                dataColumn_Image.DataType = System.Type.GetType("System.String");
                // The loader always stores null here, so this column stays empty.
                dataColumn_Image.ColumnName = "ImageIndex";

                m_dtCategoryAndIcon.Columns.Add(dataColumn_Image);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("DocumentHexViewPresenter", "GetBlankCategoryIconDataTable", ex);
            }
        }

        #endregion

        #region Static Functions

        /// <summary>
        /// To Initialize the File Name
        /// </summary>
        /// <param name="FileName">File Name</param>
        /// <returns>Valid File Name</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string InitializeFileName(string FileName, bool CheckForExtensionInFileName)
        {
            try
            {
                // A null or empty name is returned as is, without ".eml".
                if (!string.IsNullOrEmpty(FileName))
                {
                    // To remove invalid chars from the File Name
                    FileName = RemoveInvalidCharsFromFileName(FileName);
                    FileName = FileName.TrimEnd('\0');

                    string strExtension = null;


                    // When true, an existing extension is replaced, e.g. "report.msg" becomes
                    // "report.eml"; when false, strExtension stays null and ".eml" is appended, so
                    // "report.msg" becomes "report.msg.eml".
                    if (CheckForExtensionInFileName)
                    {
                        strExtension = Path.GetExtension(FileName);

                        // if Extension is not Blank
                        if (!string.IsNullOrEmpty(strExtension))
                        {
                            FileName = Path.GetFileNameWithoutExtension(FileName);
                            FileName += ".eml";
                        }
                    }
                    else
                    {
                        strExtension = null;
                    }

                    // if Extension is null
                    if (string.IsNullOrEmpty(strExtension))
                    {                        
                        // Runs when there is no extension to replace, or when extension checking
                        // is off.
                        FileName += ".eml";
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("DocumentHexViewPresenter", "InitializeFileName", ex);
            }
            return FileName;
        }
        /// <summary>
        /// To Remove Invalid Chars From File Name</summary>
        /// <param name="filename">Windows File Name</param>
        /// <returns>File Name without Invalid Chars</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveInvalidCharsFromFileName(string filename)
        {
            string ret = filename;
            try
            {
                // Each character the platform rejects in file names is replaced with '_'. A null
                // name throws here, is logged, and null is returned.
                foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                {
                    ret = ret.Replace(c, '_');
                }
                // The limit applies after replacement and may cut off an extension;
                // InitializeFileName appends ".eml" afterwards, so its results can reach 254
                // characters.
                if (ret.Length > 250)
                {
                    ret = ret.Substring(0, 250);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("DocumentHexViewPresenter", "RemoveInvalidCharsFromFileName", ex);
            }
            return ret;
        }
        /// <summary>
        /// To Get the Extension of the File
        /// </summary>
        /// <param name="Embeded">Type of File (Embeded Object or Normal Attachment)</param>
        /// <param name="Extension">Extension of the File from the Attachment Object</param>
        /// <returns>Extension</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetExtensionForEmbededFile(bool Embeded, string Extension)
        {                     
            try
            {        
                // If the file is an Embedded Object without Extension
                // Use .eml as the Extension
                if (Embeded)
                {
                    if (string.IsNullOrEmpty(Extension))
                    {
                        
                        Extension = ".eml";
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("DocumentHexViewPresenter", "GetExtensionForEmbededFile", ex);
            }
            return Extension;
        }
        #endregion
    }
}
