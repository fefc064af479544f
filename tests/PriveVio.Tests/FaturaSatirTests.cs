using System;
using System.Data;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ObredexForms;
using ObredexStokForms;
using Xunit;

namespace PriveVio.Tests
{
    // The lines of the invoice: typed into the grid, picked with the cell buttons, and moved about, on a shown form.
    public class FaturaSatirTests
    {
        // A new sales invoice for 120.001, shown; the user's steps run on its message loop, and it closes after.
        static void Goster(Action<FrmFatura> adimlar)
        {
            var f = new FrmFatura();
            f.YeniFatura(2);
            Exception hata = null;
            f.Shown += (s, e) => f.BeginInvoke((Action)(() =>
            {
                try { f.txtFatFisCarKod.Text = "120.001"; Demo.Bas(f.txtFatFisCarKod, Keys.Enter); adimlar(f); } catch (Exception ex) { hata = ex; }
                f.bekle = false;
                f.Close();
            }));
            f.ShowDialog();
            if (hata != null) ExceptionDispatchInfo.Capture(hata).Throw();
        }

        // Clicks the cell and returns the control that has the focus in its in-place editor.
        static Control Hucre(FrmFatura f, int satir, string alan)
        {
            var gv = f.GridViewFaturaKalem;
            gv.FocusedRowHandle = satir;
            gv.FocusedColumn = gv.Columns[alan];
            gv.ShowEditor();
            Control c = f.GridControl1;
            while (c.Controls.Count > 0) c = c.Controls.Cast<Control>().FirstOrDefault(k => k.ContainsFocus) ?? c.Controls[0];
            return c;
        }

        // Types the value into the cell (picks it, in a list), then presses Enter there.
        static void Yaz(FrmFatura f, int satir, string alan, object deger)
        {
            var c = Hucre(f, satir, alan);
            if (c.Parent is LookUpEdit l) l.EditValue = deger; else c.Text = deger.ToString();
            Demo.Bas(c, Keys.Enter);
        }

        static string Deger(FrmFatura f, int satir, string alan) => f.GridViewFaturaKalem.GetRowCellValue(satir, alan).ToString();

        [Fact]
        public void TypedLinesFillFromTheirCodesAndTotalTheInvoiceWithItsDiscounts()
        {
            Demo.Ayarla();
            Goster(f =>
            {
                Yaz(f, 0, "FATHARSTKKOD", "STK001");
                Assert.Equal("FATHARMIKTAR", f.GridViewFaturaKalem.FocusedColumn.FieldName);
                Yaz(f, 0, "FATHARMIKTAR", "3");
                Assert.Equal((1, "FATHARSTKKOD"), (f.GridViewFaturaKalem.FocusedRowHandle, f.GridViewFaturaKalem.FocusedColumn.FieldName));
                Yaz(f, 1, "FATHARBARKOD", "8690000000028");
                Yaz(f, 2, "FATHARKODTIP", 2);
                Yaz(f, 2, "FATHARSTKKOD", "HZM001");
                Yaz(f, 3, "FATHAROZDESKOD", "BANT45");
                Yaz(f, 3, "FATHARISKYUZ3", "10");
                Yaz(f, 4, "FATHARKODTIP", 3);
                Yaz(f, 4, "FATHARSTKCINS", "Teslimatta ödenecek");
                Yaz(f, 5, "FATHARPARTINO", "LOT2024A");
                // Name, unit, VAT rate, sales price list 2 and the customer's group discounts (5 and 2 on GIDA); 3 pieces are 0.25 boxes of 12.
                Assert.Equal(new[] { "SİYAH ÇAY 1 KG", "ADET", "1", "120", "5", "2", "0.25", "360", "335.16" },
                    new[] { "FATHARSTKCINS", "FATHARSTKBRM", "FATHARKDVYUZ", "FATHARFIYAT", "FATHARISKYUZ1", "FATHARISKYUZ2", "FATHARMIKTAR2", "FATHARTUTAR", "FATHARNETTUTAR" }.Select(a => decimal.TryParse(Deger(f, 0, a), out var d) ? (d / 1.0000000000m).ToString() : Deger(f, 0, a)));
                Assert.Equal(new[] { "STK002", "HZM001", "STK004", "", "STK001" }, Enumerable.Range(1, 5).Select(i => Deger(f, i, "FATHARSTKKOD")));
                Assert.Equal(new[] { "NAKLİYE HİZMETİ", "KOLİ BANDI 45 MM", "Teslimatta ödenecek" }, Enumerable.Range(2, 3).Select(i => Deger(f, i, "FATHARSTKCINS")));

                f.XtraTabControl1.SelectedTabPage = f.XtraTabIndirim;
                Demo.Bas(f.txtGenelIndirimOrani, Keys.None);
                f.txtGenelIndirimOrani.Controls.OfType<TextBox>().First().Text = "10";
                f.GridControl1.Focus();
                Application.DoEvents();
                // 10% general discount on what the line discounts leave; VAT added on a VAT-exclusive invoice, per rate.
                Assert.Equal("1,360.00 216.65 1,143.35 118.82 1,262.17 127.04 1,262.17", string.Join(" ", new TextEdit[] { f.txtFatFisMALTOP2, f.txtFatFisINDTOP, f.txtFatFisARATOPLAM2, f.txtFatFisKDVTUTARI2, f.txtFatFisGENTOPLAM2, f.txtGenelIndirimTutari, f.txtFatFisGENTOPLAM }.Select(t => t.Text)));
                Assert.Equal(new[] { "1 578.15 5.79", "20 565.20 113.04" }, ((DataTable)f.GridControl4.DataSource).Rows.Cast<DataRow>().Select(r => ((decimal)r[0] / 1.0000m) + " " + r[1] + " " + r[2]));
                // The general discount's amount cleared to 0 takes the discount off again.
                Demo.Bas(f.txtGenelIndirimTutari, Keys.None);
                f.txtGenelIndirimTutari.Controls.OfType<TextBox>().First().Text = "0";
                f.GridControl1.Focus();
                Application.DoEvents();
                Assert.Equal("89.61 0.00", f.txtFatFisINDTOP.Text + " " + Convert.ToDecimal(f.txtGenelIndirimOrani.EditValue));

                // A line total typed on a line with no quantity gives no unit price, and the form says so; the line still reacts afterwards.
                var kutular = Demo.Cevapla();
                Yaz(f, 5, "FATHARMIKTAR", "0");
                Yaz(f, 5, "FATHARTUTAR", "50");
                Assert.Single(kutular);
                Yaz(f, 5, "FATHARMIKTAR", "2");
                Assert.Equal(240m, Convert.ToDecimal(Deger(f, 5, "FATHARTUTAR")));
            });
        }

