/*
 * Drives the customer, stock, statement, slip, balance, last-price and detail-field forms in
 * process against a demo company database. Each test first rebuilds that database with
 * Demo.Ayarla(fresh: true). Yaz and Oku run parameterised SQL on the connection shared through
 * Islemler.Command, and CariFis and StokFis insert slips straight into the tables. Bul walks the
 * control tree to reach grids, labels, editors and buttons, and Tikla presses a form's button
 * while the form is shown modally. Results are read back from the forms' grid tables and labels,
 * and from the tables through Oku.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ObredexCariForms;
using ObredexCommon;
using ObredexCommon.Obredex.Enums;
using ObredexComponents;
using ObredexStokForms;
using Xunit;

namespace PriveVio.Tests
{
    public class CardTests
    {
        // A fresh company database as the program opens it.

        static void Yaz(string sql, params object[] p)
        {
            var c = new SqlCommand(sql, Islemler.Command.Connection);
            for (int i = 0; i < p.Length; i += 2) c.Parameters.AddWithValue((string)p[i], p[i + 1]);
            c.ExecuteNonQuery();
        }

        /// <summary>
        /// Rows come back as the provider's raw values, with DBNull for NULL. Assertions therefore
        /// compare against the column's own type, such as int 30 rather than "30".
        /// </summary>
        static List<object[]> Oku(string sql, params object[] p)
        {
            var c = new SqlCommand(sql, Islemler.Command.Connection);
            for (int i = 0; i < p.Length; i += 2) c.Parameters.AddWithValue((string)p[i], p[i + 1]);
            var l = new List<object[]>();
            using (var dr = c.ExecuteReader())
                while (dr.Read()) { var r = new object[dr.FieldCount]; dr.GetValues(r); l.Add(r); }
            return l;
        }

        /// <summary>
        /// Searches depth first, yielding each child before that child's own descendants. First()
        /// in the helpers below and the indexes at 389 therefore depend on the order of the form's
        /// controls.
        /// </summary>
        static IEnumerable<T> Bul<T>(Control c) => c.Controls.Cast<Control>().SelectMany(x => (x is T t ? new[] { t } : new T[0]).Concat(Bul<T>(x)));
        /// <summary>
        /// Uses the first grid found in that order. The cast throws if its DataSource is not a
        /// DataTable.
        /// </summary>
        static DataTable Tablo(Control c) => (DataTable)Bul<GridControl>(c).First().DataSource;
        static GridView Gorunum(Control c) => (GridView)Bul<GridControl>(c).First().MainView;
        static string Etiket(Control c) => Bul<LabelControl>(c).First().Text;
        static decimal[] Kolon(DataTable t, string k) => t.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r[k])).ToArray();

        // Shows the form modally, clicks its button with that caption, and closes it if it stays open.
        static DialogResult Tikla(Form f, string buton)
        {
            // Shown fires only once ShowDialog's modal loop is running, so the click happens on a
            // live form. Single throws when no button, or more than one, has that caption. If the
            // click leaves the form open with no result, Close ends the dialog, so an expected OK
            // can only come from the button itself.
            f.Shown += (s, e) => { Bul<SimpleButton>(f).Single(b => b.Text == buton).PerformClick(); if (f.Visible && f.DialogResult == DialogResult.None) f.Close(); };
            return f.ShowDialog();
        }

        // A customer slip as ManageFatura writes one: a header and its lines (date, debit, credit).
        static void CariFis(string carKod, string evrakNo, params (DateTime Tar, decimal Borc, decimal Alacak)[] satirlar)
        {
            // The header takes the first line's date. MAX(CARFISREFNO) then gives the key of the
            // header just inserted, provided nothing else inserts in between.
            Yaz("INSERT INTO DEMO..CARFIS (CARFISTAR, CARFISEVRAKNO, CARFISKAYNAK, CARFISKAYREFNO) VALUES (@T, @E, 3, 0)", "@T", satirlar[0].Tar, "@E", evrakNo);
            int r = Convert.ToInt32(Oku("SELECT MAX(CARFISREFNO) FROM DEMO..CARFIS")[0][0]);
            for (int i = 0; i < satirlar.Length; i++)
                Yaz("INSERT INTO DEMO..CARHAR (CARHARREFNO, CARHARSIRANO, CARHARCARKOD, CARHARTAR, CARHAREVRAKNO, CARHARBORC, CARHARALACAK) VALUES (@R, @S, @C, @T, @E, @B, @A)",
                    "@R", r, "@S", i + 1, "@C", carKod, "@T", satirlar[i].Tar, "@E", evrakNo, "@B", satirlar[i].Borc, "@A", satirlar[i].Alacak);
        }

        /// <summary>
        /// gc is written as both the slip type and the in/out flag; at 434–447, 1 adds stock and 2
        /// removes it. Date, document number, customer and a unit price of 10 are fixed, and the
        /// new header's reference number is returned.
        /// </summary>
        static int StokFis(int gc, params (string Stk, string Depo, decimal Miktar)[] satirlar)
        {
            Yaz("INSERT INTO DEMO..STKFIS (STKFISTIPI, STKFISTAR, STKFISEVRAKNO, STKFISCARKOD, STKFISGCFLAG, STKFISKAYNAK, STKFISKAYREFNO) VALUES (@G, '2026-03-02', 'SF000009', '120.001', @G, 3, 9)", "@G", gc);
            int r = Convert.ToInt32(Oku("SELECT MAX(STKFISREFNO) FROM DEMO..STKFIS")[0][0]);
            for (int i = 0; i < satirlar.Length; i++)
                Yaz("INSERT INTO DEMO..STKHAR (STKHARREFNO, STKHARSIRANO, STKHARSTKKOD, STKHARDEPOKOD, STKHARGCFLAG, STKHARMIKTAR, STKHARFIYAT) VALUES (@R, @S, @K, @D, @G, @M, 10)",
                    "@R", r, "@S", i + 1, "@K", satirlar[i].Stk, "@D", satirlar[i].Depo, "@G", gc, "@M", satirlar[i].Miktar);
            return r;
        }

        [Fact]
        public void CustomerCardShowsTheCustomerAndSavesChanges()
        {
            Demo.Ayarla(fresh: true);
            var frm = new FrmCariKart(Moduller.Teklifler, FrmCariKart.PotType.Cari);
            frm.Eski_carkart("120.001");
            Assert.Equal(new[] { "ANADOLU GIDA TİC. LTD. ŞTİ.", "KADIKÖY", "0680012345", "0680012345" },
                new[] { frm.txtsatunvan.Text, frm.txtsatvergidaire.Text, frm.txtsatvergino.Text, frm.txtsattcno.Text });
            // Customer 120.001 comes with two identity rows, and the next line edits the district
            // of the second one.
            Assert.Equal(2, Tablo(frm).Rows.Count);
            frm.txtsatunvan.Text = "ANADOLU GIDA A.Ş.";
            frm.txtsattcno.Text = "11111111111";
            Gorunum(frm).SetRowCellValue(1, "KIMILCE", "PENDİK");
            Tikla(frm, "Kaydet");

            // Fields the form did not touch, such as the price list L1 and the 30 days, must
            // survive the save. The TC number typed above must reach both identity rows.
            Assert.Equal(new object[] { "ANADOLU GIDA A.Ş.", "L1", 30 }, Oku("SELECT CARUNVAN, CARLISFIYNO, CARMUAFGUN FROM DEMO..CARKART WHERE CARKOD='120.001'").Single());
            Assert.Equal(new[] { "1 KADIKÖY 11111111111", "2 PENDİK 11111111111" },
                Oku("SELECT KIMITEMNO, KIMILCE, KIMMERNISNO FROM DEMO..KIMLIKLER WHERE KIMKOD='120.001' ORDER BY KIMITEMNO").Select(r => string.Join(" ", r)));
        }

        [Fact]
        public void NewCustomerFromAnEInvoiceIsSavedAndItsCodeReturned()
        {
            Demo.Ayarla(fresh: true);
            var frm = new FrmCariKart(Moduller.Fatura, FrmCariKart.PotType.Fatura);
            frm.Yeni_carkart();
            // With Gib set and the TC number emptied, the customer is identified by the 10-digit
            // tax number alone.
            frm.Gib = true;
            frm.txtsatunvan.Text = "YENİ MÜŞTERİ LTD.";
            frm.txtsattcno.Text = "";
            frm.txtsatvergino.Text = "9990001112";
            frm.txtsatvergidaire.Text = "ÜSKÜDAR";
            frm.txtsatkod.Text = "120.010";

            Assert.Equal(DialogResult.OK, Tikla(frm, "Kaydet"));
            Assert.Equal("120.010", frm.txtsatkod.Text.Trim());
            // A new card is saved with CARCALFLAG 1, invoice address 1 and a module 2 identity row
            // numbered 1.
            Assert.Equal(new object[] { "YENİ MÜŞTERİ LTD.", "ÜSKÜDAR", "9990001112", 1, 1 },
                Oku("SELECT CARUNVAN, CARVERDAIRE, CARVERHESNO, CARCALFLAG, CARFATADRNO FROM DEMO..CARKART WHERE CARKOD='120.010'").Single());
            Assert.Equal(1, Oku("SELECT KIMITEMNO FROM DEMO..KIMLIKLER WHERE KIMKOD='120.010' AND KIMMODUL=2").Single()[0]);
        }

        [Fact]
        public void NewStockCardSavesTheItem()
        {
            Demo.Ayarla(fresh: true);
            var frm = new FrmStkKart();
            frm.Yeni_stok();
            // The editors are addressed by position in Bul's order: code, name, group, unit, then
            // VAT number. Moving controls on the form changes which field each index hits.
            var e = Bul<BaseEdit>(frm).ToList();
            e[0].Text = "STK100"; e[1].Text = "YEŞİL ÇAY 500 G"; e[2].Text = "GIDA"; e[3].EditValue = "KG"; e[4].EditValue = 3;

            Assert.Equal(DialogResult.OK, Tikla(frm, "Kaydet"));
            Assert.Equal(new object[] { "YEŞİL ÇAY 500 G", "GIDA", "KG", 3, 1 },
                Oku("SELECT STKCINSI, STKGRUPKOD, STKBIRIM, STKGENKDVNO, STKCALFLAG FROM DEMO..STKKART WHERE STKKOD='STK100'").Single());
        }

        [Fact]
        public void StatementListsTheCustomersMovementsByDateWithRunningBalance()
        {
            Demo.Ayarla(fresh: true);
            // Slips are inserted out of date order, and 120.002's slip must not appear. Sorted by
            // date, the lines read 1000 debit, 400 credit, 250 debit, giving balances 1000, 600
            // and 850.
            CariFis("120.001", "SF000003", (new DateTime(2026, 3, 5), 250, 0));
            CariFis("120.001", "SF000002", (new DateTime(2026, 3, 1), 1000, 0), (new DateTime(2026, 3, 1), 0, 400));
            CariFis("120.002", "SF000004", (new DateTime(2026, 3, 2), 90, 0));

            var frm = new FrmRprCarEkstre();
            frm.Yeni();
            frm.TekCariGetir("120.001");
            var t = Tablo(frm);
            Assert.Equal(new[] { "SF000002", "SF000002", "SF000003" }, t.Rows.Cast<DataRow>().Select(r => r["CARHAREVRAKNO"].ToString()));
            Assert.Equal(new[] { 1000m, 600m, 850m }, Kolon(t, "BAKIYE"));
            Assert.Contains("ANADOLU GIDA", Etiket(frm));
        }

        [Fact]
        public void LinkedSlipsShowTheirHeaderAndLines()
        {
            Demo.Ayarla(fresh: true);
            // With gc 2 the stock slip shows as Çıkış. Reading back MAX(CARFISREFNO) gives the
            // customer slip inserted just after it.
            int stk = StokFis(2, ("STK001", "01", 5), ("STK002", "02", 3));
            CariFis("120.001", "SF000009", (new DateTime(2026, 3, 2), 1200, 0), (new DateTime(2026, 3, 2), 0, 500));

            var sf = new FrmStkFis();
            sf.EskiStkFis(stk);
            Assert.Equal(new[] { "STK001", "STK002" }, Tablo(sf).Rows.Cast<DataRow>().Select(r => r["STKHARSTKKOD"].ToString()));
            Assert.Contains("Çıkış", Bul<TextEdit>(sf).Select(x => x.Text));
            var cf = new FrmCarFis();
            cf.EskiCariFis(Convert.ToInt32(Oku("SELECT MAX(CARFISREFNO) FROM DEMO..CARFIS")[0][0]));
            Assert.Equal(new[] { 0m, 500m }, Kolon(Tablo(cf), "CARHARALACAK"));
            // A reference number with no slip behind it makes EskiStkFis throw
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new FrmStkFis().EskiStkFis(stk + 1));
        }

        [Fact]
        public void BalancesOfStockByWarehouseAndOfCustomer()
        {
            Demo.Ayarla(fresh: true);
            StokFis(1, ("STK001", "01", 10), ("STK001", "02", 5));
            StokFis(2, ("STK001", "01", 3), ("STK002", "01", 4));
            CariFis("120.001", "SF000002", (new DateTime(2026, 3, 1), 1000, 0), (new DateTime(2026, 3, 1), 0, 400));

            var stok = new userStokBakiye();
            stok.Getir("STK001");
            // STK001 has 10 + 5 − 3 = 12. The label uses the current culture's n2 format, so the
            // test holds in any culture, and an empty code clears the label.
            Assert.Equal("Stok Bakiye: " + 12m.ToString("n2") + " ADET", Etiket(stok));
            stok.Getir("");
            Assert.Equal("", Etiket(stok));
            var cari = new userCariBakiye();
            cari.Getir("120.001");
            // 1000 debit less 400 credit leaves 600.
            Assert.EndsWith("Bakiye: " + 600m.ToString("n2"), Etiket(cari));
            var t = Tablo(new FrmDetayStk("STK001"));
            Assert.Equal(new[] { 7m, 5m }, Kolon(t, "BAKIYE"));
        }

        [Fact]
        public void LastPricesOfTheItemToTheCustomerArePickedLatestFirst()
        {
            Demo.Ayarla(fresh: true);
            // Inserts an invoice header and one STK001 line, tying the line to the newest header
            // through MAX(FATFISREFNO).
            void Fatura(string car, int gc, DateTime tar, decimal fiyat, string dov, int iptal = 0)
            {
                Yaz("INSERT INTO DEMO..FATFIS (FATFISTIPI, FATFISTAR, FATFISCARKOD, FATFISGCFLAG, FATFISIPTALFLAG) VALUES (@G, @T, @C, @G, @I)", "@G", gc, "@T", tar, "@C", car, "@I", iptal);
                Yaz("INSERT INTO DEMO..FATHAR (FATHARREFNO, FATHARSTKKOD, FATHARMIKTAR, FATHARFIYAT, FATHARDOVKOD) VALUES ((SELECT MAX(FATFISREFNO) FROM DEMO..FATFIS), 'STK001', 1, @F, @D)", "@F", fiyat, "@D", dov);
            }
            Fatura("120.001", 2, new DateTime(2026, 1, 10), 118, "");
            Fatura("120.001", 2, new DateTime(2026, 2, 1), 2.5m, "USD");
            Fatura("120.001", 2, new DateTime(2026, 2, 20), 1, "", 1);
            Fatura("120.001", 1, new DateTime(2026, 2, 15), 90, "");
            Fatura("120.002", 2, new DateTime(2026, 2, 15), 130, "");

            var frm = new FrmStkSonFiyat(2, "120.001", "STK001");
            // Only 120.001's not cancelled invoices with gc 2 remain: 2.5 USD on Feb 1 and 118 on
            // Jan 10, latest first. The cancelled one, the gc 1 one and the other customer's are
            // left out. ProcessCmdKey is protected on Form, so the Enter key is delivered through
            // reflection.
            Assert.Equal(new[] { 2.5m, 118m }, Kolon(Tablo(frm), "FATHARFIYAT"));
            // Enter on the focused (first) row, as the user presses it.
            typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { new Message(), Keys.Enter });
            Assert.Equal(DialogResult.OK, frm.DialogResult);
            Assert.Equal((2.5m, "USD"), (frm.IResult[0].STKHARFIYAT, frm.IResult[0].STKHARDOVKOD));
        }

        [Fact]
        public void DetailFieldsAreSavedInsideTheCallersTransaction()
        {
            Demo.Ayarla(fresh: true);
            var u = new userDetayTan();
            // Fills the grid for a new record (-1), sets rows 0 and 2, then saves under record 15
            // through a command bound to a transaction opened here. Commit or rollback then
            // decides whether the rows persist.
            void Kaydet(bool onayla)
            {
                u.Doldur(Moduller.Fatura, -1, "");
                Gorunum(u).SetRowCellValue(0, "DDDEGER", "SP-77");
                Gorunum(u).SetRowCellValue(2, "DDDEGER", "34 ABC 12");
                var tr = Islemler.Command.Connection.BeginTransaction();
                var cmd = new SqlCommand("", Islemler.Command.Connection, tr);
                u.Kaydet(15, Moduller.Fatura, "", 1, cmd);
                if (onayla) tr.Commit(); else tr.Rollback();
            }
            Kaydet(false);
            // After the rollback the table is empty, which shows Kaydet wrote only through the
            // caller's transaction. Reloading record 15 after the commit shows row 1 left empty.
            Assert.Empty(Oku("SELECT * FROM DEMO..DETAYDEGER"));
            Kaydet(true);
            u.Doldur(Moduller.Fatura, 15, "");
            Assert.Equal(new[] { "SP-77", "", "34 ABC 12" }, Tablo(u).Rows.Cast<DataRow>().Select(r => r["DDDEGER"].ToString()));
        }
    }
}
