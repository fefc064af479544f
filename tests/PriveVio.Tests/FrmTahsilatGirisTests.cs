/*
 * Exercises the form that collects an invoice's payments. Form sets it up with a total, Ode fills
 * a cash row and a bank row, and F2 turns the grid into FatFisToplam rows, headed by a 2000 row
 * that carries the invoice total. The questions the form asks are answered in order by the results
 * given to Demo.Cevapla, and its returned list records each question's text. Satirlar flattens the
 * rows so that one string compares all fields at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObredexCommon;
using ObredexCommon.Obredex.Data.Eta.Manage;
using ObredexCommon.Obredex.Data.Eta.Models;
using Xunit;

namespace PriveVio.Tests
{
    public class FrmTahsilatGirisTests
    {
        // As FrmFatura does: one instance loaded with the payment types, then the invoice's boxes set before it is shown.
        static FrmTahsilatGiris Form(decimal toplam)
        {
            var frm = new FrmTahsilatGiris();
            frm.OdemeTurleriniGetir();
            frm.txtCariKod.Text = "120.001";
            frm.txtCariUnvan.Text = "ANADOLU GIDA TİC. LTD. ŞTİ.";
            frm.txtFaturaTarihi.EditValue = new DateTime(2026, 3, 2);
            frm.txtFaturaToplami.EditValue = toplam;
            frm.txtDovKod.Text = "";
            frm.txtDovTur.Text = "";
            frm.txtDovizTutari.EditValue = 0m;
            return frm;
        }

        // Row handles follow ODEMETIP's order: 0 NAKIT (cash), 2 HAVALE (bank transfer).
        static void Ode(FrmTahsilatGiris frm, string hesap)
        {
            // 500 cash plus 680 bank equals the 1180 total the tests pass in, so no shortfall is
            // asked about then.
            frm.GridView1.SetRowCellValue(0, "FFTTUTAR", 500m);
            frm.GridView1.SetRowCellValue(0, "FFTKARTKOD", "K01");
            frm.GridView1.SetRowCellValue(2, "FFTTUTAR", 680m);
            // Only the bank row gets a due date and count; the cash row keeps the 1900-01-01 and 0
            // that Satirlar prints.
            frm.GridView1.SetRowCellValue(2, "FFTVADETAR", new DateTime(2026, 4, 1));
            frm.GridView1.SetRowCellValue(2, "FFTVADESAYI", 2);
            frm.GridView1.SetRowCellValue(2, "FFTKARTKOD", hesap);
        }

        /// <summary>
        /// Fields in order: topic, title, amount, card code, FFTTAMSAYI2, due date, due count.
        /// </summary>
        static string Satirlar(FrmTahsilatGiris frm) =>
            string.Join("; ", frm.FatFisToplam.Select(t => $"{t.FFTKONU} {t.FFTBASLIK} {t.FFTTUTAR:0.##} {t.FFTKARTKOD} {t.FFTTAMSAYI2} {t.FFTVADETAR:yyyy-MM-dd} {t.FFTVADESAYI}"));

        [Fact]
        public void CashAndBankPaymentsAreHandedBackAndComeBackOnTheReopenedInvoice()
        {
            Demo.Ayarla(fresh: true);
            var sorular = Demo.Cevapla(DialogResult.OK);
            var frm = Form(1180m);
            Ode(frm, "B01");
            // F2 closes with OK and no question is asked, because the payments cover the total.
            Assert.Equal(DialogResult.OK, Demo.Tus(frm, frm.GridControl1, Keys.F2));
            Assert.Empty(sorular);
            Assert.Equal("2000 TAHSİLAT 1180  0 1900-01-01 0; 2001 NAKIT 500 K01 2 1900-01-01 0; 2003 HAVALE 680 B01 6 2026-04-01 2", Satirlar(frm));

            // Saved with an invoice that has a general discount share, reopened on the same form and its total raised.
            var indirim = Demo.Bos<ModelFaturaGrup.FATHAR>();
            indirim.FATHARKODTIP = 2; indirim.FATHARSTKKOD = "HZM001"; indirim.FATHARDIGERIND = 20;
            var fis = Demo.Bos<ModelFaturaGrup.FATFIS>();
            fis.FATFISTIPI = 2; fis.FATFISGCFLAG = 2; fis.FATFISKAYNAK = 3; fis.FATFISTAR = new DateTime(2026, 3, 2); fis.FATFISCARKOD = "120.001";
            // FATFISTOPLAMLAR reuses the rows the form just produced, so the saved collection is
            // exactly what F2 handed back.
            fis.FATFISGENTOPLAM = 1180; fis.FATFISKAPFLAG = 1; fis.FATHAREKET = new List<ModelFaturaGrup.FATHAR> { indirim }; fis.FATFISTOPLAMLAR = frm.FatFisToplam;
            // The ref number stored on the form makes the next load read this saved invoice.
            frm.FaturaRefNo = new ManageFatura(Islemler.Command, "DEMOMASTER", "ADMIN").CreateFatura("DEMO", new List<ModelFaturaGrup.FATFIS> { fis })[0].RefNo;
            frm.OdemeTurleriniGetir();
            // Cleared so that the next F2 builds the list afresh instead of appending to the rows
            // from the first pass.
            frm.FatFisToplam.Clear();
            // 1500 against 1180 paid leaves a shortfall, which triggers the one queued question.
            frm.txtFaturaToplami.EditValue = 1500m;
            Demo.Tus(frm, frm.GridControl1, Keys.F2);
            Assert.Equal(new[] { "Eksik Tahsilat var Yinede Devam Etmek istiyor musunuz ? " }, sorular);
            // The reopened rows come back with HAVALE before NAKIT.
            Assert.Equal("2000 TAHSİLAT 1500  0 1900-01-01 0; 2003 HAVALE 680 B01 6 2026-04-01 2; 2001 NAKIT 500 K01 2 1900-01-01 0", Satirlar(frm));

            // The saved collection alone, as EskiTahsilat loads it without the invoice's own values, keeps each row's description.
            frm.EskiTahsilat(frm.FaturaRefNo);
            frm.FatFisToplam.Clear();
            frm.txtFaturaToplami.EditValue = 1180m;
            Demo.Tus(frm, frm.GridControl1, Keys.F2);
            Assert.Equal("TAHSİLAT ; NAKIT Nakit; HAVALE Banka Havalesi", string.Join("; ", frm.FatFisToplam.Select(t => t.FFTBASLIK + " " + t.FFTFORMUL)));
        }

        [Fact]
        public void BankRowWithoutAccountAsksAndCancelKeepsTheFormOpen()
        {
            Demo.Ayarla();
            var sorular = Demo.Cevapla(DialogResult.Cancel, DialogResult.OK);
            var frm = Form(1180m);
            Ode(frm, "");
            // The first answer, Cancel, refuses to go on without a bank account, so F2 ends with
            // Abort and hands back nothing.
            Assert.Equal(DialogResult.Abort, Demo.Tus(frm, frm.GridControl1, Keys.F2));
            Assert.Empty(frm.FatFisToplam);
            // The second answer, OK, accepts the missing account, and the bank row is kept with an
            // empty card code.
            Assert.Equal(DialogResult.OK, Demo.Tus(frm, frm.GridControl1, Keys.F2));
            Assert.Equal(2, sorular.Count);
            Assert.StartsWith("Banka Hesap Kodu Belirtilmemiştir", sorular[1]);
            Assert.Equal("2000 TAHSİLAT 1180  0 1900-01-01 0; 2001 NAKIT 500 K01 2 1900-01-01 0; 2003 HAVALE 680  6 2026-04-01 2", Satirlar(frm));
        }

        [Fact]
        public void NothingEnteredAsksAndHandsBackOnlyTheHeader()
        {
            Demo.Ayarla();
            var sorular = Demo.Cevapla(DialogResult.OK, DialogResult.OK);
            var frm = Form(1180m);
            Demo.Tus(frm, frm.GridControl1, Keys.F2);
            // With no amounts entered, both the shortfall question and the no-payment question are
            // asked, and each is answered OK.
            Assert.Equal(new[] { "Eksik Tahsilat var Yinede Devam Etmek istiyor musunuz ? ", "Hiç Tahsilat Girilmemiş İşleme Devam Etmek istiyor musunuz ?" }, sorular);
            Assert.Equal("2000 TAHSİLAT 1180  0 1900-01-01 0", Satirlar(frm));
        }
    }
}
