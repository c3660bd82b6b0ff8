/*
 * Holds a note: OutlookItem's common fields plus Color, Left, Top and Height values, a NoteID and
 * the Sent flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    public class NoteItem : OutlookItem
    {
        public int BodyFormat { get; set; }
        public int Color { get; set; }
        public string ConversationIndex { get; set; }
        public DateTime CreationTime { get; set; }
        public int Height { get; set; }
        public int Left { get; set; }
        public NoteID Note_ID { get; set; }
        public bool Sent { get; set; }
        public int Top { get; set; }
    }
}
