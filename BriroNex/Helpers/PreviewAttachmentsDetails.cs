namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// An attachment or document written to the preview folder for the preview pane: its file and what kind of file it is.
    /// </summary>
    internal class PreviewAttachmentsDetails
    {
        /// <summary>The file written in the preview folder.</summary>
        internal string FilePath { get; set; }

        /// <summary>The file's extension (with its dot).</summary>
        internal string FileExtension { get; set; }

        /// <summary>The file's content.</summary>
        internal byte[] AttachmentFileByteArray { get; set; }

        /// <summary>
        /// Both flags are set by whoever fills this object; nothing here derives them from
        /// FileExtension.
        /// </summary>
        internal bool IsOfficeFile { get; set; }

        internal bool IsPDFFile { get; set; }
    }
}
