/*
 * Copies a source contact item into a Redemption RDOContactItem, and checks for or strips
 * embedded-message attachments on mail items. SetContactProperties writes body text, plain fields,
 * named MAPI properties, user-defined properties and attachments into the contact it is given. It
 * skips date fields holding DateTime.MinValue or MaxValue and enum codes outside a checked range.
 * Attachment bytes pass through files under m_strTempFolderPath before being attached, while
 * embedded items are handed to MapToRDOEmbeddedAttachmentObject. IsEmbeddedItemsPresent scans a
 * source mail for an embedded message or .eml file, and RemoveAllEmbededEMLAttachments deletes
 * .eml and .dat attachments from an RDOMail; exceptions in all three are caught and mostly logged
 * through m_objLogFile.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using Utility;

using TORTEZA.SysMessagingItems;
using Redemption;

namespace PSTWriter
{
    public partial class RedemptionWriter : PSTWriter
    {
        /// <summary>
        /// Fills f_objRDOContact in place from f_contactItem; the ref parameter is never
        /// reassigned, so the caller keeps the same COM object. Steps run in order: bodies, plain
        /// fields and named properties, user properties, then attachments. The contact itself is
        /// not saved here, only each new attachment. An exception outside the inner try blocks
        /// stops the remaining steps and is logged once by the outer catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetContactProperties(TORTEZA.SysMessagingItems.ContactItem f_contactItem,ref RDOContactItem f_objRDOContact)
        {
            try
            {
                // Body is copied only when non-empty, so an empty source body leaves whatever the
                // RDO item already held.
                if (!String.IsNullOrEmpty(f_contactItem.Body))
                    f_objRDOContact.Body = f_contactItem.Body;

                // Notes fills in only when Body is still null after the step above; since only
                // null is tested, an empty Notes string is still copied.
                if (f_objRDOContact.Body == null && f_contactItem.Notes != null)
                    f_objRDOContact.Body = f_contactItem.Notes;


                if (!String.IsNullOrEmpty(f_contactItem.HTMLBody))
                    f_objRDOContact.HTMLBody = f_contactItem.HTMLBody;

                // RTF is written only when the source Body is null, not merely empty: Body null
                // with an RTFBody takes this branch, while Body "" blocks it.
                if (!String.IsNullOrEmpty(f_contactItem.RTFBody) && f_contactItem.Body == null)
                    f_objRDOContact.RTFBody = f_contactItem.RTFBody;

                f_objRDOContact.AlternateRecipientAllowed = f_contactItem.AlternateRecipientAllowed;

                // DateTime.MinValue and MaxValue mark an unset source date, and both are skipped
                // so the contact property is left as it was. The same guard protects Birthday,
                // DeferredDeliveryTime, ExpiryTime, FlagDueBy, ReceivedTime, ReminderTime and
                // SentOn.
                if (f_contactItem.Anniversary != System.DateTime.MinValue && f_contactItem.Anniversary != System.DateTime.MaxValue)
                    f_objRDOContact.Anniversary = f_contactItem.Anniversary;

                f_objRDOContact.AssistantName = f_contactItem.AssistantName;
                f_objRDOContact.AssistantTelephoneNumber = f_contactItem.AssistantTelephoneNumber;

                f_objRDOContact.AutoForwarded = f_contactItem.AutoForwarded;
                f_objRDOContact.BCC = f_contactItem.BCC;

                f_objRDOContact.BillingInformation = f_contactItem.BillingInformation;

                if (f_contactItem.Birthday != System.DateTime.MinValue && f_contactItem.Birthday != System.DateTime.MaxValue)
                    f_objRDOContact.Birthday = f_contactItem.Birthday;

                f_objRDOContact.Business2TelephoneNumber = f_contactItem.Business2TelephoneNumber;

                  f_objRDOContact.BusinessAddress = f_contactItem.BusinessAddress;
                f_objRDOContact.BusinessAddressCity = f_contactItem.BusinessAddressCity;
                f_objRDOContact.BusinessAddressCountry = f_contactItem.BusinessAddressCountry;
                f_objRDOContact.BusinessAddressPostalCode = f_contactItem.BusinessAddressPostalCode;
                f_objRDOContact.BusinessAddressPostOfficeBox = f_contactItem.BusinessAddressPostOfficeBox;
                f_objRDOContact.BusinessAddressState = f_contactItem.BusinessAddressState;
                f_objRDOContact.BusinessAddressStreet = f_contactItem.BusinessAddressStreet;
                f_objRDOContact.BusinessFaxNumber = f_contactItem.BusinessFaxNumber;
                f_objRDOContact.BusinessHomePage = f_contactItem.BusinessHomePage;
                f_objRDOContact.BusinessTelephoneNumber = f_contactItem.BusinessTelephoneNumber;
                f_objRDOContact.CallbackTelephoneNumber = f_contactItem.CallbackTelephoneNumber;
                f_objRDOContact.CarTelephoneNumber = f_contactItem.CarTelephoneNumber;
                // Categories gets its own try, so a rejected value is logged and the remaining
                // fields are still copied.
                try
                {
                    f_objRDOContact.Categories = f_contactItem.Categories;
                }
                catch (Exception ex)
                {
                    m_objLogFile.LogError("RedemptionWriter","SetContactProperties","error in setting categories",ex);
                }
                f_objRDOContact.CC = f_contactItem.CC;
                f_objRDOContact.Children = f_contactItem.Children;
                // Companies is copied only when non-empty, so an empty source value does not
                // overwrite the contact.
                if (!String.IsNullOrEmpty(f_contactItem.Companies))
                    f_objRDOContact.Companies = f_contactItem.Companies;

                if (!String.IsNullOrEmpty(f_contactItem.CompanyName))
                    f_objRDOContact.CompanyName = f_contactItem.CompanyName;

                f_objRDOContact.CompanyMainTelephoneNumber = f_contactItem.CompanyMainTelephoneNumber;
                f_objRDOContact.CompanyName = f_contactItem.CompanyName;
                f_objRDOContact.ComputerNetworkName = f_contactItem.ComputerNetworkName;
                f_objRDOContact.ContactAccount = f_contactItem.ContactAccount;
                f_objRDOContact.ConversationTopic = f_contactItem.ConversationTopic;
                f_objRDOContact.CustomerID = f_contactItem.CustomerID;

                if (f_contactItem.DeferredDeliveryTime != System.DateTime.MaxValue && f_contactItem.DeferredDeliveryTime != System.DateTime.MinValue)
                    f_objRDOContact.DeferredDeliveryTime = f_contactItem.DeferredDeliveryTime;

                f_objRDOContact.DeleteAfterSubmit = f_contactItem.DeleteAfterSubmit;
                f_objRDOContact.Department = f_contactItem.Department;
                f_objRDOContact.DownloadPictures = f_contactItem.DownloadPictures;

                // Without an Email1 address, the description goes to a named property through the
                // string indexer instead of Email1Address. The display-name named property below
                // is written in either case.
                if (!String.IsNullOrEmpty(f_contactItem.Email1Address))
                    f_objRDOContact.Email1Address = f_contactItem.Email1Address;
                else
                     f_objRDOContact["http://schemas.microsoft.com/mapi/id/{00062004-0000-0000-C000-000000000046}/8084001F"]= f_contactItem.Email1AddressDescription;
                f_objRDOContact["http://schemas.microsoft.com/mapi/id/{00062004-0000-0000-C000-000000000046}/8080001F"] = f_contactItem.Email1DisplayName;
                f_objRDOContact.Email2Address = f_contactItem.Email2Address;
                f_objRDOContact.Email2DisplayName = f_contactItem.Email2DisplayName;
                f_objRDOContact.Email3Address = f_contactItem.Email3Address;
                f_objRDOContact.Email3DisplayName = f_contactItem.Email3DisplayName;

                if (f_contactItem.ExpiryTime != System.DateTime.MaxValue && f_contactItem.ExpiryTime != System.DateTime.MinValue)
                    f_objRDOContact.ExpiryTime = f_contactItem.ExpiryTime;

                f_objRDOContact.FileAs = f_contactItem.FileAs;

                // Only codes 1 to 5 are cast to rdoFileUnderId; for example 3 is copied, while 0,
                // negatives and 6 or more leave FileUnderId untouched.
                if (f_contactItem.FileUnderId > 0 && f_contactItem.FileUnderId < 6)
                    f_objRDOContact.FileUnderId = (rdoFileUnderId)f_contactItem.FileUnderId;

                f_objRDOContact.FirstName = f_contactItem.FirstName;

                if (f_contactItem.FlagDueBy != System.DateTime.MinValue && f_contactItem.FlagDueBy != System.DateTime.MaxValue)
                    f_objRDOContact.FlagDueBy = f_contactItem.FlagDueBy;

                f_objRDOContact.FlagIcon = f_contactItem.FlagIcon;
                f_objRDOContact.FlagRequest = f_contactItem.FlagRequest;
                f_objRDOContact.FlagStatus = f_contactItem.FlagStatus;
                // TaskState has no typed property here, so it is stored through the indexer by its
                // schema path.
                f_objRDOContact["http://schemas.microsoft.com/mapi/id/{00062003-0000-0000-C000-000000000046}/81010003"] = f_contactItem.TaskState;

                // The flag is written only when true; a false source value leaves the property
                // unset rather than storing false.
                if (f_contactItem.TeamTask == true)
                {
                    f_objRDOContact["http://schemas.microsoft.com/mapi/id/{00062003-0000-0000-C000-000000000046}/8103000B"]=f_contactItem.TeamTask;
                }


                f_objRDOContact.FTPSite = f_contactItem.FTPSite;
                f_objRDOContact.FullName = f_contactItem.FullName;


                // Gender is cast with no range check, so whatever number the source holds passes
                // straight into rdoGender.
                f_objRDOContact.Gender = (rdoGender)f_contactItem.Gender;

                f_objRDOContact.GovernmentIDNumber = f_contactItem.GovernmentIDNumber;

                f_objRDOContact.HidePaperClip = f_contactItem.HidePaperClip;
                f_objRDOContact.Hobby = f_contactItem.Hobby;
                f_objRDOContact.Home2TelephoneNumber = f_contactItem.Home2TelephoneNumber;
                f_objRDOContact.HomeAddress = f_contactItem.HomeAddress;
                f_objRDOContact.HomeAddressCity = f_contactItem.HomeAddressCity;
                f_objRDOContact.HomeAddressCountry = f_contactItem.HomeAddressCountry;
                f_objRDOContact.HomeAddressPostalCode = f_contactItem.HomeAddressPostalCode;
                f_objRDOContact.HomeAddressPostOfficeBox = f_contactItem.HomeAddressPostOfficeBox;
                f_objRDOContact.HomeAddressState = f_contactItem.HomeAddressState;
                f_objRDOContact.HomeAddressStreet = f_contactItem.HomeAddressStreet;
                f_objRDOContact.HomeFaxNumber = f_contactItem.HomeFaxNumber;
                f_objRDOContact.HomeTelephoneNumber = f_contactItem.HomeTelephoneNumber;
                f_objRDOContact.IMAddress = f_contactItem.IMAddress;

                // Importance is copied only for 0, 1 or 2; any other value leaves the contact's
                // Importance as it was.
                if (f_contactItem.Importance >= 0 && f_contactItem.Importance <=2)
                    f_objRDOContact.Importance = f_contactItem.Importance;

                f_objRDOContact.Initials = f_contactItem.Initials;
                f_objRDOContact.InternetCodepage = f_contactItem.InternetCodepage;
                f_objRDOContact.InternetFreeBusyAddress = f_contactItem.InternetFreeBusyAddress;
                f_objRDOContact.ISDNNumber = f_contactItem.ISDNNumber;
                f_objRDOContact.JobTitle = f_contactItem.JobTitle;
                f_objRDOContact.Journal = f_contactItem.Journal;
                f_objRDOContact.Language = f_contactItem.Language;
                f_objRDOContact.LastName = f_contactItem.LastName;
                f_objRDOContact.MailingAddress = f_contactItem.MailingAddress;
                f_objRDOContact.MailingAddressCity = f_contactItem.MailingAddressCity;
                f_objRDOContact.MailingAddressCountry = f_contactItem.MailingAddressCountry;
                f_objRDOContact.MailingAddressPostalCode = f_contactItem.MailingAddressPostalCode;
                f_objRDOContact.MailingAddressPostOfficeBox = f_contactItem.MailingAddressPostOfficeBox;
                f_objRDOContact.MailingAddressState = f_contactItem.MailingAddressState;
                f_objRDOContact.MailingAddressStreet = f_contactItem.MailingAddressStreet;
                f_objRDOContact.ManagerName = f_contactItem.ManagerName;
                // The message class is fixed to IPM.Contact, whatever the source item held.
                f_objRDOContact.MessageClass = "IPM.Contact";
                f_objRDOContact.MiddleName = f_contactItem.MiddleName;
                f_objRDOContact.Mileage = f_contactItem.Mileage;
                f_objRDOContact.MobileTelephoneNumber = f_contactItem.MobileTelephoneNumber;
                f_objRDOContact.NetMeetingAlias = f_contactItem.NetMeetingAlias;
                f_objRDOContact.NetMeetingServer = f_contactItem.NetMeetingServer;
                f_objRDOContact.NickName = f_contactItem.NickName;
                f_objRDOContact.NoAging = f_contactItem.NoAging;
                f_objRDOContact.OfficeLocation = f_contactItem.OfficeLocation;
                f_objRDOContact.OrganizationalIDNumber = f_contactItem.OrganizationalIDNumber;
                f_objRDOContact.OriginatorDeliveryReportRequested = f_contactItem.OriginatorDeliveryReportRequested;
                f_objRDOContact.OtherAddress = f_contactItem.OtherAddress;
                f_objRDOContact.OtherAddressCity = f_contactItem.OtherAddressCity;
                f_objRDOContact.OtherAddressCountry = f_contactItem.OtherAddressCountry;
                f_objRDOContact.OtherAddressPostalCode = f_contactItem.OtherAddressPostalCode;
                f_objRDOContact.OtherAddressPostOfficeBox = f_contactItem.OtherAddressPostOfficeBox;
                f_objRDOContact.OtherAddressState = f_contactItem.OtherAddressState;
                f_objRDOContact.OtherAddressStreet = f_contactItem.OtherAddressStreet;
                f_objRDOContact.OtherFaxNumber = f_contactItem.OtherFaxNumber;
                f_objRDOContact.OtherTelephoneNumber = f_contactItem.OtherTelephoneNumber;
                f_objRDOContact.PagerNumber = f_contactItem.PagerNumber;
                f_objRDOContact.PersonalHomePage = f_contactItem.PersonalHomePage;
                f_objRDOContact.PrimaryTelephoneNumber = f_contactItem.PrimaryTelephoneNumber;
                f_objRDOContact.Profession = f_contactItem.Profession;
                f_objRDOContact.RadioTelephoneNumber = f_contactItem.RadioTelephoneNumber;
                f_objRDOContact.ReadReceiptRequested = f_contactItem.ReadReceiptRequested;
                f_objRDOContact.ReceivedByEntryID = f_contactItem.ReceivedByEntryID;
                f_objRDOContact.ReceivedByName = f_contactItem.ReceivedByName;
                f_objRDOContact.ReceivedOnBehalfOfEntryID = f_contactItem.ReceivedOnBehalfOfEntryID;
                f_objRDOContact.ReceivedOnBehalfOfName = f_contactItem.ReceivedOnBehalfOfName;

                if (f_contactItem.ReceivedTime != System.DateTime.MinValue && f_contactItem.ReceivedTime != System.DateTime.MaxValue)
                    f_objRDOContact.ReceivedTime = f_contactItem.ReceivedTime;

                f_objRDOContact.RecipientReassignmentProhibited = f_contactItem.RecipientReassignmentProhibited;
                f_objRDOContact.FlagStatus = f_contactItem.FlagStatus;
                f_objRDOContact.ReferredBy = f_contactItem.ReferredBy;

                // Replaces the ExpiryTime assigned above with the source value plus one day. The
                // upper bound of MaxValue minus one day keeps AddDays(1) from throwing
                // ArgumentOutOfRangeException; a value of exactly MaxValue fails the test and is
                // skipped.
                if (f_contactItem.ExpiryTime > System.DateTime.MinValue && f_contactItem.ExpiryTime <= System.DateTime.MaxValue.AddDays(-1))
                    f_objRDOContact.ExpiryTime = f_contactItem.ExpiryTime.AddDays(1);

                // Same one-day shift and bound as ExpiryTime, but the result goes to a named
                // property instead of a typed one.
                if (f_contactItem.TaskStartTime > System.DateTime.MinValue && f_contactItem.TaskStartTime <= System.DateTime.MaxValue.AddDays(-1))
                    f_objRDOContact["http://schemas.microsoft.com/mapi/id/{00062003-0000-0000-C000-000000000046}/81040040"] = f_contactItem.TaskStartTime.AddDays(1);
                    
                                  f_objRDOContact["http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/8586001F"] = f_contactItem.Contacts;
                                             // CreationTime is written under the DAV:creationdate
                                             // name; only MinValue counts as unset here, so a
                                             // MaxValue date would still be written.
                                             if (f_contactItem.CreationTime > System.DateTime.MinValue)
                                                 f_objRDOContact["DAV:creationdate"] = f_contactItem.CreationTime;

                // Reminder fields are copied only when the source has a reminder; with ReminderSet
                // false, none of them, ReminderSet included, are touched.
                if (f_contactItem.ReminderSet == true)
                {
                    f_objRDOContact.ReferredBy = f_contactItem.ReferredBy;
                    f_objRDOContact.ReminderOverrideDefault = f_contactItem.ReminderOverrideDefault;
                    f_objRDOContact.ReminderPlaySound = f_contactItem.ReminderPlaySound;
                    f_objRDOContact.ReminderSet = f_contactItem.ReminderSet;
                    f_objRDOContact.ReminderSoundFile = f_contactItem.ReminderSoundFile;

                    if (f_contactItem.ReminderTime != System.DateTime.MaxValue && f_contactItem.ReminderTime != System.DateTime.MinValue)
                        f_objRDOContact.ReminderTime = f_contactItem.ReminderTime;
                }

                // Cast without a range check, as with Gender.
                f_objRDOContact.SelectedMailingAddress = (rdoMailingAddress)f_contactItem.SelectedMailingAddress;
                f_objRDOContact.SenderEmailAddress = f_contactItem.SenderEmailAddress;
                f_objRDOContact.SenderEmailType = f_contactItem.SenderEmailType;
                f_objRDOContact.SenderEntryID = f_contactItem.SenderEntryID;
                f_objRDOContact.SenderName = f_contactItem.SenderName;
                f_objRDOContact.Sensitivity = f_contactItem.Sensitivity;
                f_objRDOContact.Sent = f_contactItem.Sent;

                if (f_contactItem.SentOn != System.DateTime.MaxValue && f_contactItem.SentOn != System.DateTime.MinValue)
                    f_objRDOContact.SentOn = f_contactItem.SentOn;

                f_objRDOContact.SentOnBehalfOfEmailAddress = f_contactItem.SentOnBehalfOfEmailAddress;
                f_objRDOContact.SentOnBehalfOfEmailType = f_contactItem.SentOnBehalfOfEmailType;
                f_objRDOContact.SentOnBehalfOfEntryID = f_contactItem.SentOnBehalfOfEntryID;
                f_objRDOContact.SentOnBehalfOfName = f_contactItem.SentOnBehalfOfName;
                f_objRDOContact.Spouse = f_contactItem.Spouse;
                f_objRDOContact.Subject = f_contactItem.Subject;
                f_objRDOContact.Suffix = f_contactItem.Suffix;
                f_objRDOContact.TelexNumber = f_contactItem.TelexNumber;
                f_objRDOContact.Title = f_contactItem.Title;
                f_objRDOContact.To = f_contactItem.To;
                f_objRDOContact.TTYTDDTelephoneNumber = f_contactItem.TTYTDDTelephoneNumber;
                f_objRDOContact.UnRead = f_contactItem.UnRead;
                f_objRDOContact.User1 = f_contactItem.User1;
                f_objRDOContact.User2 = f_contactItem.User2;
                f_objRDOContact.User3 = f_contactItem.User3;
                f_objRDOContact.User4 = f_contactItem.User4;
                f_objRDOContact.UserCertificate = f_contactItem.UserCertificate;
                f_objRDOContact.VotingOptions = f_contactItem.VotingOptions;
                f_objRDOContact.VotingResponse = f_contactItem.VotingResponse;
                f_objRDOContact.WebPage = f_contactItem.WebPage;
                f_objRDOContact.YomiCompanyName = f_contactItem.YomiCompanyName;
                f_objRDOContact.YomiFirstName = f_contactItem.YomiFirstName;
                f_objRDOContact.YomiLastName = f_contactItem.YomiLastName;


                // The user-property block has its own try with an empty catch: a failure on any
                // key silently stops the remaining keys, and control moves on to attachments.
                try
                {
                    if (f_contactItem != null)
                        {
                            // Nothing custom is written unless the value table exists; when it
                            // does, three named properties are set first, the middle one to the
                            // fixed value 0x03000000.
                            if (f_contactItem.m_objCustomPropertiesHash != null)
                            {
                                f_objRDOContact["http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/850F0102"] = f_contactItem.CustomFormDiscription;

                                f_objRDOContact["http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/85420003"] = 0x03000000;

                                f_objRDOContact["http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/85130102"] = f_contactItem.PageDirective;
                              

                                RDOUserProperty f_objCustomProp = null;

                                // For each non-empty key, a user property is added with a type
                                // chosen from m_objCustomPropertiesDataType and then given the
                                // stored value.
                                foreach (string strKey in f_contactItem.m_objCustomPropertiesHash.Keys)
                                {
                                    if (!String.IsNullOrEmpty(strKey))
                                    {
                                        // Without a type table, every key is added as olKeywords.
                                        if (f_contactItem.m_objCustomPropertiesDataType != null)
                                        {
                                            int nDataType = 0;
                                            // TryGetValue leaves nDataType at 0 when the key has
                                            // no entry, which falls through to the default branch.
                                            f_contactItem.m_objCustomPropertiesDataType.TryGetValue(strKey, out nDataType);
                                            // Codes map as follows: 2, 5 and 14 to olNumber, 3 to
                                            // olDuration, 4 to olInteger, 6 to olCurrency, 7 to
                                            // olDateTime, 9 to olText and 11 to olYesNo, so code
                                            // 11 yields a yes/no property. Every Add passes true
                                            // and 8 as its last two arguments.
                                            switch(nDataType)
                                            {
                                                case 2:
                                                case 14:
                                                    f_objCustomProp = f_objRDOContact.UserProperties.Add(strKey, rdoUserPropertyType.olNumber, true, 8);
                                                    break;
                                                case 3:
                                                    f_objCustomProp = f_objRDOContact.UserProperties.Add(strKey, rdoUserPropertyType.olDuration, true, 8);
                                                    break;
                                                case 4:
                                                    f_objCustomProp = f_objRDOContact.UserProperties.Add(strKey, rdoUserPropertyType.olInteger, true, 8);
                                                    break;
                                                case 5:
                                                    f_objCustomProp = f_objRDOContact.UserProperties.Add(strKey, rdoUserPropertyType.olNumber, true, 8);
                                                    break;
                                                case 6:
                                                    f_objCustomProp = f_objRDOContact.UserProperties.Add(strKey, rdoUserPropertyType.olCurrency, true, 8);
                                                    break;
                                                case 7:
                                                    f_objCustomProp = f_objRDOContact.UserProperties.Add(strKey, rdoUserPropertyType.olDateTime, true, 8);
                                                    break;
                                                case 9:
                                                    f_objCustomProp = f_objRDOContact.UserProperties.Add(strKey, rdoUserPropertyType.olText, true, 8);
                                                    break;
                                                case 11:
                                                    f_objCustomProp = f_objRDOContact.UserProperties.Add(strKey, rdoUserPropertyType.olYesNo, true, 8);
                                                    break;
                                                // Unmapped codes, including 0 for a missing entry,
                                                // become olKeywords when the key contains "Keyword"
                                                // (an ordinal, case-sensitive test) and olText
                                                // otherwise; for example "MyKeywords" gets
                                                // olKeywords and "Notes2" gets olText.
                                                default:
                                                    if (strKey.Contains("Keyword"))
                                                    {
                                                        f_objCustomProp = f_objRDOContact.UserProperties.Add(strKey, rdoUserPropertyType.olKeywords, true, 8);
                                                    }
                                                    else
                                                    {
                                                        f_objCustomProp = f_objRDOContact.UserProperties.Add(strKey, rdoUserPropertyType.olText, true, 8);
                                                    }
                                                    break;
                                            }
                                        }
                                        else
                                            f_objCustomProp = f_objRDOContact.UserProperties.Add(strKey, rdoUserPropertyType.olKeywords, true, 8);
                                        // A null stored value leaves the new property without a
                                        // value. A value whose ToString is empty is written as "",
                                        // and anything else is written as the original object, not
                                        // its string form.
                                        if (f_contactItem.m_objCustomPropertiesHash[strKey] != null)
                                        {
                                            if (!String.IsNullOrEmpty(f_contactItem.m_objCustomPropertiesHash[strKey].ToString()))

                                                f_objCustomProp.Value = f_contactItem.m_objCustomPropertiesHash[strKey];
                                            else
                                                f_objCustomProp.Value = "";
                                        }
                                    }

                                }
                            }
                        }
                }
                catch (Exception ex)
                {

                }
               
                // Attachments are handled one index at a time, each in its own try, so one failure
                // is logged and the rest continue.
                if (f_contactItem.Attachments != null && f_contactItem.Attachments.Count > 0)
                {
                    RDOAttachment f_objRDOAttachment = null;

                    for (int nIndex = 0; nIndex < f_contactItem.Attachments.Count; nIndex++)
                    {
                        try
                        {
                            TORTEZA.SysMessagingItems.Attachment f_objAttach = (TORTEZA.SysMessagingItems.Attachment)f_contactItem.Attachments[nIndex];
                            if (f_objAttach != null)
                            {
                                // Plain files, and OLE objects even when flagged embedded, go
                                // through a temporary file; only non-OLE embedded items take the
                                // embedded-item path.
                                if (!f_objAttach.IsEmbeded || f_objAttach.IsOLEObject)
                                {
                                    String strFilename = m_strTempFolderPath;
                                    String strAttachmentName = String.Empty;

                                    // The name comes from FileName, then DisplayName, then
                                    // "Sys_Recovered" plus Extension, then bare "Sys_Recovered";
                                    // for example, no FileName or DisplayName with Extension
                                    // ".pdf" gives "Sys_Recovered.pdf".
                                    if (!String.IsNullOrEmpty(f_objAttach.FileName))
                                        strAttachmentName = f_objAttach.FileName;
                                    else if (!String.IsNullOrEmpty(f_objAttach.DisplayName))
                                        strAttachmentName = f_objAttach.DisplayName;
                                    else if (!String.IsNullOrEmpty(f_objAttach.Extension))
                                        strAttachmentName = "Sys_Recovered" + f_objAttach.Extension;
                                    else
                                        strAttachmentName = "Sys_Recovered";

                                    // The name is passed through removeInvalidChar before it
                                    // becomes part of a file path.
                                    strAttachmentName = removeInvalidChar(strAttachmentName);


                                    // Every branch yields the same shape of path:
                                    // m_strTempFolderPath, the directory separator, then the
                                    // cleaned name.
                                    if (!String.IsNullOrEmpty(f_objAttach.FileName))
                                        strFilename = strFilename + System.IO.Path.DirectorySeparatorChar + strAttachmentName;
                                    else if (!String.IsNullOrEmpty(f_objAttach.DisplayName))
                                        strFilename = strFilename + System.IO.Path.DirectorySeparatorChar + strAttachmentName;
                                    else
                                        strFilename = strFilename + System.IO.Path.DirectorySeparatorChar + strAttachmentName;


                                    // The bytes are written to disk first because Add and
                                    // AddPicture below take a file path. Two attachments with the
                                    // same cleaned name share one file, but each is rewritten just
                                    // before it is added.
                                    byte[] arrByte = f_objAttach.AsArray;

                                    try
                                    {
                                        // A failed write is only logged, so the following Add may
                                        // fail on a missing or stale file and land in the
                                        // per-attachment catch.
                                        File.WriteAllBytes(strFilename, arrByte);
                                    }
                                    catch (Exception ex)
                                    {
                                        m_objLogFile.LogError("RedemptionWriter", "SetContactProperties", "Exception in write bytes", ex);
                                    }

                                    // Contact photos go through AddPicture and leave
                                    // f_objRDOAttachment null, so no Save follows for them.
                                    if (f_objAttach.AttachmentContactPhoto == true)
                                    {
                                        f_objRDOContact.AddPicture(strFilename);
                                    }
                                    else
                                    {
                                        // Non-OLE files are attached by value at position nIndex,
                                        // OLE objects at the source Position; both pass the source
                                        // FileName as the last argument.
                                        if (!f_objAttach.IsOLEObject)
                                            f_objRDOAttachment = (RDOAttachment)f_objRDOContact.Attachments.Add(strFilename, rdoAttachmentType.olByValue, nIndex, f_objAttach.FileName);
                                        else if (f_objAttach.IsOLEObject)
                                            f_objRDOAttachment = (RDOAttachment)f_objRDOContact.Attachments.Add(strFilename, rdoAttachmentType.olOLE, f_objAttach.Position, f_objAttach.FileName);
                                    }
                                    // Each new attachment is saved on its own. The finally block
                                    // nulls this variable on every iteration, so an attachment
                                    // from an earlier pass is never saved again here.
                                    if (f_objRDOAttachment != null)
                                        f_objRDOAttachment.Save();
                                }
                                else if (f_objAttach.IsEmbeded)
                                {
                                    // The contact is passed as dynamic so it can go by ref into
                                    // the shared embedded-item mapper, together with the lowercase
                                    // type name string.
                                    dynamic parentObject = f_objRDOContact;

                                    MapToRDOEmbeddedAttachmentObject("torteza.sysmessagingitems.contactitem", ref parentObject, ref f_objRDOAttachment, f_objAttach);
                                    parentObject = null;
                                }
                               
                            }
                             f_objAttach = null;
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.LogError("RedemptionWriter","SetContactProperties","While adding attachment :: ",ex);
                        }
                        finally
                        {
                            // Releases the COM wrapper for whatever attachment this iteration
                            // produced, including one set by the embedded-item mapper through its
                            // ref argument, and nulls it for the next iteration.
                            if (f_objRDOAttachment != null)
                            {
                                Marshal.ReleaseComObject(f_objRDOAttachment);
                                f_objRDOAttachment = null;
                            }
                        }
                    }
                }
                
            }
            catch(Exception ex)
            {
                // Catches anything from the copy steps, so one failing field aborts the rest of
                // this contact without reaching the caller.
                m_objLogFile.LogError("RedemptionWriter","SetContactProperties",ex);
            }
        }

         /// <summary>
         /// Returns true as soon as one attachment of p_objMail is either embedded with a non-null
         /// EmbeddedMessage or non-embedded with a FileName ending in ".eml". A null mail, null
         /// list or empty list returns false at once. EndsWith is case-sensitive here, so
         /// "note.EML" does not count. An exception on one attachment is logged and the scan moves
         /// on to the next index.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsEmbeddedItemsPresent(TORTEZA.SysMessagingItems.Mail p_objMail)
        {
            bool blnEmbeddedMessage = false;
            string strFunctionName = "IsEmbeddedItemsPresent";
            try
            {
                if (p_objMail == null || p_objMail.Attachments == null || p_objMail.Attachments.Count == 0) return blnEmbeddedMessage;
                int nCount = p_objMail.Attachments.Count;
                // The source attachment list is read with zero-based indexes, from 0 to Count
                // minus 1.
                for (short nIndex = 0; nIndex < nCount; ++nIndex)
                {
                    try
                    {

                        TORTEZA.SysMessagingItems.Attachment f_objAttachment = (TORTEZA.SysMessagingItems.Attachment)p_objMail.Attachments[nIndex];
                        if (f_objAttachment != null && f_objAttachment.IsEmbeded)
                        {
                            // The embedded message must cast to GenericMessageItem; a failing cast
                            // throws into the loop's catch and that attachment is skipped.
                            GenericMessageItem embeddedMsg = (GenericMessageItem)f_objAttachment.EmbeddedMessage;

                            if (embeddedMsg != null)
                            {
                                blnEmbeddedMessage = true;
                                break;
                            }                            
                        }
                        else if (f_objAttachment != null && !String.IsNullOrEmpty(f_objAttachment.FileName) && 
                                (f_objAttachment.FileName.EndsWith(".eml")))
                        {
                            blnEmbeddedMessage = true;
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogInformation("In loop");
                        m_objLogFile.LogError("RedemptionWriter", strFunctionName, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", strFunctionName, ex);
            }

            return blnEmbeddedMessage;
        }



         /// <summary>
         /// Deletes every attachment of p_objMail whose FileName ends with ".eml" or ".dat", and
         /// returns true if at least one such name was found. It works in two passes: the first
         /// collects matching names, and the second removes attachments by name, restarting after
         /// each removal. A null mail or one without attachments returns false at once.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
        private bool RemoveAllEmbededEMLAttachments(ref RDOMail p_objMail)
        {
            string strFunctionName = "RemoveAllEmbededEMLAttachments";
            bool blnAttachmentDeleted = false;
            System.Collections.ArrayList fileNames = null;
            int nCount = 0;
            try
            {
                if (p_objMail == null || p_objMail.Attachments == null || p_objMail.Attachments.Count == 0) return blnAttachmentDeleted;
                nCount = p_objMail.Attachments.Count;
                fileNames = new System.Collections.ArrayList();
                // RDO attachment indexes run from 1 to Count, so both passes start at 1.
                for (short nIndex = 1; nIndex <= nCount; ++nIndex)
                {
                    try
                    {
                        // An attachment with a null FileName throws on EndsWith; the loop's catch
                        // logs it, and that attachment is never collected.
                        RDOAttachment attachment = p_objMail.Attachments[(object)nIndex];
                        if (attachment.FileName.EndsWith(".eml") || attachment.FileName.EndsWith(".dat"))
                        {
                            // The flag is set when a name matches, before any removal is
                            // attempted.
                            blnAttachmentDeleted = true;
                            fileNames.Add(attachment.FileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogInformation("In loop");
                        m_objLogFile.LogError("RedemptionWriter", strFunctionName, ex);
                    }
                }
                // Removing shifts later attachments down, so after each removal the index is reset
                // to 0 (the loop increment makes it 1) and the count is reread. With a.txt, b.eml
                // and c.dat, b.eml at 2 is removed, the scan restarts at 1, and c.dat, now at 2,
                // is removed next.
                for (short nIndex = 1; nIndex <= nCount; ++nIndex)
                {
                    try
                    {
                        RDOAttachment attachment = p_objMail.Attachments[nIndex];
                        // Matching is by name, so any attachment sharing a collected name is
                        // removed; since each collected name ends with .eml or .dat, only such
                        // files can match.
                        if (attachment!=null && fileNames.Contains(attachment.FileName))
                        {
                            p_objMail.Attachments.Remove(nIndex);
                            nIndex = 0;
                            nCount = p_objMail.Attachments.Count;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogInformation("In loop");
                        m_objLogFile.LogError("RedemptionWriter", strFunctionName, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", strFunctionName, ex);
            }
            finally
            {
                if (fileNames != null)
                {
                    fileNames.Clear();
                    fileNames = null;
                }
            }
            return blnAttachmentDeleted;
        }
    }
}
