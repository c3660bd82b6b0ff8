using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// Shows an item's attachments as buttons of a tool strip; a click asks the host for the attachment's
    /// data (by its ID) and saves it where the user says.
    /// </summary>
    internal class AttachmentPresenter
    {
        /// <summary>Returns the data of the attachment with that ID.</summary>
        internal delegate byte[] GetAttachmentData(object p_objAttachmentID);

        /// <summary>
        /// Raised on a click with the attachment's ID. With no handler, or a null answer, the
        /// attachment's own AsArray is used instead.
        /// </summary>
        internal event GetAttachmentData EventGetSelectedAttachmentData;

        internal AttachmentPresenter()
        {
        }

        /// <summary>
        /// Puts one button per attachment on the strip (replacing its buttons).
        /// </summary>
        /// <param name="p_objAttachments">the item's attachments</param>
        /// <param name="p_objToolStrip">the strip</param>
        internal void AddAttachments(ArrayList p_objAttachments, ref ToolStrip p_objToolStrip)
        {
            // Cleared before the null check, so a null list leaves an empty strip rather than the
            // previous item's buttons.
            p_objToolStrip.Items.Clear();
            if (p_objAttachments == null)
                return;
            foreach (object l_objItem in p_objAttachments)
            {
                // Entries that are not Attachment objects get no button.
                Attachment l_objAttachment = l_objItem as Attachment;
                if (l_objAttachment == null)
                    continue;
                ToolStripButton l_objButton = new ToolStripButton(string.IsNullOrEmpty(l_objAttachment.FileName) ? l_objAttachment.DisplayName : l_objAttachment.FileName);
                // The click handler reads the attachment back from Tag.
                l_objButton.Tag = l_objAttachment;
                l_objButton.Click += AttachmentButton_Click;
                p_objToolStrip.Items.Add(l_objButton);
            }
        }

        private void AttachmentButton_Click(object sender, EventArgs e)
        {
            try
            {
                Attachment l_objAttachment = (Attachment)((ToolStripItem)sender).Tag;
                byte[] l_aData = EventGetSelectedAttachmentData != null ? EventGetSelectedAttachmentData(l_objAttachment.Attachment_ID) : null;
                if (l_aData == null)
                    l_aData = l_objAttachment.AsArray;
                // Neither source has data, so nothing is saved and no dialog opens.
                if (l_aData == null)
                    return;
                // The suggested file name is the button text: FileName, or DisplayName when
                // FileName is empty.
                using (SaveFileDialog l_objDialog = new SaveFileDialog { FileName = ((ToolStripItem)sender).Text })
                {
                    if (l_objDialog.ShowDialog() == DialogResult.OK)
                        File.WriteAllBytes(l_objDialog.FileName, l_aData);
                }
            }
            catch (Exception ex)
            {
                // Logged rather than thrown, so a failed fetch or write does not escape the click
                // handler.
                MainUserControl.LogError("AttachmentPresenter", "AttachmentButton_Click", ex);
            }
        }
    }
}
