using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools.SysMVPCommon;
using GalneVan.Widgets.BriroNex;
using GalneVan.Widgets.BriroNex.ItemViewUserControls;
using GalneVan.Widgets.BriroNex.Journals;
using TORTEZA.SysMessagingItems;

// The detail views the preview tab pages show: the contact card, task card and journal detail are the
// widgets' own controls; the appointment detail is written here.
namespace SysPreviewControls.UserControls.Contacts
{
    /// <summary>The contact card of the contact tab page.</summary>
    public class DetailContactView : ContactViewUserControl
    {
    }
}

namespace SysPreviewControls.UserControls.Task
{
    /// <summary>The task card of the task tab page.</summary>
    public class DetailTaskView : TaskViewUserControl
    {
    }

    /// <summary>
    /// The appointment detail of the calendar tab page: subject, location, start, end, recurrence, categories,
    /// attendees, body and the attachments.
    /// </summary>
    public class DetailCalendarView : MVPUserControlView
    {
        /// <summary>Returns the data of the attachment with that ID.</summary>
        public delegate byte[] GetSelectedAttachmentData(object SelectedAttachmentID);
        public event GetSelectedAttachmentData EventGetSelectedAttachmentData;

        private readonly TableLayoutPanel m_objTable = new TableLayoutPanel();
        private readonly Dictionary<string, TextBox> m_dictValues = new Dictionary<string, TextBox>();
        private readonly RichTextBox m_objBody = new RichTextBox();
        /// <summary>
        /// Not readonly because AddAttachments takes it by ref.
        /// </summary>
        private ToolStrip m_objAttachments = new ToolStrip();
        private readonly AttachmentPresenter m_objAttachmentPresenter = new AttachmentPresenter();
        /// <summary>
        /// These are both the keys of m_dictValues and the label texts. AssignValues looks the
        /// boxes up by these exact names, so a renamed entry throws there.
        /// </summary>
        private static readonly string[] s_aFields = { "Subject", "Location", "Start", "End", "Recurrence", "Categories", "Attendees" };

        public DetailCalendarView()
        {
            m_objTable.Dock = DockStyle.Fill;
            m_objTable.ColumnCount = 2;
            // Labels get 90 pixels, values the rest.
            m_objTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            m_objTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (string l_strField in s_aFields)
            {
                TextBox l_objValue = new TextBox { ReadOnly = true, BorderStyle = BorderStyle.None, Dock = DockStyle.Fill, BackColor = Color.White };
                m_dictValues[l_strField] = l_objValue;
                m_objTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 22));
                // RowCount is the next free row, so it is raised only after both cells are placed.
                m_objTable.Controls.Add(new Label { Text = l_strField + ":", AutoSize = true, Anchor = AnchorStyles.Left }, 0, m_objTable.RowCount);
                m_objTable.Controls.Add(l_objValue, 1, m_objTable.RowCount);
                m_objTable.RowCount++;
            }
            m_objBody.ReadOnly = true;
            m_objBody.Dock = DockStyle.Fill;
            m_objBody.BorderStyle = BorderStyle.None;
            // The body row takes the height left over and spans both columns.
            m_objTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            m_objTable.Controls.Add(m_objBody, 0, m_objTable.RowCount);
            m_objTable.SetColumnSpan(m_objBody, 2);
            m_objTable.RowCount++;
            m_objAttachments.Dock = DockStyle.Bottom;
            m_objAttachments.GripStyle = ToolStripGripStyle.Hidden;
            // Forwards to this view's event, read at click time, so handlers added later are still
            // used.
            m_objAttachmentPresenter.EventGetSelectedAttachmentData += delegate (object p_objID)
            {
                return EventGetSelectedAttachmentData != null ? EventGetSelectedAttachmentData(p_objID) : null;
            };
            // Order matters: with the fill table added first, the strip docks to the bottom first
            // and the table fills what remains.
            Controls.Add(m_objTable);
            Controls.Add(m_objAttachments);
            BackColor = Color.White;
        }

        /// <summary>Whether the item's tags are listed (the appointment has none of its own to show).</summary>
        public bool IsTagListShow { get; set; }

        /// <summary>
        /// Shows the appointment's values.
        /// </summary>
        /// <param name="p_objAppointment">the AppointmentItem</param>
        /// <param name="p_dictTokens">search hits to mark (not used)</param>
        public void AssignValues(object p_objAppointment, Dictionary<string, HighlightTokens[]> p_dictTokens)
        {
            // Anything but an AppointmentItem leaves the shown values unchanged.
            AppointmentItem l_objAppointment = p_objAppointment as AppointmentItem;
            if (l_objAppointment == null)
                return;
            m_dictValues["Subject"].Text = l_objAppointment.Subject;
            m_dictValues["Location"].Text = l_objAppointment.Location;
            // All-day appointments show dates only; others show date and time.
            m_dictValues["Start"].Text = l_objAppointment.AllDayEvent ? l_objAppointment.Start.ToShortDateString() : l_objAppointment.Start.ToString();
            m_dictValues["End"].Text = l_objAppointment.AllDayEvent ? l_objAppointment.End.ToShortDateString() : l_objAppointment.End.ToString();
            // Non-recurring appointments show an empty recurrence even if RecurrenceString is set.
            m_dictValues["Recurrence"].Text = l_objAppointment.IsRecurring ? l_objAppointment.RecurrenceString : string.Empty;
            m_dictValues["Categories"].Text = l_objAppointment.Categories;
            m_dictValues["Attendees"].Text = l_objAppointment.To;
            m_objBody.Text = l_objAppointment.Body;
            // Replaces the strip's buttons with this appointment's.
            m_objAttachmentPresenter.AddAttachments(l_objAppointment.Attachments, ref m_objAttachments);
        }

        /// <summary>Empties the view.</summary>
        public void ClearValues()
        {
            foreach (TextBox l_objValue in m_dictValues.Values)
                l_objValue.Text = string.Empty;
            m_objBody.Text = string.Empty;
            m_objAttachments.Items.Clear();
        }

        /// <summary>Shows the labels in the selected language (only English exists).</summary>
        public void ChangeLanguage()
        {
        }
    }
}

namespace SysPreviewControls.UserControls.Journal
{
    /// <summary>The journal detail of the journal tab page.</summary>
    public class DetailJournalView : DetailJournalControl
    {
        public bool IsDisplayed { get; set; }

        public object ViewContainer { get; set; }

        public object ViewParent { get; set; }
    }
}
