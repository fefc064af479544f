/*
 * Loads saved invoices and their lines from the company database into model objects, then posts
 * one invoice at a time as XML to the service at Adres. FaturaModelDoldur maps columns to
 * properties by reflection through Oku. FaturaGonder builds the request body from the model and
 * reads the reply's attributes into an InvoiceIdentitiesResponse. Islemler.Ayarla sets Adres, and
 * while it is empty nothing is sent.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using ObredexCommon;
using ObredexCommon.Obredex.Data.Eta.Models;
using ObredexEntegratorUyumsoft.SFaturaUyumsoft;

namespace ObredexEntegratorUyumsoft
{
    // Sends saved invoices to the e-invoice integrator's web service (stubs/Uyumsoft stands in for it).
    public class SFatura
    {
        /// <summary>The service's address, e.g. http://127.0.0.1:8085/ (the EFaturaAdres setting).</summary>
        public static string Adres = "";

        // The saved invoices with their lines; every column fills the model property of the same name.
        public List<ModelFaturaGrup.FATFIS> FaturaModelDoldur(List<int> refNos)
        {
            var l = new List<ModelFaturaGrup.FATFIS>();
            // One connection serves all the invoices, opened from the shared Command's connection
            // string.
            using (var con = new SqlConnection(Islemler.Command.Connection.ConnectionString))
            {
                con.Open();
                foreach (int r in refNos)
                {
                    // A reference number with no header row is skipped, so the result can be
                    // shorter than refNos.
                    var f = Oku<ModelFaturaGrup.FATFIS>(con, "FATFIS WHERE FATFISREFNO=@R", r).FirstOrDefault();
                    if (f == null) continue;
                    f.FATHAREKET = Oku<ModelFaturaGrup.FATHAR>(con, "FATHAR WHERE FATHARREFNO=@R", r);
                    l.Add(f);
                }
            }
            return l;
        }

        static List<T> Oku<T>(SqlConnection con, string nereden, int refNo) where T : new()
        {
            var l = new List<T>();
            // nereden carries the table name and filter, and both callers use @R as the
            // reference-number parameter.
            using (var dr = Sql.Komut(con, null, "SELECT * FROM " + Islemler.SirketName + ".." + nereden, "@R", refNo).ExecuteReader())
            {
                // Properties are found by exact, case-sensitive column name. A column with no
                // matching property gets null here and is ignored.
                var p = Enumerable.Range(0, dr.FieldCount).Select(i => typeof(T).GetProperty(dr.GetName(i))).ToArray();
                while (dr.Read())
                {
                    var m = new T();
                    // Null columns leave the property at its default. Other values are converted
                    // to the property's type using the invariant culture.
                    for (int i = 0; i < p.Length; i++)
                        if (p[i] != null && p[i].CanWrite && !dr.IsDBNull(i))
                            p[i].SetValue(m, Convert.ChangeType(dr.GetValue(i), p[i].PropertyType, CultureInfo.InvariantCulture));
                    l.Add(m);
                }
            }
            return l;
        }

        public InvoiceIdentitiesResponse FaturaGonder(ModelFaturaGrup.FATFIS f)
        {
            // Without an address, the method returns a response carrying only a message and makes
            // no network call.
            if (string.IsNullOrWhiteSpace(Adres)) return new InvoiceIdentitiesResponse { Message = "E-fatura servis adresi tanımlı değil." };
            // Amounts are written with a dot as decimal separator whatever the user's culture:
            // 1234.5, not 1234,5.
            string S(decimal d) => d.ToString(CultureInfo.InvariantCulture);
            // Null or blank address lines are dropped and the rest joined by spaces: lines A,
            // empty and C give "A C".
            var x = new XElement("Fatura", new XAttribute("No", f.FATFISEVRAKNO1 ?? ""), new XAttribute("Tarih", f.FATFISTAR.ToString("yyyy-MM-dd")),
                new XAttribute("DovKod", f.FATFISDOVKOD ?? ""),
                new XElement("Alici", new XAttribute("Unvan", f.FATFISCARUNVAN ?? ""), new XAttribute("Vkn", f.FATFISVERHESNO ?? ""),
                    new XAttribute("Tckn", f.FATFISTCKIMLIKNO ?? ""), new XAttribute("VergiDairesi", f.FATFISVERDAIRE ?? ""),
                    new XAttribute("Adres", string.Join(" ", new[] { f.FATFISADRES1, f.FATFISADRES2, f.FATFISADRES3 }.Where(a => !string.IsNullOrWhiteSpace(a)))),
                    new XAttribute("Ilce", f.FATFISILCE ?? ""), new XAttribute("Il", f.FATFISIL ?? ""), new XAttribute("Eposta", f.FATFISEPOSTA ?? "")),
                (f.FATHAREKET ?? new List<ModelFaturaGrup.FATHAR>()).Select(h => new XElement("Satir", new XAttribute("Kod", h.FATHARSTKKOD ?? ""),
                    new XAttribute("Ad", h.FATHARSTKCINS ?? ""), new XAttribute("Miktar", S(h.FATHARMIKTAR)), new XAttribute("Birim", h.FATHARSTKBRM ?? ""),
                    new XAttribute("Fiyat", S(h.FATHARNETFIYAT)), new XAttribute("Tutar", S(h.FATHARKDVMATRAH)),
                    new XAttribute("KdvOran", S(h.FATHARKDVYUZ)), new XAttribute("Kdv", S(h.FATHARKDVTUTAR)))),
                new XElement("Toplam", new XAttribute("Matrah", S(f.FATFISKDVMATRAHI)), new XAttribute("Kdv", S(f.FATFISKDVTUTARI)),
                    new XAttribute("Odenecek", S(f.FATFISGENTOPLAM))));

            // The request is a single POST of the XML, encoded as UTF-8.
            var istek = (HttpWebRequest)WebRequest.Create(Adres);
            istek.Method = "POST";
            istek.ContentType = "application/xml; charset=utf-8";
            var b = Encoding.UTF8.GetBytes(x.ToString());
            using (var s = istek.GetRequestStream()) s.Write(b, 0, b.Length);
            string govde;
            // An error status that still has a response is read like a success, so the service's
            // message reaches the caller. A failure with no response at all propagates.
            try { using (var c = istek.GetResponse()) govde = new StreamReader(c.GetResponseStream(), Encoding.UTF8).ReadToEnd(); }
            catch (WebException ex) when (ex.Response != null) { govde = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8).ReadToEnd(); }
            // A body that is not XML makes Parse throw.
            var cevap = XElement.Parse(govde);
            // A missing Basarili attribute counts as failure, and a missing Mesaj as empty.
            return new InvoiceIdentitiesResponse { IsSucceded = (bool?)cevap.Attribute("Basarili") ?? false, Message = (string)cevap.Attribute("Mesaj") ?? "" };
        }
    }
}
