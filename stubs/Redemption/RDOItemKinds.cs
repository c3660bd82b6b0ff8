// Stand-in for Redemption's item kinds RDOContactItem, RDOAppointmentItem, RDOTaskItem (with
// RDORecurrencePattern), RDONoteItem, RDOJournalItem and RDODistListItem (Outlook MAPI over COM, not present
// here): each is an RDOMail with the properties of its kind.
using System;
using System.Linq;
using System.Xml.Linq;

namespace Redemption
{
    public class RDOContactItem : RDOMail
    {
        public DateTime Anniversary { get { return Get<DateTime>(); } set { Set(value); } }
        public string AssistantName { get { return Get<string>(); } set { Set(value); } }
        public string AssistantTelephoneNumber { get { return Get<string>(); } set { Set(value); } }
        public DateTime Birthday { get { return Get<DateTime>(); } set { Set(value); } }
        public string Business2TelephoneNumber { get { return Get<string>(); } set { Set(value); } }
        public string BusinessAddress { get { return Get<string>(); } set { Set(value); } }
        public string BusinessAddressCity { get { return Get<string>(); } set { Set(value); } }
        public string BusinessAddressCountry { get { return Get<string>(); } set { Set(value); } }
        public string BusinessAddressPostOfficeBox { get { return Get<string>(); } set { Set(value); } }
        public string BusinessAddressPostalCode { get { return Get<string>(); } set { Set(value); } }
        public string BusinessAddressState { get { return Get<string>(); } set { Set(value); } }
        public string BusinessAddressStreet { get { return Get<string>(); } set { Set(value); } }
        public string BusinessFaxNumber { get { return Get<string>(); } set { Set(value); } }
        public string BusinessHomePage { get { return Get<string>(); } set { Set(value); } }
        public string BusinessTelephoneNumber { get { return Get<string>(); } set { Set(value); } }
        public string CallbackTelephoneNumber { get { return Get<string>(); } set { Set(value); } }
        public string CarTelephoneNumber { get { return Get<string>(); } set { Set(value); } }
        public string Children { get { return Get<string>(); } set { Set(value); } }
        public string CompanyMainTelephoneNumber { get { return Get<string>(); } set { Set(value); } }
        public string CompanyName { get { return Get<string>(); } set { Set(value); } }
        public string ComputerNetworkName { get { return Get<string>(); } set { Set(value); } }
        public string ContactAccount { get { return Get<string>(); } set { Set(value); } }
        public string CustomerID { get { return Get<string>(); } set { Set(value); } }
        public string Department { get { return Get<string>(); } set { Set(value); } }
        public string Email1Address { get { return Get<string>(); } set { Set(value); } }
        public string Email2Address { get { return Get<string>(); } set { Set(value); } }
        public string Email2DisplayName { get { return Get<string>(); } set { Set(value); } }
        public string Email3Address { get { return Get<string>(); } set { Set(value); } }
        public string Email3DisplayName { get { return Get<string>(); } set { Set(value); } }
        public string FTPSite { get { return Get<string>(); } set { Set(value); } }
        public string FileAs { get { return Get<string>(); } set { Set(value); } }
        public rdoFileUnderId FileUnderId { get { return Get<rdoFileUnderId>(); } set { Set(value); } }
        public string FirstName { get { return Get<string>(); } set { Set(value); } }
        /// <summary>
        /// FullName, FirstName, LastName and FileAs are separate stored values in this stub, so
        /// setting one leaves the others as they were. In Outlook, setting FullName splits it into
        /// the name parts and sets FileAs from them.
        /// </summary>
        public string FullName { get { return Get<string>(); } set { Set(value); } }
        public rdoGender Gender { get { return Get<rdoGender>(); } set { Set(value); } }
        public string GovernmentIDNumber { get { return Get<string>(); } set { Set(value); } }
        public string Hobby { get { return Get<string>(); } set { Set(value); } }
        public string Home2TelephoneNumber { get { return Get<string>(); } set { Set(value); } }
        public string HomeAddress { get { return Get<string>(); } set { Set(value); } }
        public string HomeAddressCity { get { return Get<string>(); } set { Set(value); } }
        public string HomeAddressCountry { get { return Get<string>(); } set { Set(value); } }
        public string HomeAddressPostOfficeBox { get { return Get<string>(); } set { Set(value); } }
        public string HomeAddressPostalCode { get { return Get<string>(); } set { Set(value); } }
        public string HomeAddressState { get { return Get<string>(); } set { Set(value); } }
        public string HomeAddressStreet { get { return Get<string>(); } set { Set(value); } }
        public string HomeFaxNumber { get { return Get<string>(); } set { Set(value); } }
        public string HomeTelephoneNumber { get { return Get<string>(); } set { Set(value); } }
        public string IMAddress { get { return Get<string>(); } set { Set(value); } }
        public string ISDNNumber { get { return Get<string>(); } set { Set(value); } }
        public string Initials { get { return Get<string>(); } set { Set(value); } }
        public string InternetFreeBusyAddress { get { return Get<string>(); } set { Set(value); } }
        public string JobTitle { get { return Get<string>(); } set { Set(value); } }
        public bool Journal { get { return Get<bool>(); } set { Set(value); } }
        public string Language { get { return Get<string>(); } set { Set(value); } }
        public string LastName { get { return Get<string>(); } set { Set(value); } }
        public string MailingAddress { get { return Get<string>(); } set { Set(value); } }
        public string MailingAddressCity { get { return Get<string>(); } set { Set(value); } }
        public string MailingAddressCountry { get { return Get<string>(); } set { Set(value); } }
        public string MailingAddressPostOfficeBox { get { return Get<string>(); } set { Set(value); } }
        public string MailingAddressPostalCode { get { return Get<string>(); } set { Set(value); } }
        public string MailingAddressState { get { return Get<string>(); } set { Set(value); } }
        public string MailingAddressStreet { get { return Get<string>(); } set { Set(value); } }
        public string ManagerName { get { return Get<string>(); } set { Set(value); } }
        public string MiddleName { get { return Get<string>(); } set { Set(value); } }
        public string MobileTelephoneNumber { get { return Get<string>(); } set { Set(value); } }
        public string NetMeetingAlias { get { return Get<string>(); } set { Set(value); } }
        public string NetMeetingServer { get { return Get<string>(); } set { Set(value); } }
        public string NickName { get { return Get<string>(); } set { Set(value); } }
        public string OfficeLocation { get { return Get<string>(); } set { Set(value); } }
        public string OrganizationalIDNumber { get { return Get<string>(); } set { Set(value); } }
        public string OtherAddress { get { return Get<string>(); } set { Set(value); } }
        public string OtherAddressCity { get { return Get<string>(); } set { Set(value); } }
        public string OtherAddressCountry { get { return Get<string>(); } set { Set(value); } }
        public string OtherAddressPostOfficeBox { get { return Get<string>(); } set { Set(value); } }
        public string OtherAddressPostalCode { get { return Get<string>(); } set { Set(value); } }
        public string OtherAddressState { get { return Get<string>(); } set { Set(value); } }
        public string OtherAddressStreet { get { return Get<string>(); } set { Set(value); } }
        public string OtherFaxNumber { get { return Get<string>(); } set { Set(value); } }
        public string OtherTelephoneNumber { get { return Get<string>(); } set { Set(value); } }
        public string PagerNumber { get { return Get<string>(); } set { Set(value); } }
        public string PersonalHomePage { get { return Get<string>(); } set { Set(value); } }
        public string PrimaryTelephoneNumber { get { return Get<string>(); } set { Set(value); } }
        public string Profession { get { return Get<string>(); } set { Set(value); } }
        public string RadioTelephoneNumber { get { return Get<string>(); } set { Set(value); } }
        public string ReferredBy { get { return Get<string>(); } set { Set(value); } }
        public rdoMailingAddress SelectedMailingAddress { get { return Get<rdoMailingAddress>(); } set { Set(value); } }
        public string Spouse { get { return Get<string>(); } set { Set(value); } }
        public string Suffix { get { return Get<string>(); } set { Set(value); } }
        public string TTYTDDTelephoneNumber { get { return Get<string>(); } set { Set(value); } }
        public string TelexNumber { get { return Get<string>(); } set { Set(value); } }
        public string Title { get { return Get<string>(); } set { Set(value); } }
        public string User1 { get { return Get<string>(); } set { Set(value); } }
        public string User2 { get { return Get<string>(); } set { Set(value); } }
        public string User3 { get { return Get<string>(); } set { Set(value); } }
        public string User4 { get { return Get<string>(); } set { Set(value); } }
        public string UserCertificate { get { return Get<string>(); } set { Set(value); } }
        public string WebPage { get { return Get<string>(); } set { Set(value); } }
        public string YomiCompanyName { get { return Get<string>(); } set { Set(value); } }
        public string YomiFirstName { get { return Get<string>(); } set { Set(value); } }
        public string YomiLastName { get { return Get<string>(); } set { Set(value); } }
        /// <summary>The contact's picture: the image file's bytes, kept as the ContactPicture.jpg attachment.</summary>
        public void AddPicture(string Path)
        {
            RDOAttachment l_objPicture = Attachments.Add(Path, rdoAttachmentType.olByValue, 0, "ContactPicture.jpg");
            l_objPicture.FileName = "ContactPicture.jpg";
            this["HasPicture"] = true;
        }

