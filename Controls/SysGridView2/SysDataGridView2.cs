using System;
using System.Data;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;

namespace GalneVan.Tools.SysGridView2.Enumerators
{
    /// <summary>The list a grid serves.</summary>
    public enum Mode
    {
        Mail,
        MessageGrid,
        DataTable,
        ApplicationMode,
        SearchFilter,
        Journals
    }
}

namespace GalneVan.Tools.SysGridView2
{
    /// <summary>
    /// A SuperGrid over a DataTable (m_dtCacheSource): the columns come from a schema table (a column whose
    /// ExtendedProperties["Hidden"] is true is hidden, Image columns show images), the rows are virtual rows
    /// loaded from the cached table as they are shown.
    /// </summary>
    public class SysDataGridView2 : SuperGridControl
    {
        public DataTable m_dtCacheSource;

        /// <summary>Fills a grid row from a table row; returns whether it did.</summary>
        public delegate bool AddRowObjectDelegate(DataRow p_dataRow, GridVirtualRowEventArgs e);
        public event AddRowObjectDelegate event_AddRowsToGridView;

        public delegate void RowsCountUpdatedDelegate(int p_RowsCount);
        public event RowsCountUpdatedDelegate event_RowsCountUpdated;

        private readonly RowCollection m_objRows;

        public SysDataGridView2()
        {
            m_objRows = new RowCollection(this);
            PrimaryGrid.VirtualMode = true;
            LoadVirtualRow += SysDataGridView2_LoadVirtualRow;
        }

        /// <summary>The list the grid serves.</summary>
        public Enumerators.Mode GridMode { get; set; }

        /// <summary>The rows shown.</summary>
        public RowCollection Rows { get { return m_objRows; } }

        public int RowCount { get { return PrimaryGrid.RowCount; } }

        public GridRow[] SelectedRows { get { return GetSelectedRows(); } }

        /// <summary>Makes one grid column per column of the table.</summary>
        public void SetColumnsOfGridView(DataTable p_dtColumns)
        {
            if (p_dtColumns == null)
                return;
            PrimaryGrid.Columns.Clear();
            foreach (DataColumn l_objDataColumn in p_dtColumns.Columns)
            {
                GridColumn l_objColumn = new GridColumn(l_objDataColumn.ColumnName);
                if (typeof(Image).IsAssignableFrom(l_objDataColumn.DataType))
                {
                    l_objColumn.EditorType = typeof(GridImageEditControl);
                    l_objColumn.HeaderText = "";
                    l_objColumn.Width = 24;
                }
                if (Convert.ToBoolean(l_objDataColumn.ExtendedProperties["Hidden"]))
                    l_objColumn.Visible = false;
                PrimaryGrid.Columns.Add(l_objColumn);
            }
        }

        /// <summary>Shows the rows of the table.</summary>
        public void SetVirtualDataSource(DataTable p_dtSource)
        {
            m_dtCacheSource = p_dtSource;
            if (PrimaryGrid.Columns.Count == 0)
                SetColumnsOfGridView(p_dtSource);
            UpdateSysGridView();
        }

        /// <summary>Shows the rows the cached table holds now.</summary>
        public void UpdateSysGridView()
        {
            int l_iCount = m_dtCacheSource == null ? 0 : m_dtCacheSource.Rows.Count;
            PrimaryGrid.VirtualRowCount = l_iCount;
            PrimaryGrid.InvalidateRender();
            if (event_RowsCountUpdated != null)
                event_RowsCountUpdated(l_iCount);
        }

        /// <summary>Forgets the cached table and shows no rows.</summary>
        public void ClearSysGridView()
        {
            m_dtCacheSource = null;
            UpdateSysGridView();
        }

        /// <summary>Fills the virtual row with the values of the table row, column by column.</summary>
        public bool AddRowObject(DataRow p_dataRow, GridVirtualRowEventArgs e)
        {
            if (p_dataRow == null || e.GridRow == null)
                return false;
            int l_iCount = Math.Min(p_dataRow.Table.Columns.Count, e.GridRow.Cells.Count);
            for (int l_iColumn = 0; l_iColumn < l_iCount; l_iColumn++)
                e.GridRow.Cells[l_iColumn].Value = p_dataRow[l_iColumn];
            return true;
        }

        private void SysDataGridView2_LoadVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            if (m_dtCacheSource == null || e.Index >= m_dtCacheSource.Rows.Count)
                return;
            DataRow l_objRow = m_dtCacheSource.Rows[e.Index];
            if (event_AddRowsToGridView != null)
                event_AddRowsToGridView(l_objRow, e);
            else
                AddRowObject(l_objRow, e);
        }

        /// <summary>The rows the grid shows (virtual rows of the cached table).</summary>
        public class RowCollection
        {
            private readonly SysDataGridView2 m_objGrid;

            internal RowCollection(SysDataGridView2 p_objGrid) { m_objGrid = p_objGrid; }

            public int Count { get { return m_objGrid.PrimaryGrid.RowCount; } }

            public GridRow this[int p_iIndex] { get { return m_objGrid.PrimaryGrid.GetRowFromIndex(p_iIndex); } }

            /// <summary>Removes the rows from the grid (the cached table keeps them).</summary>
            public void Clear()
            {
                m_objGrid.PrimaryGrid.VirtualRowCount = 0;
                m_objGrid.PrimaryGrid.Rows.Clear();
            }
        }
    }
}
