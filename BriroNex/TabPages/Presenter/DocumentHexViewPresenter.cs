/*
 * Supplies the file path of a document item for a hex view to load. InitViewDetails casts the
 * incoming object to DocumentItem, passes its FilePath to the inherited m_FileCreated, and returns
 * that path. A private helper combines the preview folder from MessageClass with the item's file
 * name and passes that path along the same way. Errors in both methods are logged, so callers get
 * null or an empty string instead of an exception.
 */
using SysMVPCommon;
using System;
using MEA.Logger;

using SysMVPCommon.Preview;
using System.IO;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;
using GalneVan.Widgets.BriroNex.TabPages.View;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class DocumentHexViewPresenter : ViewPresenter
    {
        private string CLASS_NAME;

        /// <summary>
        /// Returns null for a null item or a failed cast. It also returns null when m_FileCreated
        /// throws, because strPath is assigned only after that call returns.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            string strPath = null;
            DocumentItem objDocumentItem = null;
            string strFilePath = string.Empty;

            try
            {
                objDocumentItem = ((DocumentItem)p_objectToView);

                if (objDocumentItem != null)
                {
                    strFilePath = objDocumentItem.FilePath;
                    m_FileCreated(strFilePath);
                    strPath = strFilePath;
                }
            }
            catch (Exception ex) {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex); 
            }
            finally
            {
                p_objectToView = null;
                strFilePath = null;
            }

            return strPath;
        }

        /// <summary>
        /// Returns the combined path, or an empty string when the item is null or when Path.Combine
        /// or m_FileCreated throws.
        /// </summary>
        private string ConvertAttachmentItemToEml(DocumentItem p_objAttachment)
        {
            string strPath = string.Empty;
            try
            {
                if (p_objAttachment != null)
                {
                    strPath = Path.Combine(MessageClass.str_AppFilePreviewPath, p_objAttachment.FileName);
                    m_FileCreated(strPath);
                }               
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "ConvertAttachmentItemToEml", e);
            }
            finally
            {
                p_objAttachment = null;
            }
            return strPath;
        }

        public DocumentHexViewPresenter()
            : base()
        {
            // Only the literal is used as the log tag here; the runtime type name is not read.
            CLASS_NAME = "DocumentHexViewPresenter";
        }
    }
}
