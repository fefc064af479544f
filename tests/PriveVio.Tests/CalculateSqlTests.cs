/*
 * Tests Hesapla's unit conversion and DovizKurlari's exchange rates against the SQL Server
 * database named by SqlServerFixture.ConnectionString. Both read the company name, command and
 * working date from static fields on Islemler, so each test calls Komut first to set the shared
 * command. The rate test also moves the static working date and puts it back afterwards.
 */
using System;
using System.Data.SqlClient;
using ObredexCommon;
using ObredexCommon.Obredex.Calculate;
using ObredexCommon.Obredex.Views;
using Xunit;

namespace PriveVio.Tests
{
    public class CalculateSqlTests
    {
        /// <summary>
        /// Opens a new connection on every call and stores the command in Islemler.Command, where
        /// the code under test reads it. It also returns that command so tests can pass it on.
        /// </summary>
        static SqlCommand Komut()
        {
            var con = new SqlConnection(SqlServerFixture.ConnectionString);
            con.Open();
            Islemler.SirketName = "DEMO";
            return Islemler.Command = new SqlCommand("", con);
        }

        [Fact]
        public void QuantityIsGivenInTheItemsOtherUnitsByItsFactors()
        {
            var komut = Komut();
            var m = new Hesapla().MiktarConvert(Hesapla.MiktarType.Miktar1, 24, "STK001", komut);
            // The expected figures in the second and third units come from each item's factors in
            // the demo database. STK003 expects 0 in its third unit.
            Assert.Equal(new[] { 24m, 2m, 0.05m }, new[] { m.Miktar, m.Miktar2, m.Miktar3 });
            m = new Hesapla().MiktarConvert(Hesapla.MiktarType.Miktar1, 3, "STK002", komut);
            Assert.Equal(new[] { 3m, 0.75m, 15m }, new[] { m.Miktar, m.Miktar2, m.Miktar3 });
            m = new Hesapla().MiktarConvert(Hesapla.MiktarType.Miktar1, 12, "STK003", komut);
            Assert.Equal(new[] { 12m, 2m, 0m }, new[] { m.Miktar, m.Miktar2, m.Miktar3 });
        }

        [Fact]
        public void RatesAreTheLastOnesUpToTheWorkingDate()
        {
            Komut();
            // CalismaTarihi is static and shared by other tests, so the old value is kept here and
            // restored in finally.
            var eski = Islemler.CalismaTarihi;
            try
            {
                Islemler.CalismaTarihi = new DateTime(2026, 1, 4);
                var k = new DovizKurlari().Detay();
                // With the working date at 2026-01-04, the rates come from the latest date not
                // after it. Moving one day later picks up the newer rates, and a date before every
                // rate gives 0 for both.
                Assert.Equal(new[] { 42.98m, 50.30m }, new[] { k.UsdSatis, k.EuroSatis });
                Islemler.CalismaTarihi = new DateTime(2026, 1, 5);
                k = new DovizKurlari().Detay();
                Assert.Equal(new[] { 43.13m, 50.50m }, new[] { k.UsdSatis, k.EuroSatis });
                Islemler.CalismaTarihi = new DateTime(2026, 1, 1);
                k = new DovizKurlari().Detay();
                Assert.Equal(new[] { 0m, 0m }, new[] { k.UsdSatis, k.EuroSatis });
            }
            finally { Islemler.CalismaTarihi = eski; }
        }
    }
}
