/*
 * Describes a file found as an item, with its ID and metadata. FileMetaData keeps any property in
 * a string dictionary, and JpegImageProperties adds named GPS fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    public class DocumentItem : GenericMessageItem
    {
        public DocumentID Doc_ID { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public FileMetaData MetaData { get; set; }
    }

    public class FileMetaData
    {
        /// <summary>
        /// Starts empty. Calling Add with a key that is already present throws; assigning through
        /// the indexer overwrites instead.
        /// </summary>
        public Dictionary<string, string> m_ExtraProperty { get; set; } = new Dictionary<string, string>();
    }

    public class JpegImageProperties : FileMetaData
    {
        public string FileName { get; set; }
        public string GPSLatitude { get; set; }
        public string GPSLatitudeRef { get; set; }
        public string GPSLongitude { get; set; }
        public string GPSLongitudeRef { get; set; }
    }
}
