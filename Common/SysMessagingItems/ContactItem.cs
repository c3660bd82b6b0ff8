/*
 * Holds the fields of one contact as plain settable properties, with no logic of its own: code
 * that reads a contact fills them, and code that writes one reads them back. The six collection
 * members (ContactList, EmailList, URLList, XSOCIALPROFILE and the two custom-property maps) start
 * as empty instances, so callers can add to them without a null check. Every setter is public,
 * though, so any caller can replace a collection later, even with null. Value-typed members can
 * never be null: an unset DateTime reads as DateTime.MinValue, an unset int as 0 and an unset bool
 * as false, so a consumer can tell "not given" only by comparing with those defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// Declares properties only and overrides nothing, so whatever OutlookItem provides is
    /// inherited unchanged.
    /// </summary>
    public class ContactItem : OutlookItem
    {
        /// <summary>
        /// Only two versions are declared, but C# does not range-check enums, so any integer cast
        /// to ContactType can still be stored in m_enumContactType.
        /// </summary>
        public enum ContactType { vCard2_1, vCard3 }

        public string AIM { get; set; }
        /// <summary>
        /// Anniversary, Birthday, CreationTime, TaskStartTime and XREV are non-nullable DateTime,
        /// so a date that was never set reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Anniversary { get; set; }
        public string AssistantName { get; set; }
        public string AssistantTelephoneNumber { get; set; }
        public string BillingInformation { get; set; }
        public DateTime Birthday { get; set; }
        public string Business2TelephoneNumber { get; set; }
        public string BusinessAddress { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressCountry { get; set; }
        public string BusinessAddressPostOfficeBox { get; set; }
        public string BusinessAddressPostalCode { get; set; }
        public string BusinessAddressState { get; set; }
        public string BusinessAddressStreet { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string BusinessHomePage { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string CallbackTelephoneNumber { get; set; }
        public string CarTelephoneNumber { get; set; }
        public string Children { get; set; }
        public string CompanyMainTelephoneNumber { get; set; }
        public string CompanyName { get; set; }
        public string ComputerNetworkName { get; set; }
        public string ContactAccount { get; set; }
        /// <summary>
        /// An untyped ArrayList: the compiler does not check what is added, so each reader must
        /// cast every element to whatever type its writer stored, and a wrong guess fails only at
        /// run time.
        /// </summary>
        public ArrayList ContactList { get; set; } = new ArrayList();
        public ContactID Contact_ID { get; set; }
        public string Contacts { get; set; }
        public DateTime CreationTime { get; set; }
        public string CustomFormDiscription { get; set; }
        public string CustomerID { get; set; }
        public bool DeleteAfterSubmit { get; set; }
        public string Department { get; set; }
        /// <summary>
        /// The three numbered e-mail slots are separate from EmailList, and nothing here copies
        /// between them, so filling one leaves the other unchanged. Only the first slot has a
        /// description property.
        /// </summary>
        public string Email1Address { get; set; }
        public string Email1AddressDescription { get; set; }
        public string Email1AddressType { get; set; }
        public string Email1DisplayName { get; set; }
        public string Email2Address { get; set; }
        public string Email2AddressType { get; set; }
        public string Email2DisplayName { get; set; }
        public string Email3Address { get; set; }
        public string Email3AddressType { get; set; }
        public string Email3DisplayName { get; set; }
        /// <summary>
        /// Empty on construction, so Add works at once; a caller that assigns null through the
        /// public setter gives up that guarantee.
        /// </summary>
        public ArrayList EmailList { get; set; } = new ArrayList();
        public string FTPSite { get; set; }
        public string FaceBook { get; set; }
        public string Fax1OriginalDisplayName { get; set; }
        public string FileAs { get; set; }
        public int FileUnderId { get; set; }
        public string FirstName { get; set; }
        public string FullName { get; set; }
        public string GaduGadu { get; set; }
        /// <summary>
        /// An unset value reads as 0, as do FileUnderId, SelectedMailingAddress and TaskState.
        /// </summary>
        public int Gender { get; set; }
        public string GoogleTalk { get; set; }
        public string GovernmentIDNumber { get; set; }
        public string Hobby { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string HomeAddress { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressCountry { get; set; }
        public string HomeAddressCountryCode { get; set; }
        public string HomeAddressPostOfficeBox { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressStreet { get; set; }
        public string HomeFaxNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string ICQ { get; set; }
        public string IMAddress { get; set; }
        public string ISDNNumber { get; set; }
        public string Initials { get; set; }
        public string InternetFreeBusyAddress { get; set; }
        public string JabberID { get; set; }
        public string JobTitle { get; set; }
        public bool Journal { get; set; }
        public string Language { get; set; }
        public string LastName { get; set; }
        public string Location { get; set; }
        public string MSN { get; set; }
        public string MailingAddress { get; set; }
        public string MailingAddressCity { get; set; }
        public string MailingAddressCountry { get; set; }
        public string MailingAddressPostOfficeBox { get; set; }
        public string MailingAddressPostalCode { get; set; }
        public string MailingAddressState { get; set; }
        public string MailingAddressStreet { get; set; }
        public string ManagerName { get; set; }
        public string MessageClass { get; set; }
        public string MiddleName { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string NetMeetingAlias { get; set; }
        public string NetMeetingServer { get; set; }
        public string NickName { get; set; }
        public string Notes { get; set; }
        public string OfficeLocation { get; set; }
        public string OrganizationalIDNumber { get; set; }
        public string OtherAddress { get; set; }
        public string OtherAddressCity { get; set; }
        public string OtherAddressCountry { get; set; }
        public string OtherAddressCountryCode { get; set; }
        public string OtherAddressPostOfficeBox { get; set; }
        public string OtherAddressPostalCode { get; set; }
        public string OtherAddressState { get; set; }
        public string OtherAddressStreet { get; set; }
        public string OtherFaxNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }
        public string OutlookVersion { get; set; }
        public string PHOTOURL { get; set; }
        public string PageDirective { get; set; }
        public string PagerNumber { get; set; }
        public string PersonalHomePage { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
        public string Profession { get; set; }
        public string QQ { get; set; }
        public string RadioTelephoneNumber { get; set; }
        public string ReferredBy { get; set; }
        public int SelectedMailingAddress { get; set; }
        public bool Sent { get; set; }
        public string Skype { get; set; }
        public string Spouse { get; set; }
        public string Suffix { get; set; }
        public string TTYTDDTelephoneNumber { get; set; }
        public DateTime TaskStartTime { get; set; }
        public int TaskState { get; set; }
        public bool TeamTask { get; set; }
        public string TelexNumber { get; set; }
        public string Title { get; set; }
        public string UID { get; set; }
        /// <summary>
        /// Like ContactList, this holds objects of any type, so both the element type and its
        /// format are up to the code that fills it.
        /// </summary>
        public ArrayList URLList { get; set; } = new ArrayList();
        public string User1 { get; set; }
        public string User2 { get; set; }
        public string User3 { get; set; }
        public string User4 { get; set; }
        public string UserCertificate { get; set; }
        public string VCardPath { get; set; }
        public string WebPage { get; set; }
        public string WorkAddressCountryCode { get; set; }
        public string XIPhone { get; set; }
        public string XKIND { get; set; }
        public string XMEMBER { get; set; }
        public string XMS_OL_DEFAULT_POSTAL_ADDRESS { get; set; }
        public string XMainPhone { get; set; }
        public string XPRODID { get; set; }
        /// <summary>
        /// The same MinValue default applies here as to the other dates.
        /// </summary>
        public DateTime XREV { get; set; }
        public string XROLE { get; set; }
        public string XSKYPE_COUNTRY { get; set; }
        public string XSKYPE_PROFILE { get; set; }
        public string XSKYPE_SEX { get; set; }
        public string XSKYPE_USERNAME { get; set; }
        /// <summary>
        /// Another untyped, initially empty list, so its elements need a cast when read.
        /// </summary>
        public ArrayList XSOCIALPROFILE { get; set; } = new ArrayList();
        public string XTimeZone { get; set; }
        public string Yahoo { get; set; }
        public string YomiCompanyName { get; set; }
        public string YomiFirstName { get; set; }
        public string YomiLastName { get; set; }
        /// <summary>
        /// Defaults to vCard2_1, the enum's zero value, when no code sets it.
        /// </summary>
        public ContactItem.ContactType m_enumContactType { get; set; }
        /// <summary>
        /// Maps a custom property's name to an int. The indexer overwrites an existing key, while
        /// Add throws ArgumentException on a duplicate. Keys compare case-sensitively by default,
        /// so "Phone" and "phone" are two entries.
        /// </summary>
        public Dictionary<string, int> m_objCustomPropertiesDataType { get; set; } = new Dictionary<string, int>();
        /// <summary>
        /// The Hashtable holds keys and values as object, and nothing links its keys to those of
        /// m_objCustomPropertiesDataType, so a name can be in one map and not the other. Add throws
        /// on a duplicate key and on a null key.
        /// </summary>
        public Hashtable m_objCustomPropertiesHash { get; set; } = new Hashtable();
    }
}
