/*
 * Builds a property-grid collection that describes one contact item for a view to display.
 * InitViewDetails is the override of ViewPresenter's entry point. The caller passes the item as a
 * plain object, and the method casts it and appends one CustomProperty per contact field in a
 * fixed sequence. Each row's display name, category and description come from ResourceFetcher by
 * key, so rows that share a category key are grouped together: additional information, dates,
 * home, message flags, notes, other, personal, sender, subject and work. The only field is the
 * class name used to tag log entries, and failures are logged through MainUserControl.LogError
 * instead of being thrown to the caller.
 */
using System;
using System.Text;

using SysMVPCommon;
using SysMVPCommon.Preview;
using MEA.Logger;

using TORTEZA.SysMessagingItems;
using GalneVan.Widgets.BriroNex.TabPages.Model;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Keeps no per-contact data between calls: each InitViewDetails call builds and returns a
    /// fresh collection, so repeated calls with different contacts do not affect one another.
    /// </summary>
    internal class ContactPropertyViewPresenter : ViewPresenter
    {
        #region < Member Variable Declaration >

        /// <summary>
        /// Source tag passed as the first argument to every LogError call in this class; it is set
        /// once in the constructor and not changed afterwards.
        /// </summary>
        private string CLASS_NAME;

        #endregion

        #region < ContactPropertyViewPresenter Constructor >

        /// <summary>
        /// ContactPropertyViewPresenter Constructor
        /// </summary>
        public ContactPropertyViewPresenter()
            : base()
        {
            // The literal is assigned before the try so that, if reading the runtime type name
            // throws, the catch below still has a usable tag to log under.
            CLASS_NAME = "ContactPropertyViewPresenter";
            try
            {
                // base.GetType() returns the runtime type rather than ViewPresenter, so for this
                // class the result equals the literal, and a subclass would log under its own
                // name.
                CLASS_NAME = Convert.ToString(base.GetType().Name);               
            }
            catch (Exception p_objException)
            {
                // Construction never fails from this step: the error is logged and the literal
                // name set above stays in place.
                MainUserControl.LogError(CLASS_NAME, "Constructor", p_objException);
            }
        }
        #endregion

        #region < Public Methods >

        /// <summary>
        /// Navigates and returns the contact details for the view to display.
        /// </summary>
        /// <param name="p_objectToView">Contact item</param>
        /// <returns></returns>
        internal override object InitViewDetails(object p_objectToView)
        {
            // The locals are declared once and reused for every row. objPropGrp stays null unless
            // the cast yields a non-null contact, and that decides whether the caller gets a
            // collection or null.
            ContactItem objContactItem = null;
            string strDisplayName = "";
            string strCategory = "";
            string strDescription = "";
            CustomProperty objNewCustProp = null;
            CustomPropertyGridClass objPropGrp = null;
            try
            {
                // A direct cast: a null argument casts to null and skips the block, so null is
                // returned. An object of any other type throws InvalidCastException, which the
                // catch logs before null is returned.
                objContactItem = (ContactItem) p_objectToView;
                if (objContactItem != null)
                {
                    // The collection is created before any row is added. If a later resource
                    // lookup or property read throws, the caller still receives the rows added up
                    // to that point instead of null.
                    objPropGrp = new CustomPropertyGridClass();

                    //Additional Information
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSGCLASS");
                    // Every row repeats the same three lookups of display name, category and
                    // description by resource key. Changing a label or moving a row to another
                    // heading is therefore a resource or key change, and reusing a category key
                    // puts the row in that existing group.
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_ADDINFO");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSGCLASS");
                    // MessageClass is handed over unconverted, unlike most rows that pass through
                    // Convert.ToString, so the grid receives whatever type the item exposes for
                    // it.
                    objNewCustProp = new CustomProperty(strDisplayName, objContactItem.MessageClass, true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    //Dates
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_CREATIONDATE");
                    // The date group holds three rows, for creation, sent and received times, and
                    // all three share the same category key.
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_DATES");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_CREATIONDATE");
                    // Convert.ToString formats the time with the current culture, so the same item
                    // can display differently on machines with different regional settings.
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.CreationTime), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENTDATE");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_DATES");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENTDATE");
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.SentOn), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_RECEIVEDDATE");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_DATES");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_RECEIVEDDATE");
                    // The received time is converted the same way as the other two dates, so all
                    // three rows hold text and not date values.
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.ReceivedTime), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    // Home (address, city, country, email, fax, phone, state, website, zip/postal code)                    
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEADDR");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEADDR");

                    // The home group reads the home address, city, country, fax, mobile, phone,
                    // state, web page and postal code, each converted to text before being stored
                    // in its row.
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.HomeAddress), true, true, strCategory, strDescription);


                    objPropGrp.Add(objNewCustProp);

                    // Each home row looks up the same category key again, and that shared key
                    // keeps them together under one heading.
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMECITY");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMECITY");
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.HomeAddressCity), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMECOUNTRY");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMECOUNTRY");
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.HomeAddressCountry), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEFAX");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEFAX");

                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.HomeFaxNumber), true, true, strCategory, strDescription);


                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEMOBILE");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMECITY");
                    // The mobile row in the home group reads MobileTelephoneNumber; the work group
                    // has its own mobile row further down.
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.MobileTelephoneNumber), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEPHONE");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEPHONE");
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.HomeTelephoneNumber), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMESTATE");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMESTATE");
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.HomeAddressState), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEWEBSITE");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEWEBSITE");
                    // The home website row takes the contact's WebPage value; the work group reads
                    // BusinessHomePage separately.
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.WebPage), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEZIP");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEZIP");
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.HomeAddressPostalCode), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    // Message Flags (Attachments, Read Status, Importance, etc.)
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSG_ATTACH");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_MSG_FLAG");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSG_ATTACH");
                    // An attachment counts only when the collection exists and holds at least one
                    // entry, so a null collection and an empty one both show NO. The null test
                    // must stay ahead of Count for the short-circuit to avoid dereferencing a null
                    // collection.
                    string strMsgAttach = "NO";
                    if (objContactItem.Attachments != null && objContactItem.Attachments.Count > 0)
                        strMsgAttach = "YES";
                    objNewCustProp = new CustomProperty(strDisplayName, strMsgAttach, true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSG_READ");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_MSG_FLAG");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSG_READ");
                    // The displayed flag is the inverse of UnRead: an unread item shows NO and a
                    // read item shows YES. The initial NO is always replaced by one of the two
                    // branches.
                    string strMsgRead = "NO";
                    if (objContactItem.UnRead)
                        strMsgRead = "NO";
                    else
                        strMsgRead = "YES";
                    objNewCustProp = new CustomProperty(strDisplayName, strMsgRead, true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSG_IMP");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_MSG_FLAG");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSG_IMP");
                    // Importance is passed without conversion, so the grid shows it using that
                    // value's own formatting.
                    objNewCustProp = new CustomProperty(strDisplayName, objContactItem.Importance, true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    // Notes
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_NOTES");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_NOTES");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_NOTES");
                    
                    // The notes row holds the whole item body as a single text value, however long
                    // it is.
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.Body), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    // Other (email, phone)
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_OTHEREMAIL");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_OTHER");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_OTHEREMAIL");
                    objNewCustProp = new CustomProperty(strDisplayName, "", true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_OTHERPHONE");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_OTHER");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_OTHERPHONE");
                    // The other-phone row reads OtherTelephoneNumber and shares the other category
                    // with the row above it.
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.OtherTelephoneNumber), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    // Personal Information                    
                    string strPersonalEmail = "";
                    // The three address slots are joined with "; " in slot order, and null or
                    // empty slots are skipped. For example, Email1 "A", Email2 empty and Email3
                    // "C" gives "A; C". The order of these checks sets the order shown.
                    if (!string.IsNullOrEmpty(objContactItem.Email1Address))
                        strPersonalEmail += objContactItem.Email1Address;
                    if (!string.IsNullOrEmpty(objContactItem.Email2Address))
                        strPersonalEmail = strPersonalEmail  + "; " + objContactItem.Email2Address;
                    if (!string.IsNullOrEmpty(objContactItem.Email3Address))
                        strPersonalEmail = strPersonalEmail + "; " + objContactItem.Email3Address;
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_EMAILS");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_EMAILS");
                    // The joined value starts as an empty string and is only appended to, so it is
                    // never null when it reaches the row.
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(strPersonalEmail), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_FIRST");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_FIRST");
                    // The first, middle, last and nick name rows follow, each read from its own
                    // contact property and filed under the personal category.
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.FirstName), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_MIDNAME");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_MIDNAME");
                    
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.MiddleName), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_LASTNAME");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_LASTNAME");
                    
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.LastName), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_NICKNAME");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_NICKNAME");
                    
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.NickName), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    //Sender Information:
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENDER_FROM");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SENDER");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENDER_FROM");
                    
                    // The sender rows show the sender's address, address type and name as text.
                    // The subject row after them uses a category key of its own.
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.SenderEmailAddress), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENDER_EMAILTYPE");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SENDER");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENDER_EMAILTYPE");
                    
                    // SenderEmailType is converted to text like the other sender values, so the
                    // grid shows its string form.
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.SenderEmailType), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENDER_Name");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SENDER");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENDER_Name");
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.SenderName), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SUBJECT");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SUBJECT");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SUBJECT");
                    // The subject row is the only row under its category key.
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.Subject), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    // Work (company, title, address, city, country, email, fax, job title, mobile, phone, state, website, zip/postal code)
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_ORG");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_ORG");
                    // The first work row reads OrganizationalIDNumber, and the other work rows
                    // that follow share its category key.
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.OrganizationalIDNumber), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_TITLE");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_TITLE");
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.Title), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_ADDR");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_ADDR");
                    
                    // The remaining work rows are address, city, country, fax, mobile, phone,
                    // state, web page and postal code, each read from a Business-prefixed contact
                    // property.
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessAddress), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_CITY");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_CITY");
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessAddressCity), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_COUNTRY");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_COUNTRY");
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessAddressCountry), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_FAX");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_FAX");                    
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessFaxNumber), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);
                                     
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_MOBILE");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_MOBILE");
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.Business2TelephoneNumber), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_PHONE");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_PHONE");
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessTelephoneNumber), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_STATE");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_STATE");
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessAddressState), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_WEB");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_WEB");
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessHomePage), true, true, strCategory, strDescription);
                    objPropGrp.Add(objNewCustProp);

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_ZIP");
                    strCategory = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_ZIP");
                    objNewCustProp = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessAddressPostalCode), true, true, strCategory, strDescription);
                    // This is the last row appended. Anything added after it goes at the end of
                    // the collection the caller receives.
                    objPropGrp.Add(objNewCustProp);
                }
            }
            catch (Exception p_objException)
            {
                // The exception is logged under the method name and not rethrown, so the caller
                // sees either null or a partly filled collection.
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", p_objException);
            }

            // The result is typed as object: a CustomPropertyGridClass for a contact, possibly
            // partial after a failure, and null when the input was null or not a contact item.
            return objPropGrp;
        } 

        #endregion
    }
}
