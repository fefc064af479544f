// Stand-in for DevExpress WinForms: the editors (DevExpress.XtraEditors), their repository items
// (properties shared by a standalone editor and by a grid column's in-place editor) and buttons.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, Delete, Plus, Minus, OK, Close, Search, Clear, DropDown, Redo, Undo, Right, Left, Up, Down, SpinUp, SpinDown }
    public enum CheckBoxStyle { Default, Standard, CheckBox, SvgToggle1, SvgToggle2, SvgToggle3 }

    public class EditorButtonImageOptions : ImageOptions { }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, AppearanceObject appearance, AppearanceObject appearanceHovered,
            AppearanceObject appearancePressed, AppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor anchor)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft;
            ImageOptions = imageOptions ?? new EditorButtonImageOptions(); Shortcut = shortcut; Tag = tag;
        }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public EditorButtonImageOptions ImageOptions { get; set; } = new EditorButtonImageOptions();
        public KeyShortcut Shortcut { get; set; }
        public object Tag { get; set; }
        public int Index { get; internal set; } = -1;
    }

    public class EditorButtonCollection : DxCollection<EditorButton> { }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
    }

    public class LookUpColumnInfoCollection : DxCollection<LookUpColumnInfo> { }

    public class CheckBoxOptions
    {
        public CheckBoxStyle Style { get; set; }
    }

    public class MaskProperties
    {
        internal string Mask = "";
        internal Type Manager;
        public void Set(string name, object value)
        {
            if (string.Equals(name, "mask", StringComparison.OrdinalIgnoreCase)) Mask = Convert.ToString(value);
            else if (name == "MaskManagerType") Manager = value as Type;
        }
        internal bool Numeric => Manager == typeof(Data.Mask.NumericMaskManager);
        internal bool Date => Manager == typeof(Data.Mask.DateTimeMaskManager);
    }
}

namespace DevExpress.XtraEditors.Repository
{
    // The editor's settings and the events that its buttons raise; a grid column's ColumnEdit
    // creates in-place editors that share this object.
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool ro;
        public string Name { get; set; }
        public bool ReadOnly { get => ro; set { ro = value; OnChanged(); } }
        public bool AutoHeight { get; set; } = true;
        public bool BeepOnError { get; set; }
        /// <summary>
        /// The editors here never read this value, so a null value shows as empty text, whereas
        /// DevExpress editors show NullText in its place.
        /// </summary>
        public string NullText { get; set; } = "";
        public string NullValuePrompt { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public MaskProperties MaskSettings { get; } = new MaskProperties();
        /// <summary>
        /// BeginInit and EndInit do nothing here, so every setter in designer code raises Changed
        /// and re-applies the properties to the editors at once, whereas in DevExpress these calls
        /// hold back such updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        internal virtual BaseEdit CreateEditor() => new TextEdit(this);
        internal virtual string GetDisplayText(object v) => DisplayFormat.Format(v);
        internal event Action Changed;
        internal void OnChanged() => Changed?.Invoke();
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        CharacterCasing casing;
        public CharacterCasing CharacterCasing { get => casing; set { casing = value; OnChanged(); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        internal readonly EditorButton dflt = new EditorButton();

        // The default button gives way to the buttons that the designer code lists.
        public RepositoryItemButtonEdit()
        {
            Buttons.Add(dflt);
            dflt.Index = 0;
            Buttons.Changed += () =>
            {
                if (Buttons.Count > 1 && Buttons.Remove(dflt)) return;
                for (int i = 0; i < Buttons.Count; i++) Buttons[i].Index = i;
                OnChanged();
            };
        }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public event ButtonPressedEventHandler ButtonClick, ButtonPressed;
        /// <summary>
        /// Raises ButtonPressed and ButtonClick back to back on one click, whereas in DevExpress
        /// ButtonPressed fires when the button is pushed down and ButtonClick only after it is
        /// released over it.
        /// </summary>
        internal void Press(object editor, EditorButton b)
        {
            var e = new ButtonPressedEventArgs(b);
            ButtonPressed?.Invoke(editor, e);
            ButtonClick?.Invoke(editor, e);
        }
        internal override BaseEdit CreateEditor() => new ButtonEdit(this);
    }

    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemCalcEdit() { dflt.Kind = ButtonPredefines.Combo; }
        internal override BaseEdit CreateEditor() => new CalcEdit(this);
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        internal override BaseEdit CreateEditor() => new DateEdit(this);
    }

    public class RepositoryItemTimeEdit : RepositoryItemDateEdit
    {
        internal override BaseEdit CreateEditor() => new TimeEdit(this);
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { Items.Changed += OnChanged; }
        public DxCollection<object> Items { get; } = new DxCollection<object>();
        internal override BaseEdit CreateEditor() => new ComboBoxEdit(this);
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public string Caption { get => caption; set { caption = value ?? ""; OnChanged(); } }
        public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
        internal override BaseEdit CreateEditor() => new CheckEdit(this);
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        object ds;
        string vm = "", dm = "";
        public RepositoryItemLookUpEdit() { dflt.Kind = ButtonPredefines.Combo; Columns.Changed += OnChanged; }
        public object DataSource { get => ds; set { ds = value; OnChanged(); } }
        public string ValueMember { get => vm; set { vm = value ?? ""; OnChanged(); } }
        public string DisplayMember { get => dm; set { dm = value ?? ""; OnChanged(); } }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        internal string Display => dm != "" ? dm : Columns.Count > 0 ? Columns[0].FieldName : vm;
        internal override BaseEdit CreateEditor() => new LookUpEdit(this);

        internal IList List
        {
            get
            {
                if (ds is IListSource ls) return ls.GetList();
                return ds as IList;
            }
        }

        internal static object Field(object row, string f)
        {
            if (row == null || f == "") return row;
            var p = TypeDescriptor.GetProperties(row)[f];
            return p?.GetValue(row);
        }

        internal object RowByValue(object v)
        {
            var l = List;
            if (l == null || v == null || v is DBNull) return null;
            foreach (var r in l)
                if (Equals(Field(r, vm), v) || Convert.ToString(Field(r, vm)) == Convert.ToString(v)) return r;
            return null;
        }

        internal override string GetDisplayText(object v)
        {
            var r = RowByValue(v);
            return r != null ? Convert.ToString(Field(r, Display)) : base.GetDisplayText(v);
        }
    }
}

namespace DevExpress.XtraEditors.ButtonPanel
{
    public interface IBaseButton
    {
        string Caption { get; }
        object Tag { get; }
    }
}

namespace DevExpress.XtraEditors.ButtonsPanelControl
{
    public class GroupBoxButton : ButtonPanel.IBaseButton
    {
        public GroupBoxButton() { }
        public GroupBoxButton(string caption) { Caption = caption; }
        public string Caption { get; set; }
        public object Tag { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public ImageOptions IconOptions { get; } = new ImageOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ImageOptions ImageOptions { get; } = new ImageOptions();
    }

