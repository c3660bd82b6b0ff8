// Stand-in for the Redemption enums the PST writer uses that the PST writer's declarations (RDOObjectsEnums.cs)
// do not hold; values as Outlook numbers them.
namespace Redemption
{
    public enum rdoItemType
    {
        olMailItem, olAppointmentItem, olContactItem, olTaskItem, olJournalItem, olNoteItem, olPostItem, olDistributionListItem
    }

    public enum rdoBodyFormat
    {
        olFormatUnspecified, olFormatPlain, olFormatHTML, olFormatRichText
    }

    public enum rdoDayOfWeekMask
    {
        olSunday = 1, olMonday = 2, olTuesday = 4, olWednesday = 8, olThursday = 16, olFriday = 32, olSaturday = 64
    }

    public enum rdoDefaultFolders
    {
        olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6, olFolderCalendar = 9,
        olFolderContacts = 10, olFolderJournal = 11, olFolderNotes = 12, olFolderTasks = 13, olFolderDrafts = 16
    }

    public enum rdoSaveAsType
    {
        olTXT = 0, olRTF = 1, olTemplate = 2, olMSG = 3, olDoc = 4, olHTML = 5, olVCard = 6, olVCal = 7, olICal = 8, olMSGUnicode = 9,
        olRFC822 = 1024, olRFC822_Redemption = 1031, olRFC822_Outlook = 1033
    }
}