        // When the next picker of type T opens, searches for the text and picks the first row it shows.
        static void Sec<T>(string ara) where T : Form => Demo.Acilinca<T>(p =>
        {
            ((Control)p.GetType().GetField("txtAra").GetValue(p)).Text = ara;
            Demo.Bas(p.Controls.OfType<GridControl>().Single(), Keys.Enter);
        });

        // Presses the button of the cell's in-place editor.
        static void Dugme(FrmFatura f, int satir, string alan)
        {
            Hucre(f, satir, alan);
            var b = Alt(f.GridControl1).OfType<ButtonEdit>().Single();
            b.PerformClick(b.Properties.Buttons[0]);
        }

        static System.Collections.Generic.IEnumerable<Control> Alt(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Alt(k)));

        [Fact]
        public void CellButtonsPickIntoTheFocusedLine()
        {
            Demo.Ayarla(fresh: true);
            var c = new System.Data.SqlClient.SqlCommand("INSERT INTO FATFIS (FATFISTIPI, FATFISGCFLAG, FATFISKAYNAK, FATFISTAR, FATFISCARKOD, FATFISEVRAKNO1) VALUES (2, 2, 3, @t, '120.001', 'SF000007'); " +
                "INSERT INTO FATHAR (FATHARREFNO, FATHARKODTIP, FATHARSTKKOD, FATHARMIKTAR, FATHARFIYAT, FATHARDOVKOD) SELECT MAX(FATFISREFNO), 1, 'STK001', 2, 111, '' FROM FATFIS", ObredexCommon.Islemler.Command.Connection);
            c.Parameters.AddWithValue("@t", new DateTime(2026, 3, 2));
            c.ExecuteNonQuery();
            Goster(f =>
            {
                Sec<FrmListStk>("STK003");
                Dugme(f, 2, "FATHARSTKKOD");
                Sec<FrmListDepo>("TUZLA");
                Dugme(f, 0, "FATHARDEPOKOD");
                Sec<FrmListKDV>("10");
                Dugme(f, 0, "FATHARKDVYUZ");
                Assert.Equal(new[] { "", "STK003", "SIVI DETERJAN 3 LT", "02" }, new[] { Deger(f, 0, "FATHARSTKKOD"), Deger(f, 2, "FATHARSTKKOD"), Deger(f, 2, "FATHARSTKCINS"), Deger(f, 0, "FATHARDEPOKOD") });
                Assert.Equal(10m, Convert.ToDecimal(f.GridViewFaturaKalem.GetRowCellValue(0, "FATHARKDVYUZ")));
                Yaz(f, 1, "FATHARSTKKOD", "STK001");
                Sec<FrmListStkBarkod>(""); Dugme(f, 1, "FATHARBARKOD");
                Sec<FrmListStkDet>(""); Dugme(f, 1, "FATHAROZDESKOD");
                Sec<FrmListStkDet>(""); Dugme(f, 1, "FATHARBENZERKOD");
                Sec<FrmListParti>(""); Dugme(f, 1, "FATHARPARTINO");
                Sec<FrmListSatici>(""); Dugme(f, 1, "FATHARSATKOD");
                Sec<FrmListMasMer>(""); Dugme(f, 1, "FATHARMASMER");
                Sec<FrmListOzkod>(""); Dugme(f, 1, "FATHAROZKOD");
                Sec<ObredexMuhasebeForms.FrmListMuhasebe>(""); Dugme(f, 1, "FATHARMUHKOD");
                Sec<FrmListStkFiyat>("1"); Dugme(f, 1, "FATHARFIYTIP");
                Assert.Equal("95.0000", Deger(f, 1, "FATHARFIYAT"));
                Sec<FrmStkSonFiyat>(""); Dugme(f, 1, "FATHARFIYAT");
                Sec<FrmListDovizKod>("EURO"); Dugme(f, 1, "FATHARDOVKOD");
                Sec<FrmListDovizTur>(""); Dugme(f, 1, "FATHARDOVTUR");
                Assert.Equal(new[] { "8690000000011", "CAY-OZEL", "CAY1000", "LOT2024A", "S01", "M01", "HEDIYE", "A", "153.01.001", "1", "111", "EURO" },
                    new[] { "FATHARBARKOD", "FATHAROZDESKOD", "FATHARBENZERKOD", "FATHARPARTINO", "FATHARSATKOD", "FATHARMASMER", "FATHAROZKOD", "FATHARDOVTUR", "FATHARMUHKOD", "FATHARFIYTIP", "FATHARFIYAT", "FATHARDOVKOD" }
                    .Select(a => decimal.TryParse(Deger(f, 1, a), out var d) && a == "FATHARFIYAT" ? (d / 1.0000m).ToString() : Deger(f, 1, a)));
                // A code typed into a line and left by a click on another line fills the line it was typed into.
                Hucre(f, 3, "FATHARSTKKOD").Text = "STK002";
                var dgv = f.GridControl1.Controls.OfType<DataGridView>().Single();
                var r = dgv.GetCellDisplayRectangle(dgv.CurrentCell.ColumnIndex, 5, true);
                Demo.Fare(dgv, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, r.X + 5, r.Y + 5, 0));
                Assert.Equal(new[] { "TOZ ŞEKER 5 KG", "", "" }, new[] { Deger(f, 3, "FATHARSTKCINS"), Deger(f, 5, "FATHARSTKKOD"), Deger(f, 5, "FATHARSTKCINS") });
            });
        }

        static string Kodlar(FrmFatura f) => string.Join(",", Enumerable.Range(0, 4).Select(i => Deger(f, i, "FATHARSTKKOD")));

        [Fact]
        public void LineKeysButtonsAndQuickEntryMoveCopyInsertAndDeleteLines()
        {
            Demo.Ayarla();
            Goster(f =>
            {
                // Quick entry: Enter on a stock code goes on to the next line's stock code.
                f.checkHizliGiris.Checked = true;
                Yaz(f, 0, "FATHARSTKKOD", "STK001");
                Assert.Equal((1, "FATHARSTKKOD"), (f.GridViewFaturaKalem.FocusedRowHandle, f.GridViewFaturaKalem.FocusedColumn.FieldName));
                Yaz(f, 1, "FATHARSTKKOD", "STK002");
                Demo.Bas(Hucre(f, 1, "FATHARSTKKOD"), Keys.Control | Keys.Insert);
                Assert.Equal("STK001,,STK002,", Kodlar(f));
                Demo.Bas(Hucre(f, 1, "FATHARSTKKOD"), Keys.Control | Keys.Multiply);
                Assert.Equal("STK001,STK001,STK002,", Kodlar(f));
                Demo.Bas(Hucre(f, 1, "FATHARSTKKOD"), Keys.Control | Keys.Delete);
                Assert.Equal("STK001,STK002,,", Kodlar(f));
                f.GridViewFaturaKalem.FocusedRowHandle = 0;
                Demo.Tikla(f, "Aşağı");
                Assert.Equal(("STK002,STK001,,", 1), (Kodlar(f), f.GridViewFaturaKalem.FocusedRowHandle));
                Demo.Tikla(f, "Yukarı");
                Assert.Equal(("STK001,STK002,,", 0), (Kodlar(f), f.GridViewFaturaKalem.FocusedRowHandle));
                // Copy puts a copy of the line below it, into the totals, and keeps it for Paste.
                f.GridViewFaturaKalem.FocusedRowHandle = 1;
                Demo.Tikla(f, "Kopyala");
                Assert.Equal(Enumerable.Range(0, 3).Sum(i => Convert.ToDecimal(f.GridViewFaturaKalem.GetRowCellValue(i, "FATHARTUTAR"))).ToString("n2"), f.txtFatFisMALTOP2.Text);
                f.GridViewFaturaKalem.FocusedRowHandle = 3;
                Demo.Tikla(f, "Yapıştır");
                Assert.Equal("STK001,STK002,STK002,STK002", Kodlar(f));
                f.GridViewFaturaKalem.FocusedRowHandle = 1;
                Demo.Tikla(f, "Satır Ekle");
                Assert.Equal("STK001,,STK002,STK002", Kodlar(f));
                f.GridViewFaturaKalem.FocusedRowHandle = 0;
                Demo.Tikla(f, "Satır Sil");
                Assert.Equal(",STK002,STK002,STK002", Kodlar(f));
                // Row numbers in the indicator.
                var numaralar = new System.Collections.Generic.Dictionary<int, string>();
                f.GridViewFaturaKalem.CustomDrawRowIndicator += (o, e) => numaralar[e.RowHandle] = e.Info.DisplayText;
                f.GridControl1.Refresh();
                Application.DoEvents();
                Assert.Equal("3", numaralar[2]);
                // Best fit from the key and from the button; the column chooser.
                var kolon = f.GridViewFaturaKalem.Columns["FATHARSTKCINS"];
                kolon.Width = 400;
                Demo.Bas(Hucre(f, 0, "FATHARSTKKOD"), Keys.Control | Keys.Shift | Keys.D);
                Assert.NotEqual(400, kolon.Width);
                kolon.Width = 400;
                Demo.Tikla(f, "Otomatik Genişlik");
                Assert.NotEqual(400, kolon.Width);
                Demo.Tikla(f, "Sütun Seçimi");
                var secim = Application.OpenForms.Cast<Form>().Single(x => x.Text == "Customization");
                Assert.Equal(f.GridViewFaturaKalem.Columns.Count, secim.Controls.OfType<CheckedListBox>().Single().Items.Count);
                secim.Close();
                // The right-click menu opens on a line, not on the column headers.
                var dgv = f.GridControl1.Controls.OfType<DataGridView>().Single();
                void SagTikla(System.Drawing.Rectangle r) => Demo.Fare(dgv, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, r.X + 5, r.Y + 5, 0));
                SagTikla(dgv.GetColumnDisplayRectangle(1, true));
                Assert.False(f.PopupMenu1.Opened);
                SagTikla(dgv.GetCellDisplayRectangle(1, 2, true));
                Assert.Equal((true, 2), (f.PopupMenu1.Opened, f.GridViewFaturaKalem.FocusedRowHandle));
            });
        }

        [Fact]
        public void ACurrencyLineTakesTheRateAndAVatIncludedInvoiceTakesItsVatOutOfEveryLine()
        {
            Demo.Ayarla();
            Goster(f =>
            {
                Yaz(f, 0, "FATHARSTKKOD", "STK006");
                Yaz(f, 0, "FATHARMIKTAR", "2");
                Yaz(f, 1, "FATHARSTKKOD", "STK004");
                Yaz(f, 1, "FATHARMIKTAR", "1");
                // 9.75 USD at the latest USD sales rate, 43.13.
                Assert.Equal(new[] { "USD", "43.13", "420.5175", "841.04", "19.5" },
                    new[] { "FATHARDOVKOD", "FATHARDOVKUR", "FATHARFIYAT", "FATHARTUTAR", "FATHARDOVTUTAR" }.Select(a => decimal.TryParse(Deger(f, 0, a), out var d) ? (d / 1.0000000000m).ToString() : Deger(f, 0, a)));
                f.txtFatFisKdvDahilFlag.Checked = true;
                Assert.Equal(new[] { "711.83 71.18", "350.00 70.00" }, Enumerable.Range(0, 2).Select(i => Deger(f, i, "FATHARKDVMATRAH") + " " + Deger(f, i, "FATHARKDVTUTAR")));
                Assert.Equal("1,261.04 141.18 1,203.01 19.50 1.65 18.15", string.Join(" ", new TextEdit[] { f.txtFatFisMALTOP2, f.txtFatFisKDVTUTARI2, f.txtFatFisGENTOPLAM2, f.txtFatFisMALTOP2Dov, f.txtFatFisKDVTUTARI2Dov, f.txtFatFisGENTOPLAM2Dov }.Select(t => t.Text)));
                Assert.Equal("USD 43.130000 19.50", string.Join("|", ((DataTable)f.GridControl5.DataSource).Rows.Cast<DataRow>().Select(x => string.Join(" ", x.ItemArray))));
            });
        }

        [Fact]
        public void AnUnknownCodeOpensTheStockListWithItAndThePickedItemFillsTheLine()
        {
            Demo.Ayarla();
            Goster(f =>
            {
                string ara = null;
                Demo.Acilinca<FrmListStk>(p => { ara = p.txtAra.Text; p.txtAra.Text = "STK003"; Demo.Bas(p.Controls.OfType<GridControl>().Single(), Keys.Enter); });
                Yaz(f, 0, "FATHARSTKKOD", "XYZ");
                Assert.Equal(("XYZ", "STK003", "SIVI DETERJAN 3 LT"), (ara, Deger(f, 0, "FATHARSTKKOD"), Deger(f, 0, "FATHARSTKCINS")));
                // A code no card has given to the line's lookup, and a stock code to a service line's (by Stok Seç):
                // the card picked in the list that opens keeps its own dimensions and balance.
                Sec<FrmListStk>("STK004");
                f.GridViewFaturaKalem.FocusedRowHandle = 1;
                f.StokGetir("XYZ");
                string bakiye = f.UserStokBakiye1.Controls[0].Text;
                Yaz(f, 2, "FATHARKODTIP", 2);
                Sec<FrmListStk>("STK004"); Sec<FrmListHizmet>("HZM001");
                f.GridViewFaturaKalem.FocusedRowHandle = 2;
                Demo.Tikla(f, "Stok Seç");
                Assert.Equal(("STK004", 4.5m, "Stok Bakiye: 0.00 KOLİ", "HZM001", 0m, ""), (Deger(f, 1, "FATHARSTKKOD"), Convert.ToDecimal(f.GridViewFaturaKalem.GetRowCellValue(1, "FATHAREBTEN")), bakiye,
                    Deger(f, 2, "FATHARSTKKOD"), Convert.ToDecimal(f.GridViewFaturaKalem.GetRowCellValue(2, "FATHAREBTEN")), f.UserStokBakiye1.Controls[0].Text));
            });
        }

        [Fact]
        public void WithTheOtherApplicationLinesAreFilledFromItsStockTableOrFoundThroughIt()
        {
            Demo.Ayarla();
            Goster(f =>
            {
                // Ekran: the card is read from TBLSTSABIT, its Turkish letters put back; its price number gives the price.
                ObredexCommon.Islemler.Uygulama = ObredexCommon.Obredex.Enums.Uygulama.Ekran;
                Yaz(f, 0, "FATHARSTKKOD", "STK002");
                // Catal: a word of that table's name finds the stock card.
                ObredexCommon.Islemler.Uygulama = ObredexCommon.Obredex.Enums.Uygulama.Catal;
                Yaz(f, 1, "FATHARSTKKOD", "KRİSTAL");
                // Ekran sets no VAT rate and Catal takes no price from the price number.
                Assert.Equal("STK002|KRİSTAL ŞEKER 5 KG|2|210||STK002|TOZ ŞEKER 5 KG|2||1", string.Join("|", Enumerable.Range(0, 2).SelectMany(i => new[] { "FATHARSTKKOD", "FATHARSTKCINS", "FATHARFIYTIP", "FATHARFIYAT", "FATHARKDVYUZ" }
                    .Select(a => f.GridViewFaturaKalem.GetRowCellValue(i, a) is decimal d ? (d / 1.0000m).ToString() : Deger(f, i, a)))));
            });
        }
    }
}
