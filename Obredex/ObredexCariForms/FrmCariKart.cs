/*
 * Edits one customer card together with its address rows. Ac loads the CARKART row into the bound
 * editors and the customer's addresses into a grid. AdresEkle appends a blank numbered address.
 * Kaydet writes the card and rewrites every address in one transaction. The yeni flag is set by Ac
 * and cleared after a successful save; it decides between insert and update and whether the code
 * can be edited.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using ObredexCommon;
using ObredexCommon.Obredex.Editors;
using ObredexCommon.Obredex.Enums;

namespace ObredexCariForms
{
    // A customer's card (CARKART) with its addresses (KIMLIKLER, module 2); the TC number is the addresses' KIMMERNISNO.
    public class FrmCariKart : XtraForm
    {
        /// <summary>
        /// With Fatura, a successful save also closes the form with DialogResult.OK; Cari leaves it
        /// open.
        /// </summary>
        public enum PotType { Cari, Fatura }

        /// <summary>
        /// Kaydet reads the code and title boxes, the TC box is written into every address row, and
        /// Gib locks the tax number and TC boxes.
        /// </summary>
        public TextEdit txtsatkod = new TextEdit(), txtsatunvan = new TextEdit(), txtsattcno = new TextEdit(),
            txtsatvergino = new TextEdit(), txtsatvergidaire = new TextEdit();
        /// <summary>
        /// Ac hands its Yukle the card row, or null for a new card, and Kaydet hands its Yaz the
        /// open transaction, the table, its key column and yeni.
        /// </summary>
        readonly Alanlar alanlar = new Alanlar();
        readonly GridView adresler;
        readonly LabelControl durum = new LabelControl();
        readonly CheckEdit calisiyor = new CheckEdit { Text = "Çalışılıyor" };
        /// <summary>
        /// Invoice, waybill and correspondence address numbers; a new card sets all three to 1, the
        /// KIMITEMNO its first blank address gets.
        /// </summary>
        readonly TextEdit[] adresNo = { new TextEdit(), new TextEdit(), new TextEdit() };
        readonly PotType tip;
        bool yeni, gib;

        public FrmCariKart(Moduller modul, PotType tip)
        {
            this.tip = tip;
            Text = "Cari Kart";
            Size = new System.Drawing.Size(820, 720);
            StartPosition = FormStartPosition.CenterParent;
            var alt = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var kaydet = new SimpleButton { Text = "Kaydet" };
            var kapat = new SimpleButton { Text = "Kapat", DialogResult = DialogResult.Cancel };
            var adres = new SimpleButton { Text = "Yeni Adres", Width = 90 };
            kaydet.Click += (s, e) => { try { Kaydet(); } catch (Exception ex) { new Messages().Hata(ex); } };
            adres.Click += (s, e) => AdresEkle();
            alt.Controls.AddRange(new Control[] { kapat, kaydet, adres, durum });
            Controls.Add(alt);
            CancelButton = kapat;

            var t = Kart.Duzen(this);
            alanlar.Ekle(t, "CARKOD", "Cari Kod", txtsatkod);
            alanlar.Ekle(t, "CARUNVAN", "Ünvan", txtsatunvan);
            alanlar.Ekle(t, "CARYETKILI", "Yetkili", new TextEdit());
            alanlar.Ekle(t, "CARVERDAIRE", "Vergi Dairesi", txtsatvergidaire);
            alanlar.Ekle(t, "CARVERHESNO", "Vergi No", txtsatvergino);
            // TC is not added to alanlar: Ac fills it from the addresses and Kaydet writes it into
            // them.
            Kart.Alan(t, "TC Kimlik No", txtsattcno);
            alanlar.Ekle(t, "CARSTKALISFIYNO", "Alış Fiyat No", new TextEdit(), true);
            alanlar.Ekle(t, "CARSTKSATISFIYNO", "Satış Fiyat No", new TextEdit(), true);
            alanlar.Ekle(t, "CARLISFIYNO", "İskonto Listesi", new TextEdit());
            alanlar.Ekle(t, "CARFATADRNO", "Fatura Adres No", adresNo[0], true);
            alanlar.Ekle(t, "CARIRSADRNO", "İrsaliye Adres No", adresNo[1], true);
            alanlar.Ekle(t, "CARYAZADRNO", "Yazışma Adres No", adresNo[2], true);
            alanlar.Ekle(t, "CARMUAFGUN", "Vade Günü", new TextEdit(), true);
            alanlar.Ekle(t, "CARUYARI", "Uyarı", new TextEdit());
            alanlar.Ekle(t, "CARCALFLAG", "", calisiyor);
            alanlar.Ekle(t, "CAREFATFLAG", "", new CheckEdit { Text = "e-Fatura mükellefi" });
            alanlar.Ekle(t, "CARKARALISTEFLAG", "", new CheckEdit { Text = "Kara listede" });
            alanlar.Ekle(t, "CARKARALISTEACK", "Kara Liste Nedeni", new TextEdit());
            adresler = Kart.Izgara(this, true, "KIMITEMNO:No", "KIMADRES1:Adres 1", "KIMADRES2:Adres 2", "KIMADRES3:Adres 3", "KIMILCE:İlçe",
                "KIMIL:İl", "KIMULKE:Ülke", "KIMPOSTAKOD:Posta Kodu", "KIMYETKILI:Yetkili", "KIMTELEFON:Telefon");
        }

        // The card came from an e-invoice: its tax and TC numbers identify the customer and stay as they came.
        public bool Gib
        {
            get => gib;
            set { gib = value; txtsatvergino.Properties.ReadOnly = txtsattcno.Properties.ReadOnly = value; }
        }

        public void Eski_carkart(string kod) => Ac(kod, false);

        public void Yeni_carkart() => Ac("", true);

        void Ac(string kod, bool yeniKart)
        {
            // A new card is opened with an empty code, so this query and the address query below
            // are expected to find nothing; an existing code without a row throws
            // InvalidOperationException to the caller.
            var kart = Kart.Tablo("SELECT * FROM " + Kart.Db + "CARKART WHERE CARKOD=@K", "@K", kod);
            if (!yeniKart && kart.Rows.Count == 0) throw new InvalidOperationException("Cari kart bulunamadı: " + kod);
            yeni = yeniKart;
            alanlar.Yukle(yeni ? null : kart.Rows[0]);
            var adr = Kart.Tablo("SELECT * FROM " + Kart.Db + "KIMLIKLER WHERE KIMKOD=@K AND KIMMODUL=2 ORDER BY KIMITEMNO", "@K", kod);
            // Only the first address's KIMMERNISNO is shown, which is enough because Kaydet writes
            // the same box into every row.
            txtsattcno.Text = adr.Rows.Count > 0 ? adr.Rows[0]["KIMMERNISNO"].ToString() : "";
            // The grid is bound to the DataTable itself; AdresEkle and Kaydet cast it back, so Ac
            // must have run before either is used.
            adresler.GridControl.DataSource = adr;
            if (yeni)
            {
                // A new card starts as working, with all address numbers 1 and one blank address
                // that AdresEkle numbers 1 on the empty table.
                calisiyor.Checked = true;
                foreach (var a in adresNo) a.Text = "1";
                AdresEkle();
            }
            txtsatkod.Properties.ReadOnly = !yeni;
            durum.Text = "";
        }

        void AdresEkle()
        {
            var adr = (DataTable)adresler.GridControl.DataSource;
            var r = adr.NewRow();
            // Each column is filled so no cell stays DBNull at insert: string columns with an
            // empty string, every other column with 0.
            foreach (DataColumn c in adr.Columns) r[c] = c.DataType == typeof(string) ? (object)"" : 0;
            // The new number is one above the highest KIMITEMNO, not the row count: with items 1,
            // 2 and 5 the next row gets 6.
            r["KIMITEMNO"] = adr.Rows.Count == 0 ? 1 : adr.Rows.Cast<DataRow>().Max(x => System.Convert.ToInt32(x["KIMITEMNO"])) + 1;
            adr.Rows.Add(r);
        }

        void Kaydet()
        {
            var msg = new Messages();
            string kod = txtsatkod.Text.Trim();
            if (kod == "" || txtsatunvan.Text.Trim() == "") { msg.Mesaj("Cari kod ve ünvan boş olamaz ...", true); return; }
            if (yeni && Kart.Tablo("SELECT CARKOD FROM " + Kart.Db + "CARKART WHERE CARKOD=@K", "@K", kod).Rows.Count > 0)
            { msg.Mesaj("Bu cari kod kullanılıyor ...", true); return; }
            // Commits the grid's pending cell edit into the DataTable, otherwise the last typed
            // value would be missed below.
            adresler.UpdateCurrentRow();
            using (var con = new SqlConnection(Islemler.Command.Connection.ConnectionString))
            {
                con.Open();
                var tr = con.BeginTransaction();
                alanlar.Yaz(con, tr, "CARKART", "CARKOD", yeni);
                // Addresses are replaced wholesale: all module 2 rows for the code are deleted and
                // every row left in the table is inserted again, so edits, removals and
                // renumbering reach the database together.
                Sql.Komut(con, tr, "DELETE FROM " + Kart.Db + "KIMLIKLER WHERE KIMKOD=@K AND KIMMODUL=2", "@K", kod).ExecuteNonQuery();
                foreach (DataRow r in ((DataTable)adresler.GridControl.DataSource).Rows)
                {
                    if (r.RowState == DataRowState.Deleted) continue;
                    // Every row gets the card code, the module and the TC box, so a code typed
                    // after AdresEkle and a changed TC reach all addresses.
                    r["KIMKOD"] = kod; r["KIMMODUL"] = 2; r["KIMMERNISNO"] = txtsattcno.Text.Trim();
                    // Column names come from the DataTable loaded with SELECT * from KIMLIKLER, so
                    // the insert names exactly those columns with one parameter each.
                    var k = r.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
                    Sql.Komut(con, tr, "INSERT INTO " + Kart.Db + "KIMLIKLER (" + string.Join(", ", k) + ") VALUES (" + string.Join(", ", k.Select(c => "@" + c)) + ")",
                        k.SelectMany(c => new[] { "@" + c, r[c] }).ToArray()).ExecuteNonQuery();
                }
                // Nothing is stored unless every statement succeeds; an exception skips the commit
                // and reaches the button handler, which shows it through Messages.Hata.
                tr.Commit();
            }
            yeni = false;
            txtsatkod.Properties.ReadOnly = true;
            durum.Text = msg.Saved;
            if (tip == PotType.Fatura) DialogResult = DialogResult.OK;
        }
    }
}
