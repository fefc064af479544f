// The maker's framework: the pick lists (FrmList*) that the invoice forms open. Each is an FrmList<T>: a search box
// over a grid of its query's rows from the company database; typing narrows the rows ('*' stands for any text),
// double-click or Enter adds the focused row to Result and closes with OK, Escape closes with Cancel.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ObredexCommon;
using Moduller = ObredexCommon.Obredex.Enums.Moduller;
using StokDetayTip = ObredexCommon.Obredex.Enums.Eta.StokDetayTip;

namespace ObredexForms
{
    /// <summary>
    /// Every pick list derives from this base class. The subclass passes the title, the query, its
    /// parameters, a converter from the chosen DataRow to T, and the column specs. The query runs
    /// once, in the constructor, and all later filtering works on the loaded table in memory.
    /// </summary>
    public class FrmList<T> : XtraForm
    {
        /// <summary>
        /// Because the search box is public, text can be set before the form is shown, and its
        /// TextChanged handler then filters the rows right away.
        /// </summary>
        public ButtonEdit txtAra = new ButtonEdit();
        /// <summary>
        /// Sec appends the picked row, converted by sec, and then closes the form with OK.
        /// </summary>
        public List<T> Result = new List<T>();
        readonly GridControl grid = new GridControl();
        readonly GridView view = new GridView();
        /// <summary>
        /// Holds the full query result, which is never changed after loading, so every search
        /// starts again from all rows.
        /// </summary>
        readonly DataTable tablo = new DataTable();
        /// <summary>
        /// Turns the focused DataRow into the caller's result type.
        /// </summary>
        readonly Func<DataRow, T> sec;

