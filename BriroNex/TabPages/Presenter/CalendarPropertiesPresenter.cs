/*
 * Turns an appointment item into a list of labelled rows for a property grid. InitViewDetails
 * casts the viewed object to an appointment and reads it field by field. For each row it fetches a
 * display name, a category name and a category description through ResourceFetcher, then adds a
 * CustomProperty holding the value to a CustomPropertyGridClass, which it returns. On the way,
 * recipient strings have certain role words removed, and the busy-status and importance numbers
 * are mapped to English words by two helper methods. Dates and the reminder time become strings,
 * and any exception is logged under the class name rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SF = GalneVan;
using PF = GalneVan.ProtocolFramework;
using System.Windows.Forms;
using System.Xml.Serialization;
using GalneVan.Widgets.PreviewFrameworkControl;
using System.Net.Mail;
using A = System.Drawing;
using GalneVan.CommonFramework;
using System.Drawing.Imaging;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// This Class shows the details of the Appointment Object when it is opened
    /// </summary>
    

    class CalendarPropertiesPresenter : ViewPresenter
    {
        #region Fields
        /// <summary>
        /// Tag passed as the first argument to MainUserControl.LogError, so logged errors name this
        /// presenter; it is set only in the constructor, so both logging methods rely on
        /// construction having run first.
        /// </summary>
        private string CLASS_NAME;
        #endregion Fields
        #region Ctors
        /// <summary>
        /// Only sets the logging tag; the presenter holds no other state, so each InitViewDetails
        /// call builds a fresh grid independent of earlier calls.
        /// </summary>
        public CalendarPropertiesPresenter()
        {
            this.CLASS_NAME = "CalendarPropertiesPresenter";
        }

        /// <summary>
        /// Initialises the View Details
        /// </summary>
        /// <param name="p_objectToView">The Object being viewed</param>
        /// <returns>Populated Custom Property List</returns>
        internal override Object  InitViewDetails(Object p_objectToView)
        {
            // Locals start as null so that, if the cast below throws, the code after the catch
            // still returns null instead of reading an unassigned grid.
            TORTEZA.SysMessagingItems.AppointmentItem l_CalendarItem = null; ;
            string l_CategoryName = "";
            string l_CategoryDesc = "";
            string l_DisplayName = "";
            // One CustomProperty reference is reused for every row; each row is a new object that
            // is added to the grid before the variable is overwritten, so earlier rows are not
            // affected.
            CustomProperty l_CustomProperty = null;
            CustomPropertyGridClass l_CustomPropertyGrid = null;
           
            // The whole build runs inside one try, so a failure in a resource lookup, the cast or
            // any property getter stops the remaining rows and falls to the catch, which logs it
            // and lets the method return whatever rows were added so far.
            try
            {
                // A direct cast, not "as": an object of another type throws InvalidCastException,
                // which is caught below, and the method returns null; a null argument casts to
                // null without throwing.
                l_CalendarItem = (TORTEZA.SysMessagingItems.AppointmentItem)p_objectToView;

                // The grid is created only inside this check, so a null input yields a null return
                // rather than an empty grid.
                if (l_CalendarItem != null)
                {
                    //Our list of custom properties to display
                    l_CustomPropertyGrid = new CustomPropertyGridClass();
                    
                    //Subject
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_SUBJECT");
                    // Each row follows the same three-lookup pattern: display-name key, category
                    // key and description key. Rows sharing a category key, such as RECIPIENTS for
                    // To, CC and BCC, are meant to be grouped under one heading.
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_SUBJECT");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_SUBJECT");
                    // Every row passes the same two true flags after the value, so all rows are
                    // created with identical settings and differ only in text and value.
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.Subject, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                   
                    // Location
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_LOCATION");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_LOCATION");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_LOCATION");
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.Location, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    

                    //SenderName
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_SENDER");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_SENDER");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_SENDER");
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.SenderName, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //To
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_TO");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_RECIPIENTS");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_TO");
                    // The null test guards Contains against a null To, which then passes through
                    // unchanged. Replace removes every case-sensitive occurrence of "Required" but
                    // leaves the surrounding spaces, so "Required Ann; Required Bob" becomes "
                    // Ann;  Bob".
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.To != null && l_CalendarItem.To.Contains("Required") ? l_CalendarItem.To.Replace("Required", "") : l_CalendarItem.To, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //CC
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_CC");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_RECIPIENTS");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_CC");
                    // Same pattern as To, but the word removed is lower-case "optional"; because
                    // Contains and Replace are case-sensitive, "Optional" with a capital letter
                    // stays in the text.
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.CC != null && l_CalendarItem.CC.Contains("optional") ? l_CalendarItem.CC.Replace("optional", "") : l_CalendarItem.CC, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //BCC
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_BCC");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_RECIPIENTS");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_BCC");
                    // Removes every lower-case "resource" from BCC. A name that contains the word,
                    // such as "resources", loses those letters as well, because Replace works on
                    // substrings and not on whole words.
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.BCC != null && l_CalendarItem.BCC.Contains("resource") ? l_CalendarItem.BCC.Replace("resource", "") : l_CalendarItem.BCC, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //Duration
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_DURATION");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_DURATION");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_DURATION");
                    // Duration, the three body formats and the message flags below are passed as
                    // the item exposes them, with no string conversion, unlike the date rows
                    // further down.
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.Duration, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);
                    
                    //Body
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_BODY");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_BODY");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_BODY");
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.Body, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //HTMLBody
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_HTMLBODY");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_BODY");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_HTMLBODY");
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.HTMLBody, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //RTFBody
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_RTFBODY");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_BODY");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_RTFBODY");
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.RTFBody, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //IsRecurring
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_ISRECURRING");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_MESSAGEFLAGS");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_ISRECURRING");
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.IsRecurring, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //AllDayEvent
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_ALLDAYEVENT");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_MESSAGEFLAGS");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_ALLDAYEVENT");
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.AllDayEvent, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);



                    //HasAttachments
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_HASATTACHMENTS");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_MESSAGEFLAGS");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_HASATTACHMENT");
                    // Attachments is read through a cast to GenericMessageItem. The row shows
                    // "Yes" only when the collection exists and has at least one entry, so a null
                    // collection and an empty one both show "No". These two words are literals,
                    // not resource strings.
                    l_CustomProperty = new CustomProperty(l_DisplayName, (((TORTEZA.SysMessagingItems.GenericMessageItem)l_CalendarItem).Attachments != null && ((TORTEZA.SysMessagingItems.GenericMessageItem)l_CalendarItem).Attachments.Count > 0) ? "Yes" : "No", true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //Sent
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_SENT");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_MESSAGEFLAGS");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_SENT");
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.Sent, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);


                    //MessageClass
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_MESSAGECLASS");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_MESSAGECLASS");
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.MessageClass, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //CDO-MD5
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_MD5");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_MD5");
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.MD5, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //SHA1
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_SHA1");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_SHA1");
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.SHA1, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    


                    //Priority
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_IMPORTANCE");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_IMPORTANCE");
                    // Importance codes 0, 1 and 2 become Low, Normal and High; any other code
                    // produces an empty string, so the row is still added but shows no value.
                    l_CustomProperty = new CustomProperty(l_DisplayName,GetImportanceString(l_CalendarItem.Importance), true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    // Recurrence String
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_RECURRENCE");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_RECURRENCE");
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.RecurrenceString, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    // Busy Status
                    string l_BusyStatus = GetBusyStatus(l_CalendarItem.BusyStatus);
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_SHOWAS");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_SHOWAS");
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_BusyStatus, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    // Categories
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_CATEGORIES");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_CATEGORIES");
                    l_CustomProperty = new CustomProperty(l_DisplayName, l_CalendarItem.Categories, true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);
                    

                    //Reminder
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_REMINDER");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_REMINDER");
                    // Convert.ToString turns the reminder time and the date values below into text
                    // using the current culture, so the same item can display differently on
                    // machines with different regional settings.
                    l_CustomProperty = new CustomProperty(l_DisplayName, Convert.ToString(l_CalendarItem.ReminderTime), true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //CreationTime
                    l_DisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_CREATIONDATE");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_DATES");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_CREATIONDATE");
                    // The creation time, start, end, sent-on and clip dates all share the DATES
                    // category, so they form one group in the grid.
                    l_CustomProperty = new CustomProperty(l_DisplayName, Convert.ToString(l_CalendarItem.CreationTime), true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //Start
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_START");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_DATES");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_START");
                    l_CustomProperty = new CustomProperty(l_DisplayName, Convert.ToString(l_CalendarItem.Start), true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //End
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_END");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_DATES");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_END");
                    l_CustomProperty = new CustomProperty(l_DisplayName, Convert.ToString(l_CalendarItem.End), true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //Sent On
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_SENDON");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_DATES");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_SENTON");
                    l_CustomProperty = new CustomProperty(l_DisplayName, Convert.ToString(l_CalendarItem.SentOn), true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //ClipStart
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_CLIPSTART");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_DATES");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_CLIPSTART");
                    l_CustomProperty = new CustomProperty(l_DisplayName, Convert.ToString(l_CalendarItem.ClipStart), true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                    //ClipEnd
                    l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_CLIPEND");
                    l_CategoryName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_DATES");
                    l_CategoryDesc = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_CLIPEND");
                    l_CustomProperty = new CustomProperty(l_DisplayName, Convert.ToString(l_CalendarItem.ClipEnd), true,
                                                          true, l_CategoryName, l_CategoryDesc);
                    l_CustomPropertyGrid.Add(l_CustomProperty);

                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the class tag and method name and then swallowed;
                // callers see no exception, only a null or partly filled grid.
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }

            // Returns null when the input was null or not an appointment, a grid with some rows if
            // an exception struck midway, and otherwise a grid with every row above.
            return (Object)l_CustomPropertyGrid;
        }
        /// <summary>
        /// Maps a numeric busy status to fixed English text that is not looked up through
        /// ResourceFetcher: 1 is Tentative, 2 is Busy, 3 is OutOfOffice, and everything else
        /// becomes Free.
        /// </summary>
        private string GetBusyStatus(int p_BusyStatus)
        {
            // The empty start value is always replaced, because the default branch catches every
            // code not listed, so this method never returns an empty string.
            string returnString = "";
            switch (p_BusyStatus)
            {
                case 1:
                    returnString = "Tentative";
                    break;
                case 2:
                    returnString = "Busy";
                    break;
                case 3:
                    returnString = "OutOfOffice";
                    break;
                // Case 0 shares its body with default, so an explicit 0 and an unknown code such
                // as 99 both give "Free".
                case 0:
                default:
                    returnString = "Free";
                    break;
            }
            return returnString;
        }
        #endregion Ctors
        #region Methods
         /// <summary>
        /// Returns Importance
        /// </summary>
        /// <param name="p_Importance">Integer 0-Low,1-Normal,2-High</param>
        /// <returns>String representation of Importance</returns>
        internal string GetImportanceString(int p_Importance)
        {
            // Starting from an empty string means an unmatched code returns "" rather than null,
            // so the grid row shows a blank value.
            string l_Importance = string.Empty;
            try
            {
                // Switches on the decimal text of the number: 2 becomes "2" and matches High,
                // while 5 or -1 produce text that matches no case and leave the result empty.
                // There is no default branch, unlike GetBusyStatus.
                switch (p_Importance.ToString())
                {
                    case "0":
                        l_Importance = "Low";
                        break;
                    case "1":
                        l_Importance = "Normal";
                        break;
                    case "2":
                        l_Importance = "High";
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logged the same way as in InitViewDetails. After a logged error the method
                // returns whatever was assigned before the exception, which here can only be the
                // empty string.
                MainUserControl.LogError(CLASS_NAME, "GetImportanceString", ex);
            }
            return l_Importance;
        }        
        #endregion Methods 
   }
}
