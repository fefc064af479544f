/*
 * Saves invoices through ManageFatura, via Demo.Kaydet, into a fresh database and checks every
 * table the save touches with direct SQL. Komut must run first in each test. It opens the
 * connection, sets the company and master names, and shares one command between this class and
 * Islemler, so Oku, Tek and the balance helpers read on that same connection. Fatura builds one
 * sales invoice with three lines and four collection rows. The tests check numbering, the linked
 * stock, customer, cash and bank slips, updates on resave, and the rollback on failure.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ObredexCommon;
using ObredexCommon.Obredex.Data.Eta.Manage;
using ObredexCommon.Obredex.Data.Eta.Models;
using Xunit;

namespace PriveVio.Tests
{
    public class ManageFaturaTests
    {
        /// <summary>
        /// One date for every header, line and due date, so dates never differ between rows.
        /// </summary>
        static readonly DateTime Tarih = new DateTime(2026, 3, 2);
        /// <summary>
        /// Set by Komut; Oku queries on its connection.
        /// </summary>
        SqlCommand komut;

        SqlCommand Komut()
        {
            var con = new SqlConnection(SqlServerFixture.FreshDatabase());
            con.Open();
            Islemler.SirketName = "DEMO"; Islemler.MasterName = "DEMOMASTER";
            // Assigned to both the field and Islemler.Command, so the save and the checks share
            // one open connection.
            return komut = Islemler.Command = new SqlCommand("", con);
        }

        /// <summary>
        /// Builds a line with 20% KDV and its derived amounts; e.g. 3 at 210 gives net 630, KDV
        /// 630/5 = 126 and a total of 756.
        /// </summary>
        static ModelFaturaGrup.FATHAR Satir(int kodTip, string kod, decimal miktar, decimal fiyat)
        {
            var h = Demo.Bos<ModelFaturaGrup.FATHAR>();
            h.FATHARTAR = Tarih; h.FATHARTIPI = 2; h.FATHARGCFLAG = 2; h.FATHARSIRANO = 1; h.FATHARCARKOD = "120.001"; h.FATHARKAYNAK = 3;
            h.FATHARKODTIP = kodTip; h.FATHARSTKKOD = kod; h.FATHARDEPOKOD = "01"; h.FATHARSTKBRM = "ADET"; h.FATHARMIKTAR = miktar;
            // The chained assignments make price equal net price and make amount, net amount and
            // tax base equal, so the line carries no discount.
            h.FATHARFIYAT = h.FATHARNETFIYAT = fiyat; h.FATHARTUTAR = h.FATHARNETTUTAR = h.FATHARKDVMATRAH = miktar * fiyat; h.FATHARKDVYUZ = 20;
            h.FATHARKDVTUTAR = miktar * fiyat / 5; h.FATHARTOPLAMTUT = miktar * fiyat * 1.2m; h.FATHARDIGERIND = 1;
            return h;
        }

        /// <summary>
        /// FFTTAMSAYI2 receives the islem argument, and FFTFORMUL repeats the title.
        /// </summary>
        static ModelFaturaGrup.FATFISTOPLAM Tahsilat(int konu, string baslik, decimal tutar, int islem, string kart)
        {
            var t = Demo.Bos<ModelFaturaGrup.FATFISTOPLAM>();
            t.FFTKONU = konu; t.FFTBASLIK = baslik; t.FFTTUTAR = tutar; t.FFTTAMSAYI2 = islem; t.FFTKARTKOD = kart; t.FFTKAYNAK = 3; t.FFTFORMUL = baslik;
            return t;
        }

        // A sales invoice of type 2 (counter SF, 6 digits) as FrmFatura's save builds it: two stock lines around a service line.
        static ModelFaturaGrup.FATFIS Fatura()
        {
            var f = Demo.Bos<ModelFaturaGrup.FATFIS>();
            f.FATFISTIPI = 2; f.FATFISGCFLAG = 2; f.FATFISKAYNAK = 3; f.FATFISKAYONC = 2; f.FATFISTAR = Tarih; f.FATFISVADETAR = Tarih.AddDays(30);
            f.FATFISCARKOD = "120.001"; f.FATFISCARUNVAN = "ANADOLU GIDA TİC. LTD. ŞTİ."; f.FATFISANADEPO = "01"; f.FATFISSAAT = "10:30";
            f.FATFISSEVKADRNO = 2; f.FATFISSEVKADR1 = "Tuzla OSB 3. Cad. No:5"; f.FATFISEPOSTA = "fatura@anadolu.example"; f.FATFISGONDERIMSEKLI = "1";
            f.FATFISGENINDTOP = 2.5m; f.FATFISADRTARIH = Tarih;
            f.FATHAREKET = new List<ModelFaturaGrup.FATHAR> { Satir(1, "STK002", 3, 210), Satir(2, "HZM001", 1, 250), Satir(1, "STK001", 5, 120) };
            // Tax base 630 + 250 + 600 = 1480 and KDV 126 + 50 + 120 = 296, so the grand total is
            // 1776.
            f.FATFISKDVMATRAHI = f.FATHAREKET.Sum(h => h.FATHARKDVMATRAH); f.FATFISKDVTUTARI = f.FATHAREKET.Sum(h => h.FATHARKDVTUTAR);
            f.FATFISGENTOPLAM = f.FATFISKDVMATRAHI + f.FATFISKDVTUTARI;
            f.FATFISKAPFLAG = 1;
            f.FATFISTOPLAMLAR = new List<ModelFaturaGrup.FATFISTOPLAM>
            {
                Tahsilat(2000, "TAHSİLAT", f.FATFISGENTOPLAM, 0, ""), Tahsilat(2001, "NAKIT", 500, 2, "K01"),
                Tahsilat(2003, "HAVALE", 300, 6, "B01"), Tahsilat(2002, "KREDIKARTI", 200, 6, "")
            };
            return f;
        }

        List<object[]> Oku(string sql, params object[] p)
        {
            var c = new SqlCommand(sql, komut.Connection);
            // Parameters arrive as name and value pairs, so p must have an even length.
            for (int i = 0; i < p.Length; i += 2) c.Parameters.AddWithValue((string)p[i], p[i + 1]);
            var l = new List<object[]>();
            using (var dr = c.ExecuteReader())
                while (dr.Read()) { var r = new object[dr.FieldCount]; dr.GetValues(r); l.Add(r); }
            return l;
        }

        /// <summary>
        /// Throws if the query returns no rows.
        /// </summary>
        object Tek(string sql, params object[] p) => Oku(sql, p)[0][0];

        // Rows of every table the save writes, and the invoice counter.
        object[] Sayilar() => Oku("SELECT (SELECT COUNT(*) FROM DEMO..FATFIS), (SELECT COUNT(*) FROM DEMO..FATHAR), (SELECT COUNT(*) FROM DEMO..FATFISTOPLAM), (SELECT COUNT(*) FROM DEMO..STKFIS), " +
            "(SELECT COUNT(*) FROM DEMO..STKHAR), (SELECT COUNT(*) FROM DEMO..CARFIS), (SELECT COUNT(*) FROM DEMO..CARHAR), (SELECT COUNT(*) FROM DEMO..KASFIS), (SELECT COUNT(*) FROM DEMO..BANFIS), " +
            "(SELECT EVRNO FROM DEMO..EVRAKNO WHERE EVRNOMODUL=3 AND EVRSIRANO=2)").Single();

        /// <summary>
        /// Debit minus credit on customer 120.001, and 0 when the customer has no lines.
        /// </summary>
        decimal CariBakiye() => Convert.ToDecimal(Tek("SELECT ISNULL(SUM(CARHARBORC - CARHARALACAK), 0) FROM DEMO..CARHAR WHERE CARHARCARKOD='120.001'"));
        /// <summary>
        /// GC flag 1 counts stock in and any other value counts it out, so a sale of 5 gives -5.
        /// </summary>
        decimal StokBakiye(string kod) => Convert.ToDecimal(Tek("SELECT ISNULL(SUM(CASE STKHARGCFLAG WHEN 1 THEN STKHARMIKTAR ELSE -STKHARMIKTAR END), 0) FROM DEMO..STKHAR WHERE STKHARSTKKOD=@K", "@K", kod));

        [Fact]
        public void NewInvoiceIsWrittenWithItsLinesExtrasNumberAndSlips()
        {
            Komut();
            var f = Fatura();
            var s = Demo.Kaydet(f);

            Assert.True(s.RefNo > 0);
            Assert.Equal("SF000002", s.EvrakNo);
            // The counter is stored one past the number used: 3 after SF000002.
            Assert.Equal(3, Convert.ToInt32(Tek("SELECT EVRNO FROM DEMO..EVRAKNO WHERE EVRNOMODUL=3 AND EVRSIRANO=2")));
            var fis = Oku("SELECT FATFISCARKOD, FATFISEVRAKNO1, FATFISGENTOPLAM, FATFISSAAT, FATFISSEVKADR1, FATFISKAYKUL, FATFISSTKREFNO, FATFISCARREFNO, FATFISKASREFNO, FATFISBANREFNO, FATFISMUHREFNO FROM DEMO..FATFIS WHERE FATFISREFNO=@R", "@R", s.RefNo).Single();
            // The header holds the ref numbers of the slips the save returned, and 0 for the
            // journal link.
            Assert.Equal(new object[] { "120.001", "SF000002", f.FATFISGENTOPLAM, "10:30", "Tuzla OSB 3. Cad. No:5", "ADMIN", s.StkRefNo, s.CarRefNo, s.KasRefNo, s.BanRefNo, 0 }, fis);
            Assert.Equal(0, s.MuhRefNo);
            // Read back as EskiFatura does, without ORDER BY.
            Assert.Equal(new[] { "STK002", "HZM001", "STK001" }, Oku("SELECT FATHARSTKKOD FROM DEMO..FATHAR WHERE FATHARREFNO=@R", "@R", s.RefNo).Select(r => (string)r[0]));

            // Keyed by FFTKONU; column 1 is FFTACIKLAMA1, 2 is FFTTAMSAYI1, 3 is FFTTUTAR and 4 is
            // FFTORAN.
            var ek = Oku("SELECT FFTKONU, FFTACIKLAMA1, FFTTAMSAYI1, FFTTUTAR, FFTORAN FROM DEMO..FATFISTOPLAM WHERE FFTREFNO=@R", "@R", s.RefNo).ToDictionary(r => (int)r[0]);
            Assert.Equal(2, ek[80][2]);
            Assert.Equal("Tuzla OSB 3. Cad. No:5", ek[85][1]);
            Assert.Equal(new object[] { 2.5m, 3m }, new[] { ek[31][4], ek[31][3] });
            Assert.Equal(1, ek[6754][2]);
            Assert.Equal("fatura@anadolu.example", ek[6755][1]);
            Assert.Equal(new object[] { 500m, 300m, 200m }, new[] { ek[2001][3], ek[2003][3], ek[2002][3] });

            Assert.Equal(new object[] { 2, "SF000002", 2 }, Oku("SELECT STKFISTIPI, STKFISEVRAKNO, STKFISGCFLAG FROM DEMO..STKFIS WHERE STKFISREFNO=@S AND STKFISKAYREFNO=@R", "@S", s.StkRefNo, "@R", s.RefNo).Single());
            // Only the two stock lines of kind 1 reach the stock slip; the service line does not.
            Assert.Equal(new[] { "STK002", "STK001" }, Oku("SELECT STKHARSTKKOD FROM DEMO..STKHAR WHERE STKHARREFNO=@S ORDER BY STKHARSIRANO", "@S", s.StkRefNo).Select(r => (string)r[0]));
            Assert.Equal(-5m, StokBakiye("STK001"));
            // Debited with the total, credited with what the cash box and the bank received; the card payment without an account writes no slip.
            Assert.Equal(f.FATFISGENTOPLAM - 800, CariBakiye());
            Assert.Equal(new object[] { "K01", 500m, 1 }, Oku("SELECT KASFISKASKOD, KASFISTUTAR, KASFISGCFLAG FROM DEMO..KASFIS WHERE KASFISKAYREFNO=@R", "@R", s.RefNo).Single());
            Assert.Equal(new object[] { s.BanRefNo, "B01", 300m }, Oku("SELECT BANFISREFNO, BANFISBANKOD, BANFISTUTAR FROM DEMO..BANFIS WHERE BANFISKAYREFNO=@R", "@R", s.RefNo).Single());
        }

        [Fact]
        public void ResavingUpdatesTheInvoiceAndItsSlipsInsteadOfAddingNew()
        {
            Komut();
            var f = Fatura();
            var ilk = Demo.Kaydet(f);
            var sonra = Sayilar();
            // Carrying the saved ref numbers back onto the model marks it as an existing invoice,
            // so the next save updates those rows.
            f.FATFISREFNO = ilk.RefNo; f.FATFISEVRAKNO1 = ilk.EvrakNo; f.FATFISSTKREFNO = ilk.StkRefNo; f.FATFISCARREFNO = ilk.CarRefNo;
            // Drops STK002, so index 1 below is then STK001, whose quantity becomes 7.
            f.FATHAREKET.RemoveAt(0);
            f.FATHAREKET[1].FATHARMIKTAR = 7;
            f.FATFISGENTOPLAM = 1000;
            // Index 2 is the HAVALE row, so its bank slip should disappear.
            f.FATFISTOPLAMLAR.RemoveAt(2);
            var s = Demo.Kaydet(f);

            Assert.Equal(new[] { ilk.RefNo, ilk.StkRefNo, ilk.CarRefNo, ilk.KasRefNo }, new[] { s.RefNo, s.StkRefNo, s.CarRefNo, s.KasRefNo });
            // With no bank row left, no bank slip ref is returned.
            Assert.Equal(0, s.BanRefNo);
            Assert.Equal(new object[] { "ADMIN", "ADMIN", 1000m }, Oku("SELECT FATFISKAYKUL, FATFISDEGKUL, FATFISGENTOPLAM FROM DEMO..FATFIS WHERE FATFISREFNO=@R", "@R", s.RefNo).Single());
            Assert.Equal(new[] { "HZM001", "STK001" }, Oku("SELECT FATHARSTKKOD FROM DEMO..FATHAR WHERE FATHARREFNO=@R", "@R", s.RefNo).Select(r => (string)r[0]));
            Assert.Equal(1, Convert.ToInt32(Tek("SELECT COUNT(*) FROM DEMO..FATFISTOPLAM WHERE FFTKONU=85 AND FFTREFNO=@R", "@R", s.RefNo)));
            // One line, one collection row with its bank slip and customer line, and one stock line fewer; nothing added.
            var b = sonra.Select(Convert.ToInt32).ToArray();
            // Index 1 is FATHAR, 2 FATFISTOPLAM, 4 STKHAR, 6 CARHAR and 8 BANFIS; the counter at
            // index 9 must not move.
            foreach (int i in new[] { 1, 2, 4, 6, 8 }) b[i]--;
            Assert.Equal(b.Cast<object>(), Sayilar());
            Assert.Equal(-7m, StokBakiye("STK001"));
            // The STK002 line was removed, so its stock movement is gone too.
            Assert.Equal(0m, StokBakiye("STK002"));
            // A debit of 1000 less the 500 cash payment; the removed bank payment no longer
            // credits the customer.
            Assert.Equal(1000m - 500m, CariBakiye());

            // Saved again without the stock link, the invoice loses its stock slip.
            s = Demo.Kaydet(f, stok: false);
            Assert.Equal(0, s.StkRefNo);
            Assert.Equal(0m, StokBakiye("STK001"));
            Assert.Equal(0, Convert.ToInt32(Tek("SELECT COUNT(*) FROM DEMO..STKFIS WHERE STKFISKAYREFNO=@R", "@R", s.RefNo)));
        }

        [Fact]
        public void AFailedSaveLeavesNothingBehind()
        {
            Komut();
            var f = Fatura();
            // A due date of DateTime.MinValue on the last line is expected to make the save throw
            // partway through.
            f.FATHAREKET[2].FATHARVADETAR = DateTime.MinValue;
            var once = Sayilar();
            Assert.ThrowsAny<Exception>(() => Demo.Kaydet(f));

            // The counts and the counter are unchanged, so whatever was written before the error
            // was rolled back.
            Assert.Equal(once, Sayilar());
            f.FATHAREKET[2].FATHARVADETAR = Tarih;
            // The number was not used up by the failed attempt.
            Assert.Equal("SF000002", Demo.Kaydet(f).EvrakNo);
        }
    }
}
