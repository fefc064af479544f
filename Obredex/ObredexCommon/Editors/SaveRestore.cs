/*
 * Keeps a grid view's column widths, visibility and order in a small XML file per user and key.
 * EventObject loads the file when a view is registered and saves it back when the view's form
 * closes. A static table remembers each registered view, so the close handler is hooked only once
 * per view. The one-element array shared with that handler lets a later registration change which
 * file it writes.
 */
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using DevExpress.XtraGrid.Views.Grid;

namespace ObredexCommon.Obredex.Editors
{
    /// <summary>A grid view's column layout per user: LayoutPath\KulKod\key.xml.</summary>
    public class SaveRestore
    {
        readonly string klasor;
        // The file each registered view saves to; a view registered again under another key saves there.
        static readonly ConditionalWeakTable<GridView, string[]> kayitli = new ConditionalWeakTable<GridView, string[]>();

        public SaveRestore(string layoutPath, string kulKod)
        {
            // A null layout path or user code counts as empty, so the folder may resolve relative
            // to the working directory.
            klasor = Path.Combine(layoutPath ?? "", kulKod ?? "");
        }

        /// <summary>Restores the layout saved under key and saves it when the grid's form closes.</summary>
        public void EventObject(GridView view, string key)
        {
            string dosya = Path.Combine(klasor, key + ".xml");
            if (File.Exists(dosya)) Yukle(view, XElement.Load(dosya));
            // For a view already registered, only the target file changes and no second handler is
            // added. The closure below reads d[0] only when the form closes.
            if (kayitli.TryGetValue(view, out var d)) { d[0] = dosya; return; }
            d = new[] { dosya };
            kayitli.Add(view, d);
            // A grid not yet placed on a form gets no close handler, so its layout is loaded but
            // never saved.
            var form = view.GridControl?.FindForm();
            if (form != null) form.FormClosed += (s, e) => Kaydet(view, d[0]);
        }

        static void Kaydet(GridView view, string dosya)
        {
            // Creates the user's folder on the first save. An existing file is overwritten.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dosya)));
            new XElement("Layout", view.Columns.Select(c => new XElement("Column",
                new XAttribute("FieldName", c.FieldName ?? ""), new XAttribute("Visible", c.Visible),
                new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width)))).Save(dosya);
        }

        static void Yukle(GridView view, XElement x)
        {
            // Saved columns whose field name is not in the view are skipped.
            var kolonlar = x.Elements("Column").Select(e => new { c = view.Columns[(string)e.Attribute("FieldName")], e })
                .Where(k => k.c != null).ToList();
            foreach (var k in kolonlar)
            {
                k.c.Width = (int)k.e.Attribute("Width");
                k.c.Visible = (bool)k.e.Attribute("Visible");
            }
            // Visible indexes are set in ascending saved order so each column lands at its place:
            // with saved indexes 0, 1 and 2 applied in that order, the same sequence is rebuilt.
            foreach (var k in kolonlar.Where(k => k.c.Visible).OrderBy(k => (int)k.e.Attribute("VisibleIndex")))
                k.c.VisibleIndex = (int)k.e.Attribute("VisibleIndex");
        }
    }
}