        // prm: parameter names and values of sql; kolonlar: "FIELD=Caption" of the columns shown.
        protected FrmList(string baslik, string sql, object[] prm, Func<DataRow, T> sec, params string[] kolonlar)
        {
            this.sec = sec;
            Text = baslik;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(640, 420);
            txtAra.Dock = DockStyle.Top;
            // Upper-casing affects only the typed text; the match itself ignores case.
            txtAra.Properties.CharacterCasing = CharacterCasing.Upper;
            // The added Delete button clears the search, and through TextChanged all rows show
            // again.
            txtAra.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Delete) });
            txtAra.TextChanged += (s, e) => Ara();
            txtAra.ButtonClick += (s, e) => txtAra.Text = "";
            // Down or Page Down (Keys.Next) moves focus into the grid, so the arrow keys then move
            // among the rows.
            txtAra.KeyDown += (s, e) => { if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Next) view.Focus(); };
            grid.Dock = DockStyle.Fill;
            grid.MainView = view;
            grid.DoubleClick += (s, e) => Sec();
            // A read-only view makes Enter and double-click pick a row instead of editing a cell.
            view.OptionsBehavior.Editable = false;
            view.OptionsView.ShowGroupPanel = false;
            // Each spec is split at '=': "DEPKOD=Depo Kodu" gives the field DEPKOD and the caption
            // Depo Kodu. The order of the specs sets the column order, and each spec needs an '='
            // or index 1 throws.
            view.Columns.AddRange(kolonlar.Select((k, i) => new GridColumn
                { FieldName = k.Split('=')[0], Caption = k.Split('=')[1], Visible = true, VisibleIndex = i, Width = 150 }).ToArray());
            // The grid is added before the search box, so the Top-docked box takes the top edge
            // and the Fill-docked grid takes the space left below it.
            Controls.Add(grid);
            Controls.Add(txtAra);
            ActiveControl = txtAra;
            // The adapter opens and closes the connection itself while filling, and the using
            // block disposes it afterwards.
            using (var con = new SqlConnection(Islemler.Command.Connection.ConnectionString))
                new SqlDataAdapter(Sql.Komut(con, null, sql, prm)).Fill(tablo);
            grid.DataSource = tablo;
        }

        /// <summary>
        /// Returns the column as trimmed text; DBNull gives empty text.
        /// </summary>
        protected static string S(DataRow r, string kolon) => r[kolon].ToString().Trim();
        /// <summary>
        /// Qualifies a table with the current company database in the db..table form, which uses
        /// the default schema.
        /// </summary>
        protected static string Sirket(string tablo) => Islemler.SirketName + ".." + tablo;

        // The rows whose columns, joined by spaces, hold the search text, where '*' stands for any text.
        void Ara()
        {
            // Each piece between '*' characters is escaped, so other regex characters match
            // literally. For example, "AB*12" becomes AB.*12 and matches "AB 0012". An empty
            // search becomes an empty pattern, which matches every row.
            var desen = new Regex(string.Join(".*", txtAra.Text.Trim().Split('*').Select(Regex.Escape)), RegexOptions.IgnoreCase);
            // Clone copies only the columns, giving an empty table of the same shape to import the
            // matches into.
            var t = tablo.Clone();
            foreach (DataRow r in tablo.Rows)
                if (desen.IsMatch(string.Join(" ", r.ItemArray))) t.ImportRow(r);
            // Binding a new filtered copy leaves tablo untouched, so narrowing and widening the
            // search both work.
            grid.DataSource = t;
        }

        void Sec()
        {
            // A negative handle means no data row is focused, for example when the filtered list
            // is empty; nothing is picked then.
            if (view.FocusedRowHandle < 0) return;
            // The row comes from the table currently bound, which after a search is the filtered
            // copy.
            Result.Add(sec(view.GetDataRow(view.FocusedRowHandle)));
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Enter and Escape are handled at form level, so they work whether focus is in the search
        /// box or in the grid. Returning true marks them as handled, so no control acts on them
        /// again.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter) Sec();
            else if (keyData == Keys.Escape) DialogResult = DialogResult.Cancel;
            else return base.ProcessCmdKey(ref msg, keyData);
            return true;
        }
    }

    public class FrmListDepo : FrmList<FrmListDepo.IResult>
    {
        public class IResult { public string DepKod; }
        /// <summary>
        /// An empty parameter array means the query has no parameters.
        /// </summary>
        public FrmListDepo() : base("Depo Listesi", "SELECT DEPKOD, DEPADI FROM " + Sirket("DEPO") + " ORDER BY DEPKOD", new object[0],
            r => new IResult { DepKod = S(r, "DEPKOD") }, "DEPKOD=Depo Kodu", "DEPADI=Depo Adı") { }
    }

    // Salespeople, the table of Islemler.DtPlasiyerler.
    public class FrmListSatici : FrmList<FrmListSatici.IResult>
    {
        public class IResult { public string SatKod; }
        /// <summary>
        /// Like every list here, the table is qualified with the current company database through
        /// Sirket.
        /// </summary>
        public FrmListSatici() : base("Satıcı Listesi", "SELECT SATPLSKOD, SATPLSUNVAN FROM " + Sirket("SATPLASIYER") + " ORDER BY SATPLSKOD", new object[0],
            r => new IResult { SatKod = S(r, "SATPLSKOD") }, "SATPLSKOD=Satıcı Kodu", "SATPLSUNVAN=Ünvan") { }
    }

    public class FrmListMasMer : FrmList<FrmListMasMer.IResult>
    {
        public class IResult { public string MasMerKod; }
        public FrmListMasMer() : base("Masraf Merkezi Listesi", "SELECT MASMERKOD, MASMERADI FROM " + Sirket("MASMER") + " ORDER BY MASMERKOD", new object[0],
            r => new IResult { MasMerKod = S(r, "MASMERKOD") }, "MASMERKOD=Masraf Merkezi", "MASMERADI=Açıklama") { }
    }

    public class FrmListHizmet : FrmList<FrmListHizmet.IResult>
    {
        public class IResult { public string HizKod, HizAdi, HizBirim; }
        public FrmListHizmet(bool secim) : base("Hizmet Listesi", "SELECT HIZKOD, HIZADI, HIZBIRIM FROM " + Sirket("HIZMET") + " ORDER BY HIZKOD", new object[0],
            r => new IResult { HizKod = S(r, "HIZKOD"), HizAdi = S(r, "HIZADI"), HizBirim = S(r, "HIZBIRIM") },
            "HIZKOD=Hizmet Kodu", "HIZADI=Hizmet Adı", "HIZBIRIM=Birim") { }
    }

    public class FrmListDovizKod : FrmList<FrmListDovizKod.IResult>
    {
        public class IResult { public string DovKod; }
        public FrmListDovizKod() : base("Döviz Listesi", "SELECT DOVKOD, DOVADI FROM " + Sirket("DOVIZ") + " ORDER BY DOVKOD", new object[0],
            r => new IResult { DovKod = S(r, "DOVKOD") }, "DOVKOD=Döviz Kodu", "DOVADI=Döviz Adı") { }
    }

    public class FrmListDovizTur : FrmList<FrmListDovizTur.IResult>
    {
        public class IResult { public string DovTurKod; }
        public FrmListDovizTur() : base("Döviz Türü Listesi", "SELECT DOVTURKOD, DOVTURADI FROM " + Sirket("DOVTUR") + " ORDER BY DOVTURKOD", new object[0],
            r => new IResult { DovTurKod = S(r, "DOVTURKOD") }, "DOVTURKOD=Tür", "DOVTURADI=Açıklama") { }
    }

    // The buying (A) and selling (S) rate of each currency and day in DOVKUR up to the given date, the latest first.
    public class FrmListDovKurGecmis : FrmList<FrmListDovKurGecmis.IResult>
    {
        public class IResult { public DateTime DovTar; public string DovKod, DovTur; public decimal DovKur; }
        /// <summary>
        /// Each DOVKUR row yields two list rows, one per rate, and DOVTUR 'A' or 'S' tells which.
        /// So one day's row for a currency shows as an A line and an S line.
        /// </summary>
        public FrmListDovKurGecmis(DateTime tarih) : base("Döviz Kurları",
            "SELECT DOVKURTAR, DOVKURKOD, 'A' AS DOVTUR, DOVKURALIS AS DOVKUR FROM " + Sirket("DOVKUR") + " WHERE DOVKURTAR<=@Tarih" +
            " UNION ALL SELECT DOVKURTAR, DOVKURKOD, 'S' AS DOVTUR, DOVKURSATIS AS DOVKUR FROM " + Sirket("DOVKUR") + " WHERE DOVKURTAR<=@Tarih" +
            " ORDER BY DOVKURTAR DESC, DOVKURKOD, DOVTUR", new object[] { "@Tarih", tarih },
            r => new IResult { DovTar = Convert.ToDateTime(r["DOVKURTAR"]), DovKod = S(r, "DOVKURKOD"), DovTur = S(r, "DOVTUR"), DovKur = Convert.ToDecimal(r["DOVKUR"]) },
            "DOVKURTAR=Tarih", "DOVKURKOD=Döviz", "DOVTUR=Tür", "DOVKUR=Kur") { }
    }

    // VAT rates of the master database.
    public class FrmListKDV : FrmList<FrmListKDV.IResult>
    {
        public class IResult { public decimal KdvOran; }
        /// <summary>
        /// This list reads from the master database rather than the company one, so Sirket is not
        /// used.
        /// </summary>
        public FrmListKDV() : base("KDV Oranları", "SELECT KDVKISNO, KDVKISORAN FROM " + Islemler.MasterName + "..KDVKISIM ORDER BY KDVKISNO", new object[0],
            r => new IResult { KdvOran = Convert.ToDecimal(r["KDVKISORAN"]) }, "KDVKISNO=KDV No", "KDVKISORAN=Oran") { }
    }

    // The special codes of one special-code field (number) of one module.
    public class FrmListOzkod : FrmList<FrmListOzkod.IResult>
    {
        public class IResult { public string OzKod; }
        public FrmListOzkod(int ozKodNo, Moduller modul) : base("Özel Kod Listesi",
            "SELECT OZKKOD, OZKACIKLAMA FROM " + Sirket("OZELKOD") + " WHERE OZKMODUL=@Modul AND OZKNO=@No ORDER BY OZKKOD",
            new object[] { "@Modul", (int)modul, "@No", ozKodNo },
            r => new IResult { OzKod = S(r, "OZKKOD") }, "OZKKOD=Özel Kod", "OZKACIKLAMA=Açıklama") { }
    }

    public class FrmListTevkifat : FrmList<FrmListTevkifat.IResult>
    {
        public enum Tip { Ara }
        public class IResult { public string TevKod; }
        public FrmListTevkifat(Tip tip) : base("Tevkifat Listesi", "SELECT TEVKOD, TEVADI, TEVORAN FROM " + Sirket("TEVKIFAT") + " ORDER BY TEVKOD", new object[0],
            r => new IResult { TevKod = S(r, "TEVKOD") }, "TEVKOD=Tevkifat Kodu", "TEVADI=Açıklama", "TEVORAN=Oran") { }
    }

    public class FrmListIsyeri : FrmList<FrmListIsyeri.IResult>
    {
        public class IResult { public string ISYKOD; }
        public FrmListIsyeri(bool secim) : base("İşyeri Listesi", "SELECT ISYKOD, ISYADI FROM " + Sirket("ISYERI") + " ORDER BY ISYKOD", new object[0],
            r => new IResult { ISYKOD = S(r, "ISYKOD") }, "ISYKOD=İşyeri Kodu", "ISYADI=İşyeri Adı") { }
    }

    // The price lists of one stock item.
    public class FrmListStkFiyat : FrmList<FrmListStkFiyat.IResult>
    {
        public class IResult { public int StkFiyNo; }
        public FrmListStkFiyat(string stkKod) : base("Stok Fiyat Listesi",
            "SELECT STKFIYNO, STKFIYTUTAR, STKFIYDOVKOD, STKFIYDEPKOD FROM " + Sirket("STKFIYAT") + " WHERE STKFIYSTKKOD=@StkKod ORDER BY STKFIYNO",
            new object[] { "@StkKod", stkKod },
            r => new IResult { StkFiyNo = Convert.ToInt32(r["STKFIYNO"]) }, "STKFIYNO=Fiyat No", "STKFIYTUTAR=Fiyat", "STKFIYDOVKOD=Döviz", "STKFIYDEPKOD=Depo") { }
    }
}

