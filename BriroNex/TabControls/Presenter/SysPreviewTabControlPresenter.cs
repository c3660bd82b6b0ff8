/*
 * Base presenter that holds the object a preview tab shows and decides when that object has
 * changed. SetObjectToView asks the overridable CompareObjects whether the incoming object matches
 * the current one, swaps it only when they differ, and returns whether it did. OnTabSelected then
 * loads the held object into the given view. Subclasses fetch embedded items through GetItem,
 * which raises OnRequestItem for whatever owner subscribes. Paths of files created for the preview
 * can be recorded through OnFileCreated.
 */
using System;
using System.IO;
using GalneVan.Widgets.BriroNex.TabPages.View;
using System.Collections;

namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    public class SysPreviewTabControlPresenter
    {
        #region Delegates
        /// <summary>
        /// Raised by GetItem to turn an item ID into the item; the handler's return value is passed
        /// back unchanged.
        /// </summary>
        public delegate Object RequestItem(Object p_itemID);
        public event RequestItem OnRequestItem;
        #endregion

        #region Private Members
        private String CLASS_NAME = "SysPreviewTabControlPresenter";
        private Object m_objectToView;
        /// <summary>
        /// Keeps the type of the last non-null object assigned; assigning null leaves it at the
        /// previous type.
        /// </summary>
        public Type m_objectToViewType;
        /// <summary>
        /// Filled by OnFileCreated and set back to null on every SetObjectToView call.
        /// </summary>
        private ArrayList m_previouslyCreatedFiles;
        #endregion

        #region Properties

        internal Object ObjectToView
        {
            get
            {
                return m_objectToView;
            }
            set
            {
                m_objectToView = value;
                if (m_objectToView != null)
                    m_objectToViewType = m_objectToView.GetType();
            }
        }

        #endregion

        #region Constructor

        public SysPreviewTabControlPresenter()
        {
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                // Runs for every presenter built, subclasses included, since they all chain to
                // this constructor.
                MessageClass.AddSupportedExtension();
            }
            catch (Exception err)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", err);
            }
        }

        #endregion

        #region Public Method

        public bool SetObjectToView(Object p_objObjectToView)
        {
            String METHOD_NAME = "SetObjectToView";
            bool isChanged = false;
            try
            {
                // A throwing CompareObjects leaves the current object in place and returns false,
                // because the exception is caught before isChanged is set.
                if (!CompareObjects(ObjectToView, p_objObjectToView))
                {
                    ObjectToView = null;
                    ObjectToView = p_objObjectToView;
                    isChanged = true;
                }
            }
            catch (Exception err)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, err);
            }
            finally
            {
                m_previouslyCreatedFiles = null;
                p_objObjectToView = null;

            }
            return isChanged;
        }

        /// <summary>
        /// The base rule treats only two nulls as equal, so for subclasses that do not override it,
        /// any non-null object counts as changed.
        /// </summary>
        protected virtual bool CompareObjects(object p_currentObject, object p_newObject)
        {
            String METHOD_NAME = "CompareObjects";
            bool retVal = false;
            try
            {
                if (p_currentObject == null && p_newObject == null)
                    retVal = true;
            }
            catch (Exception err)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, err);
            }
            finally
            {
                p_currentObject = null;
                p_newObject = null;
            }
            return retVal;
        }

        public virtual void OnTabSelected(ViewUserControl p_argument)
        {
            try
            {
                // With no object held, the view is not touched.
                if (ObjectToView != null) p_argument.LoadView(ObjectToView);
            }
            catch (Exception err)
            {
                MainUserControl.LogError(CLASS_NAME, "OnTabSelected", err);
            }
        }

        /// <summary>
        /// Deletes each existing path in the given list and skips files whose deletion throws. An
        /// argument that is not an ArrayList ends in a swallowed exception.
        /// </summary>
        private void DeletePreviouslyCreatedFile(object p_previouslyCreatedFiles)
        {

            ArrayList fileList = null;
            try
            {
                if (p_previouslyCreatedFiles == null)
                    return;
                fileList = p_previouslyCreatedFiles as ArrayList;
                foreach (String tempFilePath in fileList)
                {
                    try
                    {
                        if (File.Exists(tempFilePath))
                        {
                            File.Delete(tempFilePath);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                fileList = null;
                p_previouslyCreatedFiles = null;
            }

        }
        #endregion

        #region Internal/Protected Methods

        internal void OnFileCreated(String p_filePath)
        {
            try
            {
                if (m_previouslyCreatedFiles == null)
                    m_previouslyCreatedFiles = new ArrayList();
                m_previouslyCreatedFiles.Add(p_filePath);
            }
            catch (Exception err)
            {
                MainUserControl.LogError(CLASS_NAME, "OnFileCreated", err);
            }
            finally
            {
                p_filePath = null;
            }
        }

        /// <summary>
        /// Returns null when no handler is attached or when the handler throws; in the latter case
        /// the exception is logged.
        /// </summary>
        protected Object GetItem(Object p_ItemId)
        {
            try
            {
                if (OnRequestItem != null)
                {
                    return OnRequestItem(p_ItemId);
                }
            }
            catch (Exception err)
            {
                MainUserControl.LogError(CLASS_NAME, "GetItem", err);
            }
            finally
            {
                p_ItemId = null;
            }
            return null;
        }
        #endregion

    }
}
