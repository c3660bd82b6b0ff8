namespace SelriVel.UI.MailPreview
{
    /// <summary>
    /// What MailControl hands its host when an attachment is to be previewed.
    /// </summary>
    public class Event_Attachment_InputParams
    {
        /// <summary>Tag of the selected attachment (as given to AddAttachment).</summary>
        public object _SelectedAttachmentTag;
    }

    /// <summary>
    /// What the host hands back for an attachment preview.
    /// </summary>
    public class Event_Attachment_ReturnParams
    {
        /// <summary>The object to preview (an embedded message), or null.</summary>
        public object _PreviewObject;
    }

    /// <summary>
    /// Values shared by the preview controls.
    /// </summary>
    public static class CommanMessageClasss
    {
        /// <summary>ID of the folder selected in the host's tree.</summary>
        public static string SelectedFolderID;
    }
}
