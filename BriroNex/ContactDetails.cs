/*
 * Groups shared constants and small enums across three namespaces. ContactProperties holds the
 * string keys naming contact fields and columns, such as the name, e-mail addresses, phones and
 * IDs. The enums choose a hex view target (mail or attachment), which contact control is shown
 * (business or list), and a tab page style (flat or default).
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex
{
    public static class ContactProperties
    {
        /// <summary>
        /// Each value is the literal key, so changing one changes what every user of the constant
        /// looks up.
        /// </summary>
        public const string CHECKBOX       = "CheckBox";
        public const string ISATTACHMENT   = "IsAttachment";
        public const string HASATTACHMENT  = "HasAttachment";
        public const string FULLNAME       = "FullName";
        public const string COMPANY        = "Company";
        public const string DESIGNATION    = "Designation";
        public const string EMAILADDRESS1  = "EmailAddress1";
        public const string EMAILADDRESS2  = "EmailAddress2";
        public const string EMAILADDRESS3  = "EmailAddress3";
        public const string HOMEPHONE1     = "HomePhone1";
        public const string BUSINESSPHONE1 = "BusinessPhone1";
        public const string MOBILEPHONE1   = "MobilePhone1";
        public const string FOLDERID       = "FolderIDString";
        public const string UNIQCONTACTID  = "UniqueContactID";
        public const string CONTACTID      = "ContactID";
    }

    internal enum HexViewType
    {
        Mail        = 0,
        Attachment  = 1,
    }
}

namespace GalneVan.Widgets.BriroNex.Contacts
{
    public enum CurrentContactControl
    { 
        Business = 0,
        List     = 1,
    }
}

namespace GalneVan.Widgets.BriroNex.TabControls
{
    public enum TabPageStyle
    {
        Flat    = 0,
        Default = 1,
    }
}
