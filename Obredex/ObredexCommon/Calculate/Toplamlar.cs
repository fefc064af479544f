using System;
using System.Collections.Generic;
using System.Data;

namespace ObredexCommon.Obredex.Calculate
{
    /// <summary>Line totals of an invoice line and the per-currency totals of an invoice.</summary>
    public class Toplamlar
    {
        /// <summary>One line: rates are percentages (18 means 18%).</summary>
        public class Values
        {
            public decimal Miktar, Fiyat, IskYuz1, IskYuz2, IskYuz3, IskYuz4, IskYuz5, KdvYuz, OtvYuz, TevkifatYuz;
            public bool KdvDahil;
        }

        public class Sonuc
        {
            public decimal Tutar, ToplamIskonto, NetTutar, NetFiyat, OtvMatrahi, OtvTutari, KdvMatrahi, KdvTutari, TevkifatTutari;
        }

        public class DovValues
        {
            public decimal Miktar, DovFiyat, DovKur;
            public string DovKod;
        }

        public class DovFieldName
        {
            public string DovKodFielName, DovKurFielName, DovTutarFielName;
        }

        static decimal R2(decimal d) => Math.Round(d, 2, MidpointRounding.AwayFromZero);

        /// <summary>
        /// Tutar = quantity x price; the five discounts cascade, each on what the earlier ones
        /// left, each rounded to 2 places. ÖTV is taken on the net and VAT on net + ÖTV. With
        /// KdvDahil the net already holds ÖTV and VAT and both are taken out of it. The
        /// withheld VAT (tevkifat) is TevkifatYuz percent of the VAT.
        /// </summary>
        public Sonuc Calculate(Values v)
        {
            var s = new Sonuc { Tutar = R2(v.Miktar * v.Fiyat) };
            foreach (var yuz in new[] { v.IskYuz1, v.IskYuz2, v.IskYuz3, v.IskYuz4, v.IskYuz5 })
                s.ToplamIskonto += R2((s.Tutar - s.ToplamIskonto) * yuz / 100m);
            s.NetTutar = s.Tutar - s.ToplamIskonto;
            s.NetFiyat = v.Miktar == 0 ? 0 : R2(s.NetTutar / v.Miktar);
            if (v.KdvDahil)
            {
                s.KdvMatrahi = R2(s.NetTutar / (1 + v.KdvYuz / 100m));
                s.KdvTutari = s.NetTutar - s.KdvMatrahi;
                s.OtvMatrahi = R2(s.KdvMatrahi / (1 + v.OtvYuz / 100m));
                s.OtvTutari = s.KdvMatrahi - s.OtvMatrahi;
            }
            else
            {
                s.OtvMatrahi = s.NetTutar;
                s.OtvTutari = R2(s.OtvMatrahi * v.OtvYuz / 100m);
                s.KdvMatrahi = s.OtvMatrahi + s.OtvTutari;
                s.KdvTutari = R2(s.KdvMatrahi * v.KdvYuz / 100m);
            }
            s.TevkifatTutari = R2(s.KdvTutari * v.TevkifatYuz / 100m);
            return s;
        }

        /// <summary>
        /// One row per currency code, in the order the codes first occur (lines without a code
        /// are in local currency and left out): the foreign total, sum of quantity x foreign
        /// price, and the rate that turns it into the local amount (the lines' rates weighted by
        /// their foreign amounts; lines without a rate add to the total but not to the rate).
        /// </summary>
        public DataTable CalculateDoviz(List<DovValues> satirlar, DovFieldName alan)
        {
            var dt = new DataTable("DOVIZ");
            dt.Columns.Add(alan.DovKodFielName, typeof(string));
            dt.Columns.Add(alan.DovKurFielName, typeof(decimal));
            dt.Columns.Add(alan.DovTutarFielName, typeof(decimal));
            var kurlu = new Dictionary<string, decimal[]>();
            var sira = new List<string>();
            foreach (var d in satirlar)
            {
                string kod = (d.DovKod ?? "").Trim();
                if (kod.Length == 0) continue;
                if (!kurlu.TryGetValue(kod, out var t)) { kurlu[kod] = t = new decimal[3]; sira.Add(kod); }
                decimal tutar = d.Miktar * d.DovFiyat;
                t[0] += tutar;
                if (d.DovKur != 0) { t[1] += tutar; t[2] += tutar * d.DovKur; }
            }
            foreach (var kod in sira)
            {
                var t = kurlu[kod];
                dt.Rows.Add(kod, t[1] == 0 ? 0 : Math.Round(t[2] / t[1], 6), R2(t[0]));
            }
            return dt;
        }
    }
}
