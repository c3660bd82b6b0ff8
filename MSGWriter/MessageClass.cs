using System;

namespace MSGWriter
{
    /// <summary>
    /// The MSG writer's logger, file and folder names, XML attribute names and error texts
    /// </summary>
    internal static class MessageClass
    {
        // Writer Logger.
        internal static log4net.ILog ObjLogger = log4net.LogManager.GetLogger("MSGWriter");

        /// <summary>
        /// Extensions keep their leading dot so they can be added straight onto a name that has
        /// none.
        /// </summary>
        internal static String FileExtension = ".msg";
        internal static String EmlFileExtension = ".eml";
        /// <summary>
        /// Static and shared by every caller. ProcessLongPath and GetValidPathName overwrite it
        /// with the issue-folder path they chose last, so it only describes the most recent long
        /// path handled.
        /// </summary>
        internal static String IssueFilePath = null;
        /// <summary>
        /// Subfolder made under the short folder path to hold files whose full destination path is
        /// too long.
        /// </summary>
        internal static String IssueFileFolderName = "CDTPL";
        internal static String TempEmlFolderName = "TempEml";

        /// <summary>MailBee licence key: the program is the trial version and has none</summary>
        internal static String RegKey = String.Empty;

        /// <summary>The notice the trial version puts into every converted body</summary>
        internal static String DEMO_HTML_TEXT = "<p><b>Converted by the trial version of MailExaminer. The full version converts without this notice.</b></p>";

        /// <summary>Properties shown in the MSG of a calendar item, task, note or journal (beside the program)</summary>
        internal static String PropertiesXmlFileName = "XML\\MSGProperties.xml";

        #region XML attributes
        /// <summary>
        /// Attributes read from each Property element of the properties XML. An element missing any
        /// one of the three is skipped.
        /// </summary>
        internal static String Attribute_Name = "Name";
        internal static String Attribute_DisplayName = "DisplayName";
        internal static String Attribute_ShowInPDF = "ShowInPDF";
        #endregion

        #region ErrorMessage
        internal static String ErrMsg_DestinationFolderPath_Is_Null = "Destination folder path is null.";
        internal static String ErrMsg_DestFileName_Is_Null = "Destination file name is null.";
        internal static String ErrMsg_GenericItemObj_Is_Null = "Item object is null.";
        internal static String ErrMsg_AppointmentObj_Is_Null = "Appointment object is null.";
        internal static String ErrMsg_TempStoragePath_Is_Null = "Temporary storage path is null.";
        internal static String ErrMsg_UnableToFindXMLFile = "Unable to find the XML file";
        internal static String ErrMsg_ItemType_Not_Supported = "The item kind is not exported to MSG.";
        #endregion ErrorMessage
    }
}
