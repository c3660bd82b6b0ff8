/*
 * Fills the contact card's text boxes from a ContactItem and empties them again. When a combined
 * field such as the full name or an address is empty, the value is built from its parts with
 * JoinValues, and dates go through DateText. AssignValues and ClearValues both cover the same
 * fourteen boxes, so a box added to the card belongs in both. ChangeLanguage only records the
 * language in the shared ResourceMapper setting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.ItemViewUserControls
{
    /// <summary>
    /// The contact card: fills its boxes from a ContactItem.
    /// </summary>
    public partial class ContactViewUserControl
    {
        /// <summary>
        /// Shows the contact's values; false when the object is no contact.
        /// </summary>
        /// <param name="p_objContact">the ContactItem</param>
        /// <param name="p_dictTokens">search hits to mark, by field (not used by the card)</param>
        public bool AssignValues(object p_objContact, Dictionary<string, HighlightTokens[]> p_dictTokens)
        {
            // Null or any non-contact object returns false before any box is touched, so the
            // previous contact's values stay; DetailContactControl calls ClearValues first for
            // this reason.
            ContactItem l_objContact = p_objContact as ContactItem;
            if (l_objContact == null)
                return false;
            // If a getter throws partway, the boxes already set keep the new values and the rest
            // keep the old ones; the error is logged and false is returned.
            try
            {
                // FullName wins when present; otherwise the parts are joined with spaces and empty
                // parts are skipped, so "Ann", null, "Lee" gives "Ann Lee".
                tbxName.Text = string.IsNullOrEmpty(l_objContact.FullName) ? JoinValues(" ", l_objContact.FirstName, l_objContact.MiddleName, l_objContact.LastName) : l_objContact.FullName;
                tbxNickName.Text = l_objContact.NickName;
                tbxBirthDate.Text = DateText(l_objContact.Birthday);
                tbxSpouse.Text = l_objContact.Spouse;
                tbxAnni.Text = DateText(l_objContact.Anniversary);
                tbxBPhone.Text = l_objContact.BusinessTelephoneNumber;
                tbxHPhone.Text = l_objContact.HomeTelephoneNumber;
                tbxPager.Text = l_objContact.PagerNumber;
                tbxCell.Text = l_objContact.MobileTelephoneNumber;
                tbxPrimaryPhone.Text = l_objContact.PrimaryTelephoneNumber;
                // The three addresses go one per line, and empty ones leave no blank line.
                tbxEmails.Text = JoinValues(Environment.NewLine, l_objContact.Email1Address, l_objContact.Email2Address, l_objContact.Email3Address);
                // The whole BusinessAddress is preferred; otherwise, for example, "1 Main St",
                // "Springfield", "", "12345", null gives "1 Main St, Springfield, 12345".
                tbxBAddr.Text = string.IsNullOrEmpty(l_objContact.BusinessAddress) ? JoinValues(", ", l_objContact.BusinessAddressStreet, l_objContact.BusinessAddressCity, l_objContact.BusinessAddressState, l_objContact.BusinessAddressPostalCode, l_objContact.BusinessAddressCountry) : l_objContact.BusinessAddress;
                tbxHAddr.Text = string.IsNullOrEmpty(l_objContact.HomeAddress) ? JoinValues(", ", l_objContact.HomeAddressStreet, l_objContact.HomeAddressCity, l_objContact.HomeAddressState, l_objContact.HomeAddressPostalCode, l_objContact.HomeAddressCountry) : l_objContact.HomeAddress;
                // Notes are shown when set; otherwise the item's Body is shown.
                tbxNote.Text = string.IsNullOrEmpty(l_objContact.Notes) ? l_objContact.Body : l_objContact.Notes;
                return true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactViewUserControl", "AssignValues", ex);
                return false;
            }
        }

        /// <summary>
        /// Empties the boxes.
        /// </summary>
        public void ClearValues()
        {
            foreach (TextBox l_objBox in new[] { tbxName, tbxNickName, tbxBirthDate, tbxSpouse, tbxAnni, tbxBPhone, tbxHPhone, tbxPager, tbxCell, tbxPrimaryPhone, tbxEmails, tbxBAddr, tbxHAddr, tbxNote })
                l_objBox.Text = string.Empty;
        }

        /// <summary>
        /// Shows the labels in the language (only English exists).
        /// </summary>
        public void ChangeLanguage(string p_strLanguage)
        {
            // Only the shared static language is set, so every reader of ResourceMapper sees the
            // change; the card's labels are not touched here.
            ResourceMapper.SelectedLanguage = p_strLanguage;
        }

        private static string DateText(DateTime p_dtValue)
        {
            // DateTime.MinValue and dates in year 4500 or later show as empty; any other date uses
            // the current culture's short date pattern.
            return p_dtValue == DateTime.MinValue || p_dtValue.Year >= 4500 ? string.Empty : p_dtValue.ToShortDateString();
        }

        private static string JoinValues(string p_strSeparator, params string[] p_aValues)
        {
            StringBuilder l_objText = new StringBuilder();
            foreach (string l_strValue in p_aValues)
            {
                // Null and empty values are skipped, so they add no separator.
                if (string.IsNullOrEmpty(l_strValue))
                    continue;
                // The separator goes only between kept values, so there is none at the start or
                // end.
                if (l_objText.Length > 0)
                    l_objText.Append(p_strSeparator);
                // Values are trimmed after the empty check, so a value of only spaces is kept as
                // an empty entry: "A", " ", "B" with ", " gives "A, , B".
                l_objText.Append(l_strValue.Trim());
            }
            return l_objText.ToString();
        }
    }
}
