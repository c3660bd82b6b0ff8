using System.Data;
using System.Windows.Forms;

namespace GalneVan.Tools.SysDataGridView
{
    /// <summary>
    /// A grid over a DataTable (m_dtCacheSource). In virtual mode it reads each cell from the table by the
    /// column's DataPropertyName (else its Name); otherwise it binds the table as its data source.
    /// </summary>
    public class SysDataGridView : DataGridView
    {
        public DataTable m_dtCacheSource;

        public bool AllowSort { get; set; }

        public bool AllowToolTipText { get; set; }

        /// <summary>Rows shown a page (0: all).</summary>
        public int PagingSize { get; set; }

        public void SetVirtualDataSource(DataTable p_dtSource)
        {
            m_dtCacheSource = p_dtSource;
            if (VirtualMode)
                UpdateSysGridView();
            else
                DataSource = p_dtSource;
        }

        /// <summary>Shows the rows the cached table holds now.</summary>
        public void UpdateSysGridView()
        {
            if (VirtualMode)
            {
                int l_iCount = m_dtCacheSource == null ? 0 : m_dtCacheSource.Rows.Count;
                RowCount = PagingSize > 0 && l_iCount > PagingSize ? PagingSize : l_iCount;
            }
            Refresh();
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            if (m_dtCacheSource == null || e.RowIndex >= m_dtCacheSource.Rows.Count)
                return;
            DataGridViewColumn l_objColumn = Columns[e.ColumnIndex];
            string l_strName = string.IsNullOrEmpty(l_objColumn.DataPropertyName) ? l_objColumn.Name : l_objColumn.DataPropertyName;
            if (m_dtCacheSource.Columns.Contains(l_strName))
                e.Value = m_dtCacheSource.Rows[e.RowIndex][l_strName];
        }
    }
}
