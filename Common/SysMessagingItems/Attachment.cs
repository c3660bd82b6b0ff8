/*
 * Describes one attachment: its content, held in memory or on disk, its names and metadata, and
 * the item embedded in it when it carries one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    public class Attachment
    {
        /// <summary>
        /// MailManipulator reads AsArray first and falls back to the file at Attachment_Path only
        /// when AsArray is null.
        /// </summary>
        public byte[] AsArray { get; set; }
        public bool AttachmentContactPhoto { get; set; }
        public AttachmentID Attachment_ID { get; set; }
        public string Attachment_Path { get; set; }
        public string ContentID { get; set; }
        public DateTime CreationTime { get; set; }
        public string DisplayName { get; set; }
        public GenericMessageItem EmbeddedMessage { get; set; }
        public string Extension { get; set; }
        public FileMetaData FileMetaDataProperties { get; set; }
        public string FileName { get; set; }
        public int FileSize { get; set; }
        public bool IsEmbeded { get; set; }
        public bool IsOLEObject { get; set; }
        public DateTime LastModificationTime { get; set; }
        public int Position { get; set; }
    }
}
