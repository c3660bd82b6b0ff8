// Stand-in for Aspose.Email.Mapi.MapiContact and its property sets (Aspose.Email, outside code): the contact's
// properties, saved as an Outlook contact (.msg, IPM.Contact) through MsgKit's Contact. MsgKit has no place for
// gender, hobbies, account, FTP site, free/busy location, computer network name, customer, government and
// organizational IDs, "referred by", the numeric FileUnderID, the name prefix and the e-mail address types:
// those are kept here but not written.
using System;
using System.Collections.Generic;
using System.IO;

namespace Aspose.Email.Mapi
{
    public enum ContactSaveFormat { VCard = 0, WebDav = 1, Msg = 2, OutlookMessageFormat = Msg }

    public enum MapiContactGender { Unspecified = 0, Female = 1, Male = 2 }

    public enum MapiContactPhotoImageFormat { Jpeg, Bmp, Gif, Tiff, Wmf }

    public class MapiContactNamePropertySet
    {
        public string DisplayName { get; set; }
        public string DisplayNamePrefix { get; set; }
        public string Generation { get; set; }
        public string GivenName { get; set; }
        public string Initials { get; set; }
        public string MiddleName { get; set; }
        public string Nickname { get; set; }
        public string Surname { get; set; }
        public string FileUnder { get; set; }
        public uint FileUnderID { get; set; }
    }

    public class MapiContactPersonalInfoPropertySet
    {
        public string Html { get; set; }
        public string Account { get; set; }
        public string InstantMessagingAddress { get; set; }
        public string FreeBusyLocation { get; set; }
        public string FtpSite { get; set; }
        public string BusinessHomePage { get; set; }
        public string ComputerNetworkName { get; set; }
        public string CustomerId { get; set; }
        public string GovernmentIdNumber { get; set; }
        public string Hobbies { get; set; }
        public string Language { get; set; }
        public string Location { get; set; }
        public string Notes { get; set; }
        public string OrganizationalIdNumber { get; set; }
        public string PersonalHomePage { get; set; }
        public string ReferredByName { get; set; }
        public string SpouseName { get; set; }
        public MapiContactGender Gender { get; set; }
    }

    public class MapiContactProfessionalPropertySet
    {
        public string OfficeLocation { get; set; }
        public string Assistant { get; set; }
        public string CompanyName { get; set; }
        public string DepartmentName { get; set; }
        public string ManagerName { get; set; }
        public string Profession { get; set; }
        public string Title { get; set; }
    }

    public class MapiContactTelephonePropertySet
    {
        public string BusinessTelephoneNumber { get; set; }
        public string Business2TelephoneNumber { get; set; }
        public string AssistantTelephoneNumber { get; set; }
        public string CallbackTelephoneNumber { get; set; }
        public string CarTelephoneNumber { get; set; }
        public string CompanyMainTelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }
        public string PagerTelephoneNumber { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
        public string RadioTelephoneNumber { get; set; }
        public string TelexNumber { get; set; }
        public string TtyTddPhoneNumber { get; set; }
        public string IsdnNumber { get; set; }
    }

    public class MapiContactPhysicalAddress
    {
        public string Address { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string PostalCode { get; set; }
        public string PostOfficeBox { get; set; }
        public string StateOrProvince { get; set; }
        public string Street { get; set; }
        public bool IsMailingAddress { get; set; }
    }

    public class MapiContactPhysicalAddressPropertySet
    {
        public MapiContactPhysicalAddress HomeAddress { get; } = new MapiContactPhysicalAddress();
        public MapiContactPhysicalAddress WorkAddress { get; } = new MapiContactPhysicalAddress();
        public MapiContactPhysicalAddress OtherAddress { get; } = new MapiContactPhysicalAddress();
    }

    public class MapiContactElectronicAddress
    {
        public string EmailAddress { get; set; }
        public string AddressType { get; set; }
        public string DisplayName { get; set; }
        public string OriginalDisplayName { get; set; }
        public string FaxNumber { get; set; }
    }

    public class MapiContactElectronicAddressPropertySet
    {
        public MapiContactElectronicAddress Email1 { get; } = new MapiContactElectronicAddress();
        public MapiContactElectronicAddress Email2 { get; } = new MapiContactElectronicAddress();
        public MapiContactElectronicAddress Email3 { get; } = new MapiContactElectronicAddress();
        public MapiContactElectronicAddress DefaultEmailAddress { get; } = new MapiContactElectronicAddress();
        public MapiContactElectronicAddress BusinessFax { get; } = new MapiContactElectronicAddress();
        public MapiContactElectronicAddress HomeFax { get; } = new MapiContactElectronicAddress();
    }

