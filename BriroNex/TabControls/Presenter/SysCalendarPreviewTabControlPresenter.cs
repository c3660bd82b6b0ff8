/*
 * Preview tab presenter for appointments that changes only how the base class decides whether a
 * newly supplied object is the one already shown. Two appointments match on their unique
 * appointment IDs and, when MessageClass.ShowTagListInContrl is set, also on their tag lists, so a
 * tag change forces a reload through SetObjectToView.
 */
using System;
using TORTEZA.SysMessagingItems;
using MessagingHelper;

namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    class SysCalendarPreviewTabControlPresenter : SysPreviewTabControlPresenter
    {
        private string CLASS_NAME = "SysCalendarPreviewTabControlPresenter";
        public SysCalendarPreviewTabControlPresenter()
        {
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
            }
            catch (Exception err)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", err);
            }
        }

        protected override bool CompareObjects(object p_currentObject, object p_newObject)
        {
            String METHOD_NAME = "CompareObjects";
            bool retVal = false;
            AppointmentItem currentItem = null;
            AppointmentItem newItem = null;
            String currentID = null;
            String newID = null;
            try
            {
                currentItem = (AppointmentItem)p_currentObject;
                newItem = (AppointmentItem)p_newObject;
                if (currentItem == null && newItem == null) retVal = true;
                // Both items and both IDs must be present; otherwise retVal keeps its earlier
                // value, which is true only in the null-null case.
                if (currentItem != null && newItem != null && currentItem.Appointment_ID != null && newItem.Appointment_ID != null)
                {
                    currentID = currentItem.Appointment_ID.GetUniqueID();
                    newID = newItem.Appointment_ID.GetUniqueID();
                    if (String.Compare(currentID, newID) == 0)
                        retVal = true;
                }
                if (MessageClass.ShowTagListInContrl)
                {
                    // Tags are compared by membership, regardless of order. For current {red,
                    // blue} and new {blue, red}, the counts match and each tag is found, so retVal
                    // stays true. For new {red, green}, the loop stops at blue and returns false.
                    // Two empty lists keep true.
                    if (retVal && currentItem != null && newItem != null)
                    {
                        if (newItem.m_TagList.Count == currentItem.m_TagList.Count)
                        {
                            foreach (String curTag in currentItem.m_TagList)
                            {
                                if (newItem.m_TagList.Contains(curTag))
                                {
                                    retVal = true;
                                }
                                else
                                {
                                    retVal = false;
                                    break;
                                }
                            }
                        }
                        else
                            retVal = false;
                    }
                }
            }
            catch (Exception err)
            {
                // An exception raised after retVal was set true, such as one from a null
                // m_TagList, is logged, and the value already set is returned.
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, err);
            }
            finally
            {
                p_currentObject = null;
                p_newObject = null;
                currentItem = null;
                newItem = null;
                currentID = null;
                newID = null;
            }
            return retVal;
        }
    }
}