    public class SimpleButton : Button
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ImageOptions ImageOptions { get; } = new ImageOptions();
    }

    // A panel with a caption bar; its custom header buttons raise CustomButtonClick.
    public class GroupControl : Panel, ISupportInitialize
    {
        bool showCaption = true;
        public GroupControl() { Padding = new Padding(2, 22, 2, 2); SetStyle(ControlStyles.ResizeRedraw, true); }
        public bool ShowCaption { get => showCaption; set { showCaption = value; Padding = new Padding(2, value ? 22 : 2, 2, 2); Invalidate(); } }
        public ImageOptions CaptionImageOptions { get; } = new ImageOptions();
        public DxCollection<ButtonPanel.IBaseButton> CustomHeaderButtons { get; } = new DxCollection<ButtonPanel.IBaseButton>();
        public event XtraBars.Docking2010.BaseButtonEventHandler CustomButtonClick;
        public void BeginInit() { }
        public void EndInit() { }

        Rectangle ButtonRect(int i) => new Rectangle(Width - 24 * (i + 1) - 2, 2, 22, 18);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            if (!showCaption) return;
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, 1, 1, Width - 2, 20);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(6, 1, Width - 12, 20), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            for (int i = 0; i < CustomHeaderButtons.Count; i++)
            {
                var r = ButtonRect(i);
                ControlPaint.DrawButton(e.Graphics, r, ButtonState.Normal);
                TextRenderer.DrawText(e.Graphics, CustomHeaderButtons[i].Caption, Font, r, ForeColor);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = 0; showCaption && i < CustomHeaderButtons.Count; i++)
                if (ButtonRect(i).Contains(e.Location)) PerformButtonClick(CustomHeaderButtons[i]);
        }

