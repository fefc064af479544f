// Stand-in for DevExpress WinForms: the grid (DevExpress.XtraGrid). GridControl hosts a
// DataGridView bound through a BindingSource; GridView keeps the columns and maps row handles
// to the bound rows; repository editors open over the focused cell.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem
    {
        public GridSummaryItem(SummaryItemType type, string fieldName, string displayFormat) { SummaryType = type; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; }
        public string FieldName { get; }
        public string DisplayFormat { get; }
        internal GridColumn Column;
        internal object SummaryValue
        {
            get
            {
                var v = Column?.View;
                if (v == null) return null;
                var vals = Enumerable.Range(0, v.DataRowCount).Select(h => v.GetRowCellValue(h, FieldName ?? Column.FieldName)).Where(x => x != null && !(x is DBNull)).ToList();
                switch (SummaryType)
                {
                    case SummaryItemType.Count: return vals.Count;
                    case SummaryItemType.Sum: return vals.Sum(x => Num(x));
                    // Every summary type other than Count, including Average, Min and Max, gives
                    // the sum of the values here. DevExpress computes the kind of summary that was
                    // asked for.
                    default: return vals.Sum(x => Num(x));
                }
            }
        }
        static decimal Num(object x) => decimal.TryParse(Convert.ToString(x), out var d) ? d : 0m;
        internal string Text { get { var v = SummaryValue; return v == null ? "" : string.IsNullOrEmpty(DisplayFormat) ? v.ToString() : string.Format(DisplayFormat.Contains("{") ? DisplayFormat : "{0:" + DisplayFormat + "}", v); } }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(SummaryItemType type, string fieldName, string displayFormat) : base(type, fieldName, displayFormat) { }
    }

    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue, NewItemRowHandle = int.MinValue + 1;
        internal readonly DataGridView Dgv = new KeyDgv
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            BackgroundColor = SystemColors.Window, SelectionMode = DataGridViewSelectionMode.CellSelect, MultiSelect = false,
            RowHeadersWidth = 22, EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2
        };
        internal readonly BindingSource Bs = new BindingSource();
        internal readonly Panel Footer = new Panel { Dock = DockStyle.Bottom, Height = 22, Visible = false };
        BaseView main;
        object ds;

        public GridControl()
        {
            Size = new Size(400, 200);
            Controls.Add(Dgv);
            Controls.Add(Footer);
            Dgv.DataSource = Bs;
            Dgv.KeyDown += (s, e) => OnKeyDown(e);
            Dgv.DoubleClick += (s, e) => OnDoubleClick(e);
            Dgv.MouseUp += (s, e) => OnMouseUp(e);
            Dgv.EditingControlShowing += (s, e) => { e.Control.KeyDown -= EditorKey; e.Control.KeyDown += EditorKey; };
            ViewCollection.Changed += () => { foreach (var v in ViewCollection) v.GridControl = this; };
        }

        // Enter and Escape outside a cell editor reach KeyDown, as on the grid this stands in for, instead of
        // DataGridView's own row move.
        class KeyDgv : DataGridView
        {
            protected override bool ProcessDialogKey(Keys k)
            {
                if ((k & Keys.KeyCode) != Keys.Enter && (k & Keys.KeyCode) != Keys.Escape) return base.ProcessDialogKey(k);
                if (IsCurrentCellInEditMode) return base.ProcessDialogKey(k);
                if (!Focused && ContainsFocus) return false; // an in-place editor of the view takes them as its KeyDown
                OnKeyDown(new KeyEventArgs(k));
                return true;
            }

            // A click posts the open in-place editor before the focused cell moves to the clicked one.
            protected override void OnMouseDown(MouseEventArgs e)
            {
                ((Parent as GridControl)?.MainView as GridView)?.PostEditor();
                base.OnMouseDown(e);
            }

            // A double-click's handler may close the form and dispose the grid with it; Mono's DataGridView goes
            // on using itself after raising DoubleClick, which a disposed grid must not do.
            protected override void OnDoubleClick(EventArgs e)
            {
                try { base.OnDoubleClick(e); }
                catch (ObjectDisposedException) when (IsDisposed) { }
            }
        }

        void EditorKey(object s, KeyEventArgs e) => OnEditorKeyDown(e);
        internal void OnEditorKeyDown(KeyEventArgs e) { EditorKeyDown?.Invoke(this, e); if (!e.Handled) OnKeyDown(e); }

        public event KeyEventHandler EditorKeyDown;
        public object MenuManager { get; set; }
        public DxCollection<BaseView> ViewCollection { get; } = new DxCollection<BaseView>();
        public DxCollection<RepositoryItem> RepositoryItems { get; } = new DxCollection<RepositoryItem>();
        /// <summary>
        /// BeginInit does nothing in this stub, and EndInit only rebuilds the columns. In
        /// DevExpress, the grid holds back layout and data updates between the two calls.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { (main as GridView)?.Sync(); }

        public BaseView MainView
        {
            get => main;
            set { main = value; if (value != null) { value.GridControl = this; if (!ViewCollection.Contains(value)) ViewCollection.Add(value); } }
        }

        public object DataSource
        {
            get => ds;
            set
            {
                (main as GridView)?.HideEditor(true);
                ds = value;
                var src = value is string ? null : value;
                if (ReferenceEquals(Bs.DataSource, src)) Bs.ResetBindings(true);
                else Bs.DataSource = src;
                (main as GridView)?.OnDataSourceChanged();
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridColumnSummaryItemCollection : DxCollection<GridSummaryItem> { }

    public class GridColumn : Component
    {
        string caption, fieldName = "";
        bool visible;
        int index = -1, width = 75;
        RepositoryItem edit;
        public GridColumn() { Summary.Changed += () => { foreach (var s in Summary) s.Column = this; View?.UpdateFooter(); }; }
        internal GridView View;
        void Changed() => View?.Sync();
        public string Name { get; set; }
        public string Caption { get => caption ?? fieldName; set { caption = value; Changed(); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public bool Visible { get => visible; set { if (visible == value) return; visible = value; if (value && index < 0) index = View?.Columns.Count(c => c.visible && c.index >= 0) ?? 0; if (!value) index = -1; Changed(); } }
        public int VisibleIndex { get => visible ? index : -1; set { index = value; visible = value >= 0; Changed(); } }
        public int Width { get => width; set { width = value; Changed(); } }
        internal void Resized(int w) => width = w;
        public RepositoryItem ColumnEdit { get => edit; set { edit = value; Changed(); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        /// <summary>
        /// GroupFormat is stored but never read, because this stub has no grouping. In DevExpress
        /// it formats the value shown in group rows.
        /// </summary>
        public FormatInfo GroupFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
        internal bool CanEdit => OptionsColumn.AllowEdit && !OptionsColumn.ReadOnly && (View?.OptionsBehavior.Editable ?? true);
        internal int VisibleOrder => index;
    }

    public class GridColumnCollection : DxCollection<GridColumn>
    {
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) ?? this.FirstOrDefault(c => c.Name == fieldName);
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl grid;
        public string Name { get; set; }
        public GridControl GridControl { get => grid; set { if (grid == value) return; grid = value; OnGridControlChanged(); } }
        protected virtual void OnGridControlChanged() { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public abstract void RefreshData();
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prev, int focused) { PrevFocusedRowHandle = prev; FocusedRowHandle = focused; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowObjectChangedEventArgs : EventArgs
    {
        public FocusedRowObjectChangedEventArgs(int rowHandle, object row) { FocusedRowHandle = rowHandle; Row = row; }
        public int FocusedRowHandle { get; }
        public object Row { get; }
    }

    public delegate void FocusedRowObjectChangedEventHandler(object sender, FocusedRowObjectChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Row, RowCell, RowIndicator, Column, ColumnButton, Footer, EmptyRow }

    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public bool InRow => HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator;
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        internal Action Changed;
        bool footer, indicator = true, group = true;
        public bool ShowFooter { get => footer; set { footer = value; Changed?.Invoke(); } }
        public bool ShowIndicator { get => indicator; set { indicator = value; Changed?.Invoke(); } }
        /// <summary>
        /// ShowGroupPanel only stores its value, draws nothing and does not rebuild the view.
        /// DevExpress shows a group panel above the column headers by default.
        /// </summary>
        public bool ShowGroupPanel { get => group; set => group = value; }
        public bool ColumnAutoWidth { get; set; } = true;
        /// <summary>
        /// ColumnHeaderAutoHeight and ShowVerticalLines are stored and otherwise ignored here.
        /// DevExpress uses them when it sizes the headers and draws the cell borders.
        /// </summary>
        public DefaultBoolean ColumnHeaderAutoHeight { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
    }

    public class GridOptionsBehavior
    {
        internal Action Changed;
        bool editable = true;
        public bool Editable { get => editable; set { editable = value; Changed?.Invoke(); } }
    }

    public class GridOptionsSelection
    {
        /// <summary>
        /// This flag is kept but never read here. In DevExpress, when it is true, the focused cell
        /// is painted with its own appearance.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class GridViewAppearances
    {
        /// <summary>
        /// The FocusedRow and HeaderPanel appearances are never applied to drawing in this stub.
        /// DevExpress paints the focused row and the column headers with them.
        /// </summary>
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public GridHitInfo HitInfo { get; internal set; }
        public Point Point { get; internal set; }
        public bool Allow { get; set; } = true;
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class IndicatorObjectInfoArgs
    {
        public bool IsRowIndicator { get; internal set; }
        public string DisplayText { get; set; }
        public int ImageIndex { get; set; } = 0;
    }

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public int RowHandle { get; internal set; }
        public IndicatorObjectInfoArgs Info { get; } = new IndicatorObjectInfoArgs();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        internal Rectangle Bounds;
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class GridView : BaseView
    {
        bool syncing;
        int lastRow = GridControl.InvalidRowHandle;
        BaseEdit editor;
        GridColumn edCol;
        int edRow;
        readonly Dictionary<RepositoryItem, BaseEdit> editors = new Dictionary<RepositoryItem, BaseEdit>();

        public GridView()
        {
            Columns.Changed += () => { foreach (var c in Columns) c.View = this; Sync(); };
            OptionsView.Changed = Sync;
            OptionsBehavior.Changed = Sync;
        }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        /// <summary>
        /// FocusRectStyle and ColumnPanelRowHeight are only stored here. DevExpress uses them for
        /// the focus rectangle and the height of the column header panel.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int ColumnPanelRowHeight { get; set; }
        public int RowHeight { get; set; } = -1;
        public int IndicatorWidth { get; set; } = -1;

        public event CellValueChangedEventHandler CellValueChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedRowObjectChangedEventHandler FocusedRowObjectChanged;
        public event RowDeletedEventHandler RowDeleted;
        public event KeyEventHandler KeyDown;
        public event EventHandler DoubleClick;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event RowStyleEventHandler RowStyle;

        DataGridView Dgv => GridControl?.Dgv;
        BindingSource Bs => GridControl?.Bs;

        protected override void OnGridControlChanged()
        {
            var g = GridControl;
            if (g == null) return;
            var d = g.Dgv;
            g.MainView = g.MainView ?? this;
            d.CellFormatting += CellFormatting;
            d.CellValueChanged += (s, e) => { if (!syncing && e.RowIndex >= 0 && e.ColumnIndex >= 0) RaiseCellValueChanged(e.RowIndex, (GridColumn)d.Columns[e.ColumnIndex].Tag); };
            d.CurrentCellDirtyStateChanged += (s, e) => { if (d.CurrentCell is DataGridViewCheckBoxCell && d.IsCurrentCellDirty) d.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            d.DataError += (s, e) => { e.ThrowException = false; e.Cancel = true; };
            d.CurrentCellChanged += (s, e) => { if (!syncing) { FocusMoved(); ShowEditorFor(false); } };
            d.CellClick += (s, e) => { if (editor != null) editor.Focus(); };
            d.Scroll += (s, e) => { PlaceEditor(); g.Footer.Invalidate(); };
            d.ColumnWidthChanged += (s, e) => { PlaceEditor(); g.Footer.Invalidate(); if (e.Column.Tag is GridColumn c) c.Resized(e.Column.Width); };
            d.RowPostPaint += PaintIndicator;
            d.KeyDown += (s, e) => { if (!e.Handled) KeyDown?.Invoke(this, e); };
            // Typing on a cell opens its in-place editor with the typed character.
            d.KeyPress += (s, e) =>
            {
                if (editor != null || char.IsControl(e.KeyChar) || FocusedColumn?.ColumnEdit == null) return;
                ShowEditorFor(true);
                if (editor?.Inner is TextBox t) { t.Text = e.KeyChar.ToString(); t.SelectionStart = 1; e.Handled = true; }
            };
            d.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            d.MouseUp += (s, e) =>
            {
                if (e.Button != MouseButtons.Right) return;
                HideEditor(true);
                var a = new PopupMenuShowingEventArgs { HitInfo = CalcHitInfo(e.Location), Point = e.Location };
                if (a.HitInfo.RowHandle >= 0) FocusedRowHandle = a.HitInfo.RowHandle;
                PopupMenuShowing?.Invoke(this, a);
            };
            g.Bs.ListChanged += (s, e) => { g.Footer.Invalidate(); if (!syncing) FocusMoved(); };
            g.Footer.Paint += PaintFooter;
            Sync();
        }

        internal void OnDataSourceChanged()
        {
            if (Columns.Count == 0 && Bs != null)
                foreach (PropertyDescriptor p in Bs.GetItemProperties(null)) Columns.Add(new GridColumn { FieldName = p.Name, Visible = true });
            Sync();
            FocusMoved();
        }

        int init;
        public override void BeginInit() => init++;
        public override void EndInit() { if (init > 0 && --init == 0) Sync(); }

        // Rebuilds the DataGridView's columns from the visible GridColumns in VisibleIndex order.
        internal void Sync()
        {
            var d = Dgv;
            if (d == null || syncing || init > 0) return;
            HideEditor(true);
            syncing = true;
            try
            {
                var props = Bs.GetItemProperties(null);
                var cur = d.CurrentCell;
                int row = cur?.RowIndex ?? -1;
                var curCol = cur == null ? null : d.Columns[cur.ColumnIndex].Tag;
                d.Columns.Clear();
                foreach (var c in Columns.Where(c => c.Visible && c.VisibleOrder >= 0).OrderBy(c => c.VisibleOrder))
                {
                    var p = props.Find(c.FieldName, true);
                    bool check = c.ColumnEdit is RepositoryItemCheckEdit || c.ColumnEdit == null && p?.PropertyType == typeof(bool);
                    DataGridViewColumn dc = check ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    if (check && p != null && p.PropertyType != typeof(bool) && p.PropertyType != typeof(object))
                    {
                        ((DataGridViewCheckBoxColumn)dc).TrueValue = System.Convert.ChangeType(1, p.PropertyType);
                        ((DataGridViewCheckBoxColumn)dc).FalseValue = System.Convert.ChangeType(0, p.PropertyType);
                    }
                    dc.DataPropertyName = p?.Name ?? "";
                    dc.HeaderText = c.Caption;
                    dc.Name = c.Name ?? c.FieldName;
                    dc.Tag = c;
                    dc.Width = c.Width > 0 ? c.Width : 75;
                    dc.ReadOnly = !c.CanEdit || c.ColumnEdit != null && !check;
                    d.Columns.Add(dc);
                }
                d.RowHeadersVisible = OptionsView.ShowIndicator;
                if (IndicatorWidth > 0) d.RowHeadersWidth = IndicatorWidth;
                if (RowHeight > 0) d.RowTemplate.Height = RowHeight;
                d.ReadOnly = !OptionsBehavior.Editable;
                d.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                GridControl.Footer.Visible = OptionsView.ShowFooter;
                if (row >= 0 && row < d.RowCount && d.ColumnCount > 0)
                {
                    var col = d.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Tag == curCol) ?? d.Columns[0];
                    d.CurrentCell = d.Rows[row].Cells[col.Index];
                }
            }
            finally { syncing = false; }
            GridControl.Footer.Invalidate();
        }

        internal void UpdateFooter() => GridControl?.Footer.Invalidate();

        void FocusMoved()
        {
            int h = FocusedRowHandle;
            if (h == lastRow) return;
            int prev = lastRow;
            lastRow = h;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, h));
            FocusedRowObjectChanged?.Invoke(this, new FocusedRowObjectChangedEventArgs(h, GetRow(h)));
        }

        void RaiseCellValueChanged(int h, GridColumn c)
        {
            if (c == null) return;
            var v = GetRowCellValue(h, c);
            if (editor != null && edRow == h && edCol == c && !Equals(editor.EditValue, v)) { syncing = true; try { editor.EditValue = v; editor.IsModified = false; } finally { syncing = false; } }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(h, c, v));
            GridControl?.Footer.Invalidate();
        }

        void CellFormatting(object s, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || !(Dgv.Columns[e.ColumnIndex].Tag is GridColumn c)) return;
            if (RowStyle != null)
            {
                var a = new RowStyleEventArgs(e.RowIndex);
                RowStyle(this, a);
                if (!a.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = a.Appearance.BackColor;
                if (!a.Appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = a.Appearance.ForeColor;
            }
            if (Dgv.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) return;
            if (c.DisplayFormat.FormatType != FormatType.None) { e.Value = c.DisplayFormat.Format(e.Value); e.FormattingApplied = true; }
            else if (c.ColumnEdit != null) { e.Value = c.ColumnEdit.GetDisplayText(e.Value); e.FormattingApplied = true; }
        }

        void PaintIndicator(object s, DataGridViewRowPostPaintEventArgs e)
        {
            if (!Dgv.RowHeadersVisible || CustomDrawRowIndicator == null) return;
            var a = new RowIndicatorCustomDrawEventArgs { RowHandle = e.RowIndex, Bounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, Dgv.RowHeadersWidth, e.RowBounds.Height) };
            a.Info.IsRowIndicator = true;
            CustomDrawRowIndicator(this, a);
            if (a.Info.ImageIndex < 0) e.Graphics.FillRectangle(SystemBrushes.Control, Rectangle.Inflate(a.Bounds, -1, -1));
            if (!string.IsNullOrEmpty(a.Info.DisplayText))
            {
                var f = a.Appearance.TextOptions.HAlignment == HorzAlignment.Far ? TextFormatFlags.Right : a.Appearance.TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
                TextRenderer.DrawText(e.Graphics, a.Info.DisplayText, Dgv.Font, Rectangle.Inflate(a.Bounds, -2, 0), a.Appearance.ForeColor.IsEmpty ? SystemColors.ControlText : a.Appearance.ForeColor, f | TextFormatFlags.VerticalCenter);
            }
        }

        void PaintFooter(object s, PaintEventArgs e)
        {
            var d = Dgv;
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, d.Width, 0);
            foreach (DataGridViewColumn dc in d.Columns)
            {
                if (!(dc.Tag is GridColumn c) || c.Summary.Count == 0) continue;
                var r = d.GetColumnDisplayRectangle(dc.Index, false);
                if (r.Width <= 0) continue;
                TextRenderer.DrawText(e.Graphics, string.Join(" ", c.Summary.Select(x => x.Text)), d.Font, new Rectangle(r.X, 2, r.Width - 2, 18), SystemColors.ControlText, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            }
        }

        // Row handles are positions in the bound list (the DataGridView's rows).
        public int DataRowCount => Bs?.Count ?? 0;
        /// <summary>
        /// RowCount here is the bound row count. In DevExpress it also counts group rows, which
        /// this stub never creates.
        /// </summary>
        public int RowCount => DataRowCount;

        public int FocusedRowHandle
        {
            get => DataRowCount == 0 ? GridControl.InvalidRowHandle : Dgv.CurrentCell?.RowIndex ?? Bs.Position;
            set
            {
                if (value < 0 || value >= DataRowCount) return; // a handle with no row leaves the focus where it is
                PostEditor();
                if (Dgv.ColumnCount > 0 && value < Dgv.RowCount) Dgv.CurrentCell = Dgv.Rows[value].Cells[Dgv.CurrentCell?.ColumnIndex ?? FirstColumn()];
                else Bs.Position = value;
                FocusMoved();
            }
        }

        int FirstColumn() => Dgv.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible)?.Index ?? 0;

        public GridColumn FocusedColumn
        {
            get => Dgv?.CurrentCell == null ? null : Dgv.Columns[Dgv.CurrentCell.ColumnIndex].Tag as GridColumn;
            set
            {
                var dc = Dgv?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Tag == value);
                int h = Math.Max(0, FocusedRowHandle);
                if (dc == null || h >= Dgv.RowCount) return;
                PostEditor();
                Dgv.CurrentCell = Dgv.Rows[h].Cells[dc.Index];
            }
        }

        public List<GridColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();

        internal object GetRow(int h) => h >= 0 && h < DataRowCount ? Bs[h] : null;
        public DataRow GetDataRow(int h) => (GetRow(h) as DataRowView)?.Row;

        static PropertyDescriptor Prop(object row, string field) => row == null ? null : TypeDescriptor.GetProperties(row).Find(field, true);

        public object GetRowCellValue(int h, string field)
        {
            var r = GetRow(h);
            if (r is DataRowView v) return v.Row.Table.Columns.Contains(field) ? v[field] : null;
            return Prop(r, field)?.GetValue(r);
        }
        public object GetRowCellValue(int h, GridColumn c) => c == null ? null : GetRowCellValue(h, c.FieldName);
        public object GetFocusedRowCellValue(string field) => GetRowCellValue(FocusedRowHandle, field);
        public object GetFocusedRowCellValue(GridColumn c) => GetRowCellValue(FocusedRowHandle, c);

        public void SetRowCellValue(int h, string field, object value) => SetRowCellValue(h, Columns[field] ?? new GridColumn { FieldName = field }, value);
        public void SetRowCellValue(int h, GridColumn c, object value)
        {
            var r = GetRow(h);
            if (r == null || c == null) return;
            if (r is DataRowView v)
            {
                var col = v.Row.Table.Columns[c.FieldName];
                if (col == null) return;
                v.Row[col] = value == null || value is string s && s == "" && col.DataType != typeof(string) ? DBNull.Value : value;
            }
            else Prop(r, c.FieldName)?.SetValue(r, value);
            Dgv?.InvalidateRow(h);
            RaiseCellValueChanged(h, c);
        }
        public void SetFocusedRowCellValue(string field, object value) => SetRowCellValue(FocusedRowHandle, field, value);
        public void SetFocusedRowCellValue(GridColumn c, object value) => SetRowCellValue(FocusedRowHandle, c, value);

        public void AddNewRow()
        {
            if (Bs == null || Bs.DataSource == null) return;
            PostEditor();
            var o = Bs.AddNew();
            // The new row is committed at once and then focused by its list position. DevExpress
            // keeps a new row uncommitted under NewItemRowHandle until the row is updated.
            if (o is IEditableObject e) e.EndEdit(); else Bs.EndEdit();
            Resync();
            FocusedRowHandle = DataRowCount - 1;
        }

        public void DeleteRow(int h)
        {
            var r = GetRow(h);
            if (r == null) return;
            HideEditor(false);
            Bs.RemoveAt(h);
            Resync();
            RowDeleted?.Invoke(this, new RowDeletedEventArgs(h, r));
            FocusMoved();
        }

        // Mono's DataGridView can keep a stale row after an AddNew on a DataView.
        void Resync() { if (Dgv.RowCount != Bs.Count) { syncing = true; try { Bs.ResetBindings(false); } finally { syncing = false; } } }

        public void MoveFirst() => FocusedRowHandle = 0;
        public void MoveLast() => FocusedRowHandle = DataRowCount - 1;
        public void MoveNext() => FocusedRowHandle = FocusedRowHandle + 1;
        public void MovePrev() => FocusedRowHandle = FocusedRowHandle - 1;
        public void Focus() => Dgv?.Focus();

        public void PostEditor()
        {
            if (editor != null && editor.IsModified && edRow < DataRowCount)
            {
                editor.IsModified = false;
                SetRowCellValue(edRow, edCol, editor.EditValue);
            }
            if (Dgv != null && Dgv.IsCurrentCellInEditMode) Dgv.EndEdit();
        }
        /// <summary>
        /// UpdateCurrentRow always returns true here. DevExpress returns false when the row fails
        /// validation.
        /// </summary>
        public bool UpdateCurrentRow() { PostEditor(); Bs?.EndEdit(); return true; }
        public override void RefreshData() { Bs?.ResetBindings(false); Dgv?.Invalidate(); GridControl?.Footer.Invalidate(); }
        public void BestFitColumns() { Dgv?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); }
        public void ClearColumnsFilter() { if (Bs != null) Bs.Filter = null; }
        /// <summary>
        /// ClearFindFilter clears the column filter here. In DevExpress it clears only the find
        /// panel's search text and leaves column filters in place.
        /// </summary>
        public void ClearFindFilter() => ClearColumnsFilter();

        // Opens the in-place editor of the focused cell's ColumnEdit (or the plain cell editor).
        public void ShowEditor() => ShowEditorFor(true);

        void ShowEditorFor(bool focus)
        {
            var d = Dgv;
            var cell = d?.CurrentCell;
            var c = FocusedColumn;
            if (cell == null || c == null) { HideEditor(false); return; }
            if (editor != null && edCol == c && edRow == cell.RowIndex) { if (focus) editor.Focus(); return; }
            HideEditor(false);
            if (!c.CanEdit || !OptionsBehavior.Editable) return;
            if (c.ColumnEdit == null || c.ColumnEdit is RepositoryItemCheckEdit) { if (focus) d.BeginEdit(true); return; }
            if (!editors.TryGetValue(c.ColumnEdit, out editor))
            {
                editors[c.ColumnEdit] = editor = c.ColumnEdit.CreateEditor();
                var ed = editor;
                ed.EditValueChanged += (s, e) => { if (!syncing && ed == editor && !(ed is TextEdit)) { ed.IsModified = true; PostEditor(); } };
                ed.KeyDown += EditorKeyDown;
            }
            edCol = c;
            edRow = cell.RowIndex;
            syncing = true;
            try { editor.EditValue = GetRowCellValue(edRow, c); editor.IsModified = false; } finally { syncing = false; }
            d.Controls.Add(editor);
            PlaceEditor();
            editor.Visible = true;
            if (focus) editor.Focus();
        }

        void PlaceEditor()
        {
            if (editor == null) return;
            var r = Dgv.GetCellDisplayRectangle(Dgv.Columns.Cast<DataGridViewColumn>().First(x => x.Tag == edCol).Index, edRow, false);
            editor.Bounds = r;
            editor.Visible = r.Width > 0 && r.Height > 0;
        }

        internal void HideEditor(bool post)
        {
            if (editor == null) return;
            if (post) PostEditor();
            else if (editor.IsModified && edRow < DataRowCount) { editor.IsModified = false; SetRowCellValue(edRow, edCol, editor.EditValue); }
            var ed = editor;
            editor = null;
            ed.Parent?.Controls.Remove(ed);
        }

        void EditorKeyDown(object s, KeyEventArgs e)
        {
            var d = Dgv;
            var once = d.CurrentCell;
            GridControl.OnEditorKeyDown(e);
            if (e.Handled) return;
            if (d.CurrentCell != once) { HideEditor(true); d.Focus(); e.Handled = true; return; } // the handler moved the focus itself
            int ci = d.CurrentCell.ColumnIndex, ri = d.CurrentCell.RowIndex;
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab) { PostEditor(); if (ci + 1 < d.ColumnCount) d.CurrentCell = d.Rows[ri].Cells[ci + 1]; else if (ri + 1 < d.RowCount) d.CurrentCell = d.Rows[ri + 1].Cells[FirstColumn()]; d.Focus(); e.Handled = true; }
            else if (e.KeyCode == Keys.Up && ri > 0 || e.KeyCode == Keys.Down && ri + 1 < d.RowCount) { PostEditor(); d.CurrentCell = d.Rows[ri + (e.KeyCode == Keys.Up ? -1 : 1)].Cells[ci]; d.Focus(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape) { editor.IsModified = false; HideEditor(false); d.Focus(); }
        }

        public GridHitInfo CalcHitInfo(Point p)
        {
            var hi = new GridHitInfo();
            var d = Dgv;
            if (d == null) return hi;
            var t = d.HitTest(p.X, p.Y);
            if (t.ColumnIndex >= 0) hi.Column = d.Columns[t.ColumnIndex].Tag as GridColumn;
            switch (t.Type)
            {
                case DataGridViewHitTestType.Cell: hi.HitTest = GridHitTest.RowCell; hi.RowHandle = t.RowIndex; break;
                case DataGridViewHitTestType.RowHeader: hi.HitTest = GridHitTest.RowIndicator; hi.RowHandle = t.RowIndex; break;
                case DataGridViewHitTestType.ColumnHeader: hi.HitTest = GridHitTest.Column; break;
                // This never reports Row, Footer, EmptyRow or ColumnButton. For example, a point
                // below the last row gives None here, where DevExpress gives EmptyRow.
                default: hi.HitTest = GridHitTest.None; break;
            }
            return hi;
        }

        // The column chooser: a small window with a check box per column.
        public void ShowCustomization()
        {
            var f = new Form { Text = "Customization", Size = new Size(220, 320), FormBorderStyle = FormBorderStyle.SizableToolWindow, StartPosition = FormStartPosition.CenterParent };
            var l = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (var c in Columns) l.Items.Add(new Item(c), c.Visible);
            l.ItemCheck += (s, e) => ((Item)l.Items[e.Index]).C.Visible = e.NewValue == CheckState.Checked;
            f.Controls.Add(l);
            f.Show(GridControl?.FindForm());
        }

        public void ColumnsCustomization() => ShowCustomization();

        class Item
        {
            public Item(GridColumn c) { C = c; }
            public readonly GridColumn C;
            public override string ToString() => C.Caption;
        }
    }
}
