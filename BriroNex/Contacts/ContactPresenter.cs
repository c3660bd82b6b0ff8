/*
 * Builds rows of a contacts DataTable from ContactItem objects. The constructor loads an empty
 * table whose columns come from DataStore.GetEmptyContactsFieldsDT. AddContact creates a row from
 * that table, hands it to GetContactRow to fill, then appends it. GetContactRow picks an
 * attachment image from the caller's ImageList and copies name, company, email, phone and ID
 * fields into named columns. Both methods log errors through MainUserControl.LogError instead of
 * throwing.
 */
using System;
using GalneVan;
using System.Windows.Forms;
using MessagingHelper;
using TORTEZA.SysMessagingItems;
using SysHexEditor;
using System.Data;
using System.Runtime.CompilerServices;

namespace GalneVan.Widgets.BriroNex.Contacts
{
    public class ContactPresenter
    {
        string CLASS_NAME;
        /// <summary>
        /// Shared table that every AddContact call appends to and returns, so callers all hold this
        /// same instance.
        /// </summary>
        internal DataTable ContactDT;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContactPresenter()
        {
            CLASS_NAME = "ContactPresenter";
            ContactDT = null;

            // ContactDT was just set to null, so this branch always runs and the presenter starts
            // with an empty table.
            if (ContactDT == null)
            {
                ContactDT = DataStore.GetEmptyContactsFieldsDT();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable AddContact(ContactItem ContactObj,out DataRow contactRow, ImageList p_objImageList)
        {
            string strSignature = "AddContact";
            contactRow = null;

            try
            {
                // ContactDT is internal and can be cleared by other code in the assembly, so an
                // empty table is loaded again before use.
                if (ContactDT == null)
                    ContactDT = DataStore.GetEmptyContactsFieldsDT();

                contactRow = ContactDT.NewRow();
                // GetContactRow catches its own exceptions, so a row whose filling stopped partway
                // is still added on the next line.
                GetContactRow(ContactObj,ref contactRow,p_objImageList);
                ContactDT.Rows.Add(contactRow);
            }
            catch (Exception ex)
            {
                // On failure the out row may be null or a detached row, and the table is returned
                // anyway.
                MainUserControl.LogError(CLASS_NAME, strSignature, ex);
            }
            return ContactDT;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetContactRow(ContactItem p_objContact, ref DataRow contactRow, ImageList p_objImageList)
        {
            string strSignature = "AddContact";

            try
            {
                contactRow["CheckBox"] = false;

                // A null Attachments collection and an empty one both count as having no
                // attachment.
                if (p_objContact.Attachments != null && p_objContact.Attachments.Count > 0)
                {
                    contactRow["IsAttachment"] = p_objImageList.Images["Attachment"];
                    contactRow["HasAttachment"] = true;
                }
                else
                {
                    contactRow["IsAttachment"] = p_objImageList.Images["Empty"];
                    contactRow["HasAttachment"] = false;
                }

                // An empty FullName is built from the parts, each after the title prefixed by a
                // space: Title Dr, FirstName Ann, LastName Lee gives "Dr Ann Lee", while FirstName
                // Ann alone gives " Ann".
                if (string.IsNullOrEmpty(p_objContact.FullName))
                {
                    string fullName = "";

                    if (!string.IsNullOrEmpty(p_objContact.Title))
                        fullName += p_objContact.Title;

                    if (!string.IsNullOrEmpty(p_objContact.FirstName))
                        fullName += " " + p_objContact.FirstName;

                    if (!string.IsNullOrEmpty(p_objContact.MiddleName))
                        fullName += " " + p_objContact.MiddleName;

                    if (!string.IsNullOrEmpty(p_objContact.LastName))
                        fullName += " " + p_objContact.LastName;

                    if (!string.IsNullOrEmpty(p_objContact.Suffix))
                        fullName += " " + p_objContact.Suffix;

                    contactRow["FullName"] = fullName;
                }
                else
                {
                    contactRow["FullName"] = p_objContact.FullName;
                }

                contactRow["Company"] = p_objContact.CompanyName;
                contactRow["Designation"] = p_objContact.JobTitle;
                contactRow["EmailAddress1"] = p_objContact.Email1Address;
                contactRow["EmailAddress2"] = p_objContact.Email2Address;
                contactRow["EmailAddress3"] = p_objContact.Email3Address;

                contactRow["HomePhone1"] = p_objContact.HomeTelephoneNumber;
                contactRow["BusinessPhone1"] = p_objContact.BusinessTelephoneNumber;
                contactRow["MobilePhone1"] = p_objContact.MobileTelephoneNumber;
                // ContactID holds the ID object itself, and the next two columns hold string keys
                // from its folder ID and from the ID.
                contactRow["ContactID"] = p_objContact.Contact_ID;
                contactRow["FolderIDString"] = p_objContact.Contact_ID.m_objFolderID.GetUniqueFolderID();
                contactRow["UniqueContactID"] = p_objContact.Contact_ID.GetUniqueID();

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, strSignature, ex);
            }
            finally
            {
                p_objContact = null;
            }
        }
    }
}
