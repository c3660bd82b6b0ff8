using TORTEZA.MailExaminerCommon;
using TORTEZA.Previewers.HtmlPreview;
using TORTEZA.SysMessagingItems;
using SelriVel.UI.MailPreview;
using DevComponents.DotNetBar.SuperGrid;
using Logger;
using GalneVan.Tools.SysDataGridView;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// 1. This class contains all common fucntionalities of MessagingPreviewList Widget control. (like adding columns, adding attachment object or Any Object(MessageClass) in Grid Rows etc.).
    /// 2. All these fucntionalities will be used on behalf of MessagingPreviewList Widget control thats why this class should be used as internal purpose by MessagingPreviewList Widget control only.
    /// </summary>
    class Common
    {
        string CLASS_NAME;

        /// <summary>
        /// This dictionary is used to keep a track of keys, at what point which functionality will be called.
        /// </summary>
        internal Dictionary<int, string> m_strShortcutKeys;

        /// <summary>
        /// Creates a grid and adds the columns for Attachment tab to it (only if the grid doesnt have any columns)
        /// </summary>
        /// <returns>Grid with the columns of Attachment tab</returns>
        internal SysDataGridView AddColumnsToAttachmentViewTabDataGrid()
        {
            // A new grid is built on every call, so each caller gets its own instance and the
            // column set below is never shared between grids.
            SysDataGridView l_objSysDataGridView = new SysDataGridView();
            try
            {
                if (l_objSysDataGridView.Columns.Count == 0)
                {
                    // One column is added per call, in this order. The checkbox and icon columns
                    // get an empty header text, while the extension and the two id-object columns
                    // reuse their internal constant name as the header.
                    DataStore.AddColumnsToDataGridView(MessageClass.constants.AttachmentsDTCols.SELECT_ALL, "", false, ColumnType.Checkbox, ref l_objSysDataGridView);
                    DataStore.AddColumnsToDataGridView(MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ICON, "", true, ColumnType.Image, ref l_objSysDataGridView);
                    DataStore.AddColumnsToDataGridView(MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME, ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_NAME, true, ColumnType.TextBox, ref l_objSysDataGridView);
                    DataStore.AddColumnsToDataGridView(MessageClass.constants.AttachmentsDTCols.MAIL_SUBJECT, ResourceFetcher.AttachmentsGridColDispNames.MAIL_SUBJECT, true, ColumnType.TextBox, ref l_objSysDataGridView);
                    DataStore.AddColumnsToDataGridView(MessageClass.constants.AttachmentsDTCols.EXTENSION, MessageClass.constants.AttachmentsDTCols.EXTENSION, false, ColumnType.TextBox, ref l_objSysDataGridView);
                    DataStore.AddColumnsToDataGridView(MessageClass.constants.AttachmentsDTCols.SOURCE_FILE_NAME, ResourceFetcher.AttachmentsGridColDispNames.SOURCE_FILE_NAME, false, ColumnType.TextBox, ref l_objSysDataGridView);
                    DataStore.AddColumnsToDataGridView(MessageClass.constants.AttachmentsDTCols.ATTACHMENT_SIZE, ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_SIZE, true, ColumnType.TextBox, ref l_objSysDataGridView);
                    DataStore.AddColumnsToDataGridView(MessageClass.constants.AttachmentsDTCols.Mail_ID_CLASS_OBJECT, MessageClass.constants.AttachmentsDTCols.Mail_ID_CLASS_OBJECT, false, ColumnType.TextBox, ref l_objSysDataGridView);
                    DataStore.AddColumnsToDataGridView(MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ID_CLASS_OBJECT, MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ID_CLASS_OBJECT, false, ColumnType.TextBox, ref l_objSysDataGridView);
                }
            }
            catch (Exception ex)
            {
                // If any add fails, the exception is logged and the grid is still returned,
                // holding only the columns added before the failure.
                MainUserControl.LogError(CLASS_NAME, "AddColumnsToAttachmentViewTabDataGrid", ex);
            }
            return l_objSysDataGridView;
        }

        /// <summary>
        /// Loads File extensions and their corresponding category from the attachment categories XML file and stores it into a dictionary
        /// </summary>
        /// <param name="p_dictCategoryAndExt">dictionary in which extension is Key and its respective category is its value</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void LoadFileExtensionsAndTheirCategory(ref Dictionary<string, string> p_dictCategoryAndExt)
        {
            FileProtection l_objFileProtection = null;
            XmlDocument l_objXMLDoc = null;
            XmlNodeList l_objCategoryNodeList = null;
            string l_strXmlDocContent = string.Empty;
            string l_strTempExtHolder = string.Empty;
            string l_strTempCatHolder = string.Empty;

            try
            {
                // The ref argument is always replaced with a fresh dictionary, so anything the
                // caller passed in is dropped. When the file is missing, decrypts to nothing or
                // fails to parse, the caller gets an empty dictionary rather than null.
                p_dictCategoryAndExt = new Dictionary<string, string>();

                if (File.Exists(MessageClass.Attachment.XML_File_PATH))
                {
                    l_objFileProtection = new FileProtection();
                    // The categories file is stored encrypted, so its text is read only through
                    // FileProtection. A null or empty result means no extensions are loaded.
                    l_strXmlDocContent = l_objFileProtection.DecryptXMLFile(MessageClass.Attachment.XML_File_PATH);

                    if (!string.IsNullOrEmpty(l_strXmlDocContent))
                    {
                        //Loads Xml file
                        l_objXMLDoc = new XmlDocument();
                        // Malformed XML throws here and is caught by the outer handler, which
                        // leaves the dictionary empty.
                        l_objXMLDoc.LoadXml(l_strXmlDocContent);

                        //Gets The List of Node 'Category'
                        l_objCategoryNodeList = l_objXMLDoc.GetElementsByTagName(MessageClass.Attachment.TAG_NAME);

                        if (l_objCategoryNodeList != null && l_objCategoryNodeList.Count > 0)
                        {
                            //gets each node one by one
                            foreach (XmlNode nodeCategory in l_objCategoryNodeList)
                            {
                                try
                                {
                                    // The tag name is compared case-insensitively. A category
                                    // without the display-name attribute is skipped entirely,
                                    // along with all its children.
                                    if (nodeCategory != null && nodeCategory.Name.ToLower() == MessageClass.Attachment.TAG_NAME.ToLower() && nodeCategory.Attributes[MessageClass.Attachment.DISPLAY_NAME] != null)
                                    {
                                        //check whether Node 'Category' has a child Node
                                        if (nodeCategory.HasChildNodes)
                                        {
                                            // Each Sub_Category child maps its own extensions to
                                            // the subcategory's display name. Every other child
                                            // re-reads the whole category's extensions under the
                                            // category's display name. That re-read runs once per
                                            // such child, and it does no harm because keys already
                                            // present are kept.
                                            foreach (XmlNode nodeCatChild in nodeCategory.ChildNodes)
                                            {
                                                if (nodeCatChild.Name == MessageClass.Attachment.Sub_Category)
                                                {
                                                    string subCategoryDisplayName, subCategoryIcon;
                                                    ArrayList Extensions;

                                                    // If the subcategory lacks a display name or an
                                                    // icon, Extensions comes back null and the add below
                                                    // does nothing.
                                                    GetSubCategoryDetails(nodeCatChild, out subCategoryDisplayName, out subCategoryIcon, out Extensions);

                                                    AddExtensionsAndTheirCategories(subCategoryDisplayName, Extensions, ref p_dictCategoryAndExt);
                                                }
                                                else
                                                {
                                                    ArrayList Extensions = GetExtensionsOfNode(nodeCategory);

                                                    AddExtensionsAndTheirCategories(nodeCategory.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value, Extensions, ref p_dictCategoryAndExt);
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure inside one category is logged and the loop moves
                                    // on to the next category, keeping what was already added.
                                    MainUserControl.LogError(CLASS_NAME, "LoadFileExtensionsAndTheirCategory[foreach]", ex);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadFileExtensionsAndTheirCategory", ex);
            }
            finally
            {
                l_objFileProtection = null;
                l_objXMLDoc = null;
                l_objCategoryNodeList = null;
                l_strXmlDocContent = null;
                l_strTempExtHolder = null;
                l_strTempCatHolder = null;
            }
        }

        /// <summary>
        /// Adds extensions and their corresponding categories in a dictionary
        /// </summary>
        /// <param name="Category">Category as a value</param>
        /// <param name="Extensions">Extensions as keys</param>
        /// <param name="p_dictCategoryAndExt">dictionary in which extension is Key and its respective category is its value</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddExtensionsAndTheirCategories(string Category, ArrayList Extensions, ref Dictionary<string, string> p_dictCategoryAndExt)
        {
            String methodName = "AddExtensionsAndTheirCategories";

            try
            {
                // A null or empty list leaves the dictionary untouched.
                if (Extensions != null && Extensions.Count > 0)
                {
                    foreach (string tempExt in Extensions)
                    {
                        string strCurrentExtension = tempExt;
                        try
                        {
                            // The first check uses the raw text and the second uses the normalised
                            // text. Either way, the category seen first for an extension wins and
                            // later ones are ignored.
                            if (!p_dictCategoryAndExt.ContainsKey(strCurrentExtension))
                            {
                                //it is possible that xml has any extension as ".docx, .docm" format. Instead of .docx only
                                //following code will take out only one extension from multiple extesions separated by ','
                                if (!string.IsNullOrEmpty(strCurrentExtension))
                                {
                                    // Only the part before the first comma is kept. For example,
                                    // "(.docx, .docm)" splits into "(.docx" and " .docm)", so only
                                    // .docx is mapped and .docm is dropped. Surrounding spaces are
                                    // not trimmed.
                                    if (strCurrentExtension.Contains(","))
                                    {
                                        string[] arrSplittedExtension = strCurrentExtension.Split(',');
                                        strCurrentExtension = arrSplittedExtension[0];
                                    }

                                    // TrimStart and TrimEnd remove every leading '(' and trailing
                                    // ')', so "(.docx" becomes ".docx".
                                    if (strCurrentExtension.StartsWith("("))
                                        strCurrentExtension = strCurrentExtension.TrimStart('(');

                                    if (strCurrentExtension.EndsWith(")"))
                                        strCurrentExtension = strCurrentExtension.TrimEnd(')');
                                }

                                // Keys arrive lowercased from GetExtensionsOfNode, and the
                                // dictionary uses the default case-sensitive comparer, so lookups
                                // must use lowercase extensions.
                                if (!p_dictCategoryAndExt.ContainsKey(strCurrentExtension))
                                    p_dictCategoryAndExt.Add(strCurrentExtension, Category);
                            }
                        }
                        catch (Exception)
                        {
                            //Do nothing. The extension is skipped and the next one is processed.
                            continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Gets details of sub category
        /// </summary>
        /// <param name="SubCategoryNode"></param>
        /// <param name="DisplayName"></param>
        /// <param name="Icon"></param>
        /// <param name="Extensions"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetSubCategoryDetails(System.Xml.XmlNode SubCategoryNode, out string DisplayName, out string Icon, out ArrayList Extensions)
        {
            // The out values start as null, so every early exit or caught exception reports "no
            // subcategory" to the caller.
            DisplayName = null; Icon = null; Extensions = null;

            try
            {
                if (SubCategoryNode != null)
                {
                    if (SubCategoryNode.Attributes[MessageClass.Attachment.DISPLAY_NAME] != null)
                    {
                        // Both the display name and the icon attributes are required. If either is
                        // missing, the subcategory yields no name and no extensions.
                        if (SubCategoryNode.Attributes[MessageClass.Attachment.ICON] != null)
                        {
                            DisplayName = SubCategoryNode.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value;
                            Icon = SubCategoryNode.Attributes[MessageClass.Attachment.ICON].Value;

                            if (SubCategoryNode.HasChildNodes)
                            {
                                Extensions = GetExtensionsOfNode(SubCategoryNode);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetSubCategoryDetails", ex);
            }
        }

        /// <summary>
        /// Gets extensions details of node
        /// </summary>
        /// <param name="node">XML Node</param>
        /// <returns>Extensions (='node' related Extensions) </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ArrayList GetExtensionsOfNode(System.Xml.XmlNode node)
        {
            // The list is never null. On a null node or any failure it comes back empty, or partly
            // filled.
            ArrayList Extensions = new ArrayList();

            try
            {
                if (node.HasChildNodes)
                {
                    foreach (System.Xml.XmlNode tempNode in node.ChildNodes)
                    {
                        if (tempNode.Name == MessageClass.Attachment.Extension)
                        {
                            // The duplicate check uses the raw text while the list stores
                            // lowercase. ".DOC" appearing twice can therefore be added twice; the
                            // dictionary insert later drops the repeat.
                            if (!Extensions.Contains(tempNode.InnerText))
                            {
                                //tempNode.InnerText=".doc",".txt" etc
                                if (!string.IsNullOrEmpty(tempNode.InnerText))
                                {
                                    // Extensions are stored lowercased, which defines the key
                                    // casing of the extension dictionary.
                                    Extensions.Add(tempNode.InnerText.ToLower());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetExtensionsOfNode", ex);
            }
            return Extensions;
        }

        /// <summary>
        /// Inserts values in passed DataRow using Column Name. 
        /// </summary>
        /// <param name="p_dataRow">DataRow in which values are to be inserted</param>
        /// <param name="p_objToInsertWithAllValues">Object that have all properties/data of this widget to show in grid. That property's value should be inserted</param>
        /// <param name="p_objWithPartialValues">
        /// Object that have partial properties/data of this widget to show in grid. 
        /// That property's value is to be inserted in passed row, AND onject p_objToInsertWithAllValues is null OR does 
        /// not have that prpoperty of requested name.
        /// </param>
        /// <returns> true: if successfully inserted new row </returns>
        internal bool InsertValuesInDataTableRow(ref DataRow p_dataRow, object p_objToInsertWithAllValues, object p_objWithPartialValues)
        {
            object objToInsertIfRemains = null;

            try
            {
                objToInsertIfRemains = p_objWithPartialValues;

                //loop all through columns of datatable
                foreach (DataColumn dataColumn in p_dataRow.Table.Columns)
                {
                    // The column name doubles as the member name looked up by reflection. Renaming
                    // a column or a field/property breaks the match silently, and that column just
                    // stays unfilled.
                    string propertyName = dataColumn.ColumnName;
                    try
                    {
                        string value = null;

                        // Only public fields are read from the all-values object, and only public
                        // properties from the partial object. A member of the wrong kind is not
                        // found.
                        if (p_objToInsertWithAllValues != null)
                            value = tryGetFieldValue(p_objToInsertWithAllValues, propertyName); // super class first as having all details

                        // An empty string counts as "no value", so a field holding "" is
                        // overridden by the partial object's property of the same name.
                        if (string.IsNullOrEmpty(value))
                            value = tryGetPropertyValue(objToInsertIfRemains, propertyName); // sub class
                        

                        //if got some value then insert in corresponding column
                        if (!string.IsNullOrEmpty(value))
                            p_dataRow[dataColumn] = value;
                    }
                    catch (Exception ex)
                    {
                        // One failing column is logged and the remaining columns are still filled.
                        MainUserControl.LogError(CLASS_NAME, "InsertValuesInDataTableRow:  dataColumn: " + propertyName, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InsertValuesInDataTableRow", ex);
                // False is returned only when the loop itself fails, for example when p_dataRow is
                // null. Per-column failures still end in true.
                return false;
            }
            finally { objToInsertIfRemains = null; p_objWithPartialValues = null; }

            return true;
        }

        /// <summary>
        /// This virtual method is overriden by child classes. It is used to show check boxes in rows (if any) based on its selection
        /// </summary>
        /// <param name="p_objToInsertWithAllValues">object which has function to check selection of mail/attachment</param>
        /// <returns>Boolean (returns false here) showing whether check boxes to be checked or not (based on its selection)</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool getCheckBoxValue(object p_objToInsertWithAllValues)
        {
            try
            {
                // The base class never checks any row. Subclasses override this to report the real
                // selection.
                return false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "getCheckBoxValue", ex);
                return false;
            }
            finally
            {
                p_objToInsertWithAllValues = null;
            }
        }

        /// <summary>
        /// This method is used to get corresponding value of passed property fron passed object
        /// </summary>
        /// <param name="p_objectToInsert">object from which corresponding property's value to be get</param>
        /// <param name="p_propertyName">corresponding property name for which value is requested</param>
        /// <returns>String value of requested property value</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual string tryGetPropertyValue(object p_objectToInsert, string p_propertyName)
        {
            string value = null;
            try
            {
                // GetProperty returns null for a null object, so a null partial object simply
                // yields null here.
                PropertyInfo propertyInfo = GetProperty(p_objectToInsert, p_propertyName);

                if (null != propertyInfo && string.Equals(p_propertyName, propertyInfo.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // Convert.ToString turns a null property value into an empty string, which the
                    // caller treats the same as a missing value.
                    value = Convert.ToString(propertyInfo.GetValue(p_objectToInsert, null));
                }
            }
            catch (Exception ex)
            {
                // An ambiguous name, or an indexed property needing arguments, throws and is
                // logged; null is returned.
                MainUserControl.LogError(CLASS_NAME, "tryGetPropertyValue", ex);
            }
            return value;
        }

        /// <summary>
        /// This method is used to get corresponding value of passed field fron passed object
        /// </summary>
        /// <param name="p_objectToInsert">object from which corresponding field's value to be get</param>
        /// <param name="p_fieldName">corresponding field name for which value is requested</param>
        /// <returns>String value of requested field value</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual string tryGetFieldValue(object p_objectToInsert, string p_fieldName)
        {
            string value = null;
            try
            {
                // Type.GetField with only a name finds public members and matches
                // case-sensitively. A null object throws here, and that is logged with null
                // returned.
                FieldInfo fieldInfo = p_objectToInsert.GetType().GetField(p_fieldName);
                if (null != fieldInfo && string.Equals(p_fieldName, fieldInfo.Name, StringComparison.OrdinalIgnoreCase))
                {
                    value = Convert.ToString(fieldInfo.GetValue(p_objectToInsert));
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "tryGetFieldValue", ex);
            }
            finally { }
            return value;
        }

        /// <summary>
        /// This method is used to generates uniue folder ID for folders of different mailboxes and readers.
        /// Sets uses this folder id to maintain cashe of readers and folders for which requested folder
        /// is changed etc.
        /// </summary>
        /// <param name="p_objFolderID">Foldr ID object corresponding to which folder id to be generated</param>
        /// <returns>unique folder id made of reader id, mailbox id and folder id</returns>
        internal string GetUniqueFolderID(FolderID p_objFolderID)
        {
            string uniqueFolderID = null;
            try
            {
                // The key joins reader id, mailbox id and folder id with underscores, e.g. reader
                // "R1", mailbox "M2", folder "F3" gives "R1_M2_F3". A null part becomes empty
                // ("R1__F3"). The parts are not escaped, so keys stay unique only while the ids
                // hold no underscore.
                uniqueFolderID = p_objFolderID.m_objMailboxId.m_strReaderID + "_" + p_objFolderID.m_objMailboxId.m_strMailboxID + "_" + p_objFolderID.m_strFolderID;
            }
            catch (Exception ex)
            {
                // A null folder id or mailbox id throws and is logged, and the method then returns
                // null.
                MainUserControl.LogError(CLASS_NAME, "GetUniqueFolderID", ex);
            }

            return uniqueFolderID;
        }

        /// <summary>
        /// This method is used to check at runtime that whether passed object have passed proepety or not
        /// </summary>
        /// <param name="objectToCheck">object whose propert to be checked</param>
        /// <param name="propertyName">Porperty name which is to be checked</param>
        /// <returns>true, if propert exist; false, otherwise</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool HasProperty(object objectToCheck, string propertyName)
        {
            try
            {
                // Missing, null-object and ambiguous lookups all report false.
                return GetProperty(objectToCheck, propertyName) != null;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "HasProperty", ex);
                return false;
            }
        }

        /// <summary>
        /// This method is used to get property info from passed object
        /// </summary>
        /// <param name="objectToCheck">object whose properties are required</param>
        /// <param name="propertyName">Property name for which property info is required</param>
        /// <returns>returns PropertyInfo if requested property exists, otherwise returns null</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PropertyInfo GetProperty(object objectToCheck, string propertyName)
        {
            try
            {
                if (objectToCheck == null)
                    return null;

                Type objectType = objectToCheck.GetType();
                // The lookup is public-only and case-sensitive. Several properties sharing the
                // name raise an ambiguity exception, which is logged, and null is returned.
                return objectType.GetProperty(propertyName);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetProperty", ex);
                return null;
            }
        }

        public Common()
        {
            CLASS_NAME = "Common Class";
            // The shortcut map starts empty and is filled by the widget, keyed by int.
            m_strShortcutKeys = new Dictionary<int, string>();
        }
    }
}
