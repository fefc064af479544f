// Stand-in for the e-invoice integrator's web service: receives an invoice as XML over HTTP POST on
// 127.0.0.1 (as ObredexEntegratorUyumsoft.SFatura sends it), checks the buyer's tax (VKN, 10 digits) or
// TC identity number (TCKN, 11 digits), that there is at least one line and that the totals add up, and
// answers with the identity it assigned (invoice number PREFIX + year + 9-digit sequence, and a new ETTN)
// or the reason it refused.
//   mono Uyumsoft.exe --port N [--prefix ABC]
//   in process: var s = Uyumsoft.Servis.Start(0); ... s.Port ... s.Stop();
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Uyumsoft
{
    public class Servis
    {
        HttpListener http;
        readonly Dictionary<int, int> sira = new Dictionary<int, int>();
        string onek = "EFA";
        public int Port { get; private set; }

        public static int Main(string[] args)
        {
            int port = 8085; string onek = "EFA";
            for (int i = 0; i + 1 < args.Length; i += 2)
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--prefix") onek = args[i + 1];
            var s = Start(port, onek);
            Console.WriteLine("e-invoice service stand-in listening on http://127.0.0.1:" + s.Port + "/");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Listens on http://127.0.0.1:port/ (0 = a free port).</summary>
        public static Servis Start(int port, string onek = "EFA")
        {
            if (port == 0)
            {
                var t = new TcpListener(IPAddress.Loopback, 0);
                t.Start(); port = ((IPEndPoint)t.LocalEndpoint).Port; t.Stop();
            }
            var s = new Servis { Port = port, onek = onek, http = new HttpListener() };
            s.http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            s.http.Start();
            new Thread(s.Dinle) { IsBackground = true }.Start();
            return s;
        }

        public void Stop() { try { http.Stop(); http.Close(); } catch { } }

        void Dinle()
        {
            while (http.IsListening)
            {
                HttpListenerContext c;
                try { c = http.GetContext(); } catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Cevapla(c));
            }
        }

        void Cevapla(HttpListenerContext c)
        {
            XElement cevap;
            int durum = 200;
            try
            {
                if (c.Request.HttpMethod != "POST") throw new FormatException("Yalnız POST kabul edilir.");
                string govde;
                using (var r = new StreamReader(c.Request.InputStream, Encoding.UTF8)) govde = r.ReadToEnd();
                cevap = Isle(XElement.Parse(govde));
            }
            catch (Exception ex)
            {
                durum = ex is FormatException || ex is System.Xml.XmlException ? 400 : 500;
                cevap = Red("Geçersiz istek: " + ex.Message);
            }
            try
            {
                var b = Encoding.UTF8.GetBytes(cevap.ToString());
                c.Response.StatusCode = durum;
                c.Response.ContentType = "application/xml; charset=utf-8";
                c.Response.ContentLength64 = b.Length;
                c.Response.OutputStream.Write(b, 0, b.Length);
                c.Response.Close();
            }
            catch (Exception ex) when (ex is HttpListenerException || ex is IOException || ex is ObjectDisposedException) { }
        }

        static XElement Red(string neden) => new XElement("Cevap", new XAttribute("Basarili", false), new XAttribute("Mesaj", neden));

        static decimal D(XElement e, string ad) => decimal.Parse((string)e.Attribute(ad) ?? "0", NumberStyles.Number, CultureInfo.InvariantCulture);

        static bool Rakam(string s, int n) => s.Length == n && s.All(char.IsDigit);

        // The checks, in the order an integrator reports them; the first failure is the answer.
        XElement Isle(XElement f)
        {
            if (f.Name != "Fatura") throw new FormatException("Fatura bekleniyordu.");
            var a = f.Element("Alici") ?? new XElement("Alici");
            string vkn = ((string)a.Attribute("Vkn") ?? "").Trim(), tckn = ((string)a.Attribute("Tckn") ?? "").Trim(), no = (string)f.Attribute("No") ?? "";
            if (vkn == "" && tckn == "") return Red("Alıcının vergi kimlik numarası (VKN) veya TC kimlik numarası (TCKN) yok.");
            if (vkn != "" && !Rakam(vkn, 10)) return Red("Alıcının VKN'si 10 haneli olmalı: " + vkn);
            if (vkn == "" && (!Rakam(tckn, 11) || tckn[0] == '0')) return Red("Alıcının TCKN'si 11 haneli olmalı ve 0 ile başlamamalı: " + tckn);
            var satirlar = f.Elements("Satir").ToList();
            if (satirlar.Count == 0) return Red("Faturada satır yok.");
            for (int i = 0; i < satirlar.Count; i++)
            {
                var s = satirlar[i];
                if (D(s, "Miktar") <= 0) return Red((i + 1) + ". satırın miktarı sıfırdan büyük olmalı.");
                if (Math.Abs(Math.Round(D(s, "Tutar") * D(s, "KdvOran") / 100, 2) - D(s, "Kdv")) > 0.01m)
                    return Red((i + 1) + ". satırın KDV'si tutarın %" + D(s, "KdvOran").ToString(CultureInfo.InvariantCulture) + "'si değil.");
            }
            var t = f.Element("Toplam") ?? new XElement("Toplam");
            decimal matrah = satirlar.Sum(s => D(s, "Tutar")), kdv = satirlar.Sum(s => D(s, "Kdv"));
            if (Math.Abs(matrah - D(t, "Matrah")) > 0.01m) return Red("Satır tutarlarının toplamı (" + matrah.ToString("0.00", CultureInfo.InvariantCulture) + ") KDV matrahını tutmuyor.");
            if (Math.Abs(kdv - D(t, "Kdv")) > 0.01m) return Red("Satır KDV'lerinin toplamı (" + kdv.ToString("0.00", CultureInfo.InvariantCulture) + ") toplam KDV'yi tutmuyor.");
            if (Math.Abs(D(t, "Matrah") + D(t, "Kdv") - D(t, "Odenecek")) > 0.01m) return Red("Matrah ile KDV'nin toplamı ödenecek tutarı tutmuyor.");

            DateTime tarih = DateTime.Parse((string)f.Attribute("Tarih") ?? DateTime.Today.ToString("yyyy-MM-dd"), CultureInfo.InvariantCulture);
            int n;
            lock (sira) { sira.TryGetValue(tarih.Year, out n); sira[tarih.Year] = ++n; }
            string faturaNo = onek + tarih.Year + n.ToString("000000000"), ettn = Guid.NewGuid().ToString().ToUpperInvariant();
            return new XElement("Cevap", new XAttribute("Basarili", true), new XAttribute("FaturaNo", faturaNo), new XAttribute("Ettn", ettn),
                new XAttribute("Mesaj", no + " alındı: e-fatura no " + faturaNo + ", ETTN " + ettn));
        }
    }
}
