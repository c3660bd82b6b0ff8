// Stand-in for DevComponents DotNetBar SuperGrid (SuperGridControl, GridPanel, GridColumn, GridRow, GridCell and the
// grid events the item lists use). The grid is drawn by a WinForms DataGridView in virtual mode; rows are either added to
// PrimaryGrid.Rows or, in virtual mode, loaded on demand through LoadVirtualRow.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    /// <summary>Any part of the grid.</summary>
    public abstract class GridElement
    {
        /// <summary>The grid control the element belongs to.</summary>
        public SuperGridControl SuperGrid { get; internal set; }
    }

    /// <summary>A part of the grid that holds rows or cells.</summary>
    public abstract class GridContainer : GridElement
    {
        public int Index { get; internal set; }
    }

    /// <summary>Marks a column whose cells show images.</summary>
    public class GridImageEditControl
    {
    }

    public class GridColumn : GridElement
    {
        private string m_strHeaderText;
        private bool m_bVisible = true;
        private int m_iWidth = 120;

        public GridColumn() { }

        public GridColumn(string p_strName) { Name = p_strName; }

        public string Name { get; set; }

        public int ColumnIndex { get; internal set; }

        /// <summary>The type that edits/draws the cells (GridImageEditControl for images).</summary>
        public Type EditorType { get; set; }

        public string HeaderText
        {
            get { return m_strHeaderText ?? Name; }
            set { m_strHeaderText = value; if (SuperGrid != null) SuperGrid.SyncColumn(this); }
        }

        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; if (SuperGrid != null) SuperGrid.SyncColumn(this); }
        }

        public int Width
        {
            get { return m_iWidth; }
            set { m_iWidth = value; if (SuperGrid != null) SuperGrid.SyncColumn(this); }
        }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> m_lstColumns = new List<GridColumn>();
        private readonly GridPanel m_objPanel;

        internal GridColumnCollection(GridPanel p_objPanel) { m_objPanel = p_objPanel; }

        public int Count { get { return m_lstColumns.Count; } }

        public GridColumn this[int p_iIndex] { get { return m_lstColumns[p_iIndex]; } }

        public GridColumn this[string p_strName] { get { return m_lstColumns.Find(c => c.Name == p_strName); } }

        public void Add(GridColumn p_objColumn)
        {
            p_objColumn.ColumnIndex = m_lstColumns.Count;
            p_objColumn.SuperGrid = m_objPanel.SuperGrid;
            m_lstColumns.Add(p_objColumn);
            m_objPanel.OnColumnsChanged();
        }

        public void Clear()
        {
            m_lstColumns.Clear();
            m_objPanel.OnColumnsChanged();
        }

        public IEnumerator<GridColumn> GetEnumerator() { return m_lstColumns.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GridCell : GridElement
    {
        private readonly CellVisualStyles m_objStyles = new CellVisualStyles();

        public GridCell() { }

        public GridCell(object p_objValue) { Value = p_objValue; }

        public object Value { get; set; }

        public GridRow GridRow { get; internal set; }

        public int ColumnIndex { get; internal set; }

        public int RowIndex { get { return GridRow == null ? -1 : GridRow.Index; } }

        public CellVisualStyles CellStyles { get { return m_objStyles; } }
    }

    public class GridCellCollection : IEnumerable<GridCell>
    {
        private readonly List<GridCell> m_lstCells = new List<GridCell>();
        private readonly GridRow m_objRow;

        internal GridCellCollection(GridRow p_objRow) { m_objRow = p_objRow; }

        public int Count { get { return m_lstCells.Count; } }

        public GridCell this[int p_iIndex] { get { return m_lstCells[p_iIndex]; } }

        /// <summary>The cell under the column of that name.</summary>
        public GridCell this[string p_strName]
        {
            get
            {
                GridPanel l_objPanel = m_objRow.GridPanel;
                GridColumn l_objColumn = l_objPanel == null ? null : l_objPanel.Columns[p_strName];
                return l_objColumn == null || l_objColumn.ColumnIndex >= m_lstCells.Count ? null : m_lstCells[l_objColumn.ColumnIndex];
            }
        }

        public void Add(GridCell p_objCell)
        {
            p_objCell.GridRow = m_objRow;
            p_objCell.ColumnIndex = m_lstCells.Count;
            p_objCell.SuperGrid = m_objRow.SuperGrid;
            m_lstCells.Add(p_objCell);
        }

        public IEnumerator<GridCell> GetEnumerator() { return m_lstCells.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GridRow : GridContainer
    {
        private readonly GridCellCollection m_objCells;
        private bool m_bSelected;

        public GridRow()
        {
            m_objCells = new GridCellCollection(this);
            AllowSelection = true;
        }

        /// <summary>A row holding one cell per value.</summary>
        public GridRow(params object[] p_aValues) : this()
        {
            foreach (object l_objValue in p_aValues)
                m_objCells.Add(new GridCell(l_objValue));
        }

        public GridCellCollection Cells { get { return m_objCells; } }

        public GridCell this[int p_iIndex] { get { return m_objCells[p_iIndex]; } }

        public GridCell this[string p_strName] { get { return m_objCells[p_strName]; } }

        public GridPanel GridPanel { get; internal set; }

        public bool AllowSelection { get; set; }

        public bool IsSelected
        {
            get { return m_bSelected; }
            set
            {
                if (value && !AllowSelection)
                    return;
                m_bSelected = value;
                if (SuperGrid != null)
                    SuperGrid.SyncSelection(this);
            }
        }

        internal void Attach(GridPanel p_objPanel, int p_iIndex)
        {
            GridPanel = p_objPanel;
            SuperGrid = p_objPanel.SuperGrid;
            Index = p_iIndex;
            foreach (GridCell l_objCell in m_objCells)
                l_objCell.SuperGrid = SuperGrid;
            while (m_objCells.Count < p_objPanel.Columns.Count)
                m_objCells.Add(new GridCell());
        }
    }

    /// <summary>The rows added to a panel.</summary>
    public class GridItemsCollection : IEnumerable<GridRow>
    {
        private readonly List<GridRow> m_lstRows = new List<GridRow>();
        private readonly GridPanel m_objPanel;

        internal GridItemsCollection(GridPanel p_objPanel) { m_objPanel = p_objPanel; }

        public int Count { get { return m_lstRows.Count; } }

        public GridRow this[int p_iIndex] { get { return m_lstRows[p_iIndex]; } }

        public void Add(GridRow p_objRow)
        {
            p_objRow.Attach(m_objPanel, m_lstRows.Count);
            m_lstRows.Add(p_objRow);
            m_objPanel.OnRowsChanged();
            if (m_objPanel.SuperGrid != null)
                m_objPanel.SuperGrid.DoRowAdded(p_objRow);
        }

        public void Clear()
        {
            m_lstRows.Clear();
            m_objPanel.OnRowsChanged();
        }

        public IEnumerator<GridRow> GetEnumerator() { return m_lstRows.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The grid's table: its columns and rows (added, or virtual rows loaded on demand).</summary>
    public class GridPanel : GridContainer
    {
        private readonly GridColumnCollection m_objColumns;
        private readonly GridItemsCollection m_objRows;
        private readonly Dictionary<int, GridRow> m_dictVirtualRows = new Dictionary<int, GridRow>();
        private bool m_bShowRowHeaders = true;
        private bool m_bVirtualMode;
        private int m_iVirtualRowCount;

        public GridPanel()
        {
            m_objColumns = new GridColumnCollection(this);
            m_objRows = new GridItemsCollection(this);
        }

        public GridColumnCollection Columns { get { return m_objColumns; } }

        public GridItemsCollection Rows { get { return m_objRows; } }

        public bool ShowRowHeaders
        {
            get { return m_bShowRowHeaders; }
            set { m_bShowRowHeaders = value; if (SuperGrid != null) SuperGrid.SyncLayout(); }
        }

        public bool VirtualMode
        {
            get { return m_bVirtualMode; }
            set { m_bVirtualMode = value; OnRowsChanged(); }
        }

        public int VirtualRowCount
        {
            get { return m_iVirtualRowCount; }
            set { m_iVirtualRowCount = value; OnRowsChanged(); }
        }

        /// <summary>Rows the panel shows.</summary>
        public int RowCount { get { return m_bVirtualMode ? m_iVirtualRowCount : m_objRows.Count; } }

        /// <summary>The row shown at that index (a virtual row is loaded through LoadVirtualRow the first time).</summary>
        public GridRow GetRowFromIndex(int p_iIndex)
        {
            if (p_iIndex < 0 || p_iIndex >= RowCount)
                return null;
            if (!m_bVirtualMode)
                return m_objRows[p_iIndex];
            GridRow l_objRow;
            if (!m_dictVirtualRows.TryGetValue(p_iIndex, out l_objRow))
            {
                l_objRow = new GridRow();
                l_objRow.Attach(this, p_iIndex);
                m_dictVirtualRows[p_iIndex] = l_objRow;
                if (SuperGrid != null)
                    SuperGrid.DoLoadVirtualRow(l_objRow);
            }
            return l_objRow;
        }

        /// <summary>Drops the loaded virtual rows so that they are loaded again.</summary>
        public void InvalidateRender()
        {
            m_dictVirtualRows.Clear();
            if (SuperGrid != null)
                SuperGrid.SyncRows();
        }

        internal void OnColumnsChanged()
        {
            m_dictVirtualRows.Clear();
            if (SuperGrid != null)
                SuperGrid.SyncColumns();
        }

        internal void OnRowsChanged()
        {
            m_dictVirtualRows.Clear();
            if (SuperGrid != null)
                SuperGrid.SyncRows();
        }
    }

    public class GridEventArgs : EventArgs
    {
        public GridEventArgs(GridPanel p_objPanel) { GridPanel = p_objPanel; }

        public GridPanel GridPanel { get; private set; }
    }

    public class GridCellClickEventArgs : GridEventArgs
    {
        public GridCellClickEventArgs(GridPanel p_objPanel, GridCell p_objCell, MouseEventArgs p_objMouse) : base(p_objPanel)
        {
            GridCell = p_objCell;
            MouseEventArgs = p_objMouse;
        }

        public GridCell GridCell { get; private set; }

        public MouseEventArgs MouseEventArgs { get; private set; }
    }

    public class GridColumnHeaderClickEventArgs : GridEventArgs
    {
        public GridColumnHeaderClickEventArgs(GridPanel p_objPanel, GridColumn p_objColumn, MouseEventArgs p_objMouse) : base(p_objPanel)
        {
            GridColumn = p_objColumn;
            MouseEventArgs = p_objMouse;
        }

        public GridColumn GridColumn { get; private set; }

        public MouseEventArgs MouseEventArgs { get; private set; }

        public bool Cancel { get; set; }
    }

    public class GridRowAddedEventArgs : GridEventArgs
    {
        public GridRowAddedEventArgs(GridPanel p_objPanel, GridRow p_objRow) : base(p_objPanel)
        {
            GridRow = p_objRow;
            Index = p_objRow.Index;
        }

        public GridRow GridRow { get; private set; }

        public int Index { get; private set; }
    }

    public class GridRowLoadedEventArgs : GridEventArgs
    {
        public GridRowLoadedEventArgs(GridPanel p_objPanel, GridRow p_objRow) : base(p_objPanel) { GridRow = p_objRow; }

        public GridRow GridRow { get; private set; }
    }

    public class GridVirtualRowEventArgs : GridEventArgs
    {
        public GridVirtualRowEventArgs(GridPanel p_objPanel, GridRow p_objRow, int p_iIndex) : base(p_objPanel)
        {
            GridRow = p_objRow;
            Index = p_iIndex;
        }

        /// <summary>The row to fill.</summary>
        public GridRow GridRow { get; private set; }

        /// <summary>The row's index in the virtual rows.</summary>
        public int Index { get; private set; }
    }

    public class GridGetRowStyleEventArgs : GridEventArgs
    {
        public GridGetRowStyleEventArgs(GridPanel p_objPanel, GridRow p_objRow, RowVisualStyle p_objStyle) : base(p_objPanel)
        {
            GridRow = p_objRow;
            Style = p_objStyle;
        }

        public GridRow GridRow { get; private set; }

        public RowVisualStyle Style { get; private set; }
    }

    public class GridPostRenderRowEventArgs : GridEventArgs
    {
        public GridPostRenderRowEventArgs(GridPanel p_objPanel, GridRow p_objRow) : base(p_objPanel) { GridRow = p_objRow; }

        public GridRow GridRow { get; private set; }
    }

    public class GridPostRenderCellEventArgs : GridEventArgs
    {
        public GridPostRenderCellEventArgs(GridPanel p_objPanel, GridCell p_objCell) : base(p_objPanel) { GridCell = p_objCell; }

        public GridCell GridCell { get; private set; }
    }

    /// <summary>The grid control: its primary panel drawn by an inner DataGridView.</summary>
    public class SuperGridControl : Control
    {
        private readonly GridPanel m_objPanel = new GridPanel();
        private readonly DataGridView m_objView = new DataGridView();
        private GridRow m_objActiveRow;
        private GridCell m_objActiveCell;
        private bool m_bSyncing;

        public event EventHandler<GridCellClickEventArgs> CellClick;
        public event EventHandler<GridRowLoadedEventArgs> RowLoaded;
        public event EventHandler<GridGetRowStyleEventArgs> GetRowStyle;
        public event EventHandler<GridVirtualRowEventArgs> LoadVirtualRow;
        public event EventHandler<GridRowAddedEventArgs> RowAdded;
        public event EventHandler<GridEventArgs> SortChanged;
        public event EventHandler<GridColumnHeaderClickEventArgs> ColumnHeaderClick;

        public SuperGridControl()
        {
            m_objPanel.SuperGrid = this;
            m_objView.Dock = DockStyle.Fill;
            m_objView.VirtualMode = true;
            m_objView.ReadOnly = true;
            m_objView.AllowUserToAddRows = false;
            m_objView.AllowUserToDeleteRows = false;
            m_objView.AllowUserToResizeRows = false;
            m_objView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_objView.BackgroundColor = Color.White;
            m_objView.BorderStyle = BorderStyle.None;
            m_objView.ColumnHeadersHeight = 30;
            m_objView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            m_objView.CellValueNeeded += View_CellValueNeeded;
            m_objView.CellFormatting += View_CellFormatting;
            m_objView.CellMouseClick += View_CellMouseClick;
            m_objView.ColumnHeaderMouseClick += View_ColumnHeaderMouseClick;
            m_objView.RowPrePaint += View_RowPrePaint;
            m_objView.SelectionChanged += View_SelectionChanged;
            Controls.Add(m_objView);
        }

        public GridPanel PrimaryGrid { get { return m_objPanel; } }

        public GridContainer ActiveRow { get { return m_objActiveRow; } }

        public GridCell ActiveCell { get { return m_objActiveCell; } }

        public GridElement ActiveElement { get { return (GridElement)m_objActiveCell ?? m_objActiveRow; } }

        /// <summary>Loads the virtual rows again and redraws the grid.</summary>
        public override void Refresh()
        {
            m_objPanel.InvalidateRender();
            m_objView.Invalidate();
            base.Refresh();
        }

        /// <summary>Controls added over the grid (a header check box) stay in front of it.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != m_objView)
                e.Control.BringToFront();
        }

        internal void SyncLayout()
        {
            m_objView.RowHeadersVisible = m_objPanel.ShowRowHeaders;
        }

        internal void SyncColumns()
        {
            m_bSyncing = true;
            m_objView.RowCount = 0;
            m_objView.Columns.Clear();
            foreach (GridColumn l_objColumn in m_objPanel.Columns)
            {
                DataGridViewColumn l_objViewColumn;
                if (l_objColumn.EditorType == typeof(GridImageEditControl))
                    l_objViewColumn = new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Normal, DefaultCellStyle = { NullValue = null } };
                else
                    l_objViewColumn = new DataGridViewTextBoxColumn();
                l_objViewColumn.Name = l_objColumn.Name;
                // Columns are never sortable here, and SortChanged is never raised anywhere in
                // this stub, unlike SuperGrid, where clicking a column header sorts the rows and
                // raises SortChanged; here a header click only raises ColumnHeaderClick.
                l_objViewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                m_objView.Columns.Add(l_objViewColumn);
                SyncColumn(l_objColumn);
            }
            m_bSyncing = false;
            SyncRows();
        }

        internal void SyncColumn(GridColumn p_objColumn)
        {
            if (p_objColumn.ColumnIndex >= m_objView.Columns.Count)
                return;
            DataGridViewColumn l_objViewColumn = m_objView.Columns[p_objColumn.ColumnIndex];
            l_objViewColumn.HeaderText = p_objColumn.HeaderText;
            l_objViewColumn.Visible = p_objColumn.Visible;
            l_objViewColumn.Width = p_objColumn.Width;
        }

        internal void SyncRows()
        {
            if (m_bSyncing || m_objView.Columns.Count == 0)
                return;
            if (m_objView.RowCount != m_objPanel.RowCount)
                m_objView.RowCount = m_objPanel.RowCount;
            m_objView.Invalidate();
        }

        internal void SyncSelection(GridRow p_objRow)
        {
            if (p_objRow.Index >= 0 && p_objRow.Index < m_objView.RowCount)
                m_objView.Rows[p_objRow.Index].Selected = p_objRow.IsSelected;
        }

        internal void DoLoadVirtualRow(GridRow p_objRow)
        {
            if (LoadVirtualRow != null)
                LoadVirtualRow(this, new GridVirtualRowEventArgs(m_objPanel, p_objRow, p_objRow.Index));
            if (RowLoaded != null)
                RowLoaded(this, new GridRowLoadedEventArgs(m_objPanel, p_objRow));
        }

        internal void DoRowAdded(GridRow p_objRow)
        {
            if (RowAdded != null)
                RowAdded(this, new GridRowAddedEventArgs(m_objPanel, p_objRow));
        }

        /// <summary>The rows selected in the grid.</summary>
        protected GridRow[] GetSelectedRows()
        {
            List<GridRow> l_lstRows = new List<GridRow>();
            foreach (DataGridViewRow l_objViewRow in m_objView.SelectedRows)
            {
                GridRow l_objRow = m_objPanel.GetRowFromIndex(l_objViewRow.Index);
                if (l_objRow != null)
                    l_lstRows.Add(l_objRow);
            }
            l_lstRows.Sort((a, b) => a.Index.CompareTo(b.Index));
            return l_lstRows.ToArray();
        }

        private GridCell GetCell(int p_iRow, int p_iColumn)
        {
            GridRow l_objRow = m_objPanel.GetRowFromIndex(p_iRow);
            return l_objRow == null || p_iColumn < 0 || p_iColumn >= l_objRow.Cells.Count ? null : l_objRow.Cells[p_iColumn];
        }

        private void View_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridCell l_objCell = GetCell(e.RowIndex, e.ColumnIndex);
            object l_objValue = l_objCell == null ? null : l_objCell.Value;
            if (l_objValue is DBNull)
                l_objValue = null;
            if (m_objView.Columns[e.ColumnIndex] is DataGridViewImageColumn)
                e.Value = l_objValue as Image;
            else
                e.Value = l_objValue is Image ? null : l_objValue;
        }

        private void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridCell l_objCell = GetCell(e.RowIndex, e.ColumnIndex);
            if (l_objCell == null)
                return;
            // Only the first style's TextColor is applied; the Background of every style and the
            // styles of the other states are ignored here, unlike SuperGrid, which paints cell
            // backgrounds from these styles.
            CellVisualStyle l_objStyle = l_objCell.CellStyles.Styles[0];
            if (l_objStyle != null && !l_objStyle.TextColor.IsEmpty)
                e.CellStyle.ForeColor = l_objStyle.TextColor;
        }

        private void View_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            GridRow l_objRow = m_objPanel.GetRowFromIndex(e.RowIndex);
            if (l_objRow == null || GetRowStyle == null)
                return;
            RowVisualStyle l_objStyle = new RowVisualStyle();
            GetRowStyle(this, new GridGetRowStyleEventArgs(m_objPanel, l_objRow, l_objStyle));
            // the row style paints the row header; the cells keep their own background
            if (!l_objStyle.Background.Color1.IsEmpty)
                m_objView.Rows[e.RowIndex].HeaderCell.Style.BackColor = l_objStyle.Background.Color1;
        }

        private void View_SelectionChanged(object sender, EventArgs e)
        {
            if (m_objView.CurrentCell != null)
            {
                m_objActiveCell = GetCell(m_objView.CurrentCell.RowIndex, m_objView.CurrentCell.ColumnIndex);
                m_objActiveRow = m_objActiveCell == null ? null : m_objActiveCell.GridRow;
            }
        }

        private void View_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            GridCell l_objCell = GetCell(e.RowIndex, e.ColumnIndex);
            if (l_objCell == null)
                return;
            m_objActiveCell = l_objCell;
            m_objActiveRow = l_objCell.GridRow;
            if (CellClick != null)
                CellClick(this, new GridCellClickEventArgs(m_objPanel, l_objCell, new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta)));
        }

        private void View_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (ColumnHeaderClick != null && e.ColumnIndex >= 0 && e.ColumnIndex < m_objPanel.Columns.Count)
                ColumnHeaderClick(this, new GridColumnHeaderClickEventArgs(m_objPanel, m_objPanel.Columns[e.ColumnIndex], new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta)));
        }

        /// <summary>Clicks a cell as the mouse would (for callers that drive the grid without a mouse).</summary>
        public void PerformCellClick(int p_iRow, int p_iColumn, MouseButtons p_eButton)
        {
            if (p_iRow < m_objView.RowCount && p_iColumn < m_objView.ColumnCount)
                m_objView.CurrentCell = m_objView.Rows[p_iRow].Cells[p_iColumn].Visible ? m_objView.Rows[p_iRow].Cells[p_iColumn] : m_objView.CurrentCell;
            View_CellMouseClick(m_objView, new DataGridViewCellMouseEventArgs(p_iColumn, p_iRow, 0, 0, new MouseEventArgs(p_eButton, 1, 0, 0, 0)));
        }
    }
}

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class Background
    {
        public Color Color1 { get; set; }

        public Color Color2 { get; set; }
    }

    public class CellVisualStyle
    {
        private readonly Background m_objBackground = new Background();

        public Color TextColor { get; set; }

        public Background Background { get { return m_objBackground; } }
    }

    /// <summary>A cell's styles, one per state (default, mouse over, selected...).</summary>
    public class CellVisualStyles
    {
        private readonly CellVisualStyle[] m_aStyles = { new CellVisualStyle(), new CellVisualStyle(), new CellVisualStyle() };

        public CellVisualStyle[] Styles { get { return m_aStyles; } }
    }

    public class RowVisualStyle
    {
        private readonly Background m_objBackground = new Background();

        public Background Background { get { return m_objBackground; } }
    }
}
