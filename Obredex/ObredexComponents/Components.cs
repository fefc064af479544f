/*
 * Small user controls that show balances or edit a document's detail fields, each querying the
 * company database through Kart. The balance controls refill their label on every Getir call.
 * userDetayTan loads one document's detail values into an editable grid with Doldur and writes
 * them back with Kaydet. Kaydet must come after Doldur, so that the grid's data source is the
 * loaded table. Resources returns a new blank image on each read.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using ObredexCommon;
using ObredexCommon.Obredex.Enums;

namespace ObredexComponents
{
    // A stock item's balance over its stock slip lines (GCFLAG 1 in, 2 out); an empty code clears it.
    public class userStokBakiye : UserControl
    {
        readonly LabelControl bakiye = new LabelControl { Dock = DockStyle.Fill, AutoSize = false, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };

        public userStokBakiye() { Height = 24; Controls.Add(bakiye); }

        public void Getir(string stkKod)
        {
            // Only an empty string clears the label; a null code still goes on to the query.
            if (stkKod == "") { bakiye.Text = ""; return; }
            // Lines with flag 1 add and all other flags subtract: 10 in and 3 out give 7. With no
            // lines the subquery gives NULL, which shows as 0.
            var dt = Kart.Tablo("SELECT STKBIRIM, (SELECT SUM(CASE STKHARGCFLAG WHEN 1 THEN STKHARMIKTAR ELSE -STKHARMIKTAR END) FROM " + Kart.Db
                + "STKHAR WHERE STKHARSTKKOD=@K) AS BAKIYE FROM " + Kart.Db + "STKKART WHERE STKKOD=@K", "@K", stkKod);
            // An unknown stock code leaves the label blank. Otherwise it shows the balance with
            // two decimals, followed by the unit.
            bakiye.Text = dt.Rows.Count == 0 ? "" : "Stok Bakiye: " + Kart.Sayi(dt.Rows[0]["BAKIYE"]).ToString("n2") + " " + dt.Rows[0]["STKBIRIM"];
        }
    }

    // A customer's debit, credit and balance over its customer slip lines.
    public class userCariBakiye : UserControl
    {
        readonly LabelControl bakiye = new LabelControl { Dock = DockStyle.Fill, AutoSize = false, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };

        public userCariBakiye() { Height = 24; Controls.Add(bakiye); }

        public void Getir(string carKod)
        {
            if (carKod == "") { bakiye.Text = ""; return; }
            // An aggregate without GROUP BY always returns one row, so Rows[0] exists even for a
            // customer with no lines; the sums are then NULL and read as 0.
            var r = Kart.Tablo("SELECT SUM(CARHARBORC) AS BORC, SUM(CARHARALACAK) AS ALACAK FROM " + Kart.Db + "CARHAR WHERE CARHARCARKOD=@K", "@K", carKod).Rows[0];
            decimal borc = Kart.Sayi(r["BORC"]), alacak = Kart.Sayi(r["ALACAK"]);
            // The balance is debit minus credit: 500 and 200 give 300.
            bakiye.Text = "Borç: " + borc.ToString("n2") + "   Alacak: " + alacak.ToString("n2") + "   Bakiye: " + (borc - alacak).ToString("n2");
        }
    }

    // The user-defined detail fields (DETAYTAN) of a module's documents and their values (DETAYDEGER) for one document.
    public class userDetayTan : UserControl
    {
        readonly GridView alanlar;

        public userDetayTan()
        {
            alanlar = Kart.Izgara(this, true, "DTBASLIK:Alan", "DDDEGER:Değer");
            // Field titles are shown but not editable; only the values can be changed.
            alanlar.Columns["DTBASLIK"].OptionsColumn.AllowEdit = false;
        }

        // refNo -1: a new document, every field empty.
        public void Doldur(Moduller modul, int refNo, string kod) =>
            alanlar.GridControl.DataSource = Kart.Tablo("SELECT DTSIRA, DTBASLIK, ISNULL((SELECT DDDEGER FROM " + Kart.Db + "DETAYDEGER WHERE DDMODUL=DTMODUL"
                + " AND DDREFNO=@R AND DDKOD=@K AND DDSIRA=DTSIRA),'') AS DDDEGER FROM " + Kart.Db + "DETAYTAN WHERE DTMODUL=@M ORDER BY DTSIRA",
                "@R", refNo, "@K", kod ?? "", "@M", (int)modul);

        // Written with the caller's command, so inside its transaction.
        public void Kaydet(int refNo, Moduller modul, string kod, int tip, SqlCommand komut)
        {
            // Commits an edit still open in the grid so its value is in the table before it is
            // read.
            alanlar.UpdateCurrentRow();
            // Parameter pairs for the delete. The same values are given again for each insert.
            var k = new object[] { "@M", (int)modul, "@R", refNo, "@K", kod ?? "" };
            // All old values for the document are removed first, so a save replaces them. A field
            // left blank simply gets no row.
            Sql.Komut(komut.Connection, komut.Transaction, "DELETE FROM " + Kart.Db + "DETAYDEGER WHERE DDMODUL=@M AND DDREFNO=@R AND DDKOD=@K", k).ExecuteNonQuery();
            // If Doldur never ran there is no table, and only the delete happens.
            if (alanlar.GridControl.DataSource is DataTable dt)
                foreach (DataRow r in dt.Rows)
                    if (r["DDDEGER"].ToString().Trim() != "")
                        Sql.Komut(komut.Connection, komut.Transaction, "INSERT INTO " + Kart.Db + "DETAYDEGER (DDMODUL, DDREFNO, DDKOD, DDSIRA, DDDEGER) VALUES (@M, @R, @K, @S, @D)",
                            "@M", (int)modul, "@R", refNo, "@K", kod ?? "", "@S", r["DTSIRA"], "@D", r["DDDEGER"].ToString().Trim()).ExecuteNonQuery();
        }
    }
}

namespace ObredexResources.My.Resources
{
    public class Resources
    {
        // The "no picture" image: a blank placeholder.
        public static System.Drawing.Image ResimYok
        {
            get
            {
                // Each read makes a new 64x64 white bitmap, which the caller owns and must
                // dispose.
                var b = new System.Drawing.Bitmap(64, 64);
                using (var g = System.Drawing.Graphics.FromImage(b)) g.Clear(System.Drawing.Color.White);
                return b;
            }
        }
    }
}
