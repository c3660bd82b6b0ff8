/*
 * Writes an attachment's bytes into the application's preview folder and returns the path of that
 * file as the object to show. InitViewDetails casts the incoming object to Attachment and passes
 * it to ConvertAttachmentItemToEml. That method builds the target path, writes the bytes if there
 * are any, and then calls m_FileCreated with the path. Failures are logged under CLASS_NAME and
 * are not rethrown, so callers get a path, an empty string or null instead of an exception.
 */
namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    using TORTEZA.SysMessagingItems;
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class AttachmentHexViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Source name passed to MainUserControl.LogError. It starts as a literal and the
        /// constructor replaces it with the runtime type name, so a subclass logs under its own
        /// name.
        /// </summary>
        private string CLASS_NAME;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ConvertAttachmentItemToEml(Attachment p_objAttachment)
        {
            string str = string.Empty;
            try
            {
                if (p_objAttachment != null)
                {
                    // Path.GetFileName drops any directory part of the attachment name, so the
                    // file lands directly in the preview folder. A null or empty name combines to
                    // the folder path itself.
                    str = Path.Combine(MessageClass.str_AppFilePreviewPath, Path.GetFileName(p_objAttachment.FileName ?? string.Empty));
                    // When AsArray is null nothing is written, but m_FileCreated is still called
                    // and the path is still returned.
                    if (p_objAttachment.AsArray != null)
                    {
                        File.WriteAllBytes(str, p_objAttachment.AsArray);
                    }
                    this.m_FileCreated(str);
                }
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(this.CLASS_NAME, "ConvertAttachmentItemToEml", exception);
            }
            finally
            {
                p_objAttachment = null;
            }
            // str is set before the write, so the path is returned even when the write throws and
            // is logged.
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override object InitViewDetails(object p_objectToView)
        {
            object p_objHexViewer = null;
            Attachment p_objAttachment = null;
            string file = string.Empty;
            try
            {
                // A non-Attachment object makes the cast throw, which is logged and gives null. A
                // null input casts to null and also gives null.
                p_objAttachment = (Attachment)p_objectToView;
                if (p_objAttachment != null)
                {
                    file = this.ConvertAttachmentItemToEml(p_objAttachment);
                    p_objHexViewer = file;
                }
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(this.CLASS_NAME, "InitViewDetails", exception);
            }
            finally
            {
                p_objectToView = null;
                p_objAttachment = null;
                file = null;
            }
            return p_objHexViewer;
        }

        public AttachmentHexViewPresenter()
        {
            this.CLASS_NAME = "AttachmentHexViewPresenter";
            try
            {
                // The literal set just above is used only if reading the type name fails.
                this.CLASS_NAME = Convert.ToString(base.GetType().Name);
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", exception);
            }
        }
    }
}