namespace ObredexStokForms
{
    using ObredexForms;

    public class FrmListStk : FrmList<FrmListStk.IResult>
    {
        public class IResult { public string StkKod; }
        /// <summary>
        /// The result carries only the stock code; the other columns are shown for searching and
        /// reading.
        /// </summary>
        public FrmListStk(bool secim) : base("Stok Listesi", "SELECT STKKOD, STKCINSI, STKBIRIM, STKGRUPKOD FROM " + Sirket("STKKART") + " ORDER BY STKKOD", new object[0],
            r => new IResult { StkKod = S(r, "STKKOD") }, "STKKOD=Stok Kodu", "STKCINSI=Stok Cinsi", "STKBIRIM=Birim", "STKGRUPKOD=Grup") { }
    }

    // Lots opened by stock cards (PARTIKAYPROG 1); with a stock code, that item's lots only.
    public class FrmListParti : FrmList<FrmListParti.IResult>
    {
        public class IResult { public string PartiKod; }
        public FrmListParti(bool secim) : this("", secim) { }
        public FrmListParti(string stkKod, bool secim) : base("Parti Listesi",
            "SELECT PARTIKOD, PARTIKAYKOD FROM " + Sirket("PARTI") + " WHERE PARTIKAYPROG=1 AND (@StkKod='' OR PARTIKAYKOD=@StkKod) ORDER BY PARTIKOD",
            new object[] { "@StkKod", stkKod },
            r => new IResult { PartiKod = S(r, "PARTIKOD") }, "PARTIKOD=Parti No", "PARTIKAYKOD=Stok Kodu") { }
    }

