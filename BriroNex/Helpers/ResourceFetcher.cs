/*
 * Holds the widgets' English display texts and the language they are shown in. GetString looks a
 * key up in a fixed table and, if it is missing, turns the key's final underscore part into title
 * case. GetStringValue first maps "TABPAGE_" keys to tab names by stripping the view name down to
 * its core, and falls back to GetString. The nested static classes hold further texts as plain
 * static strings that callers read directly.
 */
using System.Collections.Generic;
using System.Globalization;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// The language the widgets show their texts in.
    /// </summary>
    internal static class ResourceMapper
    {
        /// <summary>Selected language (only English texts exist).</summary>
        internal static string SelectedLanguage { get; set; } = "English";
    }

    /// <summary>
    /// The widgets' display texts by key (English). A key without its own text shows its last words:
    /// "CALENDARPROPERTYDETAILS_DISPNAME_LOCATION" gives "Location".
    /// </summary>
    internal static class ResourceFetcher
    {
        /// <summary>
        /// Lookups use the default comparer, which is case-sensitive, so "calendar_dgv_recpattern"
        /// misses here and falls back to "Recpattern".
        /// </summary>
        private static readonly Dictionary<string, string> m_dictTexts = new Dictionary<string, string>
        {
            { "ATTACHMENTPROPERTYDETAILS_DISPNAME_SIZEINBYTES", "Size (bytes)" },
            { "CALENDAR_DGV_RECPATTERN", "Recurrence Pattern" },
            { "CALENDARPROPERTYDETAILS_DISPNAME_START", "Start" },
            { "CALENDARPROPERTYDETAILS_DISPNAME_END", "End" },
            { "CS_ContactGridColDispNames_DISPLAYNAME", "Display Name" },
            { "CS_ContactGridColDispNames_DROPDOWNDISPLAYNAME", "Full Name" },
            { "CS_ContactGridColDispNames_EMAILADDRESS", "E-mail Address" },
            { "CS_ContactGridColDispNames_NIKCNAME", "Nick Name" },
            { "EXPORTSELECTEDBTNTEXT", "Export Selected" },
            { "JOURNALSGEID_DURATIONTEXT", "Duration" },
            { "NOTECREATEDGRIDVIEWTEXT", "Created" },
            { "TASK_HEADER_DUE_DATE", "Due Date" },
            { "TASK_HEADER_TASKSUBJECT", "Task Subject" },
        };

        /// <summary>The text of a key.</summary>
        internal static string GetString(string p_strKey)
        {
            string l_strText;
            // The null check comes first because TryGetValue throws on a null key.
            if (p_strKey != null && m_dictTexts.TryGetValue(p_strKey, out l_strText))
                return l_strText;
            // Null has passed the lookup and returns empty here; an empty key has missed the table
            // and also returns empty.
            if (string.IsNullOrEmpty(p_strKey))
                return string.Empty;
            // the last word of the key: ..._DISPNAME_HOMEPHONE -> "Homephone"
            string[] l_aParts = p_strKey.Split('_');
            // Starting at the last index means the loop reads only the final part, so
            // "CALENDARPROPERTYDETAILS_DISPNAME_LOCATION" gives "Location", and
            // "TASK_HEADER_OWNER" gives "Owner" and not "Header Owner".
            int l_iStart = l_aParts.Length - 1;
            List<string> l_lstWords = new List<string>();
            for (int l_iPart = l_iStart; l_iPart < l_aParts.Length; l_iPart++)
                if (l_aParts[l_iPart].Length > 0)
                    l_lstWords.Add(CultureInfo.InvariantCulture.TextInfo.ToTitleCase(l_aParts[l_iPart].ToLowerInvariant()));
            // A key ending in an underscore has an empty last part, so the result is an empty
            // string.
            return string.Join(" ", l_lstWords);
        }

        /// <summary>Tab page names by their view's name (without "m_", "Obj" and a trailing number).</summary>
        private static readonly Dictionary<string, string> m_dictTabPages = new Dictionary<string, string>
        {
            { "normalmailview", "Mail" }, { "hexview", "Hex" }, { "mailpropertiesview", "Mail Properties" }, { "messageheaderview", "Message Header" },
            { "mimeview", "MIME" }, { "emailhopview", "Email Hops" }, { "htmlview", "HTML" }, { "rtfview", "RTF" }, { "attachmentview", "Attachments" },
            { "commentsview", "Comments" }, { "hierarchicalview", "Hierarchy" }, { "mailimportanceview", "Importance" }, { "normalcontactview", "Contact" },
            { "contactpropertyview", "Contact Properties" }, { "calendarattachmentview", "Attachments" }, { "calendarpropertiesview", "Calendar Properties" },
            { "gpslocation", "GPS Location" }, { "attachmentpropertiesview", "Properties" }, { "normalattachmentview", "Preview" },
            { "normalcalendarview", "Calendar" }, { "normaldocumentview", "Preview" }, { "documentpropertiesview", "Properties" },
            { "journalview", "Journal" }, { "taskview", "Task" },
        };

        /// <summary>The text of a key (tab page names "TABPAGE_" + view name, button texts).</summary>
        internal static string GetStringValue(string p_strKey)
        {
            if (p_strKey != null && p_strKey.StartsWith("TABPAGE_"))
            {
                // Eight is the length of "TABPAGE_". The name is lowercased before the digits are
                // trimmed, so "TABPAGE_m_objNormalMailView12" becomes "m_objnormalmailview".
                string l_strView = p_strKey.Substring(8).ToLowerInvariant().TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
                // The prefixes are stripped in this order, "m_" before "obj", so
                // "m_objnormalmailview" becomes "normalmailview" and maps to "Mail". A name with
                // only "obj" also works.
                if (l_strView.StartsWith("m_"))
                    l_strView = l_strView.Substring(2);
                if (l_strView.StartsWith("obj"))
                    l_strView = l_strView.Substring(3);
                string l_strName;
                if (m_dictTabPages.TryGetValue(l_strView, out l_strName))
                    return l_strName;
            }
            // Unknown tab views and all other keys use the whole original key, so
            // "TABPAGE_FooView" gives "Fooview", its final part in title case.
            return GetString(p_strKey);
        }

        /// <summary>
        /// The table is empty, so any lookup by key code finds nothing.
        /// </summary>
        internal static class LocalManager
        {
            /// <summary>Shortcut texts by key code (no shortcuts are defined).</summary>
            internal static Dictionary<int, string> m_dictShortcutKeys = new Dictionary<int, string>();
        }

        /// <summary>
        /// These classes hold plain static strings that callers read directly; none of them pass
        /// through GetString.
        /// </summary>
        internal static class UTIL_MSG
        {
            internal static string UTIL_MSG_PLEASE_ADD_COMMENTS = "Please add comments.";
        }

        internal static class AttachmentsGridColDispNames
        {
            internal static string ATTACHMENT_NAME = "Attachment Name";
            internal static string MAIL_SUBJECT = "Mail Subject";
            internal static string SOURCE_FILE_NAME = "Source File Name";
            internal static string ATTACHMENT_SIZE = "Size";
        }

        internal static class CalendarGridColDispNames
        {
            internal static string SUBJECT = "Subject";
        }

        internal static class ContactGridColDispNames
        {
            internal static string FULLNAME = "Full Name";
            internal static string COMPANY = "Company";
            internal static string DESIGNATION = "Designation";
            internal static string EMAILADDRESS1 = "E-mail 1";
            internal static string EMAILADDRESS2 = "E-mail 2";
            internal static string EMAILADDRESS3 = "E-mail 3";
            internal static string BUSINESSPHONE1 = "Business Phone";
            internal static string HOMEPHONE1 = "Home Phone";
            internal static string MOBILEPHONE1 = "Mobile Phone";
        }

        internal static class ContactOtherProperty
        {
            internal static string CONTACT_LABEL = "Contact";
            internal static string CONTACT_VIEWS = "Views";
            internal static string CONTACT_BUSINESS_VIEW = "Business Card";
            internal static string CONTACT_LIST_VIEW = "List View";
            internal static string CONTACT_SWITCHBTN_TOOLTIP = "Switch view";
        }

        /// <summary>
        /// The last three headers are empty strings, so any column header set from them shows no
        /// text.
        /// </summary>
        internal static class EmailHopGridColDispNames
        {
            internal static string FROM = "From";
            internal static string TO = "To";
            internal static string TIME = "Time";
            internal static string HOPIMAGE = "";
            internal static string IMAGEARROW = "";
            internal static string SERVER2 = "";
        }

        /// <summary>
        /// CHECKITEM and ISATTACH are empty, matching the journal table's check box and image
        /// columns, which carry no header text.
        /// </summary>
        internal static class JournalGridColDispNames
        {
            internal static string CHECKITEM = "";
            internal static string ISATTACH = "";
            internal static string ENTRYTYPE = "Entry Type";
            internal static string SUBJECT = "Subject";
            internal static string START = "Start";
            internal static string DURATION = "Duration";
            internal static string COMPANY = "Company";
            internal static string CONTACTNAME = "Contact";
            internal static string CATEGORY = "Category";
            internal static string JOURNALID = "Journal ID";
        }

        internal static class JournalOtherProperty
        {
            internal static string JOURNAL_LABEL = "Journal";
            internal static string JOURNAL_HEADER_SUBJECT = "Subject";
            internal static string JOURNAL_HEADER_ATTACH = "Attachments";
            internal static string JOURNAL_HEADER_CATEGORY = "Category";
            internal static string JOURNAL_HEADER_COMPANY = "Company";
            internal static string JOURNAL_HEADER_CONTACT = "Contact";
            internal static string JOURNAL_HEADER_DURATION = "Duration";
            internal static string JOURNAL_HEADER_ENTRY = "Entry Type";
            internal static string JOURNAL_HEADER_START = "Start";
        }

        internal static class MailImportanceGridColDispNames
        {
            internal static string REVIEWER_NAME = "Reviewer Name";
            internal static string VOTES = "Votes";
        }

        internal static class TaskOtherProperty
        {
            internal static string TASK_HEADER_SUBJECT = "Subject";
            internal static string TASK_HEADER_START_DATE = "Start Date";
            internal static string TASK_HEADER_STATUS = "Status";
            internal static string TASK_HEADER_DUE_DATE = "Due Date";
            internal static string TASK_HEADER_PRIORITY = "Priority";
            internal static string TASK_HEADER_PERCENT_COMPLETE = "% Complete";
            internal static string TASK_HEADER_REMINDER = "Reminder";
            internal static string TASK_HEADER_OWNER = "Owner";
            internal static string TASK_HEADER_RECURRENCE = "Recurrence";
        }
    }
}
