/*
 * Saves the invoice on the form to the database. It checks the header fields against the company
 * database over the form's shared connection Baglan, checks each grid line, and reads the invoice
 * slip type to get the stock slip type and the numbering format. It then builds the FATHAR line
 * models and one FATFIS header in the form-level lists Hareket and Fis and hands them to
 * ManageFatura.CreateFatura inside a transaction. After that it links any source delivery notes,
 * records the user detail and writes the returned reference numbers back into the form. The order
 * matters: every check and the document-number reservation run before BeginTransaction, and the
 * models are built only after all checks pass.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ObredexCommon;
using ObredexCommon.Obredex;
using ObredexCommon.Obredex.Data;
using ObredexCommon.Obredex.Data.Eta.Manage;
using ObredexCommon.Obredex.Data.Eta.Models;
using Enums = ObredexCommon.Obredex.Enums;
using Params = ObredexCommon.Obredex.Params;

namespace PriveVio
{
    public partial class FrmFatura
    {
        /// <summary>
        /// Saves the invoice on the form. It validates the header, then each grid line, then
        /// reserves a document number, can open the collection dialog, and writes header and lines
        /// in one transaction. Any check that fails shows a message, moves focus to the field at
        /// fault and returns without writing anything.
        /// </summary>
        private void btnKaydet_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Any exception thrown during the checks, such as a failed text-to-number conversion,
            // is caught by the outer catch at the end of the method and reported through Msg.Hata.
            // The document-number counter update also runs inside this outer try.
            try
            {
                // Taking the focus off every row ends any cell edit in progress, so
                // GetRowCellValue below reads the value the user just typed. Clearing the find and
                // column filters matters because DataRowCount and the row handles
                // 0..DataRowCount-1 used by both loops cover only the rows that pass the active
                // filter. Without clearing them, filtered-out lines would be neither checked nor
                // saved.
                this.GridViewFaturaKalem.FocusedRowHandle = -1;
                this.GridViewFaturaKalem.ClearFindFilter();
                this.GridViewFaturaKalem.ClearColumnsFilter();
                // The first visible column and the grid itself are focused last, so keyboard focus
                // stays inside the grid while the checks run.
                this.GridViewFaturaKalem.FocusedColumn = this.GridViewFaturaKalem.VisibleColumns[0];
                this.GridViewFaturaKalem.Focus();
                // A refNo of 0 marks a new record. The value goes into both the line and header
                // models as their reference number. stkRefNo is filled from the form only when an
                // existing invoice is edited.
                int refNo = 0;
                int stkRefNo = 0;

                // An empty document number tells the later numbering step to reserve one from the
                // EVRAKNO counter. A number typed by the user is kept as it is.
                string evrakNo = txtFatFisEvrakNo.Text.Trim();

                // Set from FATFTSTKFTNO when the invoice slip type is read. A value of 0 means the
                // slip type names no stock slip type.
                int stkfistipi = 0;
                // The cancelled-invoice check runs before any permission check, so a cancelled
                // record is refused even for users who hold the "change" permission.
                if (txtFatFisIptalFlag.Checked)
                {
                    Msg.Mesaj("İptal Edilmiş Fatura Üzerinde Değişiklik Yapılamaz ...", true);
                    return;
                }

                // A reference number of 0 or empty means a new invoice, which needs the "new"
                // permission. Otherwise it is an edit, which needs the "change" permission and a
                // security level no lower than the user's.
                if ((txtFatFisFATREFNO.Text == "0") | (txtFatFisFATREFNO.Text.Trim() == ""))
                {
                    // A new invoice keeps refNo at 0. The header and every line are built with
                    // this value.
                    refNo = 0;
                    // Yetki.Fatura returning false ends the save with nothing written. The empty
                    // branch only means the save continues.
                    if (Yetki.Fatura(ObredexCommon.Obredex.Yetki.Fatura.Yeni, true))
                    {
                    }
                    else
                    {
                        return;
                    }

                    // A new record without a level is given the current user's level. On later
                    // edits, the level check below compares against this field. The header itself
                    // is always saved with Islemler.KulSevNo.
                    if (txtFatFisSEVNO.Text.Trim() == "")
                        txtFatFisSEVNO.Text = Islemler.KulSevNo.ToString();
                }
                else
                {
                    // The reference number is parsed from the text. Non-numeric text throws, and
                    // the outer catch reports it.
                    refNo = Conversions.ToInteger(txtFatFisFATREFNO.Text.Trim());
                    // An empty or "0" stock reference leaves stkRefNo at 0. Otherwise the stored
                    // stock slip reference is taken over.
                    if (txtFatFisSTKREFNO.Text.Trim() == "" | txtFatFisSTKREFNO.Text.Trim() == "0")
                    {
                    }
                    else
                    {
                        stkRefNo = Conversions.ToInteger(txtFatFisSTKREFNO.Text.Trim());
                    }

                    // Editing needs the "change" permission. If Yetki.Fatura returns false, the
                    // method returns before any database access.
                    if (Yetki.Fatura(ObredexCommon.Obredex.Yetki.Fatura.Degistir, true))
                    {
                    }
                    else
                    {
                        return;
                    }

                    // A record saved at a lower level than the current user's cannot be changed by
                    // that user.
                    if (Conversions.ToInteger(txtFatFisSEVNO.Text.Trim()) < Islemler.KulSevNo)
                    {
                        // For example, a record stored with level 2 and a user at level 4 give 2 <
                        // 4, so the save stops. A stored level of 4 or higher lets this user
                        // through.
                        Msg.Mesaj(Msg.Seviye, true);
                        return;
                    }
                }

                {
                    // This one command object is reused for every lookup, the counter update, the
                    // delivery-note updates and the user detail record. That is why Parameters is
                    // cleared before each parameterised query, so values from the previous query
                    // do not remain.
                    var komut = new SqlCommand();
                    komut.Connection = Baglan;
                    // The form's source module is compared with the invoice module. Any other
                    // source needs an explicit OK before the save goes on.
                    if (Conversions.ToInteger(txtFatFisKAYNAK.EditValue) != (int)Enums.Moduller.Fatura)
                        if (Msg.Sor("Kaynak Modül Fatura Değil \r\nYinede Kayıt İşlemine Devam Etmek İstediğinizden Emin Misiniz ...", false) == DialogResult.OK)
                        {
                        }
                        else
                        {
                            return;
                        }

                    // Focus is taken off the grid rows and the column filters are cleared again
                    // after the confirmation dialog, so every row is visible before the line
                    // checks read the grid.
                    this.GridViewFaturaKalem.FocusedRowHandle = -1;
                    this.GridViewFaturaKalem.ClearColumnsFilter();
                    // Closing and reopening gives a fresh connection state for the lookups and the
                    // transaction below.
                    if (Baglan.State == ConnectionState.Open)
                        Baglan.Close();
                    // From here on, each early return closes the connection itself before leaving,
                    // on most paths.
                    Baglan.Open();
                    // A customer code is required. The user is taken to the slip-information tab
                    // with the cursor in the customer field.
                    if (txtFatFisCarKod.Text.Trim() == "")
                    {
                        Msg.Mesaj("Lütfen Cari Seçiniz ...", true);
                        this.XtraTabControl1.SelectedTabPage = this.XtraTabFisBilgileri;
                        this.txtFatFisCarKod.Focus();
                        if (Baglan.State == ConnectionState.Open)
                            Baglan.Close();
                        return;
                    }

                    // One reader variable serves every lookup. Each reader is closed before the
                    // next ExecuteReader, because a SqlConnection without multiple active result
                    // sets allows only one open data reader at a time.
                    var Reader = default(SqlDataReader);
                    // The customer must exist within the CariKisit restriction. Status 0 blocks
                    // the save, 2 needs confirmation, and a blacklisted customer blocks it. A
                    // warning text is shown but does not stop the save.
                    komut.CommandText = "Select top 1 CARKOD, CARUNVAN, CARCALFLAG, CARKARALISTEFLAG, CARUYARI FROM " + Islemler.SirketName + "..CARKART With(NOLOCK) WHERE 1=1 " + CariKisit.Sorgu() + " AND CARKOD=@CARKOD";
                    komut.Parameters.Clear();
                    komut.Parameters.AddWithValue("@CARKOD", txtFatFisCarKod.Text.Trim());
                    Reader = komut.ExecuteReader();
                    if (Reader.Read())
                    {
                        // Status values are compared as trimmed strings, so a numeric 0 read from
                        // the column still matches "0".
                        if (Reader["CARCALFLAG"].ToString().Trim() == "0")
                        {
                            Msg.Mesaj("Seçmiş Olduğunuz Cari Kart Çalışma Durumu Kapalı Olarak Belirtilmiş ...", true);
                            this.XtraTabControl1.SelectedTabPage = this.XtraTabFisBilgileri;
                            this.txtFatFisCarKod.Focus();
                            if (Baglan.State == ConnectionState.Open)
                                Baglan.Close();
                            return;
                        }

                        // Only an OK on this confirmation lets the save continue. Any other answer
                        // closes the connection and stops.
                        if (Reader["CARCALFLAG"].ToString().Trim() == "2")
                            if (Msg.Sor("Seçmiş Olduğunuz Cari Kart İzne Bağlı Olarak Çalışmaktadır ...", true) == DialogResult.OK)
                            {
                            }
                            else
                            {
                                if (Baglan.State == ConnectionState.Open)
                                    Baglan.Close();
                                return;
                            }

                        // A blacklist flag of "1" blocks the save. The focus handling is the same
                        // as for a closed customer card.
                        if (Reader["CARKARALISTEFLAG"].ToString().Trim() == "1")
                        {
                            Msg.Mesaj("Seçmiş Olduğunu Cari Kart Kara Liste Olarak İşaretlenmiş ...", true);
                            this.XtraTabControl1.SelectedTabPage = this.XtraTabFisBilgileri;
                            this.txtFatFisCarKod.Focus();
                            if (Baglan.State == ConnectionState.Open)
                                Baglan.Close();
                            return;
                        }

                        if (Reader["CARUYARI"].ToString().Trim() != "")
                            Msg.Mesaj(Reader["CARUYARI"].ToString().Trim(), false);
                        Reader.Close();
                    }
                    else
                    {
                        // No matching row means the code is missing or is excluded by the
                        // CariKisit restriction. The reader is closed before the message so the
                        // connection can be closed.
                        Reader.Close();
                        if (Baglan.State == ConnectionState.Open)
                            Baglan.Close();
                        Msg.Mesaj("Seçmiş Olduğunuz Cari Kart Listede Kayıtlı Değil ...", true);
                        this.XtraTabControl1.SelectedTabPage = this.XtraTabFisBilgileri;
                        this.txtFatFisCarKod.Focus();
                        return;
                    }

                    // The invoice date must fall in an open period for the invoice module.
                    if (Params.Controls.DonemKontrol(Conversions.ToDate(txtFatFisTAR.EditValue), Enums.Moduller.Fatura))
                    {
                    }
                    else
                    {
                        // DonemKontrol returning false stops the save here, with the connection
                        // still open.
                        return;
                    }

                    // The three special-code requirements are checked in order, 1 to 3, and each
                    // is active only when its parameter equals 1. The first empty required code
                    // stops the save and opens the extra-information tab.
                    if (Params.ParamList.Fatura.GFisOzelKodZorunlu1 == 1)
                        if (txtFatFisOZKOD1.Text.Trim() == "")
                        {
                            Msg.Hata("Lütfen Özel Kod 1 Giriniz ...");
                            this.XtraTabControl1.SelectedTabPage = this.XtraTabEkbilgiler;
                            this.txtFatFisOZKOD1.Focus();
                            return;
                        }

                    if (Params.ParamList.Fatura.GFisOzelKodZorunlu2 == 1)
                        if (txtFatFisOZKOD2.Text.Trim() == "")
                        {
                            Msg.Hata("Lütfen Özel Kod 2 Giriniz ...");
                            this.XtraTabControl1.SelectedTabPage = this.XtraTabEkbilgiler;
                            this.txtFatFisOZKOD2.Focus();
                            return;
                        }

                    if (Params.ParamList.Fatura.GFisOzelKodZorunlu3 == 1)
                        if (txtFatFisOZKOD3.Text.Trim() == "")
                        {
                            Msg.Hata("Lütfen Özel Kod 3 Giriniz ...");
                            this.XtraTabControl1.SelectedTabPage = this.XtraTabEkbilgiler;
                            this.txtFatFisOZKOD3.Focus();
                            return;
                        }

                    // An empty due date, or 01.01.1900, counts as having no due date. Otherwise
                    // the dates are compared as yyyyMMdd strings, which orders them the same way
                    // as the dates themselves.
                    if (txtFatFisVadeTar.Text.Trim() == "" | txtFatFisVadeTar.Text.Trim() == "01.01.1900")
                    {
                    }
                    else if (Operators.CompareString(Strings.Format(Conversions.ToDate(txtFatFisVadeTar.Text.Trim()), "yyyyMMdd"), Strings.Format(Conversions.ToDate(txtFatFisTAR.EditValue), "yyyyMMdd"), false) < 0)
                    {
                        // A due date earlier than the invoice date gives a smaller yyyyMMdd
                        // string, so CompareString returns a negative value and this message is
                        // shown. A due date equal to the invoice date passes.
                        Msg.Mesaj("Vade Tarihi Fatura Tarihinden Önce Olamaz ...", true);
                        if (Baglan.State == ConnectionState.Open)
                            Baglan.Close();
                        return;
                    }

                    // An empty main warehouse is accepted only when KAnaDepoKoduBosOlabilir is
                    // nonzero. Lines without their own warehouse then stay empty too, and stock
                    // lines are caught by the warehouse check inside the loop.
                    if (txtFatFisANADEPO.Text.Trim() == "")
                        if (Params.ParamList.Depo.KAnaDepoKoduBosOlabilir != 0)
                        {
                        }
                        else
                        {
                            Msg.Hata("Lütfen Ana Depo Seçiniz ...");
                            this.XtraTabControl1.SelectedTabPage = this.XtraTabFisBilgileri;
                            this.txtFatFisANADEPO.Focus();
                            return;
                        }

                    // This flag starts true and becomes false after any confirmation to continue
                    // without a valid stock card or stock slip type. Once false it is never set
                    // back to true in this method.
                    bool stokBaglantisiKur = true;
                    // Counts the lines that have a code, a nonzero quantity and a nonzero price.
                    // The empty-invoice question is asked only when the count stays 0.
                    int bestKodSayisi = 0;
                    {
                        var withBlock1 = GridViewFaturaKalem;
                        int i = 0;
                        // With no data rows, loopTo is -1 and the loop body never runs.
                        // bestKodSayisi then stays 0, and the user is asked to confirm saving
                        // without lines.
                        var loopTo = withBlock1.DataRowCount - 1;
                        for (i = 0; i <= loopTo; i++)
                        {
                            string stokKod = withBlock1.GetRowCellValue(i, "FATHARSTKKOD").ToString().Trim();
                            // An empty line warehouse falls back to the header's main warehouse.
                            // The same fallback is used when the line is saved.
                            string depoKod = withBlock1.GetRowCellValue(i, "FATHARDEPOKOD").ToString() == "" ? txtFatFisANADEPO.Text.Trim() : withBlock1.GetRowCellValue(i, "FATHARDEPOKOD").ToString();
                            // The code type decides which checks a line gets: 1 is checked against
                            // the warehouse and stock tables, 2 against the service table. Any
                            // other type gets neither.
                            string kodTip = withBlock1.GetRowCellValue(i, "FATHARKODTIP").ToString().Trim();
                            if (kodTip == null)
                            {
                                kodTip = "";
                            }

                            // Empty cells count as 0. Any other text is parsed with
                            // Conversions.ToDecimal, which throws on non-numeric text and ends the
                            // save through the outer catch.
                            decimal miktar1 = withBlock1.GetRowCellValue(i, "FATHARMIKTAR").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock1.GetRowCellValue(i, "FATHARMIKTAR").ToString().Trim());
                            decimal fiyat = withBlock1.GetRowCellValue(i, "FATHARFIYAT").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock1.GetRowCellValue(i, "FATHARFIYAT").ToString().Trim());
                            decimal tutar = withBlock1.GetRowCellValue(i, "FATHARTUTAR").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock1.GetRowCellValue(i, "FATHARTUTAR").ToString().Trim());

                            // A line with a code but no type defaults to stock (1). YanBekle is
                            // turned off around the write so the grid's change handling does not
                            // react to this automatic value.
                            if (stokKod != "" & kodTip == "")
                            {
                                // The grid cell is changed here, so the same line is saved with
                                // type 1 in the second loop as well.
                                YanBekle = false;
                                withBlock1.SetRowCellValue(i, "FATHARKODTIP", (int)Enums.Eta.KodTipi.Stok);
                                kodTip = "1";
                                YanBekle = true;
                            }
                            else if (stokKod == "" & (kodTip == "1" | kodTip == "2"))
                            {
                                // Code types 1 and 2 need a code. Lines of other types may have an
                                // empty code and pass this check.
                                Msg.Mesaj("Lütfen Ürün Seçimi Yapınız ...", true);
                                if (Baglan.State == ConnectionState.Open)
                                    Baglan.Close();
                                withBlock1.FocusedRowHandle = i;
                                withBlock1.FocusedColumn = withBlock1.Columns["FATHARSTKKOD"];
                                return;
                            }
                            else if (kodTip == "1" & stokKod != "")
                            {
                                // depoKod can be empty here only if both the line and the header's
                                // main warehouse are empty.
                                if (depoKod == "")
                                {
                                    Msg.Mesaj("Lütfen Depo Kodu Belirtiniz ...", true);
                                    if (Baglan.State == ConnectionState.Open)
                                        Baglan.Close();
                                    withBlock1.FocusedRowHandle = i;
                                    withBlock1.FocusedColumn = withBlock1.Columns["FATHARDEPOKOD"];
                                    return;
                                }

                                // The warehouse must exist in the DEPO table. Only its presence is
                                // checked.
                                komut.CommandText = "SELECT TOP 1 DEPKOD FROM " + Islemler.SirketName + "..DEPO  WITH(NOLOCK) WHERE DEPKOD=@DEPKOD";
                                komut.Parameters.Clear();
                                komut.Parameters.AddWithValue("@DEPKOD", depoKod);
                                Reader = komut.ExecuteReader();
                                if (Reader.Read())
                                    Reader.Close();
                                else
                                {
                                    Reader.Close();
                                    if (Baglan.State == ConnectionState.Open)
                                        Baglan.Close();
                                    Msg.Mesaj("Belirtmiş Olduğunuz Depo Kodu Listede Kayıtlı Değil ...", true);
                                    withBlock1.FocusedRowHandle = i;
                                    withBlock1.FocusedColumn = withBlock1.Columns["FATHARDEPOKOD"];
                                    return;
                                }

                                // For a stock line, the code is looked up in STKKART. The same
                                // status rules as for the customer card apply: 0 blocks the save
                                // and 2 asks for confirmation.
                                komut.CommandText = "select TOP 1 STKKOD,STKCALFLAG FROM " + Islemler.SirketName + "..STKKART WITH(NOLOCK) WHERE STKKOD=@STKKOD";
                                komut.Parameters.Clear();
                                komut.Parameters.AddWithValue("@STKKOD", stokKod);
                                Reader = komut.ExecuteReader();
                                if (Reader.Read())
                                {
                                    // A closed stock card stops the save and focuses the line's
                                    // stock code cell, so the user lands on the failing row.
                                    if (Reader["STKCALFLAG"].ToString().Trim() == "0")
                                    {
                                        Msg.Mesaj("Seçmiş Olduğunuz Ürün Kartı Çalışma Durumu Kapalı Olarak İşaretlenmiş ...", true);
                                        if (Baglan.State == ConnectionState.Open)
                                            Baglan.Close();
                                        withBlock1.FocusedRowHandle = i;
                                        withBlock1.FocusedColumn = withBlock1.Columns["FATHARSTKKOD"];
                                        return;
                                    }

                                    if (Reader["STKCALFLAG"].ToString().Trim() == "2")
                                        if (Msg.Sor("Seçmiş Olduğunuz Ürün Kartı İzne Bağlı Olarak Çalışmaktadır ...", true) == DialogResult.OK)
                                        {
                                        }
                                        else
                                        {
                                            if (Baglan.State == ConnectionState.Open)
                                                Baglan.Close();
                                            withBlock1.FocusedRowHandle = i;
                                            withBlock1.FocusedColumn = withBlock1.Columns["FATHARSTKKOD"];
                                            return;
                                        }

                                    Reader.Close();
                                }
                                else
                                {
                                    Reader.Close();
                                    // The question about an unknown stock card is asked only once.
                                    // After the first OK, later unknown cards pass silently, and
                                    // the stock link is dropped anyway.
                                    if (stokBaglantisiKur)
                                        if (Msg.Sor(Conversions.ToString(i + 1).Trim() + " Nolu Satırda Belirtmiş Olduğunuz Ürün Kartı Listede Kayıtlı Değil.\r\nBu Durumda Stok Fiş Kaydı Yapılamaz.\r\nYinede Kayıt İşlemine Devam Etmek İstediğinizden Emin misiniz ...", true) == DialogResult.OK)
                                            stokBaglantisiKur = false;
                                        else
                                        {
                                            if (Baglan.State == ConnectionState.Open)
                                                Baglan.Close();
                                            withBlock1.FocusedRowHandle = i;
                                            withBlock1.FocusedColumn = withBlock1.Columns["FATHARSTKKOD"];
                                            return;
                                        }
                                }

                                // This second Close follows a reader that every branch above has
                                // already closed.
                                Reader.Close();

                                // A zero or negative quantity is allowed only if the parameter for
                                // this invoice type permits it. Type 1 is the purchase-side
                                // parameter and type 2 the sales-side one. Other types are not
                                // checked.
                                if (decimal.Compare(miktar1, 0m) == 0 | decimal.Compare(miktar1, 0m) < 0)
                                {
                                    // The quantity rule is checked only for the slip types 1 and 2
                                    // named in TipGenel.FATGENFTTIP. For example, with type 1 and
                                    // GAlisFaturaMiktarsizGiriseIzinVer at 0, a quantity of 0 or
                                    // -3 stops the save at the quantity cell.
                                    if (TipGenel.FATGENFTTIP == 1)
                                        if (Params.ParamList.Fatura.GAlisFaturaMiktarsizGiriseIzinVer != 0)
                                        {
                                        }
                                        else
                                        {
                                            Msg.Mesaj("Geçersiz Miktar Girişi ...", true);
                                            withBlock1.FocusedRowHandle = i;
                                            withBlock1.FocusedColumn = withBlock1.Columns["FATHARMIKTAR"];
                                            return;
                                        }
                                    else if (TipGenel.FATGENFTTIP == 2)
                                        if (Params.ParamList.Fatura.GSatisFaturaMiktarsizGiriseIzinVer != 0)
                                        {
                                        }
                                        else
                                        {
                                            Msg.Mesaj("Geçersiz Miktar Girişi ...", true);
                                            withBlock1.FocusedRowHandle = i;
                                            withBlock1.FocusedColumn = withBlock1.Columns["FATHARMIKTAR"];
                                            return;
                                        }
                                }

                                // Price follows the same rule as quantity. Zero or negative passes
                                // only when the parameter for this type allows it.
                                if (decimal.Compare(fiyat, 0m) == 0 | decimal.Compare(fiyat, 0m) < 0)
                                {
                                    // For example, with type 2 and
                                    // GSatisFaturaBedelsizGiriseIzinVer at 1, a price of 0 is
                                    // accepted. With that parameter at 0, the save stops at the
                                    // price cell. Service lines (type 2) skip both the quantity
                                    // and the price checks.
                                    if (TipGenel.FATGENFTTIP == 1)
                                        if (Params.ParamList.Fatura.GAlisFaturaBedelsizGiriseIzinVer != 0)
                                        {
                                        }
                                        else
                                        {
                                            Msg.Mesaj("Geçersiz Fiyat Girişi ...", true);
                                            withBlock1.FocusedRowHandle = i;
                                            withBlock1.FocusedColumn = withBlock1.Columns["FATHARFIYAT"];
                                            return;
                                        }
                                    else if (TipGenel.FATGENFTTIP == 2)
                                        if (Params.ParamList.Fatura.GSatisFaturaBedelsizGiriseIzinVer != 0)
                                        {
                                        }
                                        else
                                        {
                                            Msg.Mesaj("Geçersiz Fiyat Girişi ...", true);
                                            withBlock1.FocusedRowHandle = i;
                                            withBlock1.FocusedColumn = withBlock1.Columns["FATHARFIYAT"];
                                            return;
                                        }
                                }
                            }
                            else if (kodTip == "2" & stokKod != "")
                            {
                                // For a service line, the code column holds the service code and
                                // is looked up in HIZMET.
                                komut.CommandText = "select TOP 1 HIZKOD from " + Islemler.SirketName + "..HIZMET WITH(NOLOCK) WHERE HIZKOD=@HIZKOD";
                                komut.Parameters.Clear();
                                komut.Parameters.AddWithValue("@HIZKOD", stokKod);
                                Reader = komut.ExecuteReader();
                                if (Reader.Read())
                                    Reader.Close();
                                else
                                {
                                    // Unlike an unknown stock card, an unknown service card is
                                    // asked about on every such line and does not change
                                    // stokBaglantisiKur.
                                    if (Msg.Sor("Belirtmiş Olduğunuz Hizmet Kartı Listede Kayıtlı Değil.\r\nYinede Kayıt İşlemine Devam Etmek İstediğinizden Emin misiniz ...", true) == DialogResult.OK)
                                    {
                                    }
                                    else
                                    {
                                        if (Baglan.State == ConnectionState.Open)
                                            Baglan.Close();
                                        withBlock1.FocusedRowHandle = i;
                                        withBlock1.FocusedColumn = withBlock1.Columns["FATHARSTKKOD"];
                                        return;
                                    }

                                    Reader.Close();
                                }
                            }

                            // Only lines with a code and a nonzero quantity and price count as
                            // real items. If there are none, the user is asked to confirm saving
                            // an empty invoice.
                            if (decimal.Compare(miktar1, 0m) != 0 & decimal.Compare(fiyat, 0m) != 0 & stokKod != "")
                                bestKodSayisi += 1;
                        }
                    }

                    // For example, with one line of quantity 3, price 10 and a code and another
                    // line of quantity 0, the count is 1 and no question is asked. If every line
                    // lacks a code, a quantity or a price, the count is 0 and the user must
                    // confirm.
                    if (bestKodSayisi == 0)
                        if (Msg.Sor("Kayıt Edilecek Kalem Bilgisi Bulunamadı.\r\nYinede Kayıt İşlemine Devam Etmek İstediğinizden Emin misiniz ...", true) == DialogResult.OK)
                        {
                        }
                        else
                        {
                            if (Baglan.State == ConnectionState.Open)
                                Baglan.Close();
                            return;
                        }

                    // This general confirmation is the last point where the user can cancel before
                    // the number reservation and the transaction.
                    if (Msg.Sor(Msg.AskSave, false) == DialogResult.OK)
                    {
                    }
                    else
                    {
                        if (Baglan.State == ConnectionState.Open)
                            Baglan.Close();
                        return;
                    }

                    // An empty time is filled with the current hour and minute. The header later
                    // re-reads this field and formats it as HH:mm.
                    if (txtFatFisSaat.Text.Trim() == "")
                        txtFatFisSaat.Text = DateAndTime.Now.ToString("HH:mm");
                    // The invoice slip type chosen on the form supplies the document-number format
                    // code and the stock slip type. A missing type row ends the save in the else
                    // branch below.
                    komut.CommandText = "select FATFTEVRAKNO,FATFTSTKFTNO from " + Islemler.SirketName + "..FATFISTIP WITH(NOLOCK) " + Constants.vbCrLf + "WHERE FATFTNO=@FATFTNO";
                    komut.Parameters.Clear();
                    komut.Parameters.AddWithValue("@FATFTNO", txtFatFisTIPI.Text.Trim());
                    Reader = komut.ExecuteReader();
                    if (Reader.Read())
                    {
                        // Both columns are parsed as integers after trimming. An empty value
                        // throws and is reported by the outer catch.
                        int FormatKod = Conversions.ToInteger(Reader["FATFTEVRAKNO"].ToString().Trim());
                        stkfistipi = Conversions.ToInteger(Reader["FATFTSTKFTNO"].ToString().Trim());
                        // Without a stock slip type, the invoice can still be saved after
                        // confirmation, but without a stock link.
                        if (stkfistipi == 0)
                        {
                            // The reader is closed before the question because the connection is
                            // needed again if the user continues.
                            Reader.Close();
                            if (Msg.Sor("Dikkat. Fatura Fişinde Stok Fiş Tipi Belirtilmemiş .\r\nStok Fiş Kaydı Yapılamaz.\r\nYinede Fatura Fişi Kaydına Devam Etmek İstediğinizden Emin misiniz ...", true) == DialogResult.OK)
                                stokBaglantisiKur = false;
                            else
                            {
                                if (Baglan.State == ConnectionState.Open)
                                    Baglan.Close();
                                return;
                            }
                        }
                        else
                        {
                            Reader.Close();
                            // The stock slip type must exist in STKFISTIP. Its number is placed in
                            // the query as text.
                            komut.CommandText = "select STKFTNO from " + Islemler.SirketName + "..STKFISTIP WITH(NOLOCK) WHERE STKFTNO='" + Conversions.ToString(stkfistipi) + "'";
                            Reader = komut.ExecuteReader();
                            if (Reader.Read())
                                Reader.Close();
                            else
                            {
                                // Accepting an unknown stock slip type keeps the save going, but
                                // clears stokBaglantisiKur just as a missing type does.
                                if (Msg.Sor("Fatura Tipine Ait Belirtilen Stok Fiş Tipi Listede Kayıtlı Değil .\r\nBu Durumda Stok Fiş Kaydı Yapılamaz.\r\nYinede Fatura Kaydına Devam Etmek İstediğinizden Emin misiniz ...", true) == DialogResult.OK)
                                    stokBaglantisiKur = false;
                                else
                                {
                                    Reader.Close();
                                    if (Baglan.State == ConnectionState.Open)
                                        Baglan.Close();
                                    return;
                                }
                            }
                        }

                        // A number is reserved only when the user left the document number empty.
                        // A typed number is kept as it is, and a format code of 0 means no
                        // numbering.
                        if (evrakNo == "")
                            if (FormatKod == 0)
                                evrakNo = "";
                            else
                            {
                                // The document number is the prefix plus the counter, left-padded
                                // with zeros to EVRHANEBOY digits. If the counter already has more
                                // digits than that, it is used unpadded. For example, a prefix
                                // "A", width 6 and counter 42 give "A000042".
                                komut.CommandText = "select LTRIM(RTRIM(EVRONTAKI + CASE WHEN EVRHANEBOY-LEN(EVRNO)<0 THEN  CAST(EVRNO AS VARCHAR) ELSE  REPLICATE('0',EVRHANEBOY-LEN(EVRNO))+CAST(EVRNO AS VARCHAR) END)) AS NO,EVRNO" + Constants.vbCrLf + "from " + Islemler.SirketName + "..EVRAKNO WHERE EVRNOMODUL=3 AND EVRSIRANO='" + Conversions.ToString(FormatKod) + "'";
                                // The slip-type reader is closed before the counter query because
                                // only one reader may be open on the connection.
                                Reader.Close();
                                Reader = komut.ExecuteReader();
                                if (Reader.Read())
                                {
                                    // NO is the formatted number built in SQL and EVRNO the raw
                                    // counter. For example, EVRNO 42 puts 42 into the document
                                    // number, and the update below stores 43 for the next invoice.
                                    evrakNo = Reader["NO"].ToString().Trim();
                                    int evrakSayaci = Conversions.ToInteger(Reader["EVRNO"].ToString());
                                    Reader.Close();
                                    // The counter is raised before the transaction starts. If the
                                    // save later fails or is rolled back, this number stays used
                                    // and the next invoice gets the following one.
                                    komut.CommandText = "update EVRAKNO SET EVRNO='" + Conversions.ToString(evrakSayaci + 1) + "' WHERE EVRNOMODUL=3 AND EVRSIRANO='" + Conversions.ToString(FormatKod) + "'";
                                    // The command has no transaction at this point, so the update
                                    // takes effect as soon as it runs.
                                    komut.ExecuteNonQuery();
                                }
                                else
                                {
                                    Reader.Close();
                                    // Without an EVRAKNO row for this format code, the invoice is
                                    // saved with an empty document number.
                                    evrakNo = "";
                                }
                            }
                        Reader.Close();
                    }
                    else
                    {
                        // If the invoice slip type is missing, the save stops with nothing
                        // reserved and nothing written.
                        Reader.Close();
                        Msg.Mesaj("Fatura Fiş Tipi Bulunamadı ...", true);
                        if (Baglan.State == ConnectionState.Open)
                            Baglan.Close();
                        return;
                    }

                    // When the payment-close flag is set, the collection dialog is shown modally.
                    // Its totals replace FaturafisToplam.
                    if (Conversions.ToBoolean(txtFatFisKapFlag.EditValue))
                    {
                        // The totals list is emptied first, so values from an earlier save do not
                        // carry over. The collection dialog is filled with the customer, the
                        // invoice date, the grand total and the currency values from this form.
                        this.FaturafisToplam.Clear();
                        FormTahsilat.txtCariKod.Text = txtFatFisCarKod.Text;
                        FormTahsilat.txtCariUnvan.Text = txtFatFisCarUnvan.Text;
                        FormTahsilat.txtFaturaTarihi.EditValue = txtFatFisTAR.EditValue;
                        FormTahsilat.txtFaturaToplami.EditValue = txtFatFisGENTOPLAM2.EditValue;
                        FormTahsilat.txtDovKod.Text = txtFatFisDOVKOD.Text;
                        FormTahsilat.txtDovTur.Text = txtFatFisDOVTUR.Text;
                        FormTahsilat.txtDovizTutari.EditValue = txtFatFisGENTOPLAM2Dov.EditValue;
                        // The dialog's result is not checked. FatFisToplam is read however the
                        // dialog was closed.
                        FormTahsilat.ShowDialog();
                        this.FaturafisToplam = FormTahsilat.FatFisToplam;
                    }
                    else
                    {
                        // Without the payment-close flag, the header is saved with an empty totals
                        // list.
                        this.FaturafisToplam.Clear();
                    }

                    // Leftover parameters from the last lookup are cleared before the command
                    // joins the transaction.
                    komut.Parameters.Clear();
                    // Everything below, including the source delivery-note links and the user
                    // detail record, shares one transaction. It is committed only after all of
                    // them succeed.
                    SqlTransaction tran = Baglan.BeginTransaction();
                    // A SqlCommand on a connection with a pending local transaction must have its
                    // Transaction set, or executing it throws. The delivery-note updates and
                    // UserDetayTan1.Kaydet depend on this.
                    komut.Transaction = tran;
                    try
                    {
                        // ManageFatura is built from Islemler.Command, Islemler.MasterName and
                        // Islemler.KulKod, not from komut. CreateFatura then receives the company
                        // name and the Fis list.
                        var manage = new ManageFatura(Islemler.Command, Islemler.MasterName, Islemler.KulKod);
                        // Fis and Hareket are form-level lists. Clearing them keeps a repeated
                        // save from sending lines or a header from an earlier attempt.
                        Fis.Clear();
                        Hareket.Clear();
                        int Sirano = 0;
                        {
                            var withBlock2 = GridViewFaturaKalem;
                            int i = 0;
                            var loopTo1 = withBlock2.DataRowCount - 1;
                            for (i = 0; i <= loopTo1; i++)
                            {
                                // Lines that had a code were given type 1 during the checks. So
                                // only rows with neither a code nor a type are skipped here.
                                if (withBlock2.GetRowCellValue(i, "FATHARKODTIP").ToString().Trim() == "")
                                {
                                    continue;
                                }

                                // The saved lines are numbered 1, 2, 3 ... in grid order. Rows with
                                // no code type are skipped entirely.
                                Sirano += 1;
                                string fatharDovKod = withBlock2.GetRowCellValue(i, "FATHARDOVKOD").ToString().Trim();
                                string fatharDovTur = withBlock2.GetRowCellValue(i, "FATHARDOVTUR").ToString().Trim();
                                string fatharBarKod = withBlock2.GetRowCellValue(i, "FATHARBARKOD").ToString().Trim();
                                string fatharOzDesKod = withBlock2.GetRowCellValue(i, "FATHAROZDESKOD").ToString().Trim();
                                string fatharBenzerKod = withBlock2.GetRowCellValue(i, "FATHARBENZERKOD").ToString().Trim();
                                string fatharFiyTip = withBlock2.GetRowCellValue(i, "FATHARFIYTIP").ToString().Trim();
                                string fatharStkKod = withBlock2.GetRowCellValue(i, "FATHARSTKKOD").ToString().Trim();
                                string fatharStkCins = withBlock2.GetRowCellValue(i, "FATHARSTKCINS").ToString().Trim();
                                string fatharStkBrm = withBlock2.GetRowCellValue(i, "FATHARSTKBRM").ToString().Trim();
                                // Each line's warehouse, MASMER and SATKOD fall back to the
                                // header's values when the cell is empty. For example, an empty
                                // warehouse cell with a main warehouse of "01" saves "01".
                                string fatharDepoKod = withBlock2.GetRowCellValue(i, "FATHARDEPOKOD").ToString() == "" ? txtFatFisANADEPO.Text.Trim() : withBlock2.GetRowCellValue(i, "FATHARDEPOKOD").ToString();
                                string fatharMasMer = withBlock2.GetRowCellValue(i, "FATHARMASMER").ToString() == "" ? txtFatFisMASMER.Text.Trim() : withBlock2.GetRowCellValue(i, "FATHARMASMER").ToString();
                                string fatharSatKod = withBlock2.GetRowCellValue(i, "FATHARSATKOD").ToString() == "" ? txtFatFisSATKOD.Text.Trim() : withBlock2.GetRowCellValue(i, "FATHARSATKOD").ToString();
                                string fatharKodTip = withBlock2.GetRowCellValue(i, "FATHARKODTIP").ToString().Trim();
                                if (fatharKodTip == null)
                                {
                                    fatharKodTip = "";
                                }

                                // Every amount uses the same rule: an empty cell gives 0 and any
                                // other text is parsed. A parse failure throws into the catch
                                // below, which rolls the transaction back.
                                decimal fatharMiktar = withBlock2.GetRowCellValue(i, "FATHARMIKTAR").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARMIKTAR").ToString().Trim());
                                decimal fatharMiktar2 = withBlock2.GetRowCellValue(i, "FATHARMIKTAR2").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARMIKTAR2").ToString().Trim());
                                decimal fatharMiktar3 = withBlock2.GetRowCellValue(i, "FATHARMIKTAR3").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARMIKTAR3").ToString().Trim());
                                decimal fatharMiktar4 = withBlock2.GetRowCellValue(i, "FATHARMIKTAR4").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARMIKTAR4").ToString().Trim());
                                decimal fatharMiktar5 = withBlock2.GetRowCellValue(i, "FATHARMIKTAR5").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARMIKTAR5").ToString().Trim());
                                decimal fatharFiyat = withBlock2.GetRowCellValue(i, "FATHARFIYAT").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARFIYAT").ToString().Trim());
                                decimal fatharDovFiyat = withBlock2.GetRowCellValue(i, "FATHARDOVFIYAT").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARDOVFIYAT").ToString().Trim());
                                decimal fatharDovKur = withBlock2.GetRowCellValue(i, "FATHARDOVKUR").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARDOVKUR").ToString().Trim());
                                decimal fatharTutar = withBlock2.GetRowCellValue(i, "FATHARTUTAR").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARTUTAR").ToString().Trim());
                                decimal fatharDovTutar = withBlock2.GetRowCellValue(i, "FATHARDOVTUTAR").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARDOVTUTAR").ToString().Trim());
                                decimal fatharKdvYuz = withBlock2.GetRowCellValue(i, "FATHARKDVYUZ").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARKDVYUZ").ToString().Trim());
                                decimal fatharOtvOran = withBlock2.GetRowCellValue(i, "FATHAROTVORAN").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHAROTVORAN").ToString().Trim());
                                decimal fatharOtvFiyat = withBlock2.GetRowCellValue(i, "FATHAROTVFIYAT").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHAROTVFIYAT").ToString().Trim());
                                decimal fatharTopOtv = withBlock2.GetRowCellValue(i, "FATHARTOPOTV").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARTOPOTV").ToString().Trim());
                                decimal fatharIskYuz1 = withBlock2.GetRowCellValue(i, "FATHARISKYUZ1").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARISKYUZ1").ToString().Trim());
                                decimal fatharIskYuz2 = withBlock2.GetRowCellValue(i, "FATHARISKYUZ2").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARISKYUZ2").ToString().Trim());
                                decimal fatharIskYuz3 = withBlock2.GetRowCellValue(i, "FATHARISKYUZ3").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARISKYUZ3").ToString().Trim());
                                decimal fatharIskYuz4 = withBlock2.GetRowCellValue(i, "FATHARISKYUZ4").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARISKYUZ4").ToString().Trim());
                                decimal fatharIskYuz5 = withBlock2.GetRowCellValue(i, "FATHARISKYUZ5").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARISKYUZ5").ToString().Trim());
                                decimal fatharIskTut1 = withBlock2.GetRowCellValue(i, "FATHARISKYTUT1").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARISKYTUT1").ToString().Trim());
                                decimal fatharIskTut2 = withBlock2.GetRowCellValue(i, "FATHARISKYTUT2").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARISKYTUT2").ToString().Trim());
                                decimal fatharIskTut3 = withBlock2.GetRowCellValue(i, "FATHARISKYTUT3").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARISKYTUT3").ToString().Trim());
                                decimal fatharIskTut4 = withBlock2.GetRowCellValue(i, "FATHARISKYTUT4").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARISKYTUT4").ToString().Trim());
                                decimal fatharIskTut5 = withBlock2.GetRowCellValue(i, "FATHARISKYTUT5").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARISKYTUT5").ToString().Trim());
                                decimal fatharIskGTut1 = withBlock2.GetRowCellValue(i, "FATHARISKGTUT1").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARISKGTUT1").ToString().Trim());
                                decimal fatharIskGTut2 = withBlock2.GetRowCellValue(i, "FATHARISKGTUT2").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARISKGTUT2").ToString().Trim());
                                decimal fatharIskGTut3 = withBlock2.GetRowCellValue(i, "FATHARISKGTUT3").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARISKGTUT3").ToString().Trim());
                                decimal fatharIskGTut4 = withBlock2.GetRowCellValue(i, "FATHARISKGTUT4").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARISKGTUT4").ToString().Trim());
                                decimal fatharIskGTut5 = withBlock2.GetRowCellValue(i, "FATHARISKGTUT5").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARISKGTUT5").ToString().Trim());
                                decimal fatharDigerInd = withBlock2.GetRowCellValue(i, "FATHARDIGERIND").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARDIGERIND").ToString().Trim());
                                decimal fatharToplamInd = withBlock2.GetRowCellValue(i, "FATHARTOPLAMIND").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARTOPLAMIND").ToString().Trim());
                                decimal fatharKdvMatrah = withBlock2.GetRowCellValue(i, "FATHARKDVMATRAH").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARKDVMATRAH").ToString().Trim());
                                decimal fatharKdvTutar = withBlock2.GetRowCellValue(i, "FATHARKDVTUTAR").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARKDVTUTAR").ToString().Trim());
                                decimal fatharMaliyet = withBlock2.GetRowCellValue(i, "FATHARMALIYET").ToString().Trim() == "" ? 0m : Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARMALIYET").ToString().Trim());
                                // The RB and EBT cells are parsed as integers with the same
                                // empty-as-0 rule, so a decimal text in these cells throws.
                                int fatharRB1 = withBlock2.GetRowCellValue(i, "FATHARRB1").ToString().Trim() == "" ? 0 : Conversions.ToInteger(withBlock2.GetRowCellValue(i, "FATHARRB1").ToString().Trim());
                                int fatharRB2 = withBlock2.GetRowCellValue(i, "FATHARRB2").ToString().Trim() == "" ? 0 : Conversions.ToInteger(withBlock2.GetRowCellValue(i, "FATHARRB2").ToString().Trim());
                                int fatharRB3 = withBlock2.GetRowCellValue(i, "FATHARRB3").ToString().Trim() == "" ? 0 : Conversions.ToInteger(withBlock2.GetRowCellValue(i, "FATHARRB3").ToString().Trim());
                                int fatharRB4 = withBlock2.GetRowCellValue(i, "FATHARRB4").ToString().Trim() == "" ? 0 : Conversions.ToInteger(withBlock2.GetRowCellValue(i, "FATHARRB4").ToString().Trim());
                                int fatharRB5 = withBlock2.GetRowCellValue(i, "FATHARRB5").ToString().Trim() == "" ? 0 : Conversions.ToInteger(withBlock2.GetRowCellValue(i, "FATHARRB5").ToString().Trim());
                                int fatharEbtEn = withBlock2.GetRowCellValue(i, "FATHAREBTEN").ToString().Trim() == "" ? 0 : Conversions.ToInteger(withBlock2.GetRowCellValue(i, "FATHAREBTEN").ToString().Trim());
                                int fatharEbtBoy = withBlock2.GetRowCellValue(i, "FATHAREBTBOY").ToString().Trim() == "" ? 0 : Conversions.ToInteger(withBlock2.GetRowCellValue(i, "FATHAREBTBOY").ToString().Trim());
                                int fatharEbtYuk = withBlock2.GetRowCellValue(i, "FATHAREBTYUK").ToString().Trim() == "" ? 0 : Conversions.ToInteger(withBlock2.GetRowCellValue(i, "FATHAREBTYUK").ToString().Trim());
                                int fatharEbtHcm = withBlock2.GetRowCellValue(i, "FATHAREBTHCM").ToString().Trim() == "" ? 0 : Conversions.ToInteger(withBlock2.GetRowCellValue(i, "FATHAREBTHCM").ToString().Trim());
                                int fatharEbtAgr = withBlock2.GetRowCellValue(i, "FATHAREBTAGR").ToString().Trim() == "" ? 0 : Conversions.ToInteger(withBlock2.GetRowCellValue(i, "FATHAREBTAGR").ToString().Trim());
                                // One FATHAR model is built per saved line and added to Hareket.
                                // The header later carries the whole list in FATHAREKET.
                                var Fisi = new ModelFaturaGrup.FATHAR();
                                Fisi.FATHARACIKLAMA = withBlock2.GetRowCellValue(i, "FATHARACIKLAMA").ToString().Trim();
                                // An empty or null date field is stored as 01.01.1900 00:00:00,
                                // and every date field below follows the same rule. Because the
                                // operator is "|", both sides are evaluated.
                                Fisi.FATHARTAR = (txtFatFisTAR.EditValue == null) | txtFatFisTAR.Text == "" ? Conversions.ToDate("01.01.1900 00:00:00") : Conversions.ToDate(txtFatFisTAR.EditValue);
                                Fisi.FATHARREFNO = refNo;
                                // The slip type and the in/out flag come from the header fields
                                // and are the same on every line. Empty text throws here.
                                Fisi.FATHARTIPI = Conversions.ToInteger(txtFatFisTIPI.Text.Trim());
                                Fisi.FATHARGCFLAG = Conversions.ToInteger(txtFatFisGCFLAG.Text.Trim());
                                // Lines are always written with KAYONC 1, while the header takes
                                // FATFISKAYONC from its own field.
                                Fisi.FATHARKAYONC = 1;
                                Fisi.FATHARIPTALFLAG = 0;
                                Fisi.FATHARKAYNAK = Conversions.ToInteger(txtFatFisKAYNAK.EditValue);
                                // Invoices built from delivery notes are always written with
                                // source 6, whatever the source field shows.
                                if (IrsaliyedenGeliyor)
                                    Fisi.FATHARKAYNAK = 6;
                                Fisi.FATHARIADE = Conversions.ToInteger(txtFatFisIADEFLAG.Text.Trim());
                                Fisi.FATHARCARKOD = txtFatFisCarKod.Text.Trim();
                                // The running line number counts only saved rows, not grid
                                // positions.
                                Fisi.FATHARSIRANO = Sirano;
                                Fisi.FATHARKODTIP = Conversions.ToInteger(fatharKodTip);
                                Fisi.FATHARSTKKOD = fatharStkKod;
                                Fisi.FATHARSTKCINS = fatharStkCins;
                                Fisi.FATHARSTKBRM = fatharStkBrm;
                                Fisi.FATHARDEPOKOD = fatharDepoKod;
                                Fisi.FATHARBARKOD = fatharBarKod;
                                Fisi.FATHAROZDESKOD = fatharOzDesKod;
                                Fisi.FATHARBENZERKOD = fatharBenzerKod;
                                Fisi.FATHARMIKTAR = fatharMiktar;
                                Fisi.FATHARMIKTAR2 = fatharMiktar2;
                                Fisi.FATHARFIYTIP = fatharFiyTip;
                                Fisi.FATHARFIYAT = fatharFiyat;
                                Fisi.FATHARTUTAR = fatharTutar;
                                Fisi.FATHARDOVKOD = fatharDovKod;
                                Fisi.FATHARDOVTUR = fatharDovTur;
                                Fisi.FATHARDOVTUTAR = fatharDovTutar;
                                Fisi.FATHAROZKOD = withBlock2.GetRowCellValue(i, "FATHAROZKOD").ToString().Trim();
                                Fisi.FATHARISKYUZ1 = fatharIskYuz1;
                                Fisi.FATHARISKYUZ2 = fatharIskYuz2;
                                Fisi.FATHARISKYTUT1 = fatharIskTut1;
                                Fisi.FATHARISKYTUT2 = fatharIskTut2;
                                // Every line carries the header's due date, or 01.01.1900 when
                                // none is entered.
                                Fisi.FATHARVADETAR = (txtFatFisVadeTar.EditValue == null) | txtFatFisVadeTar.Text == "" ? Conversions.ToDate("01.01.1900 00:00:00") : Conversions.ToDate(txtFatFisVadeTar.EditValue);
                                Fisi.FATHARACIKLAMA1 = withBlock2.GetRowCellValue(i, "FATHARACIKLAMA1").ToString().Trim();
                                Fisi.FATHARACIKLAMA2 = withBlock2.GetRowCellValue(i, "FATHARACIKLAMA2").ToString().Trim();
                                Fisi.FATHARACIKLAMA3 = withBlock2.GetRowCellValue(i, "FATHARACIKLAMA3").ToString().Trim();
                                Fisi.FATHARPARTINO = withBlock2.GetRowCellValue(i, "FATHARPARTINO").ToString().Trim();
                                Fisi.FATHARMASMER = withBlock2.GetRowCellValue(i, "FATHARMASMER").ToString().Trim() == "" ? txtFatFisMASMER.Text.Trim() : withBlock2.GetRowCellValue(i, "FATHARMASMER").ToString().Trim();
                                Fisi.FATHARDIGERIND = fatharDigerInd;
                                Fisi.FATHARDISKOD = txtFatFisDISKOD.Text.Trim();
                                // An empty DISTIP edit value becomes 0. The header reads the same
                                // control through SelectedItem instead of EditValue.
                                Fisi.FATHARDISTIP = Conversions.ToInteger(Operators.ConditionalCompareObjectEqual(txtFatFisDISTIP.EditValue, "", false) ? "0" : txtFatFisDISTIP.EditValue.ToString());
                                Fisi.FATHARDOVFIYAT = fatharDovFiyat;
                                Fisi.FATHARDOVKUR = fatharDovKur;
                                Fisi.FATHAREBTAGR = fatharEbtAgr;
                                Fisi.FATHAREBTBOY = fatharEbtBoy;
                                Fisi.FATHAREBTEN = fatharEbtEn;
                                Fisi.FATHAREBTHCM = fatharEbtHcm;
                                Fisi.FATHAREBTYUK = fatharEbtYuk;
                                // A null e-invoice flag is stored as 0 on the line. The header
                                // uses the same rule further down.
                                Fisi.FATHAREFATFLAG = txtFatFisEFatFlag.EditValue == null ? 0 : Conversions.ToInteger(txtFatFisEFatFlag.EditValue);
                                Fisi.FATHARISKGTUT1 = fatharIskGTut1;
                                Fisi.FATHARISKGTUT2 = fatharIskGTut2;
                                Fisi.FATHARISKGTUT3 = fatharIskGTut3;
                                Fisi.FATHARISKGTUT4 = fatharIskGTut4;
                                Fisi.FATHARISKGTUT5 = fatharIskGTut5;
                                Fisi.FATHARISKYTUT4 = fatharIskTut4;
                                Fisi.FATHARISKYTUT3 = fatharIskTut3;
                                Fisi.FATHARISKYTUT5 = fatharIskTut5;
                                Fisi.FATHARISKYUZ3 = fatharIskYuz3;
                                Fisi.FATHARISKYUZ4 = fatharIskYuz4;
                                Fisi.FATHARISKYUZ5 = fatharIskYuz5;
                                Fisi.FATHARKDVMATRAH = fatharKdvMatrah;
                                Fisi.FATHARKDVTUTAR = fatharKdvTutar;
                                Fisi.FATHARMALIYET = fatharMaliyet;
                                Fisi.FATHARKDVYUZ = fatharKdvYuz;
                                Fisi.FATHARMIKTAR3 = fatharMiktar3;
                                Fisi.FATHARMIKTAR4 = fatharMiktar4;
                                Fisi.FATHARMIKTAR5 = fatharMiktar5;
                                Fisi.FATHARMUHKOD = withBlock2.GetRowCellValue(i, "FATHARMUHKOD").ToString().Trim();
                                // Unlike the amounts above, NETFIYAT, NETTUTAR and OTVMATRAH are
                                // parsed with no empty-as-0 rule. An empty cell throws and leads
                                // to the rollback below.
                                Fisi.FATHARNETFIYAT = Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARNETFIYAT").ToString().Trim());
                                Fisi.FATHARNETTUTAR = Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHARNETTUTAR").ToString().Trim());
                                Fisi.FATHARODEMEKOD = txtFatFisODEMEKOD.Text.Trim();
                                Fisi.FATHAROTVFIYAT = fatharOtvFiyat;
                                Fisi.FATHAROTVMATRAH = Conversions.ToDecimal(withBlock2.GetRowCellValue(i, "FATHAROTVMATRAH").ToString().Trim());
                                Fisi.FATHAROTVORAN = fatharOtvOran;
                                // This stores amount minus total discount plus line OTV. For
                                // example, 100 - 10 + 5 = 95.
                                Fisi.FATHAROTVTUTAR = decimal.Add(decimal.Subtract(fatharTutar, fatharToplamInd), fatharTopOtv);
                                Fisi.FATHAROTVVERKOD = withBlock2.GetRowCellValue(i, "FATHAROTVVERKOD").ToString();
                                Fisi.FATHARRB1 = fatharRB1;
                                Fisi.FATHARRB2 = fatharRB2;
                                Fisi.FATHARRB3 = fatharRB3;
                                Fisi.FATHARRB4 = fatharRB4;
                                Fisi.FATHARRB5 = fatharRB5;
                                Fisi.FATHARSATKOD = fatharSatKod;
                                Fisi.FATHARSERINO1 = withBlock2.GetRowCellValue(i, "FATHARSERINO1").ToString().Trim();
                                Fisi.FATHARSERINO2 = withBlock2.GetRowCellValue(i, "FATHARSERINO2").ToString().Trim();
                                Fisi.FATHARTOPLAMIND = fatharToplamInd;
                                // Every line carries the header's GENMASTOP total, parsed from the
                                // text box.
                                Fisi.FATHARTOPLAMMAS = Conversions.ToDecimal(txtFatFisGENMASTOP.Text.Trim());
                                // The line total is VAT plus VAT base. For example, 18 + 100 =
                                // 118.
                                Fisi.FATHARTOPLAMTUT = decimal.Add(fatharKdvTutar, fatharKdvMatrah);
                                Fisi.FATHARTOPOTV = fatharTopOtv;
                                // The accounting-related fields and the EK* extra fields are
                                // always written as zero, empty text or 01.01.1900, whatever the
                                // grid holds.
                                Fisi.FATHARMUHYANIND = 0m;
                                Fisi.FATHARMUHYANMAS = 0m;
                                Fisi.FATHAREKCHAR1 = "";
                                Fisi.FATHAREKCHAR2 = "";
                                Fisi.FATHAREKINT1 = 0;
                                Fisi.FATHAREKINT2 = 0;
                                Fisi.FATHAREKDATE1 = Conversions.ToDate("01.01.1900");
                                Fisi.FATHAREKDATE2 = Conversions.ToDate("01.01.1900");
                                Fisi.FATHAREKTUT1 = 0m;
                                Fisi.FATHAREKTUT2 = 0m;
                                Fisi.FATHAREKMIK1 = 0m;
                                Fisi.FATHAREKMIK2 = 0m;
                                Fisi.FATHAREKDOVTUT1 = 0m;
                                Fisi.FATHAREKDOVTUT2 = 0m;
                                Fisi.FATHAREKORAN1 = 0m;
                                Fisi.FATHAREKORAN2 = 0m;
                                Fisi.FATHAREKVERGI = "";
                                // Lines are added in grid order, which matches their SIRANO
                                // values.
                                Hareket.Add(Fisi);
                            }
                        }
                        // The header is built after all lines so that FATHAREKET and the totals
                        // can be attached to it.
                        var Fisler = new ModelFaturaGrup.FATFIS();
                        Fisler.FATFISTAR = (txtFatFisTAR.EditValue == null) | txtFatFisTAR.Text == "" ? Conversions.ToDate("01.01.1900 00:00:00") : Conversions.ToDate(txtFatFisTAR.EditValue);
                        Fisler.FATFISACIKLAMA3 = txtNot.Text.Trim();
                        // ACIKLAMA2 holds the delivery-method edit value as integer text. A null
                        // or empty value gives "0", and an edit value of 3 gives "3".
                        Fisler.FATFISACIKLAMA2 = Conversions.ToString((txtteslimatsekli.EditValue == null) || Operators.CompareString(txtteslimatsekli.EditValue.ToString().Trim(), "", false) == 0 ? 0 : Conversions.ToInteger(txtteslimatsekli.EditValue));
                        Fisler.FATFISACIKLAMA1 = txtodemesekli.Text.Trim();
                        Fisler.FATFISADRES1 = txtFatAdr1.Text.Trim();
                        Fisler.FATFISADRES2 = txtFatAdr2.Text.Trim();
                        Fisler.FATFISADRES3 = txtFatAdr3.Text.Trim();
                        Fisler.FATFISADRESNO = Conversions.ToInteger(txtFatAdresNo.EditValue);
                        Fisler.FATFISANADEPO = txtFatFisANADEPO.Text.Trim();
                        Fisler.FATFISCARKOD = txtFatFisCarKod.Text.Trim();
                        Fisler.FATFISCARUNVAN = txtFatFisCarUnvan.Text.Trim();
                        // evrakNo is the number the user typed, the number reserved from EVRAKNO,
                        // or empty when the format code is 0 or no counter row was found.
                        Fisler.FATFISEVRAKNO1 = evrakNo;
                        Fisler.FATFISEVRAKNO2 = txtFatFisEvrakNo2.Text.Trim();
                        Fisler.FATFISEVRAKNO3 = txtFatFisEvrakNo3.Text.Trim();
                        Fisler.FATFISIL = txtFatAdrIl.Text.Trim();
                        Fisler.FATFISILCE = txtFatAdrIlce.Text.Trim();
                        Fisler.FATFISHAZKOD = txtFatFisHAZKOD.Text.Trim();
                        Fisler.FATFISKONTKOD = txtFatFisKONTKOD.Text.Trim();
                        Fisler.FATFISHAZNOT = txtFatFisHAZNOT.Text.Trim();
                        Fisler.FATFISKONTNOT = txtFatFisKONTNOT.Text.Trim();
                        Fisler.FATFISIRSNO = txtFatFisIrsNo.Text.Trim();
                        Fisler.FATFISMASMER = txtFatFisMASMER.Text.Trim();
                        Fisler.FATFISISYKOD = txtFatFisISYKOD.Text.Trim();
                        Fisler.FATFISONAYKOD = txtFatFisONAYKOD.Text.Trim();
                        Fisler.FATFISOZKOD1 = txtFatFisOZKOD1.Text.Trim();
                        Fisler.FATFISOZKOD2 = txtFatFisOZKOD2.Text.Trim();
                        Fisler.FATFISOZKOD3 = txtFatFisOZKOD3.Text.Trim();
                        Fisler.FATFISPARTIKOD = txtFatFisPARTIKOD.Text.Trim();
                        Fisler.FATFISONAYNOT = txtFatFisONAYNOT.Text.Trim();
                        // Gives 0 for a new invoice and the existing reference for an edit,
                        // matching every line's FATHARREFNO.
                        Fisler.FATFISREFNO = refNo;
                        Fisler.FATFISVERHESNO = txtFatFisVerHesNo.Text.Trim();
                        Fisler.FATFISVERDAIRE = txtFatFisVerDaire.Text.Trim();
                        Fisler.FATFISTIPI = Conversions.ToInteger(txtFatFisTIPI.Text.Trim());
                        Fisler.FATFISULKE = txtFatAdrUlke.Text.Trim();
                        Fisler.FATFISTCKIMLIKNO = txtFatFisTcKimlikNo.Text.Trim();
                        Fisler.FATFISPOSTAKOD = txtFatPostaKodu.Text.Trim();
                        Fisler.FATFISVADETAR = (txtFatFisVadeTar.EditValue == null) | txtFatFisVadeTar.Text == "" ? Conversions.ToDate("01.01.1900 00:00:00") : Conversions.ToDate(txtFatFisVadeTar.EditValue);
                        // The header always stores the current user's level, not the level shown
                        // in the form field.
                        Fisler.FATFISSEVNO = Islemler.KulSevNo;
                        Fisler.FATFISDOVKOD = txtFatFisDOVKOD.Text.Trim();
                        // An empty exchange rate is stored as 0. Otherwise the edit value is
                        // converted.
                        Fisler.FATFISDOVKUR = (txtFatFisDOVKUR.Text.Trim().Length == 0) ? 0m : Conversions.ToDecimal(txtFatFisDOVKUR.EditValue);
                        Fisler.FATFISIRSTAR = (txtFatFisIrsTar.EditValue == null) | txtFatFisIrsTar.Text == "" ? Conversions.ToDate("01.01.1900 00:00:00") : Conversions.ToDate(txtFatFisIrsTar.EditValue);
                        Fisler.FATFISSATKOD = txtFatFisSATKOD.Text.Trim();
                        Fisler.FATFISHAZTAR = (txtFatFisHAZTAR.EditValue == null) | txtFatFisHAZTAR.Text == "" ? Conversions.ToDate("01.01.1900 00:00:00") : Conversions.ToDate(txtFatFisHAZTAR.EditValue);
                        // The stock and customer-account references come from the form fields.
                        // They stay 0 for a new invoice until the result is written back after the
                        // commit.
                        Fisler.FATFISSTKREFNO = (txtFatFisSTKREFNO.Text.Trim().Length == 0) ? 0 : Conversions.ToInteger(txtFatFisSTKREFNO.Text.Trim());
                        Fisler.FATFISCARREFNO = (txtFatFiscarREFNO.Text.Trim().Length == 0) ? 0 : Conversions.ToInteger(txtFatFiscarREFNO.Text.Trim());
                        Fisler.FATHAREKET = Hareket;
                        // These are the totals taken from the collection dialog, or an empty list
                        // when the payment-close flag is off.
                        Fisler.FATFISTOPLAMLAR = this.FaturafisToplam;
                        Fisler.FATFISARATOPLAM = Conversions.ToDecimal(txtFatFisARATOPLAM.Text.Trim());
                        Fisler.FATFISBRUTTOPLAM = Conversions.ToDecimal(txtFatFisBRUTTOPLAM.Text.Trim());
                        Fisler.FATFISBASFLAG = txtFatFisBasFlag.Checked ? 1 : 0;
                        Fisler.FATFISDEPOFLAG = 0;
                        Fisler.FATFISDISKOD = txtFatFisDISKOD.Text.Trim();
                        // With nothing selected, DISTIP is 0. Otherwise the selected item's text
                        // must parse as an integer.
                        Fisler.FATFISDISTIP = Conversions.ToInteger(txtFatFisDISTIP.SelectedIndex == -1 ? "0" : txtFatFisDISTIP.SelectedItem.ToString().Trim());
                        Fisler.FATFISDOVTAR = (txtFatFisDOVTAR.EditValue == null) | txtFatFisDOVTAR.Text == "" ? Conversions.ToDate("01.01.1900 00:00:00") : Conversions.ToDate(txtFatFisDOVTAR.EditValue);
                        Fisler.FATFISDOVTUR = txtFatFisDOVTUR.Text.Trim();
                        Fisler.FATFISGCFLAG = Conversions.ToInteger(txtFatFisGCFLAG.Text.Trim());
                        Fisler.FATFISGENDOVTOP = (txtFatFisGENDOVTOP.Text.Trim().Length == 0) ? 0m : Conversions.ToDecimal(txtFatFisGENDOVTOP.EditValue);
                        Fisler.FATFISGENINDTOP = (txtFatFisGENINDTOP.Text.Trim().Length == 0) ? 0m : Conversions.ToDecimal(txtFatFisGENINDTOP.EditValue);
                        Fisler.FATFISGENTOPLAM = (txtFatFisGENTOPLAM.Text.Trim().Length == 0) ? 0m : Conversions.ToDecimal(txtFatFisGENTOPLAM.EditValue);
                        Fisler.FATFISIADEFLAG = Conversions.ToInteger(txtFatFisIADEFLAG.Text.Trim());
                        // The cancelled flag is written as 0. Cancelled invoices were already
                        // refused at the start of the method.
                        Fisler.FATFISIPTALFLAG = 0;
                        Fisler.FATFISKALINDTTOP = Conversions.ToDecimal(txtFatFisKALINDTTOP.Text.Trim());
                        Fisler.FATFISKAYNAK = (txtFatFisKAYNAK.Text.Trim().Length == 0) ? 0 : Conversions.ToInteger(txtFatFisKAYNAK.EditValue);
                        // The same source override applies to the header as to each line, so
                        // header and lines agree when the invoice comes from delivery notes.
                        if (IrsaliyedenGeliyor)
                            Fisler.FATFISKAYNAK = 6;
                        Fisler.FATFISKAYONC = (txtFatFisKAYONC.Text.Trim().Length == 0) ? 0 : Conversions.ToInteger(txtFatFisKAYONC.Text.Trim());
                        Fisler.FATFISKAPFLAG = txtFatFisKapFlag.Checked ? 1 : 0;
                        // Empty amount fields are stored as 0. Otherwise the edit value is
                        // converted with Conversions.ToDecimal.
                        Fisler.FATFISKDVMATRAHI = (Operators.CompareString(txtFatFisKDVMATRAHI.EditValue.ToString().Trim(), "", false) == 0) | (txtFatFisKDVMATRAHI.EditValue == null) ? 0m : Conversions.ToDecimal(txtFatFisKDVMATRAHI.EditValue);
                        Fisler.FATFISKDVALTIEKTOP = (Operators.CompareString(txtFatFisKDVALTIEKTOP.Text.Trim(), "", false) == 0) | (txtFatFisKDVALTIEKTOP.EditValue == null) ? 0m : Conversions.ToDecimal(txtFatFisKDVALTIEKTOP.EditValue);
                        Fisler.FATFISKDVALTIINDTOP = (Operators.CompareString(txtFatFisKDVALTIINDTOP.Text.Trim(), "", false) == 0) | (txtFatFisKDVALTIINDTOP.EditValue == null) ? 0m : Conversions.ToDecimal(txtFatFisKDVALTIINDTOP.EditValue);
                        Fisler.FATFISKDVDAHILFLAG = txtFatFisKdvDahilFlag.Checked ? 1 : 0;
                        Fisler.FATFISKDVORANI = (Operators.CompareString(txtFatFisKDVORANI.Text.Trim(), "", false) == 0) | (txtFatFisKDVORANI.EditValue == null) ? 0m : Conversions.ToDecimal(txtFatFisKDVORANI.EditValue);
                        Fisler.FATFISKDVTUTARI = (Operators.CompareString(txtFatFisKDVTUTARI.Text.Trim(), "", false) == 0) | (txtFatFisKDVTUTARI.EditValue == null) ? 0m : Conversions.ToDecimal(txtFatFisKDVTUTARI.EditValue);
                        Fisler.FATFISKDVVADETAR = (txtFatFisKDVVADETAR.EditValue == null) | txtFatFisKDVVADETAR.Text == "" ? Conversions.ToDate("01.01.1900 00:00:00") : Conversions.ToDate(txtFatFisKDVVADETAR.EditValue);
                        Fisler.FATFISKONTTAR = (txtFatFisKONTTAR.EditValue == null) | txtFatFisKONTTAR.Text == "" ? Conversions.ToDate("01.01.1900 00:00:00") : Conversions.ToDate(txtFatFisKONTTAR.EditValue);
                        Fisler.FATFISODEMEKOD = txtFatFisODEMEKOD.Text.Trim();
                        Fisler.FATFISOTVFLAG = txtFatFisOTVFLAG.Checked ? 1 : 0;
                        // The time text is parsed and re-formatted on a 24-hour clock. For
                        // example, "9:05" is stored as "09:05", and an empty field stays empty.
                        Fisler.FATFISSAAT = Operators.CompareString(txtFatFisSaat.Text.Trim(), "", false) == 0 ? "" : Strings.Format(Conversions.ToDate(txtFatFisSaat.Text.Trim()), "HH:mm");
                        Fisler.FATFISSATINDTOP = (Operators.CompareString(txtFatFisSATINDTOP.Text.Trim(), "", false) == 0) | (txtFatFisSATINDTOP.EditValue == null) ? 0m : Conversions.ToDecimal(txtFatFisSATINDTOP.EditValue);
                        Fisler.FATFISMALTOP = (Operators.CompareString(txtFatFisMALTOP.Text.Trim(), "", false) == 0) | (txtFatFisMALTOP.EditValue == null) ? 0m : Conversions.ToDecimal(txtFatFisMALTOP.EditValue);
                        Fisler.FATFISONAYTAR = (txtFatFisONAYTAR.EditValue == null) | txtFatFisONAYTAR.Text == "" ? Conversions.ToDate("01.01.1900 00:00:00") : Conversions.ToDate(txtFatFisONAYTAR.EditValue);
                        Fisler.FATFISOTVKDVBLOKAJ = txtFatFisOTVKDVBLOKAJ.Checked ? 1 : 0;
                        Fisler.FATFISSATMASTOP = Conversions.ToDecimal(txtFatFisSATMASTOP.Text.Trim());
                        Fisler.FATFISTOPOTV = Conversions.ToDecimal(txtFatFisTOPOTV.Text.Trim());
                        Fisler.FATFISTEVKIFATFLAG = txtFatFisTEVKIFATFLAG.Checked ? 1 : 0;
                        // The TEV number follows the empty-as-0 rule. TEVORAN and TEVTUTAR below
                        // start from the edit value's text.
                        Fisler.FATFISTEVNO = (txtFatFisTEVNO.Text.Trim().Length == 0) ? 0 : Conversions.ToInteger(txtFatFisTEVNO.EditValue);
                        Fisler.FATFISTEVORAN = (Operators.CompareString(txtFatFisTEVORAN.EditValue.ToString().Trim(), "", false) == 0) | (txtFatFisTEVORAN.EditValue == null) ? 0m : Conversions.ToDecimal(txtFatFisTEVORAN.EditValue);
                        Fisler.FATFISTEVTUTAR = (Operators.CompareString(txtFatFisTEVTUTAR.EditValue.ToString().Trim(), "", false) == 0) | (txtFatFisTEVTUTAR.EditValue == null) ? 0m : Conversions.ToDecimal(txtFatFisTEVTUTAR.EditValue);
                        Fisler.FATFISTOPOTUT = (Operators.CompareString(txtFATFISTOPOTUT.Text.Trim(), "", false) == 0) | (txtFATFISTOPOTUT.EditValue == null) ? 0m : Conversions.ToDecimal(txtFATFISTOPOTUT.EditValue);
                        // These references and codes are written as 0 or empty from this form. Any
                        // later values would come from the save logic, not from here.
                        Fisler.FATFISOZELFIS = 0;
                        Fisler.FATFISTRNTAR = (txtFatFisTRNTAR.EditValue == null) | txtFatFisTRNTAR.Text == "" ? Conversions.ToDate("01.01.1900 00:00:00") : Conversions.ToDate(txtFatFisTRNTAR.EditValue);
                        Fisler.FATFISTRNTIPI = txtFatFisTRNTIPI.Checked ? 1 : 0;
                        Fisler.FATFISTRNREFNO = (txtFatFisTRNREFNO.Text.Trim().Length == 0) ? 0 : Conversions.ToInteger(txtFatFisTRNREFNO.Text.Trim());
                        Fisler.FATFISMUHREFNO = 0;
                        Fisler.FATFISKASKOD = "";
                        Fisler.FATFISKASREFNO = 0;
                        Fisler.FATFISKSYKOD = "";
                        Fisler.FATFISBANREFNO = 0;
                        Fisler.FATFISEFATFLAG = txtFatFisEFatFlag.EditValue == null ? 0 : Conversions.ToInteger(txtFatFisEFatFlag.EditValue);
                        Fisler.FATFISEKVERGIILVTOP = 0m;
                        Fisler.FATFISEKVERGIINDTOP = 0m;
                        Fisler.FATFISEKVERGITOP = 0m;
                        // These overwrite the null-tolerant values set above with direct parses,
                        // so an empty field here throws and aborts the save.
                        Fisler.FATFISGENINDTOP = Conversions.ToDecimal(txtFatFisGENINDTOP.Text.Trim());
                        Fisler.FATFISKDVMATRAHI = Conversions.ToDecimal(txtFatFisKDVMATRAHI.Text.Trim());
                        Fisler.FATFISKDVTUTARI = Conversions.ToDecimal(txtFatFisKDVTUTARI.Text.Trim());
                        Fisler.FATFISARATOPLAM = Conversions.ToDecimal(txtFatFisARATOPLAM.Text.Trim());
                        // The grand total is taken from GENTOPLAM2, which replaces the value read
                        // from GENTOPLAM above.
                        Fisler.FATFISGENTOPLAM = Conversions.ToDecimal(txtFatFisGENTOPLAM2.Text.Trim());
                        // The value is formatted with "n2" and parsed back, which rounds it to two
                        // decimals in the current culture. For example, 7.456 becomes 7.46.
                        Fisler.FATFISKALINDYTOP = Conversions.ToDecimal(Operators.CompareString(txtFatFisKALINDYTOP.EditValue.ToString().Trim(), "", false) == 0 | (txtFatFisKALINDYTOP.EditValue == null) ? "0" : Strings.Format(Conversions.ToDecimal(txtFatFisKALINDYTOP.EditValue), "n2"));
                        Fisler.FATFISBRUTTOPLAM = Conversions.ToDecimal(txtFatFisBRUTTOPLAM.Text.Trim());
                        Fisler.FATFISADRFATTELEFON = txtFatAdrTelNo.Text.Trim();
                        // Both address numbers are read from their edit values with
                        // Conversions.ToInteger.
                        Fisler.FATFISSEVKADRNO = Conversions.ToInteger(txtSevkAdresNo.EditValue);
                        Fisler.FATFISADRFATYETKILI = txtFatAdrYetkili.Text.Trim();
                        Fisler.FATFISSEVKADR1 = txtSevkAdres.Text.Trim();
                        Fisler.FATFISSEVKADR2 = txtSevkAdres2.Text.Trim();
                        Fisler.FATFISSEVKADR3 = txtSevkAdres3.Text.Trim();
                        Fisler.FATFISSEVKADRIL = txtSevkIl.Text.Trim();
                        Fisler.FATFISSEVKADRILCE = txtSevkIlce.Text.Trim();
                        Fisler.FATFISSEVKADRPOSTA = txtSevkPostaKodu.Text.Trim();
                        Fisler.FATFISSEVKADRTELEFON = txtSevkAdrTelNo.Text.Trim();
                        Fisler.FATFISSEVKADRULKE = txtSevkUlke.Text.Trim();
                        Fisler.FATFISSEVKADRYETKILI = txtSevkYetkili.Text.Trim();
                        // This second assignment replaces FATFISGENINDTOP set earlier. The header
                        // keeps the general discount rate, rounded to two decimals through "n2".
                        Fisler.FATFISGENINDTOP = Conversions.ToDecimal(Operators.CompareString(txtGenelIndirimOrani.EditValue.ToString().Trim(), "", false) == 0 | (txtGenelIndirimOrani.EditValue == null) ? "0" : Strings.Format(Conversions.ToDecimal(txtGenelIndirimOrani.EditValue), "n2"));
                        Fisler.FATFISADRTASKOD = txtAdrTasKod.Text.Trim();
                        Fisler.FATFISADRTASYETKILI = txtAdrTasYetkili.Text.Trim();
                        Fisler.FATFISADRVERHESNO = txtAdrTasVerHNo.Text.Trim();
                        // An empty date text gives 01.01.1900, checked through Text and not
                        // through EditValue.
                        Fisler.FATFISADRTARIH = Operators.CompareString(txtAdrTasTarih.Text.Trim(), "", false) == 0 ? Conversions.ToDate("01.01.1900") : Conversions.ToDate(txtAdrTasTarih.EditValue);
                        Fisler.FATFISADRTAKIPNO = txtAdrTasTakipNo.Text.Trim();
                        Fisler.FATFISEPOSTA = txtEFatEposta.Text.Trim();
                        // The sending method is stored as the string form of the edit value.
                        Fisler.FATFISGONDERIMSEKLI = Conversions.ToString(txtGonderimSekli.EditValue);
                        // stokBaglantisiKur becomes false whenever the user agreed to continue without a valid
                        // stock card or stock slip type. That flag tells the save not to build the
                        // stock link.
                        manage.StokBaglantisiKurma = stokBaglantisiKur;
                        // Fis holds exactly one header, the one just built, since it was cleared
                        // before the lines were read.
                        Fis.Add(Fisler);
                        // The result's first element carries the reference numbers written back to
                        // the form. The code reads it without checking the count, so this expects
                        // CreateFatura to return at least one entry.
                        var sonuc = manage.CreateFatura(Islemler.SirketName, Fis);
                        // Delivery-note links are written only when the invoice was built from
                        // delivery notes.
                        if (IrsaliyedenGeliyor)
                        {
                            // Each source delivery note is pointed at the new invoice's reference
                            // number, so the notes are tied to this invoice inside the same
                            // transaction.
                            int IrsFisSay = IrsaliyeRefList.Count - 1;
                            // The loop runs over every index of IrsaliyeRefList. An empty list
                            // leads to no updates, and a list with two references issues two
                            // UPDATE statements.
                            for (int i = 0; i <= IrsFisSay; i++)
                            {
                                // Both reference numbers are placed into the statement as text,
                                // and it runs on komut inside the open transaction.
                                komut.CommandText = "update IRSFIS SET IRSFISFATREFNO='" + Conversions.ToString(sonuc[0].RefNo) + "' WHERE  IRSFISREFNO='" + Conversions.ToString(IrsaliyeRefList[i]) + "'";
                                komut.ExecuteNonQuery();
                            }
                        }

                        // The user detail record is written through komut, so it joins the same
                        // transaction and is committed or rolled back with the invoice.
                        UserDetayTan1.Kaydet(sonuc[0].RefNo, Enums.Moduller.Fatura, "", 1, komut);
                        // The commit comes only after CreateFatura, the delivery-note updates and
                        // the user detail record all complete without an exception.
                        tran.Commit();
                        if (Baglan.State == ConnectionState.Open)
                            Baglan.Close();
                        // Writing the new reference back means a second save from this form takes
                        // the edit path, with refNo taken from this field and the "change"
                        // permission required.
                        txtFatFisFATREFNO.EditValue = sonuc[0].RefNo;
                        txtFatFisSTKREFNO.EditValue = sonuc[0].StkRefNo;
                        txtFatFiscarREFNO.EditValue = sonuc[0].CarRefNo;
                        txtFatFisMuhFisRefNo.EditValue = sonuc[0].MuhRefNo;
                        txtFatFisKasaFisRefNo.EditValue = sonuc[0].KasRefNo;
                        txtFatFisBankafisRefNo.EditValue = sonuc[0].BanRefNo;
                        // The form shows the document number returned by the save, which replaces
                        // whatever was typed or reserved.
                        txtFatFisEvrakNo.Text = sonuc[0].EvrakNo;
                        refNo = sonuc[0].RefNo;
                        stkRefNo = sonuc[0].StkRefNo;
                        // "Save and new" clears the form for a new invoice of the same slip type,
                        // after the references have been shown.
                        if (Operators.CompareString(e.Item.Name, btnKaydetYeni.Name, false) == 0)
                            this.YeniFatura(faturaFistip);
                        // The success message appears after the form has been refreshed or reset
                        // for the next invoice.
                        Msg.Mesaj(Msg.Saved, false);
                        bekle = false;
                        // When the form was shown with ShowDialog, setting DialogResult closes it
                        // and returns OK to the caller.
                        if (this.Gib)
                            DialogResult = DialogResult.OK;
                    }
                    catch (Exception ex)
                    {
                        // A rollback that fails is ignored, so the original exception is the one
                        // reported.
                        try
                        {
                            // The rollback undoes the invoice, the delivery-note links and the
                            // user detail record. The document-number counter was updated outside
                            // the transaction and is not undone.
                            tran.Rollback();
                        }
                        catch (Exception)
                        {
                        }

                        // The connection is closed before the error is shown, so the next save
                        // starts from a closed state and reopens it.
                        if (Baglan.State == ConnectionState.Open)
                            Baglan.Close();
                        Msg.Hata(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // This reports failures from the checking phase and from the document-number
                // reservation. The connection may still be open here, and the next save closes and
                // reopens it.
                Msg.Hata(ex);
            }
        }
    }
}
