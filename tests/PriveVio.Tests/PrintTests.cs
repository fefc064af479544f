/*
 * Drives invoice forms end to end on saved demo invoices. Fatura builds an invoice whose header
 * totals equal the sums of its lines, and Demo.Kaydet saves it and returns the document number and
 * reference that the checks look up. Modalda reaches inside modal windows: a timer polls the open
 * forms while the call that opened the window is blocked, runs the check on the matching window
 * and closes it. Grid builds a bare grid form over a DataTable, so export and import run without
 * the invoice form. The e-invoice check sends to a local Uyumsoft service and points SFatura at
 * it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ObredexCommon;
using ObredexCommon.Obredex.Data.Eta.Manage;
using ObredexCommon.Obredex.Data.Eta.Models;
using ObredexCommon.Obredex.Enums;
using ObredexEntegratorUyumsoft;
using ObredexForms;
using Xunit;

namespace PriveVio.Tests
{
    // Printing, record history, export/import, the invoice list and sending e-invoices.
    public class PrintTests
    {

        // A sales invoice to customer 120.001 with n stock lines (STK1.., quantity i, price 10, VAT 20%) whose totals add up.
        static ModelFaturaGrup.FATFIS Fatura(int n, string vkn = "0680012345")
        {
            // Only the fields below are set on the object from Demo.Bos; the checks read no other
            // fields.
            var f = Demo.Bos<ModelFaturaGrup.FATFIS>();
            f.FATFISTIPI = 2; f.FATFISGCFLAG = 2; f.FATFISKAYNAK = 3; f.FATFISTAR = new DateTime(2026, 3, 2); f.FATFISCARKOD = "120.001";
            f.FATFISCARUNVAN = "ANADOLU GIDA TİC. LTD. ŞTİ."; f.FATFISVERHESNO = vkn; f.FATFISVERDAIRE = "KADIKÖY";
            f.FATHAREKET = Enumerable.Range(1, n).Select(i =>
            {
                var h = Demo.Bos<ModelFaturaGrup.FATHAR>();
                h.FATHARTIPI = 2; h.FATHARKODTIP = 1; h.FATHARSTKKOD = "STK" + i; h.FATHARSTKCINS = "Ürün " + i; h.FATHARSTKBRM = "ADET";
                // For line i = 3: quantity 3 at price 10 gives amount and VAT base 30.
                h.FATHARMIKTAR = i; h.FATHARFIYAT = h.FATHARNETFIYAT = 10; h.FATHARTUTAR = h.FATHARNETTUTAR = h.FATHARKDVMATRAH = i * 10m;
                h.FATHARKDVYUZ = 20; h.FATHARKDVTUTAR = i * 2m; h.FATHARTOPLAMTUT = i * 12m;
                return h;
            }).ToList();
            // Header totals are the sums of the lines: for n = 3 the base is 10 + 20 + 30 = 60,
            // the VAT is 12 and the grand total 72.
            f.FATFISKDVMATRAHI = f.FATHAREKET.Sum(h => h.FATHARKDVMATRAH); f.FATFISKDVTUTARI = f.FATHAREKET.Sum(h => h.FATHARKDVTUTAR);
            f.FATFISGENTOPLAM = f.FATFISKDVMATRAHI + f.FATFISKDVTUTARI;
            return f;
        }

        // Runs ac, which opens a modal window; once a window of type T shows, isle runs on it, which is then closed.
        static void Modalda<T>(Action ac, Action<T> isle, Func<T, bool> hangisi = null) where T : Form
        {
            // An exception thrown inside the tick handler is kept here and rethrown after ac
            // returns, so a failing check inside the modal window fails the test instead of being
            // lost in the message loop.
            Exception hata = null;
            // This is the Windows Forms timer, which ticks on the UI thread through the message
            // loop that the modal window itself pumps, so ticks arrive while ac is blocked.
            using (var t = new Timer { Interval = 100 })
            {
                t.Tick += (s, e) =>
                {
                    // Only visible forms of type T that pass hangisi count; with T as Form,
                    // hangisi is what keeps the form that opened the dialog from being taken.
                    var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && (hangisi == null || hangisi(x)));
                    if (f == null) return;
                    // The timer stops before isle runs, so a later tick cannot start isle a second
                    // time while it pumps messages.
                    t.Stop();
                    try { isle(f); } catch (Exception ex) { hata = ex; }
                    // If isle set a DialogResult, the modal loop ends by itself; otherwise Close
                    // ends it so ac can return.
                    if (f.DialogResult == DialogResult.None) f.Close();
                };
                t.Start();
                ac();
            }
            if (hata != null) throw hata;
        }

        [Fact]
        public void PrintPreviewPagesCarryTheInvoiceNumberAndItsLines()
        {
            Demo.Ayarla(fresh: true);
            // Seventy lines overflow one page, so the preview is expected to have two.
            var s = Demo.Kaydet(Fatura(70));
            List<List<string>> sayfalar = null;
            using (var frm = new FrmListDizaynTip(ObredexCommon.Obredex.Enums.Design.Moduller.FaturaMaster, s.RefNo.ToString(), "", "0"))
            {
                frm.Show();
                Modalda<Form>(() => Demo.Bul<SimpleButton>(frm, "btnOnizle").PerformClick(), f =>
                {
                    // Pending messages are pumped before the document's pages are read.
                    Application.DoEvents();
                    // Both preview window types must hold a DizaynBelge, whose Sayfalar gives each
                    // page as a list of strings.
                    sayfalar = ((DizaynBelge)(f is DizaynOnizleme o ? o.Document : ((PrintPreviewDialog)f).Document)).Sayfalar.ToList();
                }, f => f is DizaynOnizleme || f is PrintPreviewDialog);
            }
            Assert.Equal(2, sayfalar.Count);
            Assert.Contains("FATURA", sayfalar[0]);
            Assert.Contains(s.EvrakNo, sayfalar[0]);
            // The document number is on page one only.
            Assert.DoesNotContain(s.EvrakNo, sayfalar[1]);
            var kodlar = sayfalar.SelectMany(p => p).Where(x => x.StartsWith("STK")).ToList();
            // Every code from STK1 to STK70 appears exactly once and in order across both pages,
            // so no line is lost or repeated at the break.
            Assert.Equal(Enumerable.Range(1, 70).Select(i => "STK" + i), kodlar);
            // 700 is the last line's amount (70 × 10), and 70 × 71 / 2 × 12 = 29,820 is the grand
            // total, both formatted N2 in the current culture.
            Assert.Contains(700m.ToString("N2"), sayfalar[1]);
            Assert.Contains((70 * 71 / 2 * 12m).ToString("N2"), sayfalar[1]);
            Assert.Contains("Sayfa 2", sayfalar[1]);
        }

        [Fact]
        public void RecordHistoryShowsWhoSavedAndWhoChangedTheInvoice()
        {
            Demo.Ayarla(fresh: true);
            var f = Fatura(1);
            // The reference is written back into f, so the later save as SATIS changes this record
            // and does not add a new one.
            f.FATFISREFNO = Demo.Kaydet(f, "ADMIN").RefNo;
            using (var frm = new FrmKayitBilgi(Moduller.Fatura, f.FATFISREFNO, ""))
            {
                // After one save, lbl0 shows the saving user, lbl1 starts with today's date and
                // lbl2 is still empty.
                Assert.Equal("ADMIN - Yönetici", Demo.Bul<LabelControl>(frm, "lbl0").Text);
                Assert.StartsWith(DateTime.Today.ToString("dd.MM.yyyy"), Demo.Bul<LabelControl>(frm, "lbl1").Text);
                Assert.Equal("", Demo.Bul<LabelControl>(frm, "lbl2").Text);
            }
            Demo.Kaydet(f, "SATIS");
            using (var frm = new FrmKayitBilgi(Moduller.Fatura, f.FATFISREFNO, ""))
            {
                // After the second save the first user is kept, lbl2 names the user who changed
                // the record and lbl3 holds the change date.
                Assert.Equal("ADMIN - Yönetici", Demo.Bul<LabelControl>(frm, "lbl0").Text);
                Assert.Equal("SATIS - Satış Temsilcisi", Demo.Bul<LabelControl>(frm, "lbl2").Text);
                Assert.StartsWith(DateTime.Today.ToString("dd.MM.yyyy"), Demo.Bul<LabelControl>(frm, "lbl3").Text);
            }
        }

        // A form with a grid of invoice lines over dt, as FrmFatura's line grid (one column hidden).
        static Form Grid(DataTable dt)
        {
            var g = new GridControl();
            var v = new GridView();
            g.MainView = v;
            v.Columns.Add(new GridColumn { FieldName = "FATHARSTKKOD", Caption = "Stok Kodu", Visible = true });
            v.Columns.Add(new GridColumn { FieldName = "FATHARMIKTAR", Caption = "Miktar", Visible = true });
            v.Columns.Add(new GridColumn { FieldName = "FATHARTAR", Caption = "Tarih", Visible = true });
            // The hidden FATHARSIRANO column is what separates the visible-only export from the
            // all-columns export.
            v.Columns.Add(new GridColumn { FieldName = "FATHARSIRANO", Caption = "Sıra", Visible = false });
            g.DataSource = dt;
            var f = new Form { Controls = { g } };
            f.Show();
            return f;
        }

        [Fact]
        public void ExportedLinesComeBackByImport()
        {
            var dt = new DataTable();
            dt.Columns.Add("FATHARSTKKOD", typeof(string)); dt.Columns.Add("FATHARMIKTAR", typeof(decimal));
            dt.Columns.Add("FATHARTAR", typeof(DateTime)); dt.Columns.Add("FATHARSIRANO", typeof(int));
            dt.Rows.Add("STK001", 2.5m, new DateTime(2026, 3, 2), 1);
            dt.Rows.Add("HZM001", 1m, new DateTime(1900, 1, 1), 2);
            // Clone copies the columns but no rows; a fresh clone is taken on each pass, so each
            // import starts empty.
            var bos = dt.Clone();
            // A unique temporary .xlsx name keeps parallel runs apart, and the finally deletes the
            // file.
            string dosya = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            try
            {
                // rdGorunum exports the visible columns, so three values per row are compared;
                // rdTumu exports every column, so the hidden FATHARSIRANO is compared too.
                foreach (var (secenek, sutunlar) in new[] { ("rdGorunum", 3), ("rdTumu", 4) })
                {
                    using (var kaynak = Grid(dt))
                    using (var ex = new FrmExport((GridView)kaynak.Controls.OfType<GridControl>().Single().MainView, "Fatura Kalem Listesi"))
                    {
                        ex.Show();
                        Demo.Bul<RadioButton>(ex, secenek).Checked = true;
                        Demo.Bul<ButtonEdit>(ex, "txtDosya").Text = dosya;
                        Demo.Bul<SimpleButton>(ex, "btnAktar").PerformClick();
                    }
                    var hedef = bos.Clone();
                    using (var faturaFormu = Grid(hedef))
                    using (var im = new FrmImports((GridView)faturaFormu.Controls.OfType<GridControl>().Single().MainView, Moduller.Fatura))
                    {
                        im.Show();
                        Demo.Bul<ButtonEdit>(im, "txtDosya").Text = dosya;
                        Demo.Bul<SimpleButton>(im, "btnAl").PerformClick();
                    }
                    // Rows are joined as text of their first sutunlar values; with three, the
                    // sequence column is left out because the visible-only export does not carry
                    // it.
                    string Metin(DataTable t) => string.Join("\n", t.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Take(sutunlar))));
                    Assert.Equal(Metin(dt), Metin(hedef));
                }
            }
            finally { File.Delete(dosya); }
        }

        [Fact]
        public void InvoiceListPicksTheInvoiceFoundBySearch()
        {
            Demo.Ayarla(fresh: true);
            Demo.Kaydet(Fatura(1));
            var s = Demo.Kaydet(Fatura(2));
            var frm = new FrmListFatura(true, FrmListFatura.Tip.Tumu);
            // At least two rows are expected because two invoices were just saved.
            Assert.True(frm.GridView1.DataRowCount >= 2);
            frm.txtara.Text = s.EvrakNo;
            Assert.Equal(1, frm.GridView1.DataRowCount);
            // The double click is raised from Shown, so it arrives once the modal loop is running;
            // it should pick the only row left and close with OK.
            frm.Shown += (o, e) => Demo.Fare(frm.GridControl1, "OnDoubleClick", EventArgs.Empty);
            Assert.Equal(DialogResult.OK, frm.ShowDialog());
            Assert.Equal(s.RefNo, frm.Result[0].FatRefNo);
        }

        [Fact]
        public void EInvoiceIsAcceptedWithANewNumberAndRefusedWithoutATaxNumber()
        {
            Demo.Ayarla(fresh: true);
            // The service's port is read from servis.Port when the address is built.
            var servis = Uyumsoft.Servis.Start(0);
            try
            {
                // SFatura.Adres is static, so the finally clears it to keep later tests from
                // reaching this service.
                SFatura.Adres = "http://127.0.0.1:" + servis.Port + "/";
                // The second invoice has an empty tax number, which the service is expected to
                // refuse.
                var refler = new List<int> { Demo.Kaydet(Fatura(3)).RefNo, Demo.Kaydet(Fatura(1, "")).RefNo };
                var sf = new SFatura();
                var faturalar = sf.FaturaModelDoldur(refler);
                // The invoices come back in the order of the references, each with its lines: 3
                // and 1.
                Assert.Equal(new[] { 3, 1 }, faturalar.Select(f => f.FATHAREKET.Count));
                var kabul = sf.FaturaGonder(faturalar[0]);
                Assert.True(kabul.IsSucceded, kabul.Message);
                // On success the message carries the number the service assigned.
                Assert.Contains("EFA2026000000001", kabul.Message);
                var red = sf.FaturaGonder(faturalar[1]);
                Assert.False(red.IsSucceded);
                Assert.Contains("vergi kimlik numarası (VKN) veya TC kimlik numarası (TCKN) yok", red.Message);
            }
            finally { servis.Stop(); SFatura.Adres = ""; }
        }
    }
}
