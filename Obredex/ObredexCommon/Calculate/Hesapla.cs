using System;
using System.Data;
using System.Data.SqlClient;

namespace ObredexCommon.Obredex.Calculate
{
    /// <summary>Quantities of a stock item in its units, from the unit conversions in STKKARTCEVRIM.</summary>
    public class Hesapla
    {
        /// <summary>The unit the given quantity is in.</summary>
        public enum MiktarType { Miktar1 }

        public class Miktars
        {
            public decimal Miktar, Miktar2, Miktar3;
        }

        /// <summary>
        /// STKCEVCARPAN2/3 say how many of the main unit make one 2nd/3rd unit (a box of 12:
        /// 12), so 24 in the main unit are 2 boxes. A unit without a factor gets 0.
        /// </summary>
        public Miktars MiktarConvert(MiktarType tip, decimal miktar, string stkKod, SqlCommand komut)
        {
            var m = new Miktars { Miktar = miktar };
            bool ac = komut.Connection.State != ConnectionState.Open;
            if (ac) komut.Connection.Open();
            try
            {
                using (var c = new SqlCommand("SELECT STKCEVCARPAN2, STKCEVCARPAN3 FROM " + Islemler.SirketName + "..STKKARTCEVRIM WITH(NOLOCK) WHERE STKCEVSTKKOD=@Stkkod", komut.Connection, komut.Transaction))
                {
                    c.Parameters.AddWithValue("@Stkkod", stkKod ?? "");
                    using (var r = c.ExecuteReader())
                        if (r.Read())
                        {
                            decimal c2 = r.IsDBNull(0) ? 0 : System.Convert.ToDecimal(r[0]), c3 = r.IsDBNull(1) ? 0 : System.Convert.ToDecimal(r[1]);
                            m.Miktar2 = c2 == 0 ? 0 : Math.Round(miktar / c2, 6);
                            m.Miktar3 = c3 == 0 ? 0 : Math.Round(miktar / c3, 6);
                        }
                }
            }
            finally
            {
                if (ac) komut.Connection.Close();
            }
            return m;
        }
    }
}
