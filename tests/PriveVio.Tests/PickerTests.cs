/*
 * Builds the picker list forms on demo data and checks which rows their grids show and which
 * record a key press hands back. Demo.Ayarla runs before any form is built, with a user name only
 * where the visible rows depend on the user. Satirlar reads the first column of the form's only
 * grid, so every expected array follows that column's values and order. Enter gives OK with the
 * focused row in Result, and Escape gives Cancel with Result empty.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using ObredexCommon;
using ObredexCommon.Obredex.Enums;
using ObredexCommon.Obredex.Enums.Eta;
using ObredexCariForms;
using ObredexForms;
using ObredexStokForms;
using Xunit;

namespace PriveVio.Tests
{
    public class PickerTests
    {
        // The first column of the rows the picker shows.
        static string[] Satirlar(Form f) =>
            ((DataTable)f.Controls.OfType<GridControl>().Single().DataSource).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();

        [Fact]
        public void SearchTextNarrowsTheRowsAndEnterPicksTheFocusedOne()
        {
            Demo.Ayarla();
            var frm = new FrmListStk(true);
            // Nothing else runs between setting the text and reading the rows, so the grid narrows
            // to STK002 as soon as the text changes.
            frm.txtAra.Text = "TOZ*5 KG";
            Assert.Equal(new[] { "STK002" }, Satirlar(frm));
            // With one row left, Enter closes with OK and puts that row's stock into Result[0].
            Assert.Equal(DialogResult.OK, Demo.Tus(frm, null, Keys.Enter));
            Assert.Equal("STK002", frm.Result[0].StkKod);

            var iptal = new FrmListStk(true);
            // A picker closed with Escape leaves Result empty, not null, since Assert.Empty needs
            // a collection.
            Assert.Equal(DialogResult.Cancel, Demo.Tus(iptal, null, Keys.Escape));
            Assert.Empty(iptal.Result);
        }

        [Fact]
        public void StockListsWithAStockCodeShowThatItemsRowsOnly()
        {
            Demo.Ayarla();
            // Without a stock code both lots are listed; passing STK002 leaves only LOT2024B.
            Assert.Equal(new[] { "LOT2024A", "LOT2024B" }, Satirlar(new FrmListParti(true)));
            Assert.Equal(new[] { "LOT2024B" }, Satirlar(new FrmListParti("STK002", true)));
            // Unfiltered, four barcodes; for STK003, one.
            Assert.Equal(4, Satirlar(new FrmListStkBarkod(true)).Length);
            Assert.Equal(new[] { "8690000000035" }, Satirlar(new FrmListStkBarkod("STK003", true)));
            var fiyat = new FrmListStkFiyat("STK006");
            // STK006 has price numbers 1 and 2, and Enter with the first row focused returns
            // StkFiyNo 1.
            Assert.Equal(new[] { "1", "2" }, Satirlar(fiyat));
            Assert.Equal(DialogResult.OK, Demo.Tus(fiyat, null, Keys.Enter));
            Assert.Equal(1, fiyat.Result[0].StkFiyNo);
        }

        [Fact]
        public void DetailCodesAreThoseOfTheGivenType()
        {
            Demo.Ayarla();
            // Each StokDetayTip gives its own codes, and adding STK001 narrows the similar codes
            // to CAY1000.
            Assert.Equal(new[] { "BANT45", "CAY-OZEL" }, Satirlar(new FrmListStkDet(StokDetayTip.ÖzelKod, true)));
            Assert.Equal(new[] { "CAY1000", "DET-3L" }, Satirlar(new FrmListStkDet(StokDetayTip.Benzerkodlar, true)));
            Assert.Equal(new[] { "CAY1000" }, Satirlar(new FrmListStkDet("STK001", StokDetayTip.Benzerkodlar, true)));
        }

        [Fact]
        public void RateHistoryListsBuyingAndSellingRatesUpToTheDateLatestFirst()
        {
            Demo.Ayarla();
            // By 4 January four rates exist and on 1 January none, so the list takes rates dated
            // up to and including the given day.
            Assert.Equal(4, Satirlar(new FrmListDovKurGecmis(new DateTime(2026, 1, 4))).Length);
            Assert.Empty(Satirlar(new FrmListDovKurGecmis(new DateTime(2026, 1, 1))));
            var frm = new FrmListDovKurGecmis(new DateTime(2026, 1, 5));
            Assert.Equal(8, Satirlar(frm).Length);
            Assert.Equal(DialogResult.OK, Demo.Tus(frm, null, Keys.Enter));
            var k = frm.Result[0];
            // The first row after Enter is the 5 January EURO rate of type "A", so the newest
            // rates come first.
            Assert.Equal((new DateTime(2026, 1, 5), "EURO", 50.4m, "A"), (k.DovTar, k.DovKod, k.DovKur, k.DovTur));
        }

        [Fact]
        public void SpecialCodesAreThoseOfTheModulesField()
        {
            Demo.Ayarla();
            // Field 9 lists different codes for Fatura and STK, and field 1 of Fatura lists others
            // again, so both arguments filter.
            Assert.Equal(new[] { "HEDIYE", "NUMUNE" }, Satirlar(new FrmListOzkod(9, Moduller.Fatura)));
            Assert.Equal(new[] { "RAF-A" }, Satirlar(new FrmListOzkod(9, Moduller.STK)));
            Assert.Equal(new[] { "KAMPANYA", "PROJE" }, Satirlar(new FrmListOzkod(1, Moduller.Fatura)));
        }

        [Fact]
        public void ARestrictedUserSeesOnlyTheCustomersAllowedToIt()
        {
            Demo.Ayarla("SATIS");
            Assert.Equal(new[] { "120.001", "120.002" }, Satirlar(new FrmListCarKart(true)));
            // Calling Ayarla with no user brings back all six customers, so the user it sets
            // carries into every form built after it.
            Demo.Ayarla();
            Assert.Equal(6, Satirlar(new FrmListCarKart(true)).Length);
        }
    }
}
