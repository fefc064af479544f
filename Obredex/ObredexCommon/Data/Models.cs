/*
 * Property bags for an invoice, read by ManageFatura through reflection: every string and
 * value-type property is written under its own name as a column, so a property's name must match a
 * column of its table. Null strings are written as empty strings, and unset numbers and dates as
 * their defaults. FATFIS carries its lines and extra rows as lists, which are not columns
 * themselves. Fatura and FaturaGenel carry the invoice type parameters returned by ManageFisTip.
 */
using System;
using System.Collections.Generic;

namespace ObredexCommon.Obredex.Data.Eta.Models
{
    // An invoice as the program hands it on: header (FATFIS) with its lines (FATHAR) and its extra rows (FATFISTOPLAM).
    public class ModelFaturaGrup
    {
        /// <summary>
        /// One invoice header; every scalar property goes into FATFIS, while ManageFatura adds
        /// FATFISKAYKUL and FATFISKAYTAR, or FATFISDEGKUL and FATFISDEGTAR, itself.
        /// </summary>
        public class FATFIS
        {
            public string FATFISACIKLAMA1 { get; set; } public string FATFISACIKLAMA2 { get; set; } public string FATFISACIKLAMA3 { get; set; }
            public string FATFISADRES1 { get; set; } public string FATFISADRES2 { get; set; } public string FATFISADRES3 { get; set; }
            public string FATFISANADEPO { get; set; } public string FATFISCARKOD { get; set; } public string FATFISCARUNVAN { get; set; }
            /// <summary>
            /// FATFISEVRAKNO1 is the document number: left empty, it is replaced by the next number
            /// of the invoice type's counter when one is set.
            /// </summary>
            public string FATFISEVRAKNO1 { get; set; } public string FATFISEVRAKNO2 { get; set; } public string FATFISEVRAKNO3 { get; set; }
            public string FATFISIL { get; set; } public string FATFISILCE { get; set; } public string FATFISHAZKOD { get; set; }
            public string FATFISKONTKOD { get; set; } public string FATFISHAZNOT { get; set; } public string FATFISKONTNOT { get; set; }
            public string FATFISIRSNO { get; set; } public string FATFISMASMER { get; set; } public string FATFISISYKOD { get; set; }
            public string FATFISONAYKOD { get; set; } public string FATFISOZKOD1 { get; set; } public string FATFISOZKOD2 { get; set; }
            public string FATFISOZKOD3 { get; set; } public string FATFISPARTIKOD { get; set; } public string FATFISONAYNOT { get; set; }
            public string FATFISVERHESNO { get; set; } public string FATFISVERDAIRE { get; set; } public string FATFISULKE { get; set; }
            public string FATFISTCKIMLIKNO { get; set; } public string FATFISPOSTAKOD { get; set; } public string FATFISDOVKOD { get; set; }
            public string FATFISSATKOD { get; set; } public string FATFISDISKOD { get; set; } public string FATFISDOVTUR { get; set; }
            public string FATFISODEMEKOD { get; set; } public string FATFISSAAT { get; set; } public string FATFISKASKOD { get; set; }
            /// <summary>
            /// FATFISADRFATTELEFON, FATFISADRFATYETKILI and the SEVKADR texts below are also copied
            /// into FATFISTOPLAM rows, one topic number each.
            /// </summary>
            public string FATFISKSYKOD { get; set; } public string FATFISADRFATTELEFON { get; set; } public string FATFISADRFATYETKILI { get; set; }
            public string FATFISSEVKADR1 { get; set; } public string FATFISSEVKADR2 { get; set; } public string FATFISSEVKADR3 { get; set; }
            public string FATFISSEVKADRIL { get; set; } public string FATFISSEVKADRILCE { get; set; } public string FATFISSEVKADRPOSTA { get; set; }
            public string FATFISSEVKADRTELEFON { get; set; } public string FATFISSEVKADRULKE { get; set; }
            public string FATFISSEVKADRYETKILI { get; set; } public string FATFISADRTASKOD { get; set; }
            public string FATFISADRTASYETKILI { get; set; } public string FATFISADRVERHESNO { get; set; } public string FATFISADRTAKIPNO { get; set; }
            /// <summary>
            /// FATFISEPOSTA goes to FATFISTOPLAM as a text; FATFISGONDERIMSEKLI is parsed as a
            /// whole number for its row, and is stored as 0 when it is not one.
            /// </summary>
            public string FATFISEPOSTA { get; set; } public string FATFISGONDERIMSEKLI { get; set; }
            /// <summary>
            /// FATFISREFNO 0 makes a new invoice, and any other value updates that invoice;
            /// FATFISTIPI selects the FATFISTIP row that gives the counter and the stock slip type.
            /// </summary>
            public int FATFISADRESNO { get; set; } public int FATFISREFNO { get; set; } public int FATFISTIPI { get; set; }
            /// <summary>
            /// FATFISSTKREFNO, FATFISCARREFNO and the KAS and BAN keys below are overwritten after
            /// saving with the keys of the slips built from the invoice.
            /// </summary>
            public int FATFISSEVNO { get; set; } public int FATFISSTKREFNO { get; set; } public int FATFISCARREFNO { get; set; }
            public int FATFISBASFLAG { get; set; } public int FATFISDEPOFLAG { get; set; } public int FATFISDISTIP { get; set; }
            /// <summary>
            /// Only the value 1 counts for FATFISGCFLAG and FATFISIADEFLAG; any other value is
            /// treated like 0 when the direction of goods is chosen.
            /// </summary>
            public int FATFISGCFLAG { get; set; } public int FATFISIADEFLAG { get; set; } public int FATFISIPTALFLAG { get; set; }
            public int FATFISKAYNAK { get; set; } public int FATFISKAYONC { get; set; } public int FATFISKAPFLAG { get; set; }
            public int FATFISKDVDAHILFLAG { get; set; } public int FATFISOTVFLAG { get; set; } public int FATFISOTVKDVBLOKAJ { get; set; }
            public int FATFISTEVKIFATFLAG { get; set; } public int FATFISTEVNO { get; set; } public int FATFISOZELFIS { get; set; }
            public int FATFISTRNTIPI { get; set; } public int FATFISTRNREFNO { get; set; } public int FATFISMUHREFNO { get; set; }
            public int FATFISKASREFNO { get; set; } public int FATFISBANREFNO { get; set; } public int FATFISEFATFLAG { get; set; }
            /// <summary>
            /// FATFISSEVKADRNO is stored as the whole number of FATFISTOPLAM topic 80.
            /// </summary>
            public int FATFISSEVKADRNO { get; set; }
            /// <summary>
            /// These amounts are written to FATFIS as given; among them only the totals named below
            /// feed the slips.
            /// </summary>
            public decimal FATFISDOVKUR { get; set; } public decimal FATFISARATOPLAM { get; set; } public decimal FATFISBRUTTOPLAM { get; set; }
            /// <summary>
            /// FATFISGENTOPLAM is the amount of the invoice's customer line, with FATFISDOVKOD and
            /// FATFISGENDOVTOP as its currency; FATFISGENINDTOP is stored as the rate of topic 31.
            /// </summary>
            public decimal FATFISGENDOVTOP { get; set; } public decimal FATFISGENINDTOP { get; set; } public decimal FATFISGENTOPLAM { get; set; }
            public decimal FATFISKALINDTTOP { get; set; } public decimal FATFISKDVMATRAHI { get; set; }
            public decimal FATFISKDVALTIEKTOP { get; set; } public decimal FATFISKDVALTIINDTOP { get; set; }
            public decimal FATFISKDVORANI { get; set; } public decimal FATFISKDVTUTARI { get; set; } public decimal FATFISSATINDTOP { get; set; }
            public decimal FATFISMALTOP { get; set; } public decimal FATFISSATMASTOP { get; set; } public decimal FATFISTOPOTV { get; set; }
            public decimal FATFISTEVORAN { get; set; } public decimal FATFISTEVTUTAR { get; set; } public decimal FATFISTOPOTUT { get; set; }
            public decimal FATFISEKVERGIILVTOP { get; set; } public decimal FATFISEKVERGIINDTOP { get; set; }
            public decimal FATFISEKVERGITOP { get; set; } public decimal FATFISKALINDYTOP { get; set; }
            /// <summary>
            /// FATFISTAR dates every slip and line built from the invoice; FATFISVADETAR is the due
            /// date of its customer line.
            /// </summary>
            public DateTime FATFISTAR { get; set; } public DateTime FATFISVADETAR { get; set; } public DateTime FATFISIRSTAR { get; set; }
            public DateTime FATFISHAZTAR { get; set; } public DateTime FATFISDOVTAR { get; set; } public DateTime FATFISKDVVADETAR { get; set; }
            public DateTime FATFISKONTTAR { get; set; } public DateTime FATFISONAYTAR { get; set; } public DateTime FATFISTRNTAR { get; set; }
            /// <summary>
            /// FATFISADRTARIH is stored as the date of topic 95.
            /// </summary>
            public DateTime FATFISADRTARIH { get; set; }
            /// <summary>
            /// Must not be null: ManageFatura enumerates it for the lines, the stock lines and the
            /// discount sum.
            /// </summary>
            public List<FATHAR> FATHAREKET { get; set; }
            /// <summary>
            /// May be null; it is then treated as having no collections.
            /// </summary>
            public List<FATFISTOPLAM> FATFISTOPLAMLAR { get; set; }
        }

