/*
 * Covers what the invoice form reaches beyond its header: print previews, the linked stock and
 * customer slips, record history, the Kartlar menu, balances, last prices, and Excel export and
 * import. Kayitli saves one invoice through Yeni, which shows the form and loads a customer with
 * Enter. Nested Demo.Acilinca handlers are registered before the click that opens each form, and
 * they read that form and close it. Hepsi walks the control tree so that Metin and Tablo can read
 * texts and the first grid's table. DosyaSec answers a file dialog from a timer, because the
 * dialog blocks the click that opened it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using MiniExcelLibs;
using ObredexCariForms;
using ObredexCommon;
using ObredexForms;
using ObredexStokForms;
using Xunit;

namespace PriveVio.Tests
{
    // From the invoice form: printing, the linked slips, record history, the cards, balances, last prices, and lines out to Excel and back.
    public class FaturaBelgeTests
    {
        /// <summary>
        /// Walks depth first, listing each control before its children in the order of every
        /// Controls collection.
        /// </summary>
        static IEnumerable<Control> Hepsi(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Hepsi(x)));
        /// <summary>
        /// Takes only labels and text edits and joins them with "|", so an assertion can match a
        /// run such as "Cari Kod|120.001".
        /// </summary>
        static string Metin(Control c) => string.Join("|", Hepsi(c).Where(x => x is LabelControl || x is TextEdit).Select(x => x.Text));
        /// <summary>
        /// Throws if the form has no grid or the first grid's data source is not a DataTable.
        /// </summary>
        static DataTable Tablo(Control c) => (DataTable)Hepsi(c).OfType<GridControl>().First().DataSource;
        /// <summary>
        /// A new GUID on each call gives every export its own file in the temp folder.
        /// </summary>
        static string Dosya() => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");

        static FrmFatura Yeni(string carKod = "120.001")
        {
            var f = new FrmFatura();
            f.YeniFatura(2);
            // The form is shown before the code is entered, so Enter loads the customer as it does
            // for a user. Row 0 is focused because the line helpers, such as the price editor and
            // the stock detail, act on the focused row.
            f.Show();
            f.txtFatFisCarKod.Text = carKod;
            Demo.Bas(f.txtFatFisCarKod, Keys.Enter);
            f.GridViewFaturaKalem.FocusedRowHandle = 0;
            return f;
        }

        // A sales invoice to 120.001 of 3 x STK001 at 100, saved with the form's Save button; the form stays open.
        static FrmFatura Kayitli()
        {
            var f = Yeni();
            f.GridViewFaturaKalem.SetRowCellValue(0, "FATHARSTKKOD", "STK001");
            f.GridViewFaturaKalem.SetRowCellValue(0, "FATHARMIKTAR", 3m);
            f.GridViewFaturaKalem.SetRowCellValue(0, "FATHARFIYAT", 100m);
            // The answers are queued before the click because saving asks its questions inside
            // that click.
            Demo.Cevapla(DialogResult.OK, DialogResult.OK, DialogResult.OK);
            Demo.Tikla(f, "Kaydet");
            return f;
        }

        // Clicks an item of the Kartlar menu.
        static void Kartlar(Form f, string baslik)
        {
            // Single fails the test if the Kartlar menu or the item is missing or appears twice.
            var m = Hepsi(f).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripDropDownButton>()).Single(i => i.Text == "Kartlar");
            // The drop-down is opened for the click and hidden again, so each call starts from a
            // closed menu.
            m.ShowDropDown();
            m.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == baslik).PerformClick();
            m.HideDropDown();
        }

        // The first page of the print preview that ac opens through the print design list.
        static string Onizle(Action ac)
        {
            string sayfa = null;
            // The outer handler registers the preview handler, presses preview and closes the
            // design list. The preview handler lets the document render with DoEvents, then joins
            // the cells of page 0 with "|". If no preview opens, sayfa stays null.
            Demo.Acilinca<FrmListDizaynTip>(d =>
            {
                Demo.Acilinca<DizaynOnizleme>(o => { Application.DoEvents(); sayfa = string.Join("|", ((DizaynBelge)o.Document).Sayfalar[0]); o.Close(); });
                Demo.Bul<SimpleButton>(d, "btnOnizle").PerformClick();
                d.Close();
            });
            // ac runs only after both handlers exist, since it is the action that opens the design
            // list.
            ac();
            return sayfa;
        }

        // Answers the next file dialog with that file, as the user types its name and presses Save.
        static void DosyaSec(string dosya)
        {
            // Started before the click that opens the dialog, this timer polls every 30 ms until
            // it finds a visible form whose type name is DialogForm.
            var t = new Timer { Interval = 30 };
            t.Tick += (s, e) =>
            {
                var d = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name == "DialogForm");
                if (d == null) return;
                // The timer is disposed at the first dialog it finds, so each DosyaSec call
                // answers exactly one dialog.
                t.Dispose();
                // The plain ComboBox whose text does not start with "Excel (" is the file name box
                // rather than the type filter.
                Hepsi(d).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && !c.Text.StartsWith("Excel (")).Text = dosya;
                Hepsi(d).OfType<Button>().Single(b => b.Text == "Save").PerformClick();
            };
            t.Start();
        }

        static IDictionary<string, object> IlkSatir(string dosya)
        {
            // The header row supplies each row's keys. The file is deleted before the first row is
            // returned, so each file can be read only once, and an empty file throws at l[0].
            var l = MiniExcel.Query(dosya, useHeaderRow: true).Cast<IDictionary<string, object>>().ToList();
            File.Delete(dosya);
            return l[0];
        }

        [Fact]
        public void SavedInvoiceIsPrintedAndItsStockAndCustomerSlipsOpenAndPrint()
        {
            Demo.Ayarla(fresh: true);
            // mesajlar is taken after saving, so it holds only the boxes shown by the steps below,
            // and the test expects none of them.
            var f = Kayitli();
            string evrak = f.txtFatFisEvrakNo.Text;
            var mesajlar = Demo.Cevapla();
            // Printing a saved invoice opens the design list without asking. Page 0 carries the
            // title, the number and the line with quantity 3.00.
            string fatura = Onizle(() => Demo.Tikla(f, "Yazdır"));
            Assert.Contains("FATURA|Fatura No|" + evrak, fatura);
            Assert.Contains("|STK001|SİYAH ÇAY 1 KG|3.00|", fatura);

            string stk = null, car = null, kayit = null;
            // The first button of the stock ref opens the stock slip. It shows the invoice's
            // number, its customer, the Çıkış direction of a sale and the invoice's ref, and its
            // first line is STK001 x 3.
            Demo.Acilinca<FrmStkFis>(d => { stk = Metin(d) + "|" + Tablo(d).Rows[0]["STKHARSTKKOD"] + "|" + Tablo(d).Rows[0]["STKHARMIKTAR"]; d.Close(); });
            f.txtFatFisSTKREFNO.PerformClick(f.txtFatFisSTKREFNO.Properties.Buttons[0]);
            Assert.Contains("Evrak No|" + evrak + "|Cari Kod|120.001|Giriş / Çıkış|Çıkış|Fatura No|" + f.txtFatFisFATREFNO.Text + "|STK001|3", stk);
            // The second button prints the slip instead of opening it.
            Assert.StartsWith("STOK FİŞİ|Evrak No|" + evrak, Onizle(() => f.txtFatFisSTKREFNO.PerformClick(f.txtFatFisSTKREFNO.Properties.Buttons[1])));

            // The customer slip's first line debits 120.001, and with n2 formatting its debit
            // equals the invoice's grand total.
            Demo.Acilinca<FrmCarFis>(d => { car = Metin(d) + "|" + Tablo(d).Rows[0]["CARHARCARKOD"] + "|" + Convert.ToDecimal(Tablo(d).Rows[0]["CARHARBORC"]).ToString("n2"); d.Close(); });
            f.txtFatFiscarREFNO.PerformClick(f.txtFatFiscarREFNO.Properties.Buttons[0]);
            Assert.EndsWith(evrak + "|Fatura No|" + f.txtFatFisFATREFNO.Text + "|120.001|" + Convert.ToDecimal(f.txtFatFisGENTOPLAM2.EditValue).ToString("n2"), car);
            Assert.Contains("|120.001|", Onizle(() => f.txtFatFiscarREFNO.PerformClick(f.txtFatFiscarREFNO.Properties.Buttons[1])));

            Demo.Acilinca<FrmKayitBilgi>(d => { kayit = Demo.Bul<LabelControl>(d, "lbl0").Text; d.Close(); });
            Demo.Tikla(f, "Kayıt Bilgisi");
            // The history names the user who saved the record.
            Assert.Equal("ADMIN - Yönetici", kayit);
            Assert.Empty(mesajlar);
            f.Dispose();
        }

        [Fact]
        public void AnUnsavedInvoiceHasNoSlipsNorHistoryAndPrintingItAsksFirst()
        {
            Demo.Ayarla();
            // Nothing is saved, so the slip refs are empty and every handler below must stay
            // unused.
            var f = Yeni();
            var mesajlar = Demo.Cevapla();
            bool acildi = false;
            Demo.Acilinca<FrmStkFis>(d => { acildi = true; d.Close(); });
            Demo.Acilinca<FrmListDizaynTip>(d => { acildi = true; d.Close(); });
            Demo.Acilinca<FrmKayitBilgi>(d => { acildi = true; d.Close(); });
            f.txtFatFisSTKREFNO.PerformClick(f.txtFatFisSTKREFNO.Properties.Buttons[0]);
            f.txtFatFiscarREFNO.PerformClick(f.txtFatFiscarREFNO.Properties.Buttons[1]);
            Demo.Tikla(f, "Kayıt Bilgisi");
            Demo.Tikla(f, "Yazdır");
            // DoEvents lets anything posted by the clicks run before acildi is read.
            Application.DoEvents();
            // Both slip buttons report that no link exists. History shows nothing, and printing
            // asks whether to go on; none of these opens a form.
            Assert.Equal(new[] { "Ürün Fiş Bağlantısı Bulunamadı ...", "Fatura Bağlantısı Bulunamadı ...", "Ekrandaki Bilgi Kayıt Edilmemiş\r\nYinede Devam Etmek İster Misiniz ..." }, mesajlar);
            Assert.False(acildi);
            f.Dispose();
        }

        [Fact]
        public void CardsStatementStockDetailBalancesAndLastPricesFollowTheSavedInvoice()
        {
            Demo.Ayarla(fresh: true);
            var f = Kayitli();
            string toplam = Convert.ToDecimal(f.txtFatFisGENTOPLAM2.EditValue).ToString("n2");
            var mesajlar = Demo.Cevapla();
            Kartlar(f, "Cari Ekstre");
            var ekstre = Application.OpenForms.OfType<FrmRprCarEkstre>().Single();
            // The statement shows code, title and a balance equal to the invoice total, because
            // that invoice is the customer's only movement in this fresh data.
            Assert.Equal("120.001  ANADOLU GIDA TİC. LTD. ŞTİ.    Bakiye: " + toplam, Metin(ekstre));
            ekstre.Close();

            string kart = null;
            // The selected-customer item opens the current customer's card. The new-card items
            // open empty cards, and the handlers fill and save them.
            Demo.Acilinca<FrmCariKart>(d => { kart = d.txtsatunvan.Text; d.Close(); });
            Kartlar(f, "Seçili Cari Kartı");
            Assert.Equal("ANADOLU GIDA TİC. LTD. ŞTİ.", kart);
            Demo.Acilinca<FrmCariKart>(d =>
            {
                d.txtsatkod.Text = "120.099"; d.txtsatunvan.Text = "YENİ CARİ";
                Hepsi(d).OfType<SimpleButton>().Single(b => b.Text == "Kaydet").PerformClick();
                d.Close();
            });
            Kartlar(f, "Yeni Cari Kartı");
            Demo.Acilinca<FrmStkKart>(d =>
            {
                // The first two text edits of the stock card are taken as code and name, by their
                // order.
                var t = Hepsi(d).OfType<TextEdit>().ToList();
                t[0].Text = "STK099"; t[1].Text = "YENİ STOK";
                Hepsi(d).OfType<SimpleButton>().Single(b => b.Text == "Kaydet").PerformClick();
            });
            Kartlar(f, "Yeni Stok Kartı");
            // A count of 2 means both new cards were written, one row each.
            Assert.Equal(2L, Convert.ToInt64(new System.Data.SqlClient.SqlCommand("SELECT (SELECT COUNT(*) FROM CARKART WHERE CARKOD='120.099' AND CARUNVAN='YENİ CARİ') + "
                + "(SELECT COUNT(*) FROM STKKART WHERE STKKOD='STK099' AND STKCINSI='YENİ STOK')", Islemler.Command.Connection).ExecuteScalar()));

            string detay = null;
            Demo.Acilinca<FrmDetayStk>(d => { var r = Tablo(d).Rows[0]; detay = r["STKHARDEPOKOD"] + " " + Convert.ToDecimal(r["BAKIYE"]).ToString("n2"); d.Close(); });
            Kartlar(f, "Stok Detayı");
            // Selling 3 from depot 01 leaves that depot's balance at -3.00.
            Assert.Equal("01 -3.00", detay);
            f.Dispose();

            var g = Yeni();
            // A new invoice to the same customer shows the saved invoice as debit and balance.
            Assert.Equal("Borç: " + toplam + "   Alacak: 0.00   Bakiye: " + toplam, Metin(g.UserCariBakiye1));
            var gv = g.GridViewFaturaKalem;
            gv.SetRowCellValue(0, "FATHARSTKKOD", "STK001");
            // Line STK001 shows the stock balance after the sale and takes 120, the card's price.
            Assert.Equal("Stok Bakiye: -3.00 ADET", Metin(g.UserStokBakiye1));
            Assert.Equal(120m, Convert.ToDecimal(gv.GetRowCellValue(0, "FATHARFIYAT")));
            gv.FocusedColumn = gv.Columns["FATHARFIYAT"];
            gv.ShowEditor();
            // The price cell's editor is a ButtonEdit. Its first button opens the last prices, and
            // Enter on the first row brings back 100, the saved invoice's price.
            var fiyat = Hepsi(g.GridControl1).OfType<ButtonEdit>().Single(c => c.Visible);
            Demo.Acilinca<FrmStkSonFiyat>(d => Demo.Bas(Hepsi(d).OfType<GridControl>().First(), Keys.Enter));
            fiyat.PerformClick(fiyat.Properties.Buttons[0]);
            Assert.Equal(100m, Convert.ToDecimal(gv.GetRowCellValue(0, "FATHARFIYAT")));
            Assert.Empty(mesajlar);
            g.Dispose();
        }

        [Fact]
        public void StatementNeedsItsPermissionAndStockDetailAndLastPricesAStockLine()
        {
            Demo.Ayarla("SATIS");
            // The empty code is loaded with Enter. The code typed afterwards gets no Enter, so no
            // customer is loaded with it.
            var f = Yeni("");
            f.txtFatFisCarKod.Text = "120.001";
            var mesajlar = Demo.Cevapla();
            Kartlar(f, "Cari Ekstre");
            Kartlar(f, "Stok Detayı");
            f.GridViewFaturaKalem.FocusedColumn = f.GridViewFaturaKalem.Columns["FATHARFIYAT"];
            f.GridViewFaturaKalem.ShowEditor();
            var fiyat = Hepsi(f.GridControl1).OfType<ButtonEdit>().Single(c => c.Visible);
            fiyat.PerformClick(fiyat.Properties.Buttons[0]);
            // SATIS lacks the statement permission. Row 0 has no stock code, so stock detail and
            // last prices both refuse.
            Assert.Equal(new[] { "Bu işlem için yetkiniz yok: Cari / teklif", "Lütfen Ürün Seçimi Yapınız ...", "Lütfen Önce Ürün Seçimi Yapınız ..." }, mesajlar);
            // The refused statement leaves no form open.
            Assert.Empty(Application.OpenForms.OfType<FrmRprCarEkstre>());
            f.Dispose();
        }

        [Fact]
        public void LinesGoToExcelInEachWayAndComeBackIntoANewInvoice()
        {
            Demo.Ayarla(fresh: true);
            var f = Kayitli();
            decimal toplam = Convert.ToDecimal(f.txtFatFisGENTOPLAM2.EditValue);
            var mesajlar = Demo.Cevapla();
            string grid = Dosya(), gorunum = Dosya(), disa = Dosya();
            // The Excel button exports the lines grid to the file that DosyaSec gives its dialog.
            DosyaSec(grid);
            Demo.Tikla(f, "Excel");
            DosyaSec(gorunum);
            // A left click near the top-right corner of GroupControl2 exports the grid's view
            // through a second file dialog.
            Demo.Fare(f.GroupControl2, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, f.GroupControl2.Width - 15, 10, 0));
            // Dışa Ver goes through FrmExport, which takes the path from its own box, so it needs
            // no file dialog.
            Demo.Acilinca<FrmExport>(d => { Demo.Bul<ButtonEdit>(d, "txtDosya").Text = disa; Demo.Bul<SimpleButton>(d, "btnAktar").PerformClick(); });
            Demo.Tikla(f, "Dışa Ver");
            f.Dispose();
            // The view file uses column captions such as "Stok Kodu" as headers, and the export
            // holds Fiyat 100.
            Assert.Equal(("STK001", 100.0), ((string)IlkSatir(gorunum)["Stok Kodu"], Convert.ToDouble(IlkSatir(disa)["Fiyat"])));

            var g = Yeni();
            // Importing the grid file into a new invoice restores STK001 x 3. The grand total
            // equals the saved one, so prices and amounts came back as well.
            Demo.Acilinca<FrmImports>(d => { Demo.Bul<ButtonEdit>(d, "txtDosya").Text = grid; Demo.Bul<SimpleButton>(d, "btnAl").PerformClick(); });
            Demo.Tikla(g, "Dışarıdan Al");
            File.Delete(grid);
            var gv = g.GridViewFaturaKalem;
            Assert.Equal(("STK001", 3m), ((string)gv.GetRowCellValue(0, "FATHARSTKKOD"), Convert.ToDecimal(gv.GetRowCellValue(0, "FATHARMIKTAR"))));
            Assert.Equal(toplam, Convert.ToDecimal(g.txtFatFisGENTOPLAM2.EditValue));
            // A file's lines go into the next blank rows; an empty cell leaves the price the stock card gave.
            string yeni = Dosya();
            MiniExcel.SaveAs(yeni, new[] { new Dictionary<string, object> { ["Stok Kodu"] = "STK002", ["Miktar"] = 2, ["Fiyat"] = "" } });
            Demo.Acilinca<FrmImports>(d => { Demo.Bul<ButtonEdit>(d, "txtDosya").Text = yeni; Demo.Bul<SimpleButton>(d, "btnAl").PerformClick(); });
            Demo.Tikla(g, "Dışarıdan Al");
            File.Delete(yeni);
            // Only rows 0 and 1 carry a code, so the imported line took the first blank row. Its
            // empty Fiyat cell left 210 from STK002's card.
            Assert.Equal(new[] { 0, 1 }, Enumerable.Range(0, gv.DataRowCount).Where(i => gv.GetRowCellValue(i, "FATHARSTKKOD").ToString() != ""));
            Assert.Equal(210m, Convert.ToDecimal(gv.GetRowCellValue(1, "FATHARFIYAT")));
            Assert.Empty(mesajlar);
            g.Dispose();
        }
    }
}
