// Stand-in for DevExpress (XtraGrid: grid control, columns, bands, event types), written on
// System.Windows.Forms. The GridControl shows its MainView on an inner DataGridView; the view's
// work is in GridView.cs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>Look-only style condition (kept so that designer code compiles).</summary>
    public class StyleFormatCondition { }

    public class EmbeddedNavigatorStub
    {
        public string Name { get; set; } = "";
    }

    /// <summary>
    /// Shows its MainView's rows. DataSource may be a DataTable (its DefaultView is shown) or a
    /// DataView; row handles are positions in that DataView.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        internal readonly GridInner Inner;
        private BaseView m_mainView;
        private object m_dataSource;

        public GridControl()
        {
            Inner = new GridInner(this);
            Inner.Dock = DockStyle.Fill;
            Controls.Add(Inner);
            Size = new Size(400, 200);
        }

        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public EmbeddedNavigatorStub EmbeddedNavigator { get; } = new EmbeddedNavigatorStub();

        internal GridView View => m_mainView as GridView;

        public BaseView MainView
        {
            get { return m_mainView; }
            set
            {
                if (m_mainView == value) return;
                m_mainView = value; // set once by designer code
                if (value == null) return;
                value.SetGridControl(this);
                if (View != null) View.Attach(this, DataView);
            }
        }

        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                if (View != null) View.SetData(DataView);
            }
        }

        /// <summary>The DataView that the DataSource stands for.</summary>
        internal DataView DataView
        {
            get
            {
                if (m_dataSource is DataView) return (DataView)m_dataSource;
                // Any other source, such as a list of objects or a BindingSource, gives a null
                // DataView here, so the view shows no rows; XtraGrid binds those sources as well.
                return m_dataSource is DataTable ? ((DataTable)m_dataSource).DefaultView : null;
            }
        }

        public void BeginInit() { }

        public void EndInit() { if (View != null) View.LayoutChanged(); }

        internal void RaiseKeyDown(KeyEventArgs e) { OnKeyDown(e); }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (Inner.CanFocus) Inner.Focus();
        }
    }

    /// <summary>The DataGridView inside a GridControl; its keys and clicks go to the view.</summary>
    internal sealed class GridInner : DataGridView
    {
        private readonly GridControl m_owner;
        private bool m_cellMouseDown;

        internal GridInner(GridControl owner)
        {
            m_owner = owner;
            AutoGenerateColumns = false;
            VirtualMode = true;
            ReadOnly = true;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            // Headers cannot be dragged to reorder columns in this stub whatever
            // OptionsCustomization.AllowColumnMoving says, unlike XtraGrid, where users can move
            // columns by default.
            AllowUserToOrderColumns = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            RowHeadersVisible = false;
            StandardTab = false;
            BackgroundColor = SystemColors.Window;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            GridView v = m_owner.View;
            if (v != null && (msg.Msg == 0x100 || msg.Msg == 0x104) && v.HandleGridKey(keyData)) return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e) { if (m_owner.View == null) base.OnKeyDown(e); }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            GridView v = m_owner.View;
            if (v == null) { base.OnKeyPress(e); return; }
            e.Handled = true;
            v.HandleGridChar(e.KeyChar);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            GridView v = m_owner.View;
            m_cellMouseDown = false;
            if (v == null) { base.OnMouseDown(e); return; }
            v.RaiseMouseDown(e);
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.Cell && hit.RowIndex >= 0 && hit.ColumnIndex >= 0)
            {
                m_cellMouseDown = true;
                if (!Focused) Focus();
                v.OnCellMouseDown(hit.RowIndex, hit.ColumnIndex, e);
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (m_cellMouseDown) { m_cellMouseDown = false; return; }
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Double clicks reach the view's DoubleClick only through GridView.OnCellMouseDown, so a
        /// double click on a header or on empty space raises nothing here; XtraGrid raises
        /// DoubleClick for a double click anywhere in the view.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e) { if (m_owner.View == null) base.OnDoubleClick(e); }

        protected override void OnMouseDoubleClick(MouseEventArgs e) { if (m_owner.View == null) base.OnMouseDoubleClick(e); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        /// <summary>
        /// The view builds every column NotSortable whatever this value, so a header click never
        /// sorts here; in XtraGrid a header click sorts by that column by default.
        /// </summary>
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
    }

    /// <summary>A grid column bound by FieldName (matched to the data's columns whatever the case).</summary>
    public class GridColumn
    {
        private string m_caption = "";
        private string m_fieldName = "";
        private bool m_visible;
        private int m_visibleIndex = -1;
        private int m_width = 75;
        internal GridView View;

        public string Name { get; set; } = "";
        public string Caption { get { return m_caption; } set { m_caption = value ?? ""; Changed(); } }
        public string FieldName { get { return m_fieldName; } set { m_fieldName = value ?? ""; Changed(); } }
        public bool Visible { get { return m_visible; } set { m_visible = value; Changed(); } }
        /// <summary>
        /// VisibleIndex here only orders the columns whose Visible is set and never shows or hides
        /// one, unlike XtraGrid, where a non-negative VisibleIndex shows the column and -1 hides
        /// it.
        /// </summary>
        public int VisibleIndex { get { return m_visibleIndex; } set { m_visibleIndex = value; Changed(); } }
        public int Width { get { return m_width; } set { m_width = value; Changed(); } }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        internal bool CanEdit => OptionsColumn.AllowEdit && !OptionsColumn.ReadOnly;

        private void Changed() { if (View != null) View.LayoutChanged(); }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView m_view;
        internal GridColumnCollection(GridView view) { m_view = view; }

        /// <summary>The column whose FieldName matches, whatever the case; null if none.</summary>
        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (GridColumn c in this)
                    if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return c;
                return null;
            }
        }

        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) Add(c); }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = m_view;
            m_view.LayoutChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            m_view.LayoutChanged();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Base of the grid views.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl m_gridControl;

        public string Name { get; set; } = "";

        public GridControl GridControl
        {
            get { return m_gridControl; }
            set
            {
                m_gridControl = value;
                if (value != null && value.MainView == null) value.MainView = this;
            }
        }

        internal void SetGridControl(GridControl g) { m_gridControl = g; }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }

        /// <summary>Gives the keyboard focus to the grid showing this view.</summary>
        public bool Focus() { return m_gridControl != null && m_gridControl.Inner.Focus(); }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prev, int focused) { PrevFocusedRowHandle = prev; FocusedRowHandle = focused; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prev, GridColumn focused) { PrevFocusedColumn = prev; FocusedColumn = focused; }
        public GridColumn PrevFocusedColumn { get; private set; }
        public GridColumn FocusedColumn { get; private set; }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    /// <summary>Lets a handler change a cell's text and colours before it is drawn.</summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, string displayText)
        {
            RowHandle = rowHandle; Column = column; DisplayText = displayText;
        }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string DisplayText { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : GridColumn { }

    public class OptionsBand
    {
        public bool ShowCaption { get; set; } = true;
    }

    /// <summary>A band: a caption over a group of columns (the caption is look only).</summary>
    public class GridBand
    {
        private bool m_visible = true;
        internal GridView View;

        public GridBand() { Columns = new GridBandColumnCollection(this); }

        public string Caption { get; set; } = "";
        public string Name { get; set; } = "";
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public bool Visible { get { return m_visible; } set { m_visible = value; if (View != null) View.LayoutChanged(); } }
        public GridBandColumnCollection Columns { get; private set; }
        public OptionsBand OptionsBand { get; } = new OptionsBand();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
    }

    public class GridBandColumnCollection : Collection<BandedGridColumn>
    {
        private readonly GridBand m_band;
        internal GridBandColumnCollection(GridBand band) { m_band = band; }

        protected override void InsertItem(int index, BandedGridColumn item)
        {
            base.InsertItem(index, item);
            if (m_band.View != null) m_band.View.LayoutChanged();
        }
    }

    public class GridBandCollection : Collection<GridBand>
    {
        private readonly GridView m_view;
        internal GridBandCollection(GridView view) { m_view = view; }

        public void AddRange(GridBand[] bands) { foreach (GridBand b in bands) Add(b); }

        protected override void InsertItem(int index, GridBand item)
        {
            base.InsertItem(index, item);
            item.View = m_view;
            m_view.LayoutChanged();
        }
    }

    /// <summary>
    /// A grid view whose columns are those of its visible bands, in band order and then in the
    /// order of each band's Columns, keeping only the columns with Visible set.
    /// </summary>
    public class BandedGridView : GridView
    {
        public BandedGridView() { Bands = new GridBandCollection(this); }

        public GridBandCollection Bands { get; private set; }

        internal override List<GridColumn> ComputeShownColumns()
        {
            if (Bands.Count == 0) return base.ComputeShownColumns();
            List<GridColumn> list = new List<GridColumn>();
            foreach (GridBand b in Bands)
            {
                if (!b.Visible) continue;
                foreach (BandedGridColumn c in b.Columns)
                    if (c.Visible && !list.Contains(c)) list.Add(c);
            }
            return list;
        }
    }
}
