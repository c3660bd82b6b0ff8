/*
 * Passes the object to show back unchanged, and provides a helper that adds one typed column to a
 * SysDataGridView. AddColumnsToDataGridView chooses the DataGridView column class from ColumnType,
 * sets the name, header and visibility, adds the column and refreshes the grid. Errors are written
 * to the ExceptionLogger created in the constructor and are not rethrown.
 */
namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    using Logger;
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class MailImportancePresenter : ViewPresenter
    {
        /// <summary>
        /// Logger created once per instance in the constructor and used only by
        /// AddColumnsToDataGridView.
        /// </summary>
        private ExceptionLogger m_objLogFile;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddColumnsToDataGridView(string ColumnName, string HeaderText, bool Visible, ColumnType colType, ref GalneVan.Tools.SysDataGridView.SysDataGridView p_dataGridView)
        {
            try
            {
                // Each branch adds exactly one column and then calls Update, so the grid repaints
                // at once. A ColumnType with no branch, such as Object, adds nothing.
                if (colType == ColumnType.TextBox)
                {
                    DataGridViewColumn column = new DataGridViewTextBoxColumn
                    {
                        Name = ColumnName,
                        HeaderText = HeaderText,
                        Visible = Visible,
                        DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleLeft }
                    };
                    p_dataGridView.Columns.Add(column);
                    p_dataGridView.Update();
                }
                else if (colType == ColumnType.Checkbox)
                {
                    // Checkbox and image columns are made narrow, 0x11 is 17 pixels, and they have
                    // no alignment set for checkboxes.
                    DataGridViewCheckBoxColumn column2 = new DataGridViewCheckBoxColumn
                    {
                        Name = ColumnName,
                        HeaderText = HeaderText,
                        Visible = Visible,
                        Width = 0x11
                    };
                    p_dataGridView.Columns.Add(column2);
                    p_dataGridView.Update();
                }
                else if (colType == ColumnType.Image)
                {
                    DataGridViewImageColumn column3 = new DataGridViewImageColumn
                    {
                        Name = ColumnName,
                        HeaderText = HeaderText,
                        Visible = Visible,
                        Width = 0x11,
                        DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleLeft }
                    };
                    p_dataGridView.Columns.Add(column3);
                    p_dataGridView.Update();
                }
                else if (colType == ColumnType.DropDownList)
                {
                    // ValueType string makes the combo cells hold text values. No items are added
                    // here, so the list starts empty.
                    DataGridViewComboBoxColumn column4 = new DataGridViewComboBoxColumn
                    {
                        Name = ColumnName,
                        HeaderText = HeaderText,
                        Visible = Visible,
                        ValueType = typeof(string),
                        DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleLeft }
                    };
                    p_dataGridView.Columns.Add(column4);
                    p_dataGridView.Update();
                }
                else if (colType == ColumnType.Link)
                {
                    DataGridViewLinkColumn column5 = new DataGridViewLinkColumn
                    {
                        Name = ColumnName,
                        HeaderText = HeaderText,
                        Visible = Visible
                    };
                    p_dataGridView.Columns.Add(column5);
                    p_dataGridView.Update();
                }
                else if (colType == ColumnType.DateTime)
                {
                    // A text box column whose ValueType is DateTime, so cell values are typed as
                    // DateTime and not as text.
                    DataGridViewColumn column6 = new DataGridViewTextBoxColumn
                    {
                        Name = ColumnName,
                        HeaderText = HeaderText,
                        Visible = Visible,
                        ValueType = typeof(DateTime)
                    };
                    p_dataGridView.Columns.Add(column6);
                    p_dataGridView.Update();
                }
            }
            catch (Exception ex)
            {
                this.m_objLogFile.LogError("MailImportancePresenter", "AddColumnsToDataGridView", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override object InitViewDetails(object p_objectToView)
        {
            // The object is returned as it is, so the view receives exactly what the caller passed
            // in.
            return p_objectToView;
        }

        public MailImportancePresenter()
        {
            this.m_objLogFile = new ExceptionLogger("MailImportancePresenter");
        }

        /// <summary>
        /// Selects the column class in AddColumnsToDataGridView. Object has no branch there and
        /// adds no column.
        /// </summary>
        internal enum ColumnType
        {
            TextBox = 0,
            Checkbox = 1,
            Image = 2,
            DropDownList = 3,
            DateTime = 4,
            Link = 5,
            Object = 6
        }
    }
}
