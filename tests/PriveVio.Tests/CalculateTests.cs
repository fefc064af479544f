/*
 * Checks Toplamlar's line and currency arithmetic on plain values, with no database. Hesap builds
 * a Values object and runs Calculate. Each test then traces discounts, ÖTV, VAT, withholding or
 * per-currency totals through the result.
 */
using System.Collections.Generic;
using System.Data;
using ObredexCommon.Obredex.Calculate;
using Xunit;

namespace PriveVio.Tests
{
    public class CalculateTests
    {
        static Toplamlar.Sonuc Hesap(decimal miktar, decimal fiyat, bool kdvDahil, decimal kdv, decimal otv = 0, decimal tev = 0, params decimal[] isk)
        {
            var v = new Toplamlar.Values { Miktar = miktar, Fiyat = fiyat, KdvDahil = kdvDahil, KdvYuz = kdv, OtvYuz = otv, TevkifatYuz = tev };
            // Missing discount percentages default to 0, so a call may pass anywhere from zero to
            // five of them.
            decimal I(int i) => i < isk.Length ? isk[i] : 0;
            v.IskYuz1 = I(0); v.IskYuz2 = I(1); v.IskYuz3 = I(2); v.IskYuz4 = I(3); v.IskYuz5 = I(4);
            return new Toplamlar().Calculate(v);
        }

        [Fact]
        public void DiscountsCascadeOnWhatTheEarlierOnesLeftRoundedAwayFromZero()
        {
            // 1000 less 10% leaves 900, less 5% (45) leaves 855, less 2% (17.10) leaves 837.90,
            // and 0% changes nothing. The last 1% is 8.379, which rounds to 8.38. That gives
            // 829.52 net, and 82.952 per unit rounds to 82.95.
            var s = Hesap(10, 100, false, 0, 0, 0, 10, 5, 2, 0, 1);
            Assert.Equal(1000m, s.Tutar);
            Assert.Equal(100m + 45m + 17.10m + 8.38m, s.ToplamIskonto);
            Assert.Equal(829.52m, s.NetTutar);
            Assert.Equal(82.95m, s.NetFiyat);
            // 50% of 24.69 is 12.345. Expecting 12.35 shows rounding away from zero, where
            // banker's rounding would give 12.34.
            s = Hesap(1, 24.69m, false, 0, 0, 0, 50);
            Assert.Equal(12.35m, s.ToplamIskonto);
        }

        [Fact]
        public void VatExcludedIsAddedOnNetPlusOtv()
        {
            // After the 10% and 5% discounts, 855 is the ÖTV base, and 10% of it is 85.50. The VAT
            // base is 855 + 85.50 = 940.50, and 20% of that is 188.10.
            var s = Hesap(10, 100, false, 20, 10, 0, 10, 5);
            Assert.Equal(855m, s.OtvMatrahi);
            Assert.Equal(85.50m, s.OtvTutari);
            Assert.Equal(940.50m, s.KdvMatrahi);
            Assert.Equal(188.10m, s.KdvTutari);
        }

        [Fact]
        public void VatIncludedIsTakenOutOfTheNet()
        {
            // The gross 2 × 59 = 118 already contains 18% VAT, so 118 / 1.18 = 100 is the base and
            // 18 is the VAT. At 235, 132 / 1.20 = 110 with 22 VAT, then 110 / 1.10 = 100 with 10
            // ÖTV.
            var s = Hesap(2, 59, true, 18);
            Assert.Equal(118m, s.NetTutar);
            Assert.Equal(100m, s.KdvMatrahi);
            Assert.Equal(18m, s.KdvTutari);
            s = Hesap(1, 132, true, 20, 10);
            Assert.Equal(110m, s.KdvMatrahi);
            Assert.Equal(22m, s.KdvTutari);
            Assert.Equal(100m, s.OtvMatrahi);
            Assert.Equal(10m, s.OtvTutari);
        }

        [Fact]
        public void WithholdingTakesItsShareOfTheVat()
        {
            // VAT is 18% of 1000 = 180, and the 70% withholding takes 126 of it.
            var s = Hesap(1, 1000, false, 18, 0, 70);
            Assert.Equal(180m, s.KdvTutari);
            Assert.Equal(126m, s.TevkifatTutari);
        }

        [Fact]
        public void ForeignTotalsArePerCurrencyWithTheirWeightedRate()
        {
            var satirlar = new List<Toplamlar.DovValues>
            {
                new Toplamlar.DovValues { DovKod = "USD", Miktar = 2, DovFiyat = 10, DovKur = 30 },
                new Toplamlar.DovValues { DovKod = "", Miktar = 5, DovFiyat = 7, DovKur = 0 },
                new Toplamlar.DovValues { DovKod = "EURO", Miktar = 3, DovFiyat = 5, DovKur = 35 },
                new Toplamlar.DovValues { DovKod = "USD", Miktar = 1, DovFiyat = 20, DovKur = 33 },
                new Toplamlar.DovValues { DovKod = "USD", Miktar = 1, DovFiyat = 10, DovKur = 0 },
            };
            // USD amounts are 20 at rate 30, 20 at 33 and 10 at rate 0, totalling 50. The rate is
            // (600 + 660) / 40 = 31.5, so zero-rate lines add to the amount but not to the
            // weighting. EURO is 3 × 5 = 15 at 35. The line with an empty code gets no row, and
            // rows come out in first-seen order under the given column names.
            DataTable dt = new Toplamlar().CalculateDoviz(satirlar, new Toplamlar.DovFieldName { DovKodFielName = "KOD", DovKurFielName = "KUR", DovTutarFielName = "TUTAR" });
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(new object[] { "USD", 31.5m, 50m }, dt.Rows[0].ItemArray);
            Assert.Equal(new object[] { "EURO", 35m, 15m }, dt.Rows[1].ItemArray);
        }
    }
}
