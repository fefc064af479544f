/*
 * Opens one saved customer slip by its reference number, showing its header fields above its lines
 * sorted by line number; each column spec reads field:caption, with an optional third part for the
 * format.
 */
using DevExpress.XtraEditors;
using ObredexCommon;

namespace ObredexCariForms
{
    // A saved customer slip (CARFIS) with its lines (CARHAR).
    public class FrmCarFis : XtraForm
    {
        /// <summary>
        /// CARHARREFNO holds the header's CARFISREFNO, the same link ManageFatura.Fisler writes
        /// into each line it adds.
        /// </summary>
        public void EskiCariFis(int refNo) => Kart.Fis(this, "Cari Fiş",
            Kart.Tablo("SELECT CARFISREFNO, CARFISTAR, CARFISEVRAKNO, CARFISKAYREFNO FROM " + Kart.Db + "CARFIS WHERE CARFISREFNO=@R", "@R", refNo),
            new[] { "CARFISREFNO:Fiş No", "CARFISTAR:Tarih", "CARFISEVRAKNO:Evrak No", "CARFISKAYREFNO:Fatura No" },
            Kart.Tablo("SELECT * FROM " + Kart.Db + "CARHAR WHERE CARHARREFNO=@R ORDER BY CARHARSIRANO", "@R", refNo),
            "CARHARSIRANO:Sıra", "CARHARCARKOD:Cari Kod", "CARHARTAR:Tarih:d", "CARHARVADETAR:Vade:d", "CARHAREVRAKNO:Evrak No", "CARHARACIKLAMA:Açıklama",
            "CARHARBORC:Borç:n2", "CARHARALACAK:Alacak:n2", "CARHARDOVKOD:Döviz", "CARHARDOVTUTAR:Döviz Tutar:n2");
    }
}
