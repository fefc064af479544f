/*
 * Opens a view of one stock item. Its card fields fill a layout of read-only text editors, and a
 * grid lists, per warehouse, the total quantity in, the total out and the balance computed from
 * them.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObredexCommon;

namespace ObredexStokForms
{
    // A stock item's details and its balance in each warehouse (STKHAR: GCFLAG 1 in, 2 out).
    public class FrmDetayStk : XtraForm
    {
        public FrmDetayStk(string stkKod)
        {
            Text = "Stok Detay";
            Size = new System.Drawing.Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            var kart = Kart.Tablo("SELECT STKKOD, STKCINSI, STKGRUPKOD, STKBIRIM, STKGENKDVNO FROM " + Kart.Db + "STKKART WHERE STKKOD=@K", "@K", stkKod);
            var t = Kart.Duzen(this);
            foreach (var a in new[] { "STKKOD:Stok Kod", "STKCINSI:Stok Adı", "STKGRUPKOD:Grup Kod", "STKBIRIM:Birim", "STKGENKDVNO:KDV No" })
            {
                var p = a.Split(':');
                // With no matching card row, every editor shows an empty string instead of reading
                // Rows[0].
                Kart.Alan(t, p[1], new TextEdit { Text = kart.Rows.Count > 0 ? kart.Rows[0][p[0]].ToString() : "" }).Properties.ReadOnly = true;
            }
            // Any flag other than 1 falls into CIKIS. DEPADI becomes '' when the warehouse code
            // has no DEPO row.
            var dt = Kart.Tablo("SELECT STKHARDEPOKOD, ISNULL((SELECT DEPADI FROM " + Kart.Db + "DEPO WHERE DEPKOD=STKHARDEPOKOD),'') AS DEPADI,"
                + " SUM(CASE STKHARGCFLAG WHEN 1 THEN STKHARMIKTAR ELSE 0 END) AS GIRIS, SUM(CASE STKHARGCFLAG WHEN 1 THEN 0 ELSE STKHARMIKTAR END) AS CIKIS FROM "
                + Kart.Db + "STKHAR WHERE STKHARSTKKOD=@K GROUP BY STKHARDEPOKOD ORDER BY STKHARDEPOKOD", "@K", stkKod);
            dt.Columns.Add("BAKIYE", typeof(decimal));
            // BAKIYE is filled in memory after the query; for example, GIRIS 100 and CIKIS 30 give
            // 70.
            foreach (DataRow r in dt.Rows) r["BAKIYE"] = Kart.Sayi(r["GIRIS"]) - Kart.Sayi(r["CIKIS"]);
            Kart.Izgara(this, false, "STKHARDEPOKOD:Depo", "DEPADI:Depo Adı", "GIRIS:Giriş:n2", "CIKIS:Çıkış:n2", "BAKIYE:Bakiye:n2").GridControl.DataSource = dt;
        }
    }
}
