/*
 * Holds the process-wide settings and session data in static fields, which Ayarla fills at startup
 * from configuration values and two database reads. Other code reads these fields directly. The
 * company and master database names are joined into SQL text, and the shared Command's connection
 * string is reused to open new connections. HaneBoy gives decimal digit counts. Ayarla must run
 * before any of this: until then the names and Command are null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using ObredexCommon.Obredex.Enums;

namespace ObredexCommon
{
    // The program-wide state: connection, databases, user, layout folder, module switches and digit counts.
    public static class Islemler
    {
        public class Kullanici { public int KULYETKIKOD, KULKISITKOD; }
        public class Moduls { public bool MdlFatura, MdlEFatura; }
        /// <summary>
        /// These defaults stay in force until Ayarla runs. Ayarla then applies the same defaults
        /// again for any Hane* setting that is missing or not a number.
        /// </summary>
        public static class HaneBoy { public static int Miktar = 2, DovizTutar = 2, DovizFiyat = 4, DovizKur = 4, Fiyat = 2, Tutar = 2; }
        public static class Ozellikler { public static string IsyeriKodu = ""; }

        public static SqlCommand Command;
        public static string SirketName, MasterName, KulKod, LayoutPath, ApplicationName;
        public static Kullanici KulInfo = new Kullanici();
        public static int KulSevNo;
        public static Uygulama Uygulama;
        /// <summary>
        /// A one-element list. Ayarla replaces its first entry rather than adding one.
        /// </summary>
        public static List<Moduls> Config = new List<Moduls> { new Moduls() };
        public static DateTime CalismaTarihi = DateTime.Today;
        public static DataTable DtPlasiyerler = new DataTable();

        // Fills everything from App.config: the connection string and appSettings SirketName, MasterName,
        // KulKod, LayoutPath, ApplicationName, Uygulama, IsyeriKodu, EFaturaAdres, MdlFatura, MdlEFatura and the Hane* digit
        // counts; the user's codes and level come from MasterName..KULLANICI, the salespeople from SATPLASIYER.
        public static void Ayarla(string connectionString, NameValueCollection ayar)
        {
            // A missing key gives the default. An empty string present in the settings is kept as
            // it is.
            string A(string k, string d = "") => ayar[k] ?? d;
            // For example, HaneFiyat=3 gives 3, while HaneFiyat=abc or no key at all gives d.
            int H(string k, int d) => int.TryParse(ayar["Hane" + k], out var n) ? n : d;
            SirketName = A("SirketName"); MasterName = A("MasterName"); KulKod = A("KulKod");
            LayoutPath = A("LayoutPath", "Layout"); ApplicationName = A("ApplicationName", "PriveVio");
            // Enum.Parse matches the name case-sensitively and throws on a value that is not a
            // Uygulama member.
            Uygulama = (Uygulama)Enum.Parse(typeof(Uygulama), A("Uygulama", "Standart"));
            Ozellikler.IsyeriKodu = A("IsyeriKodu");
            ObredexEntegratorUyumsoft.SFatura.Adres = A("EFaturaAdres");
            // Only the exact text 1 turns a module on.
            Config[0] = new Moduls { MdlFatura = A("MdlFatura") == "1", MdlEFatura = A("MdlEFatura") == "1" };
            HaneBoy.Miktar = H("Miktar", 2); HaneBoy.Fiyat = H("Fiyat", 2); HaneBoy.Tutar = H("Tutar", 2);
            HaneBoy.DovizFiyat = H("DovizFiyat", 4); HaneBoy.DovizTutar = H("DovizTutar", 2); HaneBoy.DovizKur = H("DovizKur", 4);
            CalismaTarihi = DateTime.Today;
            // This connection stays open and belongs to the static Command for the life of the
            // program; it is not disposed here.
            var con = new SqlConnection(connectionString);
            con.Open();
            // The database name is joined into the text, while the user code goes as a parameter.
            Command = new SqlCommand("SELECT KULYETKIKOD, KULKISITKOD, KULSEVNO FROM " + MasterName + "..KULLANICI WHERE KULKOD=@KULKOD", con);
            Command.Parameters.AddWithValue("@KULKOD", KulKod);
            using (var dr = Command.ExecuteReader())
            {
                // If no user matches, setup stops with an exception and DtPlasiyerler keeps its
                // earlier contents.
                if (!dr.Read()) throw new InvalidOperationException("Kullanıcı bulunamadı: " + KulKod);
                KulInfo = new Kullanici { KULYETKIKOD = System.Convert.ToInt32(dr[0]), KULKISITKOD = System.Convert.ToInt32(dr[1]) };
                KulSevNo = System.Convert.ToInt32(dr[2]);
            }
            // The same command object runs the second query, so the old parameter is removed
            // first.
            Command.Parameters.Clear();
            Command.CommandText = "SELECT SATPLSKOD, SATPLSUNVAN FROM " + SirketName + "..SATPLASIYER ORDER BY SATPLSKOD";
            DtPlasiyerler = new DataTable();
            // The connection is already open, so Fill leaves it open.
            new SqlDataAdapter(Command).Fill(DtPlasiyerler);
        }
    }
}