        internal override void ContentLine(string p_strName, string[] p_arrParameters, string p_strValue)
        {
            string[] l_arrValues = p_strValue.Split(';');
            switch (p_strName)
            {
                case "FN": FullName = p_strValue; Subject = p_strValue; FileAs = p_strValue; break;
                case "N": LastName = l_arrValues[0]; FirstName = l_arrValues.Length > 1 ? l_arrValues[1] : null; break;
                case "EMAIL": if (Email1Address == null) Email1Address = p_strValue; else if (Email2Address == null) Email2Address = p_strValue; else Email3Address = p_strValue; break;
                case "ORG": CompanyName = l_arrValues[0]; break;
                case "TITLE": JobTitle = p_strValue; break;
                case "TEL":
                    if (p_arrParameters.Any(p => p.Contains("CELL"))) MobileTelephoneNumber = p_strValue;
                    else if (p_arrParameters.Any(p => p.Contains("HOME"))) HomeTelephoneNumber = p_strValue;
                    else BusinessTelephoneNumber = p_strValue;
                    break;
                default: base.ContentLine(p_strName, p_arrParameters, p_strValue); break;
            }
        }
    }

    public class RDOAppointmentItem : RDOMail
    {
        /// <summary>
        /// Start, End and Duration are stored separately in this stub, so setting one does not
        /// change the others. The one exception is DTEND in ContentLine, which sets Duration
        /// explicitly. In Outlook, changing Start moves End so that Duration stays the same.
        /// </summary>
        public DateTime Start { get { return Get<DateTime>(); } set { Set(value); } }
        public DateTime End { get { return Get<DateTime>(); } set { Set(value); } }
        public int Duration { get { return Get<int>(); } set { Set(value); } }
        public string Location { get { return Get<string>(); } set { Set(value); } }
        public bool AllDayEvent { get { return Get<bool>(); } set { Set(value); } }
        public rdoBusyStatus BusyStatus { get { return Get<rdoBusyStatus>(); } set { Set(value); } }