    // Barcodes; with a stock code, that item's barcodes only.
    public class FrmListStkBarkod : FrmList<FrmListStkBarkod.IResult>
    {
        public class IResult { public string BarkodKod; }
        public FrmListStkBarkod(bool secim) : this("", secim) { }
        public FrmListStkBarkod(string stkKod, bool secim) : base("Barkod Listesi",
            "SELECT STKBARKOD, STKBARSTKKOD, STKCINSI FROM " + Sirket("STKBARKOD") + " LEFT JOIN " + Sirket("STKKART") + " ON STKKOD=STKBARSTKKOD" +
            " WHERE @StkKod='' OR STKBARSTKKOD=@StkKod ORDER BY STKBARKOD", new object[] { "@StkKod", stkKod },
            r => new IResult { BarkodKod = S(r, "STKBARKOD") }, "STKBARKOD=Barkod", "STKBARSTKKOD=Stok Kodu", "STKCINSI=Stok Cinsi") { }
    }

    // Detail codes of one type (special or similar codes); with a stock code, that item's codes only.
    public class FrmListStkDet : FrmList<FrmListStkDet.IResult>
    {
        public class IResult { public string DetayKod; }
        public FrmListStkDet(StokDetayTip tip, bool secim) : this("", tip, secim) { }
        public FrmListStkDet(string stkKod, StokDetayTip tip, bool secim) : base("Stok Detay Listesi",
            "SELECT STKDETBKOD, STKDETSKOD, STKCINSI FROM " + Sirket("STKDETAY") + " LEFT JOIN " + Sirket("STKKART") + " ON STKKOD=STKDETSKOD" +
            " WHERE STKDETTIP=@Tip AND (@StkKod='' OR STKDETSKOD=@StkKod) ORDER BY STKDETBKOD", new object[] { "@Tip", (int)tip, "@StkKod", stkKod },
            r => new IResult { DetayKod = S(r, "STKDETBKOD") }, "STKDETBKOD=Kod", "STKDETSKOD=Stok Kodu", "STKCINSI=Stok Cinsi") { }
    }
}

