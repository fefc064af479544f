/*
 * Looks up the general type of one invoice type: ParamFisTip reads FATGENFTTIP for fisTip from the
 * master database's FATGENFISTIP and returns it together with an empty Fatura.
 */
using System.Data.SqlClient;
using ObredexCommon.Obredex.Data.Eta.Models.MdlFisTip;
using ObredexCommon.Obredex.Enums;

namespace ObredexCommon.Obredex.Data.Eta.Manage
{
    // The parameters of one invoice type.
    public class ManageFisTip
    {
        public class Sonuc { public Fatura Fatura; public FaturaGenel FaturaGenel; }

        private readonly SqlCommand komut;
        private readonly int fisTip;
        private readonly string masterName;

        public ManageFisTip(SqlCommand komut, int fisTip, Moduller modul, string masterName)
        {
            this.komut = komut; this.fisTip = fisTip; this.masterName = masterName;
        }

        public Sonuc ParamFisTip()
        {
            var tip = Sql.Deger(komut, "SELECT FATGENFTTIP FROM " + masterName + "..FATGENFISTIP WHERE FATGENFTNO=@NO", "@NO", fisTip);
            // A null result is taken as type 0.
            return new Sonuc { Fatura = new Fatura(), FaturaGenel = new FaturaGenel { FATGENFTTIP = tip == null ? 0 : System.Convert.ToInt32(tip) } };
        }
    }
}
