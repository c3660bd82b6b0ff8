using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SysPreviewControls.UserControls.Contacts;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// The contact card in a dialog of its own (opened from the contact list and the business cards).
    /// </summary>
    internal class DetailContactControl : Form
    {
        private readonly DetailContactView m_objContactView = new DetailContactView();

        internal DetailContactControl()
        {
            Text = "Contact";
            Size = new Size(640, 520);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            m_objContactView.Dock = DockStyle.Fill;
            Controls.Add(m_objContactView);
        }

        /// <summary>Shows the contact's values.</summary>
        internal bool AssignValues(object p_objContact, Dictionary<string, HighlightTokens[]> p_dictTokens)
        {
            // Cleared first because AssignValues leaves the old boxes as they were for anything
            // but a contact.
            m_objContactView.ClearValues();
            bool l_bShown = m_objContactView.AssignValues(p_objContact, p_dictTokens);
            TORTEZA.SysMessagingItems.ContactItem l_objContact = p_objContact as TORTEZA.SysMessagingItems.ContactItem;
            // Without a FullName the title stays as it was: "Contact" or the previous contact's
            // name.
            if (l_objContact != null && !string.IsNullOrEmpty(l_objContact.FullName))
                Text = l_objContact.FullName;
            return l_bShown;
        }

        /// <summary>Shows the texts in the language.</summary>
        internal void ChangeLanguage(string p_strLanguage)
        {
            m_objContactView.ChangeLanguage(p_strLanguage);
        }
    }
}
