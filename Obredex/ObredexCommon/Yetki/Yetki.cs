/*
 * Checks operation permissions against a deny list in the master database, using a command the
 * caller supplies. With no matching row the operation is allowed. Each public method passes its
 * module name and the operation's enum member name as text, so renaming a member changes what is
 * looked up.
 */
using System.Data.SqlClient;
using ObredexCommon.Obredex.Editors;

namespace ObredexCommon.Obredex.Yetki
{
    public enum Fatura { Ac, FaturaListele, Yeni, Degistir, yazdirma, ekleme }
    public enum Cari { teklif }

    // The user's permissions: an operation is refused when MasterName..YETKIYASAK lists it for the user's permission code.
    public class Controls
    {
        private readonly int yetkiKod;
        private readonly SqlCommand komut;

        public Controls(int yetkiKod, SqlCommand komut) { this.yetkiKod = yetkiKod; this.komut = komut; }

        /// <summary>
        /// The module text is the method's name, Fatura, and the operation is the member's name as
        /// written, for example Yeni.
        /// </summary>
        public bool Fatura(Fatura islem, bool mesaj = true) => Izin(nameof(Fatura), islem.ToString(), mesaj);
        public bool Cari(Cari islem, bool mesaj = true) => Izin(nameof(Cari), islem.ToString(), mesaj);

        /// <summary>
        /// Counts the deny rows for this code, module and operation, and zero means allowed. With
        /// mesaj false, a refusal is returned without any message.
        /// </summary>
        private bool Izin(string modul, string islem, bool mesaj)
        {
            bool izin = System.Convert.ToInt32(Sql.Deger(komut, "SELECT COUNT(*) FROM " + Islemler.MasterName +
                "..YETKIYASAK WHERE YYKOD=@KOD AND YYMODUL=@MODUL AND YYISLEM=@ISLEM", "@KOD", yetkiKod, "@MODUL", modul, "@ISLEM", islem)) == 0;
            if (!izin && mesaj) new Messages().Mesaj("Bu işlem için yetkiniz yok: " + modul + " / " + islem, true);
            return izin;
        }
    }
}
