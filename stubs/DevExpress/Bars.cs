// Stand-in for DevExpress WinForms: bars, ribbon, popup menu and docking (DevExpress.XtraBars)
// and tabs (DevExpress.XtraTab). Bar items show as ToolStrip items and raise ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemPaintStyle { Standard, Caption, CaptionGlyph }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4 }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        internal readonly Keys Key;
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        /// <summary>
        /// The defines argument is ignored in this stub, so the paint style always applies, while
        /// DevExpress uses a link setting only when its flag is set in defines.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines defines, BarItem item, BarItemPaintStyle paintStyle) { Item = item; PaintStyle = paintStyle; }
        /// <summary>
        /// The caption, visible, mostRecentlyUsed, width and keyTip arguments are dropped in this
        /// stub, whereas DevExpress applies those named in defines to the link.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines defines, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, object keyTip, BarItemPaintStyle paintStyle)
        { Item = item; BeginGroup = beginGroup; PaintStyle = paintStyle; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public BarItemPaintStyle PaintStyle { get; } = BarItemPaintStyle.CaptionGlyph;
    }

    public class LinksInfo : DxCollection<LinkPersistInfo>
    {
        public void Add(BarItem item) => Add(new LinkPersistInfo(item));
        public void Add(BarItem item, bool beginGroup) => Add(new LinkPersistInfo(item, beginGroup));
    }

    // A bar item; each place that shows it (bar, ribbon group, popup menu) gets a ToolStripItem.
    public class BarItem : Component
    {
        string caption = "";
        bool enabled = true;
        BarItemVisibility vis;
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();
        public string Name { get; set; }
        public int Id { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; Update(); } }
        public bool Enabled { get => enabled; set { enabled = value; Update(); } }
        public BarItemVisibility Visibility { get => vis; set { vis = value; Update(); } }
        public BarShortcut ItemShortcut { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public event ItemClickEventHandler ItemClick;

        internal void PerformClick()
        {
            if (enabled && vis != BarItemVisibility.Never) ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        void Update()
        {
            foreach (var v in Views) Apply(v);
        }

        void Apply(ToolStripItem t)
        {
            t.Text = caption;
            t.Enabled = enabled;
            t.Visible = vis != BarItemVisibility.Never && vis != BarItemVisibility.OnlyInCustomizing;
        }

        internal virtual ToolStripItem CreateView(bool inMenu)
        {
            ToolStripItem t = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            // The image is read only when the view is created, so a later ImageOptions change
            // never reaches an existing view in this stub, unlike DevExpress, which repaints the
            // link.
            t.Image = ImageOptions.Image;
            t.Click += (s, e) => PerformClick();
            return Track(t);
        }

        internal ToolStripItem Track(ToolStripItem t)
        {
            Views.Add(t);
            t.Disposed += (s, e) => Views.Remove(t);
            Apply(t);
            return t;
        }

        internal bool Hidden => vis == BarItemVisibility.Never;
    }

    public class BarButtonItem : BarItem { }

    public class BarLargeButtonItem : BarButtonItem { }

    public class BarHeaderItem : BarItem
    {
        internal override ToolStripItem CreateView(bool inMenu) => Track(new ToolStripLabel { Font = new Font(SystemFonts.MenuFont, FontStyle.Bold), ForeColor = SystemColors.GrayText });
    }

    public class BarSubItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

        internal override ToolStripItem CreateView(bool inMenu)
        {
            ToolStripDropDownItem t = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            t.Image = ImageOptions.Image;
            t.DropDownOpening += (s, e) => { t.DropDownItems.Clear(); BarManager.Fill(t.DropDownItems, LinksPersistInfo, true); };
            t.DropDownItems.Add(new ToolStripMenuItem());
            return Track(t);
        }
    }

    /// <summary>
    /// Only stored in this stub: Build never reads these options, so a bar never takes a whole row
    /// or wraps onto several lines as it would in DevExpress.
    /// </summary>
    public class OptionsBar
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
        public bool DrawDragBorder { get; set; } = true;
    }

    public class Bar
    {
        internal BarManager Manager;
        internal ToolStrip Strip;
        public Bar() { LinksPersistInfo.Changed += () => Manager?.Build(); }
        public string BarName { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// DockCol and DockRow are ignored here; bars stack in the order of the Bars collection
        /// instead of being placed by row and column as in DevExpress.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
        public OptionsBar OptionsBar { get; } = new OptionsBar();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        bool visible = true;
        public bool Visible { get => visible; set { visible = value; Manager?.Build(); } }
    }

    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }
        public BarDockControl() { SetStyle(ControlStyles.Selectable, false); }
    }

    public class StandaloneBarDockControl : BarDockControl { }

    // Shows each bar's links as a ToolStrip in its dock control and presses items whose
    // ItemShortcut is typed on the form.
    public class BarManager : Component, ISupportInitialize
    {
        Control form;
        bool inited = true;
        public BarManager() { Bars.Changed += Build; }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public DxCollection<Bar> Bars { get; } = new DxCollection<Bar>();
        public DxCollection<BarItem> Items { get; } = new DxCollection<BarItem>();
        public DxCollection<BarDockControl> DockControls { get; } = new DxCollection<BarDockControl>();
        public int MaxItemId { get; set; }
        public Control Form
        {
            get => form;
            set
            {
                form = value;
                if (form is Form f) { f.KeyPreview = true; f.KeyDown += FormKeyDown; }
                Build();
            }
        }
        public void BeginInit() => inited = false;
        public void EndInit() { inited = true; Build(); }

        void FormKeyDown(object s, KeyEventArgs e)
        {
            var item = Items.FirstOrDefault(i => i.ItemShortcut != null && i.ItemShortcut.Key != Keys.None && i.ItemShortcut.Key == e.KeyData && i.Enabled && !i.Hidden);
            if (item == null) return;
            e.Handled = e.SuppressKeyPress = true;
            item.PerformClick();
        }

        internal static void Fill(ToolStripItemCollection items, IEnumerable<LinkPersistInfo> links, bool inMenu)
        {
            foreach (var l in links)
            {
                if (l.Item == null) continue;
                if (l.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                var t = l.Item.CreateView(inMenu);
                t.DisplayStyle = l.PaintStyle == BarItemPaintStyle.Caption || t.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
                items.Add(t);
            }
        }

        internal void Build()
        {
            if (!inited || form == null) return;
            foreach (var b in Bars)
            {
                b.Manager = this;
                Control host = b.DockStyle == BarDockStyle.Standalone ? b.StandaloneBarDockControl
                    : DockControls.FirstOrDefault(d => d.Dock == (b.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : b.DockStyle == BarDockStyle.Left ? DockStyle.Left : b.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top) && !(d is StandaloneBarDockControl));
                if (b.Strip == null)
                {
                    b.Strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, RenderMode = ToolStripRenderMode.System, Stretch = true };
                    (host ?? form).Controls.Add(b.Strip);
                    if (host == null) b.Strip.SendToBack();
                }
                foreach (ToolStripItem t in b.Strip.Items.Cast<ToolStripItem>().ToList()) t.Dispose();
                b.Strip.Items.Clear();
                Fill(b.Strip.Items, b.LinksPersistInfo, false);
                b.Strip.Visible = b.Visible;
                if (host != null) host.Height = Bars.Where(x => x.Strip?.Parent == host && x.Visible).Sum(x => x.Strip.Height);
            }
        }
    }

    // A context menu of item links shown at a screen point.
    public class PopupMenu : Component
    {
        public PopupMenu() { }
        public PopupMenu(IContainer container) { container?.Add(this); }
        public BarManager Manager { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public string Name { get; set; }
        ContextMenuStrip shown;
        public bool Opened => shown != null && !shown.IsDisposed && shown.Visible;
        public void ShowPopup(Point screenPoint)
        {
            var m = shown = new ContextMenuStrip();
            BarManager.Fill(m.Items, LinksPersistInfo, true);
            m.Closed += (s, e) => m.BeginInvoke(new Action(m.Dispose));
            m.Show(screenPoint);
        }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }
        public DockManager(IContainer container) { container?.Add(this); }
        /// <summary>
        /// Setting Form has no effect in this stub, and no dock panels are ever created, unlike
        /// DevExpress, whose dock manager hosts its panels on that form.
        /// </summary>
        public ContainerControl Form { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    public class BaseButtonEventArgs : EventArgs
    {
        public BaseButtonEventArgs(XtraEditors.ButtonPanel.IBaseButton button) { Button = button; }
        public XtraEditors.ButtonPanel.IBaseButton Button { get; }
    }

    public delegate void BaseButtonEventHandler(object sender, BaseButtonEventArgs e);
}

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraEditors.XtraForm
    {
        public RibbonControl Ribbon { get; set; }
    }

    public class RibbonPageGroup : Component
    {
        public string Name { get; set; }
        /// <summary>
        /// The group caption is never shown in this stub; groups are divided only by a separator,
        /// whereas a DevExpress ribbon draws each group's text under its items.
        /// </summary>
        public string Text { get; set; }
        public LinksInfo ItemLinks { get; } = new LinksInfo();
    }

    public class RibbonPage : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Changing Visible does not rebuild the tabs in this stub; only a change to Pages, EndInit
        /// or handle creation does, while DevExpress hides the page at once.
        /// </summary>
        public bool Visible { get; set; } = true;
        public DxCollection<RibbonPageGroup> Groups { get; } = new DxCollection<RibbonPageGroup>();
    }

    // The pages as tabs; each tab is a ToolStrip of its groups' item links.
    public class RibbonControl : Control, ISupportInitialize
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 80;
            Controls.Add(tabs);
            Pages.Changed += Build;
        }
        public DxCollection<BarItem> Items { get; } = new DxCollection<BarItem>();
        public DxCollection<RibbonPage> Pages { get; } = new DxCollection<RibbonPage>();
        public int MaxItemId { get; set; }
        public void BeginInit() { }
        public void EndInit() => Build();
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Build(); }

        void Build()
        {
            foreach (TabPage tp in tabs.TabPages.Cast<TabPage>().ToList()) tp.Dispose();
            tabs.TabPages.Clear();
            foreach (var p in Pages.Where(p => p.Visible))
            {
                var tp = new TabPage(p.Text);
                var strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(24, 24) };
                foreach (var g in p.Groups)
                {
                    if (strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                    BarManager.Fill(strip.Items, g.ItemLinks, false);
                }
                foreach (ToolStripItem t in strip.Items) if (t.Image != null) t.TextImageRelation = TextImageRelation.ImageAboveText;
                tp.Controls.Add(strip);
                tabs.TabPages.Add(tp);
            }
        }
    }
}

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPage : TabPage
    {
        internal XtraTabControl Owner;
        internal int Order;
        bool visible = true;
        /// <summary>
        /// Neither the image nor the appearance is drawn on the tab header in this stub, unlike
        /// DevExpress, which shows both on the page header.
        /// </summary>
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool PageVisible
        {
            get => visible;
            set
            {
                if (visible == value) return;
                visible = value;
                Owner?.ShowPage(this, value);
            }
        }
    }

    // TabControl whose pages can be hidden (PageVisible) and that raises SelectedPageChanged.
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        readonly List<XtraTabPage> all = new List<XtraTabPage>();
        XtraTabPage prev;
        public void BeginInit() { }
        public void EndInit() { }
        public event TabPageChangedEventHandler SelectedPageChanged;
        public XtraTabPage SelectedTabPage { get => SelectedTab as XtraTabPage; set => SelectedTab = value; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XtraTabPage p && !all.Contains(p)) { p.Owner = this; p.Order = all.Count; all.Add(p); }
            if (prev == null) prev = SelectedTabPage;
        }

        internal void ShowPage(XtraTabPage p, bool show)
        {
            // A hidden page is taken out of TabPages here, so it is missing when TabPages is
            // enumerated, while DevExpress keeps hidden pages in its TabPages collection.
            if (!show) { TabPages.Remove(p); return; }
            int i = TabPages.Cast<TabPage>().Count(t => t is XtraTabPage x && x.Order < p.Order);
            TabPages.Insert(i, p);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var cur = SelectedTabPage;
            if (cur == prev) return;
            var old = prev;
            prev = cur;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(old, cur));
        }
    }
}
