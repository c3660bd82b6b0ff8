/*
 * Renders a calendar appointment as an HTML table of its public properties and exports it, with
 * its attachments, to a destination folder. SaveCalendar builds the markup through reflection and
 * AppendProperty and writes it to a randomly named temporary file. It then fits the target path
 * with GetShortFilePathIfExceedsLongPath and the two sanitising methods, saves attachments through
 * SaveAllAttachmentsToDestFolder, and copies the temporary file into place. Disk-full conditions
 * are reported through eDriveFullInfo, and relocated long paths through onExportFileNameChanged.
 * The flag m_isRaiseLongFilePath is shared between calls: the attachment code clears it before
 * each path check, and the check sets it back to true when it returns.
 */
using System;
using System.Text;
using System.IO;
using TORTEZA.Writer;
using TORTEZA.SysMessagingItems;
using System.Collections.Generic;
using TORTEZA.MessagingHelper;

namespace HtmlWriter2
{
    /// <summary>
    /// Subscribe to both events before calling SaveCalendar, since they are raised during that
    /// call.
    /// </summary>
    class CalendarToHtml
    {
        #region Variables

        bool m_diskFullInfo;
        /// <summary>
        /// When true, GetShortFilePathIfExceedsLongPath raises onExportFileNameChanged on
        /// relocating a path; SaveAllAttachmentsToDestFolder clears it before each check, and the
        /// check resets it to true on exit.
        /// </summary>
        bool m_isRaiseLongFilePath;

        /// <summary>
        /// Signature of eDriveFullInfo, raised with no data when a write fails because the disk is
        /// full.
        /// </summary>
        public delegate void ExportDriveFullInfo();
        /// <summary>
        /// Signature of onExportFileNameChanged; the argument carries the path before relocation
        /// and the folder it was moved into.
        /// </summary>
        public delegate void ExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo);

        public event ExportDriveFullInfo eDriveFullInfo;
        public event ExportFileNameChanged onExportFileNameChanged;

        #endregion

        #region Constructor

        /* Constructor is for configure Logger*/
        public CalendarToHtml()
        {
            // Both flags start true, so a long destination path for the HTML file itself may raise
            // onExportFileNameChanged.
            m_diskFullInfo = true;
            m_isRaiseLongFilePath = true;
            // Reads the log4net configuration from the application's configuration file each time
            // an instance is created.
            log4net.Config.XmlConfigurator.Configure();
        }
        #endregion

        #region Event

