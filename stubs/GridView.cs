// Stand-in for DevExpress (XtraGrid GridView), written on System.Windows.Forms. The view shows a
// DataView on the GridControl's inner DataGridView (virtual mode, one text column per shown grid
// column), keeps the focused cell itself and edits cells through its own editor controls
// (TextEdit / a drop-down ComboEdit) laid over the cell.
//
// Editing starts on a printable key, on a single click into the cell that already has the focus
// (once the double-click time has passed without a second click) and on ShowEditor(); never on F2
// or Enter. Enter, Tab, Up/Down (text), a pick from the opened list, leaving the editor or moving
// the focused cell or CloseEditor() end it and store the value; Escape drops it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        /// <summary>
        /// This view never shows a group panel whatever this value, unlike XtraGrid, where true
        /// shows the group-by panel above the column headers.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
    }

    public class GridOptionsBehavior
    {
        public bool AutoSelectAllInEditor { get; set; } = true;
        /// <summary>
        /// MoveTab ignores this flag, stepping from cell to cell and leaving the grid only past the
        /// first or last cell; in XtraGrid, true makes Tab move the focus straight to the next
        /// control.
        /// </summary>
        public bool FocusLeaveOnTab { get; set; }
    }

    public class GridOptionsCustomization { public bool AllowColumnMoving { get; set; } = true; }

    public class GridOptionsMenu
    {
        /// <summary>
        /// No column, footer or group panel menu is shown whatever these flags hold, unlike
        /// XtraGrid, where right-clicking a column header opens the column menu by default.
        /// </summary>
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridViewAppearances
    {
        /// <summary>
        /// Neither appearance is applied by this view, so the focused cell shows the DataGridView's
        /// own selection colours; XtraGrid paints the focused row and cell with these appearances.
        /// </summary>
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
    }

    /// <summary>A table view: shown columns are those with Visible set, ordered by VisibleIndex.</summary>
    public class GridView : BaseView
    {
        private GridControl m_grid;
        private DataView m_data;
        private List<GridColumn> m_shown = new List<GridColumn>();
        private int m_focusedRow = GridControl.InvalidRowHandle;
        private GridColumn m_focusedCol;
        private int m_init, m_sync;
        private bool m_layoutDirty = true, m_suppressChar, m_closing;
        private Timer m_clickTimer;
        // the cell being edited
        private BaseEdit m_editor;
        private DataRow m_editRow;
        private int m_editHandle, m_editStartIndex;
        private GridColumn m_editCol;
        private DataColumn m_editDataCol;
        private string m_editStartText;

        public GridView() { Columns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get; private set; }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        /// <summary>
        /// The view applies no condition from this list, unlike XtraGrid, where each condition
        /// restyles the cells whose values meet it.
        /// </summary>
        public List<StyleFormatCondition> FormatConditions { get; } = new List<StyleFormatCondition>();

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor, HiddenEditor, DoubleClick;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;

        public int RowCount => m_data == null ? 0 : m_data.Count;
        /// <summary>
        /// Always equal to RowCount because this view has no group rows; in XtraGrid, DataRowCount
        /// leaves group rows out while RowCount counts them.
        /// </summary>
        public int DataRowCount => RowCount;

        /// <summary>The focused row's position in the DataView; InvalidRowHandle when there is none.</summary>
        public int FocusedRowHandle
        {
            get { return m_focusedRow; }
            set { MoveFocus(value, m_focusedCol); }
        }

        public GridColumn FocusedColumn
        {
            get { EnsureLayout(); return m_focusedCol; }
            set { MoveFocus(m_focusedRow, value); }
        }

        /// <summary>The editor shown in the focused cell; null when no cell is being edited.</summary>
        public BaseEdit ActiveEditor => m_editor;

        public DataRow GetDataRow(int rowHandle)
        {
            if (m_data == null || rowHandle < 0 || rowHandle >= m_data.Count) return null;
            try { return m_data[rowHandle].Row; }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// The invalidate argument is ignored here; the stub only scrolls when the row is not
        /// displayed, while XtraGrid uses the argument to choose whether the view is redrawn.
        /// </summary>
        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            DataGridView d = m_grid == null ? null : m_grid.Inner;
            if (d == null || rowHandle < 0 || rowHandle >= d.RowCount || d.Rows[rowHandle].Displayed) return;
            try { d.FirstDisplayedScrollingRowIndex = rowHandle; }
            catch (Exception) { }
        }

        /// <summary>The grid has one focused row and no multi-row selection: these do nothing.</summary>
        public void SelectRow(int rowHandle) { }
        public void ClearSelection() { }

        public void ShowEditor() { StartEdit(null); }

        /// <summary>Ends the open edit, storing its value in the row.</summary>
        public void CloseEditor() { CloseEditor(true); }

        public override void BeginInit() { m_init++; }

        public override void EndInit()
        {
            if (m_init > 0) m_init--;
            if (m_init == 0) LayoutChanged();
        }

        internal virtual List<GridColumn> ComputeShownColumns()
        {
            List<GridColumn> list = new List<GridColumn>();
            foreach (GridColumn c in Columns) if (c.Visible) list.Add(c);
            // stable insertion sort by VisibleIndex; a visible column without one goes last
            for (int i = 1; i < list.Count; i++)
            {
                GridColumn c = list[i];
                int j = i - 1;
                for (; j >= 0 && SortKey(list[j]) > SortKey(c); j--) list[j + 1] = list[j];
                list[j + 1] = c;
            }
            return list;
        }

        private static int SortKey(GridColumn c) { return c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex; }

        internal void LayoutChanged()
        {
            m_layoutDirty = true;
            if (m_init == 0) EnsureLayout();
        }

        private void EnsureLayout()
        {
            if (!m_layoutDirty || m_grid == null) return;
            RebuildColumns();
            SyncRows(m_focusedRow);
        }

        internal void Attach(GridControl g, DataView data)
        {
            m_grid = g;
            DataGridView d = g.Inner;
            d.CellValueNeeded += OnCellValueNeeded;
            d.CellFormatting += OnCellFormatting;
            d.CurrentCellChanged += OnDgvCurrentCellChanged;
            d.DataError += delegate(object o, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; e.Cancel = true; };
            d.Scroll += delegate { if (m_sync == 0) CloseEditor(true); };
            d.Resize += delegate { if (m_sync == 0) CloseEditor(true); };
            m_layoutDirty = true;
            SetData(data);
        }

        internal void SetData(DataView data)
        {
            CloseEditor(false);
            DataView old = m_data;
            if (old != null) old.ListChanged -= OnListChanged;
            m_data = data;
            if (data != null) data.ListChanged += OnListChanged;
            int prev = m_focusedRow;
            if (data != old) m_focusedRow = 0;
            if (m_layoutDirty && m_init == 0 && m_grid != null) RebuildColumns();
            SyncRows(prev, data != old);
        }

        private void RebuildColumns()
        {
            m_layoutDirty = false;
            if (m_grid == null) return;
            CloseEditor(true);
            List<GridColumn> list = ComputeShownColumns();
            DataGridView d = m_grid.Inner;
            m_sync++;
            try
            {
                d.Rows.Clear();
                d.Columns.Clear();
                foreach (GridColumn c in list)
                {
                    DataGridViewTextBoxColumn tc = new DataGridViewTextBoxColumn();
                    tc.HeaderText = c.Caption;
                    tc.Name = c.Name;
                    tc.SortMode = DataGridViewColumnSortMode.NotSortable;
                    tc.ReadOnly = true;
                    tc.Width = Math.Max(5, c.Width);
                    if (OptionsView.ColumnAutoWidth)
                    {
                        tc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        tc.FillWeight = Math.Max(1, Math.Min(c.Width, 1000));
                    }
                    d.Columns.Add(tc);
                }
                d.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            }
            catch (Exception) { }
            finally { m_sync--; }
            m_shown = list;
            if (!list.Contains(m_focusedCol)) m_focusedCol = list.Count > 0 ? list[0] : null;
        }

        /// <summary>Gives the DataGridView as many rows as the DataView and keeps the focus in range.</summary>
        private void SyncRows(int prevRow, bool newData = false)
        {
            int n = RowCount;
            if (m_grid != null)
            {
                DataGridView d = m_grid.Inner;
                int target = d.ColumnCount == 0 ? 0 : n;
                m_sync++;
                try
                {
                    if (target < d.RowCount - 20) d.Rows.Clear(); // faster than removing rows one by one
                    if (d.RowCount != target) d.RowCount = target;
                }
                catch (Exception) { }
                finally { m_sync--; }
            }
            int row = m_focusedRow;
            m_focusedRow = n == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(row, n - 1));
            SyncCurrentCell();
            if (m_grid != null) m_grid.Inner.Invalidate();
            // A new data source moves the focus to its first row even when the index stays.
            if ((newData || m_focusedRow != prevRow) && FocusedRowChanged != null)
                FocusedRowChanged(this, new FocusedRowChangedEventArgs(prevRow, m_focusedRow));
        }

        /// <summary>Puts the DataGridView's current cell on the view's focused cell.</summary>
        private void SyncCurrentCell()
        {
            if (m_grid == null) return;
            DataGridView d = m_grid.Inner;
            int ci = m_shown.IndexOf(m_focusedCol);
            m_sync++;
            try
            {
                DataGridViewCell cur = d.CurrentCell;
                if (m_focusedRow >= 0 && m_focusedRow < d.RowCount && ci >= 0 && ci < d.ColumnCount
                    && (cur == null || cur.RowIndex != m_focusedRow || cur.ColumnIndex != ci))
                    d.CurrentCell = d[ci, m_focusedRow];
            }
            catch (Exception) { }
            finally { m_sync--; }
        }

        private void OnDgvCurrentCellChanged(object sender, EventArgs e)
        {
            // The view moves the current cell itself; a move that the DataGridView makes on its
            // own (e.g. when its handle is created) is undone.
            if (m_sync == 0 && m_grid != null && m_grid.Inner.IsHandleCreated)
                m_grid.Inner.BeginInvoke((MethodInvoker)SyncCurrentCell);
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (m_grid == null) return;
            ListChangedType t = e.ListChangedType;
            if (t == ListChangedType.ItemAdded || t == ListChangedType.ItemDeleted || t == ListChangedType.ItemMoved || t == ListChangedType.Reset)
            {
                CloseEditor(true);
                SyncRows(m_focusedRow);
            }
            else m_grid.Inner.Invalidate();
        }

        private DataColumn DataColumnOf(GridColumn c)
        {
            return m_data == null || c == null ? null : RepositoryItemLookUpEdit.FindColumn(m_data.Table, c.FieldName);
        }

        private object ValueOf(DataRow r, GridColumn c)
        {
            DataColumn dc = DataColumnOf(c);
            if (r == null || dc == null) return DBNull.Value;
            try { return r[dc]; }
            catch (Exception) { return DBNull.Value; }
        }

        private static string DisplayTextOf(GridColumn c, object v)
        {
            RepositoryItemLookUpEdit lu = c.ColumnEdit as RepositoryItemLookUpEdit;
            if (lu != null) return lu.GetDisplayText(v);
            if (c.DisplayFormat.IsSet) return c.DisplayFormat.Format(v);
            if (c.ColumnEdit != null && c.ColumnEdit.DisplayFormat.IsSet) return c.ColumnEdit.DisplayFormat.Format(v);
            return v == null ? "" : v.ToString();
        }

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.ColumnIndex >= m_shown.Count) return;
            GridColumn c = m_shown[e.ColumnIndex];
            e.Value = DisplayTextOf(c, ValueOf(GetDataRow(e.RowIndex), c));
        }

        /// <summary>CustomDrawCell may change a cell's text and colours.</summary>
        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // CustomDrawCell is raised from CellFormatting, so its arguments carry no Graphics,
            // bounds or Handled flag and a handler can only change text and colours; XtraGrid's
            // CustomDrawCell lets the handler paint the cell itself.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.ColumnIndex >= m_shown.Count || CustomDrawCell == null) return;
            RowCellCustomDrawEventArgs a = new RowCellCustomDrawEventArgs(e.RowIndex, m_shown[e.ColumnIndex], Convert.ToString(e.Value));
            try { CustomDrawCell(this, a); }
            catch (Exception) { }
            if (!a.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = a.Appearance.BackColor;
            if (!a.Appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = a.Appearance.ForeColor;
            e.Value = a.DisplayText ?? "";
            e.FormattingApplied = true;
        }

        /// <summary>Moves the focused cell, ending an edit first, and raises the focus events.</summary>
        private void MoveFocus(int row, GridColumn col)
        {
            EnsureLayout();
            CancelClickTimer();
            int n = RowCount;
            row = n == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(row, n - 1));
            if (col == null || !m_shown.Contains(col)) col = m_focusedCol;
            if (row == m_focusedRow && col == m_focusedCol) { SyncCurrentCell(); return; }
            CloseEditor(true);
            int prevRow = m_focusedRow;
            GridColumn prevCol = m_focusedCol;
            m_focusedRow = row;
            m_focusedCol = col;
            SyncCurrentCell();
            if (m_grid != null) m_grid.Inner.Invalidate();
            if (prevRow != row && FocusedRowChanged != null)
                FocusedRowChanged(this, new FocusedRowChangedEventArgs(prevRow, row));
            if (prevCol != col && col != null && m_focusedCol == col && FocusedColumnChanged != null)
                FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(prevCol, col));
        }

        private void MoveTab(bool back)
        {
            int ci = m_shown.IndexOf(m_focusedCol), row = m_focusedRow, last = m_shown.Count - 1;
            if (last < 0) return;
            if (!back && ci < last) MoveFocus(row, m_shown[ci + 1]);
            else if (back && ci > 0) MoveFocus(row, m_shown[ci - 1]);
            else if (!back && row >= 0 && row < RowCount - 1) MoveFocus(row + 1, m_shown[0]);
            else if (back && row > 0) MoveFocus(row - 1, m_shown[last]);
            else if (m_grid != null && m_grid.Parent != null) m_grid.Parent.SelectNextControl(m_grid, !back, true, true, true);
        }

        /// <summary>A key pressed while the grid itself has the focus: KeyDown, then navigation.</summary>
        internal bool HandleGridKey(Keys keyData)
        {
            m_suppressChar = false;
            CancelClickTimer();
            if (m_editor != null) return false;
            KeyEventArgs e = new KeyEventArgs(keyData);
            int row0 = m_focusedRow;
            GridColumn col0 = m_focusedCol;
            if (KeyDown != null) KeyDown(this, e);
            if (!e.Handled && m_grid != null) m_grid.RaiseKeyDown(e);
            // a handled key, or one whose handler moved the focus, goes no further
            if (e.Handled || e.SuppressKeyPress || row0 != m_focusedRow || col0 != m_focusedCol
                || m_editor != null || m_grid == null || !m_grid.Inner.Focused)
                return m_suppressChar = true;
            Keys code = keyData & Keys.KeyCode, mods = keyData & Keys.Modifiers;
            if ((mods & Keys.Alt) != 0) return false;
            bool ctrl = (mods & Keys.Control) != 0;
            int ci = m_shown.IndexOf(m_focusedCol), last = m_shown.Count - 1, r = m_focusedRow;
            int page = Math.Max(1, m_grid.Inner.DisplayedRowCount(false) - 1);
            switch (code)
            {
                case Keys.Up: MoveFocus(r - 1, m_focusedCol); break;
                case Keys.Down: MoveFocus(r + 1, m_focusedCol); break;
                case Keys.PageUp: MoveFocus(r - page, m_focusedCol); break;
                case Keys.PageDown: MoveFocus(r + page, m_focusedCol); break;
                case Keys.Left: if (ci > 0) MoveFocus(r, m_shown[ci - 1]); break;
                case Keys.Right: if (ci >= 0 && ci < last) MoveFocus(r, m_shown[ci + 1]); break;
                case Keys.Home: if (ctrl) MoveFocus(0, m_focusedCol); else if (last >= 0) MoveFocus(r, m_shown[0]); break;
                case Keys.End: if (ctrl) MoveFocus(RowCount - 1, m_focusedCol); else if (last >= 0) MoveFocus(r, m_shown[last]); break;
                case Keys.Tab: MoveTab((mods & Keys.Shift) != 0); break;
                // Enter and F2 are swallowed here without opening the editor, unlike XtraGrid,
                // where either key opens the in-place editor of the focused cell.
                case Keys.Enter: case Keys.F2: break;
                default: return false;
            }
            return true;
        }

        /// <summary>A character typed into the grid starts editing the focused cell with it.</summary>
        internal void HandleGridChar(char ch)
        {
            bool suppress = m_suppressChar;
            m_suppressChar = false;
            if (!suppress && !char.IsControl(ch) && m_editor == null) StartEdit(ch);
        }

        internal void RaiseMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }

        internal void OnCellMouseDown(int row, int colIndex, MouseEventArgs e)
        {
            if (colIndex >= m_shown.Count) return;
            GridColumn col = m_shown[colIndex];
            bool wasFocused = row == m_focusedRow && col == m_focusedCol && m_editor == null;
            CloseEditor(true);
            bool left = e.Button == MouseButtons.Left;
            if (left && e.Clicks >= 2)
            {
                MoveFocus(row, col);
                if (DoubleClick != null) DoubleClick(this, EventArgs.Empty);
            }
            else if (left && wasFocused) StartClickTimer();
            else MoveFocus(row, col);
        }

        private void StartClickTimer()
        {
            if (m_clickTimer == null)
            {
                m_clickTimer = new Timer();
                m_clickTimer.Tick += delegate
                {
                    CancelClickTimer();
                    if (m_grid != null && m_grid.Inner.Focused) StartEdit(null);
                };
            }
            m_clickTimer.Interval = Math.Max(100, SystemInformation.DoubleClickTime + 50);
            m_clickTimer.Stop();
            m_clickTimer.Start();
        }

        private void CancelClickTimer() { if (m_clickTimer != null) m_clickTimer.Stop(); }

        private void StartEdit(char? ch)
        {
            CancelClickTimer();
            if (m_editor != null || m_grid == null) return;
            EnsureLayout();
            int row = m_focusedRow;
            GridColumn col = m_focusedCol;
            DataRow dr = GetDataRow(row);
            DataColumn dc = DataColumnOf(col);
            if (dr == null || col == null || !col.CanEdit || dc == null || dc.ReadOnly || dc.Expression.Length > 0) return;
            CancelEventArgs ce = new CancelEventArgs();
            if (ShowingEditor != null) ShowingEditor(this, ce);
            if (ce.Cancel || m_editor != null || row != m_focusedRow || col != m_focusedCol || GetDataRow(row) != dr) return;
            int ci = m_shown.IndexOf(col);
            DataGridView d = m_grid.Inner;
            if (ci < 0 || ci >= d.ColumnCount || row >= d.RowCount) return;
            MakeRowVisible(row, false);
            SyncCurrentCell();
            Rectangle rc = d.GetCellDisplayRectangle(ci, row, false);
            if (rc.Width <= 0 || rc.Height <= 0) return;
            Point p = rc.Location;
            if (d.IsHandleCreated && m_grid.IsHandleCreated) p = m_grid.PointToClient(d.PointToScreen(p));
            else p.Offset(d.Location);

            BaseEdit ed = CreateEditor(col, ValueOf(dr, col));
            ComboEdit combo = ed as ComboEdit;
            ed.Bounds = new Rectangle(p.X, p.Y, combo != null ? Math.Max(rc.Width, 90) : rc.Width, rc.Height);
            ed.CellKeyHook = HandleEditorKey;
            m_editor = ed;
            m_editRow = dr;
            m_editHandle = row;
            m_editCol = col;
            m_editDataCol = dc;
            m_editStartText = ed.Text;
            m_editStartIndex = combo != null ? combo.Combo.SelectedIndex : -1;
            m_grid.Controls.Add(ed);
            ed.BringToFront();
            ed.InnerLostFocus += OnEditorLostFocus;
            ed.FocusInner();
            ApplyFirstChar(ed, ch);
            if (m_editor == ed && ShownEditor != null) ShownEditor(this, EventArgs.Empty);
        }

        private BaseEdit CreateEditor(GridColumn col, object v)
        {
            RepositoryItemLookUpEdit lu = col.ColumnEdit as RepositoryItemLookUpEdit;
            RepositoryItemComboBox cbi = col.ColumnEdit as RepositoryItemComboBox;
            if (lu != null || cbi != null)
            {
                ComboEdit ce = new ComboEdit();
                ComboBox c = ce.Combo;
                bool listOnly = lu != null || cbi.TextEditStyle != TextEditStyles.Standard;
                c.DropDownStyle = listOnly ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
                if (lu != null)
                    foreach (KeyValuePair<object, string> pair in lu.GetPairs()) c.Items.Add(new LookupItem(pair.Key, pair.Value));
                else
                    foreach (object o in cbi.Items) if (o != null) c.Items.Add(o);
                for (int i = 0; i < c.Items.Count && c.SelectedIndex < 0; i++)
                {
                    LookupItem li = c.Items[i] as LookupItem;
                    if (RepositoryItemLookUpEdit.SameValue(li != null ? li.Value : c.Items[i], v)) c.SelectedIndex = i;
                }
                if (c.SelectedIndex < 0 && !listOnly && !(v is DBNull)) c.Text = Convert.ToString(v);
                ce.Picked += delegate
                {
                    if (m_grid != null && m_grid.IsHandleCreated)
                        m_grid.BeginInvoke((MethodInvoker)delegate { if (m_editor == ce) CloseEditor(true); });
                };
                return ce;
            }
            TextEdit te = new TextEdit();
            RepositoryItemTextEdit ti = col.ColumnEdit as RepositoryItemTextEdit;
            if (ti != null && ti.MaxLength > 0) te.Box.MaxLength = ti.MaxLength;
            if (!(v == null || v is DBNull))
                te.Box.Text = ti != null && ti.EditFormat.IsSet ? ti.EditFormat.Format(v) : v.ToString();
            return te;
        }

        private void ApplyFirstChar(BaseEdit ed, char? ch)
        {
            TextBox tb = ed is TextEdit ? ((TextEdit)ed).Box : null;
            ComboBox cb = ed is ComboEdit ? ((ComboEdit)ed).Combo : null;
            if (ch == null)
            {
                if (tb != null && OptionsBehavior.AutoSelectAllInEditor) tb.SelectAll();
                else if (tb != null) tb.Select(tb.TextLength, 0);
                return;
            }
            string s = ch.Value.ToString();
            if (tb != null) { tb.Text = s; tb.Select(tb.TextLength, 0); }
            else if (cb.DropDownStyle == ComboBoxStyle.DropDown) { cb.Text = s; cb.Select(cb.Text.Length, 0); }
            else
                for (int i = 0; i < cb.Items.Count; i++)
                    if (Convert.ToString(cb.Items[i]).StartsWith(s, StringComparison.OrdinalIgnoreCase)) { cb.SelectedIndex = i; break; }
        }

        private void OnEditorLostFocus(object sender, EventArgs e)
        {
            if (sender == m_editor && !m_closing && !m_editor.ContainsFocus) CloseEditor(true);
        }

        /// <summary>Keys in the cell editor that KeyDown handlers left alone.</summary>
        private bool HandleEditorKey(BaseEdit ed, Keys keyData)
        {
            if (ed != m_editor) return true;
            ComboEdit ce = ed as ComboEdit;
            Keys code = keyData & Keys.KeyCode, mods = keyData & Keys.Modifiers;
            if ((ce != null && ce.Combo.DroppedDown) || (mods & (Keys.Alt | Keys.Control)) != 0) return false;
            switch (code)
            {
                case Keys.Enter: CloseEditor(true); return true;
                case Keys.Escape: CloseEditor(false); return true;
                case Keys.Tab: CloseEditor(true); MoveTab((mods & Keys.Shift) != 0); return true;
                case Keys.Up:
                case Keys.Down:
                    if (ce != null) return false;
                    int row = m_focusedRow + (code == Keys.Up ? -1 : 1);
                    CloseEditor(true);
                    MoveFocus(row, m_focusedCol);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Ends the edit: the value (when committing and changed) is written to the DataRow, then
        /// HiddenEditor is raised, then CellValueChanged when the stored value changed.
        /// </summary>
        private void CloseEditor(bool commit)
        {
            BaseEdit ed = m_editor;
            if (ed == null || m_closing) return;
            m_closing = true;
            bool changed = false;
            object value = DBNull.Value;
            int handle;
            GridColumn col = m_editCol;
            try
            {
                if (commit && TryGetNewValue(ed, out value))
                {
                    try
                    {
                        DataRowState rs = m_editRow.RowState;
                        if (rs != DataRowState.Deleted && rs != DataRowState.Detached && !Equals(m_editRow[m_editDataCol], value))
                        {
                            m_editRow[m_editDataCol] = value;
                            changed = true;
                        }
                    }
                    catch (Exception) { changed = false; }
                }
                handle = HandleOf(m_editRow, m_editHandle);
                bool hadFocus = ed.ContainsFocus;
                m_editor = null;
                m_editRow = null;
                ed.CellKeyHook = null;
                ed.InnerLostFocus -= OnEditorLostFocus;
                if (hadFocus && m_grid != null && m_grid.Inner.CanFocus) m_grid.Inner.Focus();
                ed.Visible = false;
                MethodInvoker remove = delegate
                {
                    if (ed.Parent != null) ed.Parent.Controls.Remove(ed);
                    ed.Dispose();
                };
                if (m_grid != null && m_grid.IsHandleCreated) m_grid.BeginInvoke(remove);
                else remove();
            }
            finally { m_closing = false; }
            if (m_grid != null) m_grid.Inner.Invalidate();
            if (HiddenEditor != null) HiddenEditor(this, EventArgs.Empty);
            if (changed && CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(handle, col, value));
        }

        private bool TryGetNewValue(BaseEdit ed, out object value)
        {
            value = DBNull.Value;
            object raw;
            ComboEdit ce = ed as ComboEdit;
            if (ce != null && ce.Combo.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                ComboBox c = ce.Combo;
                if (c.SelectedIndex < 0 || c.SelectedIndex == m_editStartIndex) return false;
                raw = c.SelectedItem is LookupItem ? ((LookupItem)c.SelectedItem).Value : c.SelectedItem;
            }
            else
            {
                if (ed.Text == m_editStartText) return false;
                raw = ed.Text;
            }
            try { value = ConvertTo(raw, m_editDataCol.DataType); return true; }
            catch (Exception) { return false; }
        }

        /// <summary>Converts an edited value to the data column's type; empty text is DBNull.</summary>
        private static object ConvertTo(object raw, Type t)
        {
            if (raw == null || raw is DBNull) return DBNull.Value;
            string s = raw as string;
            if (s == null) return t == typeof(object) || t.IsInstanceOfType(raw) ? raw : Convert.ChangeType(raw, t, CultureInfo.CurrentCulture);
            if (s.Length == 0) return DBNull.Value;
            if (t == typeof(string) || t == typeof(object)) return s;
            s = s.Trim();
            if (s.Length == 0) return DBNull.Value;
            if (t == typeof(bool)) return s == "1" ? true : s == "0" ? false : bool.Parse(s);
            TypeCode tc = Type.GetTypeCode(t);
            if (tc >= TypeCode.SByte && tc <= TypeCode.Decimal) // numbers: accept "1,234.5" for any numeric type
                return Convert.ChangeType(decimal.Parse(s, NumberStyles.Any, CultureInfo.CurrentCulture), t, CultureInfo.CurrentCulture);
            return Convert.ChangeType(s, t, CultureInfo.CurrentCulture);
        }

        private int HandleOf(DataRow r, int hint)
        {
            if (r == null || GetDataRow(hint) == r) return hint;
            for (int i = 0; i < RowCount; i++) if (GetDataRow(i) == r) return i;
            return hint;
        }
    }
}
