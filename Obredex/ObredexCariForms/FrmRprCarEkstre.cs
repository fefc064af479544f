/*
 * Shows a customer's statement: TekCariGetir loads its title and every CARHAR line in date, slip
 * and line order, adds a running balance column and puts the final balance in the header label;
 * Yeni clears both.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using ObredexCommon;

namespace ObredexCariForms
{
    // A customer's statement: every line of its customer slips (CARHAR) by date, with debit, credit and the running balance.
    public class FrmRprCarEkstre : XtraForm
    {
        readonly LabelControl cari = new LabelControl { Dock = DockStyle.Top, AutoSize = false, Height = 26, Padding = new Padding(6) };
        readonly GridView hareketler;

        public FrmRprCarEkstre()
        {
            Text = "Cari Ekstre";
            Size = new System.Drawing.Size(900, 560);
            Controls.Add(cari);
            hareketler = Kart.Izgara(this, false, "CARHARTAR:Tarih:d", "CARHAREVRAKNO:Evrak No", "CARHARACIKLAMA:Açıklama", "CARHARVADETAR:Vade:d",
                "CARHARBORC:Borç:n2", "CARHARALACAK:Alacak:n2", "BAKIYE:Bakiye:N2");
        }

        public void Yeni()
        {
            cari.Text = "";
            hareketler.GridControl.DataSource = null;
        }

        public void TekCariGetir(string kod)
        {
            var unvan = Kart.Tablo("SELECT CARUNVAN FROM " + Kart.Db + "CARKART WHERE CARKOD=@K", "@K", kod);
            var dt = Kart.Tablo("SELECT CARHARTAR, CARHAREVRAKNO, CARHARACIKLAMA, CARHARVADETAR, CARHARBORC, CARHARALACAK FROM " + Kart.Db
                + "CARHAR WHERE CARHARCARKOD=@K ORDER BY CARHARTAR, CARHARREFNO, CARHARSIRANO", "@K", kod);
            dt.Columns.Add("BAKIYE", typeof(decimal));
            decimal bakiye = 0;
            // Each line adds debit minus credit to the total so far, and the row keeps the new
            // total: debit 100 then credit 30 gives 100, then 70. The last total becomes the
            // header balance; with no lines it stays 0.
            foreach (DataRow r in dt.Rows) r["BAKIYE"] = bakiye += Kart.Sayi(r["CARHARBORC"]) - Kart.Sayi(r["CARHARALACAK"]);
            cari.Text = kod + "  " + (unvan.Rows.Count > 0 ? unvan.Rows[0][0] : "") + "    Bakiye: " + bakiye.ToString("n2");
            hareketler.GridControl.DataSource = dt;
        }
    }
}
