/*
 * Turns one contact item into an HTML page of labelled property rows and saves it, with the item's
 * attachments, under a destination folder. The constructor loads a table of property names,
 * display names and visibility flags from an encrypted XML file beside the assembly. SaveContact
 * then reads the contact's public properties by reflection and keeps those the table marks
 * visible. It writes the markup to a temporary file, resolves a final path through
 * GetShortFilePathIfExceedsLongPath, saves the attachments and copies the page into place.
 * Disk-full conditions raise eDriveFullInfo, and moving an over-long path into the issue folder
 * raises onExportFileNameChanged while m_isRaiseLongFilePath is set; most methods log failures and
 * return a default rather than throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml;
using System.Diagnostics;
using System.Net;
using TORTEZA.MessagingHelper;

namespace HtmlWriter2
{
    /// <summary>
    /// An instance holds the property table, loaded once in the constructor, and the
    /// m_isRaiseLongFilePath flag, which later calls read and change, so consecutive calls on one
    /// instance share that state.
    /// </summary>
    internal class ContactsToHtml
    {
        /// <summary>
        /// Signature of eDriveFullInfo; it carries no arguments, so a handler learns only that some
        /// write hit a full disk, not which file.
        /// </summary>
        public delegate void ExportDriveFullInfo();

        /// <summary>
        /// Signature of onExportFileNameChanged; the argument's OriginalFileName is the path before
        /// shortening and ChangedFileName is the folder the shortened file goes into, not the full
        /// new file path.
        /// </summary>
        public delegate void ExportFileNameChanged(TORTEZA.Writer.ExportFileInfo p_exportFileNameChangedInfo);

        private bool m_diskFullInfo = true;

        /// <summary>
        /// Gates onExportFileNameChanged. SaveAllAttachmentsToDestFolder clears it before each
        /// attachment path it resolves, and GetShortFilePathIfExceedsLongPath sets it back to true
        /// on every exit, so each clearing silences only the next path resolution; the contact's
        /// own HTML path, resolved while the flag is true, can still raise the event.
        /// </summary>
        private bool m_isRaiseLongFilePath = true;

        /// <summary>
        /// Raised through raiseEvent when a directory creation fails with a disk-full code or a
        /// save fails with a not-enough-space message.
        /// </summary>
        public event ExportDriveFullInfo eDriveFullInfo;

       /// <summary>
       /// Raised only from GetShortFilePathIfExceedsLongPath, when a path over 242 characters is
       /// redirected into the issue folder under a non-empty ShortFolderPath.
       /// </summary>
       public event ExportFileNameChanged onExportFileNameChanged;
               
        /// <summary>
        /// dictionary for contact properties
        /// </summary>
        private Dictionary<string, PropertyDetails> m_ContactsProperties = new Dictionary<string, PropertyDetails>();
       
        /// <summary>
        /// Sets up log4net from the application configuration before anything logs, then loads the
        /// property table once; a missing or undecryptable file leaves the table empty, and
        /// SaveContact then emits no property rows, only the subject heading.
        /// </summary>
        public ContactsToHtml()
        {
            //Configure log4net
            log4net.Config.XmlConfigurator.Configure();
            
            // If getApplicationPath fails it returns its placeholder text instead of a directory,
            // so this lookup finds no file and the table stays empty.
            m_ContactsProperties = GetPropertyDetailsFromXMLFile(string.Concat(getApplicationPath(), "\\XML\\ContactProperties.xml"));
            
        }
        
        /// <summary>
        /// Gets PropertyDetails from XML
        /// </summary>
        internal Dictionary<string, PropertyDetails> GetPropertyDetailsFromXMLFile(string XmlFilePath)
        {
            // Decrypts the file with FileProtection, parses it and turns each Property element
            // that carries Name, DisplayName and ShowInPDF attributes into a PropertyDetails keyed
            // by Name; elements missing any of the three are skipped. A missing file, empty
            // decrypted text or a parse error yields an empty or partly filled dictionary instead
            // of an exception.
            XmlDocument doc = null;
            Dictionary<string, PropertyDetails> m_dictDetails = new Dictionary<string, PropertyDetails>();
            bool propVal = true; //False: Hide property in generated PDF, True: Show property in generated PDF
            try
            {
                string path = XmlFilePath;

                //check for file's existence
                if (File.Exists(path))
                {
                    TORTEZA.MailExaminerCommon.FileProtection fileProtect = new TORTEZA.MailExaminerCommon.FileProtection();
                    string DecryptedTxt = fileProtect.DecryptXMLFile(XmlFilePath);

                    if (!String.IsNullOrEmpty(DecryptedTxt))
                    {
                        doc = new XmlDocument();
                        doc.LoadXml(DecryptedTxt);
                        
                        //get all property list from xml
                        XmlNodeList lstProperty = doc.GetElementsByTagName("Property");
                        if (lstProperty != null && lstProperty.Count > 0)
                        {
                            foreach (XmlNode node in lstProperty)
                            {
                                // Per-element catch: a node that fails is logged and the loop
                                // carries on with the rest.
                                try
                                {
                                    //verify xml attributes
                                    if (node.Attributes["Name"] != null && node.Attributes["DisplayName"] != null && node.Attributes["ShowInPDF"] != null)
                                    {
                                        PropertyDetails p_ItemDetails = new PropertyDetails();
                                        p_ItemDetails.Name = node.Attributes["Name"].Value;
                                        p_ItemDetails.DisplayName = node.Attributes["DisplayName"].Value;

                                        // TryParse writes false when the text is not a boolean, so
                                        // a value such as "yes" hides the property; "True" or "
                                        // false " still parse because case and surrounding white
                                        // space are ignored.
                                        Boolean.TryParse(node.Attributes["ShowInPDF"].Value, out propVal);
                                        // ShowInPDF is stored as ShowInMSG, the flag SaveContact
                                        // tests before emitting a row.
                                        p_ItemDetails.ShowInMSG = propVal;
                                        // The first element with a given Name wins; later
                                        // duplicates are dropped silently.
                                        if (!m_dictDetails.ContainsKey(node.Attributes["Name"].Value))
                                        {
                                            m_dictDetails.Add(node.Attributes["Name"].Value, p_ItemDetails);
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    Message.ObjLogger.Error("ContactsToHtml->GetPropertyDetailsFromXMLFile :: while reading property from xml file");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("ContactsToHtml->GetPropertyDetailsFromXMLFile :: " ,ex);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            return m_dictDetails;
        }
       
        /// <summary>
        /// Get the current Application Path
        /// </summary>
        /// <returns> Application Path as string</returns>
        internal string getApplicationPath()
        {
            // Placeholder returned when the lookup throws; it is not a real directory, so paths
            // built from it point nowhere.
            string strAppPath = "getApplicationPath";
            try
            {
                // Location of the assembly holding this class, so the XML folder is found relative
                // to the binaries rather than the working directory.
                strAppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("ContactsToHtml->getApplicationPath :: " + ex.Message);
                Message.ObjLogger.Error("Stack Strace :: " + ex.StackTrace);

            }
            return strAppPath;
        }

        /// <summary>
        /// Forwards to eDriveFullInfo exactly as raiseEvent does; a throwing handler is logged
        /// rather than propagated.
        /// </summary>
        private void objMethods_eDriveFullInfo()
        {
            try
            {
                if (eDriveFullInfo != null)
                    eDriveFullInfo();
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("ContactsToHtml->objMethods_eDriveFullInfo :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Raises eDriveFullInfo when anyone is subscribed; handler exceptions are logged and
        /// swallowed so a failing subscriber cannot abort the save in progress.
        /// </summary>
        private void raiseEvent()
        {
            try
            {
                if (eDriveFullInfo != null)
                    eDriveFullInfo();
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("ContactsToHtml->raiseEvent :: "+ ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
        }


        /// <summary>
        /// Remove invalid characters from file names
        /// </summary>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            // Replaces each character the platform forbids in file names with an underscore,
            // including both slashes and the colon, e.g. "Smith: John?" becomes "Smith_ John_". A
            // null name makes Replace throw; the exception is logged and null is returned.
            string sanitisedNamePart = filename;
            try
            {

                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    sanitisedNamePart = sanitisedNamePart.Replace(c, '_');
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("ContactsToHtml->RemoveInvalidCharsFromFileName :: ", ex);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }


            return sanitisedNamePart;
        }


        /// <summary>
        /// Saves Contact 
        /// </summary>
        /// <returns>Returns true if exportingPDF succeeds</returns>
        internal bool SaveContact(TORTEZA.Writer.CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool f_diskFullInfo)
        {
            // Returns true only when the copy step finishes and SaveAllAttachmentsToDestFolder
            // reported success. Passing false for f_diskFullInfo skips both the attachment loop
            // and the copy, so nothing reaches the destination and the result is false, though
            // HtmlContent is still filled.
            bool bStatus = false;
            SavedFilePath = null;
            FileNameChanged = false;
            StringBuilder sb = null;
            byte[] bytearray = null;
            FileStream objFile = null;
            bool isLongFilePath = false;
            string destinationFile = null;
            Random rand = new Random();
            // The temporary file is named by a non-negative random number, e.g.
            // TempStorageFolderPath "C:\Tmp" gives "C:\Tmp\184723.html"; the finally block deletes
            // it whatever the outcome.
            string tempFileLoc = p_Params.TempStorageFolderPath + Path.DirectorySeparatorChar + rand.Next() + ".html";
            int imagesMaxTimesResizeForExceedMemoryException = 0;
            string errStr = "";
            try
            {
                destinationFile = RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);
                // Trailing backslashes are trimmed from the folder so exactly one separator is
                // used, e.g. "D:\Out\" and "John Smith" give "D:\Out\John Smith.html".
                SavedFilePath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + destinationFile + ".html";
                // The item must be a ContactItem; any other type throws here, the outer catch logs
                // it and the method returns false without writing anything.
                TORTEZA.SysMessagingItems.ContactItem ci = (TORTEZA.SysMessagingItems.ContactItem)p_Params.objGenericMsgItem;
                sb = new StringBuilder();
                // Rows follow the order in which reflection returns the public properties, which
                // is not guaranteed to match declaration order.
                PropertyInfo[] iProp = ci.GetType().GetProperties();
             
                // With page details, the font size, colour and family come from them; without, a
                // fixed Courier New / Arial size 4 font is used. In both cases the subject is
                // HTML-encoded before going into the heading.
                if (p_Params.pdfPageDetails != null)
                {
                    sb.Append("<html><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" +
                    p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\">");
                    sb.Append("<h1 align ='center'>" + WebUtility.HtmlEncode(ci.Subject) + "</h1>");
                    sb.Append("<body><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" +
                    p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\">");
                    sb.Append("<table border ='1' align ='center'>");
                }
                else
                {
                    sb.Append("<html><font face=\"Courier New,Arial\" size=4>");
                    sb.Append("<h1 align ='center'>" + WebUtility.HtmlEncode(ci.Subject) + "</h1>");
                    sb.Append("<body><font face=\"Courier New,Arial\" size=4>");
                    sb.Append("<table border ='1' align ='center'>");
                } 
                
               foreach (PropertyInfo item in iProp)
                {
                    try
                    {                        
                        string strPropName = item.Name;
                        // Case-sensitive substring test: any property whose name contains _ID,
                        // RTF, ICSPath or Attachments anywhere, such as "Contact_ID" or "RTFBody",
                        // never becomes a row, whatever the XML says.
                        if (!strPropName.Contains("_ID") && !(strPropName.Contains("RTF")) && !(strPropName.Contains("ICSPath")) && !(strPropName.Contains("Attachments")))
                        {
                            object obj = ci.GetType().GetProperty(strPropName).GetValue(ci, null);
                            // An empty Body is filled from RTFBody converted to HTML; if the
                            // conversion throws, obj stays null and the Body row is omitted. The
                            // converted text then goes through the same HtmlEncode as every other
                            // value, so its markup is shown as text.
                            if (strPropName.Equals("Body") && ci.Body == null && ci.RTFBody != null)
                            {
                                try
                                {
                                    TORTEZA.MessagingHelper.MailManipulator mailManipulator = new TORTEZA.MessagingHelper.MailManipulator();
                                    obj = mailManipulator.Convert_RTF_to_HTML_UsingAspose(ci.RTFBody);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // A row is emitted only when the value is non-null, the name is in the
                            // XML table and that entry's ShowInMSG is true; properties absent from
                            // the table are never shown.
                            if (!string.IsNullOrEmpty(strPropName) && obj != null && m_ContactsProperties.ContainsKey(strPropName) && m_ContactsProperties[strPropName].ShowInMSG)
                            {
                                if (obj.GetType().Name.Equals("DateTime"))
                                {
                                    // DateTime.MinValue comes back as null, so an unset date
                                    // produces no row because of the null check below.
                                    obj = GetDateTimeValue((DateTime)obj);
                                }
                                if (obj != null)
                                    AppendProperty(m_ContactsProperties[strPropName].DisplayName, ref sb, WebUtility.HtmlEncode(obj.ToString()), p_Params);

                            }
 
                        }
                    }
                    catch (Exception ex)
                    {
                        // Per-property catch: a getter that throws is logged and the remaining
                        // properties still produce rows.
                        Message.ObjLogger.Error("ContactsToHtml->SaveContact :: " + ex.Message);
                        Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
                    }
                }
                sb.Append("</table></html>");
                // Stored on the parameters before any file work, so the caller has the markup even
                // if writing or copying fails later.
                p_Params.HtmlContent = sb.ToString();
                try
                {
                    // Convert.ToByte throws OverflowException for any character above 255. Text
                    // wholly within that range is therefore written one byte per character, while
                    // a single character such as the euro sign makes the catch re-encode the
                    // entire page as UTF-8; é becomes the one byte 0xE9 in the first case and the
                    // two bytes C3 A9 in the second.
                    char[] myChar = sb.ToString().ToCharArray();
                    byte[] myByte = new byte[myChar.Length];
                    for (int i = 0; i < myChar.Length; i++)
                    {
                        byte val = Convert.ToByte(myChar[i]);
                        myByte[i] = val;
                    }
                    bytearray = myByte;
                }
                catch (Exception)
                {
                    bytearray = Encoding.UTF8.GetBytes(sb.ToString());
                }

                // The stream is disposed right after writing so the later File.Copy can read the
                // temporary file.
                objFile = new FileStream(tempFileLoc, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                objFile.Write(bytearray, 0, bytearray.Length);
                objFile.Dispose();
                objFile = null;
                bytearray = null;

                                
                //Call GetShortFilePathIfExceedsLongPath to get short file path
                imagesMaxTimesResizeForExceedMemoryException = 0;
                // May replace SavedFilePath with a numbered name if the file already exists, or
                // with a shortened path under the issue folder when it is over 242 characters.
                isLongFilePath = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref SavedFilePath);
                if (isLongFilePath) imagesMaxTimesResizeForExceedMemoryException = 0;
                // Attachments are saved before the HTML is copied, and their result becomes this
                // method's result if the copy succeeds.
                bool bAttachmentsSaved = SaveAllAttachmentsToDestFolder(p_Params, null, SavedFilePath, f_diskFullInfo);               
                // Sanitising happens after shortening, so the replaced characters do not change
                // the length computed there.
                SavedFilePath = RemoveInvalidCharsFromFilePath(SavedFilePath);
                // The body breaks on its first pass in every case, so this acts as a single
                // guarded attempt rather than a retry loop.
                while (f_diskFullInfo)
                {
                    try
                    {
                        // The temporary HTML is copied, overwriting any file at the target, only
                        // when no page details were given; with page details nothing is copied
                        // here and the status still follows the attachments.
                        if (p_Params.pdfPageDetails == null) File.Copy(tempFileLoc, SavedFilePath,true);

                        bStatus = bAttachmentsSaved;
                        break;
                    }
                    catch (Exception ex)
                    {
                        Message.ObjLogger.Error("ContactsToHtml->SaveContact :: ", ex);
                        Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                        // A message containing this text raises eDriveFullInfo; every failure,
                        // disk-full or not, ends the attempt with false.
                        if (ex.Message.Contains("There is not enough space on the disk"))
                        {
                             raiseEvent();
                            bStatus = false;
                            break;
                        }
                        bStatus = false;
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("ContactsToHtml->SaveContact :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            finally
            {
                // Runs even after a failure, so no temporary page is left behind.
                if (File.Exists(tempFileLoc))
                    File.Delete(tempFileLoc);
                sb = null;
                rand = null;
            }

            return bStatus;
        }



        /// <summary>
        /// Injects a "/" before the closing bracket of META and IMG tags.
        /// </summary>
        /// <param name="html">The html to inject into</param>
        /// <returns>the html with the tags injected</returns>
        private string ProcessTags(string html)
        {
            // Inserts "/" just before the '>' of each META tag and then of each IMG tag found
            // after it, searching case-insensitively from the end of the previous match; e.g.
            // "<META a><IMG b>" becomes "<META a/><IMG b/>". Each loop continues while the text
            // from the last '>' onward still holds the uppercase word. If a lookup fails, the
            // exception is logged and the text processed so far is returned; null or empty input
            // comes back unchanged.
            const string inj = "/";
            string workingCopy = html;
            int beginder = 0;
            int endder = 0;
            try
            {

                if (String.IsNullOrEmpty(html)) return html;

                //inject content
                while (workingCopy.Contains("META"))
                    {
                        beginder = html.IndexOf("meta", endder, StringComparison.OrdinalIgnoreCase);
                        endder = html.IndexOf(">", beginder, StringComparison.OrdinalIgnoreCase);
                        workingCopy = html.Substring(endder);
                        html = html.Insert(endder, inj);
                    }
                    workingCopy = html;
                    while (workingCopy.Contains("IMG"))
                    {
                        beginder = html.IndexOf("IMG", endder, StringComparison.OrdinalIgnoreCase);
                        endder = html.IndexOf(">", beginder, StringComparison.OrdinalIgnoreCase);
                        workingCopy = html.Substring(endder);
                        html = html.Insert(endder, inj);
                    }
               
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error(ex.Message + "\n" + ex.StackTrace);
            }
            return html;
        }

        
        /// <summary>
        /// Returns null for DateTime.MinValue, which marks an unset date, and otherwise the value
        /// formatted with the current culture's default date and time pattern.
        /// </summary>
        private object GetDateTimeValue(DateTime objDateTime)
        {
            string objValue = null;
            try
            {
                //Checks for localtime month=1 day=1 year=1 1:00:00 am
                if (objDateTime == DateTime.MinValue)
                {
                    objValue = null;
                }
                else
                {
                    objValue = Convert.ToString(objDateTime);
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("ContactsToHtml->GetDateTimeValue :: " +ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            return objValue;
        }

        /// <summary>
        /// Appends one table row: the display name in bold followed by a colon, then the value.
        /// Callers pass the value already HTML-encoded; the name is written as given. With page
        /// details, both cells are wrapped in a font tag carrying the same size, colour and family
        /// as the page heading.
        /// </summary>
        internal void AppendProperty(string p_PropertyName, ref StringBuilder p_objbuild, string p_item, TORTEZA.Writer.CreateParams p_Params)
        {
            //creating the row
            
            if (p_Params.pdfPageDetails != null)
            {
                p_objbuild.Append("<tr><td style='vertical-align:top;'><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" +
                p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\"><b>" + p_PropertyName + 
                ":</b> </font></td>");
                p_objbuild.Append("<td><span style='word-wrap;'><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" +
                p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\">" + p_item + "</font></span></td>");
                p_objbuild.Append("</tr>");
            }
            else
            {                
                p_objbuild.Append("<tr><td style='vertical-align:top;'><b>" + p_PropertyName + ":</b> </td>");      
                p_objbuild.Append("<td><span style='word-wrap;'>" + p_item + "</span></td>");
                p_objbuild.Append("</tr>");
            }                                    
        }

        /// <summary>
        /// Returns the given text unchanged
        /// </summary>
        private string _FormatHtmlTag(string src)
        {
            return src;
        }

        /// <summary>
        /// Resolves the final path and returns true when it was over 242 characters. A path that
        /// already exists as a file is first renamed to the first free "name(n).ext". Paths of 242
        /// characters or fewer are otherwise kept. Longer ones are rebuilt in the issue folder
        /// under ShortFolderPath, created if missing, or in their own folder when ShortFolderPath
        /// is empty, with the name trimmed until the path without its extension fits. Null or empty
        /// input is returned as is with false.
        /// </summary>
        public bool GetShortFilePathIfExceedsLongPath(string ShortFolderPath, ref string DestinationFilePath)
        {

            bool bExceedsLongPath = false;
            string strShortFilePath = DestinationFilePath;
            string strFileName = null;
            string strFileExtention = null;
            try

            {
                if (!string.IsNullOrEmpty(strShortFilePath))
                {
                    //get file name from existing path                    
                    if (File.Exists(strShortFilePath))
                    {
                        //It changes source file path to create file with append number in string. for eg: abc(1).pdf
                        DestinationFilePath = CreateNewFileIsFileExistAlready(strShortFilePath);
                        strShortFilePath = DestinationFilePath;
                    }
                    // The name is everything after the last backslash; the split below takes the
                    // extension after the last dot.
                    strFileName = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);

                    #region try catch

                    try
                    {
                        // A name with no dot makes Substring throw before the extension is set, so
                        // the whole name is kept and the extension stays null, which adds nothing
                        // when concatenated; folder paths without a dot take this route.
                        strFileName = strFileName.Substring(0, strFileName.LastIndexOf('.'));
                        strFileExtention = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                    }
                    catch (Exception)
                    {
                    }

                    #endregion

                    //check if Source Path Length is Greater then 242 then set Exceed
                        if (DestinationFilePath.Length > 242)
                        {
                            bExceedsLongPath = true;
                        }

                    // The test counts the full path including the extension; e.g. a 200-character
                    // folder, a separator, a 60-character name and ".html" total 266 and take this
                    // branch.
                    if (bExceedsLongPath)
                    {
                        if ((ShortFolderPath == null) || (ShortFolderPath == ""))
                        {
                            ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                        }
                        else
                        {

                            // Creating the issue folder can fail; only the disk-full codes raise
                            // eDriveFullInfo, other IO errors are ignored and the path is still
                            // pointed into that folder.
                            if (!(Directory.Exists(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName)))
                            {
                                //create directory on destinationdrive
                                try
                                {
                                    Directory.CreateDirectory(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName);
                                }
                                catch (IOException ex)
                                {
                                    // The low 16 bits of the HRESULT carry the Win32 error code;
                                    // 39 and 112 are the codes this code treats as a full disk, as
                                    // its comment says.
                                    int errorCode = Marshal.GetHRForException(ex) & ((1 << 16) - 1);
                                    if (errorCode == 39 || errorCode == 112)
                                    {
                                        //'The disk is full'
                                        raiseEvent();
                                    }
                                }

                                
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;                                
                                // The change event fires whether or not the folder had to be
                                // created, unless an attachment save has cleared the flag.
                                if (m_isRaiseLongFilePath)
                                {
                                    TORTEZA.Writer.ExportFileInfo p_changeFileNameInfo = new TORTEZA.Writer.ExportFileInfo();
                                    p_changeFileNameInfo.OriginalFileName = strShortFilePath;
                                    p_changeFileNameInfo.ChangedFileName = ShortFolderPath;
                                    if (onExportFileNameChanged != null)
                                        onExportFileNameChanged(p_changeFileNameInfo);
                                }                                
                            }
                            else
                            {
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;                                
                                if (m_isRaiseLongFilePath)
                                {
                                    TORTEZA.Writer.ExportFileInfo p_changeFileNameInfo = new TORTEZA.Writer.ExportFileInfo();
                                    p_changeFileNameInfo.OriginalFileName = strShortFilePath;
                                    p_changeFileNameInfo.ChangedFileName = ShortFolderPath;
                                    if (onExportFileNameChanged != null)
                                        onExportFileNameChanged(p_changeFileNameInfo);
                                }
                            }

                        }


                        // The extension is left off here, so the length limit applies to folder
                        // plus name only.
                        strShortFilePath = ShortFolderPath.TrimEnd('\\') + "\\" + strFileName;

                        //File Name Count To remove File name to get complete path (Path Length less then 242)
                        int iFileCount = strFileName.Length;
                        if (strShortFilePath.Length > 242)
                        {
                            // Drops the last character of the name on each pass until the path
                            // fits or one character remains. Continuing the example in the
                            // original folder: 200 + 1 + 60 = 261, so the name is cut to 41
                            // characters for 242, and adding ".html" gives a final length of 247.
                            while (strShortFilePath.Length > 242)
                            {
                                if (iFileCount == 1)
                                {
                                    break;

                                }

                                strShortFilePath = ShortFolderPath.TrimEnd('\\') + "\\" + strFileName.Substring(0, iFileCount - 1);
                                iFileCount = iFileCount - 1;
                            }

                        }
                        else
                        {
                            DestinationFilePath = strShortFilePath + strFileExtention;
                        }


                        string strCompletePath = strShortFilePath + strFileExtention;

                        // The shortened name may collide with a file already in the target folder,
                        // so it gets the same numbered suffix treatment.
                        if (File.Exists(strCompletePath))
                        {
                            strCompletePath = CreateNewFileIsFileExistAlready(strCompletePath);
                            strShortFilePath = strCompletePath;
                        }
                        else
                            strShortFilePath = strShortFilePath + strFileExtention;
                    }
                    else
                    {
                        strShortFilePath = DestinationFilePath;
                    }

                }
                DestinationFilePath = strShortFilePath;
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("ContactsToHtml->GetShortFilePathIfExceedsLongPath :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }

            // Reset on every exit, including after an exception, so a suppression by
            // SaveAllAttachmentsToDestFolder lasts for one call only.
            m_isRaiseLongFilePath = true;

            return bExceedsLongPath;
        }

        /// <summary>
        /// Create File with Newname if File is Generated in Repeated Time
        /// </summary>
        /// <param name="p_strFilePath"> File Path</param>
        /// <returns>Retrun Unique File Name</returns>
        internal string CreateNewFileIsFileExistAlready(string p_strFilePath)
        {

            // Tries "name(1).ext", "name(2).ext" and so on in the same folder until one does not
            // exist, returning the input unchanged if it is already free; it only checks existence
            // and creates nothing. E.g. with "D:\Out\a.html" and "D:\Out\a(1).html" present, it
            // returns "D:\Out\a(2).html". The counter starts at 1 on every call, so an input of
            // "a(1).html" that exists becomes "a(1)(1).html".
            string p_strGotFileName = string.Empty;
            string p_strFolder = string.Empty;
            string p_strExtension = string.Empty;
            int i = 1;
            try
            {
                p_strGotFileName = Path.GetFileNameWithoutExtension(p_strFilePath);
                p_strFolder = Path.GetDirectoryName(p_strFilePath);
                p_strExtension = Path.GetExtension(p_strFilePath);
                while (File.Exists(p_strFilePath))
                {
                    p_strFilePath = p_strFolder + "\\" + p_strGotFileName + "(" + i++.ToString() + ")" + p_strExtension;
                }

            }
            catch (Exception)
            {
            }
            return p_strFilePath;
        }


        /// <summary>
        /// Saves each attachment into a folder named after DestinationFileNameWithoutExtension
        /// beside the HTML file, returning true when all were written or there were none. The loop
        /// body always breaks after one pass; if p_diskFullInfo is false, nothing is saved and true
        /// is returned. Any failure stops the remaining attachments and yields false.
        /// </summary>
        private bool SaveAllAttachmentsToDestFolder(TORTEZA.Writer.CreateParams p_Params, List<string> AttchList, string SavedFilePath, bool p_diskFullInfo)
        {
            bool isContinue = true; string extractFolder = null;
            FileStream objFile = null;
            bool isLongFilePath = false;
            try
            {
                while (p_diskFullInfo)
                {
                    try
                    {
                        if ((p_Params.objGenericMsgItem.Attachments != null)&& (p_Params.objGenericMsgItem.Attachments.Count > 0))
                        {
                            // Silences onExportFileNameChanged for the folder path resolved next;
                            // that call resets the flag, so it is cleared again for each
                            // attachment below.
                            m_isRaiseLongFilePath = false;
                            extractFolder = p_Params.DestinationFolderPath.TrimEnd('\\');

                            extractFolder = extractFolder + "\\" + p_Params.DestinationFileNameWithoutExtension;

                            // File.Exists is false for a directory, so an existing attachment
                            // folder of the same name is reused rather than numbered; only length
                            // shortening applies to it.
                            isLongFilePath = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref extractFolder);

                            extractFolder = RemoveInvalidCharsFromFilePath(extractFolder);                           

                            try
                            {
                                if (!Directory.Exists(extractFolder))
                                {
                                    try
                                    {
                                        Directory.CreateDirectory(extractFolder);
                                    }
                                    catch (IOException ex)
                                    {
                                        // Only the disk-full codes raise eDriveFullInfo; other IO
                                        // errors are not rethrown and processing moves on to the
                                        // attachments.
                                        isContinue = true;
                                        int errorCode = Marshal.GetHRForException(ex) & ((1 << 16) - 1);
                                        if (errorCode == 39 || errorCode == 112)
                                        {
                                            //'The disk is full'
                                            raiseEvent();
                                        }


                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Message.ObjLogger.Error("ContactsToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                            }
                            string filePath=null;
                            foreach (TORTEZA.SysMessagingItems.Attachment attach in p_Params.objGenericMsgItem.Attachments)
                            {
                                m_isRaiseLongFilePath = false;
                                filePath = null;
                                // Holds the extension of the attachment's file name; when it is
                                // empty, attach.Extension is appended, so "report" with Extension
                                // ".pdf" becomes "report.pdf".
                                string fileName = Path.GetExtension(attach.FileName);

                                if (!string.IsNullOrEmpty(fileName))
                                    filePath = extractFolder + "\\" + RemoveInvalidCharsFromFileName(attach.FileName);
                                else
                                    filePath = extractFolder + "\\" + RemoveInvalidCharsFromFileName(attach.FileName) + attach.Extension;

                                filePath = RemoveInvalidCharsFromFilePath(filePath);
                                // Each attachment path is numbered independently, so when an
                                // attachment named "x.ext" has already been written, a second one
                                // with that name becomes "x(1).ext".
                                isLongFilePath = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref filePath);


                                // Embedded items whose runtime type is Mail are converted rather
                                // than written as bytes: no extension or ".eml" gives an EML file,
                                // ".msg" gives an MSG file, and any other extension writes
                                // nothing. An embedded attachment with a null EmbeddedMessage
                                // throws here and ends the whole save with false.
                                if (attach.IsEmbeded && attach.EmbeddedMessage.GetType().ToString() == "TORTEZA.SysMessagingItems.Mail")
                                {
                                    TORTEZA.MessagingHelper.MailManipulator mailManipulator = new TORTEZA.MessagingHelper.MailManipulator();
                                    if (String.IsNullOrEmpty(attach.Extension) || attach.Extension.ToLower() == ".eml")
                                    {
                                        TORTEZA.SysMessagingItems.Mail email = (TORTEZA.SysMessagingItems.Mail)attach.EmbeddedMessage;
                                        mailManipulator.convertEmailItemToEml(ref email, filePath, filePath);
                                    }
                                    else if (String.IsNullOrEmpty(attach.Extension) || attach.Extension.ToLower() == ".msg")
                                    {
                                        TORTEZA.SysMessagingItems.Mail email = (TORTEZA.SysMessagingItems.Mail)attach.EmbeddedMessage;
                                        mailManipulator.convertEmailItemToMsg(ref email, filePath, filePath);
                                    }
                                }
                                else
                                {                                    
                                    // Raw bytes are written as is; a null AsArray leaves an empty
                                    // file at the path.
                                    using (objFile = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                                    {
                                        if (attach.AsArray != null)
                                        objFile.Write(attach.AsArray, 0, attach.AsArray.Length);
                                        
                                    }
                                }

                            }
                        }
                        isContinue = true;
                        break;
                    }
                    catch (Exception ex)
                    {
                        Message.ObjLogger.Error("ContactsToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                        Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                        // Same disk-full test as in SaveContact: the event is raised, and any
                        // failure ends processing with false, leaving earlier attachments on disk.
                        if (ex.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            isContinue = false;
                            break;
                        }
                        isContinue = false;
                        break;

                    }

                }
            }
            catch (Exception ex)
            {
                isContinue = false;
                Message.ObjLogger.Error("ContactsToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);

            }
            finally
            {
                if (objFile != null)
                {
                    objFile.Dispose();
                    objFile = null;
                }
            }

            return isContinue;
        }

        /// <summary>
        /// function to remove invalid field from the file path.
        /// </summary>
        /// <param name="p_strFilePath">file path that to be validated.</param>
        /// <returns>String containing valid characters.</returns>
        public string RemoveInvalidCharsFromFilePath(string p_strFilePath)
        {

            string sanitizedPath = p_strFilePath;
            string p_strRoot = null;
            string p_strFilePathOnly = null;



            try
            {
                // Splits at the first backslash: the part before it, such as the drive "D:", is
                // kept so its colon survives. The rest has invalid path characters plus * " ? / >
                // < : turned into underscores while backslashes stay, e.g. "D:\Out\a:b?.html"
                // becomes "D:\Out\a_b_.html". A null path, or one without a backslash, makes this
                // throw, and the method returns an empty string because both parts are still null.
                p_strRoot = p_strFilePath.Substring(0, p_strFilePath.IndexOf("\\", 0));
                p_strFilePathOnly = p_strFilePath.Substring(p_strFilePath.IndexOf("\\", 0));

                foreach (char c in Path.GetInvalidPathChars())
                {
                    p_strFilePathOnly = p_strFilePathOnly.Replace(c, '_');
                }
                p_strFilePathOnly = p_strFilePathOnly.Replace("*", "_");
                p_strFilePathOnly = p_strFilePathOnly.Replace("\"", "_");
                p_strFilePathOnly = p_strFilePathOnly.Replace("?", "_");
                p_strFilePathOnly = p_strFilePathOnly.Replace("/", "_");
                p_strFilePathOnly = p_strFilePathOnly.Replace(">", "_");
                p_strFilePathOnly = p_strFilePathOnly.Replace("<", "_");
                p_strFilePathOnly = p_strFilePathOnly.Replace(":", "_");
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("ContactsToHtml->RemoveInvalidCharsFromFilePath :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace ::" + ex.StackTrace);
            }

            return p_strRoot + p_strFilePathOnly;
        }
    }
}
