/*
 * Reads company parameters and closed accounting periods from the company database each time they
 * are asked for. Nothing is cached, so every property read runs a query. The nested classes map
 * each property to a parameter row by module name and property name. Controls.DonemKontrol both
 * answers whether a period is open and warns the user when it is closed.
 */
using System;
using System.Runtime.CompilerServices;
using ObredexCommon.Obredex.Editors;
using ObredexCommon.Obredex.Enums;

namespace ObredexCommon.Obredex.Params
{
    // The company's parameters, one row per module and name in SirketName..PARAMETRE; a missing one is "" or 0.
    public static class ParamList
    {
        /// <summary>
        /// The value is trimmed. No row, or a null value, gives empty text.
        /// </summary>
        private static string Oku(string modul, string ad) =>
            Sql.Deger("SELECT PARDEGER FROM " + Islemler.SirketName + "..PARAMETRE WHERE PARMODUL=@MODUL AND PARAD=@AD", "@MODUL", modul, "@AD", ad)?.ToString().Trim() ?? "";
        /// <summary>
        /// A missing or non-numeric value reads as 0: "1" gives 1 and "" gives 0.
        /// </summary>
        private static int Sayi(string modul, string ad) => int.TryParse(Oku(modul, ad), out var n) ? n : 0;

        public static class Fatura
        {
            /// <summary>
            /// CallerMemberName fills ad with the calling property's name, so each property's own
            /// name is the parameter looked up under module Fatura.
            /// </summary>
            private static string S([CallerMemberName] string ad = null) => Oku(nameof(Fatura), ad);
            private static int I([CallerMemberName] string ad = null) => Sayi(nameof(Fatura), ad);
            public static int GFisOzelKodZorunlu1 => I();
            public static int GFisOzelKodZorunlu2 => I();
            public static int GFisOzelKodZorunlu3 => I();
            public static int GAlisFaturaMiktarsizGiriseIzinVer => I();
            public static int GSatisFaturaMiktarsizGiriseIzinVer => I();
            public static int GAlisFaturaBedelsizGiriseIzinVer => I();
            public static int GSatisFaturaBedelsizGiriseIzinVer => I();
            public static string KFisOzelOnDegerOzelKod1 => S();
            public static string KFisOzelOnDegerOzelKod2 => S();
            public static string KFisOzelOnDegerOzelKod3 => S();
            public static string KDefaultAlisCari => S();
            public static string KDefaultSatisCari => S();
        }

        public static class Depo
        {
            /// <summary>
            /// The names are passed with nameof rather than CallerMemberName, to the same effect.
            /// </summary>
            public static string KAnaDepoKodu => Oku(nameof(Depo), nameof(KAnaDepoKodu));
            public static int KAnaDepoKoduBosOlabilir => Sayi(nameof(Depo), nameof(KAnaDepoKoduBosOlabilir));
        }
    }

    public static class Controls
    {
        // Whether the date's month is open for the module: closed months are listed in SirketName..KAPALIDONEM.
        // A closed one is told to the user.
        public static bool DonemKontrol(DateTime tarih, Moduller modul)
        {
            // The month is closed if any KAPALIDONEM row matches the module number, year and
            // month. A date in month 3 checked for Fatura looks up module 3, that date's year and
            // month 3.
            bool acik = System.Convert.ToInt32(Sql.Deger("SELECT COUNT(*) FROM " + Islemler.SirketName +
                "..KAPALIDONEM WHERE KDMODUL=@MODUL AND KDYIL=@YIL AND KDAY=@AY", "@MODUL", (int)modul, "@YIL", tarih.Year, "@AY", tarih.Month)) == 0;
            // The warning names the month as MM.yyyy and the module by its enum name.
            if (!acik) new Messages().Mesaj(tarih.ToString("MM.yyyy") + " dönemi " + modul + " için kapalı.", true);
            return acik;
        }
    }
}
