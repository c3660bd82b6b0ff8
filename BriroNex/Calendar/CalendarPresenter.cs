/*
 * Maps appointment items onto rows of a calendar DataTable and looks appointments up by ID through
 * an event. The table starts null and is created in AddCalendar from DataStore's empty calendar
 * schema. GetCalendarRow instead fills a row the caller already holds. GetCalendarFromID does no
 * lookup itself and returns whatever the eOnGetCalendar subscriber returns. Every method catches
 * exceptions, logs them through MainUserControl.LogError and carries on, so callers see null or
 * partly filled rows rather than an exception.
 */
using System;
using System.Data;
using TORTEZA.SysMessagingItems;
using UI.MailPreview.SysWidget;
using TORTEZA.SysMailHandler;
using GalneVan;

namespace GalneVan.Widgets.BriroNex.Calendar
{
    internal class CalendarPresenter
    {
        /// <summary>
        /// Null until the first AddCalendar call, so every row built there shares that one schema.
        /// </summary>
        internal DataTable      DTCalendar           = null;

        /// <summary>
        /// Sole source for GetCalendarFromID; with several handlers, only the last one's return
        /// value is used.
        /// </summary>
        internal event OnGettingCalendar eOnGetCalendar;

        /// <summary>
        /// For adding the new calendar...
        /// </summary>
        internal DataRow AddCalendar(object p_objCalItem)
        {
            string        strMethodName = "AddCalendar";
            DataRow       oCalRow       = null;
            AppointmentItem oCalendarItem = null;

            try
            {
                // A non-AppointmentItem throws here and is logged, giving null; a null item passes
                // and fails at Attachments, giving a row with only CheckItem set.
                oCalendarItem = (AppointmentItem)p_objCalItem;

                if(DTCalendar == null)
                    DTCalendar = DataStore.GetEmptyCalendarFieldsDT();

                // NewRow only creates a row with the table's columns; it is not added to
                // DTCalendar here, so the caller must add it.
                oCalRow = DTCalendar.NewRow();
                oCalRow["CheckItem"]      = false;
                if(oCalendarItem.Attachments != null && oCalendarItem.Attachments.Count > 0)
                    oCalRow["IsAttachment"] = true;
                else
                    oCalRow["IsAttachment"] = false;

                oCalRow["Subject"]      = oCalendarItem.Subject;
                oCalRow["Category"]     = oCalendarItem.Categories;
                oCalRow["StartDate"]    = oCalendarItem.Start;
                oCalRow["End"]          = oCalendarItem.End;
                oCalRow["Location"]     = oCalendarItem.Location;
                // Stores the whole Appointment_ID object, whereas GetCalendarRow stores its
                // strCalendarID string.
                oCalRow["CalendarID"]   = oCalendarItem.Appointment_ID;
                oCalRow["RecPattern"]   = oCalendarItem.IsRecurring;
            }
            catch(Exception exp)
            {
                MainUserControl.LogError("CalendarPresenter", strMethodName, exp);
            }

            return oCalRow;
        }

        /// <summary>
        /// For fetching the calendar based on the specific Calendar ID...
        /// </summary>
        internal AppointmentItem GetCalendarFromID(AppointmentID  p_objAppointID)
        {
            string          strMethodName = "GetCalendarFromID";
            AppointmentItem calendarItem    = null;

            try
            {
                // A null ID, no subscriber, or a handler that throws all yield null.
                if(p_objAppointID != null)
                {
                    //Fetching the specific record for the view...
                    if(eOnGetCalendar != null)
                        calendarItem = (AppointmentItem)eOnGetCalendar(p_objAppointID);
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("CalendarPresenter", strMethodName, exp);
            }

            return calendarItem;
        }

        /// <summary>
        /// For updating the selected row data to the datatable...
        /// </summary>
        public void GetCalendarRow(AppointmentItem p_objCalendar, ref DataRow p_CalendarRow,System.Windows.Forms.ImageList p_objImageList)
        {
            string  strMethodName = "GetCalendarRow";

            try
            {
                // Writes into the caller's existing row; on an exception, fields set before the
                // failure keep their new values.
                p_CalendarRow["CheckItem"] = false;
                if(p_objCalendar.Attachments != null && p_objCalendar.Attachments.Count > 0)
                {
                    // This column gets the image keyed "Attachment", while the boolean goes into
                    // the separate "Has Attachmnet" column.
                    p_CalendarRow["IsAttachment"] = p_objImageList.Images["Attachment"];

                    p_CalendarRow["Has Attachmnet"]= true;
                }
                else
                {
                    p_CalendarRow["IsAttachment"] = p_objImageList.Images["Empty"];
                    p_CalendarRow["Has Attachmnet"]= false; 
                }
                p_CalendarRow["Subject"]      = p_objCalendar.Subject;
                p_CalendarRow["Location"]     = p_objCalendar.Location;
                p_CalendarRow["StartDate"]    = p_objCalendar.Start;
                p_CalendarRow["End"]          = p_objCalendar.End;
                p_CalendarRow["RecPattern"]   = p_objCalendar.RecurrenceString;
                p_CalendarRow["Category"]     = p_objCalendar.Categories;
                p_CalendarRow["IsRecurrence"] = p_objCalendar.IsRecurring;
                p_CalendarRow["CalendarID"]   = p_objCalendar.Appointment_ID.strCalendarID;
            }
            catch(Exception exp)
            {
                MainUserControl.LogError("CalendarPresenter", strMethodName, exp);
            }
            finally
            {
                p_objCalendar = null;
            }
        }

        public CalendarPresenter()
        {
            DTCalendar = null;
        }

        internal delegate object OnGettingCalendar(object p_obj);
    }
}
