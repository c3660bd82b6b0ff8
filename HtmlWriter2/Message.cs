/*
 * Shared static values for the HTML writer: the output file extension, a log4net logger fetched
 * with an empty name, error message texts, the subfolder name used for shortened paths, and an
 * enumeration of mail item kinds.
 */
#region Namespaces
using System;
#endregion

namespace HtmlWriter2
{
    internal static class Message
    {
        /// <summary>
        /// Includes the leading dot; added to both the temporary file name and the saved note name.
        /// </summary>
        internal static String FileExtension = ".html";

        // Writer Logger.
        internal static log4net.ILog ObjLogger = log4net.LogManager.GetLogger("");

        #region ErrorMessage
        internal static String ErrMsg_FoderObject_Is_Null = "Folder object is null.";
        internal static String ErrMsg_FolderCreation_Failed = "Error while creating folder";
        internal static String ErrMsg_FolderPath_Is_Null = "Folder path is null.";
        internal static String IssueFilePath = null;
        /// <summary>
        /// Subfolder placed under ShortFolderPath by GetShortFilePathIfExceedsLongPath when a
        /// destination path is too long.
        /// </summary>
        internal static String IssueFileFolderName = "CDTPL";
        #endregion ErrorMessage

        #region Mails
        public enum MailType
        {
            Invalid,
            Contact,
            Appointment,
            DistList,
            Note,
            StickyNote,
            Task,
            MessageManager,
            MicrosoftMigrationStatus,
            RuleOrganizer,
            RuleMessage,
            ExtendedRuleMessage,
            ConfigurationRssRule,
            Journal
        }

        #endregion
    }
}