        internal override void ContentLine(string p_strName, string[] p_arrParameters, string p_strValue)
        {
            switch (p_strName)
            {
                case "DTSTART": Start = ICalendarTime(p_strValue); break;
                case "DTEND": End = ICalendarTime(p_strValue); Duration = (int)(End - Start).TotalMinutes; break;
                case "LOCATION": Location = p_strValue; break;
                default: base.ContentLine(p_strName, p_arrParameters, p_strValue); break;
            }
        }

        private static DateTime ICalendarTime(string p_strValue)
        {
            string[] l_arrFormats = { "yyyyMMdd'T'HHmmss'Z'", "yyyyMMdd'T'HHmmss", "yyyyMMdd" };
            DateTime l_dtValue = DateTime.ParseExact(p_strValue, l_arrFormats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeLocal);
            return p_strValue.EndsWith("Z") ? DateTime.SpecifyKind(l_dtValue, DateTimeKind.Utc).ToLocalTime() : l_dtValue.ToLocalTime();
        }
    }

    public class RDOTaskItem : RDOMail
    {
        private RDORecurrencePattern m_objRecurrence;
        public int ActualWork { get { return Get<int>(); } set { Set(value); } }
        public string CardData { get { return Get<string>(); } set { Set(value); } }
        /// <summary>
        /// Complete, PercentComplete, DateCompleted and Status are separate stored values in this
        /// stub, so setting Complete to true changes none of the others. In Outlook, completing a
        /// task also sets PercentComplete to 100 and the completed status.
        /// </summary>
        public bool Complete { get { return Get<bool>(); } set { Set(value); } }
        public DateTime DateCompleted { get { return Get<DateTime>(); } set { Set(value); } }
        public rdoTaskDelegationState DelegationState { get { return Get<rdoTaskDelegationState>(); } set { Set(value); } }
        public DateTime DueDate { get { return Get<DateTime>(); } set { Set(value); } }
        public int Ordinal { get { return Get<int>(); } set { Set(value); } }
        public string Owner { get { return Get<string>(); } set { Set(value); } }
        public decimal PercentComplete { get { return Get<decimal>(); } set { Set(value); } }
        public string Role { get { return Get<string>(); } set { Set(value); } }
        public string SchedulePlusPriority { get { return Get<string>(); } set { Set(value); } }
        public DateTime StartDate { get { return Get<DateTime>(); } set { Set(value); } }
        public object Status { get { return Get<object>(); } set { Set(value); } }
        public string StatusOnCompletionRecipients { get { return Get<string>(); } set { Set(value); } }
        public string StatusUpdateRecipients { get { return Get<string>(); } set { Set(value); } }
        public bool TeamTask { get { return Get<bool>(); } set { Set(value); } }
        public int TotalWork { get { return Get<int>(); } set { Set(value); } }
        /// <summary>The task's recurrence; asking for it makes the task recurring.</summary>
        public RDORecurrencePattern GetRecurrencePattern()
        {
            return m_objRecurrence ?? (m_objRecurrence = new RDORecurrencePattern());
        }

