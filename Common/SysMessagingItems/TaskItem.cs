/*
 * Models a task and its recurrence. TaskItem adds task fields to OutlookItem. Recurrence holds one
 * sub-object per pattern kind, and each sub-object derives from RecurrenceRange for the interval
 * and end settings. RecurrencePattern names the pattern, but these plain properties do not tie it
 * to a sub-object, so the others may stay null.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    public class TaskItem : OutlookItem
    {
        public int ActualWork { get; set; }
        public string BillingInformation { get; set; }
        public string CardData { get; set; }
        public bool Complete { get; set; }
        public DateTime DateCompleted { get; set; }
        public int DelegationState { get; set; }
        public bool DeleteAfterSubmit { get; set; }
        public DateTime DueDate { get; set; }
        public bool IsRecurring { get; set; }
        /// <summary>
        /// ObjectRecurrence starts null. IsRecurring is a separate flag and is not derived from it.
        /// </summary>
        public Recurrence ObjectRecurrence { get; set; }
        public int Ordinal { get; set; }
        public string Owner { get; set; }
        /// <summary>
        /// A decimal with no range check.
        /// </summary>
        public decimal PercentComplete { get; set; }
        public int Priority { get; set; }
        public string RecurrenceState { get; set; }
        public string Role { get; set; }
        public string SchedulePlusPriority { get; set; }
        public bool Sent { get; set; }
        public DateTime StartDate { get; set; }
        /// <summary>
        /// Defaults to StatusNotStarted, the enum's first value, when never set.
        /// </summary>
        public Status Status { get; set; }
        public string StatusOnCompletionRecipients { get; set; }
        public string StatusUpdateRecipients { get; set; }
        public TaskID Task_ID { get; set; }
        public bool TeamTask { get; set; }
        public int TotalWork { get; set; }
    }

    public class Recurrence
    {
        public Custom CustomRecurrence { get; set; }
        public Daily DailyRecurrence { get; set; }
        public Monthly MonthlyRecurrence { get; set; }
        public MoveRecurrence MoveRecurrence { get; set; }
        public DateTime RecurrenceEndDate { get; set; }
        /// <summary>
        /// Defaults to Daily (0) when unset, so a never-set pattern reads as daily.
        /// </summary>
        public RecType RecurrencePattern { get; set; }
        public DateTime RecurrenceStartDate { get; set; }
        public string RepeatDates { get; set; }
        public Weekly WeeklyRecurrence { get; set; }
        public Yearly YearlyRecurrence { get; set; }
    }

    /// <summary>How often a recurrence repeats and when it ends.</summary>
    public class RecurrenceRange
    {
        /// <summary>
        /// EndAfter, EndBy and NoEndDate are separate flags; nothing here keeps only one of them
        /// true.
        /// </summary>
        public bool EndAfter { get; set; }
        public bool EndBy { get; set; }
        public int Interval { get; set; }
        public bool NoEndDate { get; set; }
        public int Occurrence { get; set; }
        public bool RegenerateNewTask { get; set; }
        public int RepeatforUnit { get; set; }
    }

    public class Daily : RecurrenceRange
    {
        public bool EveryWeekDay { get; set; }
    }

    public class Weekly : RecurrenceRange
    {
        public string WeekDays { get; set; }
        public int WeekDaysInNumber { get; set; }
    }

    public class Monthly : RecurrenceRange
    {
        public string DayOfMonth { get; set; }
        /// <summary>
        /// Defaults to Day, its first value.
        /// </summary>
        public RecSubType RecSubType { get; set; }
        public int Week { get; set; }
        public int WeekDaysInNumber { get; set; }
        public int Week_Day { get; set; }
    }

    public class Yearly : RecurrenceRange
    {
        public string DayOfMonth { get; set; }
        /// <summary>
        /// When unset, MonthOfYearEnum is January (0), WeekDaysEnum is Sun and WeekEnum is First.
        /// </summary>
        public MonthOfYear MonthOfYearEnum { get; set; }
        public RecSubType RecSubType { get; set; }
        public WeekDays WeekDaysEnum { get; set; }
        public Weeks WeekEnum { get; set; }
    }

    public class Custom
    {
        public int Duration { get; set; }
        public string RepeatEndDates { get; set; }
        public string RepeatStartDates { get; set; }
    }

    /// <summary>
    /// Declares no members; Recurrence only holds a reference to it.
    /// </summary>
    public class MoveRecurrence
    {

    }
}
