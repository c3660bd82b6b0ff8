/*
 * Preview tab presenter for documents and attachments. On tab selection it checks which presenter
 * type drives the target view. For mail-style views, an attachment's embedded mail or appointment
 * is fetched through the base class's item request and loaded, while a DocumentItem is loaded
 * directly. Calendar views get the embedded item as an appointment, and any other view falls back
 * to the base behaviour of loading the object itself. Its comparison override matches documents on
 * their unique document IDs so SetObjectToView can skip a reload.
 */
using System;

using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Widgets.BriroNex.TabPages.View;
using TORTEZA.SysMessagingItems;
using log4net;

namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    class SysDocumentPreviewTabControlPresenter : SysPreviewTabControlPresenter
    {
        private string CLASS_NAME = "SysDocumentPreviewTabControlPresenter";
        public SysDocumentPreviewTabControlPresenter()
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

        public override void OnTabSelected(ViewUserControl p_argument)
        {
            try
            {
                Type currentViewType = p_argument.ObjViewPresenter.GetType();
                // Matching is on the exact runtime type of the view's presenter; subclasses of
                // these presenters take the base-class path.
                if (currentViewType == typeof(MailPropertyViewPresenter) || currentViewType == typeof(NormalMailViewPresenter) || currentViewType == typeof(MailHexViewPresenter) || currentViewType == typeof(HierarchicalViewPresenter))
                {
                    #region MailViews

                    try
                    {
                        if ((ObjectToView is Attachment) && ((ObjectToView as Attachment).Attachment_ID != null))
                        {
                            // Only the Mail and Appointment item types load anything; other item
                            // types leave the view as it was. A null from GetItem, returned when
                            // nobody handles OnRequestItem, is passed on to LoadView. A result of
                            // the wrong type makes the cast throw into the inner catch.
                            switch ((ObjectToView as Attachment).Attachment_ID.m_objItemType)
                            {

                                case IPMClassType.Mail:
                                    Mail mail = (Mail)GetItem((ObjectToView as Attachment).Attachment_ID.m_objItemID);
                                    p_argument.LoadView(mail);
                                    break;

                                case IPMClassType.Appointment:
                                    AppointmentItem apptItem = (AppointmentItem)GetItem((ObjectToView as Attachment).Attachment_ID.m_objItemID);
                                    p_argument.LoadView(apptItem);
                                    break;
                            }

                        }
                        else if (ObjectToView is DocumentItem)
                        {
                            // A document is shown as it is, without an item request.
                            DocumentItem documentItem = (DocumentItem)ObjectToView;
                            p_argument.LoadView(documentItem);
                        }
                    }
                    catch (Exception err)
                    {
                        MainUserControl.LogError(CLASS_NAME, "OnTabSelected", err);
                    }
                    #endregion
                }
                else if (currentViewType == typeof(NormalCalendarViewPresenter))
                {
                    #region CalendarViews

                    // Outside an attachment with an ID, apptItem stays null and LoadView still
                    // receives null.
                    AppointmentItem apptItem = null;
                    try
                    {
                        if ((ObjectToView is Attachment) && ((ObjectToView as Attachment).Attachment_ID != null))
                            apptItem = (AppointmentItem)GetItem((ObjectToView as Attachment).Attachment_ID.m_objItemID);
                        p_argument.LoadView(apptItem);
                    }
                    catch (Exception err)
                    {
                        MainUserControl.LogError(CLASS_NAME, "OnTabSelected", err);
                    }
                    #endregion
                }
                else
                {
                    base.OnTabSelected(p_argument);
                }
            }
            catch (Exception err)
            {
                // Also catches a null view or a null presenter, since GetType is called on them
                // before any branch runs.
                MainUserControl.LogError(CLASS_NAME, "OnTabSelected", err);
            }
        }

        /// <summary>
        /// Returns true when both objects are null, or when both documents carry Doc_IDs whose
        /// GetUniqueDocumentId strings compare equal. Any argument that is neither null nor a
        /// DocumentItem, an attachment included, makes the cast throw; the exception is logged and
        /// false is returned, so SetObjectToView reports the object as changed.
        /// </summary>
        protected override bool CompareObjects(object p_currentObject, object p_newObject)
        {
            String METHOD_NAME = "CompareObjects";
            bool retVal = false;
            DocumentItem currentItem = null;
            DocumentItem newItem = null;
            String currentID = null;
            String newID = null;
            try
            {
                currentItem = (DocumentItem)p_currentObject;
                newItem = (DocumentItem)p_newObject;
                if (currentItem == null && newItem == null) retVal = true;
                if (currentItem != null && newItem != null && currentItem.Doc_ID != null && newItem.Doc_ID != null)
                {
                    currentID = currentItem.Doc_ID.GetUniqueDocumentId();
                    newID = newItem.Doc_ID.GetUniqueDocumentId();
                    if (String.Compare(currentID, newID) == 0)
                        retVal = true;
                }
            }
            catch (Exception err)
            {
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