        internal override void SaveParts(XElement p_objRecord)
        {
            if (m_objRecurrence != null)
                p_objRecord.Add(new XElement("rec", m_objRecurrence.m_dictProperties.Select(p => PstFile.Property("p", p.Key, p.Value))));
        }

        internal override void LoadParts(XElement p_objRecord)
        {
            XElement l_objRecurrence = p_objRecord.Element("rec");
            if (l_objRecurrence != null)
                foreach (XElement l_objProperty in l_objRecurrence.Elements("p"))
                    GetRecurrencePattern().m_dictProperties[(string)l_objProperty.Attribute("n")] = PstFile.Value(l_objProperty);
        }
    }

    public class RDORecurrencePattern
    {
        internal readonly System.Collections.Generic.Dictionary<string, object> m_dictProperties = new System.Collections.Generic.Dictionary<string, object>();

        private T Get<T>([System.Runtime.CompilerServices.CallerMemberName] string p_strName = null)
        {
            object l_objValue;
            if (!m_dictProperties.TryGetValue(p_strName, out l_objValue)) return default(T);
            return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), l_objValue) : (T)l_objValue;
        }

        private void Set(object p_objValue, [System.Runtime.CompilerServices.CallerMemberName] string p_strName = null) { m_dictProperties[p_strName] = p_objValue; }

        public rdoRecurrenceType RecurrenceType { get { return Get<rdoRecurrenceType>(); } set { Set(value); } }
        public int Interval { get { return Get<int>(); } set { Set(value); } }
        public int Occurrences { get { return Get<int>(); } set { Set(value); } }
        public bool REgenerate { get { return Get<bool>(); } set { Set(value); } }
        public DateTime PatternStartDate { get { return Get<DateTime>(); } set { Set(value); } }
        public DateTime PatternEndDate { get { return Get<DateTime>(); } set { Set(value); } }
        public rdoRecurrenceEndKind PatternEndKind { get { return Get<rdoRecurrenceEndKind>(); } set { Set(value); } }
        public bool NoEndDate { get { return Get<bool>(); } set { Set(value); } }
        public int DayOfWeekMask { get { return Get<int>(); } set { Set(value); } }
        public int DayOfMonth { get { return Get<int>(); } set { Set(value); } }
        public int Instance { get { return Get<int>(); } set { Set(value); } }
    }

    public class RDONoteItem : RDOMail
    {
        public rdoNoteColor Color { get { return Get<rdoNoteColor>(); } set { Set(value); } }
        public string ConversationIndex { get { return Get<string>(); } set { Set(value); } }
        public int Height { get { return Get<int>(); } set { Set(value); } }
        public int Left { get { return Get<int>(); } set { Set(value); } }
        public int Top { get { return Get<int>(); } set { Set(value); } }    }

    public class RDOJournalItem : RDOMail
    {
        public bool DocPosted { get { return Get<bool>(); } set { Set(value); } }
        public bool DocPrinted { get { return Get<bool>(); } set { Set(value); } }
        public bool DocRouted { get { return Get<bool>(); } set { Set(value); } }
        public bool DocSaved { get { return Get<bool>(); } set { Set(value); } }
        public int Duration { get { return Get<int>(); } set { Set(value); } }
        public DateTime End { get { return Get<DateTime>(); } set { Set(value); } }
        public DateTime Start { get { return Get<DateTime>(); } set { Set(value); } }
        public string Type { get { return Get<string>(); } set { Set(value); } }    }

    public class RDODistListItem : RDOMail, IRDODistListItem
    {
        private readonly RDOAddressEntries m_objMembers = new RDOAddressEntries();

        public string DLName { get { return Get<string>(); } set { Set(value); } }
        public int CheckSum { get { return Get<int>(); } set { Set(value); } }

        public RDOAddressEntries Members { get { return m_objMembers; } }

        public void AddMemberEx(string Name, string Address, string AddressType)
        {
            m_objMembers.m_lstEntries.Add(new RDOAddressEntry { Name = Name, Address = Address, Type = AddressType });
        }

        internal override void SaveParts(XElement p_objRecord)
        {
            foreach (RDOAddressEntry l_objMember in m_objMembers.m_lstEntries)
                p_objRecord.Add(new XElement("mem", new XAttribute("name", l_objMember.Name ?? string.Empty), new XAttribute("address", l_objMember.Address ?? string.Empty), new XAttribute("type", l_objMember.Type ?? string.Empty)));
        }

        internal override void LoadParts(XElement p_objRecord)
        {
            foreach (XElement l_objMember in p_objRecord.Elements("mem"))
                AddMemberEx((string)l_objMember.Attribute("name"), (string)l_objMember.Attribute("address"), (string)l_objMember.Attribute("type"));
        }
    }
}
