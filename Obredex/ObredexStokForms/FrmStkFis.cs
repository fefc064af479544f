/*
 * Displays one saved stock slip: its header row and its lines, ordered by STKHARSIRANO, are loaded
 * by reference number and handed to Kart.Fis with their column captions.
 */
using DevExpress.XtraEditors;
using ObredexCommon;

namespace ObredexStokForms
{
    // A saved stock slip (STKFIS) with its lines (STKHAR).
    public class FrmStkFis : XtraForm
    {
        /// <summary>
        /// GC turns flag 1 into 'Giriş' and any other value into 'Çıkış'. Each line spec is
        /// field:caption, with an optional n2 format.
        /// </summary>
        public void EskiStkFis(int refNo) => Kart.Fis(this, "Stok Fişi",
            Kart.Tablo("SELECT STKFISREFNO, STKFISTIPI, STKFISTAR, STKFISEVRAKNO, STKFISCARKOD, CASE STKFISGCFLAG WHEN 1 THEN 'Giriş' ELSE 'Çıkış' END AS GC, STKFISKAYREFNO FROM "
                + Kart.Db + "STKFIS WHERE STKFISREFNO=@R", "@R", refNo),
            new[] { "STKFISREFNO:Fiş No", "STKFISTIPI:Fiş Tipi", "STKFISTAR:Tarih", "STKFISEVRAKNO:Evrak No", "STKFISCARKOD:Cari Kod", "GC:Giriş / Çıkış", "STKFISKAYREFNO:Fatura No" },
            Kart.Tablo("SELECT * FROM " + Kart.Db + "STKHAR WHERE STKHARREFNO=@R ORDER BY STKHARSIRANO", "@R", refNo),
            "STKHARSIRANO:Sıra", "STKHARSTKKOD:Stok Kod", "STKHARSTKCINS:Stok Adı", "STKHARDEPOKOD:Depo", "STKHARPARTINO:Parti", "STKHARMIKTAR:Miktar:n2",
            "STKHARBIRIM:Birim", "STKHARFIYAT:Fiyat:n2", "STKHARTUTAR:Tutar:n2", "STKHARDOVKOD:Döviz", "STKHARDOVFIYAT:Döviz Fiyat:n2");
    }
}
