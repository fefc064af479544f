/*
 * Checks what saving the invoice form writes and what prevents it. The areas covered are the
 * invoice with its lines, stock and customer slips and numbers, the header and line checks,
 * permission and level, navigation, collections, delivery notes merged into an invoice, e-invoice
 * import, and sending. Fatura builds a new sales invoice and enters its lines through the grid.
 * Goster queues the box answers, shows the form and runs the user's steps in Shown, and Kaydet is
 * Goster with the Save click. Results are read straight from the tables with Sorgu, and box texts
 * are compared in the order the boxes appeared.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ObredexCommon;
using ObredexCommon.Obredex.Data.Eta.Models;
using Xunit;

namespace PriveVio.Tests
{
    public class FaturaKayitTests
    {
        /// <summary>
        /// Convert.ToString turns null and DBNull into "", so a query that finds no row reads as
        /// empty.
        /// </summary>
        static string Sorgu(string sql) => Convert.ToString(new SqlCommand(sql, Islemler.Command.Connection).ExecuteScalar());

        // A new sales invoice to the customer, its lines (code, quantity) entered through the grid's editors.
        static FrmFatura Fatura(string carKod, params (string Kod, decimal Miktar)[] satirlar)
        {
            var frm = new FrmFatura();
            frm.YeniFatura(2);
            // CariGetir loads the customer directly, without Enter or the list.
            frm.CariGetir(carKod);
            var gv = frm.GridViewFaturaKalem;
            for (int i = 0; i < satirlar.Length; i++)
            {
                // The row is focused first so that the grid's editors act on it.
                gv.FocusedRowHandle = i;
                // The kind is set before the code: HZM codes are service lines (2) and all others
                // are stock lines (1). A later test shows that a service code marked 1 is reported
                // as an unknown stock card.
                gv.SetRowCellValue(i, "FATHARKODTIP", satirlar[i].Kod.StartsWith("HZM") ? 2 : 1);
                gv.SetRowCellValue(i, "FATHARSTKKOD", satirlar[i].Kod);
                gv.SetRowCellValue(i, "FATHARMIKTAR", satirlar[i].Miktar);
            }
            return frm;
        }

        // Shows the form, does what the user does on it and returns the texts of the boxes, answered as given.
        static List<string> Goster(FrmFatura frm, Action islem, params DialogResult[] cevaplar)
        {
            // The answers are queued before the form is shown, since the boxes come up inside
            // islem.
            var metinler = Demo.Cevapla(cevaplar);
            frm.Shown += (s, e) => islem();
            Demo.Tus(frm, frm, Keys.None);
            return metinler;
        }

        /// <summary>
        /// The answers are used in order by the boxes that saving shows, and the box texts are
        /// returned in that same order.
        /// </summary>
        static List<string> Kaydet(FrmFatura frm, params DialogResult[] cevaplar) => Goster(frm, () => Demo.Tikla(frm, "Kaydet"), cevaplar);

        [Fact]
        public void SaveWritesTheInvoiceItsSlipsAndNumberAndSaveAndNewStartsAnother()
        {
            Demo.Ayarla(fresh: true);
            var frm = Fatura("120.001", ("STK001", 24), ("HZM001", 1), ("STK002", 2));
            frm.txtteslimatsekli.EditValue = null; // no delivery method chosen
            // Three OKs but only two boxes: a save that passes every check asks once and reports
            // once.
            Assert.Equal(new[] { "Kayıt yapılsın mı?", "Kayıt tamamlandı." }, Kaydet(frm, DialogResult.OK, DialogResult.OK, DialogResult.OK));
            // This first invoice gets ref 1, and its stock and customer slips get ref 1 too. The
            // document number comes from the invoice type's numbering.
            Assert.Equal(new[] { "1", "SF000002", "1", "1" }, new[] { frm.txtFatFisFATREFNO.Text, frm.txtFatFisEvrakNo.Text, frm.txtFatFisSTKREFNO.Text, frm.txtFatFiscarREFNO.Text });
            // The lines are numbered in grid order and carry their third unit's quantity.
            var satirlar = new List<string>();
            using (var r = new SqlCommand("SELECT FATHARSIRANO, FATHARSTKKOD, FATHARMIKTAR3 FROM FATHAR WHERE FATHARREFNO=1 ORDER BY FATHARSIRANO", Islemler.Command.Connection).ExecuteReader())
                while (r.Read()) satirlar.Add(r[0] + " " + r[1] + " " + (Convert.ToDecimal(r[2]) / 1.0000m));
            Assert.Equal(new[] { "1 STK001 0.05", "2 HZM001 0", "3 STK002 10" }, satirlar);
            // The invoice was written with 3 lines, one stock slip and one customer slip.
            Assert.Equal("SF000002 120.001 0 3 1 1", Sorgu("SELECT FATFISEVRAKNO1 + ' ' + FATFISCARKOD + ' ' + FATFISACIKLAMA2 FROM FATFIS WHERE FATFISREFNO=1") + " " +
                Sorgu("SELECT COUNT(*) FROM FATHAR WHERE FATHARREFNO=1") + " " + Sorgu("SELECT COUNT(*) FROM STKFIS") + " " + Sorgu("SELECT COUNT(*) FROM CARFIS"));

            frm = Fatura("120.001", ("STK002", 1));
            // One OK answers the question. The saved invoice takes the next number and the form is
            // emptied for a new one.
            Goster(frm, () => Demo.Tikla(frm, "Kaydet ve Yeni"), DialogResult.OK);
            Assert.Equal("SF000003", Sorgu("SELECT FATFISEVRAKNO1 FROM FATFIS WHERE FATFISREFNO=2"));
            Assert.Equal(new[] { "", "", "" }, new[] { frm.txtFatFisFATREFNO.Text, frm.txtFatFisEvrakNo.Text, frm.GridViewFaturaKalem.GetRowCellValue(0, "FATHARSTKKOD").ToString() });
            // Nothing of the last invoice stays: its totals, its customer's price list and payment and delivery terms.
            Assert.Equal(new[] { "0.00", "0.00", "", "" }, new[] { frm.txtFatFisMALTOP2.Text, frm.txtFatFisGENTOPLAM2.Text, frm.txtCarFiyList.Text, frm.txtodemesekli.Text });
            // A form that has never been used is the baseline. Equal net amounts for the same line
            // show that the emptied form prices a line like a new one.
            var yeni = new FrmFatura();
            yeni.YeniFatura(2);
            foreach (var f in new[] { frm, yeni })
            {
                f.GridViewFaturaKalem.SetRowCellValue(0, "FATHARSTKKOD", "STK001");
                f.GridViewFaturaKalem.SetRowCellValue(0, "FATHARMIKTAR", 1m);
            }
            Assert.Equal(yeni.GridViewFaturaKalem.GetRowCellValue(0, "FATHARNETTUTAR"), frm.GridViewFaturaKalem.GetRowCellValue(0, "FATHARNETTUTAR"));
            // CariGetir brings the terms back: 120.001 has Havale and delivery 1. 320.001 has
            // none, which shows as empty text and -1.
            frm.CariGetir("120.001");
            Assert.Equal("Havale 1", frm.txtodemesekli.Text + " " + frm.txtteslimatsekli.EditValue);
            frm.CariGetir("320.001");
            Assert.Equal(" -1", frm.txtodemesekli.Text + " " + frm.txtteslimatsekli.EditValue);
        }

        [Fact]
        public void SaveRefusesWhatItsHeaderAndLineChecksForbid()
        {
            Demo.Ayarla(fresh: true);
            // A box is answered OK, a question Cancel; then OK to closing without saving.
            void Red(string beklenen, Action<FrmFatura> degistir, string kod = "STK001", DialogResult cevap = DialogResult.OK)
            {
                // Each case starts from a new form, so a change never carries into the next case.
                var frm = Fatura("120.001", (kod, 2));
                degistir(frm);
                // Only the first box is checked, either the refusal or the question, and the
                // second answer closes without saving.
                Assert.Equal(beklenen, Kaydet(frm, cevap, DialogResult.OK).First());
            }
            const string Devam = "Yinede Kayıt İşlemine Devam Etmek İstediğinizden Emin misiniz ...";
            // Puts 120.005 into the state that the permission-needed customer case checks.
            new SqlCommand("UPDATE CARKART SET CARCALFLAG=2 WHERE CARKOD='120.005'", Islemler.Command.Connection).ExecuteNonQuery();
            // Source 1 is not the invoice module, and Cancel to the question stops the save.
            Red("Kaynak Modül Fatura Değil \r\nYinede Kayıt İşlemine Devam Etmek İstediğinizden Emin Misiniz ...", f => f.txtFatFisKAYNAK.EditValue = 1, cevap: DialogResult.Cancel);
            // The customer, typed without Enter.
            Red("Lütfen Cari Seçiniz ...", f => f.txtFatFisCarKod.Text = "");
            Red("Seçmiş Olduğunuz Cari Kart Listede Kayıtlı Değil ...", f => f.txtFatFisCarKod.Text = "999");
            Red("Seçmiş Olduğunuz Cari Kart Çalışma Durumu Kapalı Olarak Belirtilmiş ...", f => f.txtFatFisCarKod.Text = "120.003");
            Red("Seçmiş Olduğunu Cari Kart Kara Liste Olarak İşaretlenmiş ...", f => f.txtFatFisCarKod.Text = "120.004");
            Red("Seçmiş Olduğunuz Cari Kart İzne Bağlı Olarak Çalışmaktadır ...", f => f.txtFatFisCarKod.Text = "120.005", cevap: DialogResult.Cancel);
            // gv is shorthand that lets each change reach the lines grid of the form it is given.
            var gv = (Func<FrmFatura, DevExpress.XtraGrid.Views.Grid.GridView>)(f => f.GridViewFaturaKalem);
            // An invoice date in a closed period is refused, with the period named in the text.
            Red("10.2024 dönemi Fatura için kapalı.", f => f.txtFatFisTAR.EditValue = new DateTime(2024, 10, 15));
            Red("Vade Tarihi Fatura Tarihinden Önce Olamaz ...", f => f.txtFatFisVadeTar.EditValue = DateTime.Today.AddDays(-1));
            Red("Lütfen Ana Depo Seçiniz ...", f => f.txtFatFisANADEPO.Text = "");
            Red("Belirtmiş Olduğunuz Depo Kodu Listede Kayıtlı Değil ...", f => gv(f).SetRowCellValue(0, "FATHARDEPOKOD", "99"));
            // A quantity of 0 is refused, and so is a price of 0 on the next line.
            Red("Geçersiz Miktar Girişi ...", f => gv(f).SetRowCellValue(0, "FATHARMIKTAR", 0));
            Red("Geçersiz Fiyat Girişi ...", f => gv(f).SetRowCellValue(0, "FATHARFIYAT", 0));
            Red("Seçmiş Olduğunuz Ürün Kartı Çalışma Durumu Kapalı Olarak İşaretlenmiş ...", f => { }, "STK005");
            Red("Seçmiş Olduğunuz Ürün Kartı İzne Bağlı Olarak Çalışmaktadır ...", f => { }, "STK006", DialogResult.Cancel);
            // Row 0 becomes a service line while keeping a stock code, so no service card matches
            // it, and Cancel stops the save.
            Red("Belirtmiş Olduğunuz Hizmet Kartı Listede Kayıtlı Değil.\r\n" + Devam, f => gv(f).SetRowCellValue(0, "FATHARKODTIP", 2), cevap: DialogResult.Cancel);
            Red("Lütfen Ürün Seçimi Yapınız ...", f => gv(f).SetRowCellValue(0, "FATHARSTKKOD", ""));
            // With both code and kind cleared, no line is left to save.
            Red("Kayıt Edilecek Kalem Bilgisi Bulunamadı.\r\n" + Devam, f => { gv(f).SetRowCellValue(0, "FATHARSTKKOD", ""); gv(f).SetRowCellValue(0, "FATHARKODTIP", ""); }, cevap: DialogResult.Cancel);
            // Setting this parameter to 1 makes Özel Kod 1 required, so an invoice without it is
            // refused.
            new SqlCommand("UPDATE PARAMETRE SET PARDEGER='1' WHERE PARAD='GFisOzelKodZorunlu1'", Islemler.Command.Connection).ExecuteNonQuery();
            Red("Lütfen Özel Kod 1 Giriniz ...", f => { });
            // None of the cases above wrote an invoice.
            Assert.Equal("0", Sorgu("SELECT COUNT(*) FROM FATFIS"));
        }

        [Fact]
        public void AnUnknownStockCardOrStockSlipTypeIsAskedAboutAndTheInvoiceSavedWithoutAStockSlip()
        {
            Demo.Ayarla(fresh: true);
            var frm = Fatura("120.001", ("STK001", 2), ("HZM001", 1));
            // Row 2 is marked as a stock line, so HZM001 is looked up among the stock cards and is
            // not found.
            frm.GridViewFaturaKalem.SetRowCellValue(1, "FATHARKODTIP", 1);
            var sorular = Kaydet(frm, DialogResult.OK, DialogResult.OK);
            Assert.StartsWith("2 Nolu Satırda Belirtmiş Olduğunuz Ürün Kartı Listede Kayıtlı Değil.", sorular[0]);
            // Answering OK saves the invoice as ref 1 with stock ref 0, and no stock slip is
            // written.
            Assert.Equal(new[] { "1", "0", "0" }, new[] { frm.txtFatFisFATREFNO.Text, frm.txtFatFisSTKREFNO.Text, Sorgu("SELECT COUNT(*) FROM STKFIS") });
            // A type without a stock slip type and numbering, then one whose stock slip type and counter are missing.
            string Tip(string tip)
            {
                // Changes invoice type 2 before the invoice is built, so the new form already uses
                // the changed type.
                new SqlCommand("UPDATE FATFISTIP SET " + tip + " WHERE FATFTNO=2", Islemler.Command.Connection).ExecuteNonQuery();
                var f = Fatura("120.001", ("STK001", 1));
                var soru = Kaydet(f, DialogResult.OK, DialogResult.OK)[1];
                // Keeps the second box's text up to its first full stop, then adds the stock ref
                // and the document number.
                return soru.Substring(0, soru.IndexOf('.')) + "|" + f.txtFatFisSTKREFNO.Text + "|" + f.txtFatFisEvrakNo.Text;
            }
            // Without a stock slip type or numbering, the save warns, writes no stock slip and
            // leaves the document number empty.
            Assert.Equal("Dikkat|0|", Tip("FATFTSTKFTNO=0, FATFTEVRAKNO=0"));
            Assert.Equal("Fatura Tipine Ait Belirtilen Stok Fiş Tipi Listede Kayıtlı Değil |0|", Tip("FATFTSTKFTNO=9, FATFTEVRAKNO=9"));
            // All three invoices were written, and none of them got a stock slip.
            Assert.Equal("3 0", Sorgu("SELECT COUNT(*) FROM FATFIS") + " " + Sorgu("SELECT COUNT(*) FROM STKFIS"));
        }

        [Fact]
        public void ChangingASavedInvoiceNeedsThePermissionAndTheLevel()
        {
            string Degistir(string kulKod)
            {
                // Each user gets fresh data, then saves an invoice and sets FATFISSEVNO to 0 on
                // it. EskiFatura reopens that invoice and saves it again, and the box texts are
                // joined with "#".
                Demo.Ayarla(kulKod, fresh: true);
                Kaydet(Fatura("120.001", ("STK001", 2)), DialogResult.OK);
                new SqlCommand("UPDATE FATFIS SET FATFISSEVNO=0", Islemler.Command.Connection).ExecuteNonQuery();
                var frm = new FrmFatura();
                frm.EskiFatura(1);
                return string.Join("#", Kaydet(frm, DialogResult.OK));
            }
            // SATIS is stopped by missing permission, while ADMIN has the permission but is
            // stopped by the record's level.
            Assert.Equal("Bu işlem için yetkiniz yok: Fatura / Degistir", Degistir("SATIS"));
            Assert.Equal("Bu kaydı değiştirmek için güvenlik seviyeniz yetersiz.", Degistir("ADMIN"));
        }

        [Fact]
        public void FirstPreviousNextLastAndTheListOpenSavedInvoices()
        {
            Demo.Ayarla(fresh: true);
            Kaydet(Fatura("120.001", ("STK001", 2)), DialogResult.OK);
            var ikinci = Fatura("120.005", ("STK002", 1));
            // Invoice 2 goes to 120.005, so the ref and the code together show which invoice is
            // loaded.
            Kaydet(ikinci, DialogResult.OK);
            var frm = new FrmFatura();
            frm.EskiFatura(1);
            var sira = new List<string>();
            // Starting from invoice 1, Son loads 2, Önceki loads 1, Sonraki loads 2 and İlk loads
            // 1, and each step appends its ref and customer code.
            Goster(frm, () => { foreach (var b in new[] { "Son", "Önceki", "Sonraki", "İlk" }) { Demo.Tikla(frm, b); sira.Add(frm.txtFatFisFATREFNO.Text + frm.txtFatFisCarKod.Text); } }, Enumerable.Repeat(DialogResult.OK, 5).ToArray());
            Assert.Equal(new[] { "2120.005", "1120.001", "2120.005", "1120.001" }, sira);

            frm = new FrmFatura();
            frm.YeniFatura(2);
            Goster(frm, () =>
            {
                Demo.Acilinca<FrmListFatura>(f =>
                {
                    // Searching the second invoice's number and double-clicking the list grid
                    // loads that invoice into the form.
                    f.txtara.Text = ikinci.txtFatFisEvrakNo.Text;
                    Demo.Fare(f.GridControl1, "OnDoubleClick", EventArgs.Empty);
                });
                Demo.Tikla(frm, "Fatura Listesi");
            }, DialogResult.OK, DialogResult.OK);
            Assert.Equal(new[] { "2", "120.005" }, new[] { frm.txtFatFisFATREFNO.Text, frm.txtFatFisCarKod.Text });
        }

        [Fact]
        public void TheCollectionEnteredWithTheTahsilatButtonIsSavedWithTheClosedInvoice()
        {
            Demo.Ayarla(fresh: true);
            var frm = Fatura("120.001", ("STK001", 2));
            // The closed flag is set before saving, so saving takes the collection entered through
            // the collection form.
            frm.txtFatFisKapFlag.Checked = true;
            var acik = new List<bool>();
            var sorular = Goster(frm, () =>
            {
                // The first collection form sets 100 on row 0 and saves. When the form opens again
                // at Save, it still shows 100 and is saved as it is.
                Demo.Acilinca<FrmTahsilatGiris>(t => { t.GridView1.SetRowCellValue(0, "FFTTUTAR", 100m); Demo.Tikla(t, "Kaydet"); });
                Demo.Tikla(frm, "Tahsilat");
                acik.Add(frm.Enabled);
                Demo.Acilinca<FrmTahsilatGiris>(t => { Assert.Equal(100m, t.GridView1.GetRowCellValue(0, "FFTTUTAR")); Demo.Tikla(t, "Kaydet"); });
                Demo.Tikla(frm, "Kaydet");
                acik.Add(frm.Enabled);
            }, DialogResult.OK, DialogResult.OK, DialogResult.OK, DialogResult.OK);
            // The invoice form takes the user's input again once each collection form has ended.
            Assert.Equal(new[] { true, true }, acik);
            var eksik = "Eksik Tahsilat var Yinede Devam Etmek istiyor musunuz ? ";
            // The collection of 100 does not cover the invoice, so the shortfall question comes
            // both before the save question and after it.
            Assert.Equal(new[] { eksik, "Kayıt yapılsın mı?", eksik, "Kayıt tamamlandı." }, sorular);
            // The closed flag and the collection of 100 are both written with the invoice.
            Assert.Equal("1 100.0000", Sorgu("SELECT FATFISKAPFLAG FROM FATFIS") + " " + Sorgu("SELECT FFTTUTAR FROM FATFISTOPLAM WHERE FFTKONU=2001"));
        }

        [Fact]
        public void TwoDeliveryNotesBecomeOneInvoiceThatTheyPointTo()
        {
            Demo.Ayarla(fresh: true);
            // The first note's ÖTV and withholding go on to the invoice; the ÖTV total is added to the VAT as the taxes due.
            new SqlCommand("UPDATE IRSFIS SET IRSFISOTVFLAG=1, IRSFISTOPOTV=12.5, IRSFISTEVKIFATFLAG=1, IRSFISTEVNO=624, IRSFISTEVORAN=2, IRSFISTEVTUTAR=3 WHERE IRSFISREFNO=1", Islemler.Command.Connection).ExecuteNonQuery();
            // Both notes' tea lines have a 10% discount and a 10% ÖTV rate: they merge with their discounts added and the rate kept.
            new SqlCommand("UPDATE IRSHAR SET IRSHARISKYUZ1=10, IRSHARISKYTUT1=IRSHARTUTAR/10, IRSHARTOPLAMIND=IRSHARTUTAR/10, IRSHARNETTUTAR=IRSHARTUTAR*0.9, IRSHARNETFIYAT=108, IRSHAROTVORAN=10 WHERE IRSHARSTKKOD='STK001'", Islemler.Command.Connection).ExecuteNonQuery();
            var frm = new FrmFatura();
            // Notes 1 and 2 become one invoice of type 2. Their header comes from the notes, and
            // equal lines are merged.
            frm.IrsaliyeToFatura(new List<int> { 1, 2 }, 2);
            var gv = frm.GridViewFaturaKalem;
            // Merged tea lines add up to 14. Each discount is a tenth of its line amount, so the
            // summed discount of 168 belongs to a combined amount of 1680, and the 10% ÖTV rate is
            // kept.
            Assert.Equal("120.001 STK001 14/168/10 STK002 5/0/0 HZM001 1/0/0", frm.txtFatFisCarKod.Text + string.Concat(Enumerable.Range(0, 3).Select(i => $" {gv.GetRowCellValue(i, "FATHARSTKKOD")} {Convert.ToDecimal(gv.GetRowCellValue(i, "FATHARMIKTAR")):0}/{Convert.ToDecimal(gv.GetRowCellValue(i, "FATHARISKYTUT1")):0}/{Convert.ToDecimal(gv.GetRowCellValue(i, "FATHAROTVORAN")):0}")));
            // The first note's flags and withholding number carry over. The taxes due equal the
            // VAT plus that note's 12.5 ÖTV.
            Assert.Equal((true, true, "624", Convert.ToDecimal(frm.txtFatFisKDVTUTARI.Text) + 12.5m), (frm.txtFatFisOTVFLAG.Checked, frm.txtFatFisTEVNO.Enabled, frm.txtFatFisTEVNO.Text, Convert.ToDecimal(frm.txtodenecekvergi.Text)));
            Kaydet(frm, DialogResult.OK);
            // Both notes now point to invoice 1, and the invoice's source field reads 6.
            Assert.Equal("1 1 6", Sorgu("SELECT MIN(IRSFISFATREFNO) FROM IRSFIS") + " " + Sorgu("SELECT MAX(IRSFISFATREFNO) FROM IRSFIS") + " " + Sorgu("SELECT FATFISKAYNAK FROM FATFIS"));
            Assert.Equal("1 12.5 1 624 2 3", Sorgu("SELECT CAST(FATFISOTVFLAG AS VARCHAR) + ' ' + CAST(CAST(FATFISTOPOTV AS FLOAT) AS VARCHAR) + ' ' + CAST(FATFISTEVKIFATFLAG AS VARCHAR) + ' ' + CAST(FATFISTEVNO AS VARCHAR) + ' ' + CAST(CAST(FATFISTEVORAN AS FLOAT) AS VARCHAR) + ' ' + CAST(CAST(FATFISTEVTUTAR AS FLOAT) AS VARCHAR) FROM FATFIS"));
            // A copy that fails says so.
            var kutular = Demo.Cevapla();
            // An empty list of notes fails to copy and shows exactly one box.
            new FrmFatura().IrsaliyeToFatura(new List<int>(), 2);
            Assert.Single(kutular);
        }

        [Fact]
        public void AnEInvoiceFromAnUnknownTaxNumberGetsANewCustomerCard()
        {
            Demo.Ayarla(fresh: true);
            // Demo.Bos gives a blank model. This one carries a line of 3 x STK001 at 100 with 20%
            // VAT from depot 01, and a header whose tax number belongs to no card.
            var h = Demo.Bos<ModelFaturaGrup.FATHAR>();
            h.FATHARKODTIP = 1; h.FATHARSTKKOD = "STK001"; h.FATHARMIKTAR = 3; h.FATHARFIYAT = 100; h.FATHARTUTAR = 300; h.FATHARKDVYUZ = 20; h.FATHARDEPOKOD = "01";
            var fis = Demo.Bos<ModelFaturaGrup.FATFIS>();
            fis.FATFISVERHESNO = "9990001112"; fis.FATFISCARUNVAN = "YENİ MÜŞTERİ A.Ş."; fis.FATFISEVRAKNO1 = "GIB2026000000001"; fis.FATFISTAR = DateTime.Today;
            fis.FATHAREKET = new List<ModelFaturaGrup.FATHAR> { h };
            var frm = new FrmFatura();
            var kutular = Demo.Cevapla();
            // The card form opens with the tax number already filled in. The handler gives the
            // card the code 120.006 and saves it.
            Demo.Acilinca<ObredexCariForms.FrmCariKart>(f =>
            {
                Assert.Equal("9990001112", f.txtsatvergino.Text);
                f.txtsatkod.Text = "120.006";
                Dugmeler(f).First(b => b.Text == "Kaydet").PerformClick();
            });
            frm.GibToObredex(1, fis);
            // The import shows no box. The header takes the new card, and VknTcToCarKod now finds
            // that card by its tax number.
            Assert.Empty(kutular);
            Assert.Equal(new[] { "120.006", "YENİ MÜŞTERİ A.Ş.", "120.006" }, new[] { frm.txtFatFisCarKod.Text, frm.txtFatFisCarUnvan.Text, frm.VknTcToCarKod("9990001112") });
            Demo.Cevapla(DialogResult.OK);
            frm.Shown += (s, e) => Demo.Tikla(frm, "Kaydet");
            // Saving from the shown form returns OK from ShowDialog and writes the imported
            // document number with the new customer.
            Assert.Equal(DialogResult.OK, frm.ShowDialog());
            Assert.Equal("GIB2026000000001 120.006", Sorgu("SELECT FATFISEVRAKNO1 + ' ' + FATFISCARKOD FROM FATFIS"));
        }

        /// <summary>
        /// Collects WinForms Buttons at any depth, but does not look inside a Button.
        /// </summary>
        static IEnumerable<Button> Dugmeler(Control c) => c.Controls.Cast<Control>().SelectMany(k => k is Button b ? new[] { b } : Dugmeler(k));

        [Fact]
        public void TheEInvoiceIsSentToTheIntegratorOrItsRefusalShown()
        {
            Demo.Ayarla(fresh: true);
            // The local service is started with 0. Its Port is read back to build the address the
            // sender posts to.
            var servis = Uyumsoft.Servis.Start(0);
            try
            {
                ObredexEntegratorUyumsoft.SFatura.Adres = "http://127.0.0.1:" + servis.Port + "/";
                // The form saves, selects the e-invoice tab and presses the send button. Last
                // returns the box that the send produced.
                string Gonder(FrmFatura f) => Goster(f, () =>
                {
                    Demo.Tikla(f, "Kaydet");
                    f.XtraTabControl1.SelectedTabPage = f.tabEFatura;
                    Dugmeler(f.tabEFatura).First(b => b.Text == "E-Fatura Gönder").PerformClick();
                }, DialogResult.OK, DialogResult.OK, DialogResult.OK).Last();
                Assert.Equal("SF000002 Numaralı Fatura Gönderildi ...", Gonder(Fatura("120.001", ("STK001", 2))));
                // An invoice with no lines is saved, but sending it is refused, and the refusal's
                // text begins with its number.
                Assert.StartsWith("SF000003 Numaralı Fatura Gönderilemedi ...", Gonder(Fatura("120.001")));
            }
            finally { servis.Stop(); ObredexEntegratorUyumsoft.SFatura.Adres = ""; }
        }
    }
}