    public class MapiContactEventPropertySet
    {
        public DateTime Birthday { get; set; }
        public DateTime WeddingAnniversary { get; set; }
    }

    public class MapiContactPhoto
    {
        public MapiContactPhoto(byte[] p_arrData, MapiContactPhotoImageFormat p_enumFormat)
        {
            Data = p_arrData;
            Format = p_enumFormat;
        }

        public byte[] Data { get; private set; }
        public MapiContactPhotoImageFormat Format { get; private set; }
    }

    /// <summary>The files attached to a contact.</summary>
    public class MapiAttachmentCollection
    {
        internal readonly List<KeyValuePair<string, byte[]>> m_lstFiles = new List<KeyValuePair<string, byte[]>>();

        public void Add(string p_strName, byte[] p_arrData)
        {
            m_lstFiles.Add(new KeyValuePair<string, byte[]>(p_strName, p_arrData));
        }
    }

    public class MapiContact
    {
        public MapiContactNamePropertySet NameInfo { get; set; } = new MapiContactNamePropertySet();
        public MapiContactPersonalInfoPropertySet PersonalInfo { get; set; } = new MapiContactPersonalInfoPropertySet();
        public MapiContactProfessionalPropertySet ProfessionalInfo { get; set; } = new MapiContactProfessionalPropertySet();
        public MapiContactTelephonePropertySet Telephones { get; set; } = new MapiContactTelephonePropertySet();
        public MapiContactPhysicalAddressPropertySet PhysicalAddresses { get; set; } = new MapiContactPhysicalAddressPropertySet();
        public MapiContactElectronicAddressPropertySet ElectronicAddresses { get; set; } = new MapiContactElectronicAddressPropertySet();
        public MapiContactEventPropertySet Events { get; set; } = new MapiContactEventPropertySet();
        public MapiContactPhoto Photo { get; set; }
        public MapiAttachmentCollection Attachments { get; } = new MapiAttachmentCollection();

