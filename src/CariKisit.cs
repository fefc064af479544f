namespace PriveVio
{
    public class CariKisit
    {
        public CariKisit()
        {
        }
        // "" when the user's restriction code does not restrict customers, else " AND ..." keeping those KISITCARI allows it (an int code).
        public static string Sorgu()
        {

            ObredexCommon.Obredex.Kisit.Controls kisit = new ObredexCommon.Obredex.Kisit.Controls(ObredexCommon.Islemler.KulInfo.KULKISITKOD, ObredexCommon.Islemler.Command);
            int KisitKontrol = kisit.ModulKontrol(ObredexCommon.Obredex.Enums.Moduller.CariFisModul, 1);

            return KisitKontrol == 0 ? "" : $" AND CARKOD IN (SELECT KCCARKOD FROM {ObredexCommon.Islemler.SirketName}..KISITCARI WHERE KCKISITKOD={ObredexCommon.Islemler.KulInfo.KULKISITKOD})";

        }
        /// <summary>
        /// cariKodAlan is inserted into the SQL text unquoted, so pass a column expression. The
        /// fragment starts with AND and must follow an existing WHERE condition.
        /// </summary>
        public static string ExistsSorgu(string cariKodAlan)
        {
            return $" AND EXISTS (SELECT 1 FROM {ObredexCommon.Islemler.SirketName}..CARKART" +
                   $" WITH(NOLOCK) WHERE CARKOD={cariKodAlan} {Sorgu()})";
        }
    }
}
