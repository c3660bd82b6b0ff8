/*
 * Declares COM interop types for user properties and several enumerations, marked so the runtime
 * treats them as embedded interop types matched by GUID and name rather than loaded from a
 * separate interop assembly. The collection interface adds a property by name with an
 * rdoUserPropertyType, or finds one by name. Every enum value must keep the number the COM type
 * library uses, because values cross the COM boundary as plain integers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Redemption
{
    /// <summary>
    /// TypeIdentifier with ComImport lets the runtime unify this interface with other embedded
    /// copies that share the GUID. Inheriting IEnumerable lets foreach walk the collection through
    /// the COM enumerator.
    /// </summary>
    [ComImport, Guid("FBBFC775-7140-411D-903A-EEFBBDA3EE0F"), TypeIdentifier, DefaultMember("_Item")]
    public interface IRDOUserProperties : IEnumerable
    {
        /// <summary>
        /// The DispIds are the dispatch identifiers the COM object expects. InternalCall means
        /// there is no managed body and the call goes through the runtime callable wrapper. The
        /// optional object parameters marshal as VARIANTs and may be omitted by C# callers.
        /// </summary>
        [DispId(1610743809), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RDOUserProperty Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] rdoUserPropertyType Type, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToFolderFields, [In, Optional, MarshalAs(UnmanagedType.Struct)] object DisplayFormat);
        /// <summary>
        /// Name is passed as a BSTR. The optional Custom argument is sent as a VARIANT.
        /// </summary>
        [DispId(1610743810), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RDOUserProperty Find([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Custom);
    }


    #region enum
    /// <summary>
    /// Each enum uses the same scope GUID plus its full type name, which the runtime matches
    /// against other embedded copies.
    /// </summary>
    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoAttachmentType")]
    public enum rdoAttachmentType
    {
        /// <summary>
        /// The values are not contiguous, so members must not be renumbered or reordered.
        /// </summary>
        olByValue = 1,
        olByReference = 4,
        olEmbeddedItem = 5,
        olOLE = 6
    }

    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoBusyStatus")]
    public enum rdoBusyStatus
    {
        /// <summary>
        /// Implicit numbering starts at 0, so olFree is 0 and olWorkingElsewhere is 4.
        /// </summary>
        olFree,
        olTentative,
        olBusy,
        olOutOfOffice,
        olWorkingElsewhere
    }

    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoFileUnderId")]
    public enum rdoFileUnderId
    {
        fasAdHoc,
        fasLastFirstMiddle,
        fasFirstMiddleLastSuffix,
        fasCompany,
        fasLastFirstMiddleCompany,
        fasCompanyLastFirstMiddle
    }

    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoGender")]
    public enum rdoGender
    {
        /// <summary>
        /// Source order does not set the values: rdoUnspecified is 0, rdoFemale is 1 and rdoMale is
        /// 2.
        /// </summary>
        rdoUnspecified,
        rdoMale = 2,
        rdoFemale = 1
    }

    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoMailingAddress")]
    public enum rdoMailingAddress
    {
        rdoNone,
        rdoHome,
        rdoBusiness,
        rdoOther
    }

    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoMeetingStatus")]
    public enum rdoMeetingStatus
    {
        olNonMeeting,
        olMeeting,
        /// <summary>
        /// Values skip 2, 4 and 6.
        /// </summary>
        olMeetingReceived = 3,
        olMeetingCanceled = 5,
        olMeetingRecievedAndCanceled = 7
    }

    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoNetMeetingType")]
    public enum rdoNetMeetingType
    {
        olNetMeeting,
        olNetShow,
        olExchangeConferencing
    }

    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoNoteColor")]
    public enum rdoNoteColor
    {
        olBlue,
        olGreen,
        olPink,
        olYellow,
        olWhite
    }

    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoRecurrenceEndKind")]
    public enum rdoRecurrenceEndKind
    {
        rekNoEndDate,
        rekEndAfterOccurrences,
        rekEndByDate
    }

    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoRecurrenceType")]
    public enum rdoRecurrenceType
    {
        olRecursDaily,
        olRecursWeekly,
        olRecursMonthly,
        olRecursMonthNth,
        /// <summary>
        /// Value 4 is skipped, while olRecursMonthNth is implicitly 3.
        /// </summary>
        olRecursYearly = 5,
        olRecursYearNth = 6
    }

    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoTaskDelegationState")]
    public enum rdoTaskDelegationState
    {
        olTaskNotDelegated,
        olTaskDelegationUnknown,
        olTaskDelegationAccepted,
        /// <summary>
        /// This member, named as it stands, is implicitly 3.
        /// </summary>
        lTaskDelegationDeclined
    }

    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoTaskStatus")]
    public enum rdoTaskStatus
    {
        olTaskNotStarted,
        olTaskInProgress,
        olTaskComplete,
        olTaskWaiting,
        olTaskDeferred
    }

    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoUserPropertyType")]
    public enum rdoUserPropertyType
    {
        /// <summary>
        /// olOutlookInternal is 0 and olText is 1, with gaps after that.
        /// </summary>
        olOutlookInternal,
        olText,
        olNumber = 3,
        olDateTime = 5,
        olYesNo = 6,
        olDuration = 7,
        olKeywords = 11,
        olPercent = 12,
        olCurrency = 14,
        olFormula = 18,
        olCombination = 19,
        olInteger = 20
    }
    #endregion
}