        /// <summary>
        /// One invoice line; FATHARREFNO is replaced by the header key when saved, while
        /// FATHARSIRANO is written as given.
        /// </summary>
        public class FATHAR
        {
            public string FATHARACIKLAMA { get; set; } public string FATHARACIKLAMA1 { get; set; } public string FATHARACIKLAMA2 { get; set; }
            /// <summary>
            /// A line with an empty FATHARSTKKOD never reaches the stock slip, whatever its
            /// FATHARKODTIP.
            /// </summary>
            public string FATHARACIKLAMA3 { get; set; } public string FATHARCARKOD { get; set; } public string FATHARSTKKOD { get; set; }
            public string FATHARSTKCINS { get; set; } public string FATHARSTKBRM { get; set; } public string FATHARDEPOKOD { get; set; }
            public string FATHARBARKOD { get; set; } public string FATHAROZDESKOD { get; set; } public string FATHARBENZERKOD { get; set; }
            public string FATHARFIYTIP { get; set; } public string FATHARDOVKOD { get; set; } public string FATHARDOVTUR { get; set; }
            public string FATHAROZKOD { get; set; } public string FATHARPARTINO { get; set; } public string FATHARMASMER { get; set; }
            public string FATHARDISKOD { get; set; } public string FATHARMUHKOD { get; set; } public string FATHARODEMEKOD { get; set; }
            public string FATHAROTVVERKOD { get; set; } public string FATHARSATKOD { get; set; } public string FATHARSERINO1 { get; set; }
            public string FATHARSERINO2 { get; set; } public string FATHAREKCHAR1 { get; set; } public string FATHAREKCHAR2 { get; set; }
            public string FATHAREKVERGI { get; set; }
            public int FATHARREFNO { get; set; } public int FATHARTIPI { get; set; } public int FATHARGCFLAG { get; set; }
            public int FATHARKAYONC { get; set; } public int FATHARIPTALFLAG { get; set; } public int FATHARKAYNAK { get; set; }
            /// <summary>
            /// FATHARKODTIP 1 marks a stock line for the stock slip.
            /// </summary>
            public int FATHARIADE { get; set; } public int FATHARSIRANO { get; set; } public int FATHARKODTIP { get; set; }
            public int FATHARDISTIP { get; set; } public int FATHAREFATFLAG { get; set; } public int FATHARRB1 { get; set; }
            public int FATHARRB2 { get; set; } public int FATHARRB3 { get; set; } public int FATHARRB4 { get; set; }
            public int FATHARRB5 { get; set; } public int FATHAREKINT1 { get; set; } public int FATHAREKINT2 { get; set; }
            public int FATHAREBTAGR { get; set; } public int FATHAREBTBOY { get; set; } public int FATHAREBTEN { get; set; }
            public int FATHAREBTHCM { get; set; } public int FATHAREBTYUK { get; set; }
            public decimal FATHARMIKTAR { get; set; } public decimal FATHARMIKTAR2 { get; set; } public decimal FATHARMIKTAR3 { get; set; }
            public decimal FATHARMIKTAR4 { get; set; } public decimal FATHARMIKTAR5 { get; set; } public decimal FATHARFIYAT { get; set; }
            public decimal FATHARTUTAR { get; set; } public decimal FATHARDOVTUTAR { get; set; } public decimal FATHARISKYUZ1 { get; set; }
            public decimal FATHARISKYUZ2 { get; set; } public decimal FATHARISKYUZ3 { get; set; } public decimal FATHARISKYUZ4 { get; set; }
            public decimal FATHARISKYUZ5 { get; set; } public decimal FATHARISKYTUT1 { get; set; } public decimal FATHARISKYTUT2 { get; set; }
            public decimal FATHARISKYTUT3 { get; set; } public decimal FATHARISKYTUT4 { get; set; } public decimal FATHARISKYTUT5 { get; set; }
            public decimal FATHARISKGTUT1 { get; set; } public decimal FATHARISKGTUT2 { get; set; } public decimal FATHARISKGTUT3 { get; set; }
            /// <summary>
            /// FATHARDIGERIND of all lines is summed into the amount of topic 31.
            /// </summary>
            public decimal FATHARISKGTUT4 { get; set; } public decimal FATHARISKGTUT5 { get; set; } public decimal FATHARDIGERIND { get; set; }
            public decimal FATHARDOVFIYAT { get; set; } public decimal FATHARDOVKUR { get; set; } public decimal FATHARKDVMATRAH { get; set; }
            public decimal FATHARKDVTUTAR { get; set; } public decimal FATHARMALIYET { get; set; } public decimal FATHARKDVYUZ { get; set; }
            /// <summary>
            /// FATHARNETFIYAT and FATHARNETTUTAR become the stock line's price and amount, together
            /// with FATHARMIKTAR, FATHARSTKBRM and FATHARDEPOKOD.
            /// </summary>
            public decimal FATHARNETFIYAT { get; set; } public decimal FATHARNETTUTAR { get; set; } public decimal FATHAROTVFIYAT { get; set; }
            public decimal FATHAROTVMATRAH { get; set; } public decimal FATHAROTVORAN { get; set; } public decimal FATHAROTVTUTAR { get; set; }
            public decimal FATHARTOPLAMIND { get; set; } public decimal FATHARTOPLAMMAS { get; set; } public decimal FATHARTOPLAMTUT { get; set; }
            public decimal FATHARTOPOTV { get; set; } public decimal FATHARMUHYANIND { get; set; } public decimal FATHARMUHYANMAS { get; set; }
            public decimal FATHAREKTUT1 { get; set; } public decimal FATHAREKTUT2 { get; set; } public decimal FATHAREKMIK1 { get; set; }
            public decimal FATHAREKMIK2 { get; set; } public decimal FATHAREKDOVTUT1 { get; set; } public decimal FATHAREKDOVTUT2 { get; set; }
            public decimal FATHAREKORAN1 { get; set; } public decimal FATHAREKORAN2 { get; set; }
            public DateTime FATHARTAR { get; set; } public DateTime FATHARVADETAR { get; set; } public DateTime FATHAREKDATE1 { get; set; }
            public DateTime FATHAREKDATE2 { get; set; }
        }