        /// <summary>Writes the contact as an Outlook contact .msg file (the only format the stand-in writes).</summary>
        public void Save(string p_strPath, ContactSaveFormat p_enumFormat)
        {
            // Only Msg is accepted in this stub: VCard throws NotSupportedException, whereas
            // Aspose.Email writes the contact as a vCard file for that format.
            if (p_enumFormat != ContactSaveFormat.Msg)
                throw new NotSupportedException("Only the Outlook message format is written: " + p_enumFormat);
            string l_strName = NameInfo.DisplayName ?? NameInfo.FileUnder ?? string.Empty;
            MapiContactElectronicAddress l_objDefault = ElectronicAddresses.DefaultEmailAddress;
            using (MsgKit.Contact l_objContact = new MsgKit.Contact(new MsgKit.Sender(l_objDefault.EmailAddress ?? string.Empty, l_objDefault.DisplayName ?? l_strName), l_strName))
            {
                l_objContact.GivenName = NameInfo.GivenName;
                l_objContact.SurName = NameInfo.Surname;
                l_objContact.MiddleName = NameInfo.MiddleName;
                l_objContact.Initials = NameInfo.Initials;
                l_objContact.NickName = NameInfo.Nickname;
                l_objContact.Generation = NameInfo.Generation;
                l_objContact.FileUnder = NameInfo.FileUnder;

                l_objContact.BodyText = PersonalInfo.Notes;
                l_objContact.BodyHtml = PersonalInfo.Html;
                l_objContact.InstantMessagingAddress = PersonalInfo.InstantMessagingAddress;
                l_objContact.Language = PersonalInfo.Language;
                l_objContact.Location = PersonalInfo.Location;
                l_objContact.PersonalHomePage = PersonalInfo.PersonalHomePage;
                l_objContact.SpouseName = PersonalInfo.SpouseName;

                l_objContact.OfficeLocation = ProfessionalInfo.OfficeLocation;
                l_objContact.DepartmentName = ProfessionalInfo.DepartmentName;
                l_objContact.ManagerName = ProfessionalInfo.ManagerName;
                l_objContact.Profession = ProfessionalInfo.Profession;
                l_objContact.Title = ProfessionalInfo.Title;
                l_objContact.Assistant = new MsgKit.ContactAssistant { Name = ProfessionalInfo.Assistant, TelephoneNumber = Telephones.AssistantTelephoneNumber };
                l_objContact.CompanyMain = new MsgKit.ContactCompanyMain { Name = ProfessionalInfo.CompanyName, TelephoneNumber = Telephones.CompanyMainTelephoneNumber };

                l_objContact.CallBackTelePhoneNumber = Telephones.CallbackTelephoneNumber;
                l_objContact.CarTelePhoneNumber = Telephones.CarTelephoneNumber;
                l_objContact.MobileTelephoneNumber = Telephones.MobileTelephoneNumber;
                l_objContact.PagerTelephoneNumber = Telephones.PagerTelephoneNumber;
                l_objContact.PrimaryTelephoneNumber = Telephones.PrimaryTelephoneNumber;
                l_objContact.RadioTelephoneNumber = Telephones.RadioTelephoneNumber;
                l_objContact.TelexNumber = Telephones.TelexNumber;
                l_objContact.TTYTDDPhoneNumber = Telephones.TtyTddPhoneNumber;
                l_objContact.ISDNNumber = Telephones.IsdnNumber;
                l_objContact.OfficeTelephoneNumber = Telephones.Business2TelephoneNumber;

                MapiContactPhysicalAddress l_objHome = PhysicalAddresses.HomeAddress, l_objWork = PhysicalAddresses.WorkAddress, l_objOther = PhysicalAddresses.OtherAddress;
                l_objContact.Home = new MsgKit.ContactHome { Address = l_objHome.Address, Street = l_objHome.Street, City = l_objHome.City, PostalCode = l_objHome.PostalCode, Country = l_objHome.Country, TelephoneNumber = Telephones.HomeTelephoneNumber, TelephoneNumber2 = Telephones.Home2TelephoneNumber, FaxNumber = ElectronicAddresses.HomeFax.FaxNumber, State = l_objHome.StateOrProvince };
                l_objContact.Business = new MsgKit.ContactBusiness { Address = l_objWork.Address, Street = l_objWork.Street, City = l_objWork.City, PostalCode = l_objWork.PostalCode, Country = l_objWork.Country, State = l_objWork.StateOrProvince, TelephoneNumber = Telephones.BusinessTelephoneNumber, FaxNumber = ElectronicAddresses.BusinessFax.FaxNumber, HomePage = PersonalInfo.BusinessHomePage };
                l_objContact.Work = new MsgKit.ContactWork { Address = l_objWork.Address, Street = l_objWork.Street, City = l_objWork.City, PostalCode = l_objWork.PostalCode, Country = l_objWork.Country, CountryCode = l_objWork.CountryCode, PostOfficeBox = l_objWork.PostOfficeBox };
                l_objContact.Other = new MsgKit.ContactOther { Address = l_objOther.Address, Street = l_objOther.Street, City = l_objOther.City, PostalCode = l_objOther.PostalCode, Country = l_objOther.Country, State = l_objOther.StateOrProvince, TelephoneNumber = Telephones.OtherTelephoneNumber };
                if (l_objHome.IsMailingAddress)
                    l_objContact.PostalAddressId = MsgKit.Enums.PostalAddressId.HOME_ADDRESS;
                else if (l_objWork.IsMailingAddress)
                    l_objContact.PostalAddressId = MsgKit.Enums.PostalAddressId.WORK_ADDRESS;
                else if (l_objOther.IsMailingAddress)
                    l_objContact.PostalAddressId = MsgKit.Enums.PostalAddressId.OTHER_ADDRESS;

                l_objContact.Email1 = ToAddress(ElectronicAddresses.Email1);
                l_objContact.Email2 = ToAddress(ElectronicAddresses.Email2);
                l_objContact.Email3 = ToAddress(ElectronicAddresses.Email3);

                if (Events.Birthday != DateTime.MinValue)
                    l_objContact.BirthDay = Events.Birthday;
                if (Events.WeddingAnniversary != DateTime.MinValue)
                    l_objContact.WeddingAnniversary = Events.WeddingAnniversary;
                if (Photo != null && Photo.Format == MapiContactPhotoImageFormat.Jpeg)
                    l_objContact.ContactPicture = Photo.Data;
                foreach (KeyValuePair<string, byte[]> l_objFile in Attachments.m_lstFiles)
                    l_objContact.Attachments.Add(new MemoryStream(l_objFile.Value ?? new byte[0]), l_objFile.Key);

                l_objContact.Save(p_strPath);
            }
        }

        private static MsgKit.Address ToAddress(MapiContactElectronicAddress p_objAddress)
        {
            return string.IsNullOrEmpty(p_objAddress.EmailAddress) ? null : new MsgKit.Address(p_objAddress.EmailAddress, p_objAddress.DisplayName ?? p_objAddress.EmailAddress);
        }
    }
}
