/*
 * Recalculates one invoice line after a cell in the line grid changes. yantopla reads the row into
 * locals and resolves what was typed in the code, barcode, special-code, similar-code or lot
 * columns, using the company database or a picker dialog. It handles quantity, currency and amount
 * edits, fills empty currency, depot and due-date cells from the header, runs the five cascading
 * discounts and the totals calculation, and writes the results back. Writes wrapped in YanBekle =
 * false / true do not re-enter; writes made with the flag true run yantopla again for the written
 * column.
 */
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.Utils.Serializing;
using Microsoft.VisualBasic;
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;
using ObredexCommon;
using Enums = ObredexCommon.Obredex.Enums;
namespace PriveVio
{
    public partial class FrmFatura : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Called from the grid's CellValueChanged handler with the edited row handle, column and
        /// new value. The row is read at the start, and the column-specific branch may then change
        /// cells, directly or through nested calls. Before the arithmetic the row is read again, so
        /// the final amounts reflect whatever those steps wrote. Any exception is shown through
        /// Msg.Hata after YanBekle is set back to true.
        /// </summary>
        public void yantopla(DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            string SutunAdi, TipStr, DepoKod, StkKod, Kod, BarkodStr;
            decimal Miktar, Fiyat, Tutar, DovizFiyat, DovizKur, DovizTutar;
            string FiyatTip;
            decimal IskYuz1, IskYuz2, IskYuz3, IskYuz4, IskYuz5, KdvYuz, KdvTutar;
            string DovKod, DovTur;
            // The five discount amounts start at zero because each is computed only when its
            // percentage is non-zero. Every later step of the cascade and the total still adds all
            // of them.
            decimal IskTutar1 = default, IskTutar2 = default, IskTutar3 = default, IskTutar4 = default, IskTutar5 = default, IskTutarToplam = default;

            try
            {
                // SATIR DEĞERLERİNİ ALIYOR
                TipStr = GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARKODTIP").ToString().Trim();
                DepoKod = GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARDEPOKOD").ToString().Trim();
                // The stock code read here is what the price-type and quantity cases use and what
                // the lot picker is filtered by. The lookup branches overwrite it with the code
                // they find.
                StkKod = GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARSTKKOD").ToString().Trim();
                Kod = GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARSTKKOD").ToString().Trim();
                BarkodStr = GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARBARKOD").ToString().Trim();
                // An empty quantity counts as 1 here, while an empty price, amount, discount or
                // VAT cell counts as 0. Non-numeric text makes Conversions.ToDecimal throw, which
                // ends the method in the catch block.
                Miktar = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARMIKTAR").ToString().Trim(), "", false) == 0 ? 1m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARMIKTAR").ToString().Trim());
                Fiyat = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARFIYAT").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARFIYAT").ToString().Trim());
                Tutar = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARTUTAR").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARTUTAR").ToString().Trim());
                // The currency price, rate and amount go through ToString("N5") and back, which
                // rounds them to five decimals. For example, 1.234567 becomes 1.23457, and an
                // empty cell gives 0.
                DovizFiyat = Conversions.ToDecimal(Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARDOVFIYAT").ToString().Trim(), "", false) == 0 ? (object)0 : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARDOVFIYAT").ToString().Trim()).ToString("N5"));
                DovizKur = Conversions.ToDecimal(Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARDOVKUR").ToString().Trim(), "", false) == 0 ? (object)0 : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARDOVKUR").ToString().Trim()).ToString("N5"));
                DovizTutar = Conversions.ToDecimal(Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARDOVTUTAR").ToString().Trim(), "", false) == 0 ? (object)0 : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARDOVTUTAR").ToString().Trim()).ToString("N5"));
                FiyatTip = GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARFIYTIP").ToString().Trim();
                IskYuz1 = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ1").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ1").ToString().Trim());
                IskYuz2 = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ2").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ2").ToString().Trim());
                IskYuz3 = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ3").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ3").ToString().Trim());
                IskYuz4 = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ4").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ4").ToString().Trim());
                IskYuz5 = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ5").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ5").ToString().Trim());
                KdvYuz = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARKDVYUZ").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARKDVYUZ").ToString().Trim());
                KdvTutar = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARKDVTUTAR").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARKDVTUTAR").ToString().Trim());
                DovKod = GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARDOVKOD").ToString().Trim();
                DovTur = GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARDOVTUR").ToString().Trim();

                // TIPE GÖRE KOD ARAMASI KONTROLÜ
                Enums.Eta.KodTipi Tip = (Enums.Eta.KodTipi)(Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARKODTIP").ToString().Trim(), "", false) == 0 ? 1 : Conversions.ToInteger(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARKODTIP").ToString().Trim()));

                // MIKTARIN BOS OLUP OLMADIĞINI KONTROL EDİYOR
                if (GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARMIKTAR").ToString().Trim().Length == 0)
                {
                    // Only a truly empty quantity is replaced by 1. YanBekle is false during the
                    // write, so the grid's CellValueChanged does not start another yantopla for
                    // this cell.
                    YanBekle = false;
                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARMIKTAR", 1m);
                    YanBekle = true;
                }

                // PARTİ NO İÇERİĞİNE BİŞEY YAZILMIŞSA PARTİ AÇILIŞ KAYDINDAN OTOMATİK ALANLARI DOLDURUYOR
                if (Operators.CompareString(e.Column.FieldName, "FATHARPARTINO", false) == 0)
                {
                    // The lot number is handled before the column switch, which has no case for
                    // it. An empty value does nothing. Otherwise the lot record with program value
                    // 1 supplies the stock code passed to StokGetir. Without a match, FrmListParti
                    // opens filtered by the current stock code, and its chosen lot is written back
                    // into the same cell.
                    if (Operators.CompareString(e.Value.ToString().Trim(), "", false) == 0)
                    {
                    }
                    else
                    {
                        // Every lookup closes Baglan if it is open and opens it again, so each
                        // query starts on a freshly opened connection whatever earlier code left
                        // behind.
                        if ((Baglan.State == ConnectionState.Open))
                            Baglan.Close();
                        Baglan.Open();
                        var komut = new SqlCommand();
                        komut.Connection = Baglan;
                        SqlDataReader veri = null;
                        // Only lot records whose PARTIKAYPROG is '1' are considered, and TOP 1
                        // limits the result to a single row if a lot number repeats.
                        komut.CommandText = "select TOP 1 PARTIKAYKOD from " + Islemler.SirketName + "..PARTI WITH(NOLOCK) WHERE PARTIKAYPROG='" + Conversions.ToString(1) + "' and PARTIKOD=@PartiKod";
                        komut.Parameters.AddWithValue("@PartiKod", e.Value.ToString().Trim());
                        veri = komut.ExecuteReader();
                        if (veri.Read())
                        {

                            // VARSA, OTOMATİK BİLGİLERİ VE PARTİ DETAYLARINI DOLDURUYOR
                            StkKod = veri["PARTIKAYKOD"].ToString().Trim();
                            // The reader is closed before StokGetir or a dialog runs. Unless
                            // multiple active result sets are enabled, a SqlConnection allows only
                            // one open reader at a time.
                            veri.Close();
                            StokGetir(StkKod);
                        }
                        else
                        {
                            veri.Close();

                            // STOK KART GRİD FORMU
                            ObredexStokForms.FrmListParti _Frm = new ObredexStokForms.FrmListParti(StkKod, true);
                            // The chosen lot is written while YanBekle is still true, so the write
                            // raises CellValueChanged and runs yantopla again for the lot column
                            // with the chosen value.
                            if (_Frm.ShowDialog() == DialogResult.OK)
                                GridViewFaturaKalem.SetRowCellValue(e.RowHandle, e.Column, _Frm.Result[0].PartiKod);
                        }
                    }
                }


                // HANGİ SÜTUNDA DEĞER DEĞİŞTİYSE SELECT İFADESİ İLE ONUN YAZIMINI KONTROL EDİYOR
                switch (SutunAdi = e.Column.FieldName ?? "")
                {
                    // A typed stock code is treated as search text. A count of exactly one match
                    // is resolved directly. Zero or several matches fall through to the barcode,
                    // special-code and similar-code checks and finally to the stock picker.
                    case "FATHARSTKKOD":
                        {
                            // STOK KODU İÇERİĞİNE BİŞEY YAZILMIŞSA STOK KARTINDAN OTOMATİK ALANLARI DOLDURUYOR
                            if (Operators.CompareString(e.Value.ToString(), "", false) != 0)
                            {
                                // Tip comes from FATHARKODTIP, where an empty cell means enum
                                // value 1. It selects between the stock tables and the service
                                // table; any other code type leaves a typed code unsearched.
                                if ((Tip == Enums.Eta.KodTipi.Stok))
                                {
                                    if ((Baglan.State == ConnectionState.Open))
                                        Baglan.Close();
                                    Baglan.Open();
                                    var komut = new SqlCommand();
                                    komut.Connection = Baglan;
                                    SqlDataReader veri = null;
                                    // Islemler.Uygulama picks the table set. Catal searches
                                    // TBLSTSABIT through dbo.TRK on code plus name. Every other
                                    // value searches the company's STKKART with code and name
                                    // upper-cased, and the search text is upper-cased to match.
                                    if ((Islemler.Uygulama == Enums.Uygulama.Catal))
                                    {
                                        komut.CommandText = "SELECT COUNT(*) FROM TBLSTSABIT WITH(NOLOCK) WHERE dbo.TRK(STOK_KODU) + DBO.TRK(STOK_ADI)  LIKE '%' + @Ara + '%'";
                                        // Only the first '*' is turned into '%', and the query
                                        // wraps the text in '%'. So "AB*12" becomes the pattern
                                        // %AB%12% and matches any code plus name containing AB
                                        // followed later by 12.
                                        komut.Parameters.AddWithValue("@Ara", Strings.Replace(e.Value.ToString().Trim(), "*", "%", 1));
                                    }
                                    else
                                    {
                                        komut.CommandText = "select COUNT(*) from  " + Islemler.SirketName + "..STKKART WITH(NOLOCK) WHERE UPPER(STKKOD) + UPPER(STKCINSI) LIKE '%' + @Ara + '%'";
                                        komut.Parameters.AddWithValue("@Ara", Strings.Replace(e.Value.ToString().ToUpper().Trim(), "*", "%", 1));
                                    }

                                    // The count query and the fetch query share the same WHERE
                                    // clause and the same @Ara parameter, so when the count is 1,
                                    // TOP 1 returns exactly the row that was counted.
                                    int kayitSayisi = Conversions.ToInteger(komut.ExecuteScalar());
                                    if ((kayitSayisi == 1))
                                    {

                                        // SADECE BİR STOK VAR İSE
                                        if ((Islemler.Uygulama == Enums.Uygulama.Catal))
                                            komut.CommandText = "SELECT TOP 1  dbo.TRK(STOK_KODU) AS STKKOD FROM TBLSTSABIT WITH(NOLOCK) WHERE dbo.TRK(STOK_KODU) + DBO.TRK(STOK_ADI)  LIKE '%' + @Ara + '%'";
                                        else
                                        {
                                            // Outside Catal the code column is returned as stored,
                                            // while the count compared it upper-cased.
                                            komut.CommandText = "select top 1 STKKOD from  " + Islemler.SirketName + "..STKKART WITH(NOLOCK) WHERE UPPER(STKKOD) + UPPER(STKCINSI) LIKE '%' + @Ara + '%'";
                                        }

                                        veri = komut.ExecuteReader();
                                        // If the fetch returns no row, the connection is closed
                                        // and the cell stays as typed.
                                        if (veri.Read())
                                        {

                                            // VARSA OTOMATİK BİLGİLERİ DOLDURUYOR
                                            StkKod = veri["STKKOD"].ToString().Trim();
                                            veri.Close();
                                            if ((Baglan.State == ConnectionState.Open))
                                                Baglan.Close();
                                            StokGetir(StkKod);
                                        }
                                        else
                                        {
                                            veri.Close();
                                            if ((Baglan.State == ConnectionState.Open))
                                                Baglan.Close();
                                        }
                                    }
                                    else
                                    {

                                        // BİRDEN FAZLA KOD VAR İSE
                                        if ((Baglan.State == ConnectionState.Open))
                                            Baglan.Close();
                                        // With the Catal application, zero or several matches
                                        // leave the cell as typed. The follow-up lookups below run
                                        // only for the other table set.
                                        if ((Islemler.Uygulama == Enums.Uygulama.Catal))
                                        {
                                        }
                                        else
                                        {
                                            if ((Baglan.State == ConnectionState.Open))
                                                Baglan.Close();
                                            Baglan.Open();
                                            komut.Connection = Baglan;
                                            // The typed text is next tried as an exact barcode.
                                            // komut still carries @Ara from the count query; this
                                            // text does not reference it.
                                            komut.CommandText = "SELECT top 1 STKBARSTKKOD FROM " + Islemler.SirketName + "..STKBARKOD WITH(NOLOCK) WHERE STKBARKOD=@Kod";
                                            komut.Parameters.AddWithValue("@Kod", e.Value.ToString().Trim());
                                            veri = komut.ExecuteReader();
                                            if (veri.Read())
                                            {
                                                // HIZLI GİRİŞ
                                                GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARBARKOD", e.Value.ToString());
                                                // Quick entry sets the quantity to 1 without
                                                // re-entering, commits the row with
                                                // UpdateCurrentRow, and moves focus to the row
                                                // handle equal to RowCount with the stock code
                                                // editor open, so the next scan can be typed
                                                // straight into another row.
                                                if (checkHizliGiris.Checked == true)
                                                {
                                                    YanBekle = false;
                                                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARMIKTAR", 1);
                                                    YanBekle = true;
                                                    GridViewFaturaKalem.FocusedColumn = GridViewFaturaKalem.Columns["FATHARSTKKOD"];
                                                    GridViewFaturaKalem.ShowEditor();
                                                    GridViewFaturaKalem.UpdateCurrentRow();
                                                    GridViewFaturaKalem.FocusedRowHandle = GridViewFaturaKalem.RowCount;
                                                    GridViewFaturaKalem.FocusedColumn = GridViewFaturaKalem.Columns["FATHARSTKKOD"];
                                                    GridViewFaturaKalem.ShowEditor();
                                                }

                                                veri.Close();
                                            }
                                            else
                                            {
                                                veri.Close();
                                                // Not a barcode, so the same text is tried as a
                                                // special code of type ÖzelKod and then as a similar
                                                // code of type Benzerkodlar, reusing the @Kod
                                                // parameter. A hit is written into FATHAROZDESKOD or
                                                // FATHARBENZERKOD, whose own cases resolve it to a
                                                // stock code in the nested yantopla call.
                                                komut.CommandText = "select TOP 1 STKDETSKOD from " + Islemler.SirketName + "..STKDETAY WITH(NOLOCK) WHERE STKDETTIP='" + Conversions.ToString((int)Enums.Eta.StokDetayTip.ÖzelKod) + "' and STKDETBKOD=@Kod";
                                                veri = komut.ExecuteReader();
                                                if (veri.Read())
                                                {
                                                    veri.Close();

                                                    // VARSA, OTOMATİK BİLGİLERİ DOLDURUYOR
                                                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHAROZDESKOD", e.Value.ToString());
                                                }
                                                else
                                                {
                                                    veri.Close();
                                                    komut.CommandText = "select TOP 1 STKDETSKOD from " + Islemler.SirketName + "..STKDETAY WITH(NOLOCK) WHERE STKDETTIP='" + Conversions.ToString((int)Enums.Eta.StokDetayTip.Benzerkodlar) + "' and STKDETBKOD=@Kod";
                                                    veri = komut.ExecuteReader();
                                                    if (veri.Read())
                                                    {
                                                        veri.Close();

                                                        // VARSA, OTOMATİK BİLGİLERİ DOLDURUYOR
                                                        GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARBENZERKOD", e.Value.ToString());
                                                    }
                                                    else
                                                    {

                                                        // STOK KART GRİD FORMU
                                                        ObredexStokForms.FrmListStk _Frm = new ObredexStokForms.FrmListStk(true);
                                                        // No match anywhere: FrmListStk opens with the typed
                                                        // text in its search box, and the first selected
                                                        // result becomes the line's stock.
                                                        _Frm.txtAra.Text = e.Value.ToString().Trim();
                                                        if (_Frm.ShowDialog() == DialogResult.OK)
                                                            StokGetir(_Frm.Result[0].StkKod);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if ((Tip == Enums.Eta.KodTipi.Hizmet))
                                {
                                    // Service lines use the same count-then-fetch pattern on
                                    // HIZMET. Zero or several matches open FrmListStk directly
                                    // instead of trying other code tables.
                                    if ((Baglan.State == ConnectionState.Open))
                                        Baglan.Close();
                                    Baglan.Open();
                                    var komut = new SqlCommand();
                                    komut.Connection = Baglan;
                                    komut.CommandText = "select COUNT(*) from " + Islemler.SirketName + "..HIZMET WITH(NOLOCK) WHERE HIZKOD + HIZADI LIKE '%' + @Ara + '%'";
                                    // The service search uses the text as typed, replacing only
                                    // the first '*', so case matching follows the database
                                    // collation rather than explicit upper-casing.
                                    komut.Parameters.AddWithValue("@Ara", Strings.Replace(e.Value.ToString().Trim(), "*", "%", 1));
                                    int kayitSayisi = Conversions.ToInteger(komut.ExecuteScalar());
                                    if ((kayitSayisi == 1))
                                    {

                                        // SADECE BİR HİZMET VAR İSE
                                        komut.CommandText = "select top 1 HIZKOD from " + Islemler.SirketName + "..HIZMET WITH(NOLOCK) WHERE HIZKOD + HIZADI LIKE '%' + @Ara + '%'";
                                        var veri = komut.ExecuteReader();
                                        if (veri.Read())
                                        {

                                            // VARSA OTOMATİK BİLGİLERİ DOLDURUYOR
                                            StkKod = veri["HIZKOD"].ToString().Trim();
                                            veri.Close();
                                            if ((Baglan.State == ConnectionState.Open))
                                                Baglan.Close();
                                            StokGetir(StkKod);
                                        }
                                        else
                                        {
                                            veri.Close();
                                            if ((Baglan.State == ConnectionState.Open))
                                                Baglan.Close();
                                        }
                                    }
                                    else
                                    {

                                        // HİZMETTEN BİRDEN FAZLA KOD VAR İSE

                                        // STOK KART GRİD FORMU
                                        if ((Baglan.State == ConnectionState.Open))
                                            Baglan.Close();
                                        // The service fallback opens the stock picker without any
                                        // search text. A choice is loaded through StokGetir like a
                                        // stock code.
                                        ObredexStokForms.FrmListStk _Frm = new ObredexStokForms.FrmListStk(true);
                                        if (_Frm.ShowDialog() == DialogResult.OK)
                                            StokGetir(_Frm.Result[0].StkKod);
                                    }
                                }
                            }
                            break;
                        }

                    // A price type calls FiyatGetir only outside Catal, only for stock lines and
                    // only when both the price type and the row's stock code are non-empty.
                    // Afterwards Fiyat is read again from the row so the local follows the price
                    // cell.
                    case "FATHARFIYTIP":
                        {
                            // FİYAT TİPİ TEXTBOX A BİŞEY YAZILMIŞSA FİYAT MODÜLÜNE UĞRAYARAK OTOMATİK FİYAT DOLDURUYOR
                            if (Islemler.Uygulama == Enums.Uygulama.Catal)
                            {
                            }
                            else if (Operators.CompareString(e.Value.ToString(), "", false) != 0 & Operators.CompareString(StkKod, "", false) != 0)
                            {
                                if ((Tip == Enums.Eta.KodTipi.Stok))
                                {
                                    FiyatGetir(e.Value.ToString().Trim(), StkKod);
                                    Fiyat = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARFIYAT").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARFIYAT").ToString().Trim());
                                }
                            }

                            break;
                        }

                    // A barcode edit looks up its stock code in STKBARKOD and loads it through
                    // StokGetir. Without a match, FrmListStkBarkod opens and the chosen barcode is
                    // written into the same cell, which with YanBekle true runs this case again
                    // for the chosen barcode.
                    case "FATHARBARKOD":
                        {
                            // BARKOD İÇERİĞİNE BİŞEY YAZILMIŞSA STOK KARTININDAN   OTOMATİK ALANLARI DOLDURUYOR
                            if ((Baglan.State == ConnectionState.Open))
                                Baglan.Close();
                            Baglan.Open();
                            var komut = new SqlCommand();
                            komut.Connection = Baglan;
                            SqlDataReader veri = null;
                            komut.CommandText = "select TOP 1 STKBARSTKKOD from  " + Islemler.SirketName + "..STKBARKOD WHERE STKBARKOD=@Kod";
                            // The barcode must match exactly after trimming; no wildcard
                            // replacement is applied here.
                            komut.Parameters.AddWithValue("@Kod", e.Value.ToString().Trim());
                            veri = komut.ExecuteReader();
                            if (veri.Read())
                            {

                                // VARSA, OTOMATİK BİLGİLERİ DOLDURUYOR
                                StkKod = veri["STKBARSTKKOD"].ToString().Trim();
                                veri.Close();
                                StokGetir(StkKod);
                            }
                            else
                            {
                                veri.Close();

                                // STOK KART GRİD FORMU
                                ObredexStokForms.FrmListStkBarkod _Frm = new ObredexStokForms.FrmListStkBarkod(true);
                                if (_Frm.ShowDialog() == DialogResult.OK)
                                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, e.Column, _Frm.Result[0].BarkodKod);
                            }

                            break;
                        }

                    // Special codes follow the same pattern: STKDETAY rows of type ÖzelKod map the
                    // typed code to a stock code. FrmListStkDet for that type is the fallback
                    // picker, and its choice is written back into the cell.
                    case "FATHAROZDESKOD":
                        {
                            // ÖZEL DESTE KODU İÇERİĞİNE BİŞEY YAZILMIŞSA STOK KARTININDAN   OTOMATİK ALANLARI DOLDURUYOR
                            if ((Baglan.State == ConnectionState.Open))
                                Baglan.Close();
                            Baglan.Open();
                            var komut = new SqlCommand();
                            komut.Connection = Baglan;
                            SqlDataReader veri = null;
                            komut.CommandText = "select TOP 1 STKDETSKOD from  " + Islemler.SirketName + "..STKDETAY WITH(NOLOCK) WHERE STKDETTIP='" + Conversions.ToString((int)Enums.Eta.StokDetayTip.ÖzelKod) + "' and STKDETBKOD=@Kod";
                            komut.Parameters.AddWithValue("@Kod", e.Value.ToString().Trim());
                            veri = komut.ExecuteReader();
                            if (veri.Read())
                            {
                                StkKod = veri["STKDETSKOD"].ToString().Trim();
                                veri.Close();
                                StokGetir(StkKod);
                            }
                            else
                            {

                                // STOK KART GRİD FORMU
                                veri.Close();
                                ObredexStokForms.FrmListStkDet _Frm = new ObredexStokForms.FrmListStkDet(Enums.Eta.StokDetayTip.ÖzelKod, true);
                                if (_Frm.ShowDialog() == DialogResult.OK)
                                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, e.Column, _Frm.Result[0].DetayKod);
                            }

                            break;
                        }

                    // As above, for detail rows of type Benzerkodlar.
                    case "FATHARBENZERKOD":
                        {
                            // BENZER DESTE KODU İÇERİĞİNE BİŞEY YAZILMIŞSA STOK KARTININDAN   OTOMATİK ALANLARI DOLDURUYOR
                            if ((Baglan.State == ConnectionState.Open))
                                Baglan.Close();
                            Baglan.Open();
                            var komut = new SqlCommand();
                            komut.Connection = Baglan;
                            SqlDataReader veri = null;
                            komut.CommandText = "select TOP 1 STKDETSKOD from  " + Islemler.SirketName + "..STKDETAY WITH(NOLOCK) WHERE STKDETTIP='" + Conversions.ToString((int)Enums.Eta.StokDetayTip.Benzerkodlar) + "' and STKDETBKOD=@Kod";
                            komut.Parameters.AddWithValue("@Kod", e.Value.ToString().Trim());
                            veri = komut.ExecuteReader();
                            if (veri.Read())
                            {
                                StkKod = veri["STKDETSKOD"].ToString().Trim();
                                veri.Close();
                                StokGetir(StkKod);
                            }
                            else
                            {

                                // STOK KART GRİD FORMU
                                veri.Close();
                                ObredexStokForms.FrmListStkDet _Frm = new ObredexStokForms.FrmListStkDet(Enums.Eta.StokDetayTip.Benzerkodlar, true);
                                if (_Frm.ShowDialog() == DialogResult.OK)
                                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, e.Column, _Frm.Result[0].DetayKod);
                            }

                            break;
                        }

                    // For stock lines with a code, MiktarConvert treats the quantity as the first
                    // unit and returns three unit quantities, written back with YanBekle off.
                    // Miktar was read from the row before the switch, so it already holds the new
                    // value.
                    case "FATHARMIKTAR":
                        {
                            if (Operators.CompareString(e.Value.ToString(), "", false) != 0 & Operators.CompareString(StkKod, "", false) != 0)
                            {
                                if ((Tip == Enums.Eta.KodTipi.Stok))
                                {
                                    var HsMiktar = new ObredexCommon.Obredex.Calculate.Hesapla();
                                    var HslMiktr = new ObredexCommon.Obredex.Calculate.Hesapla.Miktars();
                                    // Besides the quantity and stock code, MiktarConvert receives
                                    // the shared Islemler.Command.
                                    HslMiktr = HsMiktar.MiktarConvert(ObredexCommon.Obredex.Calculate.Hesapla.MiktarType.Miktar1, Miktar, StkKod, Islemler.Command);
                                    YanBekle = false;
                                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARMIKTAR", HslMiktr.Miktar);
                                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARMIKTAR2", HslMiktr.Miktar2);
                                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARMIKTAR3", HslMiktr.Miktar3);
                                    YanBekle = true;
                                }
                            }

                            // The local quantity follows the typed value, with empty meaning 0. It
                            // is replaced by the row value before the arithmetic below.
                            Miktar = Operators.CompareString(e.Value.ToString(), "", false) == 0 ? 0m : Conversions.ToDecimal(e.Value.ToString());
                            break;
                        }

                    // A new rate sets the price to currency price times the new rate, e.g. 2.5 ×
                    // 30 = 75, and the amount to quantity times price with two decimals, e.g. 4 ×
                    // 75 = "300.00". The check uses DovizKur and DovizFiyat read before the
                    // switch, so it needs a currency code and both values non-zero in the row.
                    case "FATHARDOVKUR":
                        {
                            decimal DkrlSetDeger;

                            // DKR SET
                            DkrlSetDeger = e.Value.ToString().Length == 0 ? 0m : Conversions.ToDecimal(e.Value.ToString());

                            // DÖVİZ KODU BOŞ DEĞİL, KUR VE DÖVİZ FİYATI 0 DEĞİLSE
                            if (Operators.CompareString(DovKod, "", false) != 0 & DovizKur != 0 & DovizFiyat != 0)
                            {
                                Fiyat = decimal.Multiply(DovizFiyat, DkrlSetDeger);
                                // These writes run with YanBekle true, so each one runs yantopla
                                // again, for FATHARFIYAT and then for FATHARTUTAR.
                                GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARFIYAT", Fiyat);
                                GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARTUTAR", decimal.Multiply(Miktar, Fiyat).ToString("N2"));
                            }

                            break;
                        }

                    // Mirrors the rate case: the new currency price times the row's rate gives the
                    // price, e.g. 30 × 2.5 = 75, under the same three conditions.
                    case "FATHARDOVFIYAT":
                        {
                            decimal DvzFiyatDeger;

                            // DÖVİZ FİYAT
                            DvzFiyatDeger = e.Value.ToString().Length == 0 ? 0m : Conversions.ToDecimal(e.Value.ToString());

                            // DÖVİZ KODU BOŞ DEĞİL, KUR VE DÖVİZ FİYATI 0 DEĞİLSE
                            if (Operators.CompareString(DovKod, "", false) != 0 & DovizKur != 0 & DovizFiyat != 0)
                            {
                                Fiyat = decimal.Multiply(DovizKur, DvzFiyatDeger);
                                GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARFIYAT", Fiyat);
                                GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARTUTAR", decimal.Multiply(Miktar, Fiyat).ToString("N2"));
                            }

                            break;
                        }

                    // The price and discount cases only update locals, and only for a non-empty
                    // value. The locals are read again from the row before any arithmetic, so the
                    // stored cells decide the result.
                    case "FATHARFIYAT":
                        {
                            // FİYAT KONTROL
                            if (Operators.CompareString(e.Value.ToString(), "", false) != 0)
                                Fiyat = Operators.CompareString(e.Value.ToString(), "", false) == 0 ? 0m : Conversions.ToDecimal(e.Value.ToString());
                            break;
                        }

                    case "FATHARISKYUZ1":
                        {
                            // İSKONTO 1 KONTROL
                            if (Operators.CompareString(e.Value.ToString(), "", false) != 0)
                                IskYuz1 = Operators.CompareString(e.Value.ToString(), "", false) == 0 ? 0m : Conversions.ToDecimal(e.Value.ToString());
                            break;
                        }

                    case "FATHARISKYUZ2":
                        {
                            // İSKONTO 2 KONTROL
                            if (Operators.CompareString(e.Value.ToString(), "", false) != 0)
                                IskYuz2 = Operators.CompareString(e.Value.ToString(), "", false) == 0 ? 0m : Conversions.ToDecimal(e.Value.ToString());
                            break;
                        }

                    case "FATHARISKYUZ3":
                        {
                            // İSKONTO 3 KONTROL
                            if (Operators.CompareString(e.Value.ToString(), "", false) != 0)
                                IskYuz3 = Operators.CompareString(e.Value.ToString(), "", false) == 0 ? 0m : Conversions.ToDecimal(e.Value.ToString());
                            break;
                        }

                    case "FATHARISKYUZ4":
                        {
                            // İSKONTO 4 KONTROL
                            if (Operators.CompareString(e.Value.ToString(), "", false) != 0)
                                IskYuz4 = Operators.CompareString(e.Value.ToString(), "", false) == 0 ? 0m : Conversions.ToDecimal(e.Value.ToString());
                            break;
                        }

                    case "FATHARISKYUZ5":
                        {
                            // İSKONTO 5 KONTROL
                            if (Operators.CompareString(e.Value.ToString(), "", false) != 0)
                                IskYuz5 = Operators.CompareString(e.Value.ToString(), "", false) == 0 ? 0m : Conversions.ToDecimal(e.Value.ToString());
                            break;
                        }

                    // An amount edit back-computes the unit price as amount divided by quantity,
                    // e.g. 300 / 4 = 75 written as "75.00". A quantity of 0 makes decimal.Divide
                    // throw, which ends in the catch block. The price write runs with YanBekle
                    // true and so recalculates the line again.
                    case "FATHARTUTAR":
                        {
                            decimal TTTutar;

                            // TUTAR
                            TTTutar = e.Value.ToString().Length == 0 ? 0m : Conversions.ToDecimal(e.Value.ToString());
                            Fiyat = decimal.Divide(TTTutar, Miktar);
                            GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARFIYAT", Fiyat.ToString("N2"));
                            break;
                        }

                    // The currency amount is handled the same way: it is divided by quantity and
                    // written to the currency price with five decimals, e.g. 100 / 3 = "33.33333".
                    case "FATHARDOVTUTAR":
                        {
                            decimal TTDovizTutar;

                            // DÖVİZ TUTAR
                            TTDovizTutar = e.Value.ToString().Length == 0 ? 0m : Conversions.ToDecimal(e.Value.ToString());
                            DovizFiyat = decimal.Divide(TTDovizTutar, Miktar);
                            GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARDOVFIYAT", DovizFiyat.ToString("N5"));
                            break;
                        }

                    // The currency code is read back from the row. USD and EURO take the selling
                    // rate from DovizKurlari.Detay(), and an empty code leaves the rate untouched.
                    // The rate write runs the FATHARDOVKUR case in a nested call.
                    case "FATHARDOVKOD":
                        {
                            // DÖVİZ KODU ARAMASI BOŞ OLURSA ORANININ 0 OLMASI İÇİN
                            string DovKd;
                            DovKd = Conversions.ToString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARDOVKOD"));
                            if (Operators.CompareString(DovKd, "", false) != 0)
                            {
                                var DvKr = new ObredexCommon.Obredex.Views.DovizKurlari();
                                switch (DovKd ?? "")
                                {
                                    case "USD":
                                        {
                                            GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARDOVKUR", DvKr.Detay().UsdSatis);
                                            break;
                                        }

                                    case "EURO":
                                        {
                                            GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARDOVKUR", DvKr.Detay().EuroSatis);
                                            break;
                                        }

                                    default:
                                        {
                                            // Any other non-empty code, including a lower-case
                                            // spelling, gets a rate of 0, because the switch
                                            // compares the text exactly.
                                            GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARDOVKUR", 0m);
                                            break;
                                        }
                                }
                            }

                            break;
                        }

                    default:
                        {
                            break;
                        }
                }
                // A row without a rate takes the header rate when that is not 0. YanBekle is true
                // during this write, so the FATHARDOVKUR case runs for the copied rate before this
                // call continues.
                if (decimal.Compare(DovizKur, decimal.Zero) == 0)
                {
                    if (Operators.ConditionalCompareObjectEqual(txtFatFisDOVKUR.EditValue, 0, false))
                    {
                    }
                    else
                    {
                        YanBekle = true;
                        DovizKur = Conversions.ToDecimal(txtFatFisDOVKUR.EditValue);
                        GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARDOVKUR", Conversions.ToDecimal(txtFatFisDOVKUR.EditValue));
                        YanBekle = false;
                    }
                }

                // The currency code and type are read again because the branch or nested calls may
                // have set them. Each empty one is copied from the matching header field with
                // YanBekle off.
                DovKod = GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARDOVKOD").ToString().Trim();
                if ((DovKod ?? "") == "")
                {
                    if (Operators.CompareString(txtFatFisDOVKOD.Text, "", false) == 0)
                    {
                    }
                    else
                    {
                        YanBekle = false;
                        DovKod = txtFatFisDOVKOD.Text;
                        GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARDOVKOD", txtFatFisDOVKOD.Text);
                        YanBekle = true;
                    }
                }

                DovTur = GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARDOVTUR").ToString().Trim();
                if ((DovTur ?? "") == "")
                {
                    if (Operators.CompareString(txtFatFisDOVTUR.Text, "", false) == 0)
                    {
                    }
                    else
                    {
                        YanBekle = false;
                        DovTur = txtFatFisDOVTUR.Text;
                        GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARDOVTUR", txtFatFisDOVTUR.Text);
                        YanBekle = true;
                    }
                }

                // The depot comes from txtFatFisANADEPO trimmed, whereas the currency fields are
                // copied as typed.
                DepoKod = GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARDEPOKOD").ToString().Trim();
                if ((DepoKod ?? "") == "")
                {
                    if (Operators.CompareString(txtFatFisANADEPO.Text, "", false) == 0)
                    {
                    }
                    else
                    {
                        YanBekle = false;
                        DepoKod = txtFatFisANADEPO.Text.Trim();
                        GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARDEPOKOD", txtFatFisANADEPO.Text.Trim());
                        YanBekle = true;
                    }
                }


                // --VADE TARİHİ ATAMASI
                if (Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARVADETAR").ToString().Trim(), "", false) == 0)
                {
                    // An empty due date takes the header due date, written with YanBekle off. A
                    // null header date leaves the cell empty.
                    if (txtFatFisVadeTar.EditValue is null)
                    {
                    }
                    else
                    {
                        YanBekle = false;
                        GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARVADETAR", RuntimeHelpers.GetObjectValue(txtFatFisVadeTar.EditValue));
                    }
                }

                // YENİDEN DEĞERLERİ ALIYOR
                YanBekle = false;
                // From here on the line is recomputed from the row's stored values, not from the
                // edited value, so every branch above ends in the same arithmetic.
                IskYuz1 = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ1").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ1").ToString().Trim());
                IskYuz2 = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ2").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ2").ToString().Trim());
                IskYuz3 = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ3").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ3").ToString().Trim());
                IskYuz4 = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ4").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ4").ToString().Trim());
                IskYuz5 = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ5").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARISKYUZ5").ToString().Trim());
                YanBekle = true;
                // Unlike the first read, an empty quantity now counts as 0, which makes every
                // amount below 0.
                Miktar = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARMIKTAR").ToString().Trim(), "", false) == 0 | GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARMIKTAR").ToString().Trim() is null ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARMIKTAR").ToString().Trim());
                // Price and currency price are read again, since the amount, rate, price-type and
                // currency-amount paths may have written them.
                Fiyat = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARFIYAT").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARFIYAT").ToString().Trim());
                DovizFiyat = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARDOVFIYAT").ToString().Trim(), "", false) == 0 ? 0m : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(e.RowHandle, "FATHARDOVFIYAT").ToString().Trim());
                // Gross amount before discounts, used as the base of the discount cascade.
                Tutar = decimal.Multiply(Miktar, Fiyat);

                // 1. İSKONTO
                if (decimal.Compare(IskYuz1, decimal.Zero) != 0)
                {
                    // Each discount applies to what remains after the earlier ones and is rounded
                    // to two decimals away from zero. With a gross of 1000 and rates of 10, 5 and
                    // 2 percent, the steps give 100.00, then (1000 − 100) × 5 / 100 = 45.00, then
                    // (1000 − 145) × 2 / 100 = 17.10.
                    IskTutar1 = Math.Round(decimal.Divide(decimal.Multiply(Tutar, IskYuz1), 100m), 2, MidpointRounding.AwayFromZero);
                    YanBekle = false;
                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARISKYTUT1", IskTutar1);
                    YanBekle = true;
                }
                else
                {
                    YanBekle = false;
                    // A zero percentage writes 0 to its amount cell and leaves the local at 0, so
                    // it adds nothing to later steps.
                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARISKYTUT1", 0);
                    YanBekle = true;
                }

                // 2. İSKONTO
                if (decimal.Compare(IskYuz2, decimal.Zero) != 0)
                {
                    IskTutar2 = Math.Round(decimal.Divide(decimal.Multiply(decimal.Subtract(Tutar, IskTutar1), IskYuz2), 100m), 2, MidpointRounding.AwayFromZero);
                    YanBekle = false;
                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARISKYTUT2", IskTutar2);
                    YanBekle = true;
                }
                else
                {
                    YanBekle = false;
                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARISKYTUT2", 0);
                    YanBekle = true;
                }

                // 3. İSKONTO
                if (decimal.Compare(IskYuz3, decimal.Zero) != 0)
                {
                    IskTutar3 = Math.Round(decimal.Divide(decimal.Multiply(decimal.Subtract(Tutar, decimal.Add(IskTutar1, IskTutar2)), IskYuz3), 100m), 2, MidpointRounding.AwayFromZero);
                    YanBekle = false;
                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARISKYTUT3", IskTutar3);
                    YanBekle = true;
                }
                else
                {
                    YanBekle = false;
                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARISKYTUT3", 0);
                    YanBekle = true;
                }

                // 4. İSKONTO
                if (decimal.Compare(IskYuz4, decimal.Zero) != 0)
                {
                    // Each later step subtracts the sum of all earlier amounts, so reordering the
                    // percentages changes the result only through rounding.
                    IskTutar4 = Math.Round(decimal.Divide(decimal.Multiply(decimal.Subtract(Tutar, decimal.Add(decimal.Add(IskTutar1, IskTutar2), IskTutar3)), IskYuz4), 100m), 2, MidpointRounding.AwayFromZero);
                    YanBekle = false;
                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARISKYTUT4", IskTutar4);
                    YanBekle = true;
                }
                else
                {
                    YanBekle = false;
                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARISKYTUT4", 0);
                    YanBekle = true;
                }

                // 5. İSKONTO
                if (decimal.Compare(IskYuz5, decimal.Zero) != 0)
                {
                    // With the example above and 0 for steps four and five, the summed discount
                    // below is 100.00 + 45.00 + 17.10 = 162.10.
                    IskTutar5 = Math.Round(decimal.Divide(decimal.Multiply(decimal.Subtract(Tutar, decimal.Add(decimal.Add(decimal.Add(IskTutar1, IskTutar2), IskTutar3), IskTutar4)), IskYuz5), 100m), 2, MidpointRounding.AwayFromZero);
                    YanBekle = false;
                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARISKYTUT5", IskTutar5);
                    YanBekle = true;
                }
                else
                {
                    YanBekle = false;
                    GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARISKYTUT5", 0);
                    YanBekle = true;
                }

                // TOPLAM İSKONTO
                IskTutarToplam = decimal.Add(decimal.Add(decimal.Add(decimal.Add(IskTutar1, IskTutar2), IskTutar3), IskTutar4), IskTutar5);


                // FİYAT HESAPLAMALARI
                Tutar = decimal.Multiply(Miktar, Fiyat);
                DovizTutar = decimal.Multiply(Miktar, DovizFiyat);
                var tTop = new ObredexCommon.Obredex.Calculate.Toplamlar();
                // Toplamlar.Calculate gets the price, the quantity, the five discount percentages,
                // the VAT percentage read at the start and the header's VAT-inclusive checkbox.
                // The ÖTV and tevkifat percentages are fixed at 0. Its result supplies the net
                // price, net amount, amount, VAT, tax bases and total discount written below.
                var vRsl = tTop.Calculate(new ObredexCommon.Obredex.Calculate.Toplamlar.Values() { Fiyat = Fiyat, IskYuz1 = IskYuz1, IskYuz2 = IskYuz2, IskYuz3 = IskYuz3, KdvYuz = KdvYuz, Miktar = Miktar, KdvDahil = txtFatFisKdvDahilFlag.Checked, IskYuz4 = IskYuz4, IskYuz5 = IskYuz5, OtvYuz = 0m, TevkifatYuz = 0 });
                // The currency amount is quantity times currency price rounded to five decimals
                // through the N5 string, e.g. 3 × 33.33333 = 99.99999.
                DovizTutar = Conversions.ToDecimal(decimal.Multiply(Miktar, DovizFiyat).ToString("N5"));

                // ALANLARIN ATANMASI İÇİN YEREL DEĞİŞKEN BİLGİLERİ
                YanBekle = false;
                // All results are written with YanBekle off, so none of these writes starts
                // another recalculation.
                GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARNETFIYAT", vRsl.NetFiyat);
                GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARNETTUTAR", vRsl.NetTutar);
                // FATHARTUTAR is overwritten with the calculator's amount, so a typed amount is
                // kept only through the price derived from it.
                GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARTUTAR", vRsl.Tutar);
                GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARKDVTUTAR", vRsl.KdvTutari);
                GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARKDVMATRAH", vRsl.KdvMatrahi);
                GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHAROTVMATRAH", vRsl.OtvMatrahi);
                GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHAROTVTUTAR", vRsl.OtvTutari);
                // FATHARINDTOP takes the calculator's total discount, not the locally summed
                // IskTutarToplam.
                GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARINDTOP", vRsl.ToplamIskonto);
                GridViewFaturaKalem.SetRowCellValue(e.RowHandle, "FATHARDOVTUTAR", DovizTutar);
                // Fatura_alttoplam runs only after the row holds its final values, as it also does
                // after a paste.
                Fatura_alttoplam();
            }
            catch (Exception ex)
            {
                // YanBekle is set back to true so that a failure after a write with the flag off
                // does not stop later edits from being recalculated.
                YanBekle = true;
                Msg.Hata(ex);
            }
        }
    }
}
