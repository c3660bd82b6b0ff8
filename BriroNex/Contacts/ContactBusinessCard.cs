/*
 * Shows one contact from a DataRow as a small card and lets the user ask for the full contact
 * through the "More.." link. InitValues copies named columns into the labels and remembers the
 * row's ContactID, and ClearValues blanks everything again. Both run themselves again on the UI
 * thread through Invoke when called from another thread. Clicking the link raises
 * OnFetchingContact with the stored ID, so the owning view decides what to fetch. Exceptions in
 * all three paths are logged through MainUserControl.LogError rather than thrown to the caller.
 */
using System;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.Contacts
{
    using TORTEZA.SysMessagingItems;

    internal partial class ContactBusinessCard : UserControl
    {
        #region --THIS FORMS DELEGATES GOES HERE--

        /// <summary>
        /// Has the same signature as InitValues so that method can pass itself to Invoke.
        /// </summary>
        internal delegate bool UpdateUI(object p_obj);

        /// <summary>
        /// Has the same signature as ClearValues for the same Invoke round trip.
        /// </summary>
        internal delegate void ClearUI();

        /// <summary>
        /// Handler type for OnFetchingContact: it receives the card's ContactID and returns
        /// whatever object the subscriber fetched.
        /// </summary>
        internal delegate object FetchContactObject(object p_obj);

        #endregion --THIS FORMS DELEGATES GOES HERE--

        #region --THIS FORMS EVENTS GOES HERE--

        /// <summary>
        /// ContactBusinessView subscribes to this as soon as it creates a card, passing requests on
        /// to its own event.
        /// </summary>
        internal event FetchContactObject OnFetchingContact;

        #endregion --THIS FORMS EVENTS GOES HERE--

        #region --THIS FORMS PROPERTIES GOES HERE--

        /// <summary>
        /// Set by InitValues from the row's ContactID column and reset to null by ClearValues; the
        /// link click sends exactly this value.
        /// </summary>
        private ContactID m_objContactID;

        private ContactID CurrentContactID
        {
            get { return this.m_objContactID; }
            set { this.m_objContactID = value; }
        }

        #endregion --THIS FORMS PROPERTIES GOES HERE--

        #region --THIS FORMS METHODS GOES HERE--

        public ContactBusinessCard()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The handler's return value is dropped, so only its side effects matter; with no
        /// subscriber the click does nothing, and before InitValues has run it passes null.
        /// </summary>
        private void linkBtnMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            String METHOD_NAME = "linkBtnMore_LinkClicked";
            object temp = null;
            try
            {
                if (this.OnFetchingContact != null)
                    temp = this.OnFetchingContact(this.CurrentContactID);
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("ContactBusinessCard", METHOD_NAME, objException);
            }
            finally
            {
                temp = null;
            }
        }

        internal bool InitValues(object p_objDataROw)
        {
            String METHOD_NAME = "InitValues";
            System.Data.DataRow objNewRow = null;
            bool isSuccess = false;
            try
            {
                // On a worker thread the call is sent to the UI thread and this branch sets no
                // labels itself.
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUI(this.InitValues), new object[] { p_objDataROw });
                }
                else
                {
                    // Anything other than a DataRow makes this cast throw, which the catch logs
                    // before returning false.
                    objNewRow = (System.Data.DataRow)p_objDataROw;
                    // Convert.ToString turns a DBNull cell into an empty string, so blank fields
                    // show as empty labels rather than failing.
                    lblHeaderName.Text = Convert.ToString(objNewRow["FullName"]);
                    lblFullName.Text = Convert.ToString(objNewRow["FullName"]);
                    lblCompany.Text = Convert.ToString(objNewRow["Company"]);
                    lblDesignation.Text = Convert.ToString(objNewRow["Designation"]);

                    lblPhoneWork.Text = Convert.ToString(objNewRow["BusinessPhone1"]);
                    lblPhoneMobile.Text = Convert.ToString(objNewRow["MobilePhone1"]);
                    lblPhoneHome.Text = Convert.ToString(objNewRow["HomePhone1"]);

                    lblEmail1.Text = Convert.ToString(objNewRow["EmailAddress1"]);
                    lblEmail2.Text = Convert.ToString(objNewRow["EmailAddress2"]);
                    lblEmail3.Text = Convert.ToString(objNewRow["EmailAddress3"]);

                    // This cast runs after all labels are set, so a DBNull or wrongly typed ID
                    // throws here and leaves the new text showing next to the previous contact's
                    // ID.
                    this.CurrentContactID = (TORTEZA.SysMessagingItems.ContactID)objNewRow["ContactID"];
                    isSuccess = true;
                }
            }
            catch (Exception objException)
            {
                isSuccess = false;
                MainUserControl.LogError("ContactBusinessCard", METHOD_NAME, objException);
            }
            finally
            {
                p_objDataROw = null; objNewRow = null;
            }
            return isSuccess;
        }

        internal void ClearValues()
        {
            String METHOD_NAME = "ClearValues";
            try
            {
                // Marshals to the UI thread the same way InitValues does, because the labels may
                // only be touched there.
                if (this.InvokeRequired)
                {
                    this.Invoke(new ClearUI(this.ClearValues));
                }
                else
                {
                    lblHeaderName.Text = string.Empty;
                    lblFullName.Text = string.Empty;
                    lblCompany.Text = string.Empty;
                    lblDesignation.Text = string.Empty;

                    lblPhoneWork.Text = string.Empty;
                    lblPhoneMobile.Text = string.Empty;
                    lblPhoneHome.Text = string.Empty;

                    lblEmail1.Text = string.Empty;
                    lblEmail2.Text = string.Empty;
                    lblEmail3.Text = string.Empty;
                    this.CurrentContactID = null;
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("ContactBusinessCard", METHOD_NAME, objException);
            }
        }

        #endregion --THIS FORMS METHODS GOES HERE--
    }
}
