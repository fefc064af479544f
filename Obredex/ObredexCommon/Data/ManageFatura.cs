/*
 * Writes a batch of invoices, and every slip derived from them, inside one transaction.
 * CreateFatura opens the transaction and calls Kaydet for each invoice. Kaydet numbers the
 * invoice, writes its header, lines and FATFISTOPLAM rows, builds its stock, cash, bank and
 * customer slips, and hands each kind to Fisler, which reuses, adds or deletes the slips already
 * linked. The SQL helpers Yaz, Ekle and K use the con, tr and db fields set by CreateFatura, so
 * they work only during that call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ObredexCommon.Obredex.Data.Eta.Models;

namespace ObredexCommon.Obredex.Data.Eta.Manage
{
    // Saves invoices (FATFIS, FATHAR, FATFISTOPLAM) with their document number and the slips they are linked to:
    // stock (STKFIS/STKHAR), customer (CARFIS/CARHAR), cash (KASFIS) and bank (BANFIS), all in one transaction.
    // A slip points at its invoice through <slip>KAYNAK = 3 and <slip>KAYREFNO = FATFISREFNO (sql/DEMO.slips.sql).
    public class ManageFatura
    {
        /// <summary>
        /// Per invoice: its FATFIS key, the keys of its linked slips (0 when a kind has none) and
        /// the document number used.
        /// </summary>
        public class Sonuc { public int RefNo, StkRefNo, CarRefNo, MuhRefNo, KasRefNo, BanRefNo; public string EvrakNo; }

        const int Kaynak = 3;
        readonly SqlCommand komut;
        readonly string kulKod;
        /// <summary>
        /// con, tr and db are set by CreateFatura for the whole batch; tr is null again after it.
        /// </summary>
        SqlConnection con;
        SqlTransaction tr;
        string db;

        // False when the invoice is to be saved without its stock slip (the form sets it after the user agreed to that).
        public bool StokBaglantisiKurma { get; set; }

        public ManageFatura(SqlCommand komut, string masterName, string kulKod)
        {
            this.komut = komut; this.kulKod = kulKod;
        }

        public List<Sonuc> CreateFatura(string sirketName, List<ModelFaturaGrup.FATFIS> fisler)
        {
            db = sirketName + "..";
            con = komut.Connection;
            // Opens the connection only if it was closed and closes only what it opened, so a
            // caller's open connection stays open.
            bool ac = con.State != ConnectionState.Open;
            if (ac) con.Open();
            tr = con.BeginTransaction();
            try
            {
                // ToList runs every Kaydet now, inside the try and before Commit; a lazy Select
                // would run after the transaction ended. One failing invoice rolls back the whole
                // batch.
                var sonuc = fisler.Select(Kaydet).ToList();
                tr.Commit();
                return sonuc;
            }
            catch
            {
                // A failing rollback is ignored so the original exception is the one rethrown.
                try { tr.Rollback(); } catch { }
                throw;
            }
            finally
            {
                tr = null;
                if (ac) con.Close();
            }
        }

        Sonuc Kaydet(ModelFaturaGrup.FATFIS f)
        {
            int evrSira = 0, stkTip = 0;
            // The invoice type gives the document-number counter and the stock slip type; if no
            // type row exists both stay 0, so no number is drawn and no stock slip is made.
            using (var dr = K("SELECT FATFTEVRAKNO, FATFTSTKFTNO FROM " + db + "FATFISTIP WHERE FATFTNO=@T", "@T", f.FATFISTIPI).ExecuteReader())
                if (dr.Read()) { evrSira = System.Convert.ToInt32(dr[0]); stkTip = System.Convert.ToInt32(dr[1]); }
            var s = new Sonuc { EvrakNo = (f.FATFISEVRAKNO1 ?? "").Trim() };
            // A given document number is kept, trimmed; only an empty one draws the next number
            // from the counter.
            if (s.EvrakNo == "" && evrSira != 0) s.EvrakNo = YeniEvrakNo(evrSira);

            var v = Degerler(f);
            v["FATFISEVRAKNO1"] = s.EvrakNo;
            // FATFISREFNO 0 means a new invoice: the user and time go into the KAY columns,
            // otherwise into the DEG columns, so an update never writes the creation stamp.
            v[f.FATFISREFNO == 0 ? "FATFISKAYKUL" : "FATFISDEGKUL"] = kulKod ?? "";
            v[f.FATFISREFNO == 0 ? "FATFISKAYTAR" : "FATFISDEGTAR"] = DateTime.Now;
            // Yaz removes FATFISREFNO from v, inserts when it is 0 and returns the new key, else
            // updates that row.
            int r = s.RefNo = Yaz("FATFIS", f.FATFISREFNO, v);

            // Lines are deleted and inserted again from the model, so removed lines disappear;
            // FATHARREFNO is always replaced by the header key.
            K("DELETE FROM " + db + "FATHAR WHERE FATHARREFNO=@R", "@R", r).ExecuteNonQuery();
            foreach (var h in f.FATHAREKET)
            {
                var hv = Degerler(h);
                hv["FATHARREFNO"] = r;
                Ekle("FATHAR", hv);
            }

            // The header values that EskiFatura reads back from FATFISTOPLAM, then the collection rows.
            K("DELETE FROM " + db + "FATFISTOPLAM WHERE FFTREFNO=@R", "@R", r).ExecuteNonQuery();
            var metin = new Dictionary<int, string>
            {
                [81] = f.FATFISADRFATYETKILI, [82] = f.FATFISADRFATTELEFON, [83] = f.FATFISSEVKADRYETKILI, [84] = f.FATFISSEVKADRTELEFON,
                [85] = f.FATFISSEVKADR1, [86] = f.FATFISSEVKADR2, [87] = f.FATFISSEVKADR3, [88] = f.FATFISSEVKADRULKE,
                [89] = f.FATFISSEVKADRIL, [90] = f.FATFISSEVKADRILCE, [91] = f.FATFISSEVKADRPOSTA, [92] = f.FATFISADRTASKOD,
                [93] = f.FATFISADRTASYETKILI, [94] = f.FATFISADRVERHESNO, [96] = f.FATFISADRTAKIPNO, [6755] = f.FATFISEPOSTA
            };
            foreach (var m in metin) Ekle("FATFISTOPLAM", D("FFTREFNO", r, "FFTKONU", m.Key, "FFTACIKLAMA1", m.Value));
            int.TryParse(f.FATFISGONDERIMSEKLI, out int gonderim);
            Ekle("FATFISTOPLAM", D("FFTREFNO", r, "FFTKONU", 80, "FFTTAMSAYI1", f.FATFISSEVKADRNO));
            Ekle("FATFISTOPLAM", D("FFTREFNO", r, "FFTKONU", 95, "FFTVADETAR", f.FATFISADRTARIH));
            // Topic 31 holds the general discount rate and the sum of all lines' FATHARDIGERIND.
            Ekle("FATFISTOPLAM", D("FFTREFNO", r, "FFTKONU", 31, "FFTORAN", f.FATFISGENINDTOP, "FFTTUTAR", f.FATHAREKET.Sum(h => h.FATHARDIGERIND)));
            Ekle("FATFISTOPLAM", D("FFTREFNO", r, "FFTKONU", 6754, "FFTTAMSAYI1", gonderim));
            // Without collection rows the list is empty, which also means no cash or bank slips
            // and a customer slip with only the invoice line.
            var tahsilat = f.FATFISTOPLAMLAR ?? new List<ModelFaturaGrup.FATFISTOPLAM>();
            foreach (var t in tahsilat)
            {
                var tv = Degerler(t);
                tv["FFTREFNO"] = r;
                Ekle("FATFISTOPLAM", tv);
            }

            // Goods come in on a purchase and on a sales return; the customer is then credited, otherwise debited.
            bool giris = (f.FATFISGCFLAG == 1) != (f.FATFISIADEFLAG == 1);
            int gc = giris ? 1 : 2;
            // Only lines with FATHARKODTIP 1 and a stock code move stock; each carries the invoice
            // date, gc and the line's net price and amount.
            var stok = f.FATHAREKET.Where(h => h.FATHARKODTIP == 1 && !string.IsNullOrEmpty(h.FATHARSTKKOD)).Select(h => D(
                "STKHARTAR", f.FATFISTAR, "STKHARSTKKOD", h.FATHARSTKKOD, "STKHARSTKCINS", h.FATHARSTKCINS, "STKHARDEPOKOD", h.FATHARDEPOKOD,
                "STKHARGCFLAG", gc, "STKHARMIKTAR", h.FATHARMIKTAR, "STKHARBIRIM", h.FATHARSTKBRM, "STKHARFIYAT", h.FATHARNETFIYAT,
                "STKHARTUTAR", h.FATHARNETTUTAR, "STKHARDOVKOD", h.FATHARDOVKOD, "STKHARDOVFIYAT", h.FATHARDOVFIYAT, "STKHARPARTINO", h.FATHARPARTINO)).ToList();
            var stkFis = new List<(Dictionary<string, object>, List<Dictionary<string, object>>)>();
            // When no stock slip is wanted the list stays empty, and Fisler then deletes any stock
            // slip linked earlier, so StkRefNo becomes 0.
            if (StokBaglantisiKurma && stkTip != 0 && stok.Count > 0)
                stkFis.Add((D("STKFISTIPI", stkTip, "STKFISTAR", f.FATFISTAR, "STKFISEVRAKNO", s.EvrakNo, "STKFISCARKOD", f.FATFISCARKOD, "STKFISGCFLAG", gc), stok));
            s.StkRefNo = Fisler("STKFIS", "STKHAR", r, stkFis).FirstOrDefault();

            // The invoice total always makes the first customer line, credited when goods come in
            // and debited otherwise.
            var cari = new List<Dictionary<string, object>> { CariSatir(f, s.EvrakNo, giris, f.FATFISGENTOPLAM, f.FATFISDOVKOD, f.FATFISGENDOVTOP, f.FATFISVADETAR, "Fatura") };
            var kasa = new List<(Dictionary<string, object>, List<Dictionary<string, object>>)>();
            var banka = new List<(Dictionary<string, object>, List<Dictionary<string, object>>)>();
            // Topic 2000 rows, zero amounts and rows without a card code are skipped; FFTTAMSAYI2
            // 2 goes to a cash slip and 6 to a bank slip, anything else is ignored.
            foreach (var t in tahsilat.Where(t => t.FFTKONU != 2000 && t.FFTTUTAR != 0 && !string.IsNullOrEmpty(t.FFTKARTKOD) && (t.FFTTAMSAYI2 == 2 || t.FFTTAMSAYI2 == 6)))
            {
                // The payment slip's GCFLAG is 2 when goods come in and 1 otherwise.
                string on = t.FFTTAMSAYI2 == 2 ? "KASFIS" : "BANFIS";
                (t.FFTTAMSAYI2 == 2 ? kasa : banka).Add((D(on + (t.FFTTAMSAYI2 == 2 ? "KASKOD" : "BANKOD"), t.FFTKARTKOD, on + "TAR", f.FATFISTAR,
                    on + "VADETAR", t.FFTVADETAR, on + "EVRAKNO", s.EvrakNo, on + "CARKOD", f.FATFISCARKOD, on + "GCFLAG", giris ? 2 : 1,
                    on + "TUTAR", t.FFTTUTAR, on + "DOVKOD", t.FFTDOVKOD, on + "DOVTUTAR", t.FFTDOVTUTAR, on + "ACIKLAMA", t.FFTFORMUL), null));
                // Each payment becomes a customer line on the other side: a sale of 1000 with 400
                // paid in cash debits the customer 1000 and credits 400.
                cari.Add(CariSatir(f, s.EvrakNo, !giris, t.FFTTUTAR, t.FFTDOVKOD, t.FFTDOVTUTAR, t.FFTVADETAR, t.FFTFORMUL));
            }
            s.KasRefNo = Fisler("KASFIS", null, r, kasa).FirstOrDefault();
            s.BanRefNo = Fisler("BANFIS", null, r, banka).FirstOrDefault();
            s.CarRefNo = Fisler("CARFIS", "CARHAR", r, new List<(Dictionary<string, object>, List<Dictionary<string, object>>)>
                { (D("CARFISTAR", f.FATFISTAR, "CARFISEVRAKNO", s.EvrakNo), cari) }).First();

            // The invoice is written again with the keys of its slips, which exist only after
            // Fisler; FATFISMUHREFNO is set to 0.
            K("UPDATE " + db + "FATFIS SET FATFISSTKREFNO=@S, FATFISCARREFNO=@C, FATFISKASREFNO=@K, FATFISBANREFNO=@B, FATFISMUHREFNO=0 WHERE FATFISREFNO=@R",
                "@S", s.StkRefNo, "@C", s.CarRefNo, "@K", s.KasRefNo, "@B", s.BanRefNo, "@R", r).ExecuteNonQuery();
            return s;
        }

        /// <summary>
        /// alacak chooses the column: true puts tutar in CARHARALACAK with 0 debit, false puts it
        /// in CARHARBORC with 0 credit.
        /// </summary>
        static Dictionary<string, object> CariSatir(ModelFaturaGrup.FATFIS f, string evrakNo, bool alacak, decimal tutar, string dovKod, decimal dovTutar, DateTime vade, string aciklama) =>
            D("CARHARCARKOD", f.FATFISCARKOD, "CARHARTAR", f.FATFISTAR, "CARHARVADETAR", vade, "CARHAREVRAKNO", evrakNo, "CARHARACIKLAMA", aciklama,
              "CARHARBORC", alacak ? 0m : tutar, "CARHARALACAK", alacak ? tutar : 0m, "CARHARDOVKOD", dovKod, "CARHARDOVTUTAR", dovTutar);

        // The next number of the counter in the form's format: prefix, then the counter left-padded with zeros to EVRHANEBOY digits.
        string YeniEvrakNo(int sira)
        {
            // The counter is raised first, inside the transaction; when no counter row matches,
            // nothing is drawn and the number stays empty.
            if (K("UPDATE " + db + "EVRAKNO SET EVRNO=EVRNO+1 WHERE EVRNOMODUL=3 AND EVRSIRANO=@S", "@S", sira).ExecuteNonQuery() == 0) return "";
            using (var dr = K("SELECT EVRONTAKI, EVRHANEBOY, EVRNO FROM " + db + "EVRAKNO WHERE EVRNOMODUL=3 AND EVRSIRANO=@S", "@S", sira).ExecuteReader())
            {
                dr.Read();
                // The value before the raise is used: prefix A, width 6 and EVRNO 42 after the
                // update give A000041.
                return (dr[0] + (System.Convert.ToInt32(dr[2]) - 1).ToString().PadLeft(System.Convert.ToInt32(dr[1]), '0')).Trim();
            }
        }

        // Writes the invoice's slips of one kind: the ones it already has are updated in order, missing ones are added
        // and left-over ones deleted. The lines (table h) of each slip are replaced. Returns the slips' numbers.
        List<int> Fisler(string t, string h, int fatRef, List<(Dictionary<string, object> Fis, List<Dictionary<string, object>> Satirlar)> yeni)
        {
            // The invoice's current slips of this kind, lowest key first, are matched by position
            // with the new list.
            var eski = new List<int>();
            using (var dr = K("SELECT " + t + "REFNO FROM " + db + t + " WHERE " + t + "KAYNAK=" + Kaynak + " AND " + t + "KAYREFNO=@R ORDER BY " + t + "REFNO", "@R", fatRef).ExecuteReader())
                while (dr.Read()) eski.Add(System.Convert.ToInt32(dr[0]));
            var refler = new List<int>();
            for (int i = 0; i < yeni.Count; i++)
            {
                var v = yeni[i].Fis;
                v[t + "KAYNAK"] = Kaynak; v[t + "KAYREFNO"] = fatRef;
                // Slip i reuses the i-th old key, so existing slips keep their numbers; extra new
                // slips are inserted.
                int r = Yaz(t, i < eski.Count ? eski[i] : 0, v);
                if (h != null)
                {
                    K("DELETE FROM " + db + h + " WHERE " + h + "REFNO=@R", "@R", r).ExecuteNonQuery();
                    for (int j = 0; j < yeni[i].Satirlar.Count; j++)
                    {
                        var sv = yeni[i].Satirlar[j];
                        sv[h + "REFNO"] = r; sv[h + "SIRANO"] = j + 1;
                        Ekle(h, sv);
                    }
                }
                refler.Add(r);
            }
            // Example: old keys 10 and 12 with one new slip update 10 and delete 12 with its
            // lines; with no new slips all are deleted and the returned list is empty.
            foreach (int r in eski.Skip(yeni.Count))
            {
                K("DELETE FROM " + db + t + " WHERE " + t + "REFNO=@R", "@R", r).ExecuteNonQuery();
                if (h != null) K("DELETE FROM " + db + h + " WHERE " + h + "REFNO=@R", "@R", r).ExecuteNonQuery();
            }
            return refler;
        }

        // Inserts (refNo 0, returns the new key) or updates the row of table t whose key is t + "REFNO".
        int Yaz(string t, int refNo, Dictionary<string, object> v)
        {
            string key = t + "REFNO";
            // The key is taken out so it is never in the column list; an update then adds it back
            // only as the WHERE parameter.
            v.Remove(key);
            var k = v.Keys.ToList();
            if (refNo == 0)
                return System.Convert.ToInt32(K("INSERT INTO " + db + t + " (" + string.Join(", ", k) + ") VALUES (" + string.Join(", ", k.Select(x => "@" + x))
                    + "); SELECT CAST(SCOPE_IDENTITY() AS INT)", P(v)).ExecuteScalar());
            v[key] = refNo;
            K("UPDATE " + db + t + " SET " + string.Join(", ", k.Select(x => x + "=@" + x)) + " WHERE " + key + "=@" + key, P(v)).ExecuteNonQuery();
            return refNo;
        }

        void Ekle(string t, Dictionary<string, object> v) =>
            K("INSERT INTO " + db + t + " (" + string.Join(", ", v.Keys) + ") VALUES (" + string.Join(", ", v.Keys.Select(x => "@" + x)) + ")", P(v)).ExecuteNonQuery();

        SqlCommand K(string sql, params object[] p) => Sql.Komut(con, tr, sql, p);

        static object[] P(Dictionary<string, object> v) => v.SelectMany(x => new[] { "@" + x.Key, x.Value }).ToArray();

        static Dictionary<string, object> D(params object[] p)
        {
            var d = new Dictionary<string, object>();
            // p holds name/value pairs; a null value becomes an empty string, and an odd count
            // makes p[i + 1] run past the end.
            for (int i = 0; i < p.Length; i += 2) d[(string)p[i]] = p[i + 1] ?? "";
            return d;
        }

        // Every text, number and date property of a model, by its name (= its column); an unset text is written as "".
        static Dictionary<string, object> Degerler(object model) => model.GetType().GetProperties()
            .Where(p => p.PropertyType == typeof(string) || p.PropertyType.IsValueType).ToDictionary(p => p.Name, p => p.GetValue(model) ?? "");
    }
}