        /// <summary>
        /// Forwards to eDriveFullInfo subscribers; the null check skips the call when nobody has
        /// subscribed, and an exception from a subscriber is logged and swallowed.
        /// </summary>
        private void objMethods_eDriveFullInfo()
        {
            try
            {
                if (eDriveFullInfo != null)
                eDriveFullInfo();
            }
            catch (Exception Ex)
            {
                Message.ObjLogger.Error("CalendarToHtml->objMethods_eDriveFullInfo :: ", Ex);
                Message.ObjLogger.Error(" StackTrace:: " + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Every disk-full branch in this class calls this method; with no subscribers nothing
        /// happens, and a subscriber's exception is logged rather than propagated.
        /// </summary>
        private void raiseEvent()
        {
            try
            {
                if (eDriveFullInfo != null)
                    eDriveFullInfo();
            }
            catch (Exception Ex)
            {
                Message.ObjLogger.Error("CalendarToHtml->raiseEvent :: " + Ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + Ex.StackTrace);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        ///  This method is for remove invalid charecter from file name and assign to new file name.
        /// </summary>
        /// <param name="filename">Name of file with invalid charecter.</param>
        /// <returns>Method returns new file name after removing invalid charecter.</returns>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            // Each character reported by Path.GetInvalidFileNameChars, including both directory
            // separators on Windows, becomes an underscore, e.g. "Q3: plan/notes" becomes "Q3_
            // plan_notes". A null name makes Replace throw, which is logged, and null is returned.
            string sanitisedNameAll = filename;
            try
            {
                foreach (char badChar in Path.GetInvalidFileNameChars())
                {
                    sanitisedNameAll = sanitisedNameAll.Replace(badChar, '_');
                }
            }
            catch (Exception Ex)
            {
                Message.ObjLogger.Error("CalendarToHtml->RemoveInvalidCharsFromFileName :: ",Ex);
                Message.ObjLogger.Error("StackTrace :: " + Ex.StackTrace);
            }
            return sanitisedNameAll;

        }


        /// <summary>
        /// This method is for generate a (.html) file of an appointment including all its properties,
        /// the attachments are saved to a folder beside the html file.
        /// </summary>
        /// <param name="p_Params">Parameters containing the appointment item, destination and temporary folders.</param>
        /// <param name="SavedFilePath">out parameter containing the path of the saved html file.</param>
        /// <param name="FileNameChanged">out parameter, always false.</param>
        /// <param name="f_diskFullInfo">If false nothing is copied to the destination.</param>
        /// <returns>true if the calendar was saved.</returns>
        internal bool SaveCalendar(CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool f_diskFullInfo)
        {
            // Stays false unless the copy loop below completes; it then takes the attachment
            // result, so a failed attachment makes the whole call report false.
            bool isSavedCalendar = false;
            SavedFilePath = null;
            FileNameChanged = false;
            StringBuilder objSb = null;
            byte[] data = null;
            FileStream outfile = null;
            string fileName = null;
            var objRandom = new Random();

            // The HTML is first written under a random integer name in the temporary folder, and
            // the finally block deletes it whatever the outcome.
            var fileNameIngoredLongpath = p_Params.TempStorageFolderPath + Path.DirectorySeparatorChar + objRandom.Next() + ".html";
            var i = 0;
            bool Path_Shorlened = false;
            try
            {
                // Only the file name is sanitised here; the folder part is cleaned later by
                // RemoveInvalidCharsFromFilePath, after any shortening.
                fileName = RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);
                // TrimEnd leaves exactly one backslash between folder and name, e.g. "C:\Out\" and
                // "Meeting" give "C:\Out\Meeting.html".
                SavedFilePath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + fileName + ".html";

                // The cast throws for any item that is not an AppointmentItem; the outer catch
                // logs it and the method returns false.
                var objAppt = (AppointmentItem)(p_Params.objGenericMsgItem);

                objSb = new StringBuilder();
                // Every public property of the item's runtime type is a candidate row, in the
                // order reflection returns them.
                System.Reflection.PropertyInfo[] p = objAppt.GetType().GetProperties();

                // With page details the fonts come from them; otherwise a fixed Courier New/Arial
                // size 4 font is used. AppendProperty makes the same choice for each row.
                if (p_Params.pdfPageDetails != null)
                {
                    objSb.Append("<html><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" + p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\">");
                    objSb.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(objAppt.Subject) + "</h1>");
                    objSb.Append("<body><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" + p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\">");
                    objSb.Append("<table border ='1' align ='center'>");
                }
                else
                {
                    objSb.Append("<html><font face=\"Courier New,Arial\" size=4>");
                    objSb.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(objAppt.Subject) + "</h1>");
                    objSb.Append("<body><font face=\"Courier New,Arial\" size=4>");
                    objSb.Append("<table border ='1' align ='center'>");
                }

                // Each property is handled in its own try block, so a getter that throws only
                // drops its own row.
                foreach (System.Reflection.PropertyInfo prop in p)
                {
                    try
                    {
                        string strPropName = prop.Name;
                        // Contains is case-sensitive: RTFBody and any name with _ID, ICSPath or
                        // Attachments are skipped, while Body stays. Attachments are exported as
                        // separate files instead.
                        if (strPropName.Contains("_ID") == false && strPropName.Contains("RTF") == false && strPropName.Contains("ICSPath") == false && strPropName.Contains("Attachments") == false) // ignore Entryid in Calender.
                        {
                            // The property is looked up again by name; if that lookup is ambiguous
                            // it throws, and the row is skipped through the catch below.
                            var Value = objAppt.GetType().GetProperty(strPropName).GetValue(objAppt, null);
                            // A missing plain body is replaced by the RTF body converted through
                            // MailManipulator; if the conversion throws, Value stays null and no
                            // Body row is written.
                            if (strPropName.Equals("Body") && objAppt.Body == null && objAppt.RTFBody != null)
                            {
                                try
                                {
                                    var objManipulator = new MailManipulator();
                                    Value = objManipulator.Convert_RTF_to_HTML_UsingAspose(objAppt.RTFBody);
                                }
                                catch (Exception) { }
                            }
                            // Value is boxed, so Equals compares it with DateTime.MinValue by
                            // value; a value of any other type compares false here.
                            if (Value != null && Value.Equals(DateTime.MinValue)) // unset dates are not printed.
                            {
                                Value = null;
                            }
                            // Only the converted RTF body is inserted unencoded, so its markup
                            // renders; every other value is HTML-encoded, e.g. "A & B" appears as
                            // "A &amp; B".
                            if (!string.IsNullOrEmpty(strPropName) && Value != null)
                                AppendProperty(strPropName, ref objSb, (strPropName.Equals("Body") && objAppt.Body == null && objAppt.RTFBody != null) ? Value.ToString() : System.Net.WebUtility.HtmlEncode(Value.ToString()), p_Params);
                        }
                    }
                    catch (Exception Ex)
                    {
                        Message.ObjLogger.Error("CalendarToHtml->SaveCalendar :: " + Ex.Message);
                        Message.ObjLogger.Error("StackTrace :: " + Ex.StackTrace);
                    }
                }

                objSb.Append("</table></html>");


                // The markup is also stored on the parameters object, even when pdfPageDetails is
                // set and no HTML file is copied to the destination.
                p_Params.HtmlContent = objSb.ToString();
                #region "Save File"
                // FileMode.Create overwrites any leftover file with the same random name.
                outfile = new FileStream(fileNameIngoredLongpath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                data = Encoding.UTF8.GetBytes(objSb.ToString());
                outfile.Write(data, 0, data.Length);
                // Disposed and then set to null right away, so the finally block does not dispose
                // it again.
                outfile.Dispose();

                outfile = null;
                data = null;
                #endregion  //!"Save File"

                // Runs after the temporary write; SavedFilePath may come back with a number in
                // brackets, moved to the issue folder, or shortened.
                Path_Shorlened = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref SavedFilePath);
                // The attachment folder is named from DestinationFileNameWithoutExtension, not
                // from the possibly relocated HTML path passed here.
                bool bAttachmentsSaved = SaveAllAttachmentsToDestFolder(p_Params, null, SavedFilePath, f_diskFullInfo);

                // Replaces invalid path characters after the drive part, so the out value is the
                // exact path the copy writes to.
                SavedFilePath = RemoveInvalidCharsFromFilePath(SavedFilePath);
                // Both the try and the catch end in a break, so the loop runs at most once; with
                // f_diskFullInfo false it is skipped and false is returned.
                while (f_diskFullInfo)
                {
                    try
                    {
                        // With page details no HTML file is copied to the destination; the result
                        // then depends only on the attachment save.
                        if (p_Params.pdfPageDetails == null)
                        {
                            File.Copy(fileNameIngoredLongpath, SavedFilePath, true);
                        }
                        isSavedCalendar = bAttachmentsSaved;
                        break;
                    }
                    catch (Exception Ex)
                    {
                        Message.ObjLogger.Error("CalendarToHtml->SaveCalendar :: ", Ex);
                        Message.ObjLogger.Error(" StackTrace:: " + Ex.StackTrace);

                        // Disk-full is recognised from the exception text; subscribers to
                        // eDriveFullInfo are notified before false is returned.
                        if (Ex.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            isSavedCalendar = false;
                            break;
                        }
                        else
                        {
                            isSavedCalendar = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Catches failures before the copy loop, such as a bad cast or a failed temporary
                // write; isSavedCalendar stays false.
                Message.ObjLogger.Error("CalendarToHtml->SaveCalendar :: " + Ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + Ex.StackTrace);
            }
            finally // Dispose / Destroy all objects
            {
                // Disposes the stream if writing failed between opening and disposing it, then
                // removes the temporary HTML whether or not the export succeeded.
                if (outfile != null)
                    outfile.Dispose();
                if (File.Exists(fileNameIngoredLongpath))
                    File.Delete(fileNameIngoredLongpath);
                objSb = null;
                objRandom = null;
            }

            return isSavedCalendar;

        }

        /// <summary>
        /// Builds a plainer version of the same table: fixed font, no date filtering, no RTF
        /// conversion, and values inserted without HTML encoding. The objSb argument is replaced by
        /// a new builder, which is returned, so the caller's builder is not written to.
        /// </summary>
        private StringBuilder HtmlProperties(CreateParams p_Params, StringBuilder objSb)
        {
            var objAppt = (AppointmentItem)(p_Params.objGenericMsgItem);

            objSb = new StringBuilder();
            System.Reflection.PropertyInfo[] p = objAppt.GetType().GetProperties();
            objSb.Append("<html><font face=\"Courier New,Arial\" size=4>");
            objSb.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(objAppt.Subject) + "</h1>");
            objSb.Append("<body>");
            objSb.Append("<table border ='1' align ='center'>");

            foreach (System.Reflection.PropertyInfo prop in p)
            {
                try
                {
                    string strPropName = prop.Name;
                    if (strPropName.Contains("_ID") == false && strPropName.Contains("RTF") == false && strPropName.Contains("ICSPath") == false && strPropName.Contains("Attachments") == false) // ignore Entryid in Calender.
                    {
                        var Value = objAppt.GetType().GetProperty(strPropName).GetValue(objAppt, null);
                        if (!string.IsNullOrEmpty(strPropName) && Value != null)
                        {
                            objSb.Append("<tr><td><b>" + strPropName + ":</b> </td>");
                            objSb.Append("<td>" + Value.ToString() + "</td>");

                            objSb.Append("</tr>");
                        }
                    }

                }
                catch (Exception Ex)
                {
                    Message.ObjLogger.Error("CalendarToHtml->SaveCalendar :: " + Ex.Message);
                    Message.ObjLogger.Error("StackTrace :: " + Ex.StackTrace);
                }
            }
            objSb.Append("</table></body></html>");
            return objSb;
        }

        /// <summary>
        /// This method is for appending one property as a table row to the html string,
        /// using the font settings of the pdf page details when they are given.
        /// </summary>
        /// <param name="p_PropertyName">String containing the property name</param>
        /// <param name="p_objbuild">string builder containing content to build html file.</param>
        /// <param name="p_item">String containing the property value.</param>
        /// <param name="p_Params">Parameters containing the pdf page details.</param>
        internal void AppendProperty(string p_PropertyName, ref StringBuilder p_objbuild, string p_item, CreateParams p_Params)
        {
            // The name and value are inserted verbatim, so encoding is the caller's job;
            // SaveCalendar encodes every value except a converted RTF body.
            if (p_Params.pdfPageDetails != null)
            {
                p_objbuild.Append("<tr><td style='vertical-align:top;'><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" + p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\"><b>" + p_PropertyName + ":</b> </font></td>");
                p_objbuild.Append("<td><span style='word-wrap;'><font size=" + p_Params.pdfPageDetails.Font_Size + " color=" + p_Params.pdfPageDetails.Font_Color + " face=\"" + p_Params.pdfPageDetails.Font_Family + "\">" + p_item + "</font></span></td>");
                p_objbuild.Append("</tr>");
            }
            else
            {
                // Without page details the cells take the font set in the document header.
                p_objbuild.Append("<tr><td style='vertical-align:top;'><b>" + p_PropertyName + ":</b> </td>");
                p_objbuild.Append("<td><span style='word-wrap;'>" + p_item + "</span></td>");
                p_objbuild.Append("</tr>");
            }
        }

        /// <summary>
        /// This method is for saving all attachments of the item into a folder named after the html file.
        /// Embedded mails are converted to eml or msg files.
        /// </summary>
        /// <param name="p_Params">Parameters containing the item and destination folder.</param>
        /// <param name="AttchList">Not used.</param>
        /// <param name="SavedFilePath">String containing the path of the html file.</param>
        /// <param name="p_diskFullInfo">If false nothing is saved.</param>
        /// <returns>returns false if saving the attachments failed.</returns>
        private bool SaveAllAttachmentsToDestFolder(CreateParams p_Params, List<string> AttchList, string SavedFilePath, bool p_diskFullInfo)
        {
            // Starts true, so an item without attachments reports success; each caught failure
            // sets it to false.
            bool result = true;
            string strdestPath = null;
            FileStream outfile = null;
            bool path_Shortened = false;
            try
            {
                // As in SaveCalendar, every branch ends in a break, so this runs once when
                // p_diskFullInfo is true; otherwise it is skipped and true is returned.
                while (p_diskFullInfo)
                {
                    try
                    {
                        // Nothing is created, not even the folder, when the list is null or empty.
                        if (p_Params.objGenericMsgItem.Attachments != null && p_Params.objGenericMsgItem.Attachments.Count > 0)
                        {
                            // Cleared before each call to GetShortFilePathIfExceedsLongPath,
                            // because that method sets the flag back to true when it returns.
                            m_isRaiseLongFilePath = false;   // No need to raise due to folder creation
                            strdestPath = p_Params.DestinationFolderPath.TrimEnd('\\');
                            // The folder shares the HTML file's base name, e.g. attachments for
                            // C:\Out\Meeting.html go into C:\Out\Meeting.
                            strdestPath = strdestPath + "\\" + p_Params.DestinationFileNameWithoutExtension;    // to corelate with atch folder on the same name as html file

                            path_Shortened = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref strdestPath); // this is check the length and shorten it if exceeds 


                            strdestPath = RemoveInvalidCharsFromFilePath(strdestPath);

                            
                            try
                            {
                                // Folder creation failures do not stop the method: a disk-full
                                // IOException raises eDriveFullInfo, other IOExceptions are
                                // ignored, and other exceptions are logged. A FileStream write
                                // into a missing folder then throws and is handled by the catch
                                // further down.
                                if (!Directory.Exists(strdestPath))
                                    Directory.CreateDirectory(strdestPath);
                            }
                            catch (IOException ioExp)
                            {
                                bool IsDisckFull = true;
                                // The low 16 bits of the HRESULT hold the Win32 error code, e.g.
                                // 0x80070070 masked with 0xFFFF gives 0x70.
                                int uErrCode = System.Runtime.InteropServices.Marshal.GetHRForException(ioExp) & ((1 << 16) - 1);
                                if (uErrCode == 0x27 || uErrCode == 0x70) // Note: 0x27 = ERROR_HANDLE_DISK_FULL(39) & 0x70 = ERROR_DISK_FULL(112)
                                {
                                    raiseEvent(); // DISK IS FULL
                                }
                            }
                            catch (Exception Ex)
                            {
                                Message.ObjLogger.Error("CalendarToHtml->SaveAllAttachmentsToDestFolder :: ", Ex);
                                Message.ObjLogger.Error(" StackTrace:: " + Ex.StackTrace);
                            }

                            string attachpath = null;
                            // Attachments are written in list order; the first one that throws
                            // stops the rest and makes the method return false.
                            foreach (var attch in p_Params.objGenericMsgItem.Attachments)
                            {
                                attachpath = null;
                                m_isRaiseLongFilePath = false; // No need to raise due to folder creation

                                #region Check and append the suitable  extension
                                // This assignment changes the attachment object itself, not just
                                // the name used here.
                                if (string.IsNullOrEmpty(attch.FileName)) // when attachments.Filename is null file not getting saved
                                    attch.FileName = "Untitled.eml";
                                var FileExt = Path.GetExtension(attch.FileName);
                                // The lower-cased runtime type name selects a default extension
                                // for item attachments; for any other type, attch.Extension keeps
                                // the value it already had.
                                var s = attch.GetType().ToString().ToLower();
                                if (s.Equals("torteza.sysmessagingitems.contactitem"))
                                    attch.Extension = ".Vcf";
                                else if (s.Equals("torteza.sysmessagingitems.appointmentitem"))
                                    attch.Extension = ".ics";
                                else if (s.Equals("torteza.sysmessagingitems.journalitem"))
                                    attch.Extension = ".eml";
                                else if (s.Equals("torteza.sysmessagingitems.taskitem"))
                                    attch.Extension = ".eml";
                                else if (s.Equals("torteza.sysmessagingitems.noteitem"))
                                    attch.Extension = ".eml";
                                #endregion

                                #region Save or Convert files
                                // An extension already in the file name wins; only a name without
                                // one gets attch.Extension, e.g. a contact named "Team" becomes
                                // "Team.Vcf" while "agenda.pdf" stays as it is.
                                if (!string.IsNullOrEmpty(FileExt))
                                    attachpath = strdestPath + "\\" + RemoveInvalidCharsFromFileName(attch.FileName);
                                else
                                    attachpath = strdestPath + "\\" + RemoveInvalidCharsFromFileName(attch.FileName) + attch.Extension;

                                // Cleans the folder part too, since only the name went through
                                // RemoveInvalidCharsFromFileName.
                                attachpath = RemoveInvalidCharsFromFilePath(attachpath);

                                // Also gives the target a number in brackets when a file of that
                                // name already exists, so two attachments with the same name do
                                // not overwrite each other.
                                path_Shortened = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref attachpath); // this is to ensure 260 characters is not exceeded and shorten it if it exceeds 

                                // An embedded Mail is rebuilt as an eml file when its extension is
                                // empty or .eml, and as an msg file when it is .msg; with any
                                // other extension nothing is written for it.
                                if (attch.IsEmbeded && ((object)attch.EmbeddedMessage).GetType().ToString() == "TORTEZA.SysMessagingItems.Mail")
                                {

                                    var objmanipulator = new MailManipulator();
                                    if (string.IsNullOrEmpty(attch.Extension) ||attch.Extension.ToLower() == ".eml")
                                    {
                                        var emailItem = (Mail)attch.EmbeddedMessage;
                                        objmanipulator.convertEmailItemToEml(ref emailItem, attachpath, attachpath);
                                    }
                                    else if (string.IsNullOrEmpty(attch.Extension) || attch.Extension.ToLower() == ".msg")
                                    {
                                        var emailItem = (Mail)attch.EmbeddedMessage;
                                        objmanipulator.convertEmailItemToMsg(ref emailItem, attachpath, attachpath);
                                    }
                                }
                                else
                                {
                                    // Any other attachment is written from its byte array; with a
                                    // null array an empty file is still created.
                                    using (outfile = new FileStream(attachpath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                                    {
                                        if (attch.AsArray != null)
                                            outfile.Write(attch.AsArray, 0, attch.AsArray.Length);
                                    }
                                }
                                #endregion
                            }
                        }
                        result = true;
                        break;
                    }
                    catch (Exception ex)
                    {
                        Message.ObjLogger.Error("CalendarToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                        Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                        // A disk-full message also notifies eDriveFullInfo; either way the
                        // remaining attachments are skipped and false is returned.
                        if (ex.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            result = false;
                            break;
                        }
                        else
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                result = false;
                Message.ObjLogger.Error("CalendarToHtml->SaveAllAttachmentsToDestFolder :: ", Ex);
                Message.ObjLogger.Error(" StackTrace:: " + Ex.StackTrace);
            }
            finally
            {
                if (outfile != null)
                {
                    outfile.Dispose();
                    outfile = null;
                }
            }
            return result;
        }

        /// <summary>
        /// If a file already exists at the destination path a numbered name is chosen.
        /// If the path is longer than 242 characters, the file is placed in the issue file folder
        /// below ShortFolderPath (or in its own folder when ShortFolderPath is empty) and its name
        /// is shortened until the path fits; the new location is reported through onExportFileNameChanged.
        /// </summary>
        /// <param name="ShortFolderPath">String containing the folder for shortened paths</param>
        /// <param name="DestinationFilePath">String containing destination path to file</param>
        /// <returns>returns true if the path was longer than 242 characters.</returns>
        public bool GetShortFilePathIfExceedsLongPath(string ShortFolderPath, ref string DestinationFilePath)
        {
            // Returns true when the path, after any renaming for an existing file, was over 242
            // characters, even if the shortened result still exceeds that length.
            bool path_Shortened = false;
            string destFilePath = DestinationFilePath;
            string fName = null;
            string fileExt = null;

            try
            {
                // A null or empty path is left unchanged, and false is returned.
                if (!string.IsNullOrEmpty(destFilePath))
                {
                    // An existing file first gets a numbered name, so the length test below
                    // applies to the name that will actually be used.
                    if (File.Exists(destFilePath)) //valid path for Intended Storage Location found. Examine files file name
                    {
                        DestinationFilePath = CreateNewFileIsFileExistAlready(destFilePath);
                        destFilePath = DestinationFilePath;
                    }
                    // Splits the last segment into base name and extension; fileExt is taken from
                    // the last dot anywhere in the path.
                    fName = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);
                    try
                    {
                        // For a name with no dot, LastIndexOf returns -1 and Substring throws; the
                        // empty catch keeps the whole name in fName and leaves fileExt null, which
                        // adds nothing when concatenated later.
                        fName = fName.Substring(0, fName.LastIndexOf('.'));
                        fileExt = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                    }
                    catch (Exception Ex)
                    {
                    }
                    // Example: a 250-character path sets the flag, while a path of 242 characters
                    // or fewer is returned unchanged through the else branch below.
                    if (DestinationFilePath.Length > 242) // compare total path( drive + path + ID + att-name +  \ + fileExtn ) length exceeds 242
                    {
                        path_Shortened = true;
                    }
                    if (path_Shortened == true)
                    {
                        // Without a short folder the file stays in its own folder and only its
                        // name is shortened; no rename event is raised in that case.
                        if (string.IsNullOrEmpty(ShortFolderPath))
                        {
                            ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                        }
                        else
                        {
                            // With a short folder the file moves into its IssueFileFolderName
                            // subfolder, created on first use; a disk-full failure raises
                            // eDriveFullInfo, and other IOExceptions are ignored.
                            if (!Directory.Exists(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName))
                            {
                                try
                                {
                                    Directory.CreateDirectory(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName);
                                }
                                catch (IOException ioExp)
                                {
                                    int uErrCode = System.Runtime.InteropServices.Marshal.GetHRForException(ioExp) & ((1 << 16) - 1);
                                    if (uErrCode == 0x27 || uErrCode == 0x70) // Note: 0x27 = ERROR_HANDLE_DISK_FULL(39) & 0x70 = ERROR_DISK_FULL(112)
                                    {
                                        raiseEvent(); // DISK IS FULL
                                    }
                                }
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;
                                // ChangedFileName receives the issue folder, not the final file
                                // path; OriginalFileName receives the path after any numbering
                                // above.
                                if (m_isRaiseLongFilePath)
                                {
                                    var exportFileNameChangedInfo = new ExportFileInfo();
                                    exportFileNameChangedInfo.OriginalFileName = destFilePath;
                                    exportFileNameChangedInfo.ChangedFileName = ShortFolderPath;
                                    if (onExportFileNameChanged != null)
                                        onExportFileNameChanged(exportFileNameChangedInfo);
                                }
                            }
                            else
                            {
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;
                                if (m_isRaiseLongFilePath)
                                {
                                    var exportFileNameChangedInfo = new ExportFileInfo();
                                    exportFileNameChangedInfo.OriginalFileName = destFilePath;
                                    exportFileNameChangedInfo.ChangedFileName = ShortFolderPath;
                                    if (onExportFileNameChanged != null)
                                        onExportFileNameChanged(exportFileNameChangedInfo);
                                }
                            }
                        }
                        // Rebuilds the path from the chosen folder and the base name without its
                        // extension; the extension is added back after shortening.
                        destFilePath = ShortFolderPath.TrimEnd('\\') + "\\" + fName;
                        var FilenameLen = fName.Length;
                        if (destFilePath.Length > 242)
                        {
                            // Removes one trailing character of the base name per pass until the
                            // path fits. Example: a 230-character folder plus a backslash and a
                            // 20-character name is 251 long, so nine characters are cut and the
                            // name keeps eleven.
                            while (destFilePath.Length > 242)
                            {
                                // Keeps at least one character of the name, so the result can
                                // still exceed 242 characters when the folder alone is too long.
                                if (FilenameLen == 1)
                                    break;
                                destFilePath = ShortFolderPath.TrimEnd('\\') + "\\" + fName.Substring(0, FilenameLen - 1);
                                FilenameLen--;
                            }
                        }
                        else
                            DestinationFilePath = destFilePath + fileExt;
                        // The shortened path gets its extension back and, if a file of that name
                        // exists, a numbered name instead.
                        var destfile = destFilePath + fileExt;
                        if (File.Exists(destfile)) //valid path for Intended Storage Location found. Examine files file name
                        {
                            destfile = CreateNewFileIsFileExistAlready(destfile);
                            destFilePath = destfile;
                        }
                        else
                            destFilePath = destFilePath + fileExt;
                    }
                    else
                    {
                        destFilePath = DestinationFilePath;
                    }
                }
                // The ref argument receives the final path from every branch of the try, including
                // the unchanged path when no shortening was needed.
                DestinationFilePath = destFilePath;
            }
            catch (Exception Ex)
            {
                Message.ObjLogger.Error("CalendarToHtml->GetShortFilePathIfExceedsLongPath :: ", Ex);
                Message.ObjLogger.Error(" StackTrace:: " + Ex.StackTrace);
            }
            // Restores the default, so the next call may raise onExportFileNameChanged unless its
            // caller clears the flag first.
            m_isRaiseLongFilePath = true;
            return path_Shortened;
        }

        /// <summary>
        /// This method is for finding a free file name: while the file exists a number in brackets is appended to its name.
        /// </summary>
        /// <param name="p_strFilePath">String cotaining full file path</param>
        /// <returns>returns new file path if file already exits.</returns>
        internal string CreateNewFileIsFileExistAlready(string p_strFilePath)
        {
            string _strReturnNewFile = string.Empty;
            string dirName = string.Empty;
            string FileName_WithoutExt = string.Empty;
            string extName = string.Empty;
            int FileCount = 1;

            try
            {
                // The parts are split once from the original path, so numbers never stack: if
                // a.html and a(1).html exist, C:\Out\a.html becomes C:\Out\a(2).html.
                FileName_WithoutExt = Path.GetFileNameWithoutExtension(p_strFilePath);
                _strReturnNewFile = Path.GetDirectoryName(p_strFilePath);
                extName = Path.GetExtension(p_strFilePath);
                // A path that does not exist is returned unchanged; otherwise the count rises from
                // 1 until a free name is found.
                while (File.Exists(p_strFilePath))
                {
                    p_strFilePath = _strReturnNewFile + "\\" + FileName_WithoutExt + "(" + FileCount++ + ")" + extName;

                }
            }
            catch (Exception)
            {
            }

            return p_strFilePath;
        }

        /// <summary>
        /// This method is for replacing invalid charecter into file path.
        /// </summary>
        /// <param name="p_strFilePath">String containing path with invalid charecter</param>
        /// <returns>returns new file path after removing all invalid path charecter from path.</returns>
        public string RemoveInvalidCharsFromFilePath(string p_strFilePath)
        {
            string _strReturn = p_strFilePath;
            string substr1 = null;
            string substr2 = null;

            // The first backslash separates the drive, e.g. "C:" from "\Out\a:b.html"; only the
            // remainder is cleaned, so the drive's colon survives while "a:b" becomes "a_b".
            try
            {
                // Get Drive name.
                substr1 = p_strFilePath.Substring(0, p_strFilePath.IndexOf("\\", 0));
                // Get Entire path except drive name.
                substr2 = p_strFilePath.Substring(p_strFilePath.IndexOf("\\", 0));

                foreach (char badChar in Path.GetInvalidPathChars())
                {
                    substr2 = substr2.Replace(badChar, '_');
                }

                // Replace characters that are not allowed in file names
                substr2 = substr2.Replace("*", "_");
                // Backslashes are not in this list, so folder separators survive, while these
                // characters are replaced in every segment after the drive.
                substr2 = substr2.Replace("\"", "_");
                substr2 = substr2.Replace("?", "_");
                substr2 = substr2.Replace("/", "_");
                substr2 = substr2.Replace(">", "_");
                substr2 = substr2.Replace("<", "_");
                substr2 = substr2.Replace(":", "_");
            }
            catch (Exception Ex)
            {
                Message.ObjLogger.Error("CalendarToHtml->RemoveInvalidCharsFromFilePath :: " + Ex.Message);
                Message.ObjLogger.Error("StackTrace ::" + Ex.StackTrace);
            }

            // A path with no backslash, or a null path, makes Substring throw before either part
            // is set; both stay null and the concatenation returns an empty string.
            return (substr1 + substr2);
        }
        #endregion

    }
}