        internal void PerformButtonClick(ButtonPanel.IBaseButton b) => CustomButtonClick?.Invoke(this, new XtraBars.Docking2010.BaseButtonEventArgs(b));

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
    }

    // Base of the editors: a control hosting the WinForms control that does the editing.
    public abstract class BaseEdit : Control, ISupportInitialize
    {
        protected readonly RepositoryItem props;
        protected BaseEdit(RepositoryItem p, Control inner)
        {
            props = p;
            Inner = inner;
            inner.Dock = DockStyle.Fill;
            Controls.Add(inner);
            Size = new Size(100, 20);
            inner.KeyDown += (s, e) => { OnKeyDown(e); if (!e.Handled) KeyShortcut(e); };
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.TextChanged += (s, e) => { if (!setting) OnUserChange(); OnTextChanged(e); };
            p.Changed += ApplyProperties;
        }

        internal virtual void ApplyProperties() => Inner.Enabled = !props.ReadOnly;
        internal readonly Control Inner;
        protected bool setting;
        public RepositoryItem Properties => props;
        public object MenuManager { get; set; }
        /// <summary>
        /// Reads back the shown text, not the object assigned: assigning 5 with no display format
        /// reads back the string "5", whereas a DevExpress editor keeps the assigned object in
        /// EditValue.
        /// </summary>
        public virtual object EditValue { get => Inner.Text; set => SetText(props.DisplayFormat.Format(value)); }
        public event EventHandler EditValueChanged;
        internal bool IsModified;
        public void BeginInit() { }
        public void EndInit() { }
        public override string Text { get => Inner.Text; set => SetText(value ?? ""); }

        protected void SetText(string t)
        {
            if (Inner.Text == t) return;
            setting = true;
            try { Inner.Text = t; } finally { setting = false; }
            RaiseEditValueChanged();
        }

        protected virtual void OnUserChange() { IsModified = true; RaiseEditValueChanged(); }

        protected void RaiseEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
        internal virtual void KeyShortcut(KeyEventArgs e) { }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Inner.Focus(); }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        internal TextEdit(RepositoryItem p) : this(p, new TextBox { BorderStyle = BorderStyle.FixedSingle }) { }
        internal TextEdit(RepositoryItem p, Control inner) : base(p, inner)
        {
            // The mask is applied only when focus leaves, and only for numeric masks, whereas
            // DevExpress masks restrict and format the text as it is typed.
            inner.Leave += (s, e) => ApplyMask();
            ApplyProperties();
        }
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)props;
        protected TextBox Box => Inner as TextBox;

        internal override void ApplyProperties()
        {
            Box.CharacterCasing = Properties.CharacterCasing;
            Box.ReadOnly = Properties.ReadOnly;
        }

        public override object EditValue
        {
            get
            {
                if (props.MaskSettings.Numeric) return decimal.TryParse(Text, NumberStyles.Any, CultureInfo.CurrentCulture, out var d) ? d : 0m;
                if (props.MaskSettings.Date) return DateTime.TryParse(Text, out var t) ? (object)t : null;
                return Text;
            }
            set
            {
                var m = props.MaskSettings;
                if (m.Mask != "" && value is IFormattable f && !(value is string)) SetText(f.ToString(m.Mask, null));
                else if (m.Numeric && value is string s && decimal.TryParse(s, out var d)) SetText(d.ToString(m.Mask));
                else SetText(props.DisplayFormat.Format(value));
            }
        }

        void ApplyMask()
        {
            if (props.MaskSettings.Numeric && props.MaskSettings.Mask != "") EditValue = EditValue;
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit(), new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true }) { }
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)props;
    }

    // A text box with the Properties.Buttons beside it; a button (or its Shortcut key) raises
    // ButtonPressed and ButtonClick with that button.
    public class ButtonEdit : TextEdit
    {
        readonly System.Collections.Generic.List<Button> shown = new System.Collections.Generic.List<Button>();
        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }
        internal ButtonEdit(RepositoryItemButtonEdit p) : this(p, new TextBox { BorderStyle = BorderStyle.FixedSingle }) { }
        internal ButtonEdit(RepositoryItemButtonEdit p, Control inner) : base(p, inner) { }
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)props;
        public event ButtonPressedEventHandler ButtonClick { add => Properties.ButtonClick += value; remove => Properties.ButtonClick -= value; }
        public event ButtonPressedEventHandler ButtonPressed { add => Properties.ButtonPressed += value; remove => Properties.ButtonPressed -= value; }

        internal override void ApplyProperties() { base.ApplyProperties(); if (shown != null) BuildButtons(); }

        static string Glyph(EditorButton b)
        {
            if (!string.IsNullOrEmpty(b.Caption)) return b.Caption;
            switch (b.Kind)
            {
                case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: return "v";
                case ButtonPredefines.Delete: case ButtonPredefines.Close: case ButtonPredefines.Clear: return "×";
                case ButtonPredefines.Plus: case ButtonPredefines.SpinUp: return "+";
                case ButtonPredefines.Minus: case ButtonPredefines.SpinDown: return "-";
                case ButtonPredefines.OK: return "✓";
                case ButtonPredefines.Search: return "?";
                default: return "…";
            }
        }

        void BuildButtons()
        {
            foreach (var c in shown) { Controls.Remove(c); c.Dispose(); }
            shown.Clear();
            var bs = Properties.Buttons;
            for (int i = 0; i < bs.Count; i++)
            {
                var b = bs[i];
                if (!b.Visible) continue;
                var c = new Button { Width = b.Width > 0 ? b.Width : 22, Dock = b.IsLeft ? DockStyle.Left : DockStyle.Right, Enabled = b.Enabled, TabStop = false, Tag = b };
                var g = Glyph(b);
                c.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, g, c.Font, c.ClientRectangle, c.Enabled ? c.ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
                c.Click += (s, e) => PerformClick((EditorButton)((Control)s).Tag);
                Controls.Add(c);
                shown.Add(c);
            }
            Inner.BringToFront();
        }

        public void PerformClick(EditorButton button)
        {
            if (button == null || !button.Enabled) return;
            Properties.Press(this, button);
        }

        internal override void KeyShortcut(KeyEventArgs e)
        {
            foreach (var b in Properties.Buttons)
                if (b.Shortcut != null && b.Shortcut.Key != Keys.None && b.Shortcut.Key == e.KeyData) { e.Handled = true; PerformClick(b); return; }
        }
    }

    public class CalcEdit : ButtonEdit
    {
        public CalcEdit() : this(new RepositoryItemCalcEdit()) { }
        internal CalcEdit(RepositoryItemCalcEdit p) : base(p) { Box.TextAlign = HorizontalAlignment.Right; }
        public new RepositoryItemCalcEdit Properties => (RepositoryItemCalcEdit)props;
        public decimal Value { get => (decimal)EditValue; set => EditValue = value; }
        public override object EditValue
        {
            get => decimal.TryParse(Text, NumberStyles.Any, CultureInfo.CurrentCulture, out var d) ? d : 0m;
            set
            {
                // Null and DBNull become 0 here, so EditValue never reads back null, whereas a
                // DevExpress CalcEdit keeps a null EditValue and shows it empty.
                decimal d = value is string s ? (decimal.TryParse(s, out var x) ? x : 0m) : value == null || value is DBNull ? 0m : Convert.ToDecimal(value);
                SetText(props.MaskSettings.Mask != "" ? d.ToString(props.MaskSettings.Mask) : props.DisplayFormat.FormatType != FormatType.None ? props.DisplayFormat.Format(d) : d.ToString());
            }
        }
    }

    public class ComboBoxEdit : BaseEdit
    {
        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
        internal ComboBoxEdit(RepositoryItemComboBox p) : base(p, new ComboBox { DropDownStyle = ComboBoxStyle.DropDown })
        {
            Combo.SelectedIndexChanged += (s, e) => { if (!setting) OnUserChange(); };
            ApplyProperties();
        }
        ComboBox Combo => (ComboBox)Inner;
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)props;
        public int SelectedIndex { get => Combo.SelectedIndex; set => Combo.SelectedIndex = value; }
        public object SelectedItem { get => Combo.SelectedItem; set => Combo.SelectedItem = value; }
        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            var t = Combo.Text;
            Combo.Items.Clear();
            foreach (var i in Properties.Items) Combo.Items.Add(i);
            Combo.Text = t;
        }
    }

    public class DateEdit : BaseEdit
    {
        object val;
        readonly DateTimePickerFormat fmt;
        public DateEdit() : this(new RepositoryItemDateEdit()) { }
        internal DateEdit(RepositoryItemDateEdit p, bool time = false) : base(p, new DateTimePicker { ShowUpDown = time, CustomFormat = " " })
        {
            fmt = time ? DateTimePickerFormat.Time : DateTimePickerFormat.Short;
            Picker.ValueChanged += (s, e) => { if (!setting) { val = Picker.Value; Picker.Format = fmt; IsModified = true; RaiseEditValueChanged(); } };
            Picker.Format = DateTimePickerFormat.Custom;
        }
        DateTimePicker Picker => (DateTimePicker)Inner;
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)props;
        protected override void OnUserChange() { }
        public DateTime DateTime { get => val is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }

        // Holds a DateTime, or null (shown empty) for anything that is not a date.
        public override object EditValue
        {
            get => val;
            set
            {
                val = value is DateTime d ? d : value is string s && System.DateTime.TryParse(s, out var p) ? p : (object)null;
                setting = true;
                try
                {
                    if (val is DateTime t && t >= Picker.MinDate && t <= Picker.MaxDate) { Picker.Value = t; Picker.Format = fmt; }
                    else Picker.Format = DateTimePickerFormat.Custom;
                }
                finally { setting = false; }
                RaiseEditValueChanged();
            }
        }
        public override string Text { get => val == null ? "" : props.DisplayFormat.FormatType == FormatType.None ? Picker.Text : props.DisplayFormat.Format(val); set => EditValue = value; }
    }

    public class TimeEdit : DateEdit
    {
        public TimeEdit() : this(new RepositoryItemTimeEdit()) { }
        internal TimeEdit(RepositoryItemTimeEdit p) : base(p, true) { }
        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)props;
    }

    public class CheckEdit : BaseEdit
    {
        public CheckEdit() : this(new RepositoryItemCheckEdit()) { }
        internal CheckEdit(RepositoryItemCheckEdit p) : base(p, new CheckBox())
        {
            Box.CheckedChanged += (s, e) => { if (!setting) { RaiseEditValueChanged(); } CheckedChanged?.Invoke(this, e); };
        }
        CheckBox Box => (CheckBox)Inner;
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)props;
        public event EventHandler CheckedChanged;
        protected override void OnUserChange() { }
        public bool Checked { get => Box.Checked; set => Box.Checked = value; }
        public override object EditValue
        {
            get => Checked;
            set => Checked = value is bool b ? b : value is string s ? s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) : value is IConvertible && !(value is DBNull) && Convert.ToDecimal(value) != 0;
        }
        public override string Text { get => Properties.Caption; set => Properties.Caption = value; }
        internal override void ApplyProperties() { Box.Text = Properties.Caption; Box.AutoCheck = !props.ReadOnly; }
    }

    public class PictureEdit : BaseEdit
    {
        public PictureEdit() : base(new RepositoryItem(), new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle }) { }
        PictureBox Box => (PictureBox)Inner;
        public event EventHandler ImageChanged;
        public Image Image { get => Box.Image; set { Box.Image = value; ImageChanged?.Invoke(this, EventArgs.Empty); RaiseEditValueChanged(); } }
        public override object EditValue { get => Image; set => Image = value as Image ?? (value is byte[] b && b.Length > 0 ? Image.FromStream(new System.IO.MemoryStream(b)) : null); }
    }

    // A drop-down list over Properties.DataSource: shows DisplayMember, EditValue is ValueMember.
    public class LookUpEdit : BaseEdit
    {
        object val;
        public LookUpEdit() : this(new RepositoryItemLookUpEdit()) { }
        /// <summary>
        /// A plain drop-down list of display texts stands in for the DevExpress popup, which lists
        /// the Columns as a grid; here Columns only supply the display field when DisplayMember is
        /// empty.
        /// </summary>
        internal LookUpEdit(RepositoryItemLookUpEdit p) : base(p, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList })
        {
            Combo.SelectedIndexChanged += (s, e) =>
            {
                if (setting || Combo.SelectedIndex < 0) return;
                val = RepositoryItemLookUpEdit.Field(((Item)Combo.SelectedItem).Row, Properties.ValueMember);
                IsModified = true;
                RaiseEditValueChanged();
            };
            ApplyProperties();
        }
        ComboBox Combo => (ComboBox)Inner;
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)props;
        protected override void OnUserChange() { }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            setting = true;
            try
            {
                Combo.Items.Clear();
                var l = Properties.List;
                if (l != null) foreach (var r in l) Combo.Items.Add(new Item { Row = r, Text = Convert.ToString(RepositoryItemLookUpEdit.Field(r, Properties.Display)) });
                Select();
            }
            finally { setting = false; }
        }

        new void Select()
        {
            var r = Properties.RowByValue(val);
            Combo.SelectedIndex = r == null ? -1 : Combo.Items.Cast<Item>().ToList().FindIndex(i => i.Row == r);
        }

        class Item
        {
            public object Row;
            public string Text;
            public override string ToString() => Text;
        }

        public override object EditValue
        {
            get => val;
            set
            {
                if (Equals(val, value)) return;
                val = value;
                setting = true;
                try { Select(); } finally { setting = false; }
                RaiseEditValueChanged();
            }
        }
        public override string Text { get => val == null ? "" : Properties.GetDisplayText(val); set { } }
    }
}
