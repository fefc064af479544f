/*
 * Drives the invoice form's header through its UI in xUnit tests. Each test prepares the demo data
 * with Demo.Ayarla, queues answers to message boxes with Demo.Cevapla, and registers Demo.Acilinca
 * handlers for list forms before the action that opens them. Yeni builds a form for a new invoice
 * of type 2. Goster runs the user's steps once that form is shown, and Sec picks a row from the
 * list behind a header editor. The assertions then read the editors' texts, the lines grid and the
 * captured box texts, which keep the order in which the boxes appeared.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObredexCommon;
using Xunit;

namespace PriveVio.Tests
{
    public class FaturaBaslikTests
    {
        /// <summary>
        /// YeniFatura(2) already fills the header before the form is shown, so a list the header
        /// needs can open inside this call, as the last steps of the first test expect.
        /// </summary>
        static FrmFatura Yeni() { var frm = new FrmFatura(); frm.YeniFatura(2); return frm; }

        // Presses the first button of the header editor and picks the first row (of those matching ara) in the list it opens.
        static void Sec<T>(ButtonEdit b, string ara = "") where T : Form
        {
            // The handler is registered before the click because the click is what opens the list.
            // With ara empty, the search box is cleared and Enter takes the first row the list
            // shows.
            Demo.Acilinca<T>(f => { f.Controls.OfType<ButtonEdit>().Single().Text = ara; Demo.Bas(f, Keys.Enter); });
            b.PerformClick(b.Properties.Buttons[0]);
        }

        // Shows the form, does what the user does on it, then closes it without the unsaved-changes question.
        static void Goster(FrmFatura frm, Action islem)
        {
            // bekle is set to false only after islem has run, so the steps themselves see whatever
            // value the form gave it.
            frm.Shown += (s, e) => { islem(); frm.bekle = false; };
            Demo.Tus(frm, null, Keys.None);
        }

        /// <summary>
        /// Joins code and title with one space, for example 120.001 and its title give "120.001
        /// &lt;title&gt;". An empty title leaves a trailing space, which the refusal tests avoid by
        /// reading the title alone.
        /// </summary>
        static string Cari(FrmFatura frm) => frm.txtFatFisCarKod.Text + " " + frm.txtFatFisCarUnvan.Text;

        [Fact]
        public void NewButtonAsksAboutUnsavedChangesThenOpensThePickedTypeWithItsDefaultCustomer()
        {
            Demo.Ayarla(fresh: true);
            // The purchase default customer becomes 320.001, which is the card the purchase type
            // picked further down must load.
            new SqlCommand("UPDATE PARAMETRE SET PARDEGER='320.001' WHERE PARAD='KDefaultAlisCari'", Islemler.Command.Connection).ExecuteNonQuery();
            // Cancel answers the first new-invoice question and OK the second. The returned list
            // collects both question texts, which are compared once the form has closed.
            var mesajlar = Demo.Cevapla(DialogResult.Cancel, DialogResult.OK);
            var frm = Yeni();
            Goster(frm, () =>
            {
                // A typed code makes the form dirty. Cancelling the question that follows keeps
                // the form as it was, so the code still reads 120.
                frm.txtFatFisCarKod.Text = "120";
                Demo.Tikla(frm, "Yeni Fatura");
                Assert.Equal("120", frm.txtFatFisCarKod.Text);
                // The next Yeni Fatura click opens the type list. Searching "ALIŞ FAT" and
                // pressing Enter on its grid picks the type that gives TIPI 1, GCFLAG 1 and the
                // default purchase customer.
                Demo.Acilinca<FrmFatFisTipList>(f => { f.txtara.Text = "ALIŞ FAT"; Demo.Bas(f.GridControl1, Keys.Enter); });
                Demo.Tikla(frm, "Yeni Fatura");
                Assert.False(frm.bekle);
            });
            Assert.Equal(new[] { new ObredexCommon.Obredex.Editors.Messages().AskNew, new ObredexCommon.Obredex.Editors.Messages().AskNew }, mesajlar);
            Assert.Equal(new[] { "1", "1", "320.001 MARMARA AMBALAJ SAN. A.Ş." }, new[] { frm.txtFatFisTIPI.Text, frm.txtFatFisGCFLAG.Text, Cari(frm) });
            var gv = frm.GridViewFaturaKalem;
            // The new invoice starts with 51 blank lines, and none of them carries a stock code.
            Assert.Equal(51, gv.DataRowCount);
            Assert.All(Enumerable.Range(0, gv.DataRowCount), i => Assert.Equal("", gv.GetRowCellValue(i, "FATHARSTKKOD").ToString()));
            // A default customer no longer on file opens the list; the card picked there keeps its own logo.
            new SqlCommand("UPDATE PARAMETRE SET PARDEGER='999' WHERE PARAD='KDefaultSatisCari'", Islemler.Command.Connection).ExecuteNonQuery();
            // The sales default customer is 999, which has no card. YeniFatura therefore opens the
            // card list, where this handler searches ANADOLU and takes the first row.
            Demo.Acilinca<ObredexCariForms.FrmListCarKart>(f => { f.txtAra.Text = "ANADOLU"; Demo.Bas(f.txtAra, Keys.Enter); });
            frm = Yeni();
            // The picked card's logo is one pixel wide, so a width of 1 shows the image came from
            // that card.
            Assert.Equal(("120.001 ANADOLU GIDA TİC. LTD. ŞTİ.", 1), (Cari(frm), frm.PictureLogo.Image.Width));
        }

        [Fact]
        public void PartialCustomerCodeWithEnterOpensTheListAndFillsTheHeaderFromThePickedCard()
        {
            Demo.Ayarla();
            string ara = null;
            // ara captures the text the list opens with, which shows the partial code typed in the
            // header is passed on as the search.
            Demo.Acilinca<ObredexCariForms.FrmListCarKart>(f => { ara = f.txtAra.Text; f.txtAra.Text = "ANADOLU"; Demo.Bas(f.txtAra, Keys.Enter); });
            var frm = Yeni();
            // Enter on 120.00 finds no card by itself and opens the list, where the handler picks
            // the card.
            Goster(frm, () => { frm.txtFatFisCarKod.Text = "120.00"; Demo.Bas(frm.txtFatFisCarKod, Keys.Enter); });
            Assert.Equal("120.00", ara);
            // One pick fills tax office and number, price list and both addresses; address numbers
            // show as "number-name", for example "2-ŞUBE".
            Assert.Equal(new[] { "120.001 ANADOLU GIDA TİC. LTD. ŞTİ.", "KADIKÖY", "0680012345", "L1", "2", "2-ŞUBE", "Tuzla OSB 3. Cad. No:5", "1-MERKEZ", "Caferağa Mah. Moda Cad. No:12" },
                new[] { Cari(frm), frm.txtFatFisVerDaire.Text, frm.txtFatFisVerHesNo.Text, frm.txtCarFiyList.Text, frm.txtCarFiyNo.Text, frm.txtSevkAdresNo.Text, frm.txtSevkAdres.Text, frm.txtFatAdresNo.Text, frm.txtFatAdr1.Text });
            // The payment days of the customer's terms (45) win over CARMUAFGUN (30).
            Assert.Equal(DateTime.Today.AddDays(45), ((DateTime)frm.txtFatFisVadeTar.EditValue).Date);
            // A 1 x 1 image is the picked card's logo.
            Assert.Equal(new System.Drawing.Size(1, 1), frm.PictureLogo.Image.Size);
            Assert.Contains("Bakiye: 0", frm.UserCariBakiye1.Controls[0].Text);
        }

        [Fact]
        public void InactiveAndBlackListedCustomersAreRefusedWithTheirWarningAndOneWithANoteIsTakenAfterShowingIt()
        {
            Demo.Ayarla();
            // There are three OKs, one for each box: the closed-card warning, the black-list note
            // and the note of the card finally picked.
            var mesajlar = Demo.Cevapla(DialogResult.OK, DialogResult.OK, DialogResult.OK);
            var frm = Yeni();
            Goster(frm, () =>
            {
                // Each code is entered with Enter and refused with its box, so the title stays
                // empty after both.
                foreach (var k in new[] { "120.003", "KARADENİZ" }) { frm.txtFatFisCarKod.Text = k; Demo.Bas(frm.txtFatFisCarKod, Keys.Enter); }
                Assert.Equal("", frm.txtFatFisCarUnvan.Text);
                // BOĞAZ picks 120.002. Its note is shown and the card is still taken, which makes
                // the note the third box.
                Sec<ObredexCariForms.FrmListCarKart>(frm.txtFatFisCarKod, "BOĞAZ");
            });
            Assert.Equal(new[] { "Seçmiş Olduğunuz Cari Kart Çalışma Durumu Kapalı Olarak İşaretlenmiş ...", "Ödemeler gecikiyor, peşin çalışılacak.", "Teslimat yalnız hafta içi." }, mesajlar);
            Assert.Equal("120.002 BOĞAZİÇİ MARKET A.Ş.", Cari(frm));
        }

        [Fact]
        public void ARestrictedUserFindsOnlyTheCustomersOfTheRestriction()
        {
            // User SATIS sees a restricted set of customers, and only 120.001 and 120.002 reach
            // the list.
            Demo.Ayarla("SATIS");
            string[] liste = null;
            Demo.Acilinca<ObredexCariForms.FrmListCarKart>(f =>
            {
                // The search is cleared so the whole list can be read from the grid's DataTable.
                // The list is then cancelled so nothing is picked.
                f.txtAra.Text = "";
                liste = ((DataTable)f.Controls.OfType<DevExpress.XtraGrid.GridControl>().Single().DataSource).Rows.Cast<DataRow>().Select(r => r["CARKOD"].ToString()).ToArray();
                f.DialogResult = DialogResult.Cancel;
            });
            var frm = Yeni();
            // 120.003 lies outside the restriction. Enter opens the list, which the handler above
            // cancels, so the title stays empty.
            Goster(frm, () => { frm.txtFatFisCarKod.Text = "120.003"; Demo.Bas(frm.txtFatFisCarKod, Keys.Enter); });
            Assert.Equal(new[] { "120.001", "120.002" }, liste);
            Assert.Equal("", frm.txtFatFisCarUnvan.Text);
        }

        [Fact]
        public void ClosingWithUnsavedChangesAsksAndTheEInvoiceTabShowsOnlyForEInvoiceCustomersWithTheModuleOn()
        {
            Demo.Ayarla();
            // The first box gets OK. The first add question gets Cancel, which keeps the form
            // open, and the second gets OK, which closes it.
            var mesajlar = Demo.Cevapla(DialogResult.OK, DialogResult.Cancel, DialogResult.OK);
            var frm = Yeni();
            bool[] sekme = new bool[3];
            // The handler is attached directly instead of through Goster, so bekle keeps the
            // form's value and closing asks its question.
            frm.Shown += (s, e) =>
            {
                Sec<ObredexCariForms.FrmListCarKart>(frm.txtFatFisCarKod, "ANADOLU");
                // sekme records the e-invoice tab after each pick: ANADOLU with the module on,
                // then BOĞAZ, then ANADOLU again after MdlEFatura is switched off. The expected
                // true, false, false means the tab needs both an e-invoice customer and the
                // module.
                sekme[0] = frm.tabEFatura.PageVisible;
                Sec<ObredexCariForms.FrmListCarKart>(frm.txtFatFisCarKod, "BOĞAZ");
                sekme[1] = frm.tabEFatura.PageVisible;
                Islemler.Config[0].MdlEFatura = false;
                Sec<ObredexCariForms.FrmListCarKart>(frm.txtFatFisCarKod, "ANADOLU");
                sekme[2] = frm.tabEFatura.PageVisible;
                Demo.Tikla(frm, "Kapat");
                Assert.True(frm.Visible);
                Demo.Tikla(frm, "Kapat");
            };
            Demo.Tus(frm, null, Keys.None);
            Assert.Equal(new[] { true, false, false }, sekme);
            // Either way of closing passes, whether the form is disposed or only hidden.
            Assert.True(frm.IsDisposed || !frm.Visible);
            // The first box's text is skipped; the two texts after it are the add questions.
            Assert.Equal(new[] { new ObredexCommon.Obredex.Editors.Messages().AskAdd, new ObredexCommon.Obredex.Editors.Messages().AskAdd }, mesajlar.Skip(1));
        }

        [Fact]
        public void HeaderPickersFillTheirBoxesAndSatirlaraCopiesTheValueToEveryLineWithACode()
        {
            Demo.Ayarla();
            var mesajlar = Demo.Cevapla(DialogResult.OK, DialogResult.OK);
            var frm = Yeni();
            var gv = frm.GridViewFaturaKalem;
            Goster(frm, () =>
            {
                // Setting a stock code fills the line's depot with 01, the value that the header
                // depot later overwrites.
                gv.SetRowCellValue(0, "FATHARSTKKOD", "STK001");
                Assert.Equal("01", gv.GetRowCellValue(0, "FATHARDEPOKOD"));
                // Each picker fills its box with the code of the row it takes. The expected string
                // joins DOVKOD before DOVTUR, the reverse of the order in which they are picked.
                Sec<ObredexForms.FrmListDepo>(frm.txtFatFisANADEPO, "TUZLA");
                Sec<ObredexForms.FrmListSatici>(frm.txtFatFisSATKOD);
                Sec<ObredexStokForms.FrmListParti>(frm.txtFatFisPARTIKOD);
                Sec<ObredexForms.FrmListMasMer>(frm.txtFatFisMASMER, "LOJ");
                Sec<ObredexForms.FrmListSatici>(frm.txtFatFisHAZKOD);
                Sec<ObredexForms.FrmListSatici>(frm.txtFatFisKONTKOD);
                Sec<ObredexForms.FrmListSatici>(frm.txtFatFisONAYKOD);
                Sec<ObredexForms.FrmListOzkod>(frm.txtFatFisOZKOD1, "PROJE");
                Sec<ObredexForms.FrmListOzkod>(frm.txtFatFisOZKOD2);
                Sec<ObredexForms.FrmListOzkod>(frm.txtFatFisOZKOD3);
                Sec<ObredexForms.FrmListDovizTur>(frm.txtFatFisDOVTUR, "SATIŞ");
                Sec<ObredexForms.FrmListDovizKod>(frm.txtFatFisDOVKOD, "USD");
                Sec<ObredexForms.FrmListKDV>(frm.txtFatFisKDVORANI, "20");
                // The withholding number can be picked only once its flag is checked. Unchecking
                // the flag disables the box and clears its number.
                frm.txtFatFisTEVKIFATFLAG.Checked = true;
                Sec<ObredexForms.FrmListTevkifat>(frm.txtFatFisTEVNO, "624");
                Sec<ObredexForms.FrmListIsyeri>(frm.txtFatFisISYKOD, "TUZLA");
                Assert.Equal("02 S01 LOT2024A M03 S01 S01 S01 PROJE BAYI IHRACAT USD S 20.0000 624 02", string.Join(" ", frm.txtFatFisANADEPO.Text, frm.txtFatFisSATKOD.Text, frm.txtFatFisPARTIKOD.Text,
                    frm.txtFatFisMASMER.Text, frm.txtFatFisHAZKOD.Text, frm.txtFatFisKONTKOD.Text, frm.txtFatFisONAYKOD.Text, frm.txtFatFisOZKOD1.Text, frm.txtFatFisOZKOD2.Text, frm.txtFatFisOZKOD3.Text,
                    frm.txtFatFisDOVKOD.Text, frm.txtFatFisDOVTUR.Text, frm.txtFatFisKDVORANI.Text, frm.txtFatFisTEVNO.Text, frm.txtFatFisISYKOD.Text));
                frm.txtFatFisTEVKIFATFLAG.Checked = false;
                Assert.Equal((false, ""), (frm.txtFatFisTEVNO.Enabled, frm.txtFatFisTEVNO.Text));
                // The rate history sets date, currency, rate type and rate from one record.
                Sec<ObredexForms.FrmListDovKurGecmis>(frm.txtFatFisDOVKUR, "EURO");
                Assert.Equal((new DateTime(2026, 1, 5), "EURO", "A", 50.4m), ((DateTime)frm.txtFatFisDOVTAR.EditValue, frm.txtFatFisDOVKOD.Text, frm.txtFatFisDOVTUR.Text, Convert.ToDecimal(frm.txtFatFisDOVKUR.EditValue)));
                // The main depot's second button asks about changing every depot; the single
                // queued OK accepts. Row 0 has a stock code and gets 02, while row 1 has none and
                // stays empty.
                frm.txtFatFisANADEPO.PerformClick(frm.txtFatFisANADEPO.Properties.Buttons[1]);
                // Setting these editors by number shows their display texts, so 2 reads "Elden
                // Teslim" and address 3 reads "3-DEPO".
                frm.txtteslimatsekli.EditValue = 2;
                frm.txtFatAdresNo.EditValue = 3;
                Assert.Equal(("Elden Teslim", "3-DEPO"), (frm.txtteslimatsekli.Text, frm.txtFatAdresNo.Text));
            });
            Assert.Equal(new[] { "02", "" }, new[] { gv.GetRowCellValue(0, "FATHARDEPOKOD") + "", gv.GetRowCellValue(1, "FATHARDEPOKOD") + "" });
            Assert.Equal(new[] { "Tüm Depoları Değiştirmek İstediğinizden Emin misiniz ..." }, mesajlar);
        }
    }
}
