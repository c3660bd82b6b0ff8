/*
 * Declares the numbered choices that the item and folder models use: item kinds, appointment
 * kinds, recurrence parts, folder kinds, task status, months and gender.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>An item's kind. The writers and previews name the kinds in several spellings: each is an alias.</summary>
    public enum IPMClassType
    {
        /// <summary>
        /// Declaration order fixes the values, from MAIL = 0 up to JOURNAL = 6. The aliases below
        /// share those numbers, so IPMClassType.Mail == IPMClassType.E_IPM_MAIL, and ToString on
        /// such a value may give any of the names that share it.
        /// </summary>
        MAIL, CONTACT, DISTLIST, CALENDER, TASK, NOTE, JOURNAL,
        E_IPM_MAIL = MAIL, E_IPM_CONTACT = CONTACT, E_IPM_DISTLIST = DISTLIST, E_IPM_APPOINTMENT = CALENDER,
        E_IPM_TASK = TASK, E_IPM_STICKY_NOTE = NOTE, E_IPM_JOURNAL = JOURNAL,
        Mail = MAIL, Appointment = CALENDER, IPM_Note = MAIL
    }

    public enum AppoinmentType
    {
        Appointment, Meeting, AllDayEvent, Reminder, Anniversary
    }

    public enum Weeks
    {
        First, Second, Third, Fourth, Last
    }

    public enum WeekDays
    {
        Sun, Mon, Tue, Wed, Thu, Fri, Sat, WeekDay, WeekEndDay, WeekOfDays
    }

    public enum RecType
    {
        Daily, Weekly, Monthly, Yearly
    }

    public enum RecSubType
    {
        Day, Nth
    }

    public enum FolderType
    {
        Unknown, Inbox, Calender, Contact, CardFile, Tasks, Notes, Journal, Search
    }

    public enum Status
    {
        StatusNotStarted, StatusInProgress, StatusComplete, StatusWaiting, StatusDeferred
    }

    public enum MonthOfYear
    {
        /// <summary>
        /// January is 0, so the month numbers of DateTime (1 to 12) are one higher than these
        /// values.
        /// </summary>
        January, February, March, April, May, June, July, August, September, October, November, December
    }

    /// <summary>ContactItem.Gender values, as Outlook numbers them.</summary>
    public enum OlGender
    {
        /// <summary>
        /// olUnspecified is 0, olFemale is 1 and olMale is 2.
        /// </summary>
        olUnspecified, olFemale, olMale
    }
}
