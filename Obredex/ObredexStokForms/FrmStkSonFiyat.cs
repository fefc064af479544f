using System.Collections.Generic;
using ObredexCommon;
using ObredexForms;

namespace ObredexStokForms
{
    // The prices of a stock item in the customer's purchase (gcFlag 1) or sales (2) invoices, the latest first; a pick returns its price and currency.
    public class FrmStkSonFiyat : FrmList<FrmStkSonFiyat.Fiyat>
    {
        public class Fiyat { public decimal STKHARFIYAT; public string STKHARDOVKOD; }
        public List<Fiyat> IResult => Result;

        public FrmStkSonFiyat(int gcFlag, string carKod, string stkKod) : base("Son Fiyatlar",
            "SELECT FATFISTAR, FATFISEVRAKNO1, FATHARMIKTAR, FATHARFIYAT, FATHARDOVKOD FROM " + Sirket("FATHAR") + " INNER JOIN " + Sirket("FATFIS")
            + " ON FATFISREFNO=FATHARREFNO WHERE FATFISCARKOD=@Car AND FATHARSTKKOD=@Stk AND FATFISGCFLAG=@GC AND FATFISIADEFLAG=0 AND FATFISIPTALFLAG=0"
            + " ORDER BY FATFISTAR DESC, FATFISREFNO DESC", new object[] { "@Car", carKod, "@Stk", stkKod, "@GC", gcFlag },
            r => new Fiyat { STKHARFIYAT = Kart.Sayi(r["FATHARFIYAT"]), STKHARDOVKOD = S(r, "FATHARDOVKOD") },
            "FATFISTAR=Tarih", "FATFISEVRAKNO1=Evrak No", "FATHARMIKTAR=Miktar", "FATHARFIYAT=Fiyat", "FATHARDOVKOD=Döviz") { }
    }
}
