/*
 * The form lists a module's print designs from the DIZAYN table of the chosen database and lets
 * the user preview or print one for a document. Choosing a design builds a DizaynBelge, which
 * loads the design, the document's header row and its line rows once, then lays them out page by
 * page in OnPrintPage. Preview uses PrintPreviewDialog when the printer settings are valid.
 * Otherwise it uses DizaynOnizleme, which shows the pages DizaynBelge.Resimler drew into bitmaps.
 * Printing goes through a PrintDialog and prints only on OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ObredexCommon;
using ObredexCommon.Obredex.Editors;
using ObredexCommon.Obredex.Enums.Design;

namespace ObredexForms
{
    // The print designs (DIZAYN) of a module; previews or prints the chosen design of one document.
    public class FrmListDizaynTip : XtraForm
    {
        readonly Messages Msg = new Messages();
        readonly Moduller modul;
        /// <summary>
        /// refNo stays as text. Belge parses it each time and refuses anything that is not a
        /// positive integer.
        /// </summary>
        readonly string refNo, db;
        readonly GridControl grid = new GridControl { Dock = DockStyle.Fill };
        readonly GridView gv = new GridView();

        // sirketName: the document's database ("" = Islemler.SirketName); dizaynNo: the design to focus ("", "0" = the first).
        public FrmListDizaynTip(Moduller modul, string refNo, string sirketName, string dizaynNo)
        {
            this.modul = modul;
            this.refNo = refNo;
            db = string.IsNullOrEmpty(sirketName) ? Islemler.SirketName : sirketName;
            Text = "Dizayn Listesi - " + modul;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 320);
            // BeginInit and EndInit bracket the column setup, so the view applies it in one go.
            gv.BeginInit();
            grid.MainView = gv;
            gv.OptionsBehavior.Editable = false;
            gv.OptionsView.ColumnAutoWidth = false;
            gv.Columns.Add(new GridColumn { FieldName = "DZNNO", Caption = "No", Visible = true, Width = 60 });
            gv.Columns.Add(new GridColumn { FieldName = "DZNADI", Caption = "Dizayn", Visible = true, Width = 360 });
            gv.EndInit();
            grid.DoubleClick += (s, e) => Onizle();
            // Enter previews, like a double-click, and Escape closes the form.
            grid.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Onizle(); else if (e.KeyCode == Keys.Escape) Close(); };
            var alt = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            var btnOnizle = new SimpleButton { Name = "btnOnizle", Text = "Önizle", Location = new Point(178, 7), Size = new Size(90, 26) };
            var btnYazdir = new SimpleButton { Name = "btnYazdir", Text = "Yazdır", Location = new Point(274, 7), Size = new Size(84, 26) };
            var btnKapat = new SimpleButton { Text = "Kapat", Location = new Point(364, 7), Size = new Size(84, 26), DialogResult = DialogResult.Cancel };
            btnOnizle.Click += (s, e) => Onizle();
            btnYazdir.Click += (s, e) => Yazdir();
            alt.Controls.AddRange(new Control[] { btnOnizle, btnYazdir, btnKapat });
            Controls.Add(grid);
            Controls.Add(alt);
            // Only a Cancel button is set; Enter is handled by the grid's KeyDown instead of an
            // Accept button.
            CancelButton = btnKapat;
            try
            {
                using (var con = new SqlConnection(Islemler.Command.Connection.ConnectionString))
                {
                    var dt = new DataTable();
                    new SqlDataAdapter(Sql.Komut(con, null, "SELECT DZNNO, DZNADI FROM " + db + "..DIZAYN WHERE DZNMODUL=@M ORDER BY DZNNO", "@M", (int)modul)).Fill(dt);
                    grid.DataSource = dt;
                    // FindIndex compares DZNNO as text with dizaynNo, and the row index is used as
                    // the row handle. A miss gives -1 and a match at index 0 needs no change, so
                    // in both cases the first row keeps the focus.
                    int i = dt.Rows.Cast<DataRow>().ToList().FindIndex(r => r["DZNNO"].ToString() == dizaynNo);
                    if (i > 0) gv.FocusedRowHandle = i;
                }
            }
            catch (Exception ex)
            {
                // After an error the form still opens, with an empty list.
                Msg.Hata(ex);
            }
        }

        DizaynBelge Belge()
        {
            // A document that is not saved has no positive reference number, for example "0" or
            // "", so no document is built.
            if (!int.TryParse(refNo, out int r) || r <= 0) { Msg.Mesaj("Yazdırılacak kayıt yok; önce belgeyi kaydediniz.", true); return null; }
            var d = gv.GetDataRow(gv.FocusedRowHandle);
            if (d == null) { Msg.Mesaj("Bir dizayn seçiniz.", true); return null; }
            // The design number is read from the focused row. A missing design or document makes
            // the constructor throw, which the caller reports through Msg.Hata.
            return new DizaynBelge(db, modul, Convert.ToInt32(d["DZNNO"]), r);
        }

        void Onizle()
        {
            try
            {
                var b = Belge();
                if (b == null) return;
                // IsValid is false when the printer in the settings does not exist; the bitmap
                // preview is used then.
                if (b.PrinterSettings.IsValid)
                    using (var d = new PrintPreviewDialog { Document = b, Width = 900, Height = 1000 }) d.ShowDialog(this);
                else
                    using (var f = new DizaynOnizleme(b)) f.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// This method is shared with DizaynOnizleme. The document prints only when the user
        /// confirms the dialog.
        /// </summary>
        internal static void Yazdir(IWin32Window sahip, PrintDocument b)
        {
            using (var d = new PrintDialog { Document = b, UseEXDialog = true })
                if (d.ShowDialog(sahip) == DialogResult.OK) b.Print();
        }

        void Yazdir()
        {
            try
            {
                var b = Belge();
                if (b != null) Yazdir(this, b);
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }
    }

    // One document (FATFIS/FATHAR, STKFIS/STKHAR or CARFIS/CARHAR) laid out by a design: its title, the header
    // fields (DZNUST "Label=FIELD;..."), the line columns (DZNSATIR "Caption=FIELD=width;...", widths in 1/100 inch)
    // and the footer fields (DZNALT). Sayfalar holds the text drawn on each page.
    public class DizaynBelge : PrintDocument
    {
        /// <summary>
        /// Holds one list per page, containing every string passed to Yaz in drawing order.
        /// OnBeginPrint clears it, so after a run it describes that run only.
        /// </summary>
        public readonly List<List<string>> Sayfalar = new List<List<string>>();
        readonly string baslik;
        /// <summary>
        /// Each entry is one ';'-separated design item split at '='. ust and alt entries are
        /// [label, field], and sutunlar entries are [caption, field, width].
        /// </summary>
        readonly List<string[]> ust, sutunlar, alt;
        readonly DataRow fis;
        readonly DataTable satirlar;
        /// <summary>
        /// Index of the next line row to draw. It carries across OnPrintPage calls, which is how
        /// each page continues where the previous one stopped.
        /// </summary>
        int sira;

        public DizaynBelge(string db, Moduller modul, int dizaynNo, int refNo)
        {
            // Picks the table prefix: FaturaMaster gives FAT, StokMaster gives STK, and any other
            // module gives CAR, so the tables read are, for example, FATFIS and FATHAR.
            string t = modul == Moduller.FaturaMaster ? "FAT" : modul == Moduller.StokMaster ? "STK" : "CAR";
            using (var con = new SqlConnection(Islemler.Command.Connection.ConnectionString))
            {
                // Every query here takes a single @P parameter and shares the one connection.
                DataTable Oku(string sql, object p) { var dt = new DataTable(); new SqlDataAdapter(Sql.Komut(con, null, sql, "@P", p)).Fill(dt); return dt; }
                var d = Oku("SELECT DZNBASLIK, DZNUST, DZNSATIR, DZNALT FROM " + db + "..DIZAYN WHERE DZNNO=@P", dizaynNo).Rows.Cast<DataRow>().FirstOrDefault()
                    ?? throw new InvalidOperationException("Dizayn bulunamadı: " + dizaynNo);
                fis = Oku("SELECT * FROM " + db + ".." + t + "FIS WHERE " + t + "FISREFNO=@P", refNo).Rows.Cast<DataRow>().FirstOrDefault()
                    ?? throw new InvalidOperationException("Kayıt bulunamadı: " + refNo);
                satirlar = Oku("SELECT * FROM " + db + ".." + t + "HAR WHERE " + t + "HARREFNO=@P", refNo);
                baslik = d[0].ToString();
                // Empty items are dropped, so a trailing ';' is harmless. For example,
                // "No=A;Date=B;" gives two pairs.
                List<string[]> Alanlar(object s) => s.ToString().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split('=')).ToList();
                ust = Alanlar(d[1]); sutunlar = Alanlar(d[2]); alt = Alanlar(d[3]);
            }
            // DocumentName, for example the design title followed by the reference number, also
            // titles the bitmap preview.
            DocumentName = baslik + " " + refNo;
        }

        static string Deger(DataRow r, string alan)
        {
            // A field the table lacks, or a null value, prints as empty, so a design that names a
            // wrong field does not fail.
            if (!r.Table.Columns.Contains(alan) || r[alan] is DBNull) return "";
            var v = r[alan];
            // Decimals print with two decimals and group separators (N2) in the current culture.
            // Dates print as day.month.year, or as empty for the year 1900 or earlier. Anything
            // else prints trimmed.
            return v is decimal m ? m.ToString("N2") : v is DateTime t ? (t.Year <= 1900 ? "" : t.ToString("dd.MM.yyyy")) : v.ToString().Trim();
        }

        /// <summary>
        /// Decimal and int columns are right-aligned in the line table; a missing field counts as
        /// not numeric.
        /// </summary>
        static bool Sayi(DataTable t, string alan) => t.Columns.Contains(alan) && (t.Columns[alan].DataType == typeof(decimal) || t.Columns[alan].DataType == typeof(int));

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // Resetting sira and Sayfalar makes each print or preview run start again from the
            // first line and the first page.
            sira = 0;
            Sayfalar.Clear();
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            var g = e.Graphics;
            var m = e.MarginBounds;
            var yazilan = new List<string>();
            Sayfalar.Add(yazilan);
            using (var fBaslik = new Font("Arial", 14, FontStyle.Bold))
            using (var fKalin = new Font("Arial", 9, FontStyle.Bold))
            using (var fNormal = new Font("Arial", 9))
            {
                // h is the height of one text line plus 4 units of spacing; y moves down by h
                // after each header item and each line row.
                float y = m.Top, h = fNormal.GetHeight(g) + 4;
                void Yaz(string s, Font f, float x, float w, StringAlignment hiza)
                {
                    // Text is inset 3 units on each side of its cell, kept on one line, and cut
                    // with an ellipsis when it does not fit.
                    g.DrawString(s, f, Brushes.Black, new RectangleF(x + 3, y, w - 6, f.GetHeight(g) + 2), new StringFormat { Alignment = hiza, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap });
                    yazilan.Add(s);
                }
                // The title and header fields are drawn while sira is still 0, that is, before any
                // line row has been printed.
                if (sira == 0)
                {
                    Yaz(baslik, fBaslik, m.Left, m.Width, StringAlignment.Center);
                    y += fBaslik.GetHeight(g) + 12;
                    foreach (var a in ust)
                    {
                        Yaz(a[0], fKalin, m.Left, 150, StringAlignment.Near);
                        Yaz(Deger(fis, a[1]), fNormal, m.Left + 150, m.Width - 150, StringAlignment.Near);
                        y += h;
                    }
                    y += 10;
                }
                float x = m.Left;
                // Column headings repeat on every page. float.Parse reads each width in the
                // current culture, so widths 100, 250 and 80 put the columns at Left, Left + 100
                // and Left + 350.
                foreach (var s in sutunlar) { float w = float.Parse(s[2]); Yaz(s[0], fKalin, x, w, Sayi(satirlar, s[1]) ? StringAlignment.Far : StringAlignment.Near); x += w; }
                y += h;
                // The rule under the headings runs only as wide as the column widths add up to.
                g.DrawLine(Pens.Black, m.Left, y - 2, x, y - 2);
                // Rows are drawn while one more fits above the bottom margin, and sira keeps its
                // value for the next page.
                for (; sira < satirlar.Rows.Count && y + h <= m.Bottom; sira++, y += h)
                {
                    x = m.Left;
                    foreach (var s in sutunlar) { float w = float.Parse(s[2]); Yaz(Deger(satirlar.Rows[sira], s[1]), fNormal, x, w, Sayi(satirlar, s[1]) ? StringAlignment.Far : StringAlignment.Near); x += w; }
                }
                // Another page is needed while lines remain, or while the footer (10 units plus
                // one line per item) would cross the bottom margin. For example, with 3 footer
                // items and h = 18, the footer needs 64 units below y. In that case the next page
                // holds only the headings and the footer.
                e.HasMorePages = sira < satirlar.Rows.Count || y + 10 + alt.Count * h > m.Bottom;
                if (!e.HasMorePages)
                {
                    g.DrawLine(Pens.Black, m.Left, y + 4, m.Right, y + 4);
                    y += 10;
                    foreach (var a in alt)
                    {
                        // Footer labels sit in a 180-unit cell starting 330 units left of the
                        // right margin, with the values right-aligned in the last 150 units.
                        Yaz(a[0], fKalin, m.Right - 330, 180, StringAlignment.Near);
                        Yaz(Deger(fis, a[1]), fNormal, m.Right - 150, 150, StringAlignment.Far);
                        y += h;
                    }
                }
                // The page number goes just below the bottom margin, using the count of pages
                // drawn so far in this run.
                y = m.Bottom + 6;
                Yaz("Sayfa " + Sayfalar.Count, fNormal, m.Left, m.Width, StringAlignment.Far);
            }
        }

        // The pages drawn into bitmaps at 100 dpi (A4, 1/2 inch margins), for a preview without a printer.
        internal List<Bitmap> Resimler()
        {
            var l = new List<Bitmap>();
            // The print hooks are called directly, in the order a real print uses, so the paging
            // state is reset before the first page.
            OnBeginPrint(new PrintEventArgs());
            PrintPageEventArgs e;
            do
            {
                // At 100 dpi, a bitmap of 827 by 1169 pixels matches the page bounds given below
                // in hundredths of an inch, and the margin rectangle leaves 50 on each side.
                var b = new Bitmap(827, 1169);
                b.SetResolution(100, 100);
                using (var g = Graphics.FromImage(b))
                {
                    g.Clear(Color.White);
                    e = new PrintPageEventArgs(g, new Rectangle(50, 50, 727, 1069), new Rectangle(0, 0, 827, 1169), null);
                    OnPrintPage(e);
                }
                l.Add(b);
            } while (e.HasMorePages && l.Count < 500);
            OnEndPrint(new PrintEventArgs());
            return l;
        }
    }

    // Print preview when no printer is installed (PrintPreviewDialog needs one): the document's pages one under another.
    public class DizaynOnizleme : XtraForm
    {
        /// <summary>
        /// Keeps the previewed document so it can be printed from this form.
        /// </summary>
        public PrintDocument Document { get; }

        public DizaynOnizleme(DizaynBelge belge)
        {
            Document = belge;
            Text = "Baskı Önizleme - " + belge.DocumentName;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(880, 900);
            var sayfalar = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.DimGray };
            // All pages are rendered up front, in the constructor. Each becomes a PictureBox of
            // its own size, stacked vertically in a scrolling panel.
            foreach (var b in belge.Resimler())
                sayfalar.Controls.Add(new PictureBox { Image = b, Size = b.Size, Margin = new Padding(16, 10, 10, 10) });
            var ust = new Panel { Dock = DockStyle.Top, Height = 36 };
            var btnYazdir = new SimpleButton { Text = "Yazdır", Location = new Point(8, 5), Size = new Size(84, 26) };
            var btnKapat = new SimpleButton { Text = "Kapat", Location = new Point(98, 5), Size = new Size(84, 26), DialogResult = DialogResult.Cancel };
            // Print errors are shown in a message, and the preview stays open.
            btnYazdir.Click += (s, e) => { try { FrmListDizaynTip.Yazdir(this, belge); } catch (Exception ex) { new Messages().Hata(ex); } };
            // The page count label reads the number of picture boxes, one for each rendered page.
            ust.Controls.AddRange(new Control[] { btnYazdir, btnKapat, new LabelControl { Text = (sayfalar.Controls.Count) + " sayfa", Location = new Point(196, 11) } });
            Controls.Add(sayfalar);
            Controls.Add(ust);
            CancelButton = btnKapat;
        }
    }
}
