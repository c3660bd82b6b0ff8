/*
 * Holds a distribution list as the name it is filed under plus its member entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    public class DistListItem : GenericMessageItem
    {
        public string FileAs { get; set; }
        /// <summary>
        /// Members starts as an empty list, not null, unless it is reassigned.
        /// </summary>
        public List<DistListEntry> Members { get; set; } = new List<DistListEntry>();
        public long Size { get; set; }
        public bool UnRead { get; set; }
    }

    public class DistListEntry
    {
        public string EmailID { get; set; }
        public string EntryID { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
