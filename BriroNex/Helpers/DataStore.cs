using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools.SysDataGridView;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// The empty tables of the contact, calendar and journal lists, and the columns of their grids.
    /// </summary>
    internal static class DataStore
    {
        /// <summary>
        /// Adds a column of the given kind to the grid.
        /// </summary>
        /// <param name="p_strColumnName">column name (the table column it shows)</param>
        /// <param name="p_strHeaderText">header text</param>
        /// <param name="p_bVisible">whether the column is shown</param>
        /// <param name="p_eType">text, check box or image</param>
        /// <param name="p_objGrid">the grid</param>
        internal static void AddColumnsToDataGridView(string p_strColumnName, string p_strHeaderText, bool p_bVisible, ColumnType p_eType, ref SysDataGridView p_objGrid)
        {
            DataGridViewColumn l_objColumn;
            if (p_eType == ColumnType.Checkbox)
                l_objColumn = new DataGridViewCheckBoxColumn { Width = 20 };
            else if (p_eType == ColumnType.Image)
                l_objColumn = new DataGridViewImageColumn { Width = 20, DefaultCellStyle = { NullValue = null } };
            else
                l_objColumn = new DataGridViewTextBoxColumn { DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleLeft } };
            l_objColumn.Name = p_strColumnName;
            // Binds the column to the table column of the same name, so the name must match a
            // DataTable column exactly.
            l_objColumn.DataPropertyName = p_strColumnName;
            l_objColumn.HeaderText = p_strHeaderText;
            l_objColumn.Visible = p_bVisible;
            p_objGrid.Columns.Add(l_objColumn);
        }

        /// <summary>
        /// Draws an image in the header of a column.
        /// </summary>
        /// <param name="p_iColumnIndex">column index</param>
        /// <param name="p_objImage">image (nothing is drawn when null)</param>
        /// <param name="p_objGrid">the grid</param>
        internal static void AddImageToDataGridViewColumnHeader(int p_iColumnIndex, Image p_objImage, ref SysDataGridView p_objGrid)
        {
            // With a null image no handler is added and the header paints normally.
            if (p_objImage == null)
                return;
            // Each call adds another handler; none is removed here.
            p_objGrid.CellPainting += delegate (object sender, DataGridViewCellPaintingEventArgs e)
            {
                // RowIndex -1 is the header row; every other cell paints normally.
                if (e.RowIndex != -1 || e.ColumnIndex != p_iColumnIndex)
                    return;
                // Paints background and borders only; the header text is left out so the image is
                // not drawn over it.
                e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                // Centred: a 20-pixel wide cell and a 16-pixel wide image start the image 2 pixels
                // in.
                e.Graphics.DrawImage(p_objImage, e.CellBounds.X + (e.CellBounds.Width - p_objImage.Width) / 2, e.CellBounds.Y + (e.CellBounds.Height - p_objImage.Height) / 2);
                // Stops the grid painting the header again over the image.
                e.Handled = true;
            };
        }

        /// <summary>
        /// The contacts table (ContactPresenter fills it).
        /// </summary>
        internal static DataTable GetEmptyContactsFieldsDT()
        {
            // Column names must match the names passed to AddColumnsToDataGridView for the contact
            // grid, or those grid columns bind to nothing.
            DataTable l_dtContacts = new DataTable("Contacts");
            l_dtContacts.Columns.Add("CheckBox", typeof(bool));
            l_dtContacts.Columns.Add("IsAttachment", typeof(Image));
            l_dtContacts.Columns.Add("HasAttachment", typeof(bool));
            foreach (string l_strName in new[] { "FullName", "Company", "Designation", "EmailAddress1", "EmailAddress2", "EmailAddress3", "HomePhone1", "BusinessPhone1", "MobilePhone1", "FolderIDString", "UniqueContactID" })
                l_dtContacts.Columns.Add(l_strName, typeof(string));
            // Typed object so the item's ID is stored as it comes.
            l_dtContacts.Columns.Add("ContactID", typeof(object));
            return l_dtContacts;
        }

        /// <summary>
        /// The calendar table (CalendarPresenter fills it).
        /// </summary>
        internal static DataTable GetEmptyCalendarFieldsDT()
        {
            DataTable l_dtCalendar = new DataTable("Calendar");
            l_dtCalendar.Columns.Add("CheckItem", typeof(bool));
            l_dtCalendar.Columns.Add("IsAttachment", typeof(Image));
            l_dtCalendar.Columns.Add("Has Attachmnet", typeof(bool));
            l_dtCalendar.Columns.Add("Subject", typeof(string));
            l_dtCalendar.Columns.Add("Location", typeof(string));
            // DateTime columns, so the grid sorts these by date, not by text.
            l_dtCalendar.Columns.Add("StartDate", typeof(DateTime));
            l_dtCalendar.Columns.Add("End", typeof(DateTime));
            l_dtCalendar.Columns.Add("RecPattern", typeof(string));
            l_dtCalendar.Columns.Add("Category", typeof(string));
            l_dtCalendar.Columns.Add("IsRecurrence", typeof(bool));
            l_dtCalendar.Columns.Add("CalendarID", typeof(object));
            l_dtCalendar.Columns.Add("FolderIDString", typeof(string));
            return l_dtCalendar;
        }

        /// <summary>
        /// The journals table (JournalPresenter fills it).
        /// </summary>
        internal static DataTable GetEmptyJournalsFieldsDT()
        {
            DataTable l_dtJournals = new DataTable("Journals");
            l_dtJournals.Columns.Add("CHECKITEM", typeof(bool));
            l_dtJournals.Columns.Add("IsAttachment", typeof(Image));
            foreach (string l_strName in new[] { "EntryType", "Subject", "StartDate", "Duration", "Company", "Contact", "Category" })
                l_dtJournals.Columns.Add(l_strName, typeof(string));
            l_dtJournals.Columns.Add("JournalID", typeof(object));
            return l_dtJournals;
        }
    }
}
