/*
 * Builds the data behind an attachment's property view. It first fills an
 * AttachmentPropertyDetails summary with the creation and modification times, the name and the
 * size. If the attachment has no FileMetaDataProperties, that summary is what the caller gets.
 * Otherwise every public property of the metadata object, followed by each entry of its
 * m_ExtraProperty collection, becomes a CustomProperty in the category "Attachment file Details".
 * The method then returns that CustomPropertyGridClass, so callers receive one of two different
 * types. A failure on a single property is logged and skips only that property.
 */
namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    using TORTEZA.SysMessagingItems;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    internal class AttachmentPropertyViewPresenter : ViewPresenter
    {
        private string CLASS_NAME;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override object InitViewDetails(object p_objectToView)
        {
            AttachmentPropertyDetails details = null;
            Attachment attachment = null;
            try
            {
                attachment = (Attachment)p_objectToView;
                if (attachment == null)
                {
                    // A null attachment goes to the outer catch, where it is logged. details is
                    // still null at that point, so null is returned.
                    throw new Exception("Attachment object is null.");
                }
                details = new AttachmentPropertyDetails
                {
                    CreationTime = Convert.ToString(attachment.CreationTime),
                    LastModificationTime = Convert.ToString(attachment.LastModificationTime),
                    Name = attachment.FileName,
                    SizeInBytes = ((attachment.FileSize / 0x400) == 0) ? "1" : ((attachment.FileSize / 0x400)).ToString()
                };
                // With no metadata object there is nothing to reflect over, so the summary object
                // is returned instead of a grid.
                if (attachment.FileMetaDataProperties == null)
                {
                    return details;
                }
                CustomPropertyGridClass class2 = new CustomPropertyGridClass();
                string propertyName = "";
                string categ = "";
                string desc = "";
                CustomProperty property = null;
                // Type.GetProperties returns the public instance properties, so each one is turned
                // into one grid entry.
                PropertyInfo[] properties = attachment.FileMetaDataProperties.GetType().GetProperties();
                foreach (PropertyInfo info in properties)
                {
                    try
                    {
                        // A metadata property named "filename", in any letter case, shows the
                        // attachment's own FileName instead of the metadata value, as long as that
                        // name is not empty.
                        if ((info.Name.ToLower() == "filename") && !string.IsNullOrEmpty(attachment.FileName))
                        {
                            propertyName = attachment.FileName;
                            categ = "Attachment file Details";
                            desc = attachment.FileName;
                            property = new CustomProperty(info.Name, attachment.FileName, true, true, categ, desc);
                        }
                        else
                        {
                            propertyName = info.Name;
                            categ = "Attachment file Details";
                            desc = info.Name;
                            // The value is read again through a lookup by name. If this throws,
                            // for example on an indexed property, the inner catch logs it and the
                            // loop moves on to the next property.
                            property = new CustomProperty(info.Name, attachment.FileMetaDataProperties.GetType().GetProperty(info.Name).GetValue(attachment.FileMetaDataProperties, null), true, true, categ, desc);
                        }
                        class2.Add(property);
                    }
                    catch (Exception exception)
                    {
                        MainUserControl.LogError(this.CLASS_NAME, "InitViewDetails  =>  foreach  ", exception);
                    }
                }
                // Extra name/value pairs come after the reflected properties. A pair whose key or
                // value is null is skipped.
                if (((attachment.FileMetaDataProperties != null) && (attachment.FileMetaDataProperties.m_ExtraProperty != null)) && (attachment.FileMetaDataProperties.m_ExtraProperty.Count > 0))
                {
                    foreach (KeyValuePair<string, string> pair in attachment.FileMetaDataProperties.m_ExtraProperty)
                    {
                        try
                        {
                            if ((pair.Key != null) && (pair.Value != null))
                            {
                                propertyName = pair.Key;
                                categ = "Attachment file Details";
                                desc = pair.Key;
                                property = new CustomProperty(pair.Key, pair.Value, true, true, categ, desc);
                                class2.Add(property);
                            }
                        }
                        catch (Exception exception2)
                        {
                            MainUserControl.LogError(this.CLASS_NAME, "InitViewDetails  foreach => ", exception2);
                        }
                    }
                }
                // Reached only when metadata exists, so the caller gets the grid object and not
                // the summary.
                return class2;
            }
            catch (Exception exception3)
            {
                MainUserControl.LogError(this.CLASS_NAME, "InitViewDetails", exception3);
            }
            finally
            {
                attachment = null;
                p_objectToView = null;
            }
            // Reached only after an exception. The result is null if the failure came before the
            // summary was built, and the summary otherwise.
            return details;
        }

        public AttachmentPropertyViewPresenter()
        {
            this.CLASS_NAME = "AttachmentPropertyViewPresenter";
            try
            {
                this.CLASS_NAME = Convert.ToString(base.GetType().Name);
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", exception);
            }
        }
    }
}
