using System.Data;
using System.Data.SqlClient;

namespace ObredexCommon.Obredex.Views
{
    /// <summary>The currency rates in force on the working date, from the company's DOVKUR table.</summary>
    public class DovizKurlari
    {
        public class Kurlar
        {
            public decimal UsdSatis, EuroSatis;
        }

        /// <summary>The selling rates of the last day up to Islemler.CalismaTarihi that has them (none: 0).</summary>
        public Kurlar Detay()
        {
            var k = new Kurlar();
            var baglan = Islemler.Command.Connection;
            bool ac = baglan.State != ConnectionState.Open;
            if (ac) baglan.Open();
            try
            {
                using (var c = new SqlCommand("SELECT DOVKURKOD, DOVKURSATIS FROM " + Islemler.SirketName + "..DOVKUR WITH(NOLOCK) WHERE DOVKURTAR<=@Tarih AND DOVKURKOD IN ('USD','EURO') ORDER BY DOVKURTAR", baglan, Islemler.Command.Transaction))
                {
                    c.Parameters.AddWithValue("@Tarih", Islemler.CalismaTarihi);
                    using (var r = c.ExecuteReader())
                        while (r.Read())
                        {
                            decimal kur = System.Convert.ToDecimal(r[1]);
                            if (r.GetString(0).Trim() == "USD") k.UsdSatis = kur; else k.EuroSatis = kur;
                        }
                }
            }
            finally
            {
                if (ac) baglan.Close();
            }
            return k;
        }
    }
}