        /// <summary>
        /// One extra header row; the caller's rows are written after the fixed topics, and FFTREFNO
        /// is added when saving, so it has no property here.
        /// </summary>
        public class FATFISTOPLAM
        {
            /// <summary>
            /// FFTKARTKOD names the cash or bank card, and FFTFORMUL becomes the description of the
            /// slip and of the customer line made from the row.
            /// </summary>
            public string FFTBASLIK { get; set; } public string FFTFORMUL { get; set; } public string FFTDOVKOD { get; set; }
            public string FFTDOVTUR { get; set; } public string FFTKOSUL { get; set; } public string FFTKARTKOD { get; set; }
            /// <summary>
            /// FFTKONU 2000 rows are stored but never produce payment slips.
            /// </summary>
            public int FFTKAYNAK { get; set; } public int FFTKONU { get; set; } public int FFTONCELIK { get; set; }
            /// <summary>
            /// FFTTAMSAYI2 2 makes a cash slip and 6 a bank slip; other values make none.
            /// </summary>
            public int FFTTAMSAYI1 { get; set; } public int FFTTAMSAYI2 { get; set; } public int FFTVADESAYI { get; set; }
            /// <summary>
            /// A zero FFTTUTAR makes no slip; otherwise it is the payment amount, with FFTDOVTUTAR
            /// in currency FFTDOVKOD.
            /// </summary>
            public decimal FFTTUTAR { get; set; } public decimal FFTDOVTUTAR { get; set; } public decimal FFTSAYI1 { get; set; }
            /// <summary>
            /// FFTVADETAR is the due date of both the payment slip and its customer line.
            /// </summary>
            public DateTime FFTVADETAR { get; set; }
        }
    }
}

namespace ObredexCommon.Obredex.Data.Eta.Models.MdlFisTip
{
    // An invoice type (SirketName..FATFISTIP) and its general type (MasterName..FATGENFISTIP): FATGENFTTIP 1 purchase, 2 sales.
    public class Fatura { }
    /// <summary>
    /// ManageFisTip sets FATGENFTTIP to 0 when its lookup gives null.
    /// </summary>
    public class FaturaGenel { public int FATGENFTTIP { get; set; } }
}
