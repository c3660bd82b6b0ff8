using System.ComponentModel;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// The properties of an attachment or document shown in the property grid when it has no file meta data.
    /// </summary>
    internal class AttachmentPropertyDetails
    {
        /// <summary>
        /// ReadOnly keeps the property grid from editing these values. The shared Category shows
        /// all four under one heading.
        /// </summary>
        [Category("Attachment file Details"), DisplayName("Name"), ReadOnly(true)]
        public string Name { get; set; }

        [Category("Attachment file Details"), DisplayName("Size (KB)"), ReadOnly(true)]
        public string SizeInBytes { get; set; }

        [Category("Attachment file Details"), DisplayName("Creation Time"), ReadOnly(true)]
        public string CreationTime { get; set; }

        [Category("Attachment file Details"), DisplayName("Last Modification Time"), ReadOnly(true)]
        public string LastModificationTime { get; set; }
    }
}