namespace ObredexCariForms
{
    using ObredexForms;

    // Customers; a user whose restriction code restricts customer operations sees only those KISITCARI allows it.
    public class FrmListCarKart : FrmList<FrmListCarKart.IResult>
    {
        public class IResult { public string CarKod; }
        public FrmListCarKart(bool secim) : base("Cari Listesi",
            "SELECT CARKOD, CARUNVAN, CARYETKILI FROM " + Sirket("CARKART") + " WHERE @Kisitli=0 OR CARKOD IN (SELECT KCCARKOD FROM " + Sirket("KISITCARI") +
            " WHERE KCKISITKOD=@Kisit) ORDER BY CARKOD",
            new object[] { "@Kisitli", new ObredexCommon.Obredex.Kisit.Controls(Islemler.KulInfo.KULKISITKOD, Islemler.Command).ModulKontrol(Moduller.CariFisModul, 1), "@Kisit", Islemler.KulInfo.KULKISITKOD },
            r => new IResult { CarKod = S(r, "CARKOD") }, "CARKOD=Cari Kodu", "CARUNVAN=Ünvan", "CARYETKILI=Yetkili") { }
    }
}

namespace ObredexKasaForms
{
    using ObredexForms;

    public class FrmListKasaKart : FrmList<FrmListKasaKart.IResult>
    {
        public class IResult { public string KasKod; }
        public FrmListKasaKart(bool secim) : base("Kasa Listesi", "SELECT KASKOD, KASADI, KASDOVKOD FROM " + Sirket("KASKART") + " ORDER BY KASKOD", new object[0],
            r => new IResult { KasKod = S(r, "KASKOD") }, "KASKOD=Kasa Kodu", "KASADI=Kasa Adı", "KASDOVKOD=Döviz") { }
    }
}

namespace ObredexBankaForms
{
    using ObredexForms;

    public class FrmListBankHesap : FrmList<FrmListBankHesap.IResult>
    {
        public class IResult { public string BanKod; }
        /// <summary>
        /// The BANHESNO column is shown under the caption IBAN.
        /// </summary>
        public FrmListBankHesap(bool secim) : base("Banka Hesap Listesi", "SELECT BANKOD, BANADI, BANHESNO FROM " + Sirket("BANHESAP") + " ORDER BY BANKOD", new object[0],
            r => new IResult { BanKod = S(r, "BANKOD") }, "BANKOD=Hesap Kodu", "BANADI=Banka", "BANHESNO=IBAN") { }
    }
}

namespace ObredexMuhasebeForms
{
    using ObredexForms;

    public class FrmListMuhasebe : FrmList<FrmListMuhasebe.IResult>
    {
        public class IResult { public string HesKod; }
        public FrmListMuhasebe(bool secim) : base("Hesap Planı", "SELECT HESKOD, HESADI FROM " + Sirket("MUHHESAP") + " ORDER BY HESKOD", new object[0],
            r => new IResult { HesKod = S(r, "HESKOD") }, "HESKOD=Hesap Kodu", "HESADI=Hesap Adı") { }
    }
}
