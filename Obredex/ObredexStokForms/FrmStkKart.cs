/*
 * Collects a new stock item's fields through Alanlar and inserts them as an STKKART row. The
 * constructor only builds the editors. Yeni_stok must run before the form is shown, to fill the
 * unit and KDV lookups and set defaults. The Kaydet button validates the input, checks that the
 * code is free, and writes through one new connection.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObredexCommon;
using ObredexCommon.Obredex.Editors;

namespace ObredexStokForms
{
    // A new stock item's card (STKKART); saving adds the item and closes the card.
    public class FrmStkKart : XtraForm
    {
        /// <summary>
        /// Every column must be registered here by the constructor before Yukle and Yaz use this
        /// same mapping.
        /// </summary>
        readonly Alanlar alanlar = new Alanlar();
        readonly TextEdit kod = new TextEdit(), cins = new TextEdit(), alisFiy = new TextEdit(), satisFiy = new TextEdit();
        readonly LookUpEdit birim = new LookUpEdit(), kdv = new LookUpEdit();
        readonly CheckEdit calisiyor = new CheckEdit { Text = "Kullanımda" };

        public FrmStkKart()
        {
            Text = "Stok Kartı";
            Size = new System.Drawing.Size(460, 330);
            StartPosition = FormStartPosition.CenterParent;
            var kaydet = new SimpleButton { Text = "Kaydet" };
            // Errors from Kaydet, including database failures, are caught here and shown through
            // Messages.Hata, so the form stays open.
            kaydet.Click += (s, e) => { try { Kaydet(); } catch (Exception ex) { new Messages().Hata(ex); } };
            Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft, Controls = { kaydet } });
            var t = Kart.Duzen(this);
            alanlar.Ekle(t, "STKKOD", "Stok Kod", kod);
            alanlar.Ekle(t, "STKCINSI", "Stok Adı", cins);
            alanlar.Ekle(t, "STKGRUPKOD", "Grup Kod", new TextEdit());
            alanlar.Ekle(t, "STKBIRIM", "Birim", birim);
            alanlar.Ekle(t, "STKGENKDVNO", "KDV Oranı", kdv, true);
            alanlar.Ekle(t, "STKOTOGIRFIY", "Alış Fiyat No", alisFiy, true);
            alanlar.Ekle(t, "STKOTOCIKFIY", "Satış Fiyat No", satisFiy, true);
            alanlar.Ekle(t, "STKCALFLAG", "", calisiyor);
        }

        public void Yeni_stok()
        {
            birim.Properties.ValueMember = birim.Properties.DisplayMember = "STKBIRIMKOD";
            birim.Properties.DataSource = Kart.Tablo("SELECT STKBIRIMKOD FROM " + Kart.Db + "STKBIRIM ORDER BY STKBIRIMKOD");
            kdv.Properties.ValueMember = "KDVKISNO";
            kdv.Properties.DisplayMember = "KDVKISORAN";
            // KDV rates come from KDVKISIM in the master database named by Islemler.MasterName.
            // KDVKISNO is stored while the rate is displayed.
            kdv.Properties.DataSource = Kart.Tablo("SELECT KDVKISNO, KDVKISORAN FROM " + Islemler.MasterName + "..KDVKISIM ORDER BY KDVKISNO");
            alanlar.Yukle(null);
            // The defaults are set after Yukle(null), so they replace whatever it put in these
            // editors.
            calisiyor.Checked = true;
            alisFiy.Text = "1";
            satisFiy.Text = "2";
        }

        void Kaydet()
        {
            var msg = new Messages();
            if (kod.Text.Trim() == "" || cins.Text.Trim() == "") { msg.Mesaj("Stok kod ve stok adı boş olamaz ...", true); return; }
            // Duplicate codes are rejected before any write connection opens. The lookup uses the
            // trimmed code.
            if (Kart.Tablo("SELECT STKKOD FROM " + Kart.Db + "STKKART WHERE STKKOD=@K", "@K", kod.Text.Trim()).Rows.Count > 0)
            { msg.Mesaj("Bu stok kod kullanılıyor ...", true); return; }
            using (var con = new SqlConnection(Islemler.Command.Connection.ConnectionString))
            {
                con.Open();
                alanlar.Yaz(con, null, "STKKART", "STKKOD", true);
            }
            // Setting DialogResult closes the modally shown form with OK. An exception from Yaz
            // skips this line.
            DialogResult = DialogResult.OK;
        }
    }
}
