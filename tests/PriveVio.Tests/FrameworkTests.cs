/*
 * Checks three shared checks against the demo data: whether an accounting period is open for a
 * module, what a user's permission code allows, and how the customer restriction narrows SQL. Each
 * test first calls Demo.Ayarla, with "SATIS" for the restricted user and with no argument for the
 * default user. The list returned by Demo.Cevapla records which refusals were told. Kodlar runs
 * SQL on the shared Islemler.Command, so it only works after Ayarla.
 */
using System;
using System.Data;
using System.Linq;
using ObredexCommon;
using ObredexCommon.Obredex.Data;
using ObredexCommon.Obredex.Enums;
using Xunit;
using Yetki = ObredexCommon.Obredex.Yetki;

namespace PriveVio.Tests
{
    public class FrameworkTests
    {
        /// <summary>
        /// Returns the first column of every row as distinct, sorted text, so codes repeated by a
        /// join count once and the order matches the literal arrays.
        /// </summary>
        static string[] Kodlar(string sql)
        {
            Islemler.Command.CommandText = sql;
            return DataFill.Datatable(Islemler.Command).Rows.Cast<DataRow>().Select(r => r[0].ToString()).Distinct().OrderBy(s => s).ToArray();
        }

        [Fact]
        public void PeriodIsOpenUnlessItsMonthIsClosedForTheModuleAndAClosedOneIsTold()
        {
            Demo.Ayarla();
            var kutular = Demo.Cevapla();
            Assert.True(ObredexCommon.Obredex.Params.Controls.DonemKontrol(new DateTime(2024, 11, 1), Moduller.Fatura));
            Assert.True(ObredexCommon.Obredex.Params.Controls.DonemKontrol(new DateTime(2024, 10, 31), Moduller.STK));
            // Both open-period calls above must have stayed silent; only the closed call below may
            // add a text.
            Assert.Empty(kutular);
            // October 2024 passes for STK but not for Fatura, so the closure holds per module.
            Assert.False(ObredexCommon.Obredex.Params.Controls.DonemKontrol(new DateTime(2024, 10, 31), Moduller.Fatura));
            Assert.Contains("10.2024", Assert.Single(kutular));
        }

        [Fact]
        public void PermissionIsRefusedWhereTheUsersCodeForbidsItAndTheRefusalIsShownWhenAsked()
        {
            Demo.Ayarla("SATIS");
            var kutular = Demo.Cevapla();
            var y = new Yetki.Controls(Islemler.KulInfo.KULYETKIKOD, Islemler.Command);
            // Passing false as the second argument keeps refusals quiet, which the empty list
            // below confirms.
            Assert.True(y.Fatura(Yetki.Fatura.Ac, false));
            Assert.False(y.Fatura(Yetki.Fatura.Degistir, false));
            Assert.False(y.Cari(Yetki.Cari.teklif, false));
            Assert.Empty(kutular);
            // Without that argument the refusal is told, and its text names the refused right.
            Assert.False(y.Fatura(Yetki.Fatura.ekleme));
            Assert.Contains("ekleme", Assert.Single(kutular));
            Demo.Ayarla();
            Assert.True(new Yetki.Controls(Islemler.KulInfo.KULYETKIKOD, Islemler.Command).Fatura(Yetki.Fatura.Degistir, false));
        }

        [Fact]
        public void CustomerRestrictionKeepsOnlyTheAllowedCustomersInTheCallersSql()
        {
            const string kimlik = "SELECT KIMKOD FROM KIMLIKLER WHERE KIMMODUL=2";
            Demo.Ayarla();
            // For the default user the fragment is empty, so it adds nothing between "WHERE 1=1"
            // and the following AND.
            Assert.Equal("", CariKisit.Sorgu());
            Assert.Equal(6, Kodlar("SELECT CARKOD FROM DEMO..CARKART WHERE 1=1 " + CariKisit.Sorgu() + " AND CARKOD<>''").Length);
            Assert.Equal(6, Kodlar(kimlik + CariKisit.ExistsSorgu("KIMLIKLER.KIMKOD")).Length);
            Demo.Ayarla("SATIS");
            var izinli = new[] { "120.001", "120.002" };
            Assert.Equal(izinli, Kodlar("SELECT CARKOD FROM DEMO..CARKART WHERE 1=1 " + CariKisit.Sorgu() + " AND CARKOD<>''"));
            Assert.Equal(izinli, Kodlar(kimlik + CariKisit.ExistsSorgu("KIMLIKLER.KIMKOD")));
            var kisit = new ObredexCommon.Obredex.Kisit.Controls(Islemler.KulInfo.KULKISITKOD, Islemler.Command);
            // Expected: 1 for CariFisModul and 0 for Fatura with the same value 1.
            Assert.Equal(new[] { 1, 0 }, new[] { kisit.ModulKontrol(Moduller.CariFisModul, 1), kisit.ModulKontrol(Moduller.Fatura, 1) });
        }
    }
}
