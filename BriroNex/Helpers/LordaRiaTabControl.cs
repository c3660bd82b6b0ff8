namespace GalneVan.Widgets.BriroNex.TabControls
{
    /// <summary>
    /// The preview tab control under the name the attachment preview derives from.
    /// </summary>
    public class LordaRiaTabControl : SysPreviewTabControl
    {
        public LordaRiaTabControl()
        {
        }

        /// <summary>
        /// Both paths go on to SysPreviewTabControl unchanged.
        /// </summary>
        public LordaRiaTabControl(string p_AppDestinationPath, string p_PreviewFolderPath)
            : base(p_AppDestinationPath, p_PreviewFolderPath)
        {
        }
    }
}
