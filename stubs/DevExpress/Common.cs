// Stand-in for DevExpress WinForms: shared utility types (DevExpress.Utils, DevExpress.Data,
// LookAndFeel) and the namespaces the code imports. Look-only properties do nothing.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum ToolTipAnchor { Default, Object, Cursor }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        public string Format(object v)
        {
            if (v == null || v is DBNull) return "";
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString) || !(v is IFormattable f)) return Convert.ToString(v);
            return FormatString.Contains("{") ? string.Format(FormatString, v) : f.ToString(FormatString, null);
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        internal readonly Keys Key;
    }

    public class SuperToolTip { }

    public class ImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
    }
}

namespace DevExpress.LookAndFeel
{
    public static class DXSkinColors
    {
        public static class FillColors
        {
            /// <summary>
            /// A fixed colour in this stub; in DevExpress the Danger fill colour comes from the
            /// active skin and changes with it.
            /// </summary>
            public static Color Danger => Color.FromArgb(230, 80, 80);
        }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Count }

    public class RowDeletedEventArgs : EventArgs
    {
        public RowDeletedEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
    }

    public delegate void RowDeletedEventHandler(object sender, RowDeletedEventArgs e);
}

namespace DevExpress.Data.Mask
{
    public class NumericMaskManager { }
    public class DateTimeMaskManager { }
}

// Namespaces the code imports without using a type from them.
namespace DevExpress.Skins { internal class Ns { } }
namespace DevExpress.Utils.Menu { internal class Ns { } }
namespace DevExpress.Utils.Drawing { internal class Ns { } }
namespace DevExpress.Utils.Serializing { internal class Ns { } }
namespace DevExpress.XtraPrinting { internal class Ns { } }
namespace DevExpress.XtraTabbedMdi { internal class Ns { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal class Ns { } }
namespace DevExpress.XtraEditors.Filtering { internal class Ns { } }
namespace DevExpress.XtraGrid.Views.Layout { internal class Ns { } }
namespace DevExpress.XtraGrid.Views.BandedGrid { internal class Ns { } }
namespace DevExpress.XtraGrid.Repository { internal class Ns { } }
namespace DevExpress.XtraGrid.Controls { internal class Ns { } }
namespace DevExpress.XtraBars.Docking2010.Customization { internal class Ns { } }

namespace DevExpress
{
    // A list that tells its owner when it changes (buttons, columns, bars, items, ...).
    public class DxCollection<T> : Collection<T>
    {
        internal event Action Changed;
        public void AddRange(T[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }
}
