using System.Data.SqlClient;
using ObredexCommon.Obredex.Enums;

namespace ObredexCommon.Obredex.Kisit
{
    // The user's restrictions: 1 when SirketName..KISITMODUL restricts the operation of the module for the restriction code, else 0.
    public class Controls
    {
        private readonly int kisitKod;
        private readonly SqlCommand komut;

        public Controls(int kisitKod, SqlCommand komut) { this.kisitKod = kisitKod; this.komut = komut; }

        public int ModulKontrol(Moduller modul, int islem) =>
            System.Convert.ToInt32(Sql.Deger(komut, "SELECT COUNT(*) FROM " + Islemler.SirketName +
                "..KISITMODUL WHERE KMKOD=@KOD AND KMMODUL=@MODUL AND KMISLEM=@ISLEM", "@KOD", kisitKod, "@MODUL", (int)modul, "@ISLEM", islem)) > 0 ? 1 : 0;
    }
}
